using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Gauges;
using Meters;
using Utils;

namespace WindowManager
{
   /// <summary>
   /// Opens the gauge windows and keeps the open ones, so that they can be saved, reloaded and
   /// closed with the workspace. A meter's windows close when it is deleted.
   /// </summary>
   public static class FormManager
   {
      private static readonly List<GaugeBase> _forms = new List<GaugeBase>();
      private static readonly XmlSerializer _settingsSerializer = new XmlSerializer(typeof(GaugeSettings));

      static FormManager()
      {
         MeterManager.OnMeterDeletedEvent += MeterManager_OnMeterDeletedEvent;
      }

      public static GaugeBase[] Forms
      {
         get { return _forms.ToArray(); }
      }

      /// <summary>
      /// Opens a gauge window for one meter, or for two that it may combine (meter2 may be null).
      /// </summary>
      public static GaugeBase Open(GaugeTypeEnum type, Meter meter1, Meter meter2, GaugeSettings settings = null)
      {
         GaugeBase form = type == GaugeTypeEnum.ANALOG ? (GaugeBase)new frmAnalogGauge() : new frmDigitalGauge();
         if (settings != null)
            form.Settings = settings;
         form.Watch(meter1, meter2);
         _forms.Add(form);
         form.Show();
         return form;
      }

      internal static void Remove(GaugeBase form)
      {
         _forms.Remove(form);
      }

      public static void CloseAll()
      {
         foreach (GaugeBase form in Forms)
            form.Close();
      }

      public static XmlElement Save()
      {
         XmlDocument doc = new XmlDocument();
         XmlElement list = doc.CreateElement("Windows");
         foreach (GaugeBase form in Forms)
         {
            XmlElement e = doc.CreateElement("Window");
            e.SetAttribute("Type", form.Type.ToString());
            e.SetAttribute("Meter1", form.Meter1.Key);
            if (form.Meter2 != null)
               e.SetAttribute("Meter2", form.Meter2.Key);
            e.SetAttribute("Bounds", new RectangleConverter().ConvertToInvariantString(form.Bounds));
            StringWriter settings = new StringWriter();
            _settingsSerializer.Serialize(settings, form.Settings);
            XmlDocument settingsDoc = new XmlDocument();
            settingsDoc.LoadXml(settings.ToString());
            e.AppendChild(doc.ImportNode(settingsDoc.DocumentElement, true));
            list.AppendChild(e);
         }
         return list;
      }

      /// <summary>
      /// Replaces the open windows with those in the node, on the meters found by key. A null node
      /// leaves the windows as they are.
      /// </summary>
      public static void Load(XmlNode node)
      {
         if (node == null) return;
         CloseAll();
         foreach (XmlElement e in node.SelectNodes("Window"))
         {
            Meter meter1 = MeterManager.Find(e.GetAttribute("Meter1"));
            if (meter1 == null)
            {
               Global.Instance.AddLog(String.Format("No meter {0} for a gauge window", e.GetAttribute("Meter1")));
               continue;
            }
            GaugeSettings settings = (GaugeSettings)_settingsSerializer.Deserialize(new XmlNodeReader(e.SelectSingleNode("GaugeSettings")));
            GaugeBase form = Open((GaugeTypeEnum)Enum.Parse(typeof(GaugeTypeEnum), e.GetAttribute("Type")),
               meter1, MeterManager.Find(e.GetAttribute("Meter2")), settings);
            form.Bounds = (Rectangle)new RectangleConverter().ConvertFromInvariantString(e.GetAttribute("Bounds"));
         }
      }

      static void MeterManager_OnMeterDeletedEvent(object sender, Meter m)
      {
         foreach (GaugeBase form in Forms)
            if (form.Meter1 == m || form.Meter2 == m)
               form.Close();
      }
   }
}
