using System;
using System.ComponentModel;

namespace Triggers {
  /// <summary>
  /// What a tripped trigger does to tell the user: a message, and whether to sound. The user
  /// dismissing the alert aborts it.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class TriggerAlert {
    public delegate void AlertAborted(TriggerAlert alert);

    public event AlertAborted OnAbort;

    public string Message { get; set; }
    public bool Sound { get; set; }

    [Browsable(false)]
    public bool Aborted { get; private set; }

    public TriggerAlert() {
      Message = String.Empty;
    }

    /// <summary>
    /// Arms the alert again; called when its trigger trips.
    /// </summary>
    public void Raise() {
      Aborted = false;
    }

    public void Abort() {
      if (Aborted) return;
      Aborted = true;
      if (OnAbort != null) OnAbort(this);
    }

    public override string ToString() {
      return Message;
    }
  }
}
