/*
 * Checks the meter layer below the windows. It covers decoding of UT61E and UT61B frames sent
 * through a StandInPort, logging of a bad frame, and the Virtual model. It also checks the model
 * list in Reader and the unit helpers in Common. Meter values are in base units, so a frame a
 * gauge shows as 12.3 mV reads 0.0123 here; prefixes come from Common.GetMultiplier and
 * FormatUnitOnly.
 */
using System;
using System.Linq;
using DataReader;
using Meters;
using Utils;
using Xunit;

namespace UltraDMM.Tests
{
    public class MeterTests : Workspace
    {
        [Fact]
        public void Ut61eFrameGivesValueModeAndSign()
        {
            using (StandInPort port = new StandInPort())
            {
                Meter m = AddMeter("Uni-T UT61E", port.Port, 19200);
                Read(m, port, "000123;00080");
                Assert.Equal(0.0123, m.Value, 9);
                Assert.Equal(ModeEnum.Voltage, m.Mode);
                Assert.Equal("DC", m.OptionString);
                Read(m, port, "412345;40082");
                Assert.Equal(-0.12345, m.Value, 9);
                // Test waits for a new line: the stored ones do not count once the meter is silent.
                Assert.False(m.Test());
            }
        }

        [Fact]
        public void Ut61eBadRangeIsLogged()
        {
            using (StandInPort port = new StandInPort())
            {
                Meter m = AddMeter("Uni-T UT61E", port.Port, 19200);
                port.Send("900123;00080");
                // A bad frame does not throw into the test: the meter writes a line ending in the
                // model name and the reason to Global.Instance.Log, which is polled until it
                // appears.
                WaitFor(() => Global.Instance.Log.Any(l => l.EndsWith("Uni-T UT61E: Invalid Voltage Multiplier")));
            }
        }

        [Fact]
        public void Ut61bLineGivesSignedScaledValueAndMode()
        {
            using (StandInPort port = new StandInPort())
            {
                Meter m = AddMeter("Uni-T UT61B", port.Port, 2400);
                // The UT61B frames are sent in this dash-separated text form; the assertions give
                // the expected readings of -0.001234 V DC and then 5000 Ω.
                Read(m, port, "2D-31-32-33-34-20-31-28-00-40-80-00");
                Assert.Equal(-0.001234, m.Value, 9);
                Assert.Equal(ModeEnum.Voltage, m.Mode);
                Assert.Equal("DC", m.OptionString);
                Read(m, port, "2B-30-35-30-30-20-32-00-00-20-20-00");
                Assert.Equal(5000, m.Value, 6);
                Assert.Equal(ModeEnum.Resistance, m.Mode);
                // A resistance reading leaves OptionString empty.
                Assert.Equal("", m.OptionString);
                Assert.False(m.Test());

                // Disposing an open reader closes its port: the next line is not read.
                IDMM dmm = Reader.GetMeter("Uni-T UT61B", port.Port, 2400);
                dmm.Open();
                dmm.Dispose();
                port.Send("2D-31-32-33-34-20-31-28-00-40-80-00");
                System.Threading.Thread.Sleep(500);
                // Half a second after the send, Value is still 0.
                Assert.Equal(0, dmm.Value);
            }
        }

        [Fact]
        public void VirtualMeterReadsChangingValuesWithNoPort()
        {
            Meter m = AddMeter("Virtual", null, 0);
            // Test succeeds at once for Virtual, which has no port to wait on.
            Assert.True(m.Test());
            double first = m.Value;
            // Virtual values change over time; waiting for a nonzero, different value shows a live
            // reading, kept within -3..3.
            WaitFor(() => m.Value != first && m.Value != 0);
            Assert.InRange(m.Value, -3, 3);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
        }

        [Fact]
        public void ModelsAreSortedWithVirtualLastAndUnknownNamesThrow()
        {
            string[] models = Reader.SupportedModels.Select(s => s.Model).ToArray();
            Assert.Equal("Virtual", models.Last());
            // All models but the last are in ordinal order, where uppercase sorts before
            // lowercase.
            Assert.Equal(models.Take(models.Length - 1).OrderBy(s => s, StringComparer.Ordinal), models.Take(models.Length - 1));
            Assert.Equal(19200, Reader.GetModelInfo("Uni-T UT61E").DefaultSpeed);
            // An unknown model name throws ApplicationException.
            Assert.Throws<ApplicationException>(() => Reader.GetMeter("Fluke 87", "/dev/null", 2400));
        }

        [Fact]
        public void PrefixesAndSymbolsAgree()
        {
            // GetMultiplier gives the factor that brings a value into display range: 0.0123 × 1000
            // = 12.3, 12300 × 0.001 = 12.3, zero gives 1, and the sign is ignored, as in
            // -0.0000025 × 1E6 = -2.5.
            Assert.Equal(1000, Common.GetMultiplier(0.0123));
            Assert.Equal(0.001, Common.GetMultiplier(12300));
            Assert.Equal(1, Common.GetMultiplier(0));
            Assert.Equal(1E6, Common.GetMultiplier(-0.0000025));
            // FormatUnitOnly takes the inverse factor, so 1/1000 maps to m.
            Assert.Equal("m", Common.FormatUnitOnly(1 / Common.GetMultiplier(0.0123)));
            Assert.Equal("µ", Common.FormatUnitOnly(1E-6));
            Assert.Equal("k", Common.FormatUnitOnly(1000));
            Assert.Equal("", Common.FormatUnitOnly(1));
            // Duty gives % under Frequency, but Resistance keeps Ω whatever the option.
            Assert.Equal("%", Common.GetModeSymbol("Frequency", "Duty"));
            Assert.Equal("Hz", Common.GetModeSymbol("Frequency", "Frequency"));
            Assert.Equal("Ω", Common.GetModeSymbol("Resistance", "Duty"));
            // GetBit counts bits from zero: 0x04 has only bit 2 set.
            Assert.True(Common.GetBit(0x04, 2));
            Assert.False(Common.GetBit(0x04, 1));
        }
    }
}
