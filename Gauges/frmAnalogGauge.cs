/*
 * Drives a radial gauge that rescales itself to the readings it receives. Each parsed value
 * updates the running minimum and maximum and picks the smallest preset span that holds it. When
 * the span must grow or an extreme moves, the axis bounds, tick interval, needle precision and
 * label format are rewritten. The needle and both extreme markers are divided by the same stored
 * multiplier, so they line up on one axis. ReloadSettings applies fixed bounds from the settings
 * and shows or hides the extreme markers, and Reset clears the tracked state so that the next
 * reading rescales the gauge.
 */
using System;
using System.Windows.Forms;
using Utils;

namespace Gauges
{
   public partial class frmAnalogGauge : GaugeBase
   {
      /// <summary>
      /// Preset axis spans in ascending order; GetNextRange relies on that order and caps at the
      /// last entry.
      /// </summary>
      private double[] Ranges = new double[] { 10, 20, 50, 100, 200, 500, 1000 };
      /// <summary>
      /// Running extremes of the raw meter value; null means no reading has been seen since
      /// construction or Reset.
      /// </summary>
      private Double? _minVal;
      private Double? _maxVal;

      /// <summary>
      /// Multipliers captured together with the extremes by UpdateMinMax.
      /// </summary>
      private double _minMult;
      private double _maxMult;

      private string _lastDisplayValue;
      /// <summary>
      /// Span and multiplier of the axis now shown; their product is compared with each new
      /// candidate to decide whether the axis must grow.
      /// </summary>
      private double _lastRange;
      private double _lastRangeMult;
      private double _lastMult;
      private double _lastMultiplier;

      public frmAnalogGauge()
      {
        InitializeComponent();
      }

      public override GaugeTypeEnum Type
      {
         get { return GaugeTypeEnum.ANALOG; }
      }

      public override void ResetMin()
      {
      }

      public override void ResetMax()
      {
      }

      /// <summary>
      /// Does nothing until a meter value exists, or when DisplayValue does not parse as a number;
      /// the span is chosen from DisplayValue, while the needle and markers are drawn from
      /// _meterValue.
      /// </summary>
      protected override void GaugeValue(String DisplayValue)
      {
         if (!_meterValue.HasValue) return;

         double dDisplayValue;
         if (Double.TryParse(DisplayValue, out dDisplayValue))
         {
            string fmtDataValue = "";

            bool minMaxChanged = UpdateMinMax();

            double nextRange = GetNextRange(dDisplayValue);
            double min;
            double max;
            // Divisor for the tick interval: 2 on a one-sided axis, 1 when the axis spans both
            // signs.
            Double range = 2;
            double nextMultiplier = 1 / Common.GetMultiplier(_meterValue.Value);

            //we need to update the gauge if we have a new max/min/multiplier
            if (minMaxChanged || (nextRange * nextMultiplier) > (_lastRange * _lastRangeMult))
            {
               // A min/max change alone never shrinks the axis: if the candidate is smaller than
               // the span shown, the shown span and multiplier are kept.
               if ((nextRange * nextMultiplier) < (_lastRange * _lastRangeMult))
               {
                  nextRange = _lastRange;
                  nextMultiplier = _lastRangeMult;
               }
               // With nextRange 50: all readings negative gives -50..0, all non-negative gives
               // 0..50, readings of both signs give -50..50.
               if(_minVal.Value < 0 && _maxVal.Value <= 0)
               {
                  min = -nextRange;
                  max = 0;
               }
               else if(_minVal.Value >= 0 && _maxVal.Value >= 0)
               {
                   min = 0;
                  max = nextRange;
               }
               else
               {
                  max = nextRange;
                  min = -max;
                  range = 1;
               }
               
               SetMinGaugeValue(min);
               SetMaxGaugeValue(max);
               // Needle precision is one hundredth of the span, e.g. 0.5 for a span of 50.
               SetGaugePrecision(nextRange / 100);
               // For span 50 the tick interval is 50/200 = 0.25 on a one-sided axis and 50/100 =
               // 0.5 on a two-sided one.
               SetTickValue(nextRange / (100 * range), default(Double?), default(Double?));
               
               
               _lastRange = nextRange;
               _lastRangeMult = nextMultiplier;
            }

            // Spans of 10 or less show one decimal in the scale labels.
            if (_lastRange <= 10) fmtDataValue = "<DATA_VALUE:0.0>";
            else fmtDataValue = "<DATA_VALUE:0>";


            // Extreme markers move only when an extreme changes, and they use the same multiplier
            // as the needle.
            if (minMaxChanged)
            {
               SetValue(null, fmtDataValue, (_minVal.Value) * (1 / _lastRangeMult), (_maxVal.Value) * (1 / _lastRangeMult));
            }

            _lastMultiplier = nextMultiplier;


            double val = _meterValue.Value * (1 / _lastRangeMult);
            SetValue(val, null);

            // Both annotations are expected at indexes 0 and 1 and always carry the same text.
            Infragistics.UltraGauge.Resources.BoxAnnotation bAnno = (Infragistics.UltraGauge.Resources.BoxAnnotation)ug1.Annotations[0];
            Infragistics.UltraGauge.Resources.BoxAnnotation bAnno2 = (Infragistics.UltraGauge.Resources.BoxAnnotation)ug1.Annotations[1];


            String strFormat = Common.FormatUnitOnly(_lastRangeMult);

            // For a single meter the unit is followed by the mode symbol and option string; for
            // combined meters the configured symbol follows instead.
            if (!Settings.CombineMeters)
            {
               strFormat += String.Format("{0} {1}", Common.GetModeSymbol(_meter1.Mode.ToString(), _meter1.FreqMode.ToString()), _meter1.OptionString);
            }
            else
               strFormat += Settings.Symbol;

            // Only the first label is compared, so both labels are reassigned only when the text
            // actually changes.
            if (bAnno.Label.FormatString != strFormat)
            {
               bAnno.Label.FormatString = strFormat;
               bAnno2.Label.FormatString = strFormat;
            }
         }
      }

      protected override void GaugeText(String Text)
      { }

      protected override void ReloadSettings()
      {
         // Fixed bounds and ticks from the settings apply only when auto-ranging is off; a missing
         // min or max becomes 0.
         if (!Settings.AutoRange)
         {
            this.SetTickValue(Settings.TickFrequency, Settings.MajorTick, Settings.MinorTick);
            this.SetMinGaugeValue(Settings.MinValue.HasValue ? Common.GetMultiplierValue(Settings.MinValue.Value) : 0);
            this.SetMaxGaugeValue(Settings.MaxValue.HasValue ? Common.GetMultiplierValue(Settings.MaxValue.Value) : 0);
         }
         var gauge = (Infragistics.UltraGauge.Resources.RadialGauge)ug1.Gauges[0];
         var scale = gauge.Scales[0];
         // Markers 1 and 2 are the minimum and maximum markers that SetValue writes.
         scale.Markers[1].Visible = Settings.ShowMin;
         scale.Markers[2].Visible = Settings.ShowMax;
      }

      /// <summary>
      /// Clearing the extremes makes the next UpdateMinMax report a change, which forces GaugeValue
      /// to rescale.
      /// </summary>
      protected override void Reset()
      {
         _minVal = null;
         _maxVal = null;
         _lastDisplayValue = "";
         _lastMultiplier = 0;
         _lastRange = 0;
         _lastM1Value = null;
         _lastM2Value = null;
      }

      /// <summary>
      /// Returns the first preset not below |value|: 37 gives 50, -150 gives 200, and anything over
      /// 1000 is clamped to 1000.
      /// </summary>
      private double GetNextRange(double value)
      {
         double absValue = Math.Abs(value);
         for (var i = 0; i < Ranges.Length; i++)
            if (absValue <= Ranges[i])
               return Ranges[i];
         return Ranges[Ranges.Length - 1];
      }

      private void btnOptions_Click(object sender, EventArgs e)
      {
         ShowOptions();
      }


      #region AnnotationStuff
      /// <summary>
      /// Stores the current meter value as the new maximum or minimum when it passes the stored one
      /// or none is stored; the first reading therefore sets both and returns true.
      /// </summary>
      private bool UpdateMinMax()
      {
         bool changed = false;
         if (!_meterValue.HasValue) return false;
         double mult = Common.GetMultiplier(_meterValue.Value);
         if (!_maxVal.HasValue || _meterValue.Value > _maxVal)
         {
            _maxVal = _meterValue;
            _maxMult = mult;
            changed = true;
         }
         if (!_minVal.HasValue || _meterValue.Value < _minVal)
         {
            _minVal = _meterValue;
            _minMult = mult;
            changed = true;
         }
         return changed;
      }

      /// <summary>
      /// A null argument leaves its target untouched; marker 0 is the needle.
      /// </summary>
      private void SetValue(double? value, String FormatString = null, double? Min = null, double? Max = null)
      {
         var gauge = (Infragistics.UltraGauge.Resources.RadialGauge)ug1.Gauges[0];
         var scale = gauge.Scales[0];
         if (value.HasValue)
            scale.Markers[0].Value = value.Value;
         if (!String.IsNullOrEmpty(FormatString))
            scale.Labels.FormatString = FormatString;
         if (Min.HasValue)
            scale.Markers[1].Value = Min.Value;
         if(Max.HasValue)
            scale.Markers[2].Value = Max.Value;
      }

      private void SetGaugePrecision(Double Precision)
      {
         var gauge = (Infragistics.UltraGauge.Resources.RadialGauge)ug1.Gauges[0];
         var scale = gauge.Scales[0];
         scale.Markers[0].Precision = Precision;
      }

      private void SetMaxGaugeValue(double value)
      {
         var gauge = (Infragistics.UltraGauge.Resources.RadialGauge)ug1.Gauges[0];
         var scale = gauge.Scales[0];
         var axis = scale.Axes[0];
         axis.SetEndValue(value);
      }

      private void SetMinGaugeValue(double value)
      {
         var gauge = (Infragistics.UltraGauge.Resources.RadialGauge)ug1.Gauges[0];
         var scale = gauge.Scales[0];
         var axis = scale.Axes[0];
         axis.SetStartValue(value);
      }

      /// <summary>
      /// TickInterval is in axis units; a null argument leaves that setting unchanged.
      /// </summary>
      private void SetTickValue(Double? TickInterval, Double? MajorTickPct, Double? MinorTickPct)
      {
         var gauge = (Infragistics.UltraGauge.Resources.RadialGauge)ug1.Gauges[0];
         var scale = gauge.Scales[0];

         if (TickInterval.HasValue)
         {
            scale.Axes[0].SetTickmarkInterval(TickInterval.Value);
         }

         //these are percentages
         if (MajorTickPct.HasValue)
         {
            scale.MajorTickmarks.Frequency = MajorTickPct.Value;
         }
         if (MinorTickPct.HasValue)
         {
            scale.MinorTickmarks.Frequency = MinorTickPct.Value;
         }
      }
      #endregion

      private void frmAnalogGauge_FormClosing(object sender, FormClosingEventArgs e)
      {
         Gauge_FormClosing(sender, e);
      }

      private void btnReset_Click(object sender, EventArgs e)
      {
         Reset();
      }
   }
}
