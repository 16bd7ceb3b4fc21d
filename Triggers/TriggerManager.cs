/*
 * Keeps a static set of triggers and passes each trigger's trip, reset and alert-abort events on
 * to the public OnTriggerTrip and OnTriggerReset delegates. It also sends meter data events into
 * every trigger's CheckTriggers. Init must run first so that meters already listed, and meters
 * added or deleted later, are subscribed. Load replaces the set from child "Trigger" XML nodes,
 * and Save writes the set back under a "Triggers" element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Meters;
using Utils;

namespace Triggers {
  public static class TriggerManager {
    public delegate void TriggerTrip(object sender, Trigger t);
    public delegate void TriggerReset(object sender, Trigger t);

    public static TriggerTrip OnTriggerTrip;
    public static TriggerReset OnTriggerReset;

    /// <summary>
    /// True when any trigger reports Changed, or when Add or Delete has run since the last
    /// ResetChanged.
    /// </summary>
    public static bool Changed {
      get {
        foreach (Trigger trigger in _triggers)
          if (trigger.Changed) return true;
        return _Changed;
      }
    }

    private static bool _Changed = false;
    private static readonly HashSet<Trigger> _triggers = new HashSet<Trigger>();

    public static string Validate() {
      return String.Empty;
    }

    public static Trigger[] Triggers {
      get {
        return _triggers.ToArray();
      }
    }

    public static void Add(Trigger trigger) {
      trigger.OnTriggerTripped += t_OnTriggerTripped;
      trigger.OnTriggerReset += t_OnTriggerReset;
      trigger.OnAlertAbort += t_OnAlertAbort;
      // The set is a HashSet, so adding the same trigger instance again leaves a single entry.
      lock (_triggers) _triggers.Add(trigger);
      _Changed = true;
    }

    public static void Delete(Trigger trigger) {
      trigger.OnTriggerTripped -= t_OnTriggerTripped;
      trigger.OnTriggerReset -= t_OnTriggerReset;
      trigger.OnAlertAbort -= t_OnAlertAbort;
      lock (_triggers) _triggers.Remove(trigger);
      _Changed = true;
    }

    public static string Load(XmlNode node) {
      if (node == null) return String.Empty;
      StringBuilder sb = new StringBuilder();
      lock (_triggers) {
        // Existing triggers are discarded first, so the set matches only the triggers read from
        // this node.
        _triggers.Clear();
        XmlNodeList triggers = node.SelectNodes("Trigger");
        if (triggers != null && triggers.Count > 0) {
          foreach (XmlNode n in triggers) {
            Trigger newTrigger = new Trigger();
            newTrigger.OnTriggerTripped += t_OnTriggerTripped;
            newTrigger.OnTriggerReset += t_OnTriggerReset;
            newTrigger.OnAlertAbort += t_OnAlertAbort;
            // Each trigger's Load returns text that is joined and returned, so an empty result
            // means no trigger reported anything.
            sb.Append(newTrigger.Load(n));
            _triggers.Add(newTrigger);
          }
        }
      }

      return sb.ToString();
    }

    public static XmlElement Save() {
      XmlDocument xmlDocument = new XmlDocument();
      XmlElement triggerListElement = xmlDocument.CreateElement("Triggers");

      foreach (Trigger t in _triggers) {
        // Each trigger's Save element belongs to another XmlDocument, so it is deep-imported
        // before it can be appended here.
        triggerListElement.AppendChild(xmlDocument.ImportNode(t.Save(), true));
      }

      return triggerListElement;
    }

    public static void Init() {
      MeterManager.OnMeterAddedEvent += MeterManager_OnMeterAddedEvent;
      MeterManager.OnMeterDeletedEvent += MeterManager_OnMeterDeletedEvent;

      Meter[] meters = MeterManager.List();
      for (int i = 0; i < meters.Length; i++) {
        Meter m = meters[i];
        m.OnDataEvent += m_OnDataEvent;
      }
    }

    public static void Clear() {
      lock (_triggers) {
        _triggers.Clear();
      }
    }

    public static void ResetChanged() {
      foreach (Trigger trigger in _triggers)
        trigger.Changed = false;
      _Changed = false;
    }

    private static void MeterManager_OnMeterDeletedEvent(object sender, Meter m) {
      lock (_triggers) {
        m.OnDataEvent -= m_OnDataEvent;
        // Deleting any meter resets every trigger, not only the triggers that watch that meter.
        foreach (Trigger t in _triggers) {
          t.ResetTrigger();
        }
      }
    }

    private static void MeterManager_OnMeterAddedEvent(object sender, Meter m) {
      lock (m) {
        m.OnDataEvent += m_OnDataEvent;
      }
    }

    static void m_OnDataEvent(object sender) {
      Meter m = (Meter)sender;
      // The set lock is held for the whole pass, so Add, Delete and Load wait until every trigger
      // has checked this meter.
      lock (_triggers) {
        foreach (Trigger t in _triggers) {
          lock (t) {
            t.CheckTriggers(m);
          }
        }
      }
    }

    static void t_OnAlertAbort(object sender, TriggerAlert alert) {
      // An aborted alert reaches listeners as a reset of the sending trigger, and the sender
      // argument is null.
      if (OnTriggerReset != null) OnTriggerReset(null, (Trigger)sender);
    }

    static void t_OnTriggerReset(object sender) {
      if (OnTriggerReset != null) OnTriggerReset(null, (Trigger)sender);
    }

    static void t_OnTriggerTripped(object sender) {
      if (OnTriggerTrip != null) OnTriggerTrip(null, (Trigger)sender);
    }
  }
}
