/*
 * Keeps the last value reported by each watched meter and shows either meter 1's value or both
 * joined by the chosen method. Watch subscribes to the meters and Gauge_FormClosing unsubscribes
 * from them. Handlers run on the meter's thread and pass each reading to the form's thread with
 * BeginInvoke. Subclasses draw the value and unit and react when the settings are reloaded.
 */
using System;
using System.Windows.Forms;
using Meters;
using Utils;

namespace Gauges
{
   /// <summary>
   /// A gauge window watching one meter, or two combined by the method in its settings. Readings
   /// arrive on the meter's listener thread and are shown on the window's thread.
   /// </summary>
   public abstract class GaugeBase : Form
   {
      protected Meter _meter1;
      protected Meter _meter2;
      /// <summary>
      /// The value last worked out for display; it is null when a division by zero was met.
      /// </summary>
      protected double? _meterValue;
      /// <summary>
      /// Each meter reports on its own, so both last values are kept; combining waits until each
      /// meter has reported once.
      /// </summary>
      protected double? _lastM1Value;
      protected double? _lastM2Value;

      public GaugeBase()
      {
         Settings = new GaugeSettings();
      }

      public GaugeSettings Settings { get; set; }

      public Meter Meter1 { get { return _meter1; } }
      public Meter Meter2 { get { return _meter2; } }

      public abstract GaugeTypeEnum Type { get; }
      public abstract void ResetMin();
      public abstract void ResetMax();
      protected abstract void GaugeValue(string DisplayValue);
      protected abstract void GaugeText(string Text);
      protected abstract void ReloadSettings();
      protected abstract void Reset();

      /// <summary>
      /// Starts watching the meters and applies the settings; meter 2 may be null.
      /// </summary>
      public void Watch(Meter meter1, Meter meter2)
      {
         _meter1 = meter1;
         _meter2 = meter2;
         _meter1.OnDataEvent += meter_OnDataEvent;
         if (_meter2 != null)
            _meter2.OnDataEvent += meter_OnDataEvent;
         Text = _meter2 == null ? _meter1.Name : String.Format("{0}, {1}", _meter1.Name, _meter2.Name);
         ReloadSettings();
      }

      public void ShowOptions()
      {
         using (frmOptions options = new frmOptions(Settings))
            options.ShowDialog(this);
         // The dialog edits Settings in place, so the gauge re-reads them after it closes.
         ReloadSettings();
      }

      protected void Gauge_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Unsubscribing stops the meters from calling into a closed window.
         _meter1.OnDataEvent -= meter_OnDataEvent;
         if (_meter2 != null)
            _meter2.OnDataEvent -= meter_OnDataEvent;
         WindowManager.FormManager.Remove(this);
      }

      void meter_OnDataEvent(object sender)
      {
         // BeginInvoke on a disposed form would throw. BeginInvoke also does not make the listener
         // thread wait for the window's thread.
         if (IsDisposed) return;
         if (InvokeRequired)
            BeginInvoke(new Action<Meter>(ShowReading), sender);
         else
            ShowReading((Meter)sender);
      }

      void ShowReading(Meter m)
      {
         if (m == _meter1) _lastM1Value = m.Value;
         if (m == _meter2) _lastM2Value = m.Value;
         // Combining needs both the setting and a second meter; with one meter the setting is
         // ignored.
         bool combine = Settings.CombineMeters && _meter2 != null;
         if (!combine)
            _meterValue = _lastM1Value;
         else if (!_lastM1Value.HasValue || !_lastM2Value.HasValue)
            return;
         else if (Settings.CombineMethod == CombineMethodEnum.Divide && _lastM2Value.Value == 0)
         {
            _meterValue = null;
            GaugeValue("DIV ZERO");
            return;
         }
         else
            _meterValue = Combine(_lastM1Value.Value, _lastM2Value.Value);
         // This happens without combining when meter 2 reports before meter 1 has sent any value.
         if (!_meterValue.HasValue) return;

         double multiplier = Common.GetMultiplier(_meterValue.Value);
         // The value is scaled by the multiplier that Common gives for it and shown to three
         // decimals; the unit prefix is taken from the inverse of that multiplier.
         GaugeValue((_meterValue.Value * multiplier).ToString("0.000"));
         // A combined value takes its unit from the Symbol setting; otherwise the unit is meter
         // 1's mode symbol followed by its AC/DC text.
         string unit = combine ? Settings.Symbol
            : String.Format("{0} {1}", Common.GetModeSymbol(_meter1.Mode.ToString(), _meter1.FreqMode.ToString()), _meter1.OptionString);
         GaugeText(Common.FormatUnitOnly(1 / multiplier) + unit);
      }

      /// <summary>
      /// With 6 and 2: Subtract gives 4, Multiply 12, Divide 3, and Add (the default) 8. A zero
      /// divisor is caught in ShowReading and never reaches this method.
      /// </summary>
      double Combine(double value1, double value2)
      {
         switch (Settings.CombineMethod)
         {
            case CombineMethodEnum.Subtract: return value1 - value2;
            case CombineMethodEnum.Multiply: return value1 * value2;
            case CombineMethodEnum.Divide: return value1 / value2;
            default: return value1 + value2;
         }
      }
   }
}
