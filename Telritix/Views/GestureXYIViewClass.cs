/*
 * Builds the MEF-exported graph view that shows sensor channel data as a time plot and as a
 * frequency spectrum using ZedGraph panes. The constructor creates the designer controls first,
 * then reads FFT size, FFT rate, sample averaging and time-graph length from the application
 * settings and copies two of them into numeric controls. The IViewsInterface members return the
 * view type, the name and the closing delegate and view handler that the host assigns. Two private
 * initializers set up the titles, fonts and axes of the time pane and the spectrum pane, and the
 * time pane adds its extra Y axes only once.
 */
using System.Configuration;
using System;
using System.Collections.Generic;

using ZedGraph;
using Telritix.ADUX1020Driver;
using Telritix.CfgSupport;
using Telritix.Generic;
using Telritix.NetworkDataTransfer;
using Telritix.NetworkTransferClass;
using Telritix.ViewsImporter;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.IO;

namespace Telritix.Views
{
    /// <summary>
    ///  GUI view for displaying sensor measurements in a graphical mode (2D)
    /// </summary>
    [Export(typeof(IViewsInterface))]
    public partial class GestureXYIViewClass : TemplateViewClass, IViewsInterface
    {
        private const bool m_exclusive = false;
        private const double m_xyRangeDefault = 0.2;

        /// <summary>
        /// FrameUpdateRate in msecs
        /// </summary>
        private const int m_FrameUpdateRate = 100;

        /// <summary>
        /// Holds whatever the host assigns through ClosingDelegate; it stays null until that setter
        /// runs.
        /// </summary>
        private ClosingView m_closingDelegate = null;
        /// <summary>
        /// Set and read only through the ViewHandler property; null until the host assigns it.
        /// </summary>
        private ViewsMEFHandler m_views = null;
        private bool m_finalDestroy = false;
        //.  Y2axis is just used to select between the Scale 1
        //and the multiple scale option of zedgraph (use of yaxislist)

        /// <summary>
        /// This decimation factor is used to update the software decimation for
        /// smoothend view
        /// </summary>
        private int SWDecimationVal = 1;
        private const double offset = 1.5;
        private bool is_cleargraphpressed = false;
        /// <summary>
        /// Becomes true the first time timeslotA_Pane_initialize adds the Slot A and Slot B axes,
        /// so later calls do not append a second pair to YAxisList.
        /// </summary>
        private bool y2axis = false;
        private int timeX1X2Y1Y2 = 0;
        /// <summary>
        /// Public and returned as is by GetName, so any code that writes this field changes the
        /// name the view reports.
        /// </summary>
        public string m_viewName = "Graph View";
        private int modeAB = 0;
        private string OldCutofffreq1;
        private string OldCutofffreq2;

        private string PrevFFTcount;
        private string Prevxaxiscount;
        private string PrevSDMeantime;

        private string SelectedFFTScaleType;

        /// <summary>
        /// Reads the same UARTTransferClass.Instance property as m_uartclass further down.
        /// </summary>
        private UARTTransferClass uarttransferclass = UARTTransferClass.Instance;

        #region Enum APPLY_BUTTON
        /// <summary>
        /// enum to indicate the apply button sender for X1X2Y1Y2/XY Graph
        /// </summary>
        public enum APPLY_BUTTON
        {
            BTN_XY = 0,
            /// <summary>
            /// Takes the value 1 implicitly, and BTN_NONE follows as 2.
            /// </summary>
            BTN_X1X2Y1Y2,
            BTN_NONE
        }
        /// <summary>
        /// Holds BTN_XY until assigned, because an enum field starts at zero and BTN_XY is declared
        /// as 0.
        /// </summary>
        public APPLY_BUTTON m_applybutton;
        #endregion

        private TabControl tabXYIGraphControl;
        /// <summary>
        /// Twelve per-channel time lines plus the two sum lines that follow.
        /// </summary>
        private LineItem x1Line;
        private LineItem x2Line;
        private LineItem y1Line;
        private LineItem y2Line;
        private LineItem x3Line;
        private LineItem x4Line;
        private LineItem y3Line;
        private LineItem y4Line;
        private LineItem x5Line;
        private LineItem x6Line;
        private LineItem y5Line;
        private LineItem y6Line;
        private LineItem SumLine_A;
        private LineItem SumLine_B;
        /// <summary>
        /// Ten spectrum lines, four channels and one sum for each of slot A and slot B, matching
        /// the ten FFT point lists and the ten FFT_List buffers below.
        /// </summary>
        private LineItem FFT_LineA_Ch1;
        private LineItem FFT_LineA_Ch2;
        private LineItem FFT_LineA_Ch3;
        private LineItem FFT_LineA_Ch4;
        private LineItem FFT_Line_SumA;
        private LineItem FFT_LineB_Ch1;
        private LineItem FFT_LineB_Ch2;
        private LineItem FFT_LineB_Ch3;
        private LineItem FFT_LineB_Ch4;
        private LineItem FFT_Line_SumB;
        private int X1X2Y1Y2RollingBufferSize;
        /// <summary>
        /// Declared volatile so a write made on another thread is seen by the next read without a
        /// lock.
        /// </summary>
        public volatile bool SlotgbUpdated;
        public volatile bool SlotfrUpdated;
        private GraphPane DataXYPaneA;
        private GraphPane DataXYPaneB;
        private GraphPane FFT_Pane;
        private ToolTip toolTip1;
        private int bufferCapacity;
        public int ledcurrValIndex_1;
        public int ledcurrValIndex_2;
        public int ledcurrValIndex_3;
        private TabPage tabTimeView;
        private TabPage tabFrequencyView;
        private ZedGraphControl zedgraphDataXY_timeGraph_slotA;
        private ZedGraphControl zedgraphDataXY_freqGraph;
        private CheckBox cbX1X2Y1Y2;
        private CheckBox UDPTransferEnabled;
        private GroupBox gb_SlotA;
        private CheckBox cb_ch1slotA;
        private CheckBox cb_ch2slotA;
        private CheckBox cb_ch3slotA;
        private CheckBox cb_ch4slotA;
        private GroupBox gb_SlotB;
        private CheckBox cb_ch3slotB;
        private CheckBox cb_ch4slotB;
        private CheckBox cb_ch2slotB;
        private CheckBox cb_ch1slotB;
        private CheckBox cbPlayFile;
        private CheckBox cbSaveRawData;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private CheckBox X1X2Y1Y2AutoScaleEnable;
        private ComboBox cmb_ChannelSelect;
        private int SAVE_SAMPLECOUNT;
        public double SAMPLING_FREQUENCY;
        private double[] wnd_data;
        /// <summary>
        /// Set in the constructor from the NPOINT_FFT setting and also shown in num_FFTSamples.
        /// </summary>
        private int SAMPLECOUNT;
        private string WindType;
        /// <summary>
        /// Set in the constructor from the RATE_FFT setting.
        /// </summary>
        private int RATE_FFT;
        private ComboBox cmb_ScaleType;
        private System.Windows.Forms.Label label5;
        private NumericUpDown num_timegraphCount;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private NumericUpDown num_FFTSamples;
        private CheckBox cb_sumslotB;
        public GroupBox gbSDAvgSlotA;
        private FileSystemWatcher fileSystemWatcher1;
        private double[] positiveFreq;
        private NumericUpDown NUDMaxVal;
        private NumericUpDown NUDMinVal;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox3;
        private Panel panel2;
        private Panel panel3;
        private decimal PreviousMaxScale;
        private CheckBox cb_BPF;
        private CheckBox cbMedFil;
        private System.Windows.Forms.Label LowerCutOffFreq;
        private TextBox tb_LowerCutOffFreq;
        private System.Windows.Forms.Label lb_MedianRank;
        private ComboBox cb_medRank;
        private GroupBox gb_MedianFilter;
        private GroupBox gb_HPF;
        private System.Windows.Forms.Label UpperCutOffFreq;
        private TextBox tb_HigherCutOffFreq;
        private GroupBox Scale;
        private ComboBox cmb_AxisType;
        public ComboBox cmb_modeselect;
        private System.Windows.Forms.Label lbl_modeselect;
        private GroupBox gb_Comment;
        private Button btn_CommentWrite;
        private TextBox tb_comment;
        private TableLayoutPanel tbl_Zedgraph;
        private GroupBox gb_Nulling;
        private GroupBox gb_NullingControl;
        private RadioButton rb_Auto;
        private RadioButton rb_Manual;
        private GroupBox gb_Offset;
        private TableLayoutPanel BackNullLayout;
        private GroupBox gb_NullSwitch;
        private RadioButton rb_ClearNull;
        private RadioButton rb_SetNull;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel BackNullControlLayout;
        private TableLayoutPanel tableLayoutPanel6;
        private NumericUpDown num_SlotACh1;
        private NumericUpDown num_SlotACh2;
        private NumericUpDown num_SlotACh3;
        private NumericUpDown num_SlotACh4;
        private NumericUpDown num_SlotBCh1;
        private NumericUpDown num_SlotBCh2;
        private NumericUpDown num_SlotBCh3;
        private NumericUpDown num_SlotBCh4;
        private TableLayoutPanel SlotALayoout;
        private CheckBox cb_sumslotA;
        private TableLayoutPanel SlotBlayout;
        private TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label lb_SDMeanThreshold;
        private NumericUpDown num_SDMeanTh;
        private TableLayoutPanel tableLayoutPanel11;
        private GroupBox gb_slotA_Avg;
        private TableLayoutPanel SlotAAvglayout;
        private CheckBox cb_AvgA1;
        private GroupBox gb_slotA_Stdev;
        private TableLayoutPanel tableLayoutPanel13;
        private CheckBox cb_SDsum_A;
        private CheckBox cb_SDA1;
        private CheckBox cb_SDA2;
        private CheckBox cb_SDA3;
        private CheckBox cb_SDA4;
        private CheckBox cb_AvgA2;
        private CheckBox cb_AvgA3;
        private CheckBox cb_AvgA4;
        private CheckBox cb_AvgSumA;
        public GroupBox gbSDAvgSlotB;
        private TableLayoutPanel SlotBAvglayout;
        private GroupBox gb_slotB_Stdev;
        private TableLayoutPanel tableLayoutPanel14;
        private CheckBox cb_SDsum_B;
        private CheckBox cb_SDB1;
        private CheckBox cb_SDB2;
        private CheckBox cb_SDB3;
        private CheckBox cb_SDB4;
        private GroupBox gb_slotB_Avg;
        private TableLayoutPanel tableLayoutPanel15;
        private CheckBox cb_AvgB1;
        private CheckBox cb_AvgB2;
        private CheckBox cb_AvgB3;
        private CheckBox cb_AvgB4;
        private CheckBox cb_AvgSumB;
        private CheckBox cb_ScaleFactor;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel16;
        private GroupBox gb_fftsamples;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel17;
        private TableLayoutPanel tableLayoutPanel18;
        private GroupBox gb_frslotA;
        private TableLayoutPanel tableLayoutPanel20;
        private CheckBox cb_fr1slotA;
        private CheckBox cb_fr2slotA;
        private CheckBox cb_fr3slotA;
        private CheckBox cb_fr4slotA;
        private GroupBox gb_frslotB;
        private CheckBox cb_fr1_slotB;
        private CheckBox cb_fr2slotB;
        private CheckBox cb_fr3slotB;
        private CheckBox cb_fr4slotB;
        private TableLayoutPanel tableLayoutPanel19;
        private TableLayoutPanel tableLayoutPanel21;
        private GroupBox gb_windowing;
        private TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label lb_window;
        private ComboBox cmb_window;
        private bool m_GraphViewCreated;
        private int prevSlotmodeA_selectedindex;
        private int prevSlotmodeB_selectedindex;
        private StreamWriter SaveRawDataBuffer;
        private int m_XYRefreshCnt;
        private int m_X1X2Y1Y2RefreshCnt;
        private bool plotXY;
        private IPointListEdit pFFTListA_Ch1;
        private IPointListEdit pFFTListA_Ch2;
        private IPointListEdit pFFTListA_Ch3;
        private IPointListEdit pFFTListA_Ch4;
        private IPointListEdit pFFTList_SumA;
        private IPointListEdit pFFTListB_Ch1;
        private IPointListEdit pFFTListB_Ch2;
        private IPointListEdit pFFTListB_Ch3;
        private IPointListEdit pFFTListB_Ch4;
        private IPointListEdit pFFTList_SumB;
        private double SUM;
        private double SUM_SlotA;
        private double SUM_SlotB;
        private double[] IIRCoeffA;
        private double Scalfac;
        private TextObj text;
        private double Effective_SF;
        public bool SlotA_SD_Mean_Updated;
        public bool SlotB_SD_Mean_Updated;
        private int invalidlines;
        private bool collectRawData;
        private string currentRawfilePath;
        private int XAxisScale;
        private bool exporttoclipboard;

        /// <summary>
        /// Both count lists hold the same ten values, from 25 up to 100000.
        /// </summary>
        private int[] Graphxy_CountList = new int[] { 25, 50, 100, 200, 300, 400, 500, 1000, 10000, 100000 };
        private int[] GraphIt_CountList = new int[] { 25, 50, 100, 200, 300, 400, 500, 1000, 10000, 100000 };
        /// <summary>
        /// The foreground and background color lists each hold nine names.
        /// </summary>
        private string[] Graph_ColorList = new string[] { "Black", "Blue", "Green", "Magenta", "Pink", "Orange", "Red", "Tomato", "Violet" };
        private string[] Graph_BgColorList = new string[] { "Aqua", "LightGray", "LightCoral", "LightSeaGreen", "LightSkyBlue", "LightSlateGray", "LightSteelBlue", "LightYellow", "Olive" };
        /// <summary>
        /// GraphNames and YAxisNames are index-aligned, four entries each. For example, index 1
        /// pairs "X Ratio" with "X Value".
        /// </summary>
        private string[] GraphNames = new string[] { "Intensity", "X Ratio", "Y Ratio", "dI/dt" };
        private string[] YAxisNames = new string[] { "I Value", "X Value", "Y Value", "dI Value" };
        private string[] GraphModes = new string[] { "Basic", "Advanced" };
        /// <summary>
        /// The constructor fills this with 0 through 255.
        /// </summary>
        private List<int> minLengthValues = new List<int>();
        /// <summary>
        /// The constructor fills this with 0 through 8, nine values in all.
        /// </summary>
        private List<int> cb16Values1 = new List<int>();
        private readonly ADUX1020DriverClass DriverClass = ADUX1020DriverClass.Instance;
        public readonly ADUX1022DriverClass SlotModeDriver = ADUX1022DriverClass.Instance;
        private readonly UDPTransferClass m_udp = UDPTransferClass.Instance;
        private readonly UARTTransferClass m_uartclass = UARTTransferClass.Instance;
        private OptionsWindowClass m_opt = OptionsWindowClass.Instance;
        /// <summary>
        /// The constructor fills both 64-value lists with 0 through 63 and both 256-value lists
        /// with 0 through 255.
        /// </summary>
        private List<int> cb64Values1 = new List<int>();
        private List<int> cb64Values2 = new List<int>();
        private List<int> cb256Values1 = new List<int>();
        private List<int> cb256Values2 = new List<int>();
        private Queue<int> dIBuffer = new Queue<int>();
        private List<double> listX1_A = new List<double>();
        private List<double> listX2_A = new List<double>();
        private List<double> listY1_A = new List<double>();
        private List<double> listY2_A = new List<double>();
        private List<double> listX1_B = new List<double>();
        private List<double> listX2_B = new List<double>();
        private List<double> listY1_B = new List<double>();
        private List<double> listY2_B = new List<double>();
        /// <summary>
        /// Creating the array gives eight slots that each hold null, so a list has to be assigned
        /// to a slot before that slot is used.
        /// </summary>
        private List<double>[] DataWindow = new List<double>[8];
        private int MEDIAN_FILTER_RANK = 4;
        /// <summary>
        /// The constructor replaces this default of 10 with the SAMPLE_AVERAGE setting.
        /// </summary>
        private int SAMPLE_AVERAGE = 10;
        private readonly DevCfgClass m_cfgsupport = DevCfgClass.Instance;
        private BindingSource BSSLOTLIST = new BindingSource();
        /// <summary>
        /// Channel labels for each slot. SLOTAB is SLOTA followed by SLOTB, and the SUM, SAMPLE and
        /// BACKGROUND arrays combine the same way.
        /// </summary>
        private string[] SLOTA = new string[] { "SLOTA - CH 1", "SLOTA - CH 2", "SLOTA - CH 3", "SLOTA - CH 4" };
        private string[] SLOTB = new string[] { "SLOTB - CH 1", "SLOTB - CH 2", "SLOTB - CH 3", "SLOTB - CH 4" };
        private string[] SLOTAB = new string[] { "SLOTA - CH 1", "SLOTA - CH 2", "SLOTA - CH 3", "SLOTA - CH 4", "SLOTB - CH 1", "SLOTB - CH 2", "SLOTB - CH 3", "SLOTB - CH 4" };
        private string[] SUMSLOTA = new string[] { "SLOTA - SUM" };
        private string[] SUMSLOTB = new string[] { "SLOTB - SUM" };
        private string[] SUMSLOTAB = new string[] { "SLOTA - SUM", "SLOTB - SUM" };
        private string[] DISLOTA = new string[] { "SLOTA - SAMPLE" };
        private string[] DISLOTB = new string[] { "SLOTB - SAMPLE" };
        private string[] DISLOTAB = new string[] { "SLOTA - SAMPLE", "SLOTB - SAMPLE" };
        private string[] DIBSLOTA = new string[] { "SLOTA - SAMPLE", "SLOTA - BACKGROUND" };
        private string[] DIBSLOTB = new string[] { "SLOTB - SAMPLE", "SLOTB - BACKGROUND" };
        private string[] DIBSLOTAB = new string[] { "SLOTA - SAMPLE", "SLOTA - BACKGROUND", "SLOTB - SAMPLE", "SLOTB - BACKGROUND" };
        private string[] PROXIMITY = new string[] { "INTENSITY" };
        private List<double> FFT_ListA_Ch1 = new List<double>();
        private List<double> FFT_ListA_Ch2 = new List<double>();
        private List<double> FFT_ListA_Ch3 = new List<double>();
        private List<double> FFT_ListA_Ch4 = new List<double>();
        private List<double> FFT_ListB_Ch1 = new List<double>();
        private List<double> FFT_ListB_Ch2 = new List<double>();
        private List<double> FFT_ListB_Ch3 = new List<double>();
        private List<double> FFT_ListB_Ch4 = new List<double>();
        private List<double> FFT_ListA_Sum = new List<double>();
        private List<double> FFT_ListB_Sum = new List<double>();
        /// <summary>
        /// Private object that serves only as a lock target, so no outside code can take the same
        /// lock.
        /// </summary>
        private object m_lock = new object();
        /// <summary>
        /// Keep the raw setting strings that the constructor reads before converting them.
        /// </summary>
        private string strRATE_FFT = "";
        private string strSampleAverage = "";
        private string strSAMPLECOUNT = "";
        private string strTIMEGRAPH_COUNT = "";
        private bool savedata_initial = true;
        private System.Diagnostics.Stopwatch m_sw = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Both scale factors start at 1.
        /// </summary>
        private double ScaleFactDinA = 1d;
        private double ScaleFactDinB = 1d;
        private double[] IIRCoeffB = new double[9];
        private double[] IIRInitialState = new double[8];
        private PointPairList LineMaxList = new PointPairList();
        private LineItem LineMax = new LineItem("LineMax");
        /// <summary>
        /// Each array starts as 1000 zeros.
        /// </summary>
        private double[] FFT_3hz = new double[1000];
        private double[] FFT_10hz = new double[1000];
        private double[] FFT_20hz = new double[1000];
        private int cnt = 1;
        private bool update = true;
        /// <summary>
        /// Starts as the time tab's label.
        /// </summary>
        private string m_CurrentTabName = "Time View";
        private int YAxisScale = 1;
        private string datatoexport = "";

        /// <summary>
        /// Shared instance of this view
        /// </summary>
        public static GestureXYIViewClass Instance
        {
            // Returns the static m_instance field and does not create an instance.
            get { return m_instance; }
        }

        #region Initialization
        /// <summary>
        /// Constructor for this class
        /// </summary>
        public GestureXYIViewClass()
        {
            // Must run before the settings are read, because the lines below assign
            // num_FFTSamples.Value and num_timegraphCount.Value, and those controls are null until
            // it creates them.
            InitializeComponent();

            m_AllowCalibration = true;
            // A missing key gives null, which Convert.ToInt32 turns into 0. A non-numeric value
            // throws FormatException and stops construction.
            strSAMPLECOUNT = ConfigurationManager.AppSettings["NPOINT_FFT"];
            SAMPLECOUNT = Convert.ToInt32(strSAMPLECOUNT);
            // NumericUpDown throws ArgumentOutOfRangeException if this value lies outside the
            // control's Minimum and Maximum, so a missing NPOINT_FFT key, which gives 0, fails
            // here unless 0 is allowed.
            num_FFTSamples.Value = SAMPLECOUNT;
            strRATE_FFT = ConfigurationManager.AppSettings["RATE_FFT"];
            RATE_FFT = Convert.ToInt32(strRATE_FFT);
            // Overrides the field default of 10. A missing key leaves SAMPLE_AVERAGE at 0.
            strSampleAverage = ConfigurationManager.AppSettings["SAMPLE_AVERAGE"];
            SAMPLE_AVERAGE = Convert.ToInt32(strSampleAverage);
            strTIMEGRAPH_COUNT = ConfigurationManager.AppSettings["TIMEGRAPH_COUNT"];
            // Only the control gets this converted value. The raw string stays in
            // strTIMEGRAPH_COUNT, and the same range rule as num_FFTSamples applies.
            num_timegraphCount.Value = Convert.ToInt32(strTIMEGRAPH_COUNT);

            // The fill loops append to the lists, so each constructor run starts from the empty
            // lists created by the field initializers.
            for (int count = 0; count < 256; count++)
            {
                minLengthValues.Add(count);
            }

            // Runs nine times and adds the values 0 through 8.
            for (int count = 0; count < 9; count++)
            {
                cb16Values1.Add(count);
            }

            for (int count = 0; count < 256; count++)
            {
                cb256Values1.Add(count);
            }

            for (int count = 0; count < 256; count++)
            {
                cb256Values2.Add(count);
            }

            for (int count = 0; count < 64; count++)
            {
                cb64Values1.Add(count);
            }

            for (int count = 0; count < 64; count++)
            {
                cb64Values2.Add(count);
            }
        }
        #endregion

        #region IViewsInterface
        /// <summary>
        /// This function is to indicate the view type when this view is selected
        /// </summary>
        public ViewType GetViewType
        {
            get
            {
                // Scrollable view is a kind of View type that does not need new block every time when receiving the samples
                return ViewType.SCROLLABLE_VIEW;
            }
        }
        /// <summary>
        /// This property will operate the closing delegate
        /// </summary>
        public Telritix.ViewsImporter.ClosingView ClosingDelegate
        {
            get { return m_closingDelegate; }
            set { m_closingDelegate = value; }
        }
        /// <summary>
        /// This properity will handle the view
        /// </summary>
        public ViewsMEFHandler ViewHandler
        {
            get { return m_views; }
            set { m_views = value; }
        }
        /// <summary>
        /// Property to return the name of this view
        /// </summary>
        public string GetName
        {
            // Returns the public m_viewName field directly, with "Graph View" as its initial
            // value.
            get { return m_viewName; }
        }
        /// <summary>
        /// function to initialize the pane to display
        /// timedomain dataslotA.
        /// </summary>
        private void timeslotA_Pane_initialize()
        {
            // Keeps a reference to the control's own pane, so every setting below changes what
            // that control draws.
            this.DataXYPaneA = this.zedgraphDataXY_timeGraph_slotA.GraphPane;
            DataXYPaneA.Title.Text = "Raw Data Channels";
            DataXYPaneA.XAxis.Type = AxisType.Linear;
            DataXYPaneA.XAxis.Title.Text = "Sample (Index)";
            DataXYPaneA.XAxis.Title.FontSpec.Size = 15;
            DataXYPaneA.YAxis.Title.FontSpec.Size = 15;
            DataXYPaneA.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            DataXYPaneA.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            DataXYPaneA.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
            DataXYPaneA.XAxis.Scale.FontSpec.Size = 15;
            DataXYPaneA.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.Black;
            DataXYPaneA.XAxis.Scale.FontSpec.IsBold = true;
            // Keeps the font sizes set above fixed instead of letting ZedGraph scale them with the
            // pane size.
            DataXYPaneA.IsFontsScaled = false;
            DataXYPaneA.YAxis.Title.Text = "Slot A LSB's";
            // The guard is the y2axis field, not the pane's axis count, so a second call skips
            // this block and goes on to restyle the existing axes.
            if (true != y2axis)
            {
                // Hides the default axis at YAxisList index 0 and appends two more. The list grows
                // from one axis to three, with Slot A at index 1 and Slot B at index 2.
                DataXYPaneA.YAxis.IsVisible = false;
                DataXYPaneA.AddYAxis("Slot A LSB's");
                DataXYPaneA.AddYAxis("Slot B LSB's");
                y2axis = true;
            }

            // Indices 1 and 2 refer to the two axes added in the block above.
            DataXYPaneA.YAxisList[1].Scale.FontSpec.Size = 15;
            DataXYPaneA.YAxisList[2].Scale.FontSpec.Size = 15;
            DataXYPaneA.YAxisList[1].Scale.FontSpec.IsBold = true;
            DataXYPaneA.YAxisList[2].Scale.FontSpec.IsBold = true;

            // Slot A's axis uses black and Slot B's uses dark blue, for both the title and the
            // scale labels, so each curve can be matched to its axis.
            DataXYPaneA.YAxisList[1].Title.FontSpec.FontColor = System.Drawing.Color.Black;
            DataXYPaneA.YAxisList[2].Title.FontSpec.FontColor = System.Drawing.Color.DarkBlue;
            DataXYPaneA.YAxisList[1].Scale.FontSpec.FontColor = System.Drawing.Color.Black;
            DataXYPaneA.YAxisList[2].Scale.FontSpec.FontColor = System.Drawing.Color.DarkBlue;
        }

        /// <summary>
        /// function to initialize the pane to display
        /// fft.
        /// </summary>
        private void FFT_Pane_initialize()
        {
            // Like the time pane, this works on the spectrum control's own pane rather than on a
            // copy.
            this.FFT_Pane = zedgraphDataXY_freqGraph.GraphPane;
            FFT_Pane.Title.Text = "Spectrum";
            FFT_Pane.Title.FontSpec.FontColor = System.Drawing.Color.SteelBlue;
            FFT_Pane.Title.FontSpec.Size = 18;
            FFT_Pane.XAxis.Title.Text = "Frequency (Hz)";

            // Stops ZedGraph from adding a power-of-ten magnitude note to the frequency axis
            // title.
            FFT_Pane.XAxis.Title.IsOmitMag = true;
            FFT_Pane.XAxis.Title.FontSpec.Size = 15;
            FFT_Pane.YAxis.Title.FontSpec.Size = 15;
            FFT_Pane.XAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            FFT_Pane.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.CadetBlue;
            FFT_Pane.XAxis.Scale.FontSpec.Size = 15;
            FFT_Pane.YAxis.Scale.FontSpec.Size = 15;
            FFT_Pane.XAxis.Scale.FontSpec.IsBold = true;
            FFT_Pane.YAxis.Scale.FontSpec.IsBold = true;
            // Fixes the font sizes set above so they do not grow or shrink with the spectrum
            // control.
            FFT_Pane.IsFontsScaled = false;
            FFT_Pane.XAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkMagenta;
            FFT_Pane.YAxis.Scale.FontSpec.FontColor = System.Drawing.Color.DarkViolet;
            FFT_Pane.YAxis.Title.Text = "Amplitude";
        }
        #endregion
    }
}
