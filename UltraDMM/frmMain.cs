/*
 * Shows the workspace's meters and triggers in two list views whose rows carry their Meter or
 * Trigger in Tag, and keeps a scrolling copy of the program log. Load subscribes to the log and
 * trigger events and then loads the workspace. Each menu action that changes meters, triggers or
 * the workspace ends in RefreshLists, which rebuilds every row. The timer only rewrites each row's
 * fourth column with the current reading or trigger state. On closing, unsaved changes are offered
 * for saving, and the event handlers are unsubscribed only if the close goes ahead.
 */
using System;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Gauges;
using Meters;
using Triggers;
using Utils;
using WindowManager;

namespace UltraDMM
{
	/// <summary>
	/// Main window: the workspace's meters with their readings, its triggers with their state, the
	/// log, and the menus that add, remove, open, save and show them.
	/// </summary>
	public partial class frmMain : Form
	{
		public frmMain()
		{
			InitializeComponent();
		}

		private void frmMain_Load(object sender, EventArgs e)
		{
			// Lines logged so far are copied in first; later ones arrive through OnLogAdded.
			lstLog.Items.AddRange(Global.Instance.Log);
			Global.Instance.OnLogAdded += Global_OnLogAdded;
			TriggerManager.OnTriggerTrip += TriggerManager_OnTriggerTrip;
			TriggerManager.OnTriggerReset += TriggerManager_OnTriggerReset;
			IO.Load();
			RefreshLists();
		}

		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (IO.Changed)
			{
				// Yes saves and closes, No closes without saving, and Cancel keeps the form open
				// and returns before the handlers below are removed.
				switch (MessageBox.Show(this, "Save the changes to the workspace?", Text, MessageBoxButtons.YesNoCancel))
				{
					case DialogResult.Yes: IO.Save(); break;
					case DialogResult.Cancel: e.Cancel = true; return;
				}
			}
			// Global.Instance and TriggerManager's events are static, so without this they would
			// keep calling into the closed form.
			Global.Instance.OnLogAdded -= Global_OnLogAdded;
			TriggerManager.OnTriggerTrip -= TriggerManager_OnTriggerTrip;
			TriggerManager.OnTriggerReset -= TriggerManager_OnTriggerReset;
		}

		/// <summary>
		/// Rebuilds both lists from the workspace; the timer keeps their readings and states current.
		/// </summary>
		private void RefreshLists()
		{
			lvMeters.Items.Clear();
			foreach (Meter m in MeterManager.List())
				lvMeters.Items.Add(new ListViewItem(new string[] { m.Name, m.Model, m.ComPort, "" }) { Tag = m });
			lvTriggers.Items.Clear();
			foreach (Trigger t in TriggerManager.Triggers)
			{
				Meter m = MeterManager.Find(t.MeterKey);
				// A trigger whose MeterKey matches no meter shows the raw key instead of a name.
				lvTriggers.Items.Add(new ListViewItem(new string[] { t.Name, m == null ? t.MeterKey : m.Name,
					String.Format("{0} {1}", t.Condition, t.Level), "" }) { Tag = t });
			}
			// Fills the readings and states at once rather than leaving them blank until the next
			// tick.
			timer1_Tick(null, null);
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			foreach (ListViewItem item in lvMeters.Items)
			{
				Meter m = (Meter)item.Tag;
				// For a voltage of 0.0123 the multiplier is 1000 and FormatUnitOnly(0.001) gives
				// "m", so the cell reads "12.300 mV" plus the option text; a value of 0 gives a
				// multiplier of 1 and "0.000 V".
				double multiplier = Common.GetMultiplier(m.Value);
				item.SubItems[3].Text = String.Format("{0:0.000} {1}{2} {3}", m.Value * multiplier, Common.FormatUnitOnly(1 / multiplier),
					Common.GetModeSymbol(m.Mode.ToString(), m.FreqMode.ToString()), m.OptionString);
			}
			foreach (ListViewItem item in lvTriggers.Items)
				item.SubItems[3].Text = ((Trigger)item.Tag).Tripped ? "Tripped" : "Ok";
		}

		private Meter[] SelectedMeters()
		{
			// SelectedItems is a non-generic collection, hence the Cast before the LINQ Select.
			return lvMeters.SelectedItems.Cast<ListViewItem>().Select(i => (Meter)i.Tag).ToArray();
		}

		private void Global_OnLogAdded(string line)
		{
			// BeginInvoke needs a window handle, so lines logged before it exists are skipped
			// here; Add returns the new index, and setting TopIndex to it scrolls the new line
			// into view.
			if (IsHandleCreated)
				BeginInvoke(new Action(() => lstLog.TopIndex = lstLog.Items.Add(line)));
		}

		private void TriggerManager_OnTriggerTrip(object sender, Trigger t)
		{
			Global.Instance.AddLog(String.Format("Tripped: {0}", t.Name));
			// The alert is queued on the form's thread, so this handler returns without waiting
			// for the modal message box.
			BeginInvoke(new Action<Trigger>(ShowAlert), t);
		}

		private void TriggerManager_OnTriggerReset(object sender, Trigger t)
		{
			Global.Instance.AddLog(String.Format("Reset: {0}", t.Name));
		}

		/// <summary>
		/// Shows a tripped trigger's alert; dismissing it aborts the alert.
		/// </summary>
		private void ShowAlert(Trigger t)
		{
			if (t.Alert.Sound)
				SystemSounds.Exclamation.Play();
			MessageBox.Show(this, t.Alert.Message, t.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			t.Alert.Abort();
		}

		private void mnuNew_Click(object sender, EventArgs e)
		{
			IO.ClearAll();
			RefreshLists();
		}

		private void mnuOpen_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
			IO.Load(openFileDialog1.FileName);
			RefreshLists();
		}

		private void mnuSave_Click(object sender, EventArgs e)
		{
			IO.Save();
		}

		private void mnuSaveAs_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
				IO.Save(saveFileDialog1.FileName);
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void mnuAddMeter_Click(object sender, EventArgs e)
		{
			using (frmAddMeter dialog = new frmAddMeter())
			{
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
				MeterManager.Add(dialog.Meter);
				dialog.Meter.Open();
			}
			RefreshLists();
		}

		private void mnuRemoveMeter_Click(object sender, EventArgs e)
		{
			// SelectedMeters gives a separate array, and RefreshLists afterwards drops the deleted
			// meters' rows.
			foreach (Meter m in SelectedMeters())
				MeterManager.Delete(m);
			RefreshLists();
		}

		private void mnuAnalog_Click(object sender, EventArgs e)
		{
			OpenGauge(GaugeTypeEnum.ANALOG);
		}

		private void mnuDigital_Click(object sender, EventArgs e)
		{
			OpenGauge(GaugeTypeEnum.DIGITAL);
		}

		/// <summary>
		/// A gauge for the selected meter, or for the first two selected, which it can combine.
		/// </summary>
		private void OpenGauge(GaugeTypeEnum type)
		{
			Meter[] meters = SelectedMeters();
			if (meters.Length == 0)
				MessageBox.Show(this, "Select a meter, or two to combine.", Text);
			else
				FormManager.Open(type, meters[0], meters.Length > 1 ? meters[1] : null);
		}

		private void mnuAddTrigger_Click(object sender, EventArgs e)
		{
			Meter[] meters = SelectedMeters();
			if (meters.Length == 0)
			{
				MessageBox.Show(this, "Select the meter to watch.", Text);
				return;
			}
			// The name counts the triggers there are: with two, it is "Trigger 3", but after one
			// is removed the next is "Trigger 2" again, so names can repeat. Only the first
			// selected meter is watched.
			Trigger t = new Trigger { Name = String.Format("Trigger {0}", TriggerManager.Triggers.Length + 1), MeterKey = meters[0].Key };
			using (frmOptions options = new frmOptions(t))
				if (options.ShowDialog(this) != DialogResult.OK) return;
			TriggerManager.Add(t);
			RefreshLists();
		}

		private void mnuRemoveTrigger_Click(object sender, EventArgs e)
		{
			// Rows stay untouched while the triggers are deleted, because RefreshLists rebuilds
			// them only after the loop.
			foreach (ListViewItem item in lvTriggers.SelectedItems)
				TriggerManager.Delete((Trigger)item.Tag);
			RefreshLists();
		}
	}
}
