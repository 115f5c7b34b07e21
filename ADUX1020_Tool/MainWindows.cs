/*
 * Declares the main form's state, which joins with the designer-declared controls because both
 * parts make up one partial class. The fields cover the UART transfer objects, flags for
 * connection, plugin and config-file availability, a WMI watcher and scope, and cached copies of
 * the high-level settings, mostly in A and B pairs like the slot A and slot B control groups. It
 * also holds worker-thread handles and a save dialog.
 */
using System.Windows.Forms;
using System.Threading;

//CS4014 is disabled because it indirectly affects the GUI.
#pragma warning disable 4014
#pragma warning disable 0162

using System.ComponentModel.Design.Serialization;
using System.Management;





using Telritix.NetworkTransferClass;


namespace ADUX1020_Tool
{
    public partial class MainWindows : Form
    {
        #region Variables

        #region "Constants"

        private const int deltaRegEditWidth = 232;

        #endregion

        #region "Controls and GUI-specific variables"
        UARTTransferClass uarttransferclass;
        M2M_UARTTransferClass m2m_uarttransferclass;

        private bool IsViewPluginAvailable = false;
        private bool IsConfigFileAvailable = false;
        private string m_currentRegName;
        private bool m_regEditViewOpen = false;
        private bool is_MainFormClosed = false;
        
        private string m_currentView;
        private bool m_initalized = false;
        private ToolStripMenuItem mnuShowHex;
        #endregion

        #region "Auto Update state variables"
        /// <summary>
        /// ManagementEventWatcher delivers WMI events raised in a ManagementScope, which names the
        /// WMI namespace to connect to.
        /// </summary>
        private ManagementEventWatcher watcherRemove;
        private ManagementScope scope;

        private bool m_connected = false;
        public string m_connectedBridgeName = string.Empty;
        private int chipid;
        private int Samp_Frequency;
        private int dec_rate;
        /// <summary>
        /// The A/B suffix pairs each value with the matching slot group of controls, such as
        /// cmb_LedSelect_A and cmb_LedSelect_B.
        /// </summary>
        private int Led_selectA;
        private int Led_selectB;
        private int Led_statusA;
        private int Led_statusB;
        private int Pulse_PeriodA;
        private int Pulse_PeriodB;
        private int AFE_WidthA;
        private int AFE_WidthB;
        private int AFE_OffsetA;
        private int AFE_OffsetB;
        /// <summary>
        /// Decimal matches the type of NumericUpDown.Value, so the fine-offset controls' values fit
        /// here without conversion.
        /// </summary>
        private decimal AFE_FineOffsetA;
        private decimal AFE_FineOffsetB;
        private int Pulse_WidthA;
        private int Pulse_WidthB;
        private int Pulse_OffsetA;
        private int Pulse_OffsetB;
        /// <summary>
        /// Indexes 1 to 3 line up with the three LED groups (trb_led1 to trb_led3, cmb_ledcoarse1
        /// to cmb_ledcoarse3).
        /// </summary>
        private int Ledcurrent1_index;
        private int Ledcurrent2_index;
        private int Ledcurrent3_index;
        private int LedPercent1_index;
        private int LedPercent2_index;
        private int LedPercent3_index;
        private int Track_Led1;
        private int Track_Led2;
        private int Track_Led3;
        private int TIA_selectedGain_A;
        private int TIA_selectedGain_B;
        private string slotmode_selected_A;
        private string slotmode_selected_B;
        private bool is_ChangingIndex;
        private bool UDP_Connect;
        private bool is_interavgUpdated;

        Thread UART_IsAlive_ThreadInstance;
        #endregion

        #region "Save Config State variables"

        private SaveFileDialog saveFileDialog1;

        #endregion

        #region "Apply Button Click Variables"
        private string editValue;
        private bool opmode_cfg_flag = false;
        #endregion

        private int value;

        #region "KeyPress Handling Variables"
        private bool sampfrequency_keypress = false;

        #endregion
        private bool is_KeyPressed = false;
        #endregion

        #region Thread Run

        protected Thread m_workerThread;
        /// <summary>
        /// A Thread is constructed from a ThreadStart delegate, which is the type held here.
        /// </summary>
        private ThreadStart m_threadDelegate;

        #endregion

        #region Proximity Mode

        private bool Proximity_Mode;

        #endregion



        private bool samplemode_change = false;


        #region "Controls"

        /// <summary>
        /// These controls sit in this part, not the designer part; both parts form one class, so a
        /// name declared in both would fail to compile.
        /// </summary>
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView dgRegisters;
        private System.Windows.Forms.Button btn_toggleRegView;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;

        #endregion
    }
}
