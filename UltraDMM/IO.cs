/*
 * Saves the meter, window and trigger managers into one XML file and restores them from it, by
 * default from a file in the local application data folder. Loading finds each section by element
 * name and passes it to its manager. Only the no-argument Save clears the change flags that
 * Changed reads.
 */
using System;
using System.Xml;
using System.IO;

namespace UltraDMM
{
	public static class IO
	{
		/// <summary>
		/// Create makes the folder if it is missing.
		/// </summary>
		private static readonly string _defaultSaveFile = string.Format("{0}\\UltraDMM.xml", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create));

		public static bool Save()
		{
			if (Save(_defaultSaveFile))
			{
				// A save to any other path leaves these flags, and so Changed, set.
				Meters.MeterManager.Changed = false;
				Triggers.TriggerManager.ResetChanged();
				return true;
			}
			else
				return false;
		}
		public static bool Save(string FileName)
		{
			var doc = new XmlDocument();
			var root = doc.CreateElement("UltraDMM");
			// ImportNode deep-copies each manager's node, since a node from another document
			// cannot be appended here directly.
			root.AppendChild(doc.ImportNode(Meters.MeterManager.Save(), true));
			root.AppendChild(doc.ImportNode(WindowManager.FormManager.Save(), true));
			root.AppendChild(doc.ImportNode(Triggers.TriggerManager.Save(), true));

			doc.AppendChild(root);
			doc.Save(FileName);
			Utils.Global.Instance.AddLog(string.Format("Saved: {0}", FileName));
			return true;
		}
		public static bool Load()
		{
			return Load(_defaultSaveFile);
		}
		public static bool Load(string FileName)
		{
			if(!File.Exists(FileName)) return false;

			var doc = new XmlDocument();
			// A null resolver means no external resources are fetched while parsing.
			doc.XmlResolver = null;
			doc.Load(FileName);
			// If no Meters element exists, null is passed on to the manager.
			var metersnode = doc.SelectSingleNode("//Meters");
			Meters.MeterManager.Load(metersnode);
			var triggersnode = doc.SelectSingleNode("//Triggers");
			Triggers.TriggerManager.Load(triggersnode);
			var windowsnode = doc.SelectSingleNode("//Windows");
			WindowManager.FormManager.Load(windowsnode);
			Utils.Global.Instance.AddLog(string.Format("Loaded: {0}", FileName));
			return true;
		}

		public static bool ClearAll()
		{
			Meters.MeterManager.Clear();
			WindowManager.FormManager.CloseAll();
			Triggers.TriggerManager.Clear();
			return true;
		}

		public static bool Changed
		{
			get
			{
				if (Meters.MeterManager.Changed) return true;
				if (Triggers.TriggerManager.Changed) return true;
				return false;
			}
		}
	}
}
