/*
 * Builds and wires up the main tool window: the constructor reads the initial numeric-control
 * values, binds the register grid to the register class's binding list, fills the bridge and view
 * menus, starts an optional UDP listener and hooks delegates that let it drive the form remotely.
 * Remote UDP commands reach the Auto* methods, which re-invoke themselves on the UI thread when
 * called from another thread and then load a .dcfg file, open a view plugin, connect or
 * disconnect. Register-grid menu handlers pause raw-data streaming, refresh or reformat rows
 * through the register class, then resume streaming. initXMLRegData picks the register description
 * XML by detected ASIC revision, and the disconnect handler tears the UI back to its unconnected
 * state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using Telritix.Views;
using Telritix.Generic;
using Telritix.Register;
using Telritix.CfgSupport;
using Telritix.ADUX1020Driver;
using Telritix.NetworkDataTransfer;
using Telritix.NetworkTransferClass;
using Telritix.ViewsImporter;
using System.Threading;
using System.Net.NetworkInformation;
using System.Globalization;
using System.Management;
using System.Drawing;
using System.Reflection;

namespace ADUX1020_Tool
{
    public partial class MainWindows : Form
    {

        #region Class_variable_Members
        /// <summary>
        /// Shared singletons: the register class, config support, drivers, UDP transfer and option
        /// form are process-wide instances, so state changed here is seen by every other user of
        /// the same instance.
        /// </summary>
        private FirmwareUpdateInfo m_FUI = FirmwareUpdateInfo.Instance;
        private readonly ViewsMEFHandler m_views = ViewsMEFHandler.Instance;
        private readonly RegisterClass m_rc = RegisterClass.Instance;
        private readonly GestureXYIViewClass m_graphview = GestureXYIViewClass.Instance;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        private readonly ADUX1020DriverClass m_adux1020drv = ADUX1020DriverClass.Instance;
        private readonly ADUX1022DriverClass m_adux1022drv = ADUX1022DriverClass.Instance;
        /// <summary>
        /// The About box is a per-window instance, not a singleton like most of the fields around
        /// it.
        /// </summary>
        private AboutWavetool m_abt = new AboutWavetool();
        private readonly AutoUpdate au = AutoUpdate.Instance;
        private readonly ToolModeTest m_tm = ToolModeTest.Instance;
        protected BitValuesClass m_bvc = new BitValuesClass();
        private ToolTip m_configPathToolTip = new ToolTip();
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        private OptionsWindowClass m_optionForm = OptionsWindowClass.Instance;

        /// <summary>
        /// Labels for the Connect submenu; the constructor copies them into connect_type and
        /// AddToASICBridgeList turns each one into a menu item handled by BridgeConnectHandler.
        /// </summary>
        private String[] m_bridgeConnectType = { "Auto Connect", "Select Port" };
        private string Device = "";
        private string Platform = "";
        private string FirmwareVersion = "";

        List<string> connect_type = new List<string>();
        int MAX_VAL = 65536;
        #endregion
        /// <summary>
        /// Sixteen LED current steps rising by 15 from 25, so entry i is 25 + 15 * i; for example
        /// index 5 gives 100 and index 15 gives 250.
        /// </summary>
        int[] LEDCurrentValues_1 = new int[] { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        int[] LEDCurrentValues_2 = new int[] { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        int[] LEDCurrentValues_3 = new int[] { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 }; 

        /// <summary>
        /// Eight decimation factors, each a power of two, so entry i equals 2^i; index 3 gives 8.
        /// </summary>
        int[] decimationRate = new int[] { 1, 2, 4, 8, 16, 32, 64, 128 };

        /// <summary>
        /// Mode-name list with two entries, the off setting and the 4-channel 16-bit mode.
        /// </summary>
        String[] Modes_0216 = new string[] { "ADPDDrv_SLOT_OFF", "ADPDDrv_4CH_16" };

        /// <summary>
        /// Mode-name list with three entries, adding the 4-channel 32-bit mode to Modes_0216.
        /// </summary>
        String[] Modes_0316 = new string[] { "ADPDDrv_SLOT_OFF", "ADPDDrv_4CH_16", "ADPDDrv_4CH_32" };

        /// <summary>
        /// Full mode-name list with ten entries; Modes_All_B below holds the same first nine and
        /// leaves out ADPDDrv_PROXIMITY.
        /// </summary>
        String[] Modes_All = new string[] { "ADPDDrv_SLOT_OFF", "ADPDDrv_4CH_16", "ADPDDrv_4CH_32", "ADPDDrv_SUM_16", "ADPDDrv_SUM_32",
                                          "ADPDDrv_DIM1_16", "ADPDDrv_DIM1_32", "ADPDDrv_DIM2_16", "ADPDDrv_DIM2_32", "ADPDDrv_PROXIMITY" };

        String[] Modes_All_B = new string[] { "ADPDDrv_SLOT_OFF", "ADPDDrv_4CH_16", "ADPDDrv_4CH_32", "ADPDDrv_SUM_16", "ADPDDrv_SUM_32",
                                          "ADPDDrv_DIM1_16", "ADPDDrv_DIM1_32", "ADPDDrv_DIM2_16", "ADPDDrv_DIM2_32"};
        string RegName = "";
        /// <summary>
        /// Two-element array; callers that index it must stay within indexes 0 and 1.
        /// </summary>
        string[] RegAddress = new string[2];
        string UserRegAddress = "";
        string current_mode = "";
        string current_modeA = "";
        string current_modeB = "";
        bool bindinglistupdate = true;
        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindows()
        {
            String hostname = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            // Forces en-US culture on the UI thread so number formatting and parsing use the same
            // separators on every machine this runs on.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
             
            InitializeComponent();

            // Copies the designer's initial numeric-control values into the timing fields before
            // any handler can run, so those fields start in step with what the controls show.
            Samp_Frequency = (int)num_sampfrequency.Value;
            Pulse_PeriodA = (int)num_pulseA.Value;
            Pulse_PeriodB = (int)num_pulseB.Value;
            AFE_WidthA    = (int)numAFEwidth_A.Value;
            AFE_WidthB    = (int)num_AFEwidthB.Value;
            AFE_OffsetA   = (int)num_AFEoffsetA.Value;
            AFE_OffsetB   = (int)num_AFEoffsetB.Value;
            AFE_FineOffsetA = (int)num_AFEfineOffsetA.Value;
            AFE_FineOffsetB = (int)num_AFEfineOffsetB.Value;
            Pulse_WidthA = (int)numpulsewidth_A.Value;
            Pulse_WidthB = (int)num_PulsewidthB.Value;
            Pulse_OffsetA = (int)num_pulseOffsetA.Value;
            Pulse_OffsetB = (int)num_pulseOffsetB.Value;

            // Both UART transfer singletons are cached here; the register-grid handlers use
            // m2m_uarttransferclass to pause and resume raw-data streaming.
            this.uarttransferclass = UARTTransferClass.Instance;
            this.m2m_uarttransferclass = M2M_UARTTransferClass.Instance;

            autoUpdateToolStripMenuItem.Visible = true;
            checkForUpdatesToolStripMenuItem.Visible = true;
            toolsToolStripMenuItem.Visible = true;
            optionsToolStripMenuItem.Visible = true;
            toolsToolStripMenuItem.Visible = true;
            autoUpdateToolStripMenuItem.Checked = true;
            autoUpdateToolStripMenuItem.Visible = true;

            // The saved AutoUpdate option decides the menu check state, and only a checked item
            // triggers an update check during construction.
            if (ADPD_Tool.Properties.Options.Default.AutoUpdate)
                autoUpdateToolStripMenuItem.Checked = true;
            else
                autoUpdateToolStripMenuItem.Checked = false;

            if (autoUpdateToolStripMenuItem.Checked)
            {
                autoUpdateToolStripMenuItem.Checked = true;
                au.checkForUpdate(true);
            }

            // Outside tool mode the window is narrowed to 200 pixels and every register-grid and
            // field-edit control is hidden, leaving only the high-level controls.
            if (!m_tm.ToolMode)
            {
                this.Width = 200;
                comboRegisterView.Visible = false;
                lblRegisterView.Visible = false;
                dgRegisters.Visible = false;
                lblRegisterFieldEditView.Visible = false;
                btnApply.Visible = false;
                dgvRegEdit.Visible = false;
            }

            // Falls back to 0x64 when the ADPD-I2C app setting is absent.
            String adpd = ConfigurationManager.AppSettings["ADPD-I2C"];
            if (adpd == null)
                adpd = "0x64";

            // Context menu for the register grid; F5 is bound to Refresh All, and mnuShowHex is
            // stored in a field rather than a local.
            ContextMenuStrip regMenu = new ContextMenuStrip();
            ToolStripMenuItem refreshMenuItem = new ToolStripMenuItem("Refresh Selected");
            ToolStripMenuItem refreshAllMenuItem = new ToolStripMenuItem("Refresh All");
                refreshAllMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
                refreshAllMenuItem.ShowShortcutKeys = true;
            mnuShowHex = new ToolStripMenuItem("Show Hex");
                mnuShowHex.Click += new System.EventHandler(this.menuShowHex_Click);
            refreshMenuItem.Click += new System.EventHandler(this.menuRefresh_Click);
            refreshAllMenuItem.Click += new System.EventHandler(this.mnuRefreshAll_Click);
            regMenu.Items.AddRange(new ToolStripItem[] { refreshMenuItem, refreshAllMenuItem, mnuShowHex });

            dgRegisters.ContextMenuStrip = regMenu;
            // Binding the grid to m_regBindingList means refreshes done inside the register class
            // show up in the grid without extra UI code here.
            dgRegisters.DataSource = m_rc.m_regBindingList;
            dgRegisters.CellToolTipTextNeeded += dgRegisters_CellToolTipTextNeeded;
            dgRegisters.CellClick += dgRegisters_CellClick;

            // Sorting is turned off so each grid row index keeps matching its entry in the binding
            // list; the menu handlers pass row.Index straight to the register class.
            foreach (DataGridViewColumn dgvColumn in dgRegisters.Columns)
                dgvColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            foreach (String str in m_bridgeConnectType)
                connect_type.Add(str);

            // Fills the bridge combo box and Connect submenu; this must come after connect_type is
            // filled from m_bridgeConnectType.
            AddToASICBridgeList(m_rc.BridgeList, connect_type);
            AddToViewsList();
            // The options window calls ApplyToolConfig when the user applies settings there.
            m_optionForm.ApplyConfigDelegate = ApplyToolConfig;

            //Set the Initialized flag
            this.m_initalized = true;

            //Register device removal watcher on Windows 6.2 and above
            int majorVersion = Environment.OSVersion.Version.Major;
            // The WMI removal watcher is only started on Win32NT when the major version is at
            // least 6 and the minor version is at least 2.
            int minorVersion = Environment.OSVersion.Version.Minor;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && (majorVersion >= 6) && (minorVersion >= 2))
            {
                // In Win32_DeviceChangeEvent, EventType 3 is device removal, so only removals
                // reach watcher_EventRemoved; WMI raises EventArrived on a background thread, not
                // the UI thread.
                WqlEventQuery removeQuery = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 3");
                scope = new ManagementScope("root\\CIMV2");
                scope.Options.EnablePrivileges = true;
                watcherRemove = new ManagementEventWatcher(scope, removeQuery);
                watcherRemove.EventArrived += new EventArrivedEventHandler(watcher_EventRemoved);
                watcherRemove.Start();
            }

            //Create ToolTips
            m_configPathToolTip.ToolTipTitle = "Full Path";
            // Starts with no configuration file; the label and tooltip are reset to "None" again
            // whenever a load fails or the bridge disconnects.
            lblConfigFile.Text = "None";
            m_configPathToolTip.SetToolTip(this.lblConfigFile, this.lblConfigFile.Text);


            //Close the Splash screen
            SplashScreenClass.CloseForm();

            // The UDP listener only starts when the checkbox is already checked at construction,
            // but the remote-command delegates below are assigned either way.
            if (cb_enableUDP.Checked)
                m_udp.Start();
            m_udp.ConnectDelValue = AutoConnect;
            m_udp.OpenViewDelValue = AutoViewSelect;
            m_udp.LoadConfigDelValue = AutoLoadConfig;
            m_udp.DisConnectDelValue = AutoDisConnect;
            m_udp.updatehighlevelDelValue = AutoRefreshViewControl;

            // The ADUX1022 driver reports register changes back through this delegate so the
            // high-level controls can follow them.
            m_adux1022drv.HighLevUpdateDelValue = UpdateHighLevelView;
            // High-level controls stay disabled until a connection is made; the disconnect handler
            // disables them again.
            gb_highlevelview.Enabled = false;

        }

        //Required by UDP to refresh the view control after updating registers
        private void AutoRefreshViewControl(int address, int value)
        {
            // When called from a UDP thread, Invoke runs this same method through its delegate on
            // the UI thread, where the else branch performs the register write; Invoke blocks
            // until that finishes.
            if (this.MainMenuStrip.InvokeRequired)
            {
                this.Invoke(this.m_udp.updatehighlevelDelValue, address, value);
            }
            else
            {
                this.udp_write_register(address, value);
            }
        }


        //Loads the Configuration File
        private bool AutoLoadConfig(string filename)
        {

            //If we're invoking, then this call came from a different thread
            if (this.MainMenuStrip.InvokeRequired)
            {
                //We're invoking so that we can update the UI controls with the results
                this.Invoke(this.m_udp.LoadConfigDelValue, filename);
            }
            else
                IsConfigFileAvailable = this.InvokeLoadConfig(filename);

            // Invoke is synchronous, so by the time a cross-thread call gets here the UI-thread
            // pass has already set IsConfigFileAvailable and this returns that result.
            return IsConfigFileAvailable;
        }

        /// <summary>
        /// Loads the Configuration File
        /// </summary>
        /// <param name="filename"></param>
        private bool InvokeLoadConfig(string filename)
        {
            // Returns true only when the file passes validation, loads and is applied; every other
            // path, including any exception, sets IsConfigFileAvailable to false and leaves the
            // label at "None".
            try
            {
                lblConfigFile.Text = "Loading...";

                //Load the file
                string cfgFolder = Path.GetFullPath(System.AppDomain.CurrentDomain.BaseDirectory + @"SampleCfgs\");
                // GetFullPath resolves ".." segments, so "a.dcfg" becomes
                // <base>\SampleCfgs\a.dcfg, while "..\a.dcfg" becomes <base>\a.dcfg and fails the
                // prefix check below; a rooted filename replaces cfgFolder in Combine and is
                // checked the same way.
                string filepath = Path.GetFullPath(Path.Combine(cfgFolder, filename));

                //The file has to be inside the SampleCfgs folder
                if (!filepath.StartsWith(cfgFolder, StringComparison.OrdinalIgnoreCase))
                {
                    // Rejected paths reset the label and tooltip and return before any file
                    // access.
                    lblConfigFile.Text = "None";
                    m_configPathToolTip.SetToolTip(this.lblConfigFile, this.lblConfigFile.Text);
                    IsConfigFileAvailable = false;
                    return IsConfigFileAvailable;
                }
                
                //Make sure it is a configuration file
                String fileExtension = Path.GetExtension(filepath);
                // The extension check is case-insensitive, so ".DCFG" is accepted as well.
                if (fileExtension.ToLower() == ".dcfg")
                {
                    //Wait
                    Cursor.Current = Cursors.WaitCursor;

                    // Validation comes first, then LoadDevCfg, and ApplyDevCfg only runs after a
                    // successful load, so a bad file never reaches the device.
                    if (!m_cfgsupport.IsValidFile(filepath))
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid Configuration File");
                        lblConfigFile.Text = "None";
                        IsConfigFileAvailable = false;
                    }
                    else if (m_cfgsupport.LoadDevCfg(filepath))
                    {
                        // Applying the loaded configuration enables Apply Config, shows the file
                        // name with the full path as tooltip, and refreshes the open view control
                        // so it shows the new values.
                        m_cfgsupport.ApplyDevCfg();
                        applyConfigToolStripMenuItem.Enabled = true;

                        //Get config name
                        lblConfigFile.Text = Path.GetFileName(filepath);

                        //Set ToolTip
                        m_configPathToolTip.SetToolTip(this.lblConfigFile, filepath);

                        //Ensure contents update
                        RefreshViewControl();

                        IsConfigFileAvailable = true;
                    }
                    else
                    {
                        lblConfigFile.Text = "None";
                        m_configPathToolTip.SetToolTip(this.lblConfigFile, this.lblConfigFile.Text);
                        ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Unable to Load Device Configuration File", true);
                        IsConfigFileAvailable = false;
                    }
                    // Restores the cursor for all three .dcfg outcomes; the catch block restores
                    // it too in case an exception is thrown first.
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    lblConfigFile.Text = "None";
                    // Any extension other than .dcfg is refused with a message naming the
                    // extension that was given.
                    MessageBox.Show("Unable to load " + fileExtension + " file.\n" +  "Please select .dcfg file", "Invalid File");
                    IsConfigFileAvailable = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only written to the console; the caller just gets false.
                Console.WriteLine("Exception : " + ex);
                lblConfigFile.Text = "None";
                Cursor.Current = Cursors.Default;
                IsConfigFileAvailable = false;
            }
            return IsConfigFileAvailable;
        }

        //Opens View Control based on file named
        private bool AutoViewSelect(string viewname)
        {
            //If we're invoking, then this call came from a different thread
            if (this.MainMenuStrip.InvokeRequired)
            {
                //We're invoking so that we can update the UI controls with the results
                this.Invoke(this.m_udp.OpenViewDelValue, viewname);
            }
            else
            {
                //Open view
                if (m_views.IsViewAvailable(viewname))
                {
                    // InvokeViewSelect closes any current view before opening this one.
                    InvokeViewSelect(viewname);
                    IsViewPluginAvailable = true;
                }
                else
                    IsViewPluginAvailable = false;
            }
            // As in AutoLoadConfig, the blocking Invoke means a cross-thread caller reads the flag
            // set during the UI-thread pass.
            return IsViewPluginAvailable;
        }

        /// <summary>
        /// Invokes open view command
        /// </summary>
        /// <param name="viewname">View name of the selected view</param>
        private void InvokeViewSelect(string viewname)
        {
            //The selected view
            string selectedView = viewname;
            // A null name is logged and ignored, so the current view stays open.
            if (selectedView == null)
            {
                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Err (3): {0}", selectedView), false);
                return;
            }

            //Close current view if available
            if (null != m_currentView)
                m_views.CloseView(m_currentView, false);

            //Open new view
            if (m_views.OpenView(selectedView, this, m_rc, new ClosingView(CloseViewHandler), DesktopLocation.X + this.Width + 10, DesktopLocation.Y))
            {
                // The new view opens 10 pixels to the right of the main window at the same top
                // edge; with the window at X 100 and width 200 it is placed at X 310. On success
                // the name is recorded here and sent to the UDP side for remote queries.
                m_currentView = selectedView;

                //Set view name for udp 
                this.m_udp.CurrentViewName = m_currentView;
            }
            else
                toolStripStatusError.Text = "Unable to open view " + selectedView;
        }

        //Connects all modules
        private void AutoConnect()
        {
            //If we're invoking, then this call came from a different thread
            if (this.MainMenuStrip.InvokeRequired)
            {
                //We're invoking so that we can update the UI controls with the results
                this.Invoke(this.m_udp.ConnectDelValue);
            }
            else
            {
                // UDP_Connect is set before the call, so it is already true while
                // BridgeConnectHandler runs with a null sender and null event arguments.
                UDP_Connect = true;
                BridgeConnectHandler(null, null);
            }
        }

        //Disconnects all modules
        private void AutoDisConnect()
        {
            //If we're invoking, then this call came from a different thread
            if (this.MainMenuStrip.InvokeRequired)
            {
                //We're invoking so that we can update the UI controls with the results
                this.Invoke(this.m_udp.DisConnectDelValue);
            }
            else
            {
                // Clears the remote-connect flag and the saved register configuration before
                // tearing down the connection.
                UDP_Connect = false;
                m_rc.m_registersSavedcfg.Clear();
                Disconnect();
            }
        }

        /// <summary>
        /// Initialize the register data from the XML register description
        /// </summary>
        /// <returns></returns>
        private bool initXMLRegData()
        {
            // The detected ASIC revision picks the XML register description: REVA and REVC both
            // use the ADPD-XML-R0 settings, REVB uses ADUX1020-XML-R1, and any other revision
            // returns false.
            switch (this.m_adux1020drv.checkASICRevision())
            {

                case ADUX1020DriverClass.ASICREVISION.ADUX1020_REVA :
                    {
                        // The plain XML setting is tried first; the encrypted setting is only read
                        // when the plain one is missing or empty.
                        String filepath = ConfigurationManager.AppSettings["ADPD-XML-R0"];
                        
                        // if filepath is empty 
                        if (String.IsNullOrEmpty(filepath))
                        {
                            filepath = ConfigurationManager.AppSettings["ADPD-XML-R0-ENCRYPTED"];
                            filepath = ConfigurationManager.AppSettings["ADPD-XML-R0-ENCRYPTED"];

                            // Any failed Initialize returns false at once, so the caller never
                            // continues with an empty register map.
                            if (!this.m_rc.Initialize(filepath))
                            {
                                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to find the encrypted XML file, {0}, exiting program.", filepath), true);
                                return false;
                            }
                        }
                        else
                        {
                            // Look for the original XML File.
                            if (!this.m_rc.Initialize(filepath))
                            {
                                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to find XML file, {0}, exiting program.", filepath), true);
                                return false;
                            }
                        }
                        break;
                    }
                case ADUX1020DriverClass.ASICREVISION.ADUX1020_REVB :
                    {
                        // REVB detection is announced with a message box before its XML file is
                        // loaded.
                        System.Windows.Forms.MessageBox.Show(" Detected ADUX1020 Device. ");
                        String filepath = ConfigurationManager.AppSettings["ADUX1020-XML-R1"];

                        // if filepath is empty 
                        if (String.IsNullOrEmpty(filepath))
                        {
                            filepath = ConfigurationManager.AppSettings["ADUX1020-XML-R1-ENCRYPTED"];

                            if (!this.m_rc.Initialize(filepath))
                            {
                                // In this branch a failed load of the encrypted file returns false
                                // without printing an error.
                                return false;
                            }
                        }
                        else
                        {
                            // Look for the original XML File.
                            if (!this.m_rc.Initialize(filepath))
                            {
                                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to find XML file, {0}, exiting program.", filepath), true);
                                return false;
                            }
                        }
                        break;
                    }
                case ADUX1020DriverClass.ASICREVISION.ADUX1020_REVC :
                    {
                        // REVC(FINAL) is REVA compatible ADUX1022
                        // NO NEW eXML file of its own.
                        String filepath = ConfigurationManager.AppSettings["ADPD-XML-R0"];

                        // if filepath is empty 
                        if (String.IsNullOrEmpty(filepath))
                        {
                            filepath = ConfigurationManager.AppSettings["ADPD-XML-R0-ENCRYPTED"];

                            if (!this.m_rc.Initialize(filepath))
                            {
                                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to find the encrypted XML file, {0}, exiting program.", filepath), true);
                                return false;
                            }
                        }
                        else
                        {
                            // Look for the original XML File.
                            if (!this.m_rc.Initialize(filepath))
                            {
                                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Unable to find XML file, {0}, exiting program.", filepath), true);
                                return false;
                            }

                        }
                        break;
                    }
                default :
                    {
                        return false;
                    }
            }
            
            // Reached only after one of the three known revisions has loaded its register map.
            return true;
        }
        /// <summary>
        /// Runs once when the form is first shown; in non-tool mode with an existing connection it
        /// loads a default configuration and opens a view without user input.
        /// </summary>
        private void MainWindows_Shown(object sender, EventArgs e)
        {
            //Automatically selects the population config for FaR
            if (m_connected && !m_tm.ToolMode)
            {
                //We're using ADPD
                String cfgfile = ConfigurationManager.AppSettings["ADPD-AUTOCONNECT_DCFG"];
                // The default file name is used when the ADPD-AUTOCONNECT_DCFG setting is absent.
                if (cfgfile == null)
                    cfgfile = "FarReachR1.dcfg";
                // The path is built from the executable's folder plus SampleCfgs, the same folder
                // InvokeLoadConfig accepts files from.
                string filepath = Path.GetDirectoryName(Application.ExecutablePath) + @"\SampleCfgs\" + cfgfile;
                // Load and apply follow the same order as InvokeLoadConfig, but the
                // RefreshViewControl call is left out here.
                if (m_cfgsupport.LoadDevCfg(filepath))
                {
                    m_cfgsupport.ApplyDevCfg();
                    applyConfigToolStripMenuItem.Enabled = true;

                    //Get config name
                    lblConfigFile.Text = Path.GetFileName(filepath);

                    //Set ToolTip
                    m_configPathToolTip.SetToolTip(this.lblConfigFile, filepath);

                    /*** LOAD THE INITIAL VIEW AT STARTUP ***/
                    ToolStripMenuItem items = new ToolStripMenuItem();
                    // A throwaway menu item carries the view name in Name, the same property
                    // AddToViewsList sets on each View menu item, so ViewSelectHandler can be
                    // reused for startup.
                    items.Name = "Off-Chip Gesture View";
                    ViewSelectHandler(items, new System.EventArgs());
                }
                else
                    MessageBox.Show("Unable to Load Configuration File", "File not found");
            }
        }
        /// <summary>
        /// If initialized, return true;
        /// </summary>
        public bool Initialized
        {
            // m_initalized is only set at the end of the constructor, after the bridge and view
            // menus are filled.
            get { return m_initalized; }
        }
        /// <summary>
        /// Clean up function before exiting
        /// </summary>
        public void CleanUp()
        {
            // Delegates cleanup to the views handler; the disconnect handler calls the same
            // method.
            m_views.CleanUp();
        }
        /// <summary>
        /// Add to Bridge list
        /// </summary>
        /// <param name="bridge_List"></param>
        /// <param name="ConnectType"></param>
        private void AddToASICBridgeList(List<string> bridge_List, List<string> ConnectType)
        {

            // A null list is logged and the method returns, leaving the bridge combo box and
            // Connect submenu empty.
            if (null == bridge_List)
            {
                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "asicbridgenames == null", false);
                return;
            }

            // Adds bridge items to bridge list combo box
            int i = 0;
            // Names are inserted in list order, so combo box index i matches bridge_List[i].
            foreach (string bridgename in bridge_List)
            {
                cmb_bridgelist.Items.Insert(i++, bridgename);
            }

            foreach (string ctype in ConnectType)
            {

                // Each connect type gets a menu item whose Name and Text are the label, all
                // handled by BridgeConnectHandler.
                ToolStripMenuItem items = new ToolStripMenuItem();
                items.Name = ctype;
                items.Text = ctype;
                items.Click += new EventHandler(this.BridgeConnectHandler);
                this.connectToolStripMenuItem.DropDownItems.Add(items);
             
            }
        
            // Needs at least one bridge name, since selecting index 0 of an empty combo box
            // throws.
            cmb_bridgelist.SelectedIndex = 0;
        }
        /// <summary>
        /// Add to Views List
        /// </summary>
        /// <returns></returns>
        private void AddToViewsList()
        {
            // Logs and returns when the views handler has no view names, leaving the View menu
            // without plugin entries.
            if (null == m_views.ViewModeNames)
            {
                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "m_views.ViewModeNames == null", false);
                return;
            }

            // Adds all views names into the View List Context Menu
            foreach (string viewname in m_views.ViewModeNames)
            {
                AddToViewsList(viewname);
            }
        }
        /// <summary>
        /// Add to Views List
        /// </summary>
        /// <param name="viewname"></param>
        private void AddToViewsList(string viewname)
        {
            // Only views the handler reports as available get a menu entry.
            if (m_views.IsViewAvailable(viewname))
            {
                ToolStripMenuItem items = new ToolStripMenuItem();
                // View entries start disabled; the disconnect handler disables them all again.
                items.Enabled = false;
                items.Name = viewname;
                items.Text = viewname;
                items.Click += new EventHandler(this.ViewSelectHandler);
                viewToolStripMenuItem.DropDownItems.Add(items);
            }
        }
        /// <summary>
        /// Add to View List
        /// </summary>
        /// <param name="registerviewlist"></param>
        private void AddToRegisterViewList(IList<string> registerviewlist)
        {
            if (null == registerviewlist)
            {
                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "registerviewlist == null", false);
                return;
            }

            // The combo box is cleared first, so repeated calls replace the list instead of adding
            // to it.
            this.comboRegisterView.Items.Clear();
            // Load all views
            foreach (string regmap in registerviewlist)
            {
                this.comboRegisterView.Items.Add(regmap);
            }

            // Set the first one as the default
            if (comboRegisterView.Items.Count > 0)
            {
                // The first map is only selected while the combo box is enabled. Setting
                // SelectedIndex raises SelectedIndexChanged, and an exception from the handler
                // that runs is caught and logged.
                if (comboRegisterView.Enabled)
                {
                    try
                    {
                        comboRegisterView.SelectedIndex = 0;
                    }
                    catch (Exception exe)
                    {
                        ExceptionPrint.PrintException(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, exe.Message, false);

                    }
                }
            }
        }

        /*
         *   GUI EVENT HANDLERS - Handles all the events from the form
         */
        #region GUIEventHandlers
        /// <summary>
        /// This event handler provides dynamically created tooltips for 
        /// every DataGridView cell when it is needed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgRegisters_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            char newLineChar = Environment.NewLine[0];
            // Column 0 shows the register description and every later column shows the parsed
            // register value; header cells, with RowIndex -1, get no tooltip.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                DataGridViewRow dgvr = dgRegisters.Rows[e.RowIndex];
                char[] delimiters = { ' ' };
                // The Name cell holds the name followed by a space and more text, so only the
                // first token is used; "OP_MODE (10)" becomes "OP_MODE".
                string[] row = dgvr.Cells["Name"].Value.ToString().Split(delimiters);
                e.ToolTipText = String.Format("{0}", m_rc.GetParsedRegister(row[0]));
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                DataGridViewRow dgvr = dgRegisters.Rows[e.RowIndex];
                char[] delimiters = { ' ' };
                string[] row = dgvr.Cells["Name"].Value.ToString().Split(delimiters);
                e.ToolTipText = String.Format("{0}", m_rc.GetRegisterDescription(row[0]));
            }
        }
        /// <summary>
        /// Selects the column that has entries on the field edit register view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboRegisterView_SelectedIndexChanged(object sender, EventArgs e)
        {
            string viewname = (string)comboRegisterView.SelectedItem;
            // Rebuilds the grid for the chosen register map, then shows the fields of row 0 in the
            // edit view.
            m_rc.UpdateRegisterView(viewname, true);
            UpdateFieldView(0);
        }
        /// <summary>
        /// Gets the selected item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgRegisters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The clicked row index is passed as it is; a header click gives -1.
            UpdateFieldView(e.RowIndex);
        }
        /// <summary>
        /// Handles Context Menu for Show Hex
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void menuShowHex_Click(object sender, EventArgs e)
        {
            // Right click menu to get Hex code

            // Unravel All SelecteD Rows
            // Note that this method will only work with single selection in the DataGridView
            foreach (DataGridViewRow row in dgRegisters.SelectedRows)
            {
                // For every row except OP_MODE (10), streaming is paused first; Play_clicked is
                // set back to true after Stop_RawData so the check after the refresh knows to
                // resume playback.
                if ((row.Cells[0].Value.ToString()) != "OP_MODE (10)")
                {
                    if (m2m_uarttransferclass.Play_clicked)
                    {
                        m2m_uarttransferclass.Stop_RawData();
                        m2m_uarttransferclass.Play_clicked = true;
                    }
                }

                // Toggles the row's display format between hex and decimal, then refreshes that
                // one row so the grid shows the new format.
                if (m_rc.isFormatHex(row.Index))
                    m_rc.setRegFormatDec(row.Index);
                else
                    m_rc.setRegFormatHex(row.Index);
                m_rc.DoBindingListRegisterRefresh(row.Index);

                // Playback resumes only on rows where it was paused, and only if Play_clicked is
                // still set.
                if ((row.Cells[0].Value.ToString()) != "OP_MODE (10)")
                {
                    if (m2m_uarttransferclass.Play_clicked)
                    {
                        m2m_uarttransferclass.play_rawdata();
                    }
                }
            }
        }
        /// <summary>
        /// Right Click Menu, Refresh Selected 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void menuRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Unravel All SelecteD Rows
            // Note that this method will only work with single selection in the DataGridView
            foreach (DataGridViewRow row in dgRegisters.SelectedRows)
            {
                // To Resolve Garbage Data readouts after attempt to edit with dgRegisters in running mode
                if ((row.Cells[0].Value.ToString()) != "OP_MODE (10)")
                {
                    // Same pause pattern as Show Hex: stop streaming, keep Play_clicked true,
                    // refresh, then resume.
                    if (m2m_uarttransferclass.Play_clicked)
                    {
                        m2m_uarttransferclass.Stop_RawData();
                        m2m_uarttransferclass.Play_clicked = true;
                    }
                }

                // Rereads one register into its row, then passes the register's first name token
                // to UpdateHighLevelView so the matching high-level controls follow the new value.
                m_rc.DoBindingListRegisterRefresh(row.Index);
                string name = row.Cells[0].Value.ToString();
                char[] delimiters = { ' ' };
                UpdateHighLevelView(name.Split(delimiters)[0]);

                if ((row.Cells[0].Value.ToString()) != "OP_MODE (10)")
                {
                    if (m2m_uarttransferclass.Play_clicked)
                    {
                        m2m_uarttransferclass.play_rawdata();
                    }
                }
            }

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Right Click Menu, Refresh All
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mnuRefreshAll_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Streaming is paused for the whole refresh, with no OP_MODE exception here.
            if (m2m_uarttransferclass.Play_clicked)
            {
                m2m_uarttransferclass.Stop_RawData();
                m2m_uarttransferclass.Play_clicked = true;
            }


            // Refreshes every register in the binding list, then the field edit view of each
            // selected row, then the open view control.
            m_rc.DoBindingListRefresh();

            foreach (DataGridViewRow row in dgRegisters.SelectedRows)
            {
                UpdateFieldView(row.Index);
            }

            RefreshViewControl();

            if (m2m_uarttransferclass.Play_clicked)
            {
                m2m_uarttransferclass.play_rawdata();
            }
            // OP_MODE is read again after playback resumes, as the last step.
            m_rc.I2CGetRegisterValue("OP_MODE", true);

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Update Register Values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {

            // Needs a selected register name; otherwise the error is logged with both values and
            // nothing is written.
            if ((null != m_rc) && (null != m_currentRegName))
            {
                // Writes the current register with a null value argument, then rereads the
                // selected rows, which also updates the high-level view once before the explicit
                // update call.
                m_rc.I2CSetRegisterValue(m_currentRegName, null);
                menuRefresh_Click(null, new System.EventArgs());
                UpdateHighLevelView(m_currentRegName);
            }
            else
                ExceptionPrint.PrintError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, String.Format("Err (1): {0} {1}", m_rc, m_currentRegName), false);
        }
        /// <summary>
        /// Check register value in edit view cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvRegEdit_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string header = dgvRegEdit.Columns[e.ColumnIndex].HeaderText;
            // Only the Value column is checked; edits to other columns pass through unchanged.
            if (!header.Equals("Value"))
            {
                return;
            }

            // Cancelling keeps the cell in edit mode until it holds something valid.
            if (String.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                e.Cancel = true;
                return;
            }

            string newval = e.FormattedValue.ToString();
            int num;
            // The value must parse as hex with no prefix: "1F" passes, "0x1F" fails, "FFFFFFFF"
            // parses as -1, and "100000000" overflows Int32 and is rejected.
            if (!Int32.TryParse(newval, System.Globalization.NumberStyles.HexNumber, null, out num))
            {
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Gets the cell data for editing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvRegEdit_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Returns at once when no register has been selected.
            if (null == m_currentRegName)
                return;

            string header = dgvRegEdit.Columns[e.ColumnIndex].HeaderText;

            char[] delimiters = { ' ' };
            string[] cellrow = dgvRegEdit.Rows[e.RowIndex].Cells[0].FormattedValue.ToString().Split(delimiters);
            string regvalue = dgvRegEdit.Rows[e.RowIndex].Cells[1].FormattedValue.ToString();
        }
        /// <summary>
        /// Disconnect USB communication
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null sender is ignored, and any non-null sender is cast to ToolStripMenuItem.
            if (null == sender)
                return;

            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            string adapter = item.Name;

            // to ensure that the play of raw fifo data is stopped before clicking disconnect
            if (m2m_uarttransferclass.Play_clicked)
            {
                // Streaming is stopped before disconnecting; unlike the refresh handlers,
                // Play_clicked is not set back to true, so playback does not resume afterwards.
                m2m_uarttransferclass.Stop_RawData();
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Views are closed, high-level controls reset and the UART keepalive thread stopped
            // before the bridge itself is disconnected.
            m_views.CleanUp();
            Reset_HighLevelControls();

            gb_highlevelview.Enabled = false;
            UART_IsAlive_ThreadStop();

                     // On success every connected-only control is cleared and disabled and the
                     // Connect item is re-enabled; on failure the error is shown and m_connected
                     // stays true.
                     if (m_rc.DisconnectBridge())
                     {
                         toolStripStatusLabelConnection.Text = "No Connection";
                         statusStrip1.Refresh();
                         dgRegisters.Rows.Clear();
                         dgRegisters.Refresh();
                         dgvRegEdit.Rows.Clear();
                         dgvRegEdit.Refresh();
                         lblFirmwareVersion.Text = "0";
                         dgRegisters.Enabled = false;
                         dgvRegEdit.Enabled = false;
                         connectToolStripMenuItem.Enabled = true;
                         disconnectToolStripMenuItem.Enabled = false;
                         viewToolStripMenuItem.DropDown.Enabled = true;
                         loadCfgToolStripMenuItem.Enabled = false;
                         saveCfgToolStripMenuItem.Enabled = false;
                         applyConfigToolStripMenuItem.Enabled = false;
                         tb_RegAddress.Text = "";
                         tb_RegValue.Text = "";
                         dumpToolStripMenuItem.Enabled = false;

                         // Every View menu entry is disabled again, matching how AddToViewsList
                         // creates them.
                         foreach (ToolStripItem item2 in viewToolStripMenuItem.DropDownItems)
                         {
                             item2.Enabled = false;
                         }
                         comboRegisterView.Enabled = false;
                         btnApply.Enabled = false;

                         //If register window is open, close it and resize the form
                         if (m_regEditViewOpen)
                         {
                             //Change back the size
                             this.Size = new Size(this.Width - deltaRegEditWidth, this.Height);
                             // The form width is reduced by deltaRegEditWidth only when the
                             // register edit panel was open, and the flag is cleared so it is not
                             // reduced twice.
                             m_regEditViewOpen = false;
                         }

                         lblConfigFile.Text = "None";
                         m_configPathToolTip.SetToolTip(this.lblConfigFile, this.lblConfigFile.Text);
                         m_connected = false;

                         //Clean up the UDP connection
                         m_udp.isconnected = false;
                         // The UDP side is told there is no connection and no view, so remote
                         // queries show the disconnected state.
                         this.m_udp.CurrentViewName = "No View";

                         //Update the auto connect flag
                         UDP_Connect = false;
                         this.gb_SingleRegisterControl.Enabled = false;
                         // Saved register values are cleared, as AutoDisConnect does, so nothing
                         // carries over into the next connection.
                         m_rc.m_registersSavedcfg.Clear();
                     }
                     else
                     {
                         ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Unable to disconnect", true);
                         m_connected = true;
                     }

                     // Restores the cursor whether or not the disconnect succeeded.
                     System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        #endregion
    }
}
