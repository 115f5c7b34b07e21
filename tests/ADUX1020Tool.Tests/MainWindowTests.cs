/*
 * Drives the main window through its own menu items and event handlers against a board started by
 * BoardFixture, then checks the board's registers, the register grid and the reported messages.
 * Private controls are reached by name through AppHarness.Field, and every read or change of a
 * control goes through AppHarness.Run or Do so it happens on the window's thread. Each test that
 * needs the board calls Connect first, which disconnects any open session and restarts the board,
 * so the tests do not depend on one another's order. Messages pile up in a shared list, so tests
 * drain it with TakeMessages before the step they check.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telritix.ASICBridge;
using Telritix.CfgSupport;
using Telritix.Generic;
using Telritix.Register;
using Telritix.Views;
using Xunit;

namespace ADUX1020Tool.Tests
{
    /// <summary>The main window's jobs, run through its own handlers against the board stand-in.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Short form of AppHarness.Field, used to reach the window's private controls and flags by
        /// name.
        /// </summary>
        static T F<T>(string name) { return AppHarness.Field<T>(name); }

        /// <summary>
        /// Text of the status bar connection label, read on the window's thread.
        /// </summary>
        static string Status { get { return AppHarness.Run(() => F<ToolStripStatusLabel>("toolStripStatusLabelConnection").Text); } }

        /// <summary>
        /// The Disconnect menu item is enabled only while a connection is open, so its state stands
        /// for the connection state.
        /// </summary>
        static bool Connected { get { return AppHarness.Run(() => F<ToolStripMenuItem>("disconnectToolStripMenuItem").Enabled); } }

        static void Disconnect()
        {
            // Clicking only when connected keeps a second disconnect from running on an idle
            // window.
            if (Connected)
                AppHarness.Click("disconnectToolStripMenuItem");
        }

        /// <summary>Starts a fresh board and connects with File > Connect > Auto Connect.</summary>
        internal static void Connect()
        {
            // Disconnecting first and then restarting the board means every caller gets a new
            // session against a new board.
            Disconnect();
            BoardFixture.Start();
            ConnectWith("Auto Connect");
            // On failure the drained messages are joined into the assertion text so the reason
            // shows in the test output.
            Assert.True(Connected, string.Join("|", AppHarness.TakeMessages()));
        }

        static void ConnectWith(string item)
        {
            // Connect submenu items are looked up by their display text, such as "Auto Connect" or
            // "Select Port".
            AppHarness.Do(() => F<ToolStripMenuItem>("connectToolStripMenuItem").DropDownItems[item].PerformClick());
        }

        static int Row(string name)
        {
            // Index of the register in the bound list, which matches the grid row; -1 if the name
            // is not in the current view.
            return AppHarness.Run(() => RegisterClass.Instance.m_regBindingList.GetRegNames().IndexOf(name));
        }

        static string RowValue(string name)
        {
            // Grid rows are reached through Row, so the value read is the text the grid shows for
            // that register.
            return AppHarness.Run(() => F<DataGridView>("dgRegisters").Rows[Row(name)].Cells["Value"].Value.ToString());
        }

        static int Board(int address)
        {
            ushort v;
            // Reads straight from the active bridge, bypassing the grid, so tests can see what was
            // actually written to the board.
            Assert.True(BridgeMEFHandler.Instance.ActiveBridge.ReadRegister(address, out v));
            return v;
        }

        [Fact]
        public void LaunchShowsBridgesConnectItemsViewsAndUdp()
        {
            AppHarness.Do(() =>
            {
                var bridges = F<ComboBox>("cmb_bridgelist");
                // Bridge names and menu items are compared in order, so adding or reordering
                // entries changes these expectations.
                Assert.Equal(new[] { "USB-UART Bridge", "UART Bridge", "BT SPP Bridge" }, bridges.Items.Cast<string>());
                var connect = F<ToolStripMenuItem>("connectToolStripMenuItem").DropDownItems.Cast<ToolStripItem>();
                Assert.Equal(new[] { "Auto Connect", "Select Port" }, connect.Select(i => i.Text));
                var views = F<ToolStripMenuItem>("viewToolStripMenuItem").DropDownItems.Cast<ToolStripItem>();
                Assert.Equal(new[] { "Graph View" }, views.Select(i => i.Text));
                Assert.Equal("UDP (Enabled)", F<CheckBox>("cb_enableUDP").Text);
            });
        }

        [Fact]
        public void ConnectFillsTheWindowAndDisconnectResetsIt()
        {
            Disconnect();
            // With the board stopped, Auto Connect must fail and report "Target not found" instead
            // of connecting.
            BoardFixture.Stop();
            AppHarness.TakeMessages();
            ConnectWith("Auto Connect");
            Assert.False(Connected);
            Assert.Contains(AppHarness.TakeMessages(), m => m.StartsWith("Target not found"));

            // A successful connect fills the grid from the board: the first row is CHIPID at
            // address 08, and its value 0x0516 also appears as the device name in the options
            // window.
            Connect();
            Assert.Equal("USB-UART Bridge", Status);
            Assert.Equal("CHIPID (08)", AppHarness.Run(() => F<DataGridView>("dgRegisters").Rows[0].Cells["Name"].Value));
            Assert.Equal("0x0516", RowValue("CHIPID"));
            Assert.Equal("1.0.11", AppHarness.Run(() => F<Label>("lblFirmwareVersion").Text));
            Assert.Equal("0x0516", AppHarness.Run(() => OptionsWindowClass.Instance.tb_DeviceName.Text));
            Assert.True(AppHarness.Run(() => F<GroupBox>("gb_highlevelview").Enabled));

            // Disconnect puts the status label, firmware version and Connect item back to their
            // idle state.
            AppHarness.Click("disconnectToolStripMenuItem");
            Assert.Equal("No Connection", Status);
            Assert.Equal("0", AppHarness.Run(() => F<Label>("lblFirmwareVersion").Text));
            Assert.True(AppHarness.Run(() => F<ToolStripMenuItem>("connectToolStripMenuItem").Enabled));
        }

        [Fact]
        public void RegisterMapFieldViewAndTooltips()
        {
            Connect();
            int row = Row("CHIPID");
            AppHarness.Do(() =>
            {
                var grid = F<DataGridView>("dgRegisters");
                // A click on a grid row fills the field grid dgvRegEdit with that register's bit
                // fields.
                AppHarness.Call("dgRegisters_CellClick", grid, new DataGridViewCellEventArgs(0, row));
                var fields = F<DataGridView>("dgvRegEdit");
                Assert.StartsWith("DEV_ID", fields.Rows[0].Cells[0].Value.ToString());
                // DEV_ID is a read-only field, which the field grid shows as a locked row with a
                // light blue first cell.
                Assert.True(fields.Rows[0].ReadOnly);
                Assert.Equal(System.Drawing.Color.LightBlue, fields.Rows[0].Cells[0].Style.BackColor);
            });
            Assert.Contains("REV_NUM", RegisterClass.Instance.GetParsedRegister("CHIPID"));
            Assert.False(string.IsNullOrEmpty(RegisterClass.Instance.GetRegisterDescription("CHIPID")));
        }

        [Fact]
        public void GridWriteRefreshAndShowHex()
        {
            Connect();
            int row = Row("PROX_ON_TH1");
            AppHarness.Do(() =>
            {
                var grid = F<DataGridView>("dgRegisters");
                // The current cell is placed on the Value column of the row before editing, so
                // BeginEdit opens that cell.
                grid.CurrentCell = grid.Rows[row].Cells["Value"];
                AppHarness.Call("dgRegisters_CellClick", grid, new DataGridViewCellEventArgs(1, row));
                grid.BeginEdit(true);
                grid.EditingControl.Text = "0x1234";
                // EndEdit commits the text, and the grid handler writes it to the board at address
                // 0x17.
                grid.EndEdit();
            });
            Assert.Equal(0x1234, Board(0x17));
            Assert.Equal("0x1234", RowValue("PROX_ON_TH1"));

            AppHarness.TakeMessages();
            AppHarness.Do(() =>
            {
                var grid = F<DataGridView>("dgRegisters");
                grid.BeginEdit(true);
                // 0x1FFFF does not fit in 16 bits, so the handler rejects it and leaves the board
                // at 0x1234.
                grid.EditingControl.Text = "0x1FFFF";
                grid.EndEdit();
                // CancelEdit drops the rejected text so the grid leaves edit mode and the row
                // keeps the old value.
                grid.CancelEdit();
            });
            Assert.Contains("Invalid Register Value", AppHarness.TakeMessages());
            Assert.Equal(0x1234, Board(0x17));

            // Refresh Selected re-reads the row from the device; Show Hex switches it to decimal.
            BridgeMEFHandler.Instance.ActiveBridge.WriteRegister(0x17, 0x0042);
            // menuRefresh_Click re-reads only the current row, which is still PROX_ON_TH1, so the
            // value written behind the grid shows up.
            AppHarness.Call("menuRefresh_Click", null, EventArgs.Empty);
            Assert.Equal("0x0042", RowValue("PROX_ON_TH1"));
            AppHarness.Do(() => F<ToolStripMenuItem>("mnuShowHex").Checked = true);
            // The handler reads the menu item's Checked state, which is set first; with it
            // checked, the row switches to decimal: 0x0042 shows as 66.
            AppHarness.Call("menuShowHex_Click", null, EventArgs.Empty);
            Assert.Equal("66", RowValue("PROX_ON_TH1"));
            BridgeMEFHandler.Instance.ActiveBridge.WriteRegister(0x17, 0x0043);
            // Refresh All re-reads every row and keeps the decimal format: 0x0043 shows as 67.
            AppHarness.Call("mnuRefreshAll_Click", null, EventArgs.Empty);
            Assert.Equal("67", RowValue("PROX_ON_TH1"));
        }

        [Fact]
        public void SingleRegisterReadAndWriteWithTheirChecks()
        {
            Connect();
            AppHarness.TakeMessages();
            var address = F<TextBox>("tb_RegAddress");
            var value = F<TextBox>("tb_RegValue");
            // Each invalid input is checked by its message; an empty address and an address the
            // map rejects ("FF") both stop the read.
            AppHarness.Do(() => { address.Text = ""; AppHarness.Call("btn_ReadRegister_Click", null, EventArgs.Empty); });
            Assert.Contains("Register Address is empty", AppHarness.TakeMessages());
            AppHarness.Do(() => { address.Text = "FF"; AppHarness.Call("btn_ReadRegister_Click", null, EventArgs.Empty); });
            Assert.Contains("Invalid Register address", AppHarness.TakeMessages());

            // Addresses in the text box are hex: "8" reads CHIPID, and the value box shows four
            // hex digits without a prefix.
            AppHarness.Do(() => { address.Text = "8"; AppHarness.Call("btn_ReadRegister_Click", null, EventArgs.Empty); });
            Assert.Equal("0516", AppHarness.Run(() => value.Text));

            AppHarness.Do(() => { address.Text = "17"; value.Text = ""; AppHarness.Call("btn_WriteRegister_Click", null, EventArgs.Empty); });
            Assert.Contains("Register Value is empty", AppHarness.TakeMessages());
            // pasted text passes the key filter
            AppHarness.Do(() => { address.Text = "1G"; value.Text = "12"; AppHarness.Call("btn_WriteRegister_Click", null, EventArgs.Empty); });
            Assert.Contains("Invalid Register Address", AppHarness.TakeMessages());
            AppHarness.Do(() => { address.Text = "17"; value.Text = "XY"; AppHarness.Call("btn_WriteRegister_Click", null, EventArgs.Empty); });
            Assert.Contains("Invalid Register Value", AppHarness.TakeMessages());
            // None of the rejected writes above changed this flag on the window.
            Assert.False(F<bool>("opmode_cfg_flag"));
            // The address box still holds "17" from the step before, so this writes 0xABCD to
            // 0x17.
            AppHarness.Do(() => { value.Text = "ABCD"; AppHarness.Call("btn_WriteRegister_Click", null, EventArgs.Empty); });
            Assert.Equal(0xABCD, Board(0x17));
            Assert.Equal("0xABCD", RowValue("PROX_ON_TH1"));
            // A successful single write adds the address to the set of registers that Save Config
            // includes.
            Assert.Contains(0x17, RegisterClass.Instance.m_registersSavedcfg);

            // SAMPLING_FREQ 0 is written as 8000.
            AppHarness.Do(() => { address.Text = "12"; value.Text = "0"; AppHarness.Call("btn_WriteRegister_Click", null, EventArgs.Empty); });
            // Address 0x12 is SAMPLING_FREQ; writing 0 there leaves 8000 on the board instead.
            Assert.Equal(8000, Board(0x12));
        }

        [Fact]
        public void HighLevelApplyWritesTheChangedFields()
        {
            Connect();
            // Switches to the high-level view; the button text then offers the way back.
            AppHarness.Call("btn_toggleRegView_Click", null, EventArgs.Empty);
            Assert.Equal("Go to Register Level", AppHarness.Run(() => F<Button>("btn_toggleRegView").Text));
            AppHarness.Do(() =>
            {
                F<NumericUpDown>("num_pulseA").Value = 12;
                F<ComboBox>("cmb_TIAgain_A").SelectedIndex = 2;
                F<NumericUpDown>("num_sampfrequency").Value = 200;
                F<ComboBox>("cmb_slotmodeB").SelectedItem = "ADPDDrv_SUM_16";
            });
            // Apply writes only registers whose fields were changed in the high-level controls.
            AppHarness.Call("btn_apply_Click", null, EventArgs.Empty);
            // Pulse count 12 sits in the high byte of 0x21 and TIA gain index 2 in the low two
            // bits of 0x23.
            Assert.Equal(12, Board(0x21) >> 8);
            Assert.Equal(2, Board(0x23) & 3);
            // The board holds 40 at 0x12 after 200 is entered in the sampling frequency control.
            Assert.Equal(40, Board(0x12));
            // Slot mode ADPDDrv_SUM_16 lands as 1 in bits 6..8 of 0x11.
            Assert.Equal(1, (Board(0x11) >> 6) & 7);
            // The grid row is updated with the same value Apply wrote, in four-digit hex.
            Assert.Equal("0x" + Board(0x21).ToString("X4"), RowValue("PULSE_PERIOD_A"));
            // Toggles back so later tests in this process find the register-level view.
            AppHarness.Call("btn_toggleRegView_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void LoadSaveApplyConfigurationAndDump()
        {
            Connect();
            string dir = Path.Combine(Path.GetTempPath(), "adux-main-tests");
            Directory.CreateDirectory(dir);
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleCfgs", "FarReachR1.dcfg");
            // Tick counts in the file names keep one run from reading another run's output.
            string txt = Path.Combine(dir, "not-a-config.txt"), saved = Path.Combine(dir, "saved" + DateTime.Now.Ticks + ".dcfg"),
                dump = Path.Combine(dir, "dump" + DateTime.Now.Ticks + ".txt");
            File.WriteAllText(txt, "hello");
            AppHarness.TakeMessages();

            // NextFile answers the next file dialog the handler opens, so the menu click runs
            // without user input.
            AppHarness.NextFile = txt;
            AppHarness.Click("loadCfgToolStripMenuItem");
            // A file that is not a device configuration is rejected with a message and nothing is
            // loaded.
            Assert.Contains(AppHarness.TakeMessages(), m => m.StartsWith("Unable to load .txt file."));

            // Register 0x21 is set to a different value first so the load's write to the board can
            // be seen.
            BridgeMEFHandler.Instance.ActiveBridge.WriteRegister(0x21, 0x0100);
            AppHarness.NextFile = sample;
            AppHarness.Click("loadCfgToolStripMenuItem");
            Assert.Equal("FarReachR1.dcfg", AppHarness.Run(() => F<Label>("lblConfigFile").Text));
            // Loading the sample also applies it: the board now holds the file's 0x0800 at 0x21.
            Assert.Equal(0x0800, Board(0x21));

            BridgeMEFHandler.Instance.ActiveBridge.WriteRegister(0x21, 0x0100);
            // Apply Config writes the loaded file again after the register was changed on the
            // board.
            AppHarness.Click("applyConfigToolStripMenuItem");
            Assert.Equal(0x0800, Board(0x21));

            AppHarness.NextFile = saved;
            AppHarness.Click("saveCfgToolStripMenuItem");
            Assert.True(DevCfgClass.Instance.IsValidFile(saved));

            AppHarness.NextFile = dump;
            AppHarness.Click("dumpToolStripMenuItem");
            Assert.Contains("OP_MODE (10)", File.ReadAllText(dump));
            // The successful load, apply, save and dump add no messages.
            Assert.Empty(AppHarness.TakeMessages());
        }

        [Fact]
        public void GraphViewOpensFromTheViewMenuAndCloses()
        {
            Connect();
            AppHarness.Do(() => F<ToolStripMenuItem>("viewToolStripMenuItem").DropDownItems["Graph View"].PerformClick());
            // While the view is open its menu item is disabled, so it cannot be opened twice.
            Assert.True(AppHarness.Run(() => GestureXYIViewClass.Instance.Visible));
            Assert.False(AppHarness.Run(() => F<ToolStripMenuItem>("viewToolStripMenuItem").DropDownItems["Graph View"].Enabled));
            // Closing hides the view; the same Instance remains and its menu item is enabled
            // again.
            AppHarness.Do(() => GestureXYIViewClass.Instance.Close());
            Assert.False(AppHarness.Run(() => GestureXYIViewClass.Instance.Visible));
            Assert.True(AppHarness.Run(() => F<ToolStripMenuItem>("viewToolStripMenuItem").DropDownItems["Graph View"].Enabled));
        }

        [Fact]
        public void OptionsAutoUpdateAndUdpCheckBox()
        {
            // The options window is modal, so the click is queued and the test polls for it to
            // appear.
            AppHarness.Main.BeginInvoke((Action)(() => F<ToolStripMenuItem>("optionsToolStripMenuItem").PerformClick()));
            Assert.True(AppHarness.WaitFor(() => AppHarness.Run(() => OptionsWindowClass.Instance.Visible)));
            // With the options shown, the SNR sample count reads 50.
            Assert.Equal(50, OptionsWindowClass.Instance.sdSnrSamplesCount);
            AppHarness.Do(() => OptionsWindowClass.Instance.Close());
            Assert.True(AppHarness.WaitFor(() => !AppHarness.Run(() => OptionsWindowClass.Instance.Visible)));

            bool before = ADPD_Tool.Properties.Options.Default.AutoUpdate;
            // Each click flips the saved AutoUpdate option, so two clicks bring it back to where
            // it began.
            AppHarness.Click("autoUpdateToolStripMenuItem");
            Assert.Equal(!before, ADPD_Tool.Properties.Options.Default.AutoUpdate);
            AppHarness.Click("autoUpdateToolStripMenuItem");
            Assert.Equal(before, ADPD_Tool.Properties.Options.Default.AutoUpdate);

            var udp = F<CheckBox>("cb_enableUDP");
            // The check box text follows its state in both directions.
            AppHarness.Do(() => udp.Checked = false);
            Assert.Equal("UDP (Disabled)", AppHarness.Run(() => udp.Text));
            AppHarness.Do(() => udp.Checked = true);
            Assert.Equal("UDP (Enabled)", AppHarness.Run(() => udp.Text));
        }
    }
}
