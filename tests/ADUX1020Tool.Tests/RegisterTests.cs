/*
 * Tests the register layer directly through the RegisterClass and DevCfgClass singletons, without
 * the main window: browsing the map, writing registers and fields, refreshing rows, switching
 * formats, and loading, saving and dumping configurations. The Board fixture connects once for the
 * whole class, while the constructor reloads the register map from XML and picks the "All
 * Registers" view before each test, so each test starts from a fresh map but the same bridge. The
 * singletons are shared state: tests that change the connection status, the saved-register set or
 * the bridge put them back before they end.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Telritix.CfgSupport;
using Telritix.NetworkTransferClass;
using Telritix.Register;
using Telritix.Views;
using Xunit;

namespace ADUX1020Tool.Tests
{
    /// <summary>The register layer against the board stand-in: register map, writes, refresh, formats, .dcfg and dump.</summary>
    public class RegisterTests : IClassFixture<RegisterTests.Board>
    {
        /// <summary>
        /// Created once for the class and disposed after the last test, so its connection is shared
        /// by every test here.
        /// </summary>
        public class Board : IDisposable
        {
            public Board()
            {
                BoardFixture.Start();
                // The connect type is set before connecting so ConnectBridge takes the
                // auto-connect path.
                M2M_UARTTransferClass.Instance.m_ConnectType = M2M_UARTTransferClass.ConnectionType.AutoConnect;
                Connect();
            }

            /// <summary>
            /// Static so a test that disconnects can reconnect; it sets DevCfgClass's connection
            /// flag too, because apply, save and dump check it.
            /// </summary>
            public static void Connect()
            {
                Assert.True(RegisterClass.Instance.ConnectBridge("USB-UART Bridge", 0x2F, 400, 0x606571300AD71462, false));
                DevCfgClass.Instance.BridgeConnectionStatus = true;
            }

            public void Dispose()
            {
                RegisterClass.Instance.DisconnectBridge();
                DevCfgClass.Instance.BridgeConnectionStatus = false;
                BoardFixture.Stop();
            }
        }

        private readonly RegisterClass m_rc = RegisterClass.Instance;
        private readonly DevCfgClass m_cfg = DevCfgClass.Instance;

        /// <summary>
        /// Runs before each test: reloading the map resets the register rows, and view 0 shows
        /// every register.
        /// </summary>
        public RegisterTests(Board board)
        {
            Assert.True(m_rc.Initialize("ADUX1020_Registers.xml"));
            m_rc.UpdateRegisterView(m_rc.GetListofViews[0], true);
        }

        private int Row(string name)
        {
            return m_rc.m_regBindingList.GetRegNames().IndexOf(name);
        }

        private static string TempFile(string ext)
        {
            // A GUID in the name gives each test its own file.
            return Path.Combine(Path.GetTempPath(), "regtest_" + Guid.NewGuid().ToString("N") + ext);
        }

        [Fact]
        public void BrowseRegisterMapAndFieldView()
        {
            Assert.Equal(0x0516, m_rc.I2CRawGetRegisterValue(0x08));
            Assert.Equal("All Registers", m_rc.GetListofViews[0]);
            // View 0 holds as many rows as the full list.
            Assert.Equal(m_rc.m_regBindingListAll.Count, m_rc.m_regBindingList.Count);
            Assert.True(Row("OP_MODE") < Row("OP_MODE_CFG"));
            // Row names carry the hex address in brackets, here OP_MODE at 10.
            Assert.Equal("OP_MODE (10)", m_rc.m_regBindingList[Row("OP_MODE")].Name);
            Assert.Equal("0x0516", m_rc.m_regBindingList[Row("CHIPID")].Value);

            // With no view given, every register is shown.
            m_rc.UpdateRegisterView(null, true);                     // connect path: nothing selected yet
            Assert.Equal(m_rc.m_regBindingListAll.Count, m_rc.m_regBindingList.Count);
            m_rc.UpdateRegisterView(m_rc.GetListofViews[1], false);
            Assert.InRange(m_rc.m_regBindingList.Count, 1, m_rc.m_regBindingListAll.Count - 1);
            // Assert.Same shows the filtered view holds the same row objects as the full list, so
            // a value set in one shows in the other.
            Assert.Same(m_rc.m_regBindingListAll.First(r => r.RegName == "OP_MODE"), m_rc.m_regBindingList[Row("OP_MODE")]);

            m_rc.UpdateFieldView("CHIPID");
            Assert.Equal(new[] { "DEV_ID [7:0]", "REV_NUM [15:8]" }, m_rc.m_fieldBindingList.Select(f => f.Name));
            // Field values are hex without a prefix: DEV_ID is 0x16 and REV_NUM is 5 in 0x0516.
            Assert.Equal(new[] { "16", "5" }, m_rc.m_fieldBindingList.Select(f => f.Value));
            Assert.True(m_rc.IsFieldReadOnly("CHIPID", "REV_NUM"));
            Assert.False(m_rc.IsFieldReadOnly("LED_TRIM", "ILED1_FINE"));
            Assert.Equal(5, m_rc.I2CGetRegisterFieldValue("CHIPID", "REV_NUM"));
            Assert.Contains("REV_NUM [15:8] = 0x5", m_rc.GetParsedRegister("CHIPID"));
            Assert.Contains("CHIPID (08)", m_rc.GetRegisterDescription("CHIPID"));
        }

        [Fact]
        public void WriteRegisterFromGridAndFromFields()
        {
            // A write updates both the board and the row's text in the bound list.
            Assert.True(m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", 0x0219));
            Assert.Equal("0x0219", m_rc.m_regBindingList[Row("PULSE_OFFSET_A")].Value);
            Assert.Equal(0x0219, m_rc.I2CGetRegisterValue("PULSE_OFFSET_A"));

            // Apply of edited fields: slot A CFG 1, CH 4 and slot B CH 2 over the current value.
            Assert.True(m_rc.I2CSetRegisterValue("OP_MODE_CFG", 0));
            m_rc.UpdateFieldView("OP_MODE_CFG");
            m_rc.m_fieldBindingList[0].Value = "1";
            m_rc.m_fieldBindingList[1].Value = "4";
            m_rc.m_fieldBindingList[2].Value = "2";
            // A null value makes the write build the register from the edited field rows, applied
            // over the current value 0, which gives 0x0091.
            Assert.True(m_rc.I2CSetRegisterValue("OP_MODE_CFG", null));
            Assert.Equal(0x0091, m_rc.I2CGetRegisterValue("OP_MODE_CFG"));

            // A field write keeps the other fields and is masked to the field width.
            Assert.True(m_rc.I2CSetRegisterValue("LED_TRIM", 0x001F));
            // ILED2_FINE is five bits wide: 0x3F cut to 0x1F and placed at bits 5..9 is 0x03E0,
            // and ORed with the kept 0x001F gives 0x03FF.
            Assert.True(m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED2_FINE", 0x3F, false));
            Assert.Equal(0x03FF, m_rc.I2CGetRegisterValue("LED_TRIM"));
            Assert.Equal(0x1F, m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE"));
            // An unknown name fails the write and reads back as 0.
            Assert.False(m_rc.I2CSetRegisterValue("NO_SUCH_REG", 1));
            Assert.Equal(0, m_rc.I2CGetRegisterValue("NO_SUCH_REG", true));
        }

        [Fact]
        public void RefreshSelectedAndAll()
        {
            Assert.True(m_rc.I2CSetRegisterValue("PROX_ON_TH1", 0x1234));
            int row = Row("PROX_ON_TH1");
            // The row text is changed by hand so the refresh must fetch the value from the board.
            m_rc.m_regBindingList[row].Value = "0x0000";             // stale cell
            m_rc.DoBindingListRegisterRefresh(row);
            Assert.Equal("0x1234", m_rc.m_regBindingList[row].Value);
            // A row index one past the end is ignored without throwing.
            m_rc.DoBindingListRegisterRefresh(m_rc.m_regBindingList.Count); // out of range: ignored

            foreach (var r in m_rc.m_regBindingList)
                r.Value = "0x0000";
            // Refreshing all rows rewrites every stale cell from the board.
            m_rc.DoBindingListRefresh();
            Assert.Equal("0x1234", m_rc.m_regBindingList[row].Value);
            Assert.Equal("0x0516", m_rc.m_regBindingList[Row("CHIPID")].Value);
        }

        [Fact]
        public void ShowHexTogglesTheRowFormat()
        {
            Assert.True(m_rc.I2CSetRegisterValue("SAMPLING_FREQ", 80));
            int row = Row("SAMPLING_FREQ");
            // Rows start in hex; switching to decimal takes effect on the next refresh, so 0x50
            // then shows as 80.
            Assert.True(m_rc.isFormatHex(row));
            m_rc.setRegFormatDec(row);
            m_rc.DoBindingListRegisterRefresh(row);
            Assert.False(m_rc.isFormatHex(row));
            Assert.Equal("80", m_rc.m_regBindingList[row].Value);
            // Passing true refreshes the row, and the decimal format the row was given is kept.
            m_rc.I2CGetRegisterValue("SAMPLING_FREQ", true);      // a refresh keeps the row's format
            Assert.Equal("80", m_rc.m_regBindingList[row].Value);
            // Switching back to hex redraws the row at once without a refresh.
            m_rc.setRegFormatHex(row);
            Assert.Equal("0x0050", m_rc.m_regBindingList[row].Value);
        }

        [Fact]
        public void LoadApplyAndSaveDeviceConfiguration()
        {
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleCfgs", "FarReachR1.dcfg");
            Assert.True(m_cfg.IsValidFile(sample));
            // The register is zeroed first so applying the file visibly changes it.
            Assert.True(m_rc.I2CSetRegisterValue("AFE_CTRL_A", 0));
            Assert.True(m_cfg.LoadDevCfg(sample));
            Assert.True(m_cfg.ApplyDevCfg());
            // Apply writes to the board and to the row in the full list alike.
            Assert.Equal(0x22E0, m_rc.I2CGetRegisterValue("AFE_CTRL_A"));
            Assert.Equal("0x22E0", m_rc.m_regBindingListAll.First(r => r.RegName == "AFE_CTRL_A").Value);

            // Save holds the loaded registers plus those read in the Single Register Control.
            string saved = TempFile(".dcfg");
            // 0x17 stands in the saved-register set as if read in the Single Register Control; the
            // set is cleared after so other tests start with none.
            m_rc.m_registersSavedcfg.Add(0x17);
            Assert.True(m_cfg.SaveDevCfg(saved));
            m_rc.m_registersSavedcfg.Clear();
            Assert.True(m_cfg.IsValidFile(saved));
            var lines = File.ReadAllLines(saved);
            // Saved lines hold a hex address, a tab and a four-digit hex value; AFE_CTRL_A is at
            // 0x22.
            Assert.Contains(lines, l => l.StartsWith("0x22\t0x22E0"));
            Assert.Contains(lines, l => l.StartsWith("0x17\t"));

            // With the connection flag cleared, apply, save and dump all refuse to run; the flag
            // is set again for later tests.
            m_cfg.BridgeConnectionStatus = false;                   // alive thread lost the board
            Assert.False(m_cfg.ApplyDevCfg());
            Assert.False(m_cfg.SaveDevCfg(saved));
            Assert.False(m_cfg.ExecuteDump(saved));
            m_cfg.BridgeConnectionStatus = true;
            File.Delete(saved);
        }

        [Fact]
        public void RegisterDumpAndRawDataHeader()
        {
            string dump = TempFile(".txt");
            Assert.True(m_cfg.ExecuteDump(dump));
            var lines = File.ReadAllLines(dump);
            Assert.Equal(m_rc.m_regBindingListAll.Count, lines.Length);
            // A dump has one line per register, written as the row name, a tab and the hex value.
            Assert.Equal("CHIPID (08)\t0x0516", lines[0]);

            // SaveRegData writes a header and closes the file, so the append below can open it
            // again.
            Assert.True(m_cfg.SaveRegData(dump));                  // closed, so the view can reopen it
            using (var w = new StreamWriter(dump, true)) w.WriteLine("1\t2\t3\t4\t5");
            lines = File.ReadAllLines(dump);
            // After one appended data line, the header's "[RAW DATA]" marker is the second-to-last
            // line.
            Assert.Equal("[RAW DATA]", lines[lines.Length - 2]);
            File.Delete(dump);
        }

        [Fact]
        public void InvalidFilesAreRejected()
        {
            string bad = TempFile(".dcfg");
            // Rejected cases: a value over 16 bits, an address not in the map, an address with no
            // value, a non-numeric value, and a file with only a comment.
            foreach (var text in new[] { "0x12 0x0050\n0x10 0x10000", "0x12 0x0050\n0xFE 0x0001", "0x10", "OP_MODE zz", "# only a comment" })
            {
                File.WriteAllText(bad, text + "\n");
                Assert.False(m_cfg.IsValidFile(bad), text);
            }
            // After a failed load there is no configuration to apply.
            Assert.False(m_cfg.LoadDevCfg(bad));
            Assert.False(m_cfg.ApplyDevCfg());                    // nothing loaded
            // A file that exists but is not in .dcfg form, and a missing file, both fail
            // validation.
            Assert.False(m_cfg.IsValidFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ADUX1020_Registers.xml")));
            Assert.False(m_cfg.IsValidFile(bad + ".missing"));
            File.Delete(bad);

            int count = m_rc.m_regBindingListAll.Count;
            // A missing, null or wrong-format map file fails to load and leaves the current
            // register list as it was.
            Assert.False(m_rc.Initialize("no_such_registers.xml"));
            Assert.False(m_rc.Initialize(null));
            Assert.False(m_rc.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleCfgs", "FarReachR1.dcfg")));
            Assert.Equal(count, m_rc.m_regBindingListAll.Count);

            // CfgFileClass reports a missing file as false; a file it saved loads again.
            var view = new CfgFileClass();                            // view settings: nothing throws
            Assert.False(view.LoadXml(bad + ".missing"));
            string cfg = TempFile(".cfg");
            view.SetConfigName(cfg);
            Assert.True(view.SaveXml(cfg));
            Assert.True(new CfgFileClass().LoadXml(cfg));
            File.Delete(cfg);
        }

        [Fact]
        public void ReadsFailSoftWithoutBridge()
        {
            // 80 is written first so the row holds 0x0050 when the bridge goes away.
            Assert.True(m_rc.I2CSetRegisterValue("PROX_FREQ", 80));
            Assert.True(m_rc.DisconnectBridge());
            try
            {
                // A second disconnect still reports success.
                Assert.True(m_rc.DisconnectBridge());                 // idempotent
                // Without a bridge, reads return 0 and writes return false instead of throwing.
                Assert.Equal(0, m_rc.I2CRawGetRegisterValue(0x08));
                Assert.Equal(0, m_rc.I2CGetRegisterValue("PROX_FREQ", true));
                Assert.Equal(0, m_rc.I2CGetRegisterFieldValue("CHIPID", "REV_NUM"));
                Assert.False(m_rc.I2CSetRegisterValue("PROX_FREQ", 1));
                Assert.False(m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED1_FINE", 1));
                // The refresh cannot read the board, so the row keeps the last value, 0x0050.
                m_rc.DoBindingListRefresh();
                Assert.Equal("0x0050", m_rc.m_regBindingList[Row("PROX_FREQ")].Value);
            }
            finally
            {
                // Reconnects whatever the outcome, since the rest of the class shares this
                // connection.
                Board.Connect();
            }
        }
    
        /// <summary>
        /// A synchronization context that counts Post calls and runs each callback at once on the
        /// posting thread.
        /// </summary>
        private class PostCounter : SynchronizationContext
        {
            public int Posts;
            public override void Post(SendOrPostCallback d, object state) { Posts++; d(state); }
        }

        [Fact]
        public void RowChangesFromOtherThreadsArePostedToTheUiThread()
        {
            var old = SynchronizationContext.Current;
            var ui = new PostCounter();
            // Rows are built while this context is current, so the binding list takes it as the
            // thread to raise changes on.
            SynchronizationContext.SetSynchronizationContext(ui);     // rows are built on the UI thread
            try { Assert.True(m_rc.Initialize("ADUX1020_Registers.xml")); }
            finally { SynchronizationContext.SetSynchronizationContext(old); }
            // The test's own context has been put back before this point, so the reads below run
            // under it.
            m_rc.UpdateRegisterView(m_rc.GetListofViews[0], false);
            int changed = 0;
            System.ComponentModel.ListChangedEventHandler count = (s, e) => changed++;
            m_rc.m_regBindingList.ListChanged += count;
            // The read from another thread updates the row and must raise ListChanged through
            // Post.
            var worker = new Thread(() => m_rc.I2CGetRegisterValue("SAMPLING_FREQ", true));
            worker.Start();
            worker.Join();
            m_rc.I2CGetRegisterValue("SAMPLING_FREQ", true);         // on the UI thread: raised directly
            m_rc.m_regBindingList.ListChanged -= count;
            // Only the worker thread's change went through Post, while both reads raised
            // ListChanged once each.
            Assert.Equal(1, ui.Posts);
            Assert.Equal(2, changed);
        }
    }
}
