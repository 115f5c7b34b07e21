/*
 * Exercises shared helpers and menu jobs of the running tool: bit-field packing, the About box,
 * the manual update check and the firmware flasher launch. The dialog and update tests drive the
 * main window through AppHarness and read its replies from the message list, which TakeMessages
 * drains. The firmware test starts BoardFixture itself and stops it in its finally block, so it
 * does not depend on earlier tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ADUX1020_Tool;
using Telritix.Generic;
using Xunit;

namespace ADUX1020Tool.Tests
{
    public class GenericTests
    {
        [Fact]
        public void BitFieldRules()
        {
            // Arguments run (value, field, low bit, high bit) for setBitValues and (value, low
            // bit, high bit) for getBitValues, with both bit numbers inclusive.
            var bv = new BitValuesClass();
            // 0x0516 splits into bits 0..7 = 0x16 and bits 8..15 = 0x05; a one-bit field at 13
            // reads 1 because 0x2005 contains 0x2000.
            Assert.Equal(0x16, bv.getBitValues(0x0516, 0, 7));
            Assert.Equal(5, bv.getBitValues(0x0516, 8, 15));
            Assert.Equal(1, bv.getBitValues(0x2005, 13, 13));
            // Only the field changes; a value wider than the field is cut to its width.
            Assert.Equal(0x20A0, bv.setBitValues(0x22E0, 5, 5, 10));
            // Trace of the case above: clearing bits 5..10 (mask 0x07E0) turns 0x22E0 into 0x2000,
            // and ORing in 5 << 5 = 0x00A0 gives 0x20A0. Here a two-bit field at 0..1 takes 0x1F
            // cut to 3.
            Assert.Equal(0xA5F3, bv.setBitValues(0xA5F0, 0x1F, 0, 1));
            // 0x1FF cut to the three-bit width is 7, and 7 << 4 = 0x0070.
            Assert.Equal(0x0070, bv.setBitValues(0x0000, 0x1FF, 4, 6));
            // -1 from an empty combo sets the field's bits only.
            Assert.Equal(0x1734, bv.setBitValues(0x1234, -1, 8, 10));
            // With the field spanning all 16 bits, -1 fills the whole word.
            Assert.Equal(0xFFFF, bv.setBitValues(0, -1, 0, 15));
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            // The dialog is a field of the main window and is reused, so its label can be read
            // after the menu item shows it.
            var about = AppHarness.Field<AboutWavetool>("m_abt");
            var item = AppHarness.Field<ToolStripMenuItem>("aboutToolStripMenuItem");
            // ShowDialog blocks until the dialog closes, so the click is queued and the test polls
            // Visible instead.
            AppHarness.Main.BeginInvoke((Action)(() => item.PerformClick()));    // modal: do not wait
            Assert.True(AppHarness.WaitFor(() => AppHarness.Run(() => about.Visible)));
            string version = AppHarness.Run(() => about.labelVersion.Text);
            // Setting DialogResult on a modal form closes it, which lets the queued click return.
            AppHarness.Do(() => about.DialogResult = DialogResult.OK);
            Assert.Equal("1.0.0", version);
        }

        [Fact]
        public void ManualUpdateCheckReportsUpToDateAndNewerFeed()
        {
            var au = AutoUpdate.Instance;
            // The original feed URL is kept so the finally block can put it back for later tests.
            string feed = au.UpdateUrl, newer = Path.Combine(Path.GetTempPath(), "adux-update-feed.txt");
            try
            {
                // Drains old messages so each WaitFor sees only replies to its own click.
                AppHarness.TakeMessages();
                AppHarness.Click("checkForUpdatesToolStripMenuItem");
                Assert.True(AppHarness.WaitFor(() => AppHarness.TakeMessages().Any(m => m.Contains("up to date (version 1.0.0)"))));

                // A local file served through a file URI acts as a feed that names a newer
                // version.
                File.WriteAllText(newer, "1.2.0\n");
                au.UpdateUrl = new Uri(newer).AbsoluteUri;
                AppHarness.Click("checkForUpdatesToolStripMenuItem");
                Assert.True(AppHarness.WaitFor(() => AppHarness.TakeMessages().Any(m => m.Contains("Latest version: 1.2.0"))));

                // Pointing at a file that does not exist makes the check fail the same way an
                // unreachable feed would.
                au.UpdateUrl = new Uri(Path.Combine(Path.GetTempPath(), "no-such-feed.txt")).AbsoluteUri;   // server down
                AppHarness.Click("checkForUpdatesToolStripMenuItem");
                Assert.True(AppHarness.WaitFor(() => AppHarness.TakeMessages().Any(m => m.StartsWith("Unable to check for tool updates"))));
            }
            finally
            {
                au.UpdateUrl = feed;
                File.Delete(newer);
            }
        }

        [Fact]
        public void FirmwareUpdateStartsTheFlasherWithThePlatform()
        {
            // The two empty files give the flasher a file to name for each platform the board may
            // report.
            string dir = AppDomain.CurrentDomain.BaseDirectory + "Firmware";     // as the code names it
            string log = Path.Combine(Path.GetTempPath(), "adux-flasher.log");
            // The log is deleted first so WaitFor only succeeds on a log written by this run.
            File.Delete(log);
            Environment.SetEnvironmentVariable("FLASHER_LOG", log);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ADPD_M360.hex"), "");
            File.WriteAllText(Path.Combine(dir, "ADPD_M4.dfu"), "");
            try
            {
                BoardFixture.Start();
                // Calls the connect handler directly with an item whose text picks the
                // auto-connect path, so Platform is set from the board.
                AppHarness.Call("BridgeConnectHandler", new ToolStripMenuItem("Auto Connect"), EventArgs.Empty);
                string platform = AppHarness.Field<string>("Platform");
                Assert.Contains(platform, new[] { "M360", "M4" });

                AppHarness.Call("firmwareUpdateToolStripMenuItem_Click", null, EventArgs.Empty);
                // The flasher runs on its own, so the test waits for its log before reading it.
                Assert.True(AppHarness.WaitFor(() => File.Exists(log)));
                // M4 takes the .dfu image and any other platform the .hex image, both looked up in
                // the Firmware folder.
                Assert.Contains("platform=" + platform + " firmware=" + dir + (platform == "M4" ? @"\ADPD_M4.dfu" : @"\ADPD_M360.hex"),
                    File.ReadAllText(log));
                // Starting the update leaves the tool disconnected.
                Assert.False(AppHarness.Field<bool>("m_connected"));
            }
            finally
            {
                Directory.Delete(dir, true);
                Environment.SetEnvironmentVariable("FLASHER_LOG", null);
                BoardFixture.Stop();
            }
        }
    }
}
