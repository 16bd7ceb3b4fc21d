/*
 * Tests triggers through the events TriggerManager raises. Each test instance subscribes in its
 * constructor and unsubscribes in Dispose. Event names are collected in a list guarded by a lock,
 * and Events returns a copy so assertions see a fixed snapshot. The tests cover tripping and
 * resetting on the right meter, a dismissed alert, a save and load round trip, and reporting of
 * unreadable values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Meters;
using Triggers;
using Xunit;

namespace UltraDMM.Tests
{
    public class TriggerTests : Workspace
    {
        readonly List<string> _events = new List<string>();

        public TriggerTests()
        {
            TriggerManager.OnTriggerTrip += Tripped;
            TriggerManager.OnTriggerReset += Reset;
        }

        /// <summary>
        /// TriggerManager is static, so handlers left attached would keep recording into this
        /// instance during later tests.
        /// </summary>
        public override void Dispose()
        {
            TriggerManager.OnTriggerTrip -= Tripped;
            TriggerManager.OnTriggerReset -= Reset;
            base.Dispose();
        }

        void Tripped(object sender, Trigger t) { lock (_events) _events.Add("trip " + t.Name); }
        void Reset(object sender, Trigger t) { lock (_events) _events.Add("reset " + t.Name); }

        string[] Events()
        {
            lock (_events) return _events.ToArray();
        }

        [Fact]
        public void TripsOnceOnItsMeterAndResets()
        {
            using (StandInPort port = new StandInPort())
            {
                Meter m = AddMeter("Uni-T UT61E", port.Port, 19200);
                // Virtual readings lie within -3..3 and can pass the Level of 1, so this second
                // meter shows that "high" reacts only to readings from its own meter.
                Meter other = AddMeter("Virtual", null, 0);
                TriggerManager.Add(new Trigger { Name = "high", MeterKey = m.Key, Condition = TriggerCondition.Above, Level = 1 });
                TriggerManager.Add(new Trigger { Name = "low", MeterKey = m.Key, Condition = TriggerCondition.Below, Level = -100 });
                WaitFor(() => other.Value != 0);

                // 0.0123 V is below the Level of 1, so nothing fires.
                Read(m, port, "000123;00080");
                Assert.Empty(Events());
                // Two readings above 1 give a single trip event: a trip is reported once while the
                // condition holds.
                Read(m, port, "012345;00080");
                Read(m, port, "012345;00080");
                Assert.Equal(new[] { "trip high" }, Events());
                Assert.True(TriggerManager.Triggers.Single(t => t.Name == "high").Tripped);
                // Falling back below 1 gives one reset; "low" at -100 never fires.
                Read(m, port, "000123;00080");
                Assert.Equal(new[] { "trip high", "reset high" }, Events());
            }
        }

        [Fact]
        public void DismissedAlertIsReportedAsReset()
        {
            Trigger t = new Trigger { Name = "t" };
            TriggerManager.Add(t);
            // Aborting the alert of a trigger that never tripped is still reported as a reset.
            t.Alert.Abort();
            Assert.Equal(new[] { "reset t" }, Events());
        }

        [Fact]
        public void TriggersSurviveSaveAndLoad()
        {
            Meter m = AddMeter("Virtual", null, 0);
            Trigger t = new Trigger { Name = "hot", MeterKey = m.Key, Condition = TriggerCondition.Below, Level = -2.5 };
            t.Alert.Message = "Too cold";
            t.Alert.Sound = true;
            TriggerManager.Add(t);
            // Adding a trigger marks the workspace changed; Save() to the default file clears the
            // flag.
            Assert.True(IO.Changed);
            Assert.True(IO.Save());
            Assert.False(IO.Changed);

            string file = Path.GetTempFileName();
            IO.Save(file);
            IO.ClearAll();
            Assert.Empty(TriggerManager.Triggers);
            IO.Load(file);
            Trigger loaded = TriggerManager.Triggers.Single();
            // Comparing the fields as one array makes a single assertion report whichever value
            // was lost.
            Assert.Equal(new object[] { "hot", m.Key, TriggerCondition.Below, -2.5, "Too cold", true },
                new object[] { loaded.Name, loaded.MeterKey, loaded.Condition, loaded.Level, loaded.Alert.Message, loaded.Alert.Sound });
            // Loading a file leaves the workspace unchanged.
            Assert.False(IO.Changed);
        }

        [Fact]
        public void UnreadableTriggerValuesAreReported()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml("<Triggers><Trigger Name='x' Meter='k' Condition='Sideways' Level='high' /></Triggers>");
            // Load returns its messages instead of throwing, naming both the bad condition and the
            // bad level.
            string messages = TriggerManager.Load(doc.DocumentElement);
            Assert.Contains("Sideways", messages);
            Assert.Contains("high", messages);
        }
    }
}
