/*
 * Runs the gauge windows end to end. Each test adds a meter, either fed by a StandInPort or of the
 * Virtual model, and opens a window through FormManager. It then pushes frames with Read and
 * checks the Infragistics gauge controls found inside the window. Workspace clears the workspace
 * and triggers around every test, so indexes like FormManager.Forms[1] refer only to windows the
 * test itself opened. The tests cover analog scale and marker state across unit changes and a
 * reset, division of two meters, and a round trip of the window list through a file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Gauges;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGauge;
using Meters;
using WindowManager;
using Xunit;

namespace UltraDMM.Tests
{
    public class GaugeTests : Workspace
    {
        /// <summary>
        /// Single throws when a window holds no UltraGauge or several, which fails the test at once
        /// instead of checking the wrong control.
        /// </summary>
        static UltraGauge View(Form form)
        {
            return Find<UltraGauge>(form).Single();
        }

        [Fact]
        public void AnalogGaugeRangesMarksAndResets()
        {
            using (StandInPort port = new StandInPort())
            {
                Meter m = AddMeter("Uni-T UT61E", port.Port, 19200);
                GaugeBase form = FormManager.Open(GaugeTypeEnum.ANALOG, m, null);
                // The scale and label are fetched once and checked after later reads, so the test
                // relies on the window updating these same objects in place rather than replacing
                // them.
                RadialGaugeScale scale = ((RadialGauge)View(form).Gauges[0]).Scales[0];
                BoxAnnotation label = View(form).Annotations[0];

                // 0.0123 V is shown in millivolts: the axis spans 0 to 20, marker 0 holds 12.3 and
                // the label carries the unit.
                Read(m, port, "000123;00080");
                Assert.Equal(0, scale.Axes[0].StartValue);
                Assert.Equal(20, scale.Axes[0].EndValue);
                Assert.Equal(12.3, scale.Markers[0].Value, 6);
                Assert.Equal("mV DC", label.Label.FormatString);

                // A reading of -123.45 mV widens the axis to -200..200; marker 1 takes the new
                // value while marker 2 still holds 12.3.
                Read(m, port, "412345;40082");
                Assert.Equal(-200, scale.Axes[0].StartValue);
                Assert.Equal(200, scale.Axes[0].EndValue);
                Assert.Equal(-123.45, scale.Markers[1].Value, 6);
                Assert.Equal(12.3, scale.Markers[2].Value, 6);

                // With a volts reading the label becomes V DC and marker 2 is rescaled into the
                // new unit, 1.2345 rather than a millivolt figure.
                Read(m, port, "012345;00080");
                Assert.Equal("V DC", label.Label.FormatString);
                Assert.Equal(1.2345, scale.Markers[2].Value, 6);

                // After the reset button, the first frame again gives the 0 to 20 axis and the mV
                // label, so the ±200 span does not outlive a reset.
                Find<UltraButton>(form).Single(b => b.Name == "btnReset").PerformClick();
                Read(m, port, "000123;00080");
                Assert.Equal(0, scale.Axes[0].StartValue);
                Assert.Equal(20, scale.Axes[0].EndValue);
                Assert.Equal("mV DC", label.Label.FormatString);
            }
        }

        [Fact]
        public void DigitalGaugeShowsNumberAndCaption()
        {
            using (StandInPort port = new StandInPort())
            {
                Meter m = AddMeter("Uni-T UT61E", port.Port, 19200);
                GaugeBase form = FormManager.Open(GaugeTypeEnum.DIGITAL, m, null);
                Read(m, port, "000123;00080");
                // The expected text is built with the same three-decimal ToString, so the check
                // holds under any current culture.
                Assert.Equal(12.3.ToString("0.000"), ((DigitalGauge)View(form).Gauges[0]).Text);
                // On the digital gauge the unit caption sits in the second annotation, not the
                // first as on the analog one.
                Assert.Equal("mV DC", View(form).Annotations[1].Label.FormatString);
            }
        }

        [Fact]
        public void CombinedGaugeDividesAndShowsDivZero()
        {
            using (StandInPort port1 = new StandInPort())
            using (StandInPort port2 = new StandInPort())
            {
                Meter m1 = AddMeter("Uni-T UT61E", port1.Port, 19200);
                Meter m2 = AddMeter("Uni-T UT61E", port2.Port, 19200);
                GaugeSettings settings = new GaugeSettings { CombineMeters = true, CombineMethod = CombineMethodEnum.Divide, Symbol = "x" };
                GaugeBase form = FormManager.Open(GaugeTypeEnum.DIGITAL, m1, m2, settings);
                DigitalGauge display = (DigitalGauge)View(form).Gauges[0];
                Read(m1, port1, "012345;00080");
                Read(m2, port2, "000123;00080");
                // 1.2345 V divided by 0.0123 V is about 100.366, shown to three decimals, and the
                // custom symbol replaces the unit caption.
                Assert.Equal(100.366.ToString("0.000"), display.Text);
                Assert.Equal("x", View(form).Annotations[0].Label.FormatString);
                // A zero reading on the divisor meter shows DIV ZERO instead of a number.
                Read(m2, port2, "000000;00080");
                Assert.Equal("DIV ZERO", display.Text);
            }
        }

        [Fact]
        public void WindowsSurviveSaveAndLoad()
        {
            // The Virtual model takes no port and no speed, so this test needs no socat process.
            Meter m = AddMeter("Virtual", null, 0);
            FormManager.Open(GaugeTypeEnum.ANALOG, m, null);
            GaugeBase digital = FormManager.Open(GaugeTypeEnum.DIGITAL, m, null, new GaugeSettings { Symbol = "Vx", MaxValue = 2.5 });
            digital.Bounds = new System.Drawing.Rectangle(40, 50, 300, 90);
            string file = Path.GetTempFileName();
            IO.Save(file);
            IO.ClearAll();
            Assert.Empty(FormManager.Forms);

            IO.Load(file);
            // Windows come back in the order they were opened, so index 1 is the digital gauge
            // with custom settings and bounds.
            Assert.Equal(new[] { "ANALOG", "DIGITAL" }, FormManager.Forms.Select(f => f.Type.ToString()));
            GaugeBase loaded = FormManager.Forms[1];
            Assert.Equal(m.Key, loaded.Meter1.Key);
            // The loaded window points at the one meter MeterManager lists, keeping the key m had.
            Assert.Same(MeterManager.List().Single(), loaded.Meter1);
            Assert.Equal("Vx", loaded.Settings.Symbol);
            Assert.Equal(2.5, loaded.Settings.MaxValue);
            Assert.Equal(new System.Drawing.Rectangle(40, 50, 300, 90), loaded.Bounds);
            // Waiting until the text leaves DIV ZERO shows that the loaded gauge receives readings
            // again.
            WaitFor(() => ((DigitalGauge)View(loaded).Gauges[0]).Text != "DIV ZERO");
        }
    }
}
