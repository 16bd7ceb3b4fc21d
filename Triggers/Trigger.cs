/*
 * Watches the meter whose Key equals MeterKey for a reading above or below Level. CheckTriggers
 * receives every reading: a reading that meets the condition trips the trigger once, re-arming its
 * alert and raising OnTriggerTripped, and the first reading that fails resets it. The property
 * setters mark Changed; Load writes the fields directly. Alert aborts are passed on as
 * OnAlertAbort with this trigger as sender.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Xml;
using Meters;

namespace Triggers {
  public enum TriggerCondition {
    Above,
    Below
  }

  /// <summary>
  /// One alarm condition on one meter: it trips on the first reading of that meter that meets the
  /// condition and resets on the first that no longer does.
  /// </summary>
  public class Trigger {
    public delegate void TriggerEvent(object sender);
    public delegate void AlertAbort(object sender, TriggerAlert alert);

    public event TriggerEvent OnTriggerTripped;
    public event TriggerEvent OnTriggerReset;
    public event AlertAbort OnAlertAbort;

    private string _name = String.Empty;
    private string _meterKey = String.Empty;
    private TriggerCondition _condition;
    private double _level;

    public Trigger() {
      Alert = new TriggerAlert();
      Alert.OnAbort += Alert_OnAbort;
    }

    public string Name {
      get { return _name; }
      set { _name = value; Changed = true; }
    }

    /// <summary>
    /// The property grid shows the meter key but does not let it be edited.
    /// </summary>
    [ReadOnly(true)]
    public string MeterKey {
      get { return _meterKey; }
      set { _meterKey = value; Changed = true; }
    }

    public TriggerCondition Condition {
      get { return _condition; }
      set { _condition = value; Changed = true; }
    }

    public double Level {
      get { return _level; }
      set { _level = value; Changed = true; }
    }

    public TriggerAlert Alert { get; private set; }

    [Browsable(false)]
    public bool Tripped { get; private set; }

    [Browsable(false)]
    public bool Changed { get; set; }

    public void CheckTriggers(Meter m) {
      if (m.Key != _meterKey) return;
      // Both tests are strict. With Above and level 5, a reading of 5.1 trips the trigger, 5.0
      // resets it, and 5.2 trips it again.
      bool met = _condition == TriggerCondition.Above ? m.Value > _level : m.Value < _level;
      if (met && !Tripped) {
        Tripped = true;
        // The alert is re-armed before handlers run, so they see it as not aborted.
        Alert.Raise();
        if (OnTriggerTripped != null) OnTriggerTripped(this);
      } else if (!met && Tripped) {
        ResetTrigger();
      }
    }

    public void ResetTrigger() {
      // Returning early keeps OnTriggerReset to one event per trip, also when callers reset
      // directly.
      if (!Tripped) return;
      Tripped = false;
      if (OnTriggerReset != null) OnTriggerReset(this);
    }

    public XmlElement Save() {
      XmlDocument doc = new XmlDocument();
      XmlElement e = doc.CreateElement("Trigger");
      e.SetAttribute("Name", _name);
      e.SetAttribute("Meter", _meterKey);
      e.SetAttribute("Condition", _condition.ToString());
      // The "R" format lets Level load back as the same double.
      e.SetAttribute("Level", _level.ToString("R", CultureInfo.InvariantCulture));
      e.SetAttribute("Message", Alert.Message);
      e.SetAttribute("Sound", Alert.Sound.ToString());
      return e;
    }

    /// <summary>
    /// Returns a message for each value that could not be read, or an empty string.
    /// </summary>
    public string Load(XmlNode node) {
      StringBuilder sb = new StringBuilder();
      // The node must be an element, or the cast throws.
      XmlElement e = (XmlElement)node;
      _name = e.GetAttribute("Name");
      _meterKey = e.GetAttribute("Meter");
      Alert.Message = e.GetAttribute("Message");
      // On a failed parse, TryParse leaves Above (and 0 for Level), while a message is still
      // added.
      if (!Enum.TryParse(e.GetAttribute("Condition"), out _condition))
        sb.AppendFormat("Trigger {0}: unknown condition '{1}'. ", _name, e.GetAttribute("Condition"));
      if (!Double.TryParse(e.GetAttribute("Level"), NumberStyles.Float, CultureInfo.InvariantCulture, out _level))
        sb.AppendFormat("Trigger {0}: bad level '{1}'. ", _name, e.GetAttribute("Level"));
      bool sound;
      // A missing or unreadable Sound value reads as false.
      Alert.Sound = Boolean.TryParse(e.GetAttribute("Sound"), out sound) && sound;
      return sb.ToString();
    }

    void Alert_OnAbort(TriggerAlert alert) {
      if (OnAlertAbort != null) OnAlertAbort(this, alert);
    }
  }
}
