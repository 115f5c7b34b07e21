namespace Telritix.Views
{
    using System.Windows.Forms;
    using ZedGraph;
    public partial class GestureXYIViewClass : TemplateViewClass, IViewsInterface
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabXYIGraphControl = new System.Windows.Forms.TabControl();
            this.tabTimeView = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbSDAvgSlotB = new System.Windows.Forms.GroupBox();
            this.SlotBAvglayout = new System.Windows.Forms.TableLayoutPanel();
            this.gb_slotB_Stdev = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_SDsum_B = new System.Windows.Forms.CheckBox();
            this.cb_SDB1 = new System.Windows.Forms.CheckBox();
            this.cb_SDB2 = new System.Windows.Forms.CheckBox();
            this.cb_SDB3 = new System.Windows.Forms.CheckBox();
            this.cb_SDB4 = new System.Windows.Forms.CheckBox();
            this.gb_slotB_Avg = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_AvgB1 = new System.Windows.Forms.CheckBox();
            this.cb_AvgB2 = new System.Windows.Forms.CheckBox();
            this.cb_AvgB3 = new System.Windows.Forms.CheckBox();
            this.cb_AvgB4 = new System.Windows.Forms.CheckBox();
            this.cb_AvgSumB = new System.Windows.Forms.CheckBox();
            this.gb_SlotB = new System.Windows.Forms.GroupBox();
            this.SlotBlayout = new System.Windows.Forms.TableLayoutPanel();
            this.cb_sumslotB = new System.Windows.Forms.CheckBox();
            this.cb_ch1slotB = new System.Windows.Forms.CheckBox();
            this.cb_ch2slotB = new System.Windows.Forms.CheckBox();
            this.cb_ch3slotB = new System.Windows.Forms.CheckBox();
            this.cb_ch4slotB = new System.Windows.Forms.CheckBox();
            this.gb_SlotA = new System.Windows.Forms.GroupBox();
            this.SlotALayoout = new System.Windows.Forms.TableLayoutPanel();
            this.cb_sumslotA = new System.Windows.Forms.CheckBox();
            this.cb_ch1slotA = new System.Windows.Forms.CheckBox();
            this.cb_ch2slotA = new System.Windows.Forms.CheckBox();
            this.cb_ch3slotA = new System.Windows.Forms.CheckBox();
            this.cb_ch4slotA = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.NUDMaxVal = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_ScaleFactor = new System.Windows.Forms.CheckBox();
            this.X1X2Y1Y2AutoScaleEnable = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.NUDMinVal = new System.Windows.Forms.NumericUpDown();
            this.gbSDAvgSlotA = new System.Windows.Forms.GroupBox();
            this.SlotAAvglayout = new System.Windows.Forms.TableLayoutPanel();
            this.gb_slotA_Stdev = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_SDsum_A = new System.Windows.Forms.CheckBox();
            this.cb_SDA1 = new System.Windows.Forms.CheckBox();
            this.cb_SDA2 = new System.Windows.Forms.CheckBox();
            this.cb_SDA3 = new System.Windows.Forms.CheckBox();
            this.cb_SDA4 = new System.Windows.Forms.CheckBox();
            this.gb_slotA_Avg = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_AvgA1 = new System.Windows.Forms.CheckBox();
            this.cb_AvgA2 = new System.Windows.Forms.CheckBox();
            this.cb_AvgA3 = new System.Windows.Forms.CheckBox();
            this.cb_AvgA4 = new System.Windows.Forms.CheckBox();
            this.cb_AvgSumA = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lb_SDMeanThreshold = new System.Windows.Forms.Label();
            this.num_SDMeanTh = new System.Windows.Forms.NumericUpDown();
            this.gb_Comment = new System.Windows.Forms.GroupBox();
            this.btn_CommentWrite = new System.Windows.Forms.Button();
            this.tb_comment = new System.Windows.Forms.TextBox();
            this.cmb_modeselect = new System.Windows.Forms.ComboBox();
            this.cbPlayFile = new System.Windows.Forms.CheckBox();
            this.gb_MedianFilter = new System.Windows.Forms.GroupBox();
            this.cbMedFil = new System.Windows.Forms.CheckBox();
            this.cb_medRank = new System.Windows.Forms.ComboBox();
            this.lb_MedianRank = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lbl_modeselect = new System.Windows.Forms.Label();
            this.num_timegraphCount = new System.Windows.Forms.NumericUpDown();
            this.UDPTransferEnabled = new System.Windows.Forms.CheckBox();
            this.cbX1X2Y1Y2 = new System.Windows.Forms.CheckBox();
            this.cbSaveRawData = new System.Windows.Forms.CheckBox();
            this.tbl_Zedgraph = new System.Windows.Forms.TableLayoutPanel();
            this.zedgraphDataXY_timeGraph_slotA = new ZedGraph.ZedGraphControl();
            this.gb_Nulling = new System.Windows.Forms.GroupBox();
            this.BackNullLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gb_NullSwitch = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.rb_ClearNull = new System.Windows.Forms.RadioButton();
            this.rb_SetNull = new System.Windows.Forms.RadioButton();
            this.gb_NullingControl = new System.Windows.Forms.GroupBox();
            this.BackNullControlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.rb_Auto = new System.Windows.Forms.RadioButton();
            this.rb_Manual = new System.Windows.Forms.RadioButton();
            this.gb_Offset = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.num_SlotACh1 = new System.Windows.Forms.NumericUpDown();
            this.num_SlotACh2 = new System.Windows.Forms.NumericUpDown();
            this.num_SlotACh3 = new System.Windows.Forms.NumericUpDown();
            this.num_SlotACh4 = new System.Windows.Forms.NumericUpDown();
            this.num_SlotBCh1 = new System.Windows.Forms.NumericUpDown();
            this.num_SlotBCh2 = new System.Windows.Forms.NumericUpDown();
            this.num_SlotBCh3 = new System.Windows.Forms.NumericUpDown();
            this.num_SlotBCh4 = new System.Windows.Forms.NumericUpDown();
            this.tabFrequencyView = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_fftsamples = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.num_FFTSamples = new System.Windows.Forms.NumericUpDown();
            this.label46 = new System.Windows.Forms.Label();
            this.gb_HPF = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.tb_HigherCutOffFreq = new System.Windows.Forms.TextBox();
            this.cb_BPF = new System.Windows.Forms.CheckBox();
            this.LowerCutOffFreq = new System.Windows.Forms.Label();
            this.UpperCutOffFreq = new System.Windows.Forms.Label();
            this.tb_LowerCutOffFreq = new System.Windows.Forms.TextBox();
            this.Scale = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.cmb_ScaleType = new System.Windows.Forms.ComboBox();
            this.cmb_AxisType = new System.Windows.Forms.ComboBox();
            this.gb_windowing = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lb_window = new System.Windows.Forms.Label();
            this.cmb_window = new System.Windows.Forms.ComboBox();
            this.zedgraphDataXY_freqGraph = new ZedGraph.ZedGraphControl();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.gb_frslotA = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_fr1slotA = new System.Windows.Forms.CheckBox();
            this.cb_fr2slotA = new System.Windows.Forms.CheckBox();
            this.cb_fr3slotA = new System.Windows.Forms.CheckBox();
            this.cb_fr4slotA = new System.Windows.Forms.CheckBox();
            this.gb_frslotB = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_fr1_slotB = new System.Windows.Forms.CheckBox();
            this.cb_fr2slotB = new System.Windows.Forms.CheckBox();
            this.cb_fr3slotB = new System.Windows.Forms.CheckBox();
            this.cb_fr4slotB = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmb_ChannelSelect = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            ((System.ComponentModel.ISupportInitialize)(this.numSamplesCount)).BeginInit();
            this.tabXYIGraphControl.SuspendLayout();
            this.tabTimeView.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbSDAvgSlotB.SuspendLayout();
            this.SlotBAvglayout.SuspendLayout();
            this.gb_slotB_Stdev.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.gb_slotB_Avg.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.gb_SlotB.SuspendLayout();
            this.SlotBlayout.SuspendLayout();
            this.gb_SlotA.SuspendLayout();
            this.SlotALayoout.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUDMaxVal)).BeginInit();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUDMinVal)).BeginInit();
            this.gbSDAvgSlotA.SuspendLayout();
            this.SlotAAvglayout.SuspendLayout();
            this.gb_slotA_Stdev.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.gb_slotA_Avg.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_SDMeanTh)).BeginInit();
            this.gb_Comment.SuspendLayout();
            this.gb_MedianFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_timegraphCount)).BeginInit();
            this.tbl_Zedgraph.SuspendLayout();
            this.gb_Nulling.SuspendLayout();
            this.BackNullLayout.SuspendLayout();
            this.gb_NullSwitch.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.gb_NullingControl.SuspendLayout();
            this.BackNullControlLayout.SuspendLayout();
            this.gb_Offset.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotACh1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotACh2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotACh3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotACh4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotBCh1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotBCh2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotBCh3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotBCh4)).BeginInit();
            this.tabFrequencyView.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gb_fftsamples.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FFTSamples)).BeginInit();
            this.gb_HPF.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.Scale.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.gb_windowing.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.gb_frslotA.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.gb_frslotB.SuspendLayout();
            this.tableLayoutPanel21.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDataRate
            // 
            this.panelDataRate.Location = new System.Drawing.Point(790, 4);
            this.panelDataRate.Size = new System.Drawing.Size(220, 69);
            // 
            // cbCalcDIThreshold
            // 
            this.cbCalcDIThreshold.Location = new System.Drawing.Point(790, 7);
            this.cbCalcDIThreshold.Margin = new System.Windows.Forms.Padding(4);
            // 
            // lbl_calibA
            // 
            this.lbl_calibA.Location = new System.Drawing.Point(653, 9);
            this.lbl_calibA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // lbl_CalibB
            // 
            this.lbl_CalibB.Location = new System.Drawing.Point(725, 9);
            this.lbl_CalibB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            // 
            // mtbCalibrationTarget_B
            // 
            this.mtbCalibrationTarget_B.Location = new System.Drawing.Point(745, 7);
            this.mtbCalibrationTarget_B.Margin = new System.Windows.Forms.Padding(4);
            // 
            // mtbCalibrationTarget
            // 
            this.mtbCalibrationTarget.Location = new System.Drawing.Point(533, 6);
            this.mtbCalibrationTarget.Margin = new System.Windows.Forms.Padding(4);
            // 
            // numSamplesCount
            // 
            this.numSamplesCount.Margin = new System.Windows.Forms.Padding(9, 7, 9, 7);
            // 
            // tabXYIGraphControl
            // 
            this.tabXYIGraphControl.Controls.Add(this.tabTimeView);
            this.tabXYIGraphControl.Controls.Add(this.tabFrequencyView);
            this.tabXYIGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabXYIGraphControl.Location = new System.Drawing.Point(0, 34);
            this.tabXYIGraphControl.Name = "tabXYIGraphControl";
            this.tabXYIGraphControl.SelectedIndex = 0;
            this.tabXYIGraphControl.Size = new System.Drawing.Size(1286, 726);
            this.tabXYIGraphControl.TabIndex = 3;
            this.tabXYIGraphControl.SelectedIndexChanged += new System.EventHandler(this.tabXYIGraphControl_SelectedTabIndexChanged);
            // 
            // tabTimeView
            // 
            this.tabTimeView.Controls.Add(this.tableLayoutPanel2);
            this.tabTimeView.Location = new System.Drawing.Point(4, 22);
            this.tabTimeView.Name = "tabTimeView";
            this.tabTimeView.Size = new System.Drawing.Size(1278, 700);
            this.tabTimeView.TabIndex = 4;
            this.tabTimeView.Text = "Time View";
            this.tabTimeView.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbl_Zedgraph, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 201F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1278, 700);
            this.tableLayoutPanel2.TabIndex = 255;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.51017F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.34196F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.60259F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.98574F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.80749F));
            this.tableLayoutPanel1.Controls.Add(this.gbSDAvgSlotB, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.gb_SlotB, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gb_SlotA, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbSDAvgSlotA, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 502);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1272, 195);
            this.tableLayoutPanel1.TabIndex = 254;
            // 
            // gbSDAvgSlotB
            // 
            this.gbSDAvgSlotB.BackColor = System.Drawing.Color.Transparent;
            this.gbSDAvgSlotB.Controls.Add(this.SlotBAvglayout);
            this.gbSDAvgSlotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSDAvgSlotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSDAvgSlotB.Location = new System.Drawing.Point(921, 3);
            this.gbSDAvgSlotB.Name = "gbSDAvgSlotB";
            this.gbSDAvgSlotB.Size = new System.Drawing.Size(348, 189);
            this.gbSDAvgSlotB.TabIndex = 253;
            this.gbSDAvgSlotB.TabStop = false;
            this.gbSDAvgSlotB.Text = "Slot B";
            // 
            // SlotBAvglayout
            // 
            this.SlotBAvglayout.ColumnCount = 2;
            this.SlotBAvglayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.SlotBAvglayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.SlotBAvglayout.Controls.Add(this.gb_slotB_Stdev, 0, 0);
            this.SlotBAvglayout.Controls.Add(this.gb_slotB_Avg, 0, 0);
            this.SlotBAvglayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SlotBAvglayout.Location = new System.Drawing.Point(3, 18);
            this.SlotBAvglayout.Name = "SlotBAvglayout";
            this.SlotBAvglayout.RowCount = 1;
            this.SlotBAvglayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SlotBAvglayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 168F));
            this.SlotBAvglayout.Size = new System.Drawing.Size(342, 168);
            this.SlotBAvglayout.TabIndex = 2;
            // 
            // gb_slotB_Stdev
            // 
            this.gb_slotB_Stdev.Controls.Add(this.tableLayoutPanel14);
            this.gb_slotB_Stdev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_slotB_Stdev.Location = new System.Drawing.Point(174, 3);
            this.gb_slotB_Stdev.Name = "gb_slotB_Stdev";
            this.gb_slotB_Stdev.Size = new System.Drawing.Size(165, 162);
            this.gb_slotB_Stdev.TabIndex = 2;
            this.gb_slotB_Stdev.TabStop = false;
            this.gb_slotB_Stdev.Text = "Stdev";
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Controls.Add(this.cb_SDsum_B, 0, 4);
            this.tableLayoutPanel14.Controls.Add(this.cb_SDB1, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.cb_SDB2, 0, 1);
            this.tableLayoutPanel14.Controls.Add(this.cb_SDB3, 0, 2);
            this.tableLayoutPanel14.Controls.Add(this.cb_SDB4, 0, 3);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 5;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(159, 141);
            this.tableLayoutPanel14.TabIndex = 0;
            // 
            // cb_SDsum_B
            // 
            this.cb_SDsum_B.AutoSize = true;
            this.cb_SDsum_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDsum_B.Location = new System.Drawing.Point(3, 115);
            this.cb_SDsum_B.Name = "cb_SDsum_B";
            this.cb_SDsum_B.Size = new System.Drawing.Size(153, 23);
            this.cb_SDsum_B.TabIndex = 18;
            this.cb_SDsum_B.Text = "SD_SUM : NC";
            this.cb_SDsum_B.UseVisualStyleBackColor = true;
            // 
            // cb_SDB1
            // 
            this.cb_SDB1.AutoSize = true;
            this.cb_SDB1.Checked = true;
            this.cb_SDB1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_SDB1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDB1.Location = new System.Drawing.Point(3, 3);
            this.cb_SDB1.Name = "cb_SDB1";
            this.cb_SDB1.Size = new System.Drawing.Size(153, 22);
            this.cb_SDB1.TabIndex = 0;
            this.cb_SDB1.Text = "SD_Ch1 : NC";
            this.cb_SDB1.UseVisualStyleBackColor = true;
            // 
            // cb_SDB2
            // 
            this.cb_SDB2.AutoSize = true;
            this.cb_SDB2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDB2.Location = new System.Drawing.Point(3, 31);
            this.cb_SDB2.Name = "cb_SDB2";
            this.cb_SDB2.Size = new System.Drawing.Size(153, 22);
            this.cb_SDB2.TabIndex = 1;
            this.cb_SDB2.Text = "SD_Ch2 : NC";
            this.cb_SDB2.UseVisualStyleBackColor = true;
            // 
            // cb_SDB3
            // 
            this.cb_SDB3.AutoSize = true;
            this.cb_SDB3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDB3.Location = new System.Drawing.Point(3, 59);
            this.cb_SDB3.Name = "cb_SDB3";
            this.cb_SDB3.Size = new System.Drawing.Size(153, 22);
            this.cb_SDB3.TabIndex = 2;
            this.cb_SDB3.Text = "SD_Ch3 : NC";
            this.cb_SDB3.UseVisualStyleBackColor = true;
            // 
            // cb_SDB4
            // 
            this.cb_SDB4.AutoSize = true;
            this.cb_SDB4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDB4.Location = new System.Drawing.Point(3, 87);
            this.cb_SDB4.Name = "cb_SDB4";
            this.cb_SDB4.Size = new System.Drawing.Size(153, 22);
            this.cb_SDB4.TabIndex = 3;
            this.cb_SDB4.Text = "SD_Ch4 : NC";
            this.cb_SDB4.UseVisualStyleBackColor = true;
            // 
            // gb_slotB_Avg
            // 
            this.gb_slotB_Avg.Controls.Add(this.tableLayoutPanel15);
            this.gb_slotB_Avg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_slotB_Avg.Location = new System.Drawing.Point(3, 3);
            this.gb_slotB_Avg.Name = "gb_slotB_Avg";
            this.gb_slotB_Avg.Size = new System.Drawing.Size(165, 162);
            this.gb_slotB_Avg.TabIndex = 1;
            this.gb_slotB_Avg.TabStop = false;
            this.gb_slotB_Avg.Text = "Average";
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 1;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Controls.Add(this.cb_AvgB1, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.cb_AvgB2, 0, 1);
            this.tableLayoutPanel15.Controls.Add(this.cb_AvgB3, 0, 2);
            this.tableLayoutPanel15.Controls.Add(this.cb_AvgB4, 0, 3);
            this.tableLayoutPanel15.Controls.Add(this.cb_AvgSumB, 0, 4);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 5;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(159, 141);
            this.tableLayoutPanel15.TabIndex = 0;
            // 
            // cb_AvgB1
            // 
            this.cb_AvgB1.AutoSize = true;
            this.cb_AvgB1.Checked = true;
            this.cb_AvgB1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_AvgB1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgB1.Location = new System.Drawing.Point(3, 3);
            this.cb_AvgB1.Name = "cb_AvgB1";
            this.cb_AvgB1.Size = new System.Drawing.Size(153, 22);
            this.cb_AvgB1.TabIndex = 0;
            this.cb_AvgB1.Text = "Avg_Ch1 : NC";
            this.cb_AvgB1.UseVisualStyleBackColor = true;
            // 
            // cb_AvgB2
            // 
            this.cb_AvgB2.AutoSize = true;
            this.cb_AvgB2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgB2.Location = new System.Drawing.Point(3, 31);
            this.cb_AvgB2.Name = "cb_AvgB2";
            this.cb_AvgB2.Size = new System.Drawing.Size(153, 22);
            this.cb_AvgB2.TabIndex = 1;
            this.cb_AvgB2.Text = "Avg_Ch2 : NC";
            this.cb_AvgB2.UseVisualStyleBackColor = true;
            // 
            // cb_AvgB3
            // 
            this.cb_AvgB3.AutoSize = true;
            this.cb_AvgB3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgB3.Location = new System.Drawing.Point(3, 59);
            this.cb_AvgB3.Name = "cb_AvgB3";
            this.cb_AvgB3.Size = new System.Drawing.Size(153, 22);
            this.cb_AvgB3.TabIndex = 2;
            this.cb_AvgB3.Text = "Avg_Ch3 : NC";
            this.cb_AvgB3.UseVisualStyleBackColor = true;
            // 
            // cb_AvgB4
            // 
            this.cb_AvgB4.AutoSize = true;
            this.cb_AvgB4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgB4.Location = new System.Drawing.Point(3, 87);
            this.cb_AvgB4.Name = "cb_AvgB4";
            this.cb_AvgB4.Size = new System.Drawing.Size(153, 22);
            this.cb_AvgB4.TabIndex = 3;
            this.cb_AvgB4.Text = "Avg_Ch4 : NC";
            this.cb_AvgB4.UseVisualStyleBackColor = true;
            // 
            // cb_AvgSumB
            // 
            this.cb_AvgSumB.AutoSize = true;
            this.cb_AvgSumB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgSumB.Location = new System.Drawing.Point(3, 115);
            this.cb_AvgSumB.Name = "cb_AvgSumB";
            this.cb_AvgSumB.Size = new System.Drawing.Size(153, 23);
            this.cb_AvgSumB.TabIndex = 4;
            this.cb_AvgSumB.Text = "Avg_SUM : NC";
            this.cb_AvgSumB.UseVisualStyleBackColor = true;
            // 
            // gb_SlotB
            // 
            this.gb_SlotB.BackColor = System.Drawing.Color.Transparent;
            this.gb_SlotB.Controls.Add(this.SlotBlayout);
            this.gb_SlotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_SlotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_SlotB.Location = new System.Drawing.Point(187, 3);
            this.gb_SlotB.Name = "gb_SlotB";
            this.gb_SlotB.Size = new System.Drawing.Size(188, 189);
            this.gb_SlotB.TabIndex = 216;
            this.gb_SlotB.TabStop = false;
            this.gb_SlotB.Text = "Slot B Channels";
            // 
            // SlotBlayout
            // 
            this.SlotBlayout.ColumnCount = 1;
            this.SlotBlayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SlotBlayout.Controls.Add(this.cb_sumslotB, 0, 4);
            this.SlotBlayout.Controls.Add(this.cb_ch1slotB, 0, 0);
            this.SlotBlayout.Controls.Add(this.cb_ch2slotB, 0, 1);
            this.SlotBlayout.Controls.Add(this.cb_ch3slotB, 0, 2);
            this.SlotBlayout.Controls.Add(this.cb_ch4slotB, 0, 3);
            this.SlotBlayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SlotBlayout.Location = new System.Drawing.Point(3, 18);
            this.SlotBlayout.Name = "SlotBlayout";
            this.SlotBlayout.RowCount = 5;
            this.SlotBlayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotBlayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotBlayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotBlayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotBlayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotBlayout.Size = new System.Drawing.Size(182, 168);
            this.SlotBlayout.TabIndex = 0;
            // 
            // cb_sumslotB
            // 
            this.cb_sumslotB.AutoSize = true;
            this.cb_sumslotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_sumslotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_sumslotB.ForeColor = System.Drawing.Color.Brown;
            this.cb_sumslotB.Location = new System.Drawing.Point(3, 135);
            this.cb_sumslotB.Name = "cb_sumslotB";
            this.cb_sumslotB.Size = new System.Drawing.Size(176, 30);
            this.cb_sumslotB.TabIndex = 188;
            this.cb_sumslotB.Text = "Sum - Brown";
            this.cb_sumslotB.UseVisualStyleBackColor = true;
            // 
            // cb_ch1slotB
            // 
            this.cb_ch1slotB.AutoSize = true;
            this.cb_ch1slotB.Checked = true;
            this.cb_ch1slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ch1slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ch1slotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ch1slotB.ForeColor = System.Drawing.Color.SkyBlue;
            this.cb_ch1slotB.Location = new System.Drawing.Point(3, 3);
            this.cb_ch1slotB.Name = "cb_ch1slotB";
            this.cb_ch1slotB.Size = new System.Drawing.Size(176, 27);
            this.cb_ch1slotB.TabIndex = 187;
            this.cb_ch1slotB.Text = "1-SkyBlue";
            this.cb_ch1slotB.UseVisualStyleBackColor = true;
            // 
            // cb_ch2slotB
            // 
            this.cb_ch2slotB.AutoSize = true;
            this.cb_ch2slotB.Checked = true;
            this.cb_ch2slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ch2slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ch2slotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ch2slotB.ForeColor = System.Drawing.Color.Magenta;
            this.cb_ch2slotB.Location = new System.Drawing.Point(3, 36);
            this.cb_ch2slotB.Name = "cb_ch2slotB";
            this.cb_ch2slotB.Size = new System.Drawing.Size(176, 27);
            this.cb_ch2slotB.TabIndex = 186;
            this.cb_ch2slotB.Text = "2-Magenta";
            this.cb_ch2slotB.UseVisualStyleBackColor = true;
            // 
            // cb_ch3slotB
            // 
            this.cb_ch3slotB.AutoSize = true;
            this.cb_ch3slotB.Checked = true;
            this.cb_ch3slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ch3slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ch3slotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ch3slotB.ForeColor = System.Drawing.Color.Orange;
            this.cb_ch3slotB.Location = new System.Drawing.Point(3, 69);
            this.cb_ch3slotB.Name = "cb_ch3slotB";
            this.cb_ch3slotB.Size = new System.Drawing.Size(176, 27);
            this.cb_ch3slotB.TabIndex = 185;
            this.cb_ch3slotB.Text = "3-Orange";
            this.cb_ch3slotB.UseVisualStyleBackColor = true;
            // 
            // cb_ch4slotB
            // 
            this.cb_ch4slotB.AutoSize = true;
            this.cb_ch4slotB.Checked = true;
            this.cb_ch4slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ch4slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ch4slotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ch4slotB.ForeColor = System.Drawing.Color.Maroon;
            this.cb_ch4slotB.Location = new System.Drawing.Point(3, 102);
            this.cb_ch4slotB.Name = "cb_ch4slotB";
            this.cb_ch4slotB.Size = new System.Drawing.Size(176, 27);
            this.cb_ch4slotB.TabIndex = 184;
            this.cb_ch4slotB.Text = "4-Maroon";
            this.cb_ch4slotB.UseVisualStyleBackColor = true;
            // 
            // gb_SlotA
            // 
            this.gb_SlotA.BackColor = System.Drawing.Color.Transparent;
            this.gb_SlotA.Controls.Add(this.SlotALayoout);
            this.gb_SlotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_SlotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_SlotA.Location = new System.Drawing.Point(3, 3);
            this.gb_SlotA.Name = "gb_SlotA";
            this.gb_SlotA.Size = new System.Drawing.Size(178, 189);
            this.gb_SlotA.TabIndex = 217;
            this.gb_SlotA.TabStop = false;
            this.gb_SlotA.Text = "Slot A Channels";
            // 
            // SlotALayoout
            // 
            this.SlotALayoout.ColumnCount = 1;
            this.SlotALayoout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SlotALayoout.Controls.Add(this.cb_sumslotA, 0, 4);
            this.SlotALayoout.Controls.Add(this.cb_ch1slotA, 0, 0);
            this.SlotALayoout.Controls.Add(this.cb_ch2slotA, 0, 1);
            this.SlotALayoout.Controls.Add(this.cb_ch3slotA, 0, 2);
            this.SlotALayoout.Controls.Add(this.cb_ch4slotA, 0, 3);
            this.SlotALayoout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SlotALayoout.Location = new System.Drawing.Point(3, 18);
            this.SlotALayoout.Name = "SlotALayoout";
            this.SlotALayoout.RowCount = 5;
            this.SlotALayoout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotALayoout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotALayoout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotALayoout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotALayoout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.SlotALayoout.Size = new System.Drawing.Size(172, 168);
            this.SlotALayoout.TabIndex = 0;
            // 
            // cb_sumslotA
            // 
            this.cb_sumslotA.AutoSize = true;
            this.cb_sumslotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_sumslotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_sumslotA.ForeColor = System.Drawing.Color.DarkViolet;
            this.cb_sumslotA.Location = new System.Drawing.Point(3, 135);
            this.cb_sumslotA.Name = "cb_sumslotA";
            this.cb_sumslotA.Size = new System.Drawing.Size(166, 30);
            this.cb_sumslotA.TabIndex = 189;
            this.cb_sumslotA.Text = "Sum - Violet";
            this.cb_sumslotA.UseVisualStyleBackColor = true;
            // 
            // cb_ch1slotA
            // 
            this.cb_ch1slotA.AutoSize = true;
            this.cb_ch1slotA.Checked = true;
            this.cb_ch1slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ch1slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ch1slotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ch1slotA.ForeColor = System.Drawing.Color.Blue;
            this.cb_ch1slotA.Location = new System.Drawing.Point(3, 3);
            this.cb_ch1slotA.Name = "cb_ch1slotA";
            this.cb_ch1slotA.Size = new System.Drawing.Size(166, 27);
            this.cb_ch1slotA.TabIndex = 170;
            this.cb_ch1slotA.Text = "1-Blue";
            this.cb_ch1slotA.UseVisualStyleBackColor = true;
            // 
            // cb_ch2slotA
            // 
            this.cb_ch2slotA.AutoSize = true;
            this.cb_ch2slotA.Checked = true;
            this.cb_ch2slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ch2slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ch2slotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ch2slotA.ForeColor = System.Drawing.Color.Green;
            this.cb_ch2slotA.Location = new System.Drawing.Point(3, 36);
            this.cb_ch2slotA.Name = "cb_ch2slotA";
            this.cb_ch2slotA.Size = new System.Drawing.Size(166, 27);
            this.cb_ch2slotA.TabIndex = 171;
            this.cb_ch2slotA.Text = "2-Green";
            this.cb_ch2slotA.UseVisualStyleBackColor = true;
            // 
            // cb_ch3slotA
            // 
            this.cb_ch3slotA.AutoSize = true;
            this.cb_ch3slotA.Checked = true;
            this.cb_ch3slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ch3slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ch3slotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ch3slotA.ForeColor = System.Drawing.Color.Red;
            this.cb_ch3slotA.Location = new System.Drawing.Point(3, 69);
            this.cb_ch3slotA.Name = "cb_ch3slotA";
            this.cb_ch3slotA.Size = new System.Drawing.Size(166, 27);
            this.cb_ch3slotA.TabIndex = 172;
            this.cb_ch3slotA.Text = "3-Red";
            this.cb_ch3slotA.UseVisualStyleBackColor = true;
            // 
            // cb_ch4slotA
            // 
            this.cb_ch4slotA.AutoSize = true;
            this.cb_ch4slotA.Checked = true;
            this.cb_ch4slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_ch4slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ch4slotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ch4slotA.Location = new System.Drawing.Point(3, 102);
            this.cb_ch4slotA.Name = "cb_ch4slotA";
            this.cb_ch4slotA.Size = new System.Drawing.Size(166, 27);
            this.cb_ch4slotA.TabIndex = 173;
            this.cb_ch4slotA.Text = "4-Black";
            this.cb_ch4slotA.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(381, 3);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 189F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(179, 189);
            this.tableLayoutPanel7.TabIndex = 252;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.tableLayoutPanel8);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(173, 183);
            this.groupBox3.TabIndex = 218;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Scaling";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel10, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.cb_ScaleFactor, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.X1X2Y1Y2AutoScaleEnable, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel9, 0, 1);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 4;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(167, 164);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel10.Controls.Add(this.NUDMaxVal, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 85);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(161, 35);
            this.tableLayoutPanel10.TabIndex = 224;
            // 
            // NUDMaxVal
            // 
            this.NUDMaxVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NUDMaxVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NUDMaxVal.Location = new System.Drawing.Point(51, 3);
            this.NUDMaxVal.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.NUDMaxVal.Name = "NUDMaxVal";
            this.NUDMaxVal.Size = new System.Drawing.Size(107, 20);
            this.NUDMaxVal.TabIndex = 253;
            this.NUDMaxVal.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NUDMaxVal.ValueChanged += new System.EventHandler(this.NUDMaxVal_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Right;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(15, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 35);
            this.label4.TabIndex = 224;
            this.label4.Text = "Max:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb_ScaleFactor
            // 
            this.cb_ScaleFactor.AutoSize = true;
            this.cb_ScaleFactor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_ScaleFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_ScaleFactor.Location = new System.Drawing.Point(3, 126);
            this.cb_ScaleFactor.Name = "cb_ScaleFactor";
            this.cb_ScaleFactor.Size = new System.Drawing.Size(161, 35);
            this.cb_ScaleFactor.TabIndex = 256;
            this.cb_ScaleFactor.Text = "Scale Factor";
            this.cb_ScaleFactor.UseVisualStyleBackColor = true;
            this.cb_ScaleFactor.CheckedChanged += new System.EventHandler(this.cb_ScaleFactor_CheckedChanged);
            // 
            // X1X2Y1Y2AutoScaleEnable
            // 
            this.X1X2Y1Y2AutoScaleEnable.AutoSize = true;
            this.X1X2Y1Y2AutoScaleEnable.Checked = true;
            this.X1X2Y1Y2AutoScaleEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.X1X2Y1Y2AutoScaleEnable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.X1X2Y1Y2AutoScaleEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.X1X2Y1Y2AutoScaleEnable.Location = new System.Drawing.Point(3, 3);
            this.X1X2Y1Y2AutoScaleEnable.Name = "X1X2Y1Y2AutoScaleEnable";
            this.X1X2Y1Y2AutoScaleEnable.Size = new System.Drawing.Size(161, 35);
            this.X1X2Y1Y2AutoScaleEnable.TabIndex = 222;
            this.X1X2Y1Y2AutoScaleEnable.Text = "Auto Scale";
            this.X1X2Y1Y2AutoScaleEnable.UseVisualStyleBackColor = true;
            this.X1X2Y1Y2AutoScaleEnable.CheckedChanged += new System.EventHandler(this.X1X2Y1Y2AutoScaleEnable_CheckedChanged_1);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel9.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.NUDMinVal, 1, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 44);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(161, 35);
            this.tableLayoutPanel9.TabIndex = 223;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Right;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(18, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 35);
            this.label2.TabIndex = 223;
            this.label2.Text = "Min:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NUDMinVal
            // 
            this.NUDMinVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NUDMinVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NUDMinVal.Location = new System.Drawing.Point(51, 3);
            this.NUDMinVal.Maximum = new decimal(new int[] {
            -2,
            0,
            0,
            0});
            this.NUDMinVal.Name = "NUDMinVal";
            this.NUDMinVal.Size = new System.Drawing.Size(107, 20);
            this.NUDMinVal.TabIndex = 252;
            this.NUDMinVal.ValueChanged += new System.EventHandler(this.NUDMinVal_ValueChanged);
            // 
            // gbSDAvgSlotA
            // 
            this.gbSDAvgSlotA.BackColor = System.Drawing.Color.Transparent;
            this.gbSDAvgSlotA.Controls.Add(this.SlotAAvglayout);
            this.gbSDAvgSlotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSDAvgSlotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSDAvgSlotA.Location = new System.Drawing.Point(566, 3);
            this.gbSDAvgSlotA.Name = "gbSDAvgSlotA";
            this.gbSDAvgSlotA.Size = new System.Drawing.Size(349, 189);
            this.gbSDAvgSlotA.TabIndex = 250;
            this.gbSDAvgSlotA.TabStop = false;
            this.gbSDAvgSlotA.Text = "Slot A";
            // 
            // SlotAAvglayout
            // 
            this.SlotAAvglayout.ColumnCount = 2;
            this.SlotAAvglayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.SlotAAvglayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.SlotAAvglayout.Controls.Add(this.gb_slotA_Stdev, 0, 0);
            this.SlotAAvglayout.Controls.Add(this.gb_slotA_Avg, 0, 0);
            this.SlotAAvglayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SlotAAvglayout.Location = new System.Drawing.Point(3, 18);
            this.SlotAAvglayout.Name = "SlotAAvglayout";
            this.SlotAAvglayout.RowCount = 1;
            this.SlotAAvglayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SlotAAvglayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 168F));
            this.SlotAAvglayout.Size = new System.Drawing.Size(343, 168);
            this.SlotAAvglayout.TabIndex = 2;
            // 
            // gb_slotA_Stdev
            // 
            this.gb_slotA_Stdev.Controls.Add(this.tableLayoutPanel13);
            this.gb_slotA_Stdev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_slotA_Stdev.Location = new System.Drawing.Point(174, 3);
            this.gb_slotA_Stdev.Name = "gb_slotA_Stdev";
            this.gb_slotA_Stdev.Size = new System.Drawing.Size(166, 162);
            this.gb_slotA_Stdev.TabIndex = 2;
            this.gb_slotA_Stdev.TabStop = false;
            this.gb_slotA_Stdev.Text = "Stdev";
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.ColumnCount = 1;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.cb_SDsum_A, 0, 4);
            this.tableLayoutPanel13.Controls.Add(this.cb_SDA1, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.cb_SDA2, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.cb_SDA3, 0, 2);
            this.tableLayoutPanel13.Controls.Add(this.cb_SDA4, 0, 3);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 5;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(160, 141);
            this.tableLayoutPanel13.TabIndex = 0;
            // 
            // cb_SDsum_A
            // 
            this.cb_SDsum_A.AutoSize = true;
            this.cb_SDsum_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDsum_A.Location = new System.Drawing.Point(3, 115);
            this.cb_SDsum_A.Name = "cb_SDsum_A";
            this.cb_SDsum_A.Size = new System.Drawing.Size(154, 23);
            this.cb_SDsum_A.TabIndex = 18;
            this.cb_SDsum_A.Text = "SD_SUM : NC";
            this.cb_SDsum_A.UseVisualStyleBackColor = true;
            // 
            // cb_SDA1
            // 
            this.cb_SDA1.AutoSize = true;
            this.cb_SDA1.Checked = true;
            this.cb_SDA1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_SDA1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDA1.Location = new System.Drawing.Point(3, 3);
            this.cb_SDA1.Name = "cb_SDA1";
            this.cb_SDA1.Size = new System.Drawing.Size(154, 22);
            this.cb_SDA1.TabIndex = 0;
            this.cb_SDA1.Text = "SD_Ch1 : NC";
            this.cb_SDA1.UseVisualStyleBackColor = true;
            // 
            // cb_SDA2
            // 
            this.cb_SDA2.AutoSize = true;
            this.cb_SDA2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDA2.Location = new System.Drawing.Point(3, 31);
            this.cb_SDA2.Name = "cb_SDA2";
            this.cb_SDA2.Size = new System.Drawing.Size(154, 22);
            this.cb_SDA2.TabIndex = 1;
            this.cb_SDA2.Text = "SD_Ch2 : NC";
            this.cb_SDA2.UseVisualStyleBackColor = true;
            // 
            // cb_SDA3
            // 
            this.cb_SDA3.AutoSize = true;
            this.cb_SDA3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDA3.Location = new System.Drawing.Point(3, 59);
            this.cb_SDA3.Name = "cb_SDA3";
            this.cb_SDA3.Size = new System.Drawing.Size(154, 22);
            this.cb_SDA3.TabIndex = 2;
            this.cb_SDA3.Text = "SD_Ch3 : NC";
            this.cb_SDA3.UseVisualStyleBackColor = true;
            // 
            // cb_SDA4
            // 
            this.cb_SDA4.AutoSize = true;
            this.cb_SDA4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_SDA4.Location = new System.Drawing.Point(3, 87);
            this.cb_SDA4.Name = "cb_SDA4";
            this.cb_SDA4.Size = new System.Drawing.Size(154, 22);
            this.cb_SDA4.TabIndex = 3;
            this.cb_SDA4.Text = "SD_Ch4 : NC";
            this.cb_SDA4.UseVisualStyleBackColor = true;
            // 
            // gb_slotA_Avg
            // 
            this.gb_slotA_Avg.Controls.Add(this.tableLayoutPanel11);
            this.gb_slotA_Avg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_slotA_Avg.Location = new System.Drawing.Point(3, 3);
            this.gb_slotA_Avg.Name = "gb_slotA_Avg";
            this.gb_slotA_Avg.Size = new System.Drawing.Size(165, 162);
            this.gb_slotA_Avg.TabIndex = 1;
            this.gb_slotA_Avg.TabStop = false;
            this.gb_slotA_Avg.Text = "Average";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.cb_AvgA1, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.cb_AvgA2, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.cb_AvgA3, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.cb_AvgA4, 0, 3);
            this.tableLayoutPanel11.Controls.Add(this.cb_AvgSumA, 0, 4);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 5;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(159, 141);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // cb_AvgA1
            // 
            this.cb_AvgA1.AutoSize = true;
            this.cb_AvgA1.Checked = true;
            this.cb_AvgA1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_AvgA1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgA1.Location = new System.Drawing.Point(3, 3);
            this.cb_AvgA1.Name = "cb_AvgA1";
            this.cb_AvgA1.Size = new System.Drawing.Size(153, 22);
            this.cb_AvgA1.TabIndex = 0;
            this.cb_AvgA1.Text = "Avg_Ch1 : NC";
            this.cb_AvgA1.UseVisualStyleBackColor = true;
            // 
            // cb_AvgA2
            // 
            this.cb_AvgA2.AutoSize = true;
            this.cb_AvgA2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgA2.Location = new System.Drawing.Point(3, 31);
            this.cb_AvgA2.Name = "cb_AvgA2";
            this.cb_AvgA2.Size = new System.Drawing.Size(153, 22);
            this.cb_AvgA2.TabIndex = 1;
            this.cb_AvgA2.Text = "Avg_Ch2 : NC";
            this.cb_AvgA2.UseVisualStyleBackColor = true;
            // 
            // cb_AvgA3
            // 
            this.cb_AvgA3.AutoSize = true;
            this.cb_AvgA3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgA3.Location = new System.Drawing.Point(3, 59);
            this.cb_AvgA3.Name = "cb_AvgA3";
            this.cb_AvgA3.Size = new System.Drawing.Size(153, 22);
            this.cb_AvgA3.TabIndex = 2;
            this.cb_AvgA3.Text = "Avg_Ch3 : NC";
            this.cb_AvgA3.UseVisualStyleBackColor = true;
            // 
            // cb_AvgA4
            // 
            this.cb_AvgA4.AutoSize = true;
            this.cb_AvgA4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgA4.Location = new System.Drawing.Point(3, 87);
            this.cb_AvgA4.Name = "cb_AvgA4";
            this.cb_AvgA4.Size = new System.Drawing.Size(153, 22);
            this.cb_AvgA4.TabIndex = 3;
            this.cb_AvgA4.Text = "Avg_Ch4 : NC";
            this.cb_AvgA4.UseVisualStyleBackColor = true;
            // 
            // cb_AvgSumA
            // 
            this.cb_AvgSumA.AutoSize = true;
            this.cb_AvgSumA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_AvgSumA.Location = new System.Drawing.Point(3, 115);
            this.cb_AvgSumA.Name = "cb_AvgSumA";
            this.cb_AvgSumA.Size = new System.Drawing.Size(153, 23);
            this.cb_AvgSumA.TabIndex = 4;
            this.cb_AvgSumA.Text = "Avg_SUM : NC";
            this.cb_AvgSumA.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lb_SDMeanThreshold);
            this.panel2.Controls.Add(this.num_SDMeanTh);
            this.panel2.Controls.Add(this.gb_Comment);
            this.panel2.Controls.Add(this.gb_MedianFilter);
            this.panel2.Controls.Add(this.label45);
            this.panel2.Controls.Add(this.lbl_modeselect);
            this.panel2.Controls.Add(this.num_timegraphCount);
            this.panel2.Controls.Add(this.UDPTransferEnabled);
            this.panel2.Controls.Add(this.cbX1X2Y1Y2);
            this.panel2.Controls.Add(this.cbSaveRawData);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1272, 65);
            this.panel2.TabIndex = 255;
            // 
            // lb_SDMeanThreshold
            // 
            this.lb_SDMeanThreshold.AutoSize = true;
            this.lb_SDMeanThreshold.Location = new System.Drawing.Point(150, 37);
            this.lb_SDMeanThreshold.Name = "lb_SDMeanThreshold";
            this.lb_SDMeanThreshold.Size = new System.Drawing.Size(135, 13);
            this.lb_SDMeanThreshold.TabIndex = 237;
            this.lb_SDMeanThreshold.Text = "Mean/SD Calc Time (Sec):";
            // 
            // num_SDMeanTh
            // 
            this.num_SDMeanTh.Location = new System.Drawing.Point(289, 34);
            this.num_SDMeanTh.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.num_SDMeanTh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_SDMeanTh.Name = "num_SDMeanTh";
            this.num_SDMeanTh.Size = new System.Drawing.Size(73, 20);
            this.num_SDMeanTh.TabIndex = 236;
            this.num_SDMeanTh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_SDMeanTh.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_SDMeanTh.ValueChanged += new System.EventHandler(this.num_SDMeanTh_ValueChanged);
            this.num_SDMeanTh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_SDMeanTh_KeyPress);
            // 
            // gb_Comment
            // 
            this.gb_Comment.BackColor = System.Drawing.Color.Transparent;
            this.gb_Comment.Controls.Add(this.btn_CommentWrite);
            this.gb_Comment.Controls.Add(this.tb_comment);
            this.gb_Comment.Controls.Add(this.cmb_modeselect);
            this.gb_Comment.Controls.Add(this.cbPlayFile);
            this.gb_Comment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Comment.Location = new System.Drawing.Point(391, 3);
            this.gb_Comment.Name = "gb_Comment";
            this.gb_Comment.Size = new System.Drawing.Size(424, 56);
            this.gb_Comment.TabIndex = 235;
            this.gb_Comment.TabStop = false;
            this.gb_Comment.Text = "Comment";
            // 
            // btn_CommentWrite
            // 
            this.btn_CommentWrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_CommentWrite.Location = new System.Drawing.Point(339, 18);
            this.btn_CommentWrite.Name = "btn_CommentWrite";
            this.btn_CommentWrite.Size = new System.Drawing.Size(75, 23);
            this.btn_CommentWrite.TabIndex = 31;
            this.btn_CommentWrite.Text = "Write";
            this.btn_CommentWrite.UseVisualStyleBackColor = true;
            this.btn_CommentWrite.Click += new System.EventHandler(this.btn_CommentWrite_Click);
            // 
            // tb_comment
            // 
            this.tb_comment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_comment.Location = new System.Drawing.Point(15, 20);
            this.tb_comment.Name = "tb_comment";
            this.tb_comment.Size = new System.Drawing.Size(305, 20);
            this.tb_comment.TabIndex = 30;
            this.tb_comment.Text = "Raw Data Start";
            // 
            // cmb_modeselect
            // 
            this.cmb_modeselect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_modeselect.FormattingEnabled = true;
            this.cmb_modeselect.Items.AddRange(new object[] {
            "Slot A",
            "Slot B",
            "Slot AB"});
            this.cmb_modeselect.Location = new System.Drawing.Point(282, 2);
            this.cmb_modeselect.Name = "cmb_modeselect";
            this.cmb_modeselect.Size = new System.Drawing.Size(121, 21);
            this.cmb_modeselect.TabIndex = 214;
            this.cmb_modeselect.Visible = false;
            this.cmb_modeselect.SelectedIndexChanged += new System.EventHandler(this.cmb_modeselect_SelectedIndexChanged);
            // 
            // cbPlayFile
            // 
            this.cbPlayFile.AutoSize = true;
            this.cbPlayFile.BackColor = System.Drawing.Color.Transparent;
            this.cbPlayFile.Location = new System.Drawing.Point(79, 1);
            this.cbPlayFile.Name = "cbPlayFile";
            this.cbPlayFile.Size = new System.Drawing.Size(159, 17);
            this.cbPlayFile.TabIndex = 221;
            this.cbPlayFile.Text = "Play from Raw Data file";
            this.toolTip1.SetToolTip(this.cbPlayFile, "Simulates the output from rawdata. It simulates only\r\nthe text files saved using \'" +
        "Save Raw Data to file\' option.");
            this.cbPlayFile.UseVisualStyleBackColor = false;
            this.cbPlayFile.Visible = false;
            this.cbPlayFile.CheckedChanged += new System.EventHandler(this.cbPlayFile_CheckedChanged_1);
            // 
            // gb_MedianFilter
            // 
            this.gb_MedianFilter.BackColor = System.Drawing.Color.Transparent;
            this.gb_MedianFilter.Controls.Add(this.cbMedFil);
            this.gb_MedianFilter.Controls.Add(this.cb_medRank);
            this.gb_MedianFilter.Controls.Add(this.lb_MedianRank);
            this.gb_MedianFilter.Location = new System.Drawing.Point(841, 12);
            this.gb_MedianFilter.Name = "gb_MedianFilter";
            this.gb_MedianFilter.Size = new System.Drawing.Size(191, 35);
            this.gb_MedianFilter.TabIndex = 234;
            this.gb_MedianFilter.TabStop = false;
            // 
            // cbMedFil
            // 
            this.cbMedFil.AutoSize = true;
            this.cbMedFil.Location = new System.Drawing.Point(8, 13);
            this.cbMedFil.Name = "cbMedFil";
            this.cbMedFil.Size = new System.Drawing.Size(86, 17);
            this.cbMedFil.TabIndex = 230;
            this.cbMedFil.Text = "Median Filter";
            this.cbMedFil.UseVisualStyleBackColor = true;
            this.cbMedFil.CheckedChanged += new System.EventHandler(this.cbMedFil_CheckedChanged);
            // 
            // cb_medRank
            // 
            this.cb_medRank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_medRank.FormattingEnabled = true;
            this.cb_medRank.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5"});
            this.cb_medRank.Location = new System.Drawing.Point(145, 10);
            this.cb_medRank.Name = "cb_medRank";
            this.cb_medRank.Size = new System.Drawing.Size(40, 21);
            this.cb_medRank.TabIndex = 233;
            this.cb_medRank.SelectedIndexChanged += new System.EventHandler(this.cb_medRank_SelectedIndexChanged);
            // 
            // lb_MedianRank
            // 
            this.lb_MedianRank.AutoSize = true;
            this.lb_MedianRank.Location = new System.Drawing.Point(103, 14);
            this.lb_MedianRank.Name = "lb_MedianRank";
            this.lb_MedianRank.Size = new System.Drawing.Size(36, 13);
            this.lb_MedianRank.TabIndex = 231;
            this.lb_MedianRank.Text = "Rank:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(152, 10);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(116, 13);
            this.label45.TabIndex = 229;
            this.label45.Text = "X-Axis Sample Counts :";
            // 
            // lbl_modeselect
            // 
            this.lbl_modeselect.AutoSize = true;
            this.lbl_modeselect.Location = new System.Drawing.Point(775, 8);
            this.lbl_modeselect.Name = "lbl_modeselect";
            this.lbl_modeselect.Size = new System.Drawing.Size(64, 13);
            this.lbl_modeselect.TabIndex = 215;
            this.lbl_modeselect.Text = "Slot Select :";
            this.lbl_modeselect.Visible = false;
            // 
            // num_timegraphCount
            // 
            this.num_timegraphCount.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_timegraphCount.Location = new System.Drawing.Point(289, 7);
            this.num_timegraphCount.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_timegraphCount.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_timegraphCount.Name = "num_timegraphCount";
            this.num_timegraphCount.Size = new System.Drawing.Size(73, 20);
            this.num_timegraphCount.TabIndex = 228;
            this.num_timegraphCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_timegraphCount.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_timegraphCount.ValueChanged += new System.EventHandler(this.num_timegraphCount_ValueChanged);
            this.num_timegraphCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_timegraphCount_KeyPress);
            this.num_timegraphCount.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.num_timegraphCount_PreviewKeyDown);
            // 
            // UDPTransferEnabled
            // 
            this.UDPTransferEnabled.AutoSize = true;
            this.UDPTransferEnabled.Location = new System.Drawing.Point(31, 9);
            this.UDPTransferEnabled.Name = "UDPTransferEnabled";
            this.UDPTransferEnabled.Size = new System.Drawing.Size(91, 17);
            this.UDPTransferEnabled.TabIndex = 218;
            this.UDPTransferEnabled.Text = "UDP Transfer";
            this.UDPTransferEnabled.ThreeState = true;
            this.UDPTransferEnabled.UseVisualStyleBackColor = true;
            // 
            // cbX1X2Y1Y2
            // 
            this.cbX1X2Y1Y2.AutoSize = true;
            this.cbX1X2Y1Y2.Checked = true;
            this.cbX1X2Y1Y2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbX1X2Y1Y2.Enabled = false;
            this.cbX1X2Y1Y2.Location = new System.Drawing.Point(749, 7);
            this.cbX1X2Y1Y2.Name = "cbX1X2Y1Y2";
            this.cbX1X2Y1Y2.Size = new System.Drawing.Size(78, 17);
            this.cbX1X2Y1Y2.TabIndex = 219;
            this.cbX1X2Y1Y2.Text = "X1X2Y1Y2";
            this.cbX1X2Y1Y2.UseVisualStyleBackColor = true;
            this.cbX1X2Y1Y2.Visible = false;
            // 
            // cbSaveRawData
            // 
            this.cbSaveRawData.AutoSize = true;
            this.cbSaveRawData.Location = new System.Drawing.Point(31, 34);
            this.cbSaveRawData.Name = "cbSaveRawData";
            this.cbSaveRawData.Size = new System.Drawing.Size(102, 17);
            this.cbSaveRawData.TabIndex = 220;
            this.cbSaveRawData.Text = "Save Raw Data";
            this.toolTip1.SetToolTip(this.cbSaveRawData, "Saves X1, Y1, X2 and Y2 data in hex format continuously as a text file for the lat" +
        "est register \r\nsettings.");
            this.cbSaveRawData.UseVisualStyleBackColor = true;
            this.cbSaveRawData.CheckedChanged += new System.EventHandler(this.cbSaveRawData_CheckedChanged);
            // 
            // tbl_Zedgraph
            // 
            this.tbl_Zedgraph.ColumnCount = 2;
            this.tbl_Zedgraph.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 87F));
            this.tbl_Zedgraph.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tbl_Zedgraph.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_Zedgraph.Controls.Add(this.zedgraphDataXY_timeGraph_slotA, 0, 0);
            this.tbl_Zedgraph.Controls.Add(this.gb_Nulling, 1, 0);
            this.tbl_Zedgraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_Zedgraph.Location = new System.Drawing.Point(3, 74);
            this.tbl_Zedgraph.Name = "tbl_Zedgraph";
            this.tbl_Zedgraph.RowCount = 1;
            this.tbl_Zedgraph.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Zedgraph.Size = new System.Drawing.Size(1272, 422);
            this.tbl_Zedgraph.TabIndex = 256;
            // 
            // zedgraphDataXY_timeGraph_slotA
            // 
            this.zedgraphDataXY_timeGraph_slotA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zedgraphDataXY_timeGraph_slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedgraphDataXY_timeGraph_slotA.Location = new System.Drawing.Point(4, 4);
            this.zedgraphDataXY_timeGraph_slotA.Margin = new System.Windows.Forms.Padding(4);
            this.zedgraphDataXY_timeGraph_slotA.Name = "zedgraphDataXY_timeGraph_slotA";
            this.zedgraphDataXY_timeGraph_slotA.ScrollGrace = 0D;
            this.zedgraphDataXY_timeGraph_slotA.ScrollMaxX = 0D;
            this.zedgraphDataXY_timeGraph_slotA.ScrollMaxY = 0D;
            this.zedgraphDataXY_timeGraph_slotA.ScrollMaxY2 = 0D;
            this.zedgraphDataXY_timeGraph_slotA.ScrollMinX = 0D;
            this.zedgraphDataXY_timeGraph_slotA.ScrollMinY = 0D;
            this.zedgraphDataXY_timeGraph_slotA.ScrollMinY2 = 0D;
            this.zedgraphDataXY_timeGraph_slotA.Size = new System.Drawing.Size(1098, 414);
            this.zedgraphDataXY_timeGraph_slotA.TabIndex = 213;
            this.zedgraphDataXY_timeGraph_slotA.TabStop = false;
            this.zedgraphDataXY_timeGraph_slotA.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zedgraph_ContextMenuBuilder);
            // 
            // gb_Nulling
            // 
            this.gb_Nulling.BackColor = System.Drawing.Color.Transparent;
            this.gb_Nulling.Controls.Add(this.BackNullLayout);
            this.gb_Nulling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Nulling.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_Nulling.Location = new System.Drawing.Point(1109, 3);
            this.gb_Nulling.Name = "gb_Nulling";
            this.gb_Nulling.Size = new System.Drawing.Size(160, 416);
            this.gb_Nulling.TabIndex = 34;
            this.gb_Nulling.TabStop = false;
            this.gb_Nulling.Text = "Background Nulling";
            // 
            // BackNullLayout
            // 
            this.BackNullLayout.ColumnCount = 1;
            this.BackNullLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.BackNullLayout.Controls.Add(this.gb_NullSwitch, 0, 2);
            this.BackNullLayout.Controls.Add(this.gb_NullingControl, 0, 0);
            this.BackNullLayout.Controls.Add(this.gb_Offset, 0, 1);
            this.BackNullLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackNullLayout.Location = new System.Drawing.Point(3, 16);
            this.BackNullLayout.Name = "BackNullLayout";
            this.BackNullLayout.RowCount = 3;
            this.BackNullLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.BackNullLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.BackNullLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.BackNullLayout.Size = new System.Drawing.Size(154, 397);
            this.BackNullLayout.TabIndex = 0;
            // 
            // gb_NullSwitch
            // 
            this.gb_NullSwitch.Controls.Add(this.tableLayoutPanel5);
            this.gb_NullSwitch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_NullSwitch.Location = new System.Drawing.Point(3, 320);
            this.gb_NullSwitch.Name = "gb_NullSwitch";
            this.gb_NullSwitch.Size = new System.Drawing.Size(148, 74);
            this.gb_NullSwitch.TabIndex = 48;
            this.gb_NullSwitch.TabStop = false;
            this.gb_NullSwitch.Text = "Null Switch";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.rb_ClearNull, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.rb_SetNull, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(142, 55);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // rb_ClearNull
            // 
            this.rb_ClearNull.AutoSize = true;
            this.rb_ClearNull.Checked = true;
            this.rb_ClearNull.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rb_ClearNull.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_ClearNull.Location = new System.Drawing.Point(3, 30);
            this.rb_ClearNull.Name = "rb_ClearNull";
            this.rb_ClearNull.Size = new System.Drawing.Size(136, 22);
            this.rb_ClearNull.TabIndex = 47;
            this.rb_ClearNull.TabStop = true;
            this.rb_ClearNull.Text = "Clear Null";
            this.rb_ClearNull.UseVisualStyleBackColor = true;
            // 
            // rb_SetNull
            // 
            this.rb_SetNull.AutoSize = true;
            this.rb_SetNull.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rb_SetNull.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_SetNull.Location = new System.Drawing.Point(3, 3);
            this.rb_SetNull.Name = "rb_SetNull";
            this.rb_SetNull.Size = new System.Drawing.Size(136, 21);
            this.rb_SetNull.TabIndex = 46;
            this.rb_SetNull.Text = "Null";
            this.rb_SetNull.UseVisualStyleBackColor = true;
            this.rb_SetNull.CheckedChanged += new System.EventHandler(this.rb_SetNull_CheckedChanged);
            // 
            // gb_NullingControl
            // 
            this.gb_NullingControl.Controls.Add(this.BackNullControlLayout);
            this.gb_NullingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_NullingControl.Location = new System.Drawing.Point(3, 3);
            this.gb_NullingControl.Name = "gb_NullingControl";
            this.gb_NullingControl.Size = new System.Drawing.Size(148, 73);
            this.gb_NullingControl.TabIndex = 46;
            this.gb_NullingControl.TabStop = false;
            this.gb_NullingControl.Text = "Nulling Control";
            // 
            // BackNullControlLayout
            // 
            this.BackNullControlLayout.ColumnCount = 1;
            this.BackNullControlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.BackNullControlLayout.Controls.Add(this.rb_Auto, 0, 1);
            this.BackNullControlLayout.Controls.Add(this.rb_Manual, 0, 0);
            this.BackNullControlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackNullControlLayout.Location = new System.Drawing.Point(3, 16);
            this.BackNullControlLayout.Name = "BackNullControlLayout";
            this.BackNullControlLayout.RowCount = 2;
            this.BackNullControlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.BackNullControlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.BackNullControlLayout.Size = new System.Drawing.Size(142, 54);
            this.BackNullControlLayout.TabIndex = 0;
            // 
            // rb_Auto
            // 
            this.rb_Auto.AutoSize = true;
            this.rb_Auto.Checked = true;
            this.rb_Auto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rb_Auto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Auto.Location = new System.Drawing.Point(3, 30);
            this.rb_Auto.Name = "rb_Auto";
            this.rb_Auto.Size = new System.Drawing.Size(136, 21);
            this.rb_Auto.TabIndex = 47;
            this.rb_Auto.TabStop = true;
            this.rb_Auto.Text = "Automatic";
            this.rb_Auto.UseVisualStyleBackColor = true;
            this.rb_Auto.CheckedChanged += new System.EventHandler(this.rb_Auto_CheckedChanged);
            // 
            // rb_Manual
            // 
            this.rb_Manual.AutoSize = true;
            this.rb_Manual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rb_Manual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Manual.Location = new System.Drawing.Point(3, 3);
            this.rb_Manual.Name = "rb_Manual";
            this.rb_Manual.Size = new System.Drawing.Size(136, 21);
            this.rb_Manual.TabIndex = 46;
            this.rb_Manual.Text = "Manual";
            this.rb_Manual.UseVisualStyleBackColor = true;
            // 
            // gb_Offset
            // 
            this.gb_Offset.Controls.Add(this.tableLayoutPanel6);
            this.gb_Offset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Offset.Location = new System.Drawing.Point(3, 82);
            this.gb_Offset.Name = "gb_Offset";
            this.gb_Offset.Size = new System.Drawing.Size(148, 232);
            this.gb_Offset.TabIndex = 43;
            this.gb_Offset.TabStop = false;
            this.gb_Offset.Text = "Offset";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.num_SlotACh1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.num_SlotACh2, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.num_SlotACh3, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.num_SlotACh4, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.num_SlotBCh1, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.num_SlotBCh2, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.num_SlotBCh3, 0, 6);
            this.tableLayoutPanel6.Controls.Add(this.num_SlotBCh4, 0, 7);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 8;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(142, 213);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // num_SlotACh1
            // 
            this.num_SlotACh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.num_SlotACh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_SlotACh1.Location = new System.Drawing.Point(3, 3);
            this.num_SlotACh1.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.num_SlotACh1.Name = "num_SlotACh1";
            this.num_SlotACh1.Size = new System.Drawing.Size(136, 20);
            this.num_SlotACh1.TabIndex = 44;
            // 
            // num_SlotACh2
            // 
            this.num_SlotACh2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.num_SlotACh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_SlotACh2.Location = new System.Drawing.Point(3, 29);
            this.num_SlotACh2.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.num_SlotACh2.Name = "num_SlotACh2";
            this.num_SlotACh2.Size = new System.Drawing.Size(136, 20);
            this.num_SlotACh2.TabIndex = 45;
            // 
            // num_SlotACh3
            // 
            this.num_SlotACh3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.num_SlotACh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_SlotACh3.Location = new System.Drawing.Point(3, 55);
            this.num_SlotACh3.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.num_SlotACh3.Name = "num_SlotACh3";
            this.num_SlotACh3.Size = new System.Drawing.Size(136, 20);
            this.num_SlotACh3.TabIndex = 46;
            // 
            // num_SlotACh4
            // 
            this.num_SlotACh4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.num_SlotACh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_SlotACh4.Location = new System.Drawing.Point(3, 81);
            this.num_SlotACh4.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.num_SlotACh4.Name = "num_SlotACh4";
            this.num_SlotACh4.Size = new System.Drawing.Size(136, 20);
            this.num_SlotACh4.TabIndex = 47;
            // 
            // num_SlotBCh1
            // 
            this.num_SlotBCh1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.num_SlotBCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_SlotBCh1.Location = new System.Drawing.Point(3, 107);
            this.num_SlotBCh1.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.num_SlotBCh1.Name = "num_SlotBCh1";
            this.num_SlotBCh1.Size = new System.Drawing.Size(136, 20);
            this.num_SlotBCh1.TabIndex = 48;
            // 
            // num_SlotBCh2
            // 
            this.num_SlotBCh2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.num_SlotBCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_SlotBCh2.Location = new System.Drawing.Point(3, 133);
            this.num_SlotBCh2.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.num_SlotBCh2.Name = "num_SlotBCh2";
            this.num_SlotBCh2.Size = new System.Drawing.Size(136, 20);
            this.num_SlotBCh2.TabIndex = 49;
            // 
            // num_SlotBCh3
            // 
            this.num_SlotBCh3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.num_SlotBCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_SlotBCh3.Location = new System.Drawing.Point(3, 159);
            this.num_SlotBCh3.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.num_SlotBCh3.Name = "num_SlotBCh3";
            this.num_SlotBCh3.Size = new System.Drawing.Size(136, 20);
            this.num_SlotBCh3.TabIndex = 50;
            // 
            // num_SlotBCh4
            // 
            this.num_SlotBCh4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.num_SlotBCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num_SlotBCh4.Location = new System.Drawing.Point(3, 185);
            this.num_SlotBCh4.Maximum = new decimal(new int[] {
            0,
            1,
            0,
            0});
            this.num_SlotBCh4.Name = "num_SlotBCh4";
            this.num_SlotBCh4.Size = new System.Drawing.Size(136, 20);
            this.num_SlotBCh4.TabIndex = 51;
            // 
            // tabFrequencyView
            // 
            this.tabFrequencyView.Controls.Add(this.tableLayoutPanel18);
            this.tabFrequencyView.Location = new System.Drawing.Point(4, 22);
            this.tabFrequencyView.Name = "tabFrequencyView";
            this.tabFrequencyView.Size = new System.Drawing.Size(1278, 700);
            this.tabFrequencyView.TabIndex = 5;
            this.tabFrequencyView.Text = "Frequency View";
            this.tabFrequencyView.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.ColumnCount = 1;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.zedgraphDataXY_freqGraph, 0, 1);
            this.tableLayoutPanel18.Controls.Add(this.tableLayoutPanel19, 0, 2);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 3;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 82F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(1278, 700);
            this.tableLayoutPanel18.TabIndex = 215;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.Controls.Add(this.gb_fftsamples, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.gb_HPF, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.Scale, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.gb_windowing, 3, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1272, 57);
            this.tableLayoutPanel3.TabIndex = 214;
            // 
            // gb_fftsamples
            // 
            this.gb_fftsamples.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gb_fftsamples.Controls.Add(this.tableLayoutPanel12);
            this.gb_fftsamples.Location = new System.Drawing.Point(289, 5);
            this.gb_fftsamples.Name = "gb_fftsamples";
            this.gb_fftsamples.Size = new System.Drawing.Size(184, 46);
            this.gb_fftsamples.TabIndex = 237;
            this.gb_fftsamples.TabStop = false;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Controls.Add(this.num_FFTSamples, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.label46, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(178, 27);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // num_FFTSamples
            // 
            this.num_FFTSamples.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.num_FFTSamples.Location = new System.Drawing.Point(92, 3);
            this.num_FFTSamples.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_FFTSamples.Minimum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.num_FFTSamples.Name = "num_FFTSamples";
            this.num_FFTSamples.Size = new System.Drawing.Size(52, 20);
            this.num_FFTSamples.TabIndex = 230;
            this.num_FFTSamples.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_FFTSamples.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.num_FFTSamples.ValueChanged += new System.EventHandler(this.num_FFTSamples_ValueChanged);
            this.num_FFTSamples.Enter += new System.EventHandler(this.num_FFTSamples_Enter);
            this.num_FFTSamples.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.num_FFTSamples_KeyPress);
            // 
            // label46
            // 
            this.label46.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(14, 7);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(72, 13);
            this.label46.TabIndex = 231;
            this.label46.Text = "FFT Samples:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gb_HPF
            // 
            this.gb_HPF.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gb_HPF.Controls.Add(this.tableLayoutPanel17);
            this.gb_HPF.Location = new System.Drawing.Point(541, 5);
            this.gb_HPF.Name = "gb_HPF";
            this.gb_HPF.Size = new System.Drawing.Size(442, 46);
            this.gb_HPF.TabIndex = 234;
            this.gb_HPF.TabStop = false;
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.ColumnCount = 5;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel17.Controls.Add(this.tb_HigherCutOffFreq, 4, 0);
            this.tableLayoutPanel17.Controls.Add(this.cb_BPF, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.LowerCutOffFreq, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.UpperCutOffFreq, 3, 0);
            this.tableLayoutPanel17.Controls.Add(this.tb_LowerCutOffFreq, 2, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 1;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(436, 27);
            this.tableLayoutPanel17.TabIndex = 0;
            // 
            // tb_HigherCutOffFreq
            // 
            this.tb_HigherCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tb_HigherCutOffFreq.Location = new System.Drawing.Point(394, 3);
            this.tb_HigherCutOffFreq.MaxLength = 10;
            this.tb_HigherCutOffFreq.Name = "tb_HigherCutOffFreq";
            this.tb_HigherCutOffFreq.ShortcutsEnabled = false;
            this.tb_HigherCutOffFreq.Size = new System.Drawing.Size(31, 20);
            this.tb_HigherCutOffFreq.TabIndex = 235;
            this.tb_HigherCutOffFreq.Text = "4";
            this.tb_HigherCutOffFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_HigherCutOffFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_HigherCutOffFreq_KeyPress);
            // 
            // cb_BPF
            // 
            this.cb_BPF.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cb_BPF.AutoSize = true;
            this.cb_BPF.Location = new System.Drawing.Point(14, 5);
            this.cb_BPF.Name = "cb_BPF";
            this.cb_BPF.Size = new System.Drawing.Size(102, 17);
            this.cb_BPF.TabIndex = 18;
            this.cb_BPF.Text = "Band Pass Filter";
            this.cb_BPF.UseVisualStyleBackColor = true;
            this.cb_BPF.CheckedChanged += new System.EventHandler(this.cb_BPF_CheckedChanged);
            // 
            // LowerCutOffFreq
            // 
            this.LowerCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LowerCutOffFreq.AutoSize = true;
            this.LowerCutOffFreq.Location = new System.Drawing.Point(144, 7);
            this.LowerCutOffFreq.Name = "LowerCutOffFreq";
            this.LowerCutOffFreq.Size = new System.Drawing.Size(92, 13);
            this.LowerCutOffFreq.TabIndex = 233;
            this.LowerCutOffFreq.Text = "Cut-Off Freq1(Hz):";
            this.LowerCutOffFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpperCutOffFreq
            // 
            this.UpperCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.UpperCutOffFreq.AutoSize = true;
            this.UpperCutOffFreq.Location = new System.Drawing.Point(296, 7);
            this.UpperCutOffFreq.Name = "UpperCutOffFreq";
            this.UpperCutOffFreq.Size = new System.Drawing.Size(92, 13);
            this.UpperCutOffFreq.TabIndex = 234;
            this.UpperCutOffFreq.Text = "Cut-Off Freq2(Hz):";
            this.UpperCutOffFreq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tb_LowerCutOffFreq
            // 
            this.tb_LowerCutOffFreq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tb_LowerCutOffFreq.Location = new System.Drawing.Point(242, 3);
            this.tb_LowerCutOffFreq.MaxLength = 10;
            this.tb_LowerCutOffFreq.Name = "tb_LowerCutOffFreq";
            this.tb_LowerCutOffFreq.ShortcutsEnabled = false;
            this.tb_LowerCutOffFreq.Size = new System.Drawing.Size(35, 20);
            this.tb_LowerCutOffFreq.TabIndex = 232;
            this.tb_LowerCutOffFreq.Text = "0.6";
            this.tb_LowerCutOffFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_LowerCutOffFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_CutOffFreq_KeyPress);
            // 
            // Scale
            // 
            this.Scale.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Scale.Controls.Add(this.tableLayoutPanel16);
            this.Scale.Location = new System.Drawing.Point(18, 5);
            this.Scale.Name = "Scale";
            this.Scale.Size = new System.Drawing.Size(218, 47);
            this.Scale.TabIndex = 236;
            this.Scale.TabStop = false;
            this.Scale.Text = "Scale";
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.ColumnCount = 2;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.Controls.Add(this.cmb_ScaleType, 1, 0);
            this.tableLayoutPanel16.Controls.Add(this.cmb_AxisType, 0, 0);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 1;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(212, 28);
            this.tableLayoutPanel16.TabIndex = 0;
            // 
            // cmb_ScaleType
            // 
            this.cmb_ScaleType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmb_ScaleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ScaleType.FormattingEnabled = true;
            this.cmb_ScaleType.Items.AddRange(new object[] {
            "Logarithmic",
            "Linear"});
            this.cmb_ScaleType.Location = new System.Drawing.Point(109, 3);
            this.cmb_ScaleType.Name = "cmb_ScaleType";
            this.cmb_ScaleType.Size = new System.Drawing.Size(100, 21);
            this.cmb_ScaleType.TabIndex = 217;
            this.cmb_ScaleType.SelectedIndexChanged += new System.EventHandler(this.cmb_ScaleType_SelectedIndexChanged);
            // 
            // cmb_AxisType
            // 
            this.cmb_AxisType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmb_AxisType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_AxisType.FormattingEnabled = true;
            this.cmb_AxisType.Items.AddRange(new object[] {
            "X Axis",
            "Y Axis"});
            this.cmb_AxisType.Location = new System.Drawing.Point(3, 3);
            this.cmb_AxisType.Name = "cmb_AxisType";
            this.cmb_AxisType.Size = new System.Drawing.Size(100, 21);
            this.cmb_AxisType.TabIndex = 235;
            this.cmb_AxisType.SelectedIndexChanged += new System.EventHandler(this.cmb_AxisScaleType_SelectedIndexChanged);
            // 
            // gb_windowing
            // 
            this.gb_windowing.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gb_windowing.Controls.Add(this.tableLayoutPanel4);
            this.gb_windowing.Location = new System.Drawing.Point(1052, 5);
            this.gb_windowing.Name = "gb_windowing";
            this.gb_windowing.Size = new System.Drawing.Size(184, 46);
            this.gb_windowing.TabIndex = 238;
            this.gb_windowing.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel4.Controls.Add(this.lb_window, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cmb_window, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(178, 27);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // lb_window
            // 
            this.lb_window.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lb_window.AutoSize = true;
            this.lb_window.Location = new System.Drawing.Point(3, 7);
            this.lb_window.Name = "lb_window";
            this.lb_window.Size = new System.Drawing.Size(73, 13);
            this.lb_window.TabIndex = 0;
            this.lb_window.Text = "WindowType:";
            // 
            // cmb_window
            // 
            this.cmb_window.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmb_window.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_window.FormattingEnabled = true;
            this.cmb_window.Items.AddRange(new object[] {
            "None",
            "Hamming",
            "Hanning",
            "Blackmann",
            "Triangular"});
            this.cmb_window.Location = new System.Drawing.Point(83, 3);
            this.cmb_window.Name = "cmb_window";
            this.cmb_window.Size = new System.Drawing.Size(92, 21);
            this.cmb_window.TabIndex = 1;
            this.cmb_window.SelectedIndexChanged += new System.EventHandler(this.cmb_window_SelectedIndexChanged);
            // 
            // zedgraphDataXY_freqGraph
            // 
            this.zedgraphDataXY_freqGraph.AutoSize = true;
            this.zedgraphDataXY_freqGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zedgraphDataXY_freqGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedgraphDataXY_freqGraph.Location = new System.Drawing.Point(4, 67);
            this.zedgraphDataXY_freqGraph.Margin = new System.Windows.Forms.Padding(4);
            this.zedgraphDataXY_freqGraph.Name = "zedgraphDataXY_freqGraph";
            this.zedgraphDataXY_freqGraph.ScrollGrace = 0D;
            this.zedgraphDataXY_freqGraph.ScrollMaxX = 0D;
            this.zedgraphDataXY_freqGraph.ScrollMaxY = 0D;
            this.zedgraphDataXY_freqGraph.ScrollMaxY2 = 0D;
            this.zedgraphDataXY_freqGraph.ScrollMinX = 0D;
            this.zedgraphDataXY_freqGraph.ScrollMinY = 0D;
            this.zedgraphDataXY_freqGraph.ScrollMinY2 = 0D;
            this.zedgraphDataXY_freqGraph.Size = new System.Drawing.Size(1270, 566);
            this.zedgraphDataXY_freqGraph.TabIndex = 213;
            this.zedgraphDataXY_freqGraph.TabStop = false;
            this.zedgraphDataXY_freqGraph.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zedgraph_ContextMenuBuilder);
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.ColumnCount = 2;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Controls.Add(this.gb_frslotA, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.gb_frslotB, 1, 0);
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel19.Location = new System.Drawing.Point(3, 640);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 1;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Size = new System.Drawing.Size(1272, 57);
            this.tableLayoutPanel19.TabIndex = 215;
            // 
            // gb_frslotA
            // 
            this.gb_frslotA.Controls.Add(this.tableLayoutPanel20);
            this.gb_frslotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_frslotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_frslotA.Location = new System.Drawing.Point(3, 3);
            this.gb_frslotA.Name = "gb_frslotA";
            this.gb_frslotA.Size = new System.Drawing.Size(630, 51);
            this.gb_frslotA.TabIndex = 0;
            this.gb_frslotA.TabStop = false;
            this.gb_frslotA.Text = "Slot A Channels";
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.ColumnCount = 4;
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel20.Controls.Add(this.cb_fr1slotA, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.cb_fr2slotA, 1, 0);
            this.tableLayoutPanel20.Controls.Add(this.cb_fr3slotA, 2, 0);
            this.tableLayoutPanel20.Controls.Add(this.cb_fr4slotA, 3, 0);
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel20.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 1;
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel20.Size = new System.Drawing.Size(624, 30);
            this.tableLayoutPanel20.TabIndex = 0;
            // 
            // cb_fr1slotA
            // 
            this.cb_fr1slotA.AutoSize = true;
            this.cb_fr1slotA.Checked = true;
            this.cb_fr1slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr1slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr1slotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fr1slotA.ForeColor = System.Drawing.Color.Blue;
            this.cb_fr1slotA.Location = new System.Drawing.Point(3, 3);
            this.cb_fr1slotA.Name = "cb_fr1slotA";
            this.cb_fr1slotA.Size = new System.Drawing.Size(150, 24);
            this.cb_fr1slotA.TabIndex = 0;
            this.cb_fr1slotA.Text = "1-Blue";
            this.cb_fr1slotA.UseVisualStyleBackColor = true;
            // 
            // cb_fr2slotA
            // 
            this.cb_fr2slotA.AutoSize = true;
            this.cb_fr2slotA.Checked = true;
            this.cb_fr2slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr2slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr2slotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fr2slotA.ForeColor = System.Drawing.Color.Green;
            this.cb_fr2slotA.Location = new System.Drawing.Point(159, 3);
            this.cb_fr2slotA.Name = "cb_fr2slotA";
            this.cb_fr2slotA.Size = new System.Drawing.Size(150, 24);
            this.cb_fr2slotA.TabIndex = 1;
            this.cb_fr2slotA.Text = "2-Green";
            this.cb_fr2slotA.UseVisualStyleBackColor = true;
            // 
            // cb_fr3slotA
            // 
            this.cb_fr3slotA.AutoSize = true;
            this.cb_fr3slotA.Checked = true;
            this.cb_fr3slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr3slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr3slotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fr3slotA.ForeColor = System.Drawing.Color.Red;
            this.cb_fr3slotA.Location = new System.Drawing.Point(315, 3);
            this.cb_fr3slotA.Name = "cb_fr3slotA";
            this.cb_fr3slotA.Size = new System.Drawing.Size(150, 24);
            this.cb_fr3slotA.TabIndex = 2;
            this.cb_fr3slotA.Text = "3-Red";
            this.cb_fr3slotA.UseVisualStyleBackColor = true;
            // 
            // cb_fr4slotA
            // 
            this.cb_fr4slotA.AutoSize = true;
            this.cb_fr4slotA.Checked = true;
            this.cb_fr4slotA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr4slotA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr4slotA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_fr4slotA.Location = new System.Drawing.Point(471, 3);
            this.cb_fr4slotA.Name = "cb_fr4slotA";
            this.cb_fr4slotA.Size = new System.Drawing.Size(150, 24);
            this.cb_fr4slotA.TabIndex = 3;
            this.cb_fr4slotA.Text = "4-Black";
            this.cb_fr4slotA.UseVisualStyleBackColor = true;
            // 
            // gb_frslotB
            // 
            this.gb_frslotB.Controls.Add(this.tableLayoutPanel21);
            this.gb_frslotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_frslotB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_frslotB.Location = new System.Drawing.Point(639, 3);
            this.gb_frslotB.Name = "gb_frslotB";
            this.gb_frslotB.Size = new System.Drawing.Size(630, 51);
            this.gb_frslotB.TabIndex = 1;
            this.gb_frslotB.TabStop = false;
            this.gb_frslotB.Text = "Slot B Channels";
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.ColumnCount = 4;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel21.Controls.Add(this.cb_fr1_slotB, 0, 0);
            this.tableLayoutPanel21.Controls.Add(this.cb_fr2slotB, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.cb_fr3slotB, 2, 0);
            this.tableLayoutPanel21.Controls.Add(this.cb_fr4slotB, 3, 0);
            this.tableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel21.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.RowCount = 1;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel21.Size = new System.Drawing.Size(624, 30);
            this.tableLayoutPanel21.TabIndex = 0;
            // 
            // cb_fr1_slotB
            // 
            this.cb_fr1_slotB.AutoSize = true;
            this.cb_fr1_slotB.Checked = true;
            this.cb_fr1_slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr1_slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr1_slotB.ForeColor = System.Drawing.Color.SkyBlue;
            this.cb_fr1_slotB.Location = new System.Drawing.Point(3, 3);
            this.cb_fr1_slotB.Name = "cb_fr1_slotB";
            this.cb_fr1_slotB.Size = new System.Drawing.Size(150, 24);
            this.cb_fr1_slotB.TabIndex = 0;
            this.cb_fr1_slotB.Text = "1-Sky Blue";
            this.cb_fr1_slotB.UseVisualStyleBackColor = true;
            // 
            // cb_fr2slotB
            // 
            this.cb_fr2slotB.AutoSize = true;
            this.cb_fr2slotB.Checked = true;
            this.cb_fr2slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr2slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr2slotB.ForeColor = System.Drawing.Color.Magenta;
            this.cb_fr2slotB.Location = new System.Drawing.Point(159, 3);
            this.cb_fr2slotB.Name = "cb_fr2slotB";
            this.cb_fr2slotB.Size = new System.Drawing.Size(150, 24);
            this.cb_fr2slotB.TabIndex = 1;
            this.cb_fr2slotB.Text = "2-Magenta";
            this.cb_fr2slotB.UseVisualStyleBackColor = true;
            // 
            // cb_fr3slotB
            // 
            this.cb_fr3slotB.AutoSize = true;
            this.cb_fr3slotB.Checked = true;
            this.cb_fr3slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr3slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr3slotB.ForeColor = System.Drawing.Color.Orange;
            this.cb_fr3slotB.Location = new System.Drawing.Point(315, 3);
            this.cb_fr3slotB.Name = "cb_fr3slotB";
            this.cb_fr3slotB.Size = new System.Drawing.Size(150, 24);
            this.cb_fr3slotB.TabIndex = 2;
            this.cb_fr3slotB.Text = "3-Orange";
            this.cb_fr3slotB.UseVisualStyleBackColor = true;
            // 
            // cb_fr4slotB
            // 
            this.cb_fr4slotB.AutoSize = true;
            this.cb_fr4slotB.Checked = true;
            this.cb_fr4slotB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_fr4slotB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_fr4slotB.ForeColor = System.Drawing.Color.Maroon;
            this.cb_fr4slotB.Location = new System.Drawing.Point(471, 3);
            this.cb_fr4slotB.Name = "cb_fr4slotB";
            this.cb_fr4slotB.Size = new System.Drawing.Size(150, 24);
            this.cb_fr4slotB.TabIndex = 3;
            this.cb_fr4slotB.Text = "4-Maroon";
            this.cb_fr4slotB.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmb_ChannelSelect);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Location = new System.Drawing.Point(582, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(186, 36);
            this.panel3.TabIndex = 0;
            this.panel3.Visible = false;
            // 
            // cmb_ChannelSelect
            // 
            this.cmb_ChannelSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ChannelSelect.FormattingEnabled = true;
            this.cmb_ChannelSelect.Location = new System.Drawing.Point(121, 15);
            this.cmb_ChannelSelect.Name = "cmb_ChannelSelect";
            this.cmb_ChannelSelect.Size = new System.Drawing.Size(128, 21);
            this.cmb_ChannelSelect.TabIndex = 214;
            this.cmb_ChannelSelect.SelectedIndexChanged += new System.EventHandler(this.cmb_ChannelSelect_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 216;
            this.label5.Text = "Channel Select:";
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // GestureXYIViewClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1286, 782);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.tabXYIGraphControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GestureXYIViewClass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Graph View";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GestureXYIViewClass_FormClosing);
            this.Controls.SetChildIndex(this.panelDataRate, 0);
            this.Controls.SetChildIndex(this.tabXYIGraphControl, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.mtbCalibrationTarget, 0);
            this.Controls.SetChildIndex(this.cbCalcDIThreshold, 0);
            this.Controls.SetChildIndex(this.lbl_calibA, 0);
            this.Controls.SetChildIndex(this.mtbCalibrationTarget_B, 0);
            this.Controls.SetChildIndex(this.lbl_CalibB, 0);
            this.Controls.SetChildIndex(this.lblDummyCalibration, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numSamplesCount)).EndInit();
            this.tabXYIGraphControl.ResumeLayout(false);
            this.tabTimeView.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbSDAvgSlotB.ResumeLayout(false);
            this.SlotBAvglayout.ResumeLayout(false);
            this.gb_slotB_Stdev.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.gb_slotB_Avg.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.gb_SlotB.ResumeLayout(false);
            this.SlotBlayout.ResumeLayout(false);
            this.SlotBlayout.PerformLayout();
            this.gb_SlotA.ResumeLayout(false);
            this.SlotALayoout.ResumeLayout(false);
            this.SlotALayoout.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUDMaxVal)).EndInit();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUDMinVal)).EndInit();
            this.gbSDAvgSlotA.ResumeLayout(false);
            this.SlotAAvglayout.ResumeLayout(false);
            this.gb_slotA_Stdev.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.gb_slotA_Avg.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_SDMeanTh)).EndInit();
            this.gb_Comment.ResumeLayout(false);
            this.gb_Comment.PerformLayout();
            this.gb_MedianFilter.ResumeLayout(false);
            this.gb_MedianFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_timegraphCount)).EndInit();
            this.tbl_Zedgraph.ResumeLayout(false);
            this.gb_Nulling.ResumeLayout(false);
            this.BackNullLayout.ResumeLayout(false);
            this.gb_NullSwitch.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.gb_NullingControl.ResumeLayout(false);
            this.BackNullControlLayout.ResumeLayout(false);
            this.BackNullControlLayout.PerformLayout();
            this.gb_Offset.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotACh1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotACh2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotACh3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotACh4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotBCh1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotBCh2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotBCh3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SlotBCh4)).EndInit();
            this.tabFrequencyView.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.gb_fftsamples.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FFTSamples)).EndInit();
            this.gb_HPF.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.Scale.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.gb_windowing.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.gb_frslotA.ResumeLayout(false);
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.gb_frslotB.ResumeLayout(false);
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
