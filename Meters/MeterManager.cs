using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Meters
{
	/// <summary>
	/// The meters of the workspace. Every meter that comes or goes, by Add, Delete, Load or Clear,
	/// is announced so that triggers and gauges follow.
	/// </summary>
	public static class MeterManager
	{
		public delegate void MeterEvent(object sender, Meter m);

		public static event MeterEvent OnMeterAddedEvent;
		public static event MeterEvent OnMeterDeletedEvent;

		/// <summary>
		/// Set by Add and Delete, cleared by Load and by IO.Save.
		/// </summary>
		public static bool Changed { get; set; }

		private static readonly List<Meter> _meters = new List<Meter>();

		public static Meter[] List()
		{
			lock (_meters)
				return _meters.ToArray();
		}

		public static Meter Find(string key)
		{
			return List().FirstOrDefault(m => m.Key == key);
		}

		public static void Add(Meter m)
		{
			_Add(m);
			Changed = true;
		}

		public static void Delete(Meter m)
		{
			_Remove(m);
			Changed = true;
		}

		/// <summary>
		/// Closes and removes every meter.
		/// </summary>
		public static void Clear()
		{
			foreach (Meter m in List())
				_Remove(m);
		}

		public static XmlElement Save()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement list = doc.CreateElement("Meters");
			foreach (Meter m in List())
				list.AppendChild(m.Save(doc));
			return list;
		}

		/// <summary>
		/// Replaces the meters with those in the node and opens them. A null node leaves the meters
		/// as they are.
		/// </summary>
		public static void Load(XmlNode node)
		{
			if (node == null) return;
			Clear();
			foreach (XmlElement e in node.SelectNodes("Meter"))
			{
				Meter m = Meter.Load(e);
				_Add(m);
				m.Open();
			}
			Changed = false;
		}

		private static void _Add(Meter m)
		{
			lock (_meters)
				_meters.Add(m);
			if (OnMeterAddedEvent != null)
				OnMeterAddedEvent(null, m);
		}

		private static void _Remove(Meter m)
		{
			m.Close();
			lock (_meters)
				_meters.Remove(m);
			if (OnMeterDeletedEvent != null)
				OnMeterDeletedEvent(null, m);
		}
	}
}
