/*
 * Handles register access from the main form: edits in the register grid, the address and value
 * text boxes, and numeric requests through udp_write_register are turned into a register name and
 * value. These are written or read through m_rc, and the value read back is stored into m_rc's
 * binding lists and shown in the field and high-level views. Writes to OP_MODE start or stop
 * raw-data streaming through m2m_uarttransferclass. Writes to other registers pause an active
 * stream and resume it afterwards, and opmode_cfg_flag is raised while a write is in progress.
 * Disconnect returns the form to its unconnected state; it is also reached from the device-removal
 * watcher and from ApplyToolConfig, which checks the board's firmware version string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Management;
using System.IO;
using System.Globalization;

using ADPD_Tool;
using ADPD_Tool.Properties;

using Telritix.ASICBridge;
using Telritix.NetworkDataTransfer;
using Telritix.NetworkTransferClass;
using Telritix.Generic;
using Telritix.Register;
using Telritix.Views;

namespace ADUX1020_Tool
{
    public partial class MainWindows : System.Windows.Forms.Form
    {
        #region GridView

        /// <summary>
        /// Writes the value typed into the "Value" column to the register named by
        /// m_currentRegName, then reads the register back and shows the read-back value, not the
        /// typed one. editValue holds the typed text, so a null editValue or an edit in any other
        /// column does nothing.
        /// </summary>
        private void dgRegisters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Raised for the duration of the write and cleared at the end of the method.
            opmode_cfg_flag = true;
            if (editValue == null)
            {
                return;
            }

            string columnName = this.dgRegisters.Columns[e.ColumnIndex].HeaderText;
            if (!columnName.Equals("Value"))
            {
                return;
            }
            string s = editValue;
            int value;
                    
            // The prefix check is case-sensitive. "0x1F40" parses as hex to 8000, while "0X1F40"
            // falls to the decimal parse, fails, and the register is left untouched. Text such as
            // "12a" fails the decimal parse the same way.
            if (s.StartsWith("0x"))
            {
                if (!Int32.TryParse(s.Substring(2), NumberStyles.HexNumber, null, out value))
                    return;
            }
            else
            {
                if (!Int32.TryParse(s, NumberStyles.Integer, null, out value))
                    return;
            }
               
            // Both the register controller and a selected register name are needed to write;
            // otherwise the error branch reports the two values instead.
            Cursor.Current = Cursors.WaitCursor;
            if (m_rc != null && m_currentRegName != null)
            {
                // Any register other than OP_MODE: if a stream is running, it is stopped for the
                // write. Play_clicked is then set back to true so the check after the write
                // restarts the stream with play_rawdata.
                if(m_currentRegName != "OP_MODE")
                {                    
                    if (m2m_uarttransferclass.Play_clicked == true)
                    {
                        m2m_uarttransferclass.Stop_RawData();
                        m2m_uarttransferclass.Play_clicked = true;
                    }
                    
                }
                // For OP_MODE the low two bits choose the streaming state. Value 0x0 clears
                // Play_clicked, and 0x2 sets it and starts raw data. Values such as 0x1 or 0x3
                // leave both the flag and the stream as they were.
                if (m_currentRegName == "OP_MODE")
                {
                    if ((value & 0x3) == 0)
                    {
                        m2m_uarttransferclass.Play_clicked = false;                       
                    }
                    else if ((value & 0x3) == 2)
                    {
                        
                        m2m_uarttransferclass.Play_clicked = true;
                        m2m_uarttransferclass.play_rawdata();
                    }
                }
                if (m_currentRegName != "OP_MODE") 
                {                    
                    // The two frequency registers treat 0 as a special case: 8000 is written
                    // instead of 0. Nonzero values are written as typed.
                    if ((m_currentRegName == "SAMPLING_FREQ") || (m_currentRegName == "PROX_FREQ"))
                    {
                        if (value != 0)
                        {
                            if (m_rc.I2CSetRegisterValue(m_currentRegName, value))
                            {
                             // Reads the register back from the device so the grid shows what it
                             // holds after the write. The cast keeps the low 16 bits.
                             ushort samplingFreq = (ushort)m_rc.I2CGetRegisterValue(m_currentRegName, false);

                                // Finds the first grid row whose first cell contains the register
                                // name. That row index is also used to index
                                // m_rc.m_regBindingList, so grid rows and binding-list entries
                                // must stay in the same order.
                                for (int i = 0; i < dgRegisters.RowCount; i++)
                                {
                                    if (this.dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(m_currentRegName))
                                    {

                                        // Keeps the row's display format. A read-back of 8000
                                        // shows as "0x1F40" in a hex row and "8000" in a decimal
                                        // row. X4 pads to four digits, so 5 shows as "0x0005".
                                        if (m_rc.isFormatHex(i)) // Hex Format
                                        {
                                            m_rc.m_regBindingList[i].Value = "0x" + samplingFreq.ToString("X4");
                                        }
                                        else // Decimal format
                                        {
                                            m_rc.m_regBindingList[i].Value = samplingFreq.ToString();
                                        }

                                        // update the correspond field view
                                        UpdateFieldView(i);
                                        break;
                                    }

                                }
                                // update high level view
                                UpdateHighLevelView(m_currentRegName);
                            }
                        }
                        else
                        {                           
                                // Zero entered: 8000 is written in its place, and the read-back
                                // value is shown exactly as in the nonzero branch.
                                if (m_rc.I2CSetRegisterValue(m_currentRegName, 8000))
                                {
                                    ushort samplingFreq = (ushort)m_rc.I2CGetRegisterValue(m_currentRegName, false);

                                    for (int i = 0; i < dgRegisters.RowCount; i++)
                                    {
                                        if (this.dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(m_currentRegName))
                                        {

                                            if (m_rc.isFormatHex(i)) // Hex Format
                                            {
                                                m_rc.m_regBindingList[i].Value = "0x" + samplingFreq.ToString("X4");
                                            }
                                            else // Decimal format
                                            {
                                                m_rc.m_regBindingList[i].Value = samplingFreq.ToString();
                                            }

                                            // update the correspond field view
                                            UpdateFieldView(i);
                                            break;
                                        }

                                    }
                                    // update high level view
                                    UpdateHighLevelView(m_currentRegName);

                                }
                            }
                        }
                    else
                    {
                        // All other registers: the parsed value is written unchanged, then read
                        // back to refresh the matching row, its field view and the high-level
                        // view.
                        if (m_rc.I2CSetRegisterValue(m_currentRegName, value))
                        {
                            ushort i2cVal = (ushort)m_rc.I2CGetRegisterValue(m_currentRegName, false);

                            for (int i = 0; i < dgRegisters.RowCount; i++)
                            {
                                if (this.dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(m_currentRegName))
                                {

                                    if (m_rc.isFormatHex(i)) // Hex Format
                                    {
                                        m_rc.m_regBindingList[i].Value = "0x" + i2cVal.ToString("X4");
                                    }
                                    else // Decimal format
                                    {
                                        m_rc.m_regBindingList[i].Value = i2cVal.ToString();
                                    }

                                    // update the correspond field view
                                    UpdateFieldView(i);
                                    break;
                                }

                            }
                            // update high level view
                            UpdateHighLevelView(m_currentRegName);
                        }
                    }
                }//end if "OP_MODE"
                else
                {
                    // OP_MODE is written directly with no read-back into the grid; the OP_MODE
                    // re-read below is its only refresh.
                    m_rc.I2CSetRegisterValue("OP_MODE", value);                 
                }
                // Resumes a stream paused at the start of this method. For OP_MODE the streaming
                // change was already made before the write.
                if (m_currentRegName != "OP_MODE" )
                {
                    if (m2m_uarttransferclass.Play_clicked == true)
                {
                    m2m_uarttransferclass.play_rawdata();
                }
                }
                // OP_MODE and INT_MASK are re-read with the flag set to true after every edit,
                // whichever register was written.
                sampfrequency_keypress = false;
                m_rc.I2CGetRegisterValue("OP_MODE", true);
                m_rc.I2CGetRegisterValue("INT_MASK", true);
                Cursor.Current = Cursors.Default;

            }// end if 
            else
            {
                // Reached when m_rc or m_currentRegName is null; the message prints both values so
                // the missing one can be seen.
                ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Err (1): {0} {1}",m_rc, m_currentRegName), false);
            }
            opmode_cfg_flag = false;
        }

        /// <summary>
        /// On a right click, sets the Show Hex menu check from the display format of the selected
        /// rows. With several rows selected, each pass overwrites the check, so the last row in
        /// SelectedRows decides it. With no row selected, the check keeps its previous state.
        /// </summary>
        private void dgRegisters_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                foreach (DataGridViewRow row in dgRegisters.SelectedRows)
                {
                    if (m_rc.isFormatHex(row.Index))
                    {
                        mnuShowHex.Checked = true;
                    }
                    else
                    {
                        mnuShowHex.Checked = false;
                    }
                }
            }
        }

        #endregion
        #region Disconnect
        /// <summary>
        /// Stops the alive-check thread, empties and disables both register grids, disables the
        /// menus and controls that need a board, and clears the connection flags on the form and on
        /// m_udp. When called from a thread other than the status strip's, it re-invokes itself on
        /// the UI thread through DisconnectCallback and waits for that call. It returns true on
        /// every path, and callers such as the removal watcher use that result to show their
        /// failure message.
        /// </summary>
        public bool Disconnect()
        {
            if (statusStrip1.InvokeRequired)
            {
                DisconnectCallback d = new DisconnectCallback(Disconnect);
                this.Invoke(d, new object[] { });
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;

                UART_IsAlive_ThreadStop();
                toolStripStatusLabelConnection.Text = "No Connection";
                statusStrip1.Refresh();

                dgRegisters.Enabled = false;
                dgvRegEdit.Enabled = false;

                connectToolStripMenuItem.Enabled = true;
                disconnectToolStripMenuItem.Enabled = false;

                Reset_HighLevelControls();
                gb_highlevelview.Enabled = false;

                dgRegisters.Rows.Clear();
                dgRegisters.Refresh();
                dgvRegEdit.Rows.Clear();
                dgvRegEdit.Refresh();
                tb_RegAddress.Text = "";
                tb_RegValue.Text = "";
                lblFirmwareVersion.Text = "0";

                loadCfgToolStripMenuItem.Enabled = false;
                saveCfgToolStripMenuItem.Enabled = false;
                m_views.CleanUp();
                // Sends an Escape keystroke to the control that has focus and waits until it has
                // been processed.
                SendKeys.SendWait("{ESC}");

                applyConfigToolStripMenuItem.Enabled = false;
                dumpToolStripMenuItem.Enabled = false;

                // Every item in the View menu is disabled, whichever view was open.
                foreach (ToolStripItem menu in viewToolStripMenuItem.DropDownItems)
                {
                    menu.Enabled = false;
                } 
                
                comboRegisterView.Enabled = false;
                btnApply.Enabled = false;
                // The register-edit panel widens the form by deltaRegEditWidth while open. The
                // form is shrunk back and the flag cleared, so a later open adds the width only
                // once.
                if (m_regEditViewOpen == true)
                {
                    Size = new Size(this.Width - deltaRegEditWidth, this.Height);
                    m_regEditViewOpen = false;
                }

				lblConfigFile.Text = "None";
                m_configPathToolTip.ToolTipTitle = "Full Path";
                
                // m_udp is told the board is gone, and its current view name is reset to "No
                // View".
                m_udp.isconnected = false;
                m_udp.CurrentViewName = "No View";
                m_connected = false;
                gb_SingleRegisterControl.Enabled = false;
                
            }
            // On a non-UI caller this runs after the invoked UI-thread call has returned.
            Cursor.Current = Cursors.Default;
            return true;
        }
        #endregion
        #region watcher

        /// <summary>
        /// Runs when the device-removal watcher raises an event. A disabled Connect menu item means
        /// a board is connected, since Disconnect re-enables it. Depending on the connected bridge
        /// name, it queries WMI for Plug and Play devices whose description starts with the text
        /// for that bridge. When none remain, the form is disconnected and the user is told. Other
        /// bridge names leave the connection alone.
        /// </summary>
        void watcher_EventRemoved(object sender, EventArrivedEventArgs e)
        {
            if (connectToolStripMenuItem.Enabled == false)
            {
                ManagementObjectCollection collections = null;
                try
                {
                    
                    if (m_connectedBridgeName != null)
                    {
                        // The two names in this branch share one description pattern; the next
                        // branch checks the other bridge name with its own pattern.
                        if ((m_connectedBridgeName == "SDP ASIC Bridge") || (m_connectedBridgeName == "SDP ASIC Bridge (Debug)"))
                        {
                            // The searcher is disposed by the using statement, while the returned
                            // collection is kept and disposed in the finally block.
                            using (ManagementObjectSearcher searcher =
                                        new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE Description LIKE 'Telritix%'"))
                                collections = searcher.Get();

                            // Zero matching devices is taken as the bridge's USB device having
                            // been removed.
                            if (collections.Count == 0)
                            {
                                if (Disconnect())
                                {
                                    MessageBox.Show("Device Communication failed.\nPlease Check the USB Connectivity and try again");
                                }
                            }
                        }
                        else if (m_connectedBridgeName == "Aardvark ASIC Bridge")
                        {
                            using (ManagementObjectSearcher searcher =new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE Description LIKE 'Total%'"))
                                collections = searcher.Get();

                            if (collections.Count == 0)
                            {
                                if (Disconnect())
                                {
                                    MessageBox.Show("Device Communication failed.\nPlease Check the USB Connectivity and try again");
                                }
                            }
                        }
                        
                    }
                    else
                    {   
						// No bridge name recorded, so there is nothing to check; the finally block
						// still runs with collections null.
						return;
                    }
                           
                }
                catch
                {
                }
                finally
                {
                    // Any exception from the WMI query is swallowed, so a failed query leaves the
                    // connection as it was; the collection is still disposed here.
                    if (collections != null)
                    {
                        collections.Dispose();
                    }
                }
            }
        }

        #endregion
        #region autoUpdateToolStripMenuItem

        /// <summary>
        /// Flips the menu check mark and assigns the same state to the AutoUpdate option. No Save
        /// call is made in this method.
        /// </summary>
        private void autoUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (autoUpdateToolStripMenuItem.Checked)
            {
                autoUpdateToolStripMenuItem.Checked = false;
                ADPD_Tool.Properties.Options.Default.AutoUpdate = false;
            }
            else
            {
                autoUpdateToolStripMenuItem.Checked = true;
                ADPD_Tool.Properties.Options.Default.AutoUpdate = true;
            }

        }

        #endregion      
        #region options & checkforupdates
        /// <summary>
        /// The options form is told whether a board is connected before it opens, so it can reflect
        /// the current connection.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_optionForm.isBoardConnected = m_connected;
            m_optionForm.Open(this);            
        }

        /// <summary>
        /// Marks the check as requested from the menu, then runs checkForUpdate with false under
        /// the wait cursor.
        /// </summary>
        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            au.checkforupdateclicked = true;
            Cursor.Current = Cursors.WaitCursor;
			au.checkForUpdate(false);
        }

        /// <summary>
        /// Brings the form to the front and clears is_MainFormClosed when the form loads.
        /// </summary>
        private void MainWindows_Load(object sender, EventArgs e)
        {
            this.Activate();
            is_MainFormClosed = false;
        }
        /// <summary>
        /// Reads the board's device, platform and firmware version strings through the transfer
        /// class for the active bridge. It compares the version with the one that bridge expects:
        /// "1.0.2" for the UART bridge and "1.0.11" for any other. On a mismatch the user can
        /// update, which launches the flashing tool and closes this form, or decline, which
        /// disconnects. The status labels and options fields are filled only when the version
        /// matches or the alive check fails.
        /// </summary>
        private void ApplyToolConfig()
        {
            // Only the exact name "UART Bridge" selects uarttransferclass; every other bridge uses
            // m2m_uarttransferclass.
            if (Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.BridgeName), "UART Bridge"))
            {
                // While raw data is streaming, the firmware query is skipped and the labels keep
                // their previous values.
                if (uarttransferclass.Play_clicked == true)
                {
                    return;
                }
                // Device, Platform and FirmwareVersion are passed by ref and filled in by the
                // transfer class.
                uarttransferclass.FirmwareStatus(ref Device, ref Platform, ref FirmwareVersion);


                // When the alive check fails, the version check is skipped and the labels below
                // show whatever FirmwareStatus returned.
                if (uarttransferclass.UART_IsAlive_Thread())
                {

                    // Exact string comparison: any version text other than "1.0.2", including an
                    // empty one, is treated as old.
                    if (FirmwareVersion != "1.0.2")
                    {
                        DialogResult result = MessageBox.Show("Old firmware found\nDo you want to update?", "Firmware Update", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            // An empty version string means no target answered, so the update is
                            // refused with the not-connected message.
                            if (String.Compare(FirmwareVersion, "") != 0)
                            {
                               
                                string firmware = "";
                                // The image file is chosen by platform: a .hex file for M360 and a
                                // .dfu file for M4. For any other platform the path stays empty,
                                // File.Exists returns false, and the no-update message is shown.
                                if (Platform == "M360")
                                {
                                    firmware = AppDomain.CurrentDomain.BaseDirectory + @"Firmware\ADPD_M360.hex";
                                }
                                if (Platform == "M4")
                                {
                                    firmware = AppDomain.CurrentDomain.BaseDirectory + @"Firmware\ADPD_M4.dfu";
                                }
                                        
                                if (File.Exists(firmware))
                                {
                                    // The alive check is repeated right before the soft reset. The
                                    // flashing tool is then launched for the platform, and this
                                    // form closes.
                                    if (uarttransferclass.UART_IsAlive_Thread())
                                    {
                                        this.WindowState = FormWindowState.Minimized;
                                        uarttransferclass.DoSoftReset();
                                        m_FUI.LaunchFlashingTool(Platform);
                                        FirmwareVersion = "";
                                        this.WindowState = FormWindowState.Normal;
                                        this.Close();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Target is not connected with Wavetool\nPlease connect and proceed for firmware updation");
                                    }
                                }
                                else if (!File.Exists(firmware))
                                {
                                    MessageBox.Show("No firmware update in latest update package");
                                }
                            }
                            else
                            {
                                MessageBox.Show("Target is not connected with Wavetool\nPlease connect and proceed for firmware updation");
                            }
                        }
                        else if (result == DialogResult.No)
                        {
                            // Declining clears the three strings, destroys the transfer clients,
                            // and disconnects first the bridge and then the form.
                            MessageBox.Show("WaveTool should be used with the latest firmware");
                            FirmwareVersion = "";
                            Device = "";
                            Platform = "";
                            m2m_uarttransferclass.DestroyClients();
                            m_rc.DisconnectBridge();
                            this.Disconnect();
                        }
                        // Every mismatch path returns here, so the labels below are never filled
                        // with a rejected version.
                        return;
                    }
                }
            }
            else
            {
               
                if (m2m_uarttransferclass.Play_clicked == true)
                {
                    return;
                }
                m2m_uarttransferclass.FirmwareStatus(ref Device, ref Platform, ref FirmwareVersion);
                if (m2m_uarttransferclass.UART_IsAlive_Thread())
                {

                    // Exact string comparison against "1.0.11"; an empty version also counts as a
                    // mismatch.
                    if (FirmwareVersion != "1.0.11")
                    {
                        DialogResult result = MessageBox.Show("Expected firmware not found\nDo you want to update?", "Firmware Update", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            if (String.Compare(FirmwareVersion, "") != 0)
                            {
                                
                                // Only M360 is flashed from here. M4 shows a manual-update message
                                // and disconnects, and any other platform string does nothing
                                // after Yes.
                                if (Platform == "M360")
                                {
                                    string firmware = AppDomain.CurrentDomain.BaseDirectory + @"Firmware\ADPD_M360.hex";

                                    if (File.Exists(firmware))
                                    {
                                        if (m2m_uarttransferclass.UART_IsAlive_Thread())
                                        {
                                            this.WindowState = FormWindowState.Minimized;
                                            m2m_uarttransferclass.DoSoftReset();
                                            m_FUI.LaunchFlashingTool(Platform);
                                            FirmwareVersion = "";
                                            this.WindowState = FormWindowState.Normal;
                                            this.Close();
                                        }
                                        else
                                        {
                                            MessageBox.Show("Target is not connected with Wavetool\nPlease connect and proceed for firmware updation");
                                        }
                                    }
                                    else if (!File.Exists(firmware))
                                    {
                                        MessageBox.Show("No firmware update in latest update package");
                                    }
                                }
                                else if (Platform == "M4")
                                {
                                    MessageBox.Show("Refer Userguide to update firmware manually");
                                    FirmwareVersion = "";
                                    Device = "";
                                    Platform = "";
                                    m_rc.DisconnectBridge();
                                    this.Disconnect();                                    
                                }
                                
                            }
                            
                            else
                            {
                                MessageBox.Show("Target is not connected with Wavetool\nPlease connect and proceed for firmware updation");
                            }
                        }
                        else if (result == DialogResult.No)
                        {
                            // Declining clears the three strings and disconnects the bridge and
                            // the form.
                            MessageBox.Show("WaveTool should be used with the latest firmware");
                            FirmwareVersion = "";
                            Device = "";
                            Platform = "";
                            m_rc.DisconnectBridge();
                            this.Disconnect();
                        }
                        return;
                    }

                }
            }
            // The options form gets a display name for the two known platforms and is left
            // unchanged for others, while the main labels show the raw strings.
            if (Platform == "M360")
            {
                m_optionForm.tb_MCUPlatform.Text = "M360";
            }
            else if (Platform == "M4")
            {
                m_optionForm.tb_MCUPlatform.Text = "STM32F4";
            }
            m_optionForm.tb_FWversion.Text = FirmwareVersion;

            lblPlatform.Text = Platform;
            lblFirmwareVersion.Text = FirmwareVersion;
            lblDevice.Text = Device;
        }
        #endregion
        
        #region Connect 
        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion 
        #region Comments
        private void dgvRegEdit_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void dgvRegEdit_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion
        #region Frontend Multiple Register Level Read
        /// <summary>
        /// Reads one register by the hex address typed in tb_RegAddress and shows its value in
        /// tb_RegValue. The address is matched against the first entry in m_rc.m_regBindingListAll
        /// whose name contains it in parentheses. Each address read is recorded once in
        /// m_rc.m_registersSavedcfg.
        /// </summary>
        private void btn_ReadRegister_Click(object sender, EventArgs e)
        {
            bool regflag = false;
            int k = m_rc.m_regBindingListAll.Count;           
            Cursor.Current = Cursors.WaitCursor;           
            // The button is disabled for the read and re-enabled on every exit path.
            btn_ReadRegister.Enabled = false;
            string addressText = "";
            if (tb_RegAddress.Text == "")
            {
                MessageBox.Show("Register Address is empty");
                Cursor.Current = Cursors.Default;
                btn_ReadRegister.Enabled = true;
                return;
            }
            // The address is upper-cased, and a single character gets a leading zero: "5" searches
            // for "(05)" and "a" for "(0A)". Longer text is used as typed, so "005" searches for
            // "(005)".
            if (tb_RegAddress.Text.Length < 2)
            {
                UserRegAddress = "(" + "0" + tb_RegAddress.Text.ToUpper() + ")";
                addressText = "0" + tb_RegAddress.Text.ToUpper();
            }
            else
            {
                UserRegAddress = "(" + tb_RegAddress.Text.ToUpper() + ")";
                addressText = tb_RegAddress.Text.ToUpper();
            }
            for (int i = 0; i < k; i++)
            {
                RegName = m_rc.m_regBindingListAll[i].Name;
                if (RegName.Contains(UserRegAddress))
                {
                    // Splitting the matched name on spaces gives the register name passed to the
                    // bridge in element 0 and the text printed as its address in element 1.
                    RegAddress = RegName.Split(' ');
                    System.Console.WriteLine("Address = " + RegAddress[1]+ " RegName = "+ RegAddress[0]);
                    value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], false);
                    // Base-16 conversion gives digits without a prefix, which are then upper-cased
                    // and padded to four; a value of 0x1F shows as "001F".
                    tb_RegValue.Text = System.Convert.ToString(value, 16).ToUpper().PadLeft(4, '0');
                    regflag = true;
                    // The same address text is parsed as hex for recording, so "0A" gives 10.
                    int address = System.Convert.ToInt16(addressText, 16);
                    // The saved-config list holds each address once, so a repeat read leaves it
                    // unchanged.
                    if (m_rc.m_registersSavedcfg.Contains(address))
                    {
                        break;
                    }
                    m_rc.m_registersSavedcfg.Add(address);
                    break;
                }
            }
            // No entry matched, so the value box is cleared as well as the error being shown.
            if (regflag == false)
            {
                MessageBox.Show("Invalid Register address");
                tb_RegValue.Text = "";
            }
            btn_ReadRegister.Enabled = true;
            Cursor.Current = Cursors.Default;
        }
        #endregion    
        #region Frontend Multiple Register Level Write
        /// <summary>
        /// Writes the hex value in tb_RegValue to the register whose hex address is in
        /// tb_RegAddress, reads it back, and shows the result in the grids and views. Address text
        /// containing "10" is handled as OP_MODE: the low two bits start or stop streaming, and the
        /// value is written to OP_MODE by name. Text containing "12" or "13" gets the frequency
        /// rule, where 0 is replaced by 8000. For other registers an active stream is paused around
        /// the write and resumed afterwards.
        /// </summary>
        private void btn_WriteRegister_Click(object sender, EventArgs e)
        {
            // value is a form field; it is reset here and later overwritten by the parsed text and
            // then by the read-back.
            value = 0;
            opmode_cfg_flag = true;
            bool regflag = false;            
            Cursor.Current = Cursors.WaitCursor;            
            string addressText = "";
            if (tb_RegAddress.Text == "")
            {
                MessageBox.Show("Register Address is empty");
                opmode_cfg_flag = false;
                Cursor.Current = Cursors.Default;
                return;
            }
            // The address is padded and upper-cased the same way as in the read handler: "5"
            // becomes "(05)".
            if (tb_RegAddress.Text.Length < 2)
            {
                UserRegAddress = "(" + "0" + tb_RegAddress.Text.ToUpper() + ")";
                addressText = "0" + tb_RegAddress.Text.ToUpper();
            }
            else
            {
                UserRegAddress = "(" + tb_RegAddress.Text.ToUpper() + ")";
                addressText = tb_RegAddress.Text.ToUpper();
            }
            int address;
            // Rejects non-hex addresses such as "1G". AllowHexSpecifier accepts no "0x" prefix, so
            // "0x10" is rejected here too.
            if (!Int32.TryParse(addressText, NumberStyles.AllowHexSpecifier, null, out address))
            {
                MessageBox.Show("Invalid Register Address");
                opmode_cfg_flag = false;
                Cursor.Current = Cursors.Default;
                return;
            }
            if (tb_RegValue.Text == "")
            {
                MessageBox.Show("Register Value is empty");
                opmode_cfg_flag = false;
                Cursor.Current = Cursors.Default;
                return;
            }
            try
            {
                // Base-16 Convert.ToInt32 throws on non-hex text or text that does not fit 32
                // bits; either case shows the invalid-value message.
                value = System.Convert.ToInt32(tb_RegValue.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid Register Value");
                opmode_cfg_flag = false;
                Cursor.Current = Cursors.Default;
                return;
            }
            // The test is on the address text, so any address containing "10" takes the OP_MODE
            // path.
            if (!tb_RegAddress.Text.Contains("10"))
            {
                if (m2m_uarttransferclass.Play_clicked == true)
                {
                    m2m_uarttransferclass.Stop_RawData();
                    m2m_uarttransferclass.Play_clicked = true;
                }
            }
            else
            {
                // Same low-two-bit rule as grid edits: 0 stops streaming and 2 starts it, while 1
                // and 3 leave it unchanged.
                if ((System.Convert.ToInt32(tb_RegValue.Text.ToString(), 16) & 0x3) == 0)
                {
                    m2m_uarttransferclass.Play_clicked = false;
                }
                else if ((System.Convert.ToInt32(tb_RegValue.Text.ToString(), 16) & 0x3) == 2)
                {
                    m2m_uarttransferclass.Play_clicked = true;
                    m2m_uarttransferclass.play_rawdata();
                }
            }
           
            if (!tb_RegAddress.Text.Contains("10"))
            {
                for (int k = 0; k < m_rc.m_regBindingListAll.Count; k++)
                {
                    RegName = m_rc.m_regBindingListAll[k].Name;

                    if (RegName.Contains(UserRegAddress))
                    {
                        RegAddress = RegName.Split(' ');
                        System.Console.WriteLine("Address = " + RegAddress[1]+ " RegName = "+ RegAddress[0]);
                        value = System.Convert.ToInt32(tb_RegValue.Text, 16);
                        // Registers other than the two frequency addresses are written as typed.
                        if (!tb_RegAddress.Text.Contains("12") && !tb_RegAddress.Text.Contains("13"))
                        {
                            m_rc.I2CSetRegisterValue(RegAddress[0], value);
                            regflag = true;
                            // Records the address once, as the read handler does.
                            if (!m_rc.m_registersSavedcfg.Contains(address))
                            {
                                m_rc.m_registersSavedcfg.Add(address);
                            }
                            // value now holds the register value read back from the device, cast
                            // to 16 bits, in place of the typed value.
                            value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                            UpdateHighLevelView(RegAddress[0]); // update high level view
                            SelectedFieldViewUpdate(RegAddress[0]);
                            String regname = null;
                            // Selects the first row of the displayed list whose name contains the
                            // address, using the same index in dgRegisters. If no displayed row
                            // matches, the selection is left as it was.
                            for (int j = 0; j < m_rc.m_regBindingList.Count; j++)
                            {
                                regname = m_rc.m_regBindingList[j].Name;

                                if (regname.Contains(UserRegAddress))
                                {
                                    dgRegisters.CurrentCell = dgRegisters.Rows[j].Cells[0];
                                    dgRegisters.CurrentCell.Selected = true;
                                    break;
                                }

                            }
                            // If storing the value throws, the error is printed and the search
                            // moves on to the next entry instead of stopping.
                            try
                            {
                                m_rc.m_regBindingListAll[k].Value = "0x" + value.ToString("X4");
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Invalid Register Address");
                                Console.WriteLine("Exception  = " + ex);
                                continue;
                            }
                            break;
                        }
                        else if (tb_RegAddress.Text.Contains("12") || tb_RegAddress.Text.Contains("13"))
                        {
                            // 0 is not written to the frequency registers. In that case 8000 is
                            // written instead and, in that branch, the address is not added to the
                            // saved-config list.
                            if (value != 0)
                            {
                                m_rc.I2CSetRegisterValue(RegAddress[0], value);
                                regflag = true;
                                if (!m_rc.m_registersSavedcfg.Contains(address))
                                {
                                    m_rc.m_registersSavedcfg.Add(address);
                                }
                                value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                                UpdateHighLevelView(RegAddress[0]); // update high level view
                                SelectedFieldViewUpdate(RegAddress[0]);
                                String regname = null;
                                for (int i = 0; i < m_rc.m_regBindingList.Count; i++)
                                {
                                    regname = m_rc.m_regBindingList[i].Name;

                                    if (regname.Contains(UserRegAddress))
                                    {
                                        dgRegisters.CurrentCell = dgRegisters.Rows[i].Cells[0];
                                        dgRegisters.CurrentCell.Selected = true;
                                        break;
                                    }
                                }
                                try
                                {
                                    m_rc.m_regBindingListAll[k].Value = "0x" + value.ToString("X4");
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("Invalid Register Address");
                                    Console.WriteLine("Exception  = " + ex);
                                    continue;
                                }
                                break;
                            }
                            else
                            {
                                m_rc.I2CSetRegisterValue(RegAddress[0], 8000);
                                regflag = true;
                                value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                                UpdateHighLevelView(RegAddress[0]); // update high level view
                                SelectedFieldViewUpdate(RegAddress[0]);
                                String regname = null;
                                for (int i = 0; i < m_rc.m_regBindingList.Count; i++)
                                {
                                    regname = m_rc.m_regBindingList[i].Name;

                                    if (regname.Contains(UserRegAddress))
                                    {
                                        dgRegisters.CurrentCell = dgRegisters.Rows[i].Cells[0];
                                        dgRegisters.CurrentCell.Selected = true;
                                        break;
                                    }
                                }
                                try
                                {
                                    m_rc.m_regBindingListAll[k].Value = "0x" + value.ToString("X4");
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("Invalid Register Address");
                                    Console.WriteLine("Exception  = " + ex);
                                    continue;
                                }
                                break;
                            }
                        }
                    }

                }
            }
            else
            {
             // OP_MODE is written by name; the parsed address is not used, and no value is read
             // back into the grid here.
             value = System.Convert.ToInt32(tb_RegValue.Text, 16);
             m_rc.I2CSetRegisterValue("OP_MODE", value);
             regflag = true;
             
            }
            // regflag stays false only when no entry in m_regBindingListAll contains the address.
            if (regflag == false)
            {
                MessageBox.Show("Invalid Register Address");
            }
            // Resumes a stream that was paused before a write to a register other than OP_MODE.
            if (!tb_RegAddress.Text.Contains("10"))
            {
                if (m2m_uarttransferclass.Play_clicked == true)
                {
                    m2m_uarttransferclass.play_rawdata();
                }
            }
            // OP_MODE and INT_MASK are re-read after every write, as after grid edits.
            m_rc.I2CGetRegisterValue("OP_MODE", true);
            m_rc.I2CGetRegisterValue("INT_MASK", true);
            sampfrequency_keypress = false;
            opmode_cfg_flag = false;
            Cursor.Current = Cursors.Default;
        }
        #endregion 

        #region UDP register level write

        /// <summary>
        /// Takes a register address and value as numbers, for requests that do not come from the
        /// text boxes. The address is matched against m_regBindingListAll in the same way as in the
        /// button handlers. For a matching entry, the register is read with the flag true, and the
        /// grid selection, field view, high-level view and stored value are refreshed from that
        /// read. For address 0x12 or 0x13, a regvalue of 0 causes 8000 to be written before the
        /// read.
        /// </summary>
        public void udp_write_register(int address, int regvalue)
        {

            value = 0;
            opmode_cfg_flag = true;

            // X2 pads to two upper-case digits, so 0x12 gives "12" and 0x5 gives "05".
            string new_tb_RegAddress = address.ToString("X2");
            // This local shadows the UserRegAddress field, so the address last used by the button
            // handlers is not changed.
            string UserRegAddress = "(" + new_tb_RegAddress + ")";

            for (int k = 0; k < m_rc.m_regBindingListAll.Count; k++)
            {
                RegName = m_rc.m_regBindingListAll[k].Name;

                if (RegName.Contains(UserRegAddress))
                {
                    RegAddress = RegName.Split(' ');
                    System.Console.WriteLine("Address = " + RegAddress[1] + " RegName = " + RegAddress[0]);
                    value = regvalue;
                    // Exact "(12)" and "(13)" are checked here, rather than the looser text checks
                    // used in the button handler.
                    if (!UserRegAddress.Contains("(12)") && !UserRegAddress.Contains("(13)"))
                    {
                        value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                        UpdateHighLevelView(RegAddress[0]); // update high level view
                        SelectedFieldViewUpdate(RegAddress[0]);
                        String regname = null;
                        for (int j = 0; j < m_rc.m_regBindingList.Count; j++)
                        {
                            regname = m_rc.m_regBindingList[j].Name;

                            if (regname.Contains(UserRegAddress))
                            {
                                dgRegisters.CurrentCell = dgRegisters.Rows[j].Cells[0];
                                dgRegisters.CurrentCell.Selected = true;
                                break;
                            }

                        }
                        try
                        {
                            // Stored as "0x" plus four hex digits; a read of 8000 is stored as
                            // "0x1F40".
                            m_rc.m_regBindingListAll[k].Value = "0x" + value.ToString("X4");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Invalid Register Address");
                            Console.WriteLine("Exception  = " + ex);
                            continue;
                        }
                        break;
                    }
                    else if (UserRegAddress.Contains("(12)") || UserRegAddress.Contains("(13)"))
                    {
                        if (value != 0)
                        {
                            value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                            UpdateHighLevelView(RegAddress[0]); // update high level view
                            SelectedFieldViewUpdate(RegAddress[0]);
                            String regname = null;
                            for (int i = 0; i < m_rc.m_regBindingList.Count; i++)
                            {
                                regname = m_rc.m_regBindingList[i].Name;

                                if (regname.Contains(UserRegAddress))
                                {
                                    dgRegisters.CurrentCell = dgRegisters.Rows[i].Cells[0];
                                    dgRegisters.CurrentCell.Selected = true;
                                    break;
                                }
                            }
                            try
                            {
                                m_rc.m_regBindingListAll[k].Value = "0x" + value.ToString("X4");
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Invalid Register Address");
                                Console.WriteLine("Exception  = " + ex);
                                continue;
                            }
                            break;
                        }
                        else
                        {
                            m_rc.I2CSetRegisterValue(RegAddress[0], 8000);
                            value = (ushort)m_rc.I2CGetRegisterValue(RegAddress[0], true);
                            UpdateHighLevelView(RegAddress[0]); // update high level view
                            SelectedFieldViewUpdate(RegAddress[0]);
                            String regname = null;
                            for (int i = 0; i < m_rc.m_regBindingList.Count; i++)
                            {
                                regname = m_rc.m_regBindingList[i].Name;

                                if (regname.Contains(UserRegAddress))
                                {
                                    dgRegisters.CurrentCell = dgRegisters.Rows[i].Cells[0];
                                    dgRegisters.CurrentCell.Selected = true;
                                    break;
                                }
                            }
                            try
                            {
                                m_rc.m_regBindingListAll[k].Value = "0x" + value.ToString("X4");
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Invalid Register Address");
                                Console.WriteLine("Exception  = " + ex);
                                continue;
                            }
                            break;
                        }
                    }
                }

            }
            // Clears the same two flags that the button handler clears at its end.
            sampfrequency_keypress = false;
            opmode_cfg_flag = false;
        }
        #endregion

        #region gotoRegisterLevelOrHighLevel
        /// <summary>
        /// The button's own text holds the view state. "Go to High Level" shows the high-level
        /// panel and relabels the button, and the other label hides the panel again. Any other text
        /// leaves both unchanged.
        /// </summary>
        private void btn_toggleRegView_Click(object sender, EventArgs e)
        {
            if (btn_toggleRegView.Text == "Go to High Level") // switch to high level view
            {
                btn_toggleRegView.Text = "Go to Register Level";
                pan_HighLevel.Visible = true;
                
            } // end if
            else if (btn_toggleRegView.Text == "Go to Register Level") // switch back to register view
            {
                btn_toggleRegView.Text = "Go to High Level";
                pan_HighLevel.Visible = false;
                
            } // end if 
        }
        #endregion 
    }
}
