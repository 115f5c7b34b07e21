/*
 * Connects the main window to the evaluation board over one of the serial bridges and keeps the
 * register grids and View menu in step with the register controller m_rc; it also handles
 * configuration load and save, register dump, About and exit. A connect through
 * BridgeConnectHandler runs in this order: m_rc.ConnectBridge, a check of the port dialog's closed
 * flag, a once-a-second liveness thread, ApplyToolConfig, an alive check, initXMLRegData, enabling
 * the UI, clock calibration on "UART Bridge" only, then auto-loading a device configuration. The
 * liveness thread calls Disconnect when the link drops unless is_MainFormClosed is set. Saving and
 * dumping pause raw-data streaming and restart it afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.IO;
using Telritix.NetworkTransferClass;
using Telritix.Generic;
using ADPD_Tool.Properties;
using Telritix.ASICBridge;

namespace ADUX1020_Tool
{
    public partial class MainWindows : Form
    {
        #region Current Field View, Controls View and Associated Handlers

        /// <summary>
        /// Shows the fields of the register in grid row rowforreg. The register name is the text
        /// before the first space of the row's Name cell, so a cell "ABC 0x10" gives "ABC". m_rc
        /// fills the field grid for that name. Out-of-range indexes, including -1 and any index on
        /// an empty grid, return at once with no change.
        /// </summary>
        private void UpdateFieldView(int rowforreg)
        {
            if (rowforreg < 0 || rowforreg > dgRegisters.RowCount - 1)
                return;
            var rowFieldView = dgRegisters.Rows[rowforreg];
            Char[] delimiters = new char[] { ' ' };
            String regName = rowFieldView.Cells["Name"].Value.ToString().Split(delimiters)[0];
            if (m_rc != null)
            {
                m_rc.UpdateFieldView(regName);

                // Field names are taken the same way, as the first space-separated token of column
                // 0. Each field m_rc reports as read-only has its row locked and both cells shaded
                // light blue. Editable rows get no style set here.
                for (var i = 0; i < dgvRegEdit.RowCount; i++)
                {
                    var rowEdit = dgvRegEdit.Rows[i];
                    var cellEdit = rowEdit.Cells[0];
                    var fieldName = cellEdit.Value.ToString().Split(delimiters)[0];
                    var readOnly = m_rc.IsFieldReadOnly(regName, fieldName);
                    rowEdit.ReadOnly = readOnly;
                    if (readOnly)
                    {
                        var style = new DataGridViewCellStyle { BackColor = Color.LightBlue };
                        rowEdit.Cells[0].Style = style;
                        rowEdit.Cells[1].Style = style;
                    }
                }
            }
            else
            {
                ExceptionPrint.PrintError(
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    String.Format("Err (2): {0} {1}",m_rc, regName));
            }
            // The name is recorded and Apply is enabled even when m_rc is null, after the error
            // has been printed.
            m_currentRegName = regName;
            btnApply.Enabled = true;
        }


        /// <summary>
        /// Opens the view named by the clicked item's Name at the main window's desktop position,
        /// passing CloseViewHandler as the close callback. On success the view becomes current in
        /// both this window and m_udp. Whichever of the first two View items has a Name containing
        /// it is disabled, so that view cannot be chosen again while it is open.
        /// </summary>
        private void ViewSelectHandler(object sender, EventArgs e)
        {
            if (sender == null) return;

            // The cast throws for any sender that is not a ToolStripMenuItem; only null is
            // filtered above.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            var viewName = menuItem.Name;
            if (viewName == null)
            {
                ExceptionPrint.PrintError(
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    String.Format("Err (3): {0}", viewName));
                return;
            }
            else
            {
                if(m_views.OpenView(viewName, this, m_rc, CloseViewHandler, DesktopLocation.X, DesktopLocation.Y))
                {
                    m_currentView = viewName;
                    m_udp.CurrentViewName = m_currentView;
                    if (viewToolStripMenuItem.DropDownItems[0].Name.Contains(m_currentView))
                    {
                        viewToolStripMenuItem.DropDownItems[0].Enabled = false;
                    }

                    // Only the first two drop-down items are checked. The count test keeps index 1
                    // in range when the menu holds a single item.
                    if(viewToolStripMenuItem.DropDown.Items.Count>1 && viewToolStripMenuItem.DropDownItems[1].Name.Contains(m_currentView))
                    {
                        viewToolStripMenuItem.DropDownItems[1].Enabled = false;
                    }
                }
                else
                {
                    toolStripStatusError.Text = "Unable to open view " + viewName;
                }
            }
        }
        
        /// <summary>
        /// Close callback from a view. It closes the view in m_views, clears the status error, and
        /// re-enables whichever of the first two View items has a Name containing the view name,
        /// undoing what ViewSelectHandler disabled. Null data is ignored.
        /// </summary>
        private void CloseViewHandler(Object data)
        {
            if (data == null) return;
            var viewName = (String)data;
            m_views.CloseView(viewName, false);
            toolStripStatusError.Text = ""; //to clean any pending errors

            if (viewToolStripMenuItem.DropDownItems.Count != 0)
            {
                if (viewToolStripMenuItem.DropDownItems[0].Name.Contains(viewName))
                {
                    viewToolStripMenuItem.DropDownItems[0].Enabled = true;
                }
                if (viewToolStripMenuItem.DropDown.Items.Count > 1 && viewToolStripMenuItem.DropDownItems[1].Name.Contains(viewName))
                {
                    viewToolStripMenuItem.DropDownItems[1].Enabled = true;
                }
            }
        }

        #endregion
 
        /// <summary>
        /// Reads eight registers through m_rc with the second argument true. Both connect paths
        /// call it only after ClockCalibration has returned true.
        /// </summary>
        private void UpdateClockCalResults()
        {
            m_rc.I2CGetRegisterValue("OS32M_CAL_OUT", true);
            m_rc.I2CGetRegisterValue("OSC32K", true);
            m_rc.I2CGetRegisterValue("OSC32M_TRIM", true);
            m_rc.I2CGetRegisterValue("ACCESS_CTRL", true);
            m_rc.I2CGetRegisterValue("TEST_MODE", true);
            m_rc.I2CGetRegisterValue("SAMPLING_FREQ", true);
            m_rc.I2CGetRegisterValue("INT_AVG_MODE", true);
            m_rc.I2CGetRegisterValue("FIFO_LENGTH", true);
        }

        /// <summary>
        /// Connects over the fixed "UART Bridge" with the same address, speed, magic value and
        /// trace flag as BridgeConnectHandler. Unlike that handler, it runs ApplyToolConfig before
        /// checking the dialog-closed flag, starts no liveness thread, and always calibrates the
        /// clock. Every failure path disconnects and clears m_connected and m_connectedBridgeName.
        /// </summary>
        private void UartBridgeConnect()
        {
            var bridgeName = "UART Bridge";
            var i2cAddress = 0x2F;
            var speed = 400;
            var magic = (Int64)0x606571300AD71462;
            var traceInstructions = traceToolStripMenuItem.Checked;
            if (!m_rc.ConnectBridge(bridgeName, (byte)i2cAddress, speed, magic, traceInstructions))
            {
                ExceptionPrint.PrintError(
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    "Unable to connect");
                MessageBox.Show("No Target found");
                m_connectedBridgeName = null;
                m_connected = false;
                return;
            }

            ApplyToolConfig();

            Cursor.Current = Cursors.WaitCursor;

            // A set is_UartFormClosed is handled like a cancelled connect: the bridge is dropped
            // and the flag is cleared so the next attempt does not see it.
            if (uarttransferclass.is_UartFormClosed)
            {
                m_rc.DisconnectBridge();
                m_connectedBridgeName = null;
                m_connected = false;
                Cursor.Current = Cursors.Default;

                uarttransferclass.is_UartFormClosed = false;

                return;
            }

            // A failed initXMLRegData also undoes the connection before any control is enabled.
            if (!initXMLRegData())
            {
                m_rc.DisconnectBridge();
                m_connectedBridgeName = null;
                m_connected = false;
                Cursor.Current = Cursors.Default;
                return;
            }

            toolStripStatusLabelConnection.Text = bridgeName;
            statusStrip1.Refresh();

            connectToolStripMenuItem.Enabled = false;
            disconnectToolStripMenuItem.Enabled = true;
            viewToolStripMenuItem.DropDown.Enabled = true;
            dgRegisters.Enabled = true;
            gb_highlevelview.Enabled = true;
            // The register-view list is filled from m_rc before the combo's selected view is read
            // and pushed back to m_rc.
            AddToRegisterViewList(m_rc.GetListofViews);

            var viewName = (String)comboRegisterView.SelectedItem;
            m_rc.UpdateRegisterView(viewName, true);

            loadCfgToolStripMenuItem.Enabled = true;
            saveCfgToolStripMenuItem.Enabled = true;
            comboRegisterView.Enabled = true;
            dumpToolStripMenuItem.Enabled = true;

            foreach (ToolStripItem item in viewToolStripMenuItem.DropDownItems)
            {
                item.Enabled = true;
            }

            dgvRegEdit.DataSource = m_rc.m_fieldBindingList;
            dgvRegEdit.Enabled = true;

            // Both the view combo and the register grid start on their first entry.
            // UpdateFieldView(0) returns without change if the grid has no rows.
            comboRegisterView.SelectedIndex = 0;
            UpdateFieldView(0);
            // The connected state is set only after the UI has been prepared. Calibration below
            // runs with it already set, and a calibration failure is only shown, so the connection
            // stays up.
            m_connected = true;
            m_connectedBridgeName = bridgeName;

            var success = uarttransferclass.ClockCalibration();
            if (success)
            {

                UpdateClockCalResults();
            }
            else
                MessageBox.Show("Clock Calibration Failed..");
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Connect handler for the Connect menu items and for connects with UDP_Connect set. The
        /// clicked item's text picks auto-connect or select-port on the transfer object for the
        /// bridge chosen in cmb_bridgelist. After a successful connect and a passed alive check, it
        /// enables the UI, sets the m_udp flags, calibrates the clock (UART Bridge only),
        /// auto-loads a device configuration, and shows the chip id.
        /// </summary>
        private void BridgeConnectHandler(object sender, EventArgs e)
        {
            String bridgename = "";
            bool is_UartformClosed = false;
            Cursor.Current = Cursors.WaitCursor;

            // When sender is not a ToolStripMenuItem the cast throws and bridgename stays empty,
            // so only UDP_Connect can select auto-connect.
            try
            {
                var menuItem = (ToolStripMenuItem)sender;
                bridgename = menuItem.Text;
            }
            catch { Console.WriteLine("connecting via UDP"); }

            // "UART Bridge" uses uarttransferclass, while "USB-UART Bridge" and "BT SPP Bridge"
            // share m2m_uarttransferclass. Any other combo text, or menu text containing neither
            // phrase, leaves the previous mode unchanged.
            if (bridgename.Contains("Auto Connect") || (UDP_Connect == true))
            {
                if (cmb_bridgelist.Text.Equals("UART Bridge"))
                {
                    uarttransferclass.m_ConnectType = UARTTransferClass.ConnectionType.AutoConnect;

                }
                else if (cmb_bridgelist.Text.Equals("USB-UART Bridge") ||
                       cmb_bridgelist.Text.Equals("BT SPP Bridge"))
                {
                    m2m_uarttransferclass.m_ConnectType = M2M_UARTTransferClass.ConnectionType.AutoConnect;
                }

            }
            else if (bridgename.Contains("Select Port"))
            {
                if (cmb_bridgelist.Text.Equals("UART Bridge"))
                {
                    uarttransferclass.m_ConnectType = UARTTransferClass.ConnectionType.SelectPort;
                }
                else if (cmb_bridgelist.Text.Equals("USB-UART Bridge") ||
                         cmb_bridgelist.Text.Equals("BT SPP Bridge"))
                {
                    m2m_uarttransferclass.m_ConnectType = M2M_UARTTransferClass.ConnectionType.SelectPort;
                }
            }

            // Same bridge arguments as UartBridgeConnect; here the bridge is named by the combo
            // text.
            var i2cAddress = 0x2F;
            int speed = 400;
            Int64 magic = (Int64)0x606571300AD71462;
            var traceInstructions = traceToolStripMenuItem.Checked;

            // On failure the message depends on the bridge and the mode. On the shared USB-UART/BT
            // SPP object, sensor_connected == 2 selects the sensor-not-found text. Auto-connect
            // failures also clear m_udp's target flags, and every failure clears is_connecting and
            // the connected state.
            if (!m_rc.ConnectBridge(cmb_bridgelist.Text, (byte)i2cAddress, speed, magic, traceInstructions))
            {
                ExceptionPrint.PrintError(
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    "Unable to connect");

                if (cmb_bridgelist.Text.Equals("UART Bridge"))
                {
                    if (uarttransferclass.m_ConnectType == UARTTransferClass.ConnectionType.AutoConnect)
                    {
                        m_udp.is_TargetConnected = false;
                        m_udp.is_connecting = false;
                        MessageBox.Show("Target not found\nCheck connections or Reset target");
                    }
                    else if (uarttransferclass.m_ConnectType == UARTTransferClass.ConnectionType.SelectPort)
                    {
                        MessageBox.Show("Select the Proper COM Port and Click Connect");
                    }
                }
                else if (cmb_bridgelist.Text.Equals("USB-UART Bridge") ||
                         cmb_bridgelist.Text.Equals("BT SPP Bridge"))
                {
                    if (m2m_uarttransferclass.m_ConnectType == M2M_UARTTransferClass.ConnectionType.AutoConnect)
                    {
                        m_udp.is_TargetConnected = false;
                        m_udp.is_connecting = false;

                        if (m2m_uarttransferclass.sensor_connected == 2)
                            MessageBox.Show("Sensor Not Found\nCheck connections and try again");
                        else
                            MessageBox.Show("Target not found\nNote:\n1.Check connections\n2.Refer Userguide and update the firmware manually");
                    }
                    else if (m2m_uarttransferclass.m_ConnectType == M2M_UARTTransferClass.ConnectionType.SelectPort)
                    {
                        if (m2m_uarttransferclass.sensor_connected == 2)
                            MessageBox.Show("Sensor Not Found\nCheck connections and try again");
                        else MessageBox.Show("Select the Proper COM Port and Click Connect");
                    }
                }

                Cursor.Current = Cursors.Default;
                m_udp.is_connecting = false;
                m_connectedBridgeName = null;
                m_connected = false;
                return;

            }

            // The dialog-closed flag is read from the transfer object of the selected bridge; both
            // objects' flags are cleared below whichever one was set.
            if (cmb_bridgelist.Text.Equals("UART Bridge"))
            {
                is_UartformClosed = uarttransferclass.is_UartFormClosed;
            }
            else if (cmb_bridgelist.Text.Equals("USB-UART Bridge") || cmb_bridgelist.Text.Equals("BT SPP Bridge"))
            {
                is_UartformClosed = m2m_uarttransferclass.is_UartFormClosed;
            }

            if (is_UartformClosed)
            {
                m_rc.DisconnectBridge();
                m_connectedBridgeName = null;
                m_connected = false;
                m_udp.is_connecting = false;
                Cursor.Current = Cursors.Default;

                uarttransferclass.is_UartFormClosed = false;
                m2m_uarttransferclass.is_UartFormClosed = false;
                return;
            }

            // The liveness thread starts before ApplyToolConfig and the one-off alive check below,
            // and from then on it polls by itself.
            UART_IsAlive_ThreadStart();
            ApplyToolConfig();

            // Starts as true, so a bridge name other than the three known ones skips the alive
            // check.
            bool alive = true;
            if (cmb_bridgelist.Text.Equals("UART Bridge"))
            {
                alive = uarttransferclass.UART_IsAlive_Thread();
            }
            else if (cmb_bridgelist.Text.Equals("USB-UART Bridge") || cmb_bridgelist.Text.Equals("BT SPP Bridge"))
            {
                alive = m2m_uarttransferclass.UART_IsAlive_Thread();
            }
            // A dead link disconnects and clears UDP_Connect, so the next attempt is not taken as
            // an auto-connect unless chosen again.
            if (alive == false)
            {
                m_rc.DisconnectBridge();
                m_udp.is_connecting = false;
                UDP_Connect = false;
                Cursor.Current = Cursors.Default;
                return;
            }

            if (!initXMLRegData())
            {
                m_rc.DisconnectBridge();
                m_connectedBridgeName = null;
                m_connected = false;
                m_udp.is_connecting = false;
                UDP_Connect = false;
                Cursor.Current = Cursors.Default;

                return;
            }

            toolStripStatusLabelConnection.Text = cmb_bridgelist.Text;
            statusStrip1.Refresh();

            connectToolStripMenuItem.Enabled = false;
            disconnectToolStripMenuItem.Enabled = true;
            viewToolStripMenuItem.DropDown.Enabled = true;
            gb_SingleRegisterControl.Enabled = true;

            dgRegisters.Enabled = true;
            gb_highlevelview.Enabled = true;
            AddToRegisterViewList(m_rc.GetListofViews);

            var viewName = (String)comboRegisterView.SelectedItem;
            m_rc.UpdateRegisterView(viewName, true);


            loadCfgToolStripMenuItem.Enabled = true;
            saveCfgToolStripMenuItem.Enabled = true;
            comboRegisterView.Enabled = true;
            dumpToolStripMenuItem.Enabled = true;

            foreach (ToolStripItem item in viewToolStripMenuItem.DropDownItems)
            {
                item.Enabled = true;
            }
 
            dgvRegEdit.DataSource = m_rc.m_fieldBindingList;
            dgvRegEdit.Enabled = true;

            // Locks column 0 and makes column 1 editable. A failure here is only logged, so the
            // connect continues.
            try
            {
                dgRegisters.Columns[0].ReadOnly = true;
                dgRegisters.Columns[1].ReadOnly = false;

            }
            catch (Exception ex)
            {
                ExceptionPrint.PrintException(
                                                GetType().Name,
                                                MethodBase.GetCurrentMethod().Name,
                                                ex.Message
                                            );
            }
            comboRegisterView.SelectedIndex = 0;
            UpdateFieldView(0);
            m_connected = true;
            m_connectedBridgeName = cmb_bridgelist.Text;

            // These flags report the finished connect to the UDP side; the failure paths above
            // clear them.
            m_udp.isconnected = true;
            m_udp.is_connecting = false;
            m_udp.is_TargetConnected = true;
            {
                bool success;
                // Clock calibration runs only on "UART Bridge"; the other bridges go straight to
                // the auto-load step.
                if (cmb_bridgelist.Text.Equals("UART Bridge"))
                {
                    success = uarttransferclass.ClockCalibration();
                    if (success)
                    {
                        UpdateClockCalResults();
                    }
                    else
                        if (uarttransferclass.UART_IsAlive_Thread()) //To ensure that device is connected, but still Clock Cal fails
                        MessageBox.Show("Clock Calibration Failed..");
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        return; //To skip auto Load Cfg if device is connnected even though dirclt disconnect bt device remove
                    }
                }

                // A first View item named with "Sensor View" takes precedence over Device. Device
                // values "103", "105", "142" and "173" each select a file, and any other value
                // loads nothing.
                if (viewToolStripMenuItem.DropDownItems[0].Name.Contains("Sensor View"))
                {
                    AutoLoadConfig("SmokeModuleCheck.dcfg");
                }
                else if (Device == "103")
                {
                    AutoLoadConfig("Finger_PPG_ADPD103.dcfg");
                }
                else if (Device == "105")
                {
                    AutoLoadConfig("Finger_PPG_ADPD105.dcfg");
                }
                else if (Device == "142")
                {
                    AutoLoadConfig("R01_142RI.dcfg");
                }
                else if (Device == "173")
                {
                    AutoLoadConfig("L01_173GGI_WristHR_default.dcfg");
                }
                

                // current_mode is taken from the transfer object of the bridge that
                // BridgeMEFHandler reports as active, not from the combo text.
                if (BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.displayName).Equals("UART Bridge"))
                {
                    current_mode = uarttransferclass.current_mode;
                }
                else
                {
                    current_mode = m2m_uarttransferclass.current_mode;
                }


                // The bindings, the register grid and the view controls are refreshed after the
                // auto-load step.
                m_rc.DoBindingListRefresh();
                dgRegisters.Refresh();
                RefreshViewControl();


                {
                    sampfrequency_keypress = false;
                    // The register value is cut to 16 bits and shown as four upper-case hex digits
                    // after "0x". For example, 0x421 becomes "421", is padded to "0421", and shows
                    // as "0x0421".
                    int chipid = (UInt16)m_rc.I2CGetRegisterValue("CHIPID", false);
                    m_optionForm.tb_DeviceName.Text = "0x" + Convert.ToString(chipid, 16).ToUpper().PadLeft(4, '0');
                    Cursor.Current = Cursors.Default;
                }
            }
        }
                
        /********************************************************/
        /* Thread for monitoring if COM port is still connected */
        /********************************************************/
        private void UART_IsAlive_ThreadStart()
        {
            // The thread runs at lowest priority. The instance is kept in a field so
            // UART_IsAlive_ThreadStop can abort it.
            UART_IsAlive_ThreadInstance = new Thread(() => { UART_IsAlive_Thread_Main(); });
            UART_IsAlive_ThreadInstance.Priority = ThreadPriority.Lowest;

            UART_IsAlive_ThreadInstance.Start();
        }

        private void UART_IsAlive_ThreadStop()
        {
            // Abort raises a ThreadAbortException inside UART_IsAlive_Thread_Main, where the catch
            // logs it.
            UART_IsAlive_ThreadInstance.Abort();
        }

        /// <summary>
        /// Polls once a second. On "UART Bridge" it asks uarttransferclass; on "USB-UART Bridge"
        /// and "BT SPP Bridge" it checks whether the serial port is open. Each result is also
        /// written to m_cfgsupport.BridgeConnectionStatus. The loop stops at the first false.
        /// Because the flag starts false, any other active bridge stops the loop on its first pass.
        /// </summary>
        private void UART_IsAlive_Thread_Main()
        {
            bool is_UartConnectionAlive = false;

            try
            {
                while (true)
                {
                    if (BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.displayName).Equals("UART Bridge"))
                    {
                        is_UartConnectionAlive = uarttransferclass.UART_IsAlive_Thread();
                        m_cfgsupport.BridgeConnectionStatus = is_UartConnectionAlive;
                    }
                    else if (BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.displayName).Equals("USB-UART Bridge")
                        || BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.displayName).Equals("BT SPP Bridge"))
                    {
                        is_UartConnectionAlive = m2m_uarttransferclass.serialPort.IsOpen;
                        m_cfgsupport.BridgeConnectionStatus = is_UartConnectionAlive;
                    }

                    if (is_UartConnectionAlive == false)
                    {
                        Console.WriteLine("//////////////////////////" + is_UartConnectionAlive);
                        break;
                    }
                    Thread.Sleep(1000);
                }

                // Disconnect runs on this worker thread, and only while the main form is not
                // closing.
                if ((is_UartConnectionAlive == false) && (is_MainFormClosed == false))
                {
                    Disconnect();

                }
            }
            catch (Exception)
            {
                Console.WriteLine("Excpetion at UART_IsAlive_Thread_Main");
            }
        }

        /// <summary>
        /// Resets the register-view combo to its first view.
        /// </summary>
        public void UpdateRegisterList()
        {
            comboRegisterView.SelectedIndex = 0;
        }
        /// <summary>
        /// Shutdown order: the options are saved, the update check is cancelled, the views are
        /// cleaned up, UDP is shut down, and then the bridge clients of the active bridge are
        /// destroyed. The non-UART path also removes the data-receive handler. Errors there are
        /// only printed, so Application.Exit still runs. The method returns true in every case.
        /// </summary>
        private bool ExitApplication()
        {
            Cursor.Current = Cursors.WaitCursor;
            ADPD_Tool.Properties.Options.Default.Save();
            au.AbortBW();
            m_views.CleanUp();
            m_udp.Shutdown();

            try
            {
                if (BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.displayName).Equals("UART Bridge"))
                {
                    uarttransferclass.DestroyClients();
                }
                else
                {
                    m2m_uarttransferclass.DestroyClients();
                    m2m_uarttransferclass.DeInitialize_DataReceiveHandler();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error in Exit = " + e);
            }
            Application.Exit();

            Cursor.Current = Cursors.Default;

            return true;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitApplication();
        }

        private void MainWindows_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (is_MainFormClosed)
                return; // Application.Exit in ExitApplication raises FormClosing again
            // Setting the flag also keeps the liveness thread from calling Disconnect while the
            // window closes.
            is_MainFormClosed = true;
            ExitApplication();
        }

        /// <summary>
        /// Loads a .dcfg chosen in a dialog that opens in SampleCfgs beside the exe. The extension
        /// is compared case-insensitively, so ".DCFG" is accepted. A valid file that loads is
        /// applied at once, enables Apply Config, and sets the label to the file name with the full
        /// path as its tooltip. A load failure sets the label to "None", and an invalid file
        /// restores the previous label text.
        /// </summary>
        private void loadCfgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var olddevCfg = lblConfigFile.Text;
            OpenFileDialog oFD1 = new OpenFileDialog();
            oFD1.Filter = "Device Cfg files (*.dcfg)|*.dcfg|All files (*.*)|*.*";
            oFD1.FilterIndex = 1;
            oFD1.RestoreDirectory = true;
            oFD1.DefaultExt = "dcfg";
            oFD1.InitialDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SampleCfgs"); // to set the location of opening and saving file which having dcfg extension

            if (oFD1.ShowDialog() == DialogResult.OK)
            {
                var selectedFileName = oFD1.FileName;
                var selectedExtension = Path.GetExtension(selectedFileName);
                if (selectedExtension.ToLower() == ".dcfg")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (!m_cfgsupport.IsValidFile(oFD1.FileName))
                    {
                        MessageBox.Show("Invalid Configuration File");
                        lblConfigFile.Text = olddevCfg;
                        return;
                    }
                    if (m_cfgsupport.LoadDevCfg(oFD1.FileName))
                    {
                        m_cfgsupport.ApplyDevCfg();
                        applyConfigToolStripMenuItem.Enabled = true;
                        lblConfigFile.Text = System.IO.Path.GetFileName(selectedFileName);
                        m_configPathToolTip.SetToolTip(lblConfigFile, selectedFileName);
                        RefreshViewControl();
                        UpdateHighLevelView("OP_MODE_CFG");
                    }
                    else
                    {
                        lblConfigFile.Text = "None";
                        m_configPathToolTip.SetToolTip(lblConfigFile, lblConfigFile.Text);
                        ExceptionPrint.PrintError(GetType().Name,
                                                    MethodBase.GetCurrentMethod().Name,
                                                    "Unable to Load Device Configuration File",
                                                    true);
                    }

                    Cursor.Current = Cursors.Default;
                }
                else
                {

                    MessageBox.Show("Unable to load " + selectedExtension + " file.\nPlease select .dcfg file", "Invalid File");

                }
            }
        }

        /// <summary>
        /// Saves the current configuration to a .dcfg file. A running raw-data stream is stopped
        /// while m_cfgsupport writes the file and is restarted afterwards.
        /// </summary>
        private void saveCfgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Device Cfg files (*.dcfg)|*.dcfg|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.DefaultExt = "dcfg";
            saveFileDialog1.InitialDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SampleCfgs"); // to set the location of opening and saving file which having dcfg extension

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                if (m2m_uarttransferclass.Play_clicked == true)
                {
                    m2m_uarttransferclass.Stop_RawData();
                    // Set back to true after stopping, so the check after the save still sees it
                    // and restarts streaming.
                    m2m_uarttransferclass.Play_clicked = true;
                }
                if (!m_cfgsupport.SaveDevCfg(saveFileDialog1.FileName))
                {
                    MessageBox.Show("Save configuration failed");
                }

                if (m2m_uarttransferclass.Play_clicked == true)
                {
                    m2m_uarttransferclass.play_rawdata();

                }


                Cursor.Current = Cursors.Default;

                

            }
        }

        private void applyConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_cfgsupport.ApplyDevCfg())
            {
                ExceptionPrint.PrintError(
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    "Unable to apply configuration",
                    true);
                return;
            }
            RefreshViewControl();
            UpdateHighLevelView("OP_MODE_CFG");
        }

        /// <summary>
        /// The toggle reaches m_rc at once and is also passed to ConnectBridge on the next connect.
        /// </summary>
        private void traceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            traceToolStripMenuItem.Checked = !traceToolStripMenuItem.Checked;
            m_rc.TraceBridge = traceToolStripMenuItem.Checked;
        }

        private void dumpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DumpAllRegisters();
        }

        /// <summary>
        /// Writes all registers to a text file chosen in a dialog that opens in the exe folder,
        /// pausing and resuming a running raw-data stream the same way as the configuration save.
        /// </summary>
        private void DumpAllRegisters()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.DefaultExt = "txt";
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath); 

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                if (m2m_uarttransferclass.Play_clicked == true)
                {
                    m2m_uarttransferclass.Stop_RawData();
                    m2m_uarttransferclass.Play_clicked = true;
                }
                if (m_cfgsupport.ExecuteDump(saveFileDialog1.FileName))
                {
                    Console.WriteLine("Registers Dumped Successfully");
                }
                else
                {
                    ExceptionPrint.PrintError(
                        GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        "Unable to Dump Registers",
                        true);
                }
                Cursor.Current = Cursors.Default;

                if (m2m_uarttransferclass.Play_clicked == true)
                {
                    m2m_uarttransferclass.play_rawdata();

                }


            }
        }

        /// <summary>
        /// The version text is AppVerMajor, with a Beta part only when AppVerBeta is not "0", and a
        /// preview part only inside a Beta. For example, major "1.2.3", beta "2" and preview "1"
        /// give " 1.2.3 Beta 2" and then "  1.2.3 Beta 2 preview 1", because each format adds a
        /// leading space.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var version = au.AppVerMajor.ToString();
            if (!(au.AppVerBeta.Equals("0")))
            {
                version = string.Format(" {0} Beta {1}", version, au.AppVerBeta);
                if (!(au.AppVerPreview.Equals("0")))
                {
                    version = string.Format(" {0} preview {1}", version, au.AppVerPreview);
                }
            }
            // The same m_abt dialog is reused on each call; its public labelVersion is refreshed
            // before every showing.
            m_abt.labelVersion.Text = version;
            m_abt.ShowDialog();
        }

        /// <summary>
        /// Shows the fields of the newly entered register row, then enters the first field row as
        /// if it had been clicked.
        /// </summary>
        private void dgRegisters_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            UpdateFieldView(e.RowIndex);
            dgvRegEdit_RowEnter(sender, new DataGridViewCellEventArgs(0, 0));
        }

        /// <summary>
        /// Validates edits in the register grid's "Value" column. A value is accepted as lower-case
        /// "0x" hex or as decimal, provided it fits in 16 bits. A rejected value cancels the edit,
        /// shows a message, and restores the cell's previous value. An accepted value is kept as
        /// text in editValue.
        /// </summary>
        private void dgRegisters_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cleared on every validation, so a rejected edit or an edit to another column never
            // leaves an older value behind.
            editValue = null; // Remove old defined value

            string header = dgRegisters.Columns[e.ColumnIndex].HeaderText;

            if (!header.Equals("Value"))
            {
                return;

            }
            else if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                // An empty entry is cancelled without a message, which keeps the editor open.
                e.Cancel = true;
                return;
            }

            string value = e.FormattedValue.ToString();

            int i;
            // The cell's previous value is captured before any parsing so every rejection can
            // restore it.
            string lastvalue = dgRegisters.Rows[e.RowIndex].Cells[1].Value.ToString();


            // Only a lower-case "0x" prefix counts as hex. "0X10" falls to the decimal branch and
            // fails, and a bare "0x" fails because the remaining text is empty.
            if (value.StartsWith("0x"))
            {
                if (!int.TryParse(value.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out i))
                {
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show("Invalid Register Value");
                    dgRegisters.Rows[e.RowIndex].Cells[1].Value = lastvalue;
                    return;
                }
                // This is the 16-bit check. "0xFFFF" passes, while "0x10000" leaves bit 16 set
                // after the mask and is rejected.
                if ((i & 0xFFFF0000) > 0)
                {
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show("Invalid Register Value");
                    dgRegisters.Rows[e.RowIndex].Cells[1].Value = lastvalue;
                    return;
                }

                // The text is kept as typed, not the parsed number.
                editValue = value;
            }
            else
            {
                // NumberStyles.Integer allows a sign and surrounding spaces. A negative number
                // such as "-1" still fails the mask test below, because its upper bits are set.
                if (!int.TryParse(value, System.Globalization.NumberStyles.Integer, null, out i))
                {
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show("Invalid Register Value");
                    dgRegisters.Rows[e.RowIndex].Cells[1].Value = lastvalue;
                    return;
                }
                // Same 16-bit limit: "65535" passes and "65536" is rejected.
                if ((i & 0xFFFF0000) > 0)
                {
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show("Invalid Register Value");
                    dgRegisters.Rows[e.RowIndex].Cells[1].Value = lastvalue;
                    return;
                }

                editValue = value;
            }

            return;
        }
    }
}
