/*
 * Starts the real main window on a workspace saved with IO.Save() and then cleared, so the window
 * must read the default workspace file itself. It checks the meter list, the trigger list and the
 * log box, waiting where content arrives later.
 */
using System.Linq;
using System.Windows.Forms;
using Meters;
using Triggers;
using Xunit;

namespace UltraDMM.Tests
{
    public class MainWindowTests : Workspace
    {
        [Fact]
        public void MainWindowShowsTheDefaultWorkspace()
        {
            Meter m = AddMeter("Virtual", null, 0);
            TriggerManager.Add(new Trigger { Name = "over", MeterKey = m.Key, Level = 100 });
            IO.Save();
            IO.ClearAll();

            using (frmMain main = new frmMain())
            {
                main.Show();
                ListView[] lists = Find<ListView>(main);
                // The fourth column ends in V DC only once the Virtual meter has reported.
                WaitFor(() => lists[0].Items.Count == 1 && lists[0].Items[0].SubItems[3].Text.EndsWith("V DC"));
                Assert.Equal("Virtual", lists[0].Items[0].Text);
                // A trigger set with only Level 100 is listed as Above 100 with state Ok.
                Assert.Equal(new[] { "over", "Virtual", "Above 100", "Ok" }, lists[1].Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                WaitFor(() => Find<ListBox>(main).Single().Items.Cast<string>().Any(l => l.Contains("Loaded:")));
                main.Close();
            }
        }
    }
}
