/*
 * Hosts the toolbar, status strip, statistics panel and data-rate panel shared by the chip views,
 * and runs streaming on two background threads. InvokePlay checks the calibration target, lets the
 * subclass refuse the start through OnClickStart, then starts a worker whose ThreadProc reads
 * driver samples over the UART bridges, hands them to DataHandlerA and counts them. A
 * lowest-priority thread from PowerCalculationThreadStart turns those counts and the public
 * ConcurrentQueue windows into rates, averages, deviations and SNR. InvokeStop undoes Play and
 * resets the counters. The UDP transfer singleton holds the click delegates and the calibration
 * results.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Media;
using Telritix.CfgSupport;
using Telritix.Register;
using Telritix.Generic;
using Telritix.ASICBridge;
using Telritix.NetworkDataTransfer;
using Telritix.NetworkTransferClass;
using Telritix.ADUX1020Driver;

namespace Telritix.Views
{
    /// <summary>
    /// Subclasses supply device behaviour through the virtual hooks further down. This base calls
    /// those hooks from its worker thread, its power thread and the toolbar handlers, and it owns
    /// thread start and stop, the toolbar enable states and the statistics math.
    /// </summary>
    public class TemplateViewClass : Form
    {
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripStop;
        private System.Windows.Forms.ToolStripButton toolStripCal32KHzClock;
        private System.Windows.Forms.ToolStripButton toolStripButtonPause;
        protected System.Windows.Forms.StatusStrip ssTemplateView;
        private System.Windows.Forms.Label lblCalibration;
        private System.Windows.Forms.Label lblASICCurrentDsp;
        private System.Windows.Forms.Label lblLEDCurrentDsp;
        private System.Windows.Forms.Label lblStatsPage;
        private System.Windows.Forms.Label lblDataRate;
        /// <summary>
        /// Hidden by the designer. Play, Stop and reset enable or disable it only when
        /// m_AllowCalibration is true, so views that never set that flag leave it in its designer
        /// state.
        /// </summary>
        protected System.Windows.Forms.ToolStripButton toolStripChannelConfig;
        /// <summary>
        /// Zero-sized transparent label used only as the anchor control for balloon tooltips. The
        /// calibration code moves it to the point the balloon should aim at before calling
        /// ToolTip.Show.
        /// </summary>
        protected System.Windows.Forms.Label lblDummyCalibration;
        protected System.Windows.Forms.ToolStripStatusLabel ssTemplateViewText;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbSD_X1;
        private System.Windows.Forms.Label lbSD_DI;
        private System.Windows.Forms.Label lbSD_I;
        private System.Windows.Forms.Label lbSD_Y2;
        private System.Windows.Forms.Label lbSD_Y1;
        private System.Windows.Forms.Label lbSD_X2;
        protected System.Windows.Forms.Panel panelDataRate;
        private System.Windows.Forms.Label labelSlowRate;
        private System.Windows.Forms.Label labelFastRate;
        private System.Windows.Forms.GroupBox groupBoxSlow;
        private System.Windows.Forms.GroupBox groupBoxFast;
        private System.Windows.Forms.Label lblSNR;
        private System.Windows.Forms.CheckBox cbAutoUpdate;
        private System.Windows.Forms.Label lblAvgY2;
        private System.Windows.Forms.Label lblAvgY1;
        private System.Windows.Forms.Label lblAvgX2;
        private System.Windows.Forms.Label lblAvgX1;
        private System.Windows.Forms.Label lblYAngle;
        private System.Windows.Forms.Label lblXAngle;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.Label lblSensitivity;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Starts hidden and disabled. Its Checked value is passed to the chip-1020 AFE
        /// calibration. It also gates the DI threshold balloon shown after channel calibration in
        /// the gesture, proximity and XYI views.
        /// </summary>
        public System.Windows.Forms.CheckBox cbCalcDIThreshold;
        public System.Windows.Forms.Label lbl_calibA;
        public System.Windows.Forms.Label lbl_CalibB;
        /// <summary>
        /// Second target box, for slot B. The parameterless constructor fills it from the same app
        /// setting as slot A, and its four-digit mask caps input at 9999.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox mtbCalibrationTarget_B;
        /// <summary>
        /// Slot A calibration target. The four-digit mask caps entry at 9999, so the "over 8192"
        /// checks in the calibration handlers can trigger. InvokePlay disables the box while
        /// streaming and InvokeStop re-enables it.
        /// </summary>
        public System.Windows.Forms.MaskedTextBox mtbCalibrationTarget;
        private System.Windows.Forms.Label lblWindowWidth;
        /// <summary>
        /// Window-width spinner. The designer limits it to 5..10000 in steps of 10, starting at 50,
        /// and every change is mirrored into the options window.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numSamplesCount;
        private System.Windows.Forms.ToolStripButton toolStripLedCalibration;
        protected System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// InvokePlay disables this button and InvokeStop re-enables it, so its Enabled state
        /// tracks whether streaming is stopped.
        /// </summary>
        public System.Windows.Forms.ToolStripButton toolStripPlay;
        private System.Windows.Forms.ToolStripButton toolStripCleargraph;

        /// <summary>
        /// Lag, in samples, between the two sum values subtracted for each dI/dt term in
        /// calculateSD. For example, a lag of 3 pairs sample 3 with sample 0, sample 4 with sample
        /// 1, and so on.
        /// </summary>
        private int DiDtMVal;

        /// <summary>
        /// Disposes the designer-owned components only on an explicit dispose. The threads are
        /// stopped on the closing path, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. Stop and Pause start disabled, and the channel and LED
        /// calibration buttons, both statistics panels and the calibration labels start hidden;
        /// this is the stopped state that InvokePlay and InvokeStop then toggle. The Pause button
        /// uses CheckOnClick, so its checked look flips on every click, separately from m_Pause,
        /// which its Click handler toggles.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateViewClass));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripCal32KHzClock = new System.Windows.Forms.ToolStripButton();
            this.toolStripChannelConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripLedCalibration = new System.Windows.Forms.ToolStripButton();
            this.toolStripStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripPlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.ssTemplateView = new System.Windows.Forms.StatusStrip();
            this.ssTemplateViewText = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.mtbCalibrationTarget = new System.Windows.Forms.MaskedTextBox();
            this.lblCalibration = new System.Windows.Forms.Label();
            this.lblASICCurrentDsp = new System.Windows.Forms.Label();
            this.lblLEDCurrentDsp = new System.Windows.Forms.Label();
            this.lblStatsPage = new System.Windows.Forms.Label();
            this.lblDataRate = new System.Windows.Forms.Label();
            this.lblDummyCalibration = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblWindowWidth = new System.Windows.Forms.Label();
            this.numSamplesCount = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.lblSensitivity = new System.Windows.Forms.Label();
            this.cbAutoUpdate = new System.Windows.Forms.CheckBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.lblSNR = new System.Windows.Forms.Label();
            this.lblYAngle = new System.Windows.Forms.Label();
            this.lbSD_DI = new System.Windows.Forms.Label();
            this.lblXAngle = new System.Windows.Forms.Label();
            this.lbSD_I = new System.Windows.Forms.Label();
            this.lblAvgY2 = new System.Windows.Forms.Label();
            this.lblAvgY1 = new System.Windows.Forms.Label();
            this.lbSD_Y2 = new System.Windows.Forms.Label();
            this.lblAvgX2 = new System.Windows.Forms.Label();
            this.lbSD_Y1 = new System.Windows.Forms.Label();
            this.lblAvgX1 = new System.Windows.Forms.Label();
            this.lbSD_X2 = new System.Windows.Forms.Label();
            this.lbSD_X1 = new System.Windows.Forms.Label();
            this.cbCalcDIThreshold = new System.Windows.Forms.CheckBox();
            this.panelDataRate = new System.Windows.Forms.Panel();
            this.labelFastRate = new System.Windows.Forms.Label();
            this.labelSlowRate = new System.Windows.Forms.Label();
            this.groupBoxSlow = new System.Windows.Forms.GroupBox();
            this.groupBoxFast = new System.Windows.Forms.GroupBox();
            this.lbl_calibA = new System.Windows.Forms.Label();
            this.lbl_CalibB = new System.Windows.Forms.Label();
            this.mtbCalibrationTarget_B = new System.Windows.Forms.MaskedTextBox();
            this.toolStripCleargraph = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.ssTemplateView.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSamplesCount)).BeginInit();
            this.panelDataRate.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCal32KHzClock,
            this.toolStripChannelConfig,
            this.toolStripLedCalibration,
            this.toolStripStop,
            this.toolStripPlay,
            this.toolStripButtonPause,
            this.toolStripCleargraph});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1133, 34);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripCal32KHzClock
            // 
            this.toolStripCal32KHzClock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCal32KHzClock.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCal32KHzClock.Image")));
            this.toolStripCal32KHzClock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCal32KHzClock.Name = "toolStripCal32KHzClock";
            this.toolStripCal32KHzClock.Size = new System.Drawing.Size(23, 31);
            this.toolStripCal32KHzClock.Text = "Calibrate 32KHz Clock";
            this.toolStripCal32KHzClock.Click += new System.EventHandler(this.toolStripCal32KHzClock_Click);
            // 
            // toolStripChannelConfig
            // 
            this.toolStripChannelConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripChannelConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolStripChannelConfig.Image")));
            this.toolStripChannelConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripChannelConfig.Name = "toolStripChannelConfig";
            this.toolStripChannelConfig.Size = new System.Drawing.Size(23, 31);
            this.toolStripChannelConfig.Text = "Channel Auto Calibration";
            this.toolStripChannelConfig.Visible = false;
            this.toolStripChannelConfig.Click += new System.EventHandler(this.toolStripChannelConfig_Click);
            // 
            // toolStripLedCalibration
            // 
            this.toolStripLedCalibration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLedCalibration.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLedCalibration.Image")));
            this.toolStripLedCalibration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLedCalibration.Name = "toolStripLedCalibration";
            this.toolStripLedCalibration.Size = new System.Drawing.Size(23, 31);
            this.toolStripLedCalibration.Text = "Led Calibration";
            this.toolStripLedCalibration.Visible = false;
            this.toolStripLedCalibration.Click += new System.EventHandler(this.toolStripLedCalibration_Click);
            // 
            // toolStripStop
            // 
            this.toolStripStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStop.Enabled = false;
            this.toolStripStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStop.Image")));
            this.toolStripStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripStop.Name = "toolStripStop";
            this.toolStripStop.Size = new System.Drawing.Size(23, 31);
            this.toolStripStop.Text = "Stop Data";
            this.toolStripStop.Click += new System.EventHandler(this.toolStripStop_Click);
            // 
            // toolStripPlay
            // 
            this.toolStripPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPlay.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPlay.Image")));
            this.toolStripPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPlay.Name = "toolStripPlay";
            this.toolStripPlay.Size = new System.Drawing.Size(23, 31);
            this.toolStripPlay.Text = "Play";
            this.toolStripPlay.Click += new System.EventHandler(this.toolStripPlay_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.CheckOnClick = true;
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPause.Enabled = false;
            this.toolStripButtonPause.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPause.Image")));
            this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Size = new System.Drawing.Size(23, 31);
            this.toolStripButtonPause.Text = "Graph Pause";
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // ssTemplateView
            // 
            this.ssTemplateView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ssTemplateViewText,
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.ssTemplateView.Location = new System.Drawing.Point(0, 690);
            this.ssTemplateView.Name = "ssTemplateView";
            this.ssTemplateView.Size = new System.Drawing.Size(1133, 22);
            this.ssTemplateView.SizingGrip = false;
            this.ssTemplateView.Stretch = false;
            this.ssTemplateView.TabIndex = 3;
            // 
            // ssTemplateViewText
            // 
            this.ssTemplateViewText.Name = "ssTemplateViewText";
            this.ssTemplateViewText.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(96, 17);
            this.toolStripStatusLabel1.Text = "Collecting data...";
            // 
            // mtbCalibrationTarget
            // 
            this.mtbCalibrationTarget.Location = new System.Drawing.Point(464, 2);
            this.mtbCalibrationTarget.Mask = "0000";
            this.mtbCalibrationTarget.Name = "mtbCalibrationTarget";
            this.mtbCalibrationTarget.PromptChar = ' ';
            this.mtbCalibrationTarget.Size = new System.Drawing.Size(33, 20);
            this.mtbCalibrationTarget.TabIndex = 4;
            this.mtbCalibrationTarget.Visible = false;
            this.mtbCalibrationTarget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mtbCalibrationTarget_KeyDown);
            // 
            // lblCalibration
            // 
            this.lblCalibration.AutoSize = true;
            this.lblCalibration.Location = new System.Drawing.Point(331, 4);
            this.lblCalibration.Name = "lblCalibration";
            this.lblCalibration.Size = new System.Drawing.Size(129, 13);
            this.lblCalibration.TabIndex = 5;
            this.lblCalibration.Text = "ChannelCalibration Target";
            this.lblCalibration.Visible = false;
            // 
            // lblASICCurrentDsp
            // 
            this.lblASICCurrentDsp.AutoSize = true;
            this.lblASICCurrentDsp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblASICCurrentDsp.Location = new System.Drawing.Point(925, 50);
            this.lblASICCurrentDsp.Name = "lblASICCurrentDsp";
            this.lblASICCurrentDsp.Size = new System.Drawing.Size(115, 16);
            this.lblASICCurrentDsp.TabIndex = 7;
            this.lblASICCurrentDsp.Text = "ASIC Current Data";
            this.lblASICCurrentDsp.Visible = false;
            // 
            // lblLEDCurrentDsp
            // 
            this.lblLEDCurrentDsp.AutoSize = true;
            this.lblLEDCurrentDsp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLEDCurrentDsp.Location = new System.Drawing.Point(925, 72);
            this.lblLEDCurrentDsp.Name = "lblLEDCurrentDsp";
            this.lblLEDCurrentDsp.Size = new System.Drawing.Size(111, 16);
            this.lblLEDCurrentDsp.TabIndex = 8;
            this.lblLEDCurrentDsp.Text = "LED Current Data";
            this.lblLEDCurrentDsp.Visible = false;
            // 
            // lblStatsPage
            // 
            this.lblStatsPage.AutoSize = true;
            this.lblStatsPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatsPage.Location = new System.Drawing.Point(1020, 88);
            this.lblStatsPage.Name = "lblStatsPage";
            this.lblStatsPage.Size = new System.Drawing.Size(84, 20);
            this.lblStatsPage.TabIndex = 9;
            this.lblStatsPage.Text = "Statistics";
            this.lblStatsPage.Visible = false;
            // 
            // lblDataRate
            // 
            this.lblDataRate.AutoSize = true;
            this.lblDataRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataRate.Location = new System.Drawing.Point(924, 95);
            this.lblDataRate.Name = "lblDataRate";
            this.lblDataRate.Size = new System.Drawing.Size(91, 20);
            this.lblDataRate.TabIndex = 10;
            this.lblDataRate.Text = "Data Rate :";
            this.lblDataRate.Visible = false;
            // 
            // lblDummyCalibration
            // 
            this.lblDummyCalibration.AutoSize = true;
            this.lblDummyCalibration.BackColor = System.Drawing.Color.Transparent;
            this.lblDummyCalibration.Location = new System.Drawing.Point(158, 6);
            this.lblDummyCalibration.Name = "lblDummyCalibration";
            this.lblDummyCalibration.Size = new System.Drawing.Size(0, 13);
            this.lblDummyCalibration.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblWindowWidth);
            this.panel1.Controls.Add(this.numSamplesCount);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.lblSensitivity);
            this.panel1.Controls.Add(this.cbAutoUpdate);
            this.panel1.Controls.Add(this.lblOffset);
            this.panel1.Controls.Add(this.lblSNR);
            this.panel1.Controls.Add(this.lblYAngle);
            this.panel1.Controls.Add(this.lbSD_DI);
            this.panel1.Controls.Add(this.lblXAngle);
            this.panel1.Controls.Add(this.lbSD_I);
            this.panel1.Controls.Add(this.lblAvgY2);
            this.panel1.Controls.Add(this.lblAvgY1);
            this.panel1.Controls.Add(this.lbSD_Y2);
            this.panel1.Controls.Add(this.lblAvgX2);
            this.panel1.Controls.Add(this.lbSD_Y1);
            this.panel1.Controls.Add(this.lblAvgX1);
            this.panel1.Controls.Add(this.lbSD_X2);
            this.panel1.Controls.Add(this.lbSD_X1);
            this.panel1.Location = new System.Drawing.Point(908, 264);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(220, 310);
            this.panel1.TabIndex = 12;
            this.panel1.Visible = false;
            // 
            // lblWindowWidth
            // 
            this.lblWindowWidth.AutoSize = true;
            this.lblWindowWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWindowWidth.Location = new System.Drawing.Point(6, 228);
            this.lblWindowWidth.Name = "lblWindowWidth";
            this.lblWindowWidth.Size = new System.Drawing.Size(119, 13);
            this.lblWindowWidth.TabIndex = 256;
            this.lblWindowWidth.Text = "Window average width:";
            // 
            // numSamplesCount
            // 
            this.numSamplesCount.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSamplesCount.Location = new System.Drawing.Point(131, 226);
            this.numSamplesCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numSamplesCount.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numSamplesCount.Name = "numSamplesCount";
            this.numSamplesCount.Size = new System.Drawing.Size(52, 20);
            this.numSamplesCount.TabIndex = 255;
            this.numSamplesCount.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numSamplesCount.ValueChanged += new System.EventHandler(this.numSamplesCount_ValueChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(102, 252);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 22);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(102, 274);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 22);
            this.btnExport.TabIndex = 9;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblSensitivity
            // 
            this.lblSensitivity.AutoSize = true;
            this.lblSensitivity.Location = new System.Drawing.Point(99, 114);
            this.lblSensitivity.Name = "lblSensitivity";
            this.lblSensitivity.Size = new System.Drawing.Size(78, 13);
            this.lblSensitivity.TabIndex = 8;
            this.lblSensitivity.Text = "Sensitivity : NC";
            // 
            // cbAutoUpdate
            // 
            this.cbAutoUpdate.AutoSize = true;
            this.cbAutoUpdate.Location = new System.Drawing.Point(4, 277);
            this.cbAutoUpdate.Name = "cbAutoUpdate";
            this.cbAutoUpdate.Size = new System.Drawing.Size(86, 17);
            this.cbAutoUpdate.TabIndex = 7;
            this.cbAutoUpdate.Text = "Auto Update";
            this.cbAutoUpdate.UseVisualStyleBackColor = true;
            this.cbAutoUpdate.CheckedChanged += new System.EventHandler(this.cbAutoUpdate_CheckedChanged);
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new System.Drawing.Point(11, 114);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(59, 13);
            this.lblOffset.TabIndex = 7;
            this.lblOffset.Text = "Offset : NC";
            // 
            // lblSNR
            // 
            this.lblSNR.AutoSize = true;
            this.lblSNR.Location = new System.Drawing.Point(6, 206);
            this.lblSNR.Name = "lblSNR";
            this.lblSNR.Size = new System.Drawing.Size(57, 13);
            this.lblSNR.TabIndex = 6;
            this.lblSNR.Text = "SNR  : NC";
            // 
            // lblYAngle
            // 
            this.lblYAngle.AutoSize = true;
            this.lblYAngle.Location = new System.Drawing.Point(3, 36);
            this.lblYAngle.Name = "lblYAngle";
            this.lblYAngle.Size = new System.Drawing.Size(71, 13);
            this.lblYAngle.TabIndex = 6;
            this.lblYAngle.Text = "Y_Angle : NC";
            // 
            // lbSD_DI
            // 
            this.lbSD_DI.AutoSize = true;
            this.lbSD_DI.Location = new System.Drawing.Point(99, 184);
            this.lbSD_DI.Name = "lbSD_DI";
            this.lbSD_DI.Size = new System.Drawing.Size(66, 13);
            this.lbSD_DI.TabIndex = 5;
            this.lbSD_DI.Text = "SD_DI  : NC";
            // 
            // lblXAngle
            // 
            this.lblXAngle.AutoSize = true;
            this.lblXAngle.Location = new System.Drawing.Point(3, 12);
            this.lblXAngle.Name = "lblXAngle";
            this.lblXAngle.Size = new System.Drawing.Size(71, 13);
            this.lblXAngle.TabIndex = 5;
            this.lblXAngle.Text = "X_Angle : NC";
            // 
            // lbSD_I
            // 
            this.lbSD_I.AutoSize = true;
            this.lbSD_I.Location = new System.Drawing.Point(6, 184);
            this.lbSD_I.Name = "lbSD_I";
            this.lbSD_I.Size = new System.Drawing.Size(64, 13);
            this.lbSD_I.TabIndex = 4;
            this.lbSD_I.Text = "SD_I    : NC";
            // 
            // lblAvgY2
            // 
            this.lblAvgY2.AutoSize = true;
            this.lblAvgY2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgY2.Location = new System.Drawing.Point(113, 86);
            this.lblAvgY2.Name = "lblAvgY2";
            this.lblAvgY2.Size = new System.Drawing.Size(94, 16);
            this.lblAvgY2.TabIndex = 4;
            this.lblAvgY2.Text = "Avg_Y2 : NC";
            // 
            // lblAvgY1
            // 
            this.lblAvgY1.AutoSize = true;
            this.lblAvgY1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgY1.Location = new System.Drawing.Point(110, 58);
            this.lblAvgY1.Name = "lblAvgY1";
            this.lblAvgY1.Size = new System.Drawing.Size(94, 16);
            this.lblAvgY1.TabIndex = 3;
            this.lblAvgY1.Text = "Avg_Y1 : NC";
            // 
            // lbSD_Y2
            // 
            this.lbSD_Y2.AutoSize = true;
            this.lbSD_Y2.Location = new System.Drawing.Point(99, 162);
            this.lbSD_Y2.Name = "lbSD_Y2";
            this.lbSD_Y2.Size = new System.Drawing.Size(65, 13);
            this.lbSD_Y2.TabIndex = 3;
            this.lbSD_Y2.Text = "SD_Y2 : NC";
            // 
            // lblAvgX2
            // 
            this.lblAvgX2.AutoSize = true;
            this.lblAvgX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgX2.Location = new System.Drawing.Point(3, 86);
            this.lblAvgX2.Name = "lblAvgX2";
            this.lblAvgX2.Size = new System.Drawing.Size(93, 16);
            this.lblAvgX2.TabIndex = 2;
            this.lblAvgX2.Text = "Avg_X2 : NC";
            // 
            // lbSD_Y1
            // 
            this.lbSD_Y1.AutoSize = true;
            this.lbSD_Y1.Location = new System.Drawing.Point(99, 137);
            this.lbSD_Y1.Name = "lbSD_Y1";
            this.lbSD_Y1.Size = new System.Drawing.Size(65, 13);
            this.lbSD_Y1.TabIndex = 2;
            this.lbSD_Y1.Text = "SD_Y1 : NC";
            // 
            // lblAvgX1
            // 
            this.lblAvgX1.AutoSize = true;
            this.lblAvgX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgX1.Location = new System.Drawing.Point(3, 58);
            this.lblAvgX1.Name = "lblAvgX1";
            this.lblAvgX1.Size = new System.Drawing.Size(93, 16);
            this.lblAvgX1.TabIndex = 1;
            this.lblAvgX1.Text = "Avg_X1 : NC";
            // 
            // lbSD_X2
            // 
            this.lbSD_X2.AutoSize = true;
            this.lbSD_X2.Location = new System.Drawing.Point(6, 162);
            this.lbSD_X2.Name = "lbSD_X2";
            this.lbSD_X2.Size = new System.Drawing.Size(65, 13);
            this.lbSD_X2.TabIndex = 1;
            this.lbSD_X2.Text = "SD_X2 : NC";
            // 
            // lbSD_X1
            // 
            this.lbSD_X1.AutoSize = true;
            this.lbSD_X1.Location = new System.Drawing.Point(6, 137);
            this.lbSD_X1.Name = "lbSD_X1";
            this.lbSD_X1.Size = new System.Drawing.Size(65, 13);
            this.lbSD_X1.TabIndex = 0;
            this.lbSD_X1.Text = "SD_X1 : NC";
            // 
            // cbCalcDIThreshold
            // 
            this.cbCalcDIThreshold.AutoSize = true;
            this.cbCalcDIThreshold.Enabled = false;
            this.cbCalcDIThreshold.Location = new System.Drawing.Point(565, 3);
            this.cbCalcDIThreshold.Name = "cbCalcDIThreshold";
            this.cbCalcDIThreshold.Size = new System.Drawing.Size(146, 17);
            this.cbCalcDIThreshold.TabIndex = 13;
            this.cbCalcDIThreshold.Text = "Calculate dI/dt Threshold";
            this.cbCalcDIThreshold.UseVisualStyleBackColor = true;
            this.cbCalcDIThreshold.Visible = false;
            // 
            // panelDataRate
            // 
            this.panelDataRate.Controls.Add(this.labelFastRate);
            this.panelDataRate.Controls.Add(this.labelSlowRate);
            this.panelDataRate.Controls.Add(this.groupBoxSlow);
            this.panelDataRate.Controls.Add(this.groupBoxFast);
            this.panelDataRate.Location = new System.Drawing.Point(908, 118);
            this.panelDataRate.Name = "panelDataRate";
            this.panelDataRate.Size = new System.Drawing.Size(220, 140);
            this.panelDataRate.TabIndex = 14;
            this.panelDataRate.Visible = false;
            // 
            // labelFastRate
            // 
            this.labelFastRate.AutoSize = true;
            this.labelFastRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFastRate.Location = new System.Drawing.Point(33, 101);
            this.labelFastRate.Name = "labelFastRate";
            this.labelFastRate.Size = new System.Drawing.Size(23, 25);
            this.labelFastRate.TabIndex = 1;
            this.labelFastRate.Text = "0";
            // 
            // labelSlowRate
            // 
            this.labelSlowRate.AutoSize = true;
            this.labelSlowRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSlowRate.Location = new System.Drawing.Point(25, 21);
            this.labelSlowRate.Name = "labelSlowRate";
            this.labelSlowRate.Size = new System.Drawing.Size(42, 46);
            this.labelSlowRate.TabIndex = 0;
            this.labelSlowRate.Text = "0";
            // 
            // groupBoxSlow
            // 
            this.groupBoxSlow.Location = new System.Drawing.Point(18, 3);
            this.groupBoxSlow.Name = "groupBoxSlow";
            this.groupBoxSlow.Size = new System.Drawing.Size(125, 73);
            this.groupBoxSlow.TabIndex = 2;
            this.groupBoxSlow.TabStop = false;
            this.groupBoxSlow.Text = "Slow Average";
            // 
            // groupBoxFast
            // 
            this.groupBoxFast.Location = new System.Drawing.Point(18, 82);
            this.groupBoxFast.Name = "groupBoxFast";
            this.groupBoxFast.Size = new System.Drawing.Size(125, 52);
            this.groupBoxFast.TabIndex = 3;
            this.groupBoxFast.TabStop = false;
            this.groupBoxFast.Text = "Fast Average";
            // 
            // lbl_calibA
            // 
            this.lbl_calibA.AutoSize = true;
            this.lbl_calibA.Location = new System.Drawing.Point(434, 5);
            this.lbl_calibA.Name = "lbl_calibA";
            this.lbl_calibA.Size = new System.Drawing.Size(14, 13);
            this.lbl_calibA.TabIndex = 15;
            this.lbl_calibA.Text = "A";
            this.lbl_calibA.Visible = false;
            // 
            // lbl_CalibB
            // 
            this.lbl_CalibB.AutoSize = true;
            this.lbl_CalibB.Location = new System.Drawing.Point(506, 5);
            this.lbl_CalibB.Name = "lbl_CalibB";
            this.lbl_CalibB.Size = new System.Drawing.Size(14, 13);
            this.lbl_CalibB.TabIndex = 17;
            this.lbl_CalibB.Text = "B";
            this.lbl_CalibB.Visible = false;
            // 
            // mtbCalibrationTarget_B
            // 
            this.mtbCalibrationTarget_B.Location = new System.Drawing.Point(526, 3);
            this.mtbCalibrationTarget_B.Mask = "0000";
            this.mtbCalibrationTarget_B.Name = "mtbCalibrationTarget_B";
            this.mtbCalibrationTarget_B.PromptChar = ' ';
            this.mtbCalibrationTarget_B.Size = new System.Drawing.Size(33, 20);
            this.mtbCalibrationTarget_B.TabIndex = 16;
            this.mtbCalibrationTarget_B.Visible = false;
            // 
            // toolStripCleargraph
            // 
            this.toolStripCleargraph.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.toolStripCleargraph.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripCleargraph.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCleargraph.Image")));
            this.toolStripCleargraph.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCleargraph.Name = "toolStripCleargraph";
            this.toolStripCleargraph.Size = new System.Drawing.Size(73, 31);
            this.toolStripCleargraph.Text = "Clear Graph";
            this.toolStripCleargraph.Click += new System.EventHandler(this.toolStripCleargraph_Click);
            // 
            // TemplateViewClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1133, 712);
            this.Controls.Add(this.cbCalcDIThreshold);
            this.Controls.Add(this.lbl_CalibB);
            this.Controls.Add(this.mtbCalibrationTarget_B);
            this.Controls.Add(this.panelDataRate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mtbCalibrationTarget);
            this.Controls.Add(this.lblCalibration);
            this.Controls.Add(this.lblDataRate);
            this.Controls.Add(this.lblStatsPage);
            this.Controls.Add(this.lblLEDCurrentDsp);
            this.Controls.Add(this.lblASICCurrentDsp);
            this.Controls.Add(this.ssTemplateView);
            this.Controls.Add(this.lblDummyCalibration);
            this.Controls.Add(this.lbl_calibA);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TemplateViewClass";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplateViewClass_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ssTemplateView.ResumeLayout(false);
            this.ssTemplateView.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSamplesCount)).EndInit();
            this.panelDataRate.ResumeLayout(false);
            this.panelDataRate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Configuration document. The save-settings handler writes it, and the load handler
        /// replaces it with a fresh instance. Subclasses read and fill it in OnLoadCfg and
        /// OnSaveCfg.
        /// </summary>
        protected CfgFileClass m_cfgFile = new CfgFileClass();
        protected BitValuesClass m_bvc = new BitValuesClass();
        /// <summary>
        /// Shared device-configuration singleton. The apply handler asks it to push its settings to
        /// the chip.
        /// </summary>
        protected DevCfgClass m_devCfg = DevCfgClass.Instance;
     
        /// <summary>
        /// These flags are static, so every view instance shares the same values and a change made
        /// in one view is seen by all others.
        /// </summary>
        protected static string SaveRawComment = "";
        protected static string BaseFileName = "ADPDlog";
        protected static bool TimeviewdataNull = false;
        protected static bool ManualNullOffset = false;
        protected static bool NullOffsetCalculated = false;
        /// <summary>
        /// Raised by the Clear Graph button. Because it is static, a click in any view raises it
        /// for every view.
        /// </summary>
        protected static Boolean cleargraphclicked=false;
        /// <summary>
        /// Window lengths, in milliseconds, for the slow and fast data-rate readouts in
        /// PowerCalculationThread. That loop sleeps about 100 ms per pass, so a window closes on
        /// the first pass past its limit. The rate divides by the true elapsed time, so the
        /// overshoot does not bias it.
        /// </summary>
        private int SLOW_DATARATE_INTERVAL = 5000;
        protected int FAST_DATARATE_INTERVAL = 500;

        /// <summary>
        /// How long Stop waits for the worker to end on its own before aborting it.
        /// </summary>
        private int m_ThreadKillTimeoutMS = 1000;
        /// <summary>
        /// Driver singletons. DriverClass.chipid decides which one a path talks to: chip id 1020
        /// uses DriverClass, and ids whose low byte is at least 22 use DriverClass_22.
        /// </summary>
        private readonly ADUX1020DriverClass DriverClass = ADUX1020DriverClass.Instance;
        private readonly Telritix.ADUX1020Driver.ADUX1022DriverClass DriverClass_22 = Telritix.ADUX1020Driver.ADUX1022DriverClass.Instance;

        /// <summary>
        /// Options-window singleton, kept in step with numSamplesCount.
        /// </summary>
        private OptionsWindowClass m_opt = OptionsWindowClass.Instance;

        /// <summary>
        /// Slot mode strings copied from the UART transfer class on every worker pass. They
        /// therefore change only while streaming over the USB-UART or BT SPP bridge.
        /// </summary>
        public string current_mode = "";
        public string current_modeA = "";


        public string current_modeB = "";

         /// <summary>
         /// Streaming state. ThreadProc reads data only in PLAY or PAUSE and passes it on only in
         /// PLAY. InvokePlay moves the state to PLAY and InvokeStop moves it back to STOP.
         /// </summary>
         public enum STATE
         {
             STOP,
             PAUSE,
             PLAY
         }

        /// <summary>
        /// Tool-mode singleton. When its ToolMode is true, ShowCalibrationTip shows nothing.
        /// </summary>
        protected readonly ToolModeTest m_tm = ToolModeTest.Instance;

        /// <summary>
        /// Three identical 16-entry tables running from 25 to 250 in steps of 15, looked up by
        /// position.
        /// </summary>
        protected readonly int[] LEDCurrentValues_1 = new int[]{25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        protected readonly int[] LEDCurrentValues_2 = new int[] { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        protected readonly int[] LEDCurrentValues_3 = new int[] { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        /// <summary>
        /// Three identical 17-entry tables: 0, then 10 to 100 in steps of 6. Index 1 holds 10 and
        /// index 16 holds 100.
        /// </summary>
        protected readonly int[] LEDCurrentValues_1_40 = new int[] { 0, 10, 16, 22, 28, 34, 40, 46, 52, 58, 64, 70, 76, 82, 88, 94,100 };
        protected readonly int[] LEDCurrentValues_2_40 = new int[] { 0, 10, 16, 22, 28, 34, 40, 46, 52, 58, 64, 70, 76, 82, 88, 94, 100 };
        protected readonly int[] LEDCurrentValues_3_40 = new int[] { 0, 10, 16, 22, 28, 34, 40, 46, 52, 58, 64, 70, 76, 82, 88, 94, 100 };
        /// <summary>
        /// Sample rates looked up by SetOpTime3's sampleval. Valid indices are 0 to 13; any other
        /// index throws IndexOutOfRangeException there.
        /// </summary>
        protected readonly double[] sampleRate = new double[] { 0.1,  0.2,  0.5, 1,  2,  5,  10,  20,  50,  100, 190,  450, 820, 1400 };
        /// <summary>
        /// Powers of two from 1 to 32.
        /// </summary>
        protected readonly int[] decimationRate = new int[] { 1, 2, 4, 8, 16, 32 };

        /// <summary>
        /// UDP transfer singleton. It receives the click delegates from AssignDelegatesUDP, the
        /// play/stop state, the calibration results and the computed statistics in p_sc and
        /// p_sc_AB.
        /// </summary>
        private UDPTransferClass m_udp = UDPTransferClass.Instance;
        /// <summary>
        /// UART transfer singleton, fetched in the parameterless constructor. ThreadProc reads the
        /// modes and sample sizes from it, and the calibration buttons call through it.
        /// </summary>
        protected M2M_UARTTransferClass m2muarttransferclass;

        /// <summary>
        /// Last statistics file chosen. Save always asks for a file and overwrites it, then
        /// remembers the name. Export asks only while this is empty and afterwards appends to the
        /// same file.
        /// </summary>
        private string StatisticsSaveFileName = "";
        
        /// <summary>
        /// Static register accessor shared by every view. Stop, the clock, channel and LED
        /// calibrations, UpdateLedCalResField and SetOpTime3 all dereference it, so it must be set
        /// before any of them runs.
        /// </summary>
        protected static RegisterClass m_rc;

        /// <summary>
        /// This is the constructor that `new TemplateViewClass()` binds to, because C# prefers the
        /// overload that needs no defaulted argument. It reads the calibration target from the app
        /// settings. A missing key yields null, which Convert.ToInt32 turns into 0; a non-numeric
        /// value throws.
        /// </summary>
        public TemplateViewClass()
        {
            InitializeComponent();
            m2muarttransferclass = M2M_UARTTransferClass.Instance;
            m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
            mtbCalibrationTarget.Text= m_CalibrationTarget.ToString();

            m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
            mtbCalibrationTarget_B.Text = m_CalibrationTarget.ToString();

            // The three stopwatches must exist before StopWatch_Start, the stats toggle or
            // PowerCalculationThread touch them.
            stopwatch = new Stopwatch();
            stopWatchSlowRate = new Stopwatch();
            stopWatchFastRate = new Stopwatch();

            m_datahandleronly = false;
        }

        /// <summary>
        /// Handler-only constructor. It builds the controls and records the flag, but it does not
        /// fetch the UART instance, create the stopwatches or read the calibration target. With the
        /// flag set to true, ThreadProc only polls the DataHandler hooks, which need none of those.
        /// </summary>
        public TemplateViewClass(bool datahandleronly = false)
        {
            InitializeComponent();
            m_datahandleronly = datahandleronly;
        }

        /// <summary>
        /// Finalizer. It runs InvokeStop and OnClosing on the garbage collector's finalizer thread
        /// when the form is collected.
        /// </summary>
        ~TemplateViewClass()
        {
            InvokeStop();
            OnClosing();
        }

        /// <summary>
        /// Creates and starts the worker thread that runs ThreadProc. The stop flag is cleared
        /// before Start so the new loop does not exit on its first check. On any exception it logs
        /// the failure, sets the flag back, clears the thread reference and returns false, which
        /// keeps InvokePlay from entering PLAY.
        /// </summary>
        private bool Start()
        {
            Trace.TraceInformation(GetType().Name);
            
            try
            {
                m_stopThread = false;
                m_threadDelegate = () => ThreadProc();
                m_workerThread = new Thread(m_threadDelegate);
                m_workerThread.Start();
                // The priority is raised after Start, so the first moments of ThreadProc run at
                // normal priority.
                m_workerThread.Priority = ThreadPriority.Highest;         
                return (true);
            }
            catch (Exception exc)
            {
                
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message, false);
            }
          
            m_stopThread = true;
            m_workerThread = null;
            return false;
        }

        /// <summary>
        /// Tells the worker to end and waits up to m_ThreadKillTimeoutMS for it. If it has not
        /// finished, it is aborted and then joined without a time limit, after which the matching
        /// driver thread is stopped. When no worker exists it changes nothing and returns false,
        /// which makes InvokeStop skip its reset of buttons and counters.
        /// </summary>
        private bool Stop()
        {
            if (m_workerThread != null)
            {
                // Set before the worker is stopped. The flag lives on the shared register
                // accessor, so m_rc must not be null here.
                m_rc.SetSetReadBack = true;
                m_stopThread = true;
                if (!m_workerThread.Join(m_ThreadKillTimeoutMS))
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                        "m_workerThread.Join(TO) == false", false);
                    m_workerThread.Abort();
                    m_workerThread.Join();
                }
                m_workerThread = null;

                // The exact test for 1020 must come first. 1020 is 0x3FC, whose low byte 0xFC is
                // 252, so it would also pass the low-byte test below. An id such as 1022 (0x3FE)
                // has low byte 254 and reaches the second branch.
                if (DriverClass.chipid == 1020)
                {

                    DriverClass.StopDriverThread();
                }
                else if ((DriverClass.chipid & 0xFF) >= 22)
                {
                    DriverClass_22.StopDriverThread();
                }
                return (true);
            }
          ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
              "m_workerThread != null", false);
          Console.WriteLine("Stop() method catched");
            return (false);
        }

        /// <summary>
        /// Volatile, so the worker sees a stop request from the UI thread on its next loop test
        /// instead of a cached value.
        /// </summary>
        private volatile bool m_stopThread;
        protected Thread m_workerThread;
        private ThreadStart m_threadDelegate;
        /// <summary>
        /// Chosen at construction. When true, ThreadProc polls the handler hooks every 100 ms
        /// instead of reading the driver queue.
        /// </summary>
        private bool m_datahandleronly;
        /// <summary>
        /// Public streaming state. ThreadProc reads it on the worker thread, and InvokePlay and
        /// InvokeStop write it on the UI thread.
        /// </summary>
        public STATE m_state = STATE.STOP;
        /// <summary>
        /// Toggled by the Pause button. Only the statistics hand-off in PowerCalculationThread
        /// checks it here; m_state stays PLAY, so samples keep arriving.
        /// </summary>
        protected bool m_Pause = false;
        private string currentview;

        /// <summary>
        /// Worker loop, ended only by m_stopThread. In handler-only mode it calls the hooks with
        /// null every 100 ms: DataHandler for chip 1020, or DataHandlerA then DataHandlerB for
        /// chips whose low byte is at least 22. Otherwise it reads one block per pass from the
        /// driver queue and forwards it.
        /// </summary>
        private void ThreadProc()
        {
            if (m_datahandleronly == true)
            {
                while (!m_stopThread)
                {
                    try
                    {
                        if (DriverClass.chipid == 1020)
                        {
                            DataHandler(null);
                        }
                        else if ((DriverClass.chipid & 0xFF) >= 22)
                        {
                            DataHandlerA(null);
                            DataHandlerB(null);
                        }

                    }
                    catch (Exception exc)
                    {
                        // Exceptions from the hooks are logged and the loop carries on, so one bad
                        // pass does not end polling.
                        ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message, false);
                        Console.WriteLine("Threadproc() catched");
                    }

                    Thread.Sleep(100);
                }
            }
            else
            {
                while (!m_stopThread)
                {
                    // Nothing is read in STOP; the loop only re-tests the stop flag.
                    if (m_state == STATE.PLAY || m_state == STATE.PAUSE)
                    {
                        double[] dataA = null;
                        byte[] dataB = null;
                        bool dataRead = false;
                        try
                        {
                            if ((m_state == STATE.PLAY) && (dataB != null))
                            {
                                DataHandlerB(dataB);
                            }


                            // Only the USB-UART and BT SPP bridges feed data here. On any other
                            // bridge, dataRead stays false and the pass just sleeps for 1 ms.
                            if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "USB-UART Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "BT SPP Bridge"))
                            {
                                current_mode = m2muarttransferclass.current_mode;
                                current_modeA = m2muarttransferclass.current_modeA;
                                current_modeB = m2muarttransferclass.current_modeB;
                                // The block size is the sum of both slot sample sizes; for
                                // example, 4 for slot A plus 4 for slot B gives an 8-element
                                // buffer. The same value later selects the layout branch in
                                // calculateSD.
                                samplesize = m2muarttransferclass.samplesize_A + m2muarttransferclass.samplesize_B;
                                dataA = new double[samplesize];
                                // Fills dataA from the driver queue. Its return value decides
                                // whether the block is forwarded.
                                dataRead = DriverClass_22.ReadDriverDataQueue(ref dataA, m2muarttransferclass.samplesize_A, m2muarttransferclass.samplesize_B);

                            }
                            
                            // A block is forwarded only when it was read and the UART class
                            // reports Play as clicked. In PAUSE the read still happens, which
                            // drains the queue, but the block is dropped and not counted.
                            if (dataRead && m2muarttransferclass.Control_Play_Click == true)
                            {
                               if (m_state == STATE.PLAY)
                                {
                                    if (dataA != null)
                                    {
                                        DataHandlerA(dataA);
                                    }

                                    // Both counters rise once per block. SampleCount feeds the
                                    // fast rate and SampleCountSlow the slow rate, and
                                    // PowerCalculationThread clears each one when its window
                                    // closes.
                                    SampleCount++;
                                    SampleCountSlow++;
                                }

                            }
                            else 
                            {
                                Thread.Sleep(1);
                            }
                        }
                        catch (Exception exc)
                        {
                            // Prints the block size alongside the exception. The 5 ms sleep keeps
                            // a repeating failure from taking the CPU.
                            Console.WriteLine("Samplesize = {0}", samplesize);
                            ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message, false);
                            Thread.Sleep(5);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closing order matters. The power thread stops first so it no longer reads counters or
        /// writes labels; then streaming stops, the subclass cleanup hook runs and the window is
        /// hidden. The event is not cancelled, so the form still closes.
        /// </summary>
        private void TemplateViewClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            PowerCalculationThreadStop();
            InvokeStop();
            OnClosing();
            this.Hide();
        }

        /// <summary>
        /// Stops streaming, resets the chip through DoReset when chipid is 1020 and redraws the
        /// view controls. When reset is false it returns early, leaving Stop and the channel
        /// calibration button disabled.
        /// </summary>
        private void toolStripReset_Click(object sender, EventArgs e)
        {
            bool reset = false;

            if (m_AllowCalibration)
                toolStripChannelConfig.Enabled = false;
            toolStripStop.Enabled = false;
            InvokeStop();

            if (DriverClass.chipid == 1020)
            {
                reset = DoReset();
            }
            else if ((DriverClass.chipid & 0xFF) >= 22)
            {
            }

            if (reset == false)
            {
                Console.WriteLine("Reset Failed...");
                return;
            }
            RefreshViewControl();

            toolStripCal32KHzClock.Enabled = true;
            if (m_AllowCalibration)
                toolStripChannelConfig.Enabled = true;
        }

        /// <summary>
        /// Runs the 32 kHz clock calibration through the UART transfer class. Off the UI thread it
        /// re-enters itself through m_udp.ClockDelValue, which AssignDelegatesUDP points at this
        /// handler. On success it re-reads the clock, timing and FIFO registers with
        /// I2CGetRegisterValue. The button is disabled while streaming, so the Enabled test keeps
        /// calibration from running mid-stream.
        /// </summary>
        private void toolStripCal32KHzClock_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (ssTemplateView.InvokeRequired)
            {
                // We executed this code on a thread other than the main thread; 
                // re-invoke the method on the main thread.
                this.Invoke(m_udp.ClockDelValue, new Object[] { sender, e });
            }
            else if (toolStripCal32KHzClock.Enabled == true)
            {
                bool calibrated = false;
                calibrated = m2muarttransferclass.ClockCalibration();
                if (calibrated)
                {
                    m_rc.I2CGetRegisterValue("OS32M_CAL_OUT", true);
                    m_rc.I2CGetRegisterValue("OSC32K", true);

                    m_rc.I2CGetRegisterValue("OSC32M_TRIM", true);
                    m_rc.I2CGetRegisterValue("ACCESS_CTRL", true);
                    m_rc.I2CGetRegisterValue("TEST_MODE", true);
                    m_rc.I2CGetRegisterValue("SAMPLING_FREQ", true);
                    m_rc.I2CGetRegisterValue("INT_AVG_MODE", true);
                    m_rc.I2CGetRegisterValue("FIFO_LENGTH", true);
                    MessageBox.Show(" **** Clock Calibration Success **** ");
                }
                else
                {
                    // A failed calibration is reported only when the UART thread is still alive.
                    // If the link is gone the handler returns quietly, restoring the cursor itself
                    // because it skips the final reset.
                    if (m2muarttransferclass.UART_IsAlive_Thread())
                    {
                        MessageBox.Show("Clock Calibration Failed..");
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }
            }
                
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Stop sequence. The subclass OnClickStop hook always runs first, then Stop joins the
        /// worker. Only when Stop returns true are the state, UDP state, buttons, rate labels,
        /// counters and minRaw reset; when no worker was running, only the hook and a console line
        /// happen.
        /// </summary>
        protected void InvokeStop()
        {
            OnClickStop();
            if (Stop() == true)
            {
                m_state = STATE.STOP;
                m_udp.state = UDPTransferClass.State.STOP;
                m_udp.UDPClientEnabled = false;
                toolStripPlay.Enabled = true;
                toolStripStop.Enabled = false;
                toolStripButtonPause.Enabled = false;
                toolStripButtonPause.Checked = false;
                // Clock and LED calibration are allowed again only once streaming has stopped.
                toolStripCal32KHzClock.Enabled = true;
                toolStripLedCalibration.Enabled = true;
                if (m_AllowCalibration)
                    toolStripChannelConfig.Enabled = true;
                // Both readouts go back to 0. SetDataRate ignores this call while the form is
                // hidden.
                SetDataRate(0.0, true);
                SetDataRate(0.0, false);
                DriverModeAB = 0;
                SampleCount = 0;
                SampleCountSlow = 0;
                // Both SNR formulas subtract the sum of four of these entries from the window
                // average, so the table is restored for the next run.
                minRaw[0] = 100000;
                minRaw[1] = 100000;
                minRaw[2] = 100000;
                minRaw[3] = 100000;
                minRaw[4] = 100000;
                minRaw[5] = 100000;
                minRaw[6] = 100000;
                minRaw[7] = 100000;
                linesDone = 0;
                ssTemplateViewText.Text = "";
                DriverClass_22.is_playclicked = false;
                DriverClass.is_playclicked = false;
                DriverClass.is_powerCalculation_Done = false;
                // The target box is re-enabled here; InvokePlay locks it so the target cannot
                // change mid-stream.
                mtbCalibrationTarget.Enabled = true;

            }
            else
            {
             Console.WriteLine("stop() method == false");   
            }
           
        }

        /// <summary>
        /// Toolbar Stop. Off the UI thread it re-enters through m_udp.StopDelValue, which
        /// AssignDelegatesUDP sets, and Control.Invoke waits until the UI thread has run it.
        /// </summary>
        private void toolStripStop_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (ssTemplateView.InvokeRequired)
            {
                // We executed this code on a thread other than the main thread; 
                // re-invoke the method on the main thread.
                this.Invoke(m_udp.StopDelValue, new Object[] { sender, e });
            }
            else
            {
                InvokeStop();
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Start sequence. Only from STOP does it validate the target, consult OnClickStart and
        /// start the worker; from any other state it just switches back to PLAY and updates the
        /// buttons. Any failed check returns before the state changes, leaving the toolbar as it
        /// was.
        /// </summary>
        protected void InvokePlay()
        {
            if (m_state == STATE.STOP)
            {

                // Empty mask text means no target was typed, so the start is refused before any
                // hook runs.
                if (mtbCalibrationTarget.Text == "")
                {
                    MessageBox.Show("Channel Calibration target should not be empty");
                    return;
                }
                // The subclass may fill DriverModeA and DriverModeB here, and it refuses the start
                // by returning false.
                if (OnClickStart(ref DriverModeA,ref DriverModeB) == false)
                {
                    return;
                }
                if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "UART Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "BT SPP Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "USB-UART Bridge"))
               {
                    // When both slot modes come back as 0 on a UART-type bridge, the combined mode
                    // is set to 7. InvokeStop clears it to 0 again.
                    if (DriverModeA == 0 && DriverModeB == 0)
                    {
                        DriverModeAB = 7;
                    }
                }
                if (Start() == false)
                {
                    return;
                }
            }
            m_state = STATE.PLAY;
            m_udp.state = UDPTransferClass.State.PLAY;
            toolStripPlay.Enabled = false;
            toolStripStop.Enabled = true;
            toolStripCal32KHzClock.Enabled = false;
            if (m_AllowCalibration)
                toolStripChannelConfig.Enabled = false;
            toolStripLedCalibration.Enabled = false;
            ssTemplateViewText.Text = "";
            // Tells both drivers that Play is active; InvokeStop clears the same flags.
            DriverClass_22.is_playclicked = true;

            DriverClass.is_playclicked = true;
            m_Pause = false;
            toolStripButtonPause.Enabled = true;
           
              mtbCalibrationTarget.Enabled = false;
        }

        /// <summary>
        /// Toolbar Play, re-entered through m_udp.PlayDelValue when called off the UI thread. Clear
        /// Graph is enabled afterwards even when InvokePlay returned early.
        /// </summary>
        private void toolStripPlay_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
           
            if (ssTemplateView.InvokeRequired)
            {
                // We executed this code on a thread other than the main thread; 
                // re-invoke the method on the main thread.
                this.Invoke(m_udp.PlayDelValue, new Object[] { sender, e });
            }
            else
            {
                InvokePlay();
            }
            toolStripCleargraph.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// View-identity hooks. The base compares the tab name with the gesture, proximity and XYI
        /// names to decide on the DI threshold balloon. It compares the view name with "Graph View"
        /// (UART channel calibration) and "Gesture Atom View" (no data-rate panel). The base value
        /// "temp" matches none of these names.
        /// </summary>
        protected virtual string GetCurrentViewTabName() {
            return ("temp");
        }
        protected virtual string GetCurrentViewName() {
            return("temp");
        }
        protected virtual bool InitializeDevice() {
            return (true);
        }
        protected virtual bool RefreshViewControl() {
            return (true);
        }
        /// <summary>
        /// The default shutdown stops the power thread before streaming, the same order as form
        /// closing.
        /// </summary>
        protected virtual bool ShutDownDevice()
        {
            PowerCalculationThreadStop();
            InvokeStop();
            return (true);
        }
        /// <summary>
        /// Data hooks called by ThreadProc on the worker thread, not the UI thread, so overrides
        /// that touch controls must marshal to the UI thread. The base versions ignore the data.
        /// </summary>
        protected virtual bool DataHandler(Byte[] data) {
            return (true);
        }
        protected virtual bool DataHandlerA(Double[] data)
        {
            return (true);
        }
        protected virtual bool DataHandlerB(Byte[] data)
        {
            return (true);
        }
        protected virtual bool OnClickCalibrate() { return(true); }

        /// <summary>
        /// Receives the per-slot statistics from PowerCalculationThread, on that background thread,
        /// once per fast window unless paused.
        /// </summary>
        protected virtual void setStatisticsData(StatsClass sc_A, StatsClass sc_B) { }
        
        /// <summary>
        /// Clears the sample counters and the minimum table and restarts all three stopwatches. The
        /// first power, slow and fast windows are therefore measured from this call.
        /// </summary>
        protected void StopWatch_Start()
        {
              
            SampleCount = 0;
            SampleCountSlow = 0;
            minRaw[0] = 100000;
            minRaw[1] = 100000;
            minRaw[2] = 100000;
            minRaw[3] = 100000;
            minRaw[4] = 100000;
            minRaw[5] = 100000;
            minRaw[6] = 100000;
            minRaw[7] = 100000;
            linesDone = 0;
            stopwatch.Reset();
            stopwatch.Start();
            stopWatchSlowRate.Reset();
            stopWatchSlowRate.Start();
            stopWatchFastRate.Reset();
            stopWatchFastRate.Start();
            
        }

        /// <summary>
        /// Stops the stopwatches without resetting them. While they are stopped their elapsed time
        /// no longer grows, so PowerCalculationThread's windows stop closing.
        /// </summary>
        protected void StopWatch_Stop()
        {
            if (stopwatch.IsRunning)
            {
                stopwatch.Stop();
            }
            if (stopWatchSlowRate.IsRunning)
            {
                stopWatchSlowRate.Stop();
            }
            if (stopWatchFastRate.IsRunning)
            {
                stopWatchFastRate.Stop();
            }
        }
        protected virtual bool SlotAvgChanged()
        {
            return (true);
        }
        /// <summary>
        /// Single-mode start hook; InvokePlay uses the two-slot overload below. Both base versions
        /// clear the status text and return true, so the start goes ahead.
        /// </summary>
        protected virtual bool OnClickStart(ref int mode)
        {
            ssTemplateViewText.Text = "";
            ssTemplateView.Refresh();
            return (true);
        }

        protected virtual bool OnClickStart(ref int modeA,ref int modeB)
        {
            ssTemplateViewText.Text = "";
            ssTemplateView.Refresh();
            return (true);
        }
        protected virtual bool OnClickStop()
        {
            return (true);
        }  
        protected virtual bool OnClickPause()
        {
            return (true);
        }
       

        protected int SampleCount;
        protected int SampleCountSlow;
        private Stopwatch stopwatch;
        private Stopwatch stopWatchSlowRate;
        private Stopwatch stopWatchFastRate;
        /// <summary>
        /// When false, Play, Stop and reset leave the channel calibration button alone, and the
        /// chip-1020 and non-Graph-View calibration paths do nothing.
        /// </summary>
        protected bool m_AllowCalibration = false;
        private int DriverMode = 0;
        /// <summary>
        /// Slot modes filled by OnClickStart through its ref arguments.
        /// </summary>
        public int DriverModeA = 0;
        public int DriverModeB=0;
        /// <summary>
        /// Combined mode: set to 7 when both slot modes are 0 on a UART-type bridge, and cleared to
        /// 0 by InvokeStop.
        /// </summary>
        public int DriverModeAB =0;
        public int m_CalibrationTarget=0;
        public int m_CalibrationTarget_B = 0;
        /// <summary>
        /// Current block size from the UART class, slot A plus slot B. calculateSD branches on it.
        /// </summary>
        public int samplesize=0;
        public int samplesizeA = 0;
        public int samplesizeB = 0;
        /// <summary>
        /// View mode recorded by PowerCalculationThreadStart. It is used for power readings and for
        /// the chip-1020 calibration.
        /// </summary>
        private ADUX1020DriverClass.AppOpModes CurrentView;
        private Telritix.ADUX1020Driver.ADUX1022DriverClass.AppOpModes CurrentView_22;

        #region Data Save
        protected bool filePlayCheck = false;
        protected string playFileLocation = "";
        protected int totalLines = 0;
        /// <summary>
        /// Number of lines consumed by SimulateFromFile. It is reset to 0 on stop, when the
        /// stopwatches restart and at end of file.
        /// </summary>
        private int linesDone = 0;
        /// <summary>
        /// Raw-data source for SimulateFromFile. While it is null, each call returns without
        /// touching the buffer.
        /// </summary>
        protected TextReader rawdataFile;
        private delegate void SimulateFromFileCallback(ref Byte[] data);
        #endregion

        #region Cfg Files
        /// <summary>
        /// Cfg hooks. OnLoadCfg runs after a file is loaded into m_cfgFile. OnSaveCfg runs before
        /// saving and must return true for the save to happen. OnClosing runs when the form closes
        /// or is finalized.
        /// </summary>
        protected virtual bool OnLoadCfg() { return (true); }
        protected virtual bool OnSaveCfg() { return (true); }
        protected virtual bool OnClosing() { return (true); }
        /// <summary>
        /// PowerCalculationThread calls GraphRedraw on its own thread about every 100 ms.
        /// ledcurrentUpdate receives each LED register name right after that register is read.
        /// </summary>
        protected virtual void GraphRedraw(){}
        protected virtual void ledcurrentUpdate(string ledCurrent) { }

        /// <summary>
        /// Loads a cfg file. A fresh CfgFileClass replaces the old one so nothing from the previous
        /// file remains, and then the subclass applies it in OnLoadCfg. Cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void toolStripBtnLoadViewSettings_Click(object sender, EventArgs e)
        {
            var openFileDialog1 = new OpenFileDialog
            {
                Filter = @"cfg files (*.cfg)|*.cfg|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
                DefaultExt = "cfg",
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + @".\SampleCfgs"
            };

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                m_cfgFile = new CfgFileClass();
                m_cfgFile.LoadXml(openFileDialog1.FileName);
                OnLoadCfg();
            }
        }

        /// <summary>
        /// Saves a cfg file. The subclass first copies its settings into m_cfgFile through
        /// OnSaveCfg. Only when that returns true is the chosen name stored in the document and the
        /// XML written; otherwise an error is logged and nothing is written.
        /// </summary>
        private void toolStripBtnSaveViewSettings_Click(object sender, EventArgs e)
        {
            var saveFileDialog1 = new SaveFileDialog
            {
                Filter = @"cfg files (*.cfg)|*.cfg|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
                OverwritePrompt = true,
                DefaultExt = "cfg",
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath) + @".\SampleCfgs"
            };

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                if (m_cfgFile == null)
                    m_cfgFile = new CfgFileClass();
                if (OnSaveCfg() == true && m_cfgFile != null)
                {
                    m_cfgFile.SetConfigName(saveFileDialog1.FileName);
                    m_cfgFile.SaveXml(saveFileDialog1.FileName);
                }
                else
                  ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                        "(OnSaveCfg() == true && m_cfgFile != null) false", false);
            }
        }
        #endregion
        #region Questionable functions

        /// <summary>
        /// Thin wrappers over the chip-1020 driver reset and idle calls; they return the driver's
        /// result unchanged.
        /// </summary>
        protected bool DoReset()
        {
            return DriverClass.ADUX1020_DoReset();
        }

        protected bool DoIdle()
        {
            return DriverClass.ADUX1020_DoIdle();
        }

        #endregion


        /// <summary>
        /// Pushes the loaded device configuration to the chip. A false result shows an error (the
        /// true flag) and stops. After applying, the status text reports whether the view controls
        /// could be re-read from the registers.
        /// </summary>
        private void toolStripApplyCfg_Click(object sender, EventArgs e)
        {
           
            if (m_devCfg.ApplyDevCfg() == false)
            {
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    "No Device Configuration Loaded", true);
                return;
            }
            if (RefreshViewControl() == true)
            {
                ssTemplateViewText.Text = "Your recent device configuration file was applied successfully.";
            }
            else
            {
                ssTemplateViewText.Text = "Unable to read data from register.";
            }
            ssTemplateView.Refresh();
        }

        /// <summary>
        /// Flips m_Pause; the button's CheckOnClick flips its look. The tooltip names the next
        /// action, and Clear Graph is disabled while paused.
        /// </summary>
        public void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            m_Pause = !m_Pause;
            if (m_Pause == false)
            {
                toolStripButtonPause.ToolTipText = "Pause";

                toolStripCleargraph.Enabled = true;
            }
            else
            {
                toolStripButtonPause.ToolTipText = "Resume";

                toolStripCleargraph.Enabled = false;
            }
        }

        /// <summary>
        /// Channel offset calibration, which first requires a non-empty target. For chip 1020 it
        /// validates the target, runs the driver AFE calibration and shows the resulting
        /// deviations. For chips whose low byte is at least 22, "Graph View" calibrates through the
        /// UART class and re-reads the eight offset registers, while other views validate the
        /// target and refresh the OP_MODE_CFG register. Every outcome is recorded in
        /// m_udp.offsetcalibStatus.
        /// </summary>
        private void toolStripChannelConfig_Click(object sender, EventArgs e)
        {
           
            if (mtbCalibrationTarget.Text == "")
            {
                MessageBox.Show("Channel Calibration target should not be empty");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            bool result;
                if (DriverClass.chipid == 1020)
                {
                    // Off the UI thread the handler re-enters through m_udp.OffsetDelValue and
                    // returns, so the rest always runs on the UI thread.
                    if (ssTemplateView.InvokeRequired)
                    {
                        // We executed this code on a thread other than the main thread; 
                        // re-invoke the method on the main thread.
                        this.Invoke(m_udp.OffsetDelValue, new Object[] { sender, e }); return;

                    }
                    if (m_AllowCalibration)
                    {
                        m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.INPROGRESS;

                        try
                        {
                            // Target check. Text that is empty or not a number throws and lands in
                            // the catch. A value over 8192, such as 9000, is replaced with the
                            // app-setting value. Both paths show the allowed range, mark the
                            // calibration as FAIL and write the fallback back into the box.
                            m_CalibrationTarget = Convert.ToInt32(mtbCalibrationTarget.Text);
                            if (m_CalibrationTarget > 8192)
                            {
                                m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
                                MessageBox.Show("Allowed Calibration target is between 0 to 8192 only \n Device Channel auto calibration failed");
                                ssTemplateViewText.Text = "Device Channel auto calibration failed";
                                ssTemplateView.Refresh();
                                mtbCalibrationTarget.Text = m_CalibrationTarget.ToString();
                                m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.FAIL;

                                return;

                            }
                        }
                        catch
                        {
                            m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
                            MessageBox.Show("Allowed Calibration target is between 0 to 8192 only \n Device Channel auto calibration failed");
                            ssTemplateViewText.Text = "Device Channel auto calibration failed";
                            ssTemplateView.Refresh();
                            mtbCalibrationTarget.Text = m_CalibrationTarget.ToString();
                            m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.FAIL;
                            return;
                        }
                        mtbCalibrationTarget.Text = m_CalibrationTarget.ToString();
                        ssTemplateViewText.Text = "ADUX Channel auto calibration takes few seconds... Please wait.";
                        ssTemplateView.Refresh();
                        Cursor.Current = Cursors.WaitCursor;

                            // Blocking call that receives the target, the status label, the
                            // recorded view mode and the DI threshold checkbox state. The UI
                            // thread waits until it returns.
                            result = DriverClass.ADUX1020_AFE_Calibration(m_CalibrationTarget, ssTemplateViewText,
                                CurrentView,
                                cbCalcDIThreshold.Checked);
                        SystemSounds.Beep.Play();
                        if (result == true)
                        {
                            ssTemplateViewText.Text = "Device Channel auto calibration completed successfully";
                            ssTemplateView.Refresh();
                            m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.PASS;
                            MessageBox.Show("Device Channel auto calibration completed successfully");
                        }
                        else
                        {
                            ssTemplateViewText.Text = "Device Channel auto calibration failed";
                            ssTemplateView.Refresh();
                            m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.FAIL;
                            MessageBox.Show("Device Channel auto calibration failed");
                        }
                        // Here the driver's deviations are rounded to whole numbers, so 12.46
                        // shows as 12. The low-byte-22 branch below keeps one decimal.
                        lbSD_X1.Text = "SD_X1 : " + Math.Round(DriverClass.GetSD_X1, 0).ToString();
                        lbSD_X2.Text = "SD_X2 : " + Math.Round(DriverClass.GetSD_X2, 0).ToString();
                        lbSD_Y1.Text = "SD_Y1 : " + Math.Round(DriverClass.GetSD_Y1, 0).ToString();
                        lbSD_Y2.Text = "SD_Y2 : " + Math.Round(DriverClass.GetSD_Y2, 0).ToString();
                        lbSD_I.Text = "SD_I    : " + Math.Round(DriverClass.GetSD_I, 0).ToString();
                        lbSD_DI.Text = "SD_DI  : " + Math.Round(DriverClass.GetSD_DI, 0).ToString();
                        RefreshViewControl();
                        if(GetCurrentViewTabName() == "Gesture Atom View" || GetCurrentViewTabName() == "Proximity View" || GetCurrentViewTabName() == "Graph XYI")
                        {
                            if (cbCalcDIThreshold.Checked == true)//if calibration with calc DI Threshold alone
                            {
                                m_balloonTip.ToolTipTitle = "DI Threshold Update";

                                string balloonMessage = "Current Value :\t" + DriverClass.GetCurrDIThreshold + "\n Previous Value :\t" + DriverClass.GetPreDIThreshold;
                                
                                
                                // Moves the anchor label so the balloon points near the area that
                                // belongs to the view mode. Other modes keep wherever the label
                                // was last placed.
                                switch (CurrentView)
                                {
                                    case ADUX1020DriverClass.AppOpModes.Proximity:

                                        lblDummyCalibration.Location = new Point(219, 118);
                                        break;
                                    case ADUX1020DriverClass.AppOpModes.GraphHRM:
                                        lblDummyCalibration.Location = new Point(459, 90);
                                        break;
                                    case ADUX1020DriverClass.AppOpModes.GraphHRM_MultiSlotView:
                                        lblDummyCalibration.Location = new Point(543, 96);
                                        break;


                                }


                                // The balloon appears only if the threshold changed. It stays for
                                // 3 seconds, offset 10 px left and 80 px up from the anchor.
                                if (DriverClass.GetCurrDIThreshold != DriverClass.GetPreDIThreshold)
                                {
                                  
                                        
                                        m_balloonTip.Show(balloonMessage, lblDummyCalibration, -10, -80, 3000);
                                    
                                    
                                }
                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }
                else if ((DriverClass.chipid & 0xFF) >= 22)
                {
                    result = false;
                    if (ssTemplateView.InvokeRequired)
                    {
                        // We executed this code on a thread other than the main thread; 
                        // re-invoke the method on the main thread.
                        this.Invoke(m_udp.OffsetDelValue, new Object[] { sender, e }); return;

                    }
                    // Graph View path. Only the USB-UART bridge runs ChannelCalibration, using the
                    // raw box text as the target; on any other bridge result stays false and the
                    // failure branch runs. This branch always returns, so the checks below apply
                    // only to other views.
                    if(GetCurrentViewName() == "Graph View")
                    {
                        if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "USB-UART Bridge"))
                        {

                            result = m2muarttransferclass.ChannelCalibration(mtbCalibrationTarget.Text);
                        }
                        if (result == true)
                        {
                            m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.PASS;
                            // Re-reads all eight slot A and slot B channel offset registers, so
                            // the register view reflects the chip after calibration.
                            m_rc.I2CGetRegisterValue("CH1_OFFSET_A", true);
                            m_rc.I2CGetRegisterValue("CH2_OFFSET_A", true);
                            m_rc.I2CGetRegisterValue("CH3_OFFSET_A", true);
                            m_rc.I2CGetRegisterValue("CH4_OFFSET_A", true);
                            m_rc.I2CGetRegisterValue("CH1_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH2_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH3_OFFSET_B", true);
                            m_rc.I2CGetRegisterValue("CH4_OFFSET_B", true);
                            if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "USB-UART Bridge"))
                            {
                                m2muarttransferclass.refresh_Opmode();
                            }
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Device Channel Auto Calibration Completed Successfully");
                        }

                        else
                        {
                            // A failure also sets the UDP status byte before the FAIL flag.
                            m_udp.resultStatus = UDPTransferClass.StatusByte.PWM_LEFT;
                            m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.FAIL;
                            MessageBox.Show("Device Channel Auto Calibration Failed..Try Again");
                            Cursor.Current = Cursors.Default;
                        }
                        return;

                    }
                    if (m_AllowCalibration)
                    {
                        try
                        {
                            m_CalibrationTarget = Convert.ToInt32(mtbCalibrationTarget.Text);
                            if (m_CalibrationTarget > 8192)
                            {
                                m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
                                MessageBox.Show("Allowed Calibration target is between 0 to 8192 only \n Device Channel auto calibration failed");
                                ssTemplateViewText.Text = "Device Channel auto calibration failed";
                                ssTemplateView.Refresh();
                                m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.FAIL;
                                return;

                            }
                        }
                        catch
                        {
                            m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
                            MessageBox.Show("Allowed Calibration target is between 0 to 8192 only \n Device Channel auto calibration failed");
                            ssTemplateViewText.Text = "Device Channel auto calibration failed";
                            ssTemplateView.Refresh();
                            m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.FAIL;
                            return;
                        }

                        m_CalibrationTarget = Convert.ToInt32(mtbCalibrationTarget.Text);
                        ssTemplateViewText.Text = "ADUX Channel auto calibration takes few seconds... Please wait.";
                        ssTemplateView.Refresh();
                        Cursor.Current = Cursors.WaitCursor;
                        result = false;

                        SystemSounds.Beep.Play();
                        string result_str = string.Empty;
                  // Finds the register binding whose name contains OP_MODE_CFG and refreshes that
                  // one entry. The loop stops at the first match, and the names list is indexed by
                  // the binding list's positions.
                  List<string> regNames = m_rc.m_regBindingList.GetRegNames();
                        for(int i = 0;i < m_rc.m_regBindingList.Count;i++)
                        {
                            if (regNames[i].Contains("OP_MODE_CFG"))
                            {
                                m_rc.DoBindingListRegisterRefresh(i);
                                break;
                            }
                        }
                        if (result == true)
                        {
                            result_str = " Device Channel auto calibration completed successfully ";
                            ssTemplateViewText.Text = result_str;
                            ssTemplateView.Refresh();
                            m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.PASS;
                            MessageBox.Show(result_str);
                        }
                        else
                        {
                            result_str = " Device Channel auto calibration failed";
                            ssTemplateViewText.Text = result_str;
                            ssTemplateView.Refresh();
                            m_udp.offsetcalibStatus = UDPTransferClass.OffsetCalibStatus.FAIL;
                            MessageBox.Show(result_str);
                        }

                        // Here the deviations keep one decimal, so 12.46 shows as 12.5.
                        lbSD_X1.Text = "SD_X1 : " + Math.Round(DriverClass.GetSD_X1, 1).ToString();
                        lbSD_X2.Text = "SD_X2 : " + Math.Round(DriverClass.GetSD_X2, 1).ToString();
                        lbSD_Y1.Text = "SD_Y1 : " + Math.Round(DriverClass.GetSD_Y1, 1).ToString();
                        lbSD_Y2.Text = "SD_Y2 : " + Math.Round(DriverClass.GetSD_Y2, 1).ToString();
                        lbSD_I.Text = "SD_I    : " + Math.Round(DriverClass.GetSD_I, 1).ToString();
                        lbSD_DI.Text = "SD_DI  : " + Math.Round(DriverClass.GetSD_DI, 1).ToString();
                        RefreshViewControl();
                        if (GetCurrentViewTabName() == "Gesture Atom View" || GetCurrentViewTabName() == "Proximity View" || GetCurrentViewTabName() == "Graph XYI")
                        {
                            if (cbCalcDIThreshold.Checked == true)// if calibration with calc DI Threshold alone
                            {
                                m_balloonTip.ToolTipTitle = "DI Threshold Update";

                                string balloonMessage = "Current Value :\t" + DriverClass.GetCurrDIThreshold + "\n Previous Value :\t" + DriverClass.GetPreDIThreshold;


                                switch (CurrentView_22)
                                {
                                    case Telritix.ADUX1020Driver.ADUX1022DriverClass.AppOpModes.Proximity:

                                        lblDummyCalibration.Location = new Point(219, 118);
                                        break;
                                    case Telritix.ADUX1020Driver.ADUX1022DriverClass.AppOpModes.GraphHRM:
                                        lblDummyCalibration.Location = new Point(459, 90);
                                        break;
                                    case Telritix.ADUX1020Driver.ADUX1022DriverClass.AppOpModes.GraphHRM_MultiSlotView:
                                        lblDummyCalibration.Location = new Point(543, 96);

                                        break;
                                }


                                if (DriverClass.GetCurrDIThreshold != DriverClass.GetPreDIThreshold)
                                {
                                    
                                        m_balloonTip.Show(balloonMessage, lblDummyCalibration, -10, -80, 3000);
                                    
                                }

                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }

                }
        
    }

        /// <summary>
        /// Sets the LED current label from any thread. Off the UI thread it calls itself again
        /// through Control.Invoke, which blocks the caller until the UI thread has set the text.
        /// </summary>
        private void LEDCurrenDspLabel(string value)
        {
            if(lblLEDCurrentDsp.InvokeRequired)
            {
                // We executed this code on a thread other than the main thread; 
                // re-invoke the method on the main thread.
                LEDCurrenDspLabelCallback d = new LEDCurrenDspLabelCallback(LEDCurrenDspLabel);
                this.Invoke(d, new object[] { value });
                return;
            }
            lblLEDCurrentDsp.Text = value;
        }
        private delegate void LEDCurrenDspLabelCallback(string value);
        /// <summary>
        /// Same marshaling as the LED label, applied to the ASIC current label.
        /// </summary>
        private void ASICCurrenDspLabel(string value)
        {
            if (lblASICCurrentDsp.InvokeRequired)
            {
                // We executed this code on a thread other than the main thread; 
                // re-invoke the method on the main thread.
                ASICCurrenDspLabelCallback d = new ASICCurrenDspLabelCallback(ASICCurrenDspLabel);
                this.Invoke(d, new object[] { value });
                return;
            }
            lblASICCurrentDsp.Text = value;
        }
        private delegate void ASICCurrenDspLabelCallback(string value);

        /// <summary>
        /// Power readout for any bridge other than UART, BT SPP and USB-UART. Only chip 1020
        /// measures; for low-byte-22 chips it records the view name, and powerisvalid stays false
        /// so the labels keep their text. Values are rounded to three decimals, so 12.34567 becomes
        /// "LED: 12.346 mA". Exceptions are logged, not thrown.
        /// </summary>
        private void RefreshPowerConsumption(ADUX1020DriverClass.AppOpModes mode)
        {
            double rateHz = 0;
            try
            {
                Double LEDCurrentdsp = 0.0;
                Double ASICCurrentdsp = 0.0;
                
               
                bool powerisvalid = false;
                if (!(object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "UART Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "BT SPP Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "USB-UART Bridge")))
                {
                    if (DriverClass.chipid == 1020)
                    {
                        powerisvalid = DriverClass.PowerMeasurement(ref rateHz, mode, ref LEDCurrentdsp, ref ASICCurrentdsp);
                    }
                    else if ((DriverClass.chipid & 0xFF) >= 22)
                    {
                        currentview = GetCurrentViewName();
                    }
                    if (powerisvalid == true)
                    {
                        LEDCurrentdsp = Math.Round(LEDCurrentdsp, 3);
                        LEDCurrenDspLabel("LED: " + LEDCurrentdsp.ToString() + " mA");
                        ASICCurrentdsp = Math.Round(ASICCurrentdsp, 3);
                        ASICCurrenDspLabel("ASIC: " + ASICCurrentdsp.ToString() + " mA");

                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
            }
        }

        /// <summary>
        /// Mirror of RefreshPowerConsumption for the UART, BT SPP and USB-UART bridges. For any
        /// active bridge, exactly one of the two bridge tests passes.
        /// </summary>
        private void UART_RefreshPowerConsumption(ADUX1020DriverClass.AppOpModes mode)
        {
            double rateHz = 0;
            try
            {
                Double LEDCurrentdsp = 0.0;
                Double ASICCurrentdsp = 0.0;


                bool powerisvalid = false;
                if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "UART Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "BT SPP Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "USB-UART Bridge"))
                {
                    if (DriverClass.chipid == 1020)
                    {
                        powerisvalid = DriverClass.PowerMeasurement(ref rateHz, mode, ref LEDCurrentdsp, ref ASICCurrentdsp);
                    }
                    else if ((DriverClass.chipid & 0xFF) >= 22)
                    {
                        currentview = GetCurrentViewName();
                    }
                    if (powerisvalid == true)
                    {
                        LEDCurrentdsp = Math.Round(LEDCurrentdsp, 3);
                        LEDCurrenDspLabel("LED: " + LEDCurrentdsp.ToString() + " mA");
                        ASICCurrentdsp = Math.Round(ASICCurrentdsp, 3);
                        ASICCurrenDspLabel("ASIC: " + ASICCurrentdsp.ToString() + " mA");

                    }
                }
            }
            catch (Exception e)
            {
                ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
            }
        }

        /// <summary>
        /// Manual refresh: reads power for the recorded view mode, then lets the subclass redraw
        /// its controls.
        /// </summary>
        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            RefreshPowerConsumption(CurrentView);
            RefreshViewControl();
        }

        /// <summary>
        /// Shows or hides the statistics side area by widening or narrowing the form by the
        /// data-rate panel's width, 220 px in the designer. The counters and stopwatches restart,
        /// so the first readout after the toggle covers only the new window.
        /// </summary>
        private void toolStripButtonStasView_Click(object sender, EventArgs e)
        {
            if (m_showstats == true)
                this.Width -= panelDataRate.Width;
            else
                this.Width += panelDataRate.Width;

            SetDataRate(0.0, true);
            SetDataRate(0.0, false);
           
            SampleCount = 0;
            SampleCountSlow = 0;
            stopwatch.Reset();
            stopwatch.Restart();
            stopWatchSlowRate.Reset();
            stopWatchSlowRate.Restart();
            stopWatchFastRate.Reset();
            stopWatchFastRate.Restart();
            // Gesture Atom View never shows the data-rate panel.
            if (String.Equals(GetCurrentViewName(), "Gesture Atom View"))
            {
                panelDataRate.Visible = false;
                lblDataRate.Visible = false;
            }
            else
            {
                panelDataRate.Visible = true;
                lblDataRate.Visible = true;
            }
            // Flipped last, so the width test above used the state from before this click.
            m_showstats = !m_showstats;
        }
        private delegate void SetDataRateCallback(double value, bool fastRate);
        /// <summary>
        /// Shows a rate on the slow or fast label, truncated to an int. Calls are ignored while the
        /// form is hidden or when the value is NaN (0 samples over 0 ms). Values above 500 or below
        /// 0 show as 0. For example, 1234 samples in 5012 ms gives 246.2 and shows 246, while 300
        /// samples in 510 ms gives 588.2 and shows 0.
        /// </summary>
        private void SetDataRate(double value, bool fastRate)
        {

            if (this.Visible == false)
                return;

            if (double.IsNaN(value) == true)
                return;
            if (labelSlowRate.InvokeRequired == true || labelFastRate.InvokeRequired == true)
            {
                SetDataRateCallback d = new SetDataRateCallback(SetDataRate);
                this.Invoke(d, new object[] { value, fastRate });
            }
            else
            {
                if (value > 500)
                    value = 0;
                else if (value < 0)
                {
                    value = 0;
                }
                int valueInt = (int)value;
                if (fastRate == true)
                    labelFastRate.Text = valueInt.ToString();
                else
                    labelSlowRate.Text = valueInt.ToString();
            }
        }

        /// <summary>
        /// Averages and population deviations (squared deviations summed and divided by the count)
        /// from the queues. samplesize picks which queue holds which channel and whether it lands
        /// in sc_1 or sc_2. The mode strings then decide which object becomes stats_A and which
        /// becomes stats_B. For example, 10, 12, 14 gives an average of 12, a variance of 8/3 and a
        /// deviation of about 1.633. It always returns sc_1 and sets SDCalculated true when it
        /// reaches the end.
        /// </summary>
        private StatsClass calculateSD(ref StatsClass stats_A, ref StatsClass stats_B)
        {
            double variance = 0;
            double avg = 0;

            variance = 0;
            // One channel: only cqX1 is used, and the other fields of sc_1 are zeroed. The result
            // is reported as slot A when slot A's mode is not the off string, otherwise as slot B
            // if slot B is on. With both slots off, stats_A and stats_B keep their previous
            // objects.
            if (samplesize == 1)
            {
                if (cqX1.IsEmpty)
                {
                    SDCalculated = false;
                    return (sc_1);
                }
                sc_1.Avg_X1 = cqX1.Average();
                variance = cqX1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                sc_1.SD_X1 = Math.Sqrt(variance / cqX1.Count);
                sc_1.Avg_X2 = sc_1.Avg_Y1 = sc_1.Avg_Y2 = 0;
                sc_1.SD_X2 = sc_1.SD_Y1 = sc_1.SD_Y2 = 0;
                
                if(m2muarttransferclass.current_modeA != "ADPDDrv_SLOT_OFF" || m2muarttransferclass.current_modeA.Equals("ADPDDrv_PROXIMITY"))
                {
                    stats_A = sc_1;
                    stats_B = sc_2;
                }
                else if(m2muarttransferclass.current_modeB != "ADPDDrv_SLOT_OFF")
                {
                    stats_A = sc_2;
                    stats_B = sc_1;
                }
               
              
            }
            else if (samplesize == 2)
            {
                // Two channels: cqX1 always goes to sc_1.X1. If either mode contains DIM2, cqX2
                // becomes sc_1.X2; otherwise it becomes sc_2.X1. Slot B in DIM2 swaps which object
                // is reported as slot A.
                if (cqX1.IsEmpty || cqX2.IsEmpty)
                {
                    SDCalculated = false;
                    return (sc_1);
                }

                sc_1.Avg_X1 = cqX1.Average();
                variance = cqX1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                sc_1.SD_X1 = Math.Sqrt(variance / cqX1.Count);

                if (m2muarttransferclass.current_modeA.Contains("DIM2")||m2muarttransferclass.current_modeB.Contains("DIM2"))
                {
                 
                    sc_1.Avg_X2 = cqX2.Average();

                    variance = cqX2.Select(val => (val - sc_1.Avg_X2) * (val - sc_1.Avg_X2)).Sum();
                    sc_1.SD_X2 = Math.Sqrt(variance / cqX2.Count);
                }
                else
                {
                    sc_2.Avg_X1 = cqX2.Average();

                    variance = cqX2.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                    sc_2.SD_X1 = Math.Sqrt(variance / cqX2.Count);
                }
                if(m2muarttransferclass.current_modeB.Contains("DIM2"))
                {
                    stats_A = sc_2;
                    stats_B = sc_1;
                }
                else
                {
                    stats_A = sc_1;
                    stats_B = sc_2;
                    
                }
               
            }
            else if (samplesize == 3)
            {
                // Three channels: cqX1 is sc_1.X1. With slot B in DIM2, cqX2 and cqY1 form sc_2's
                // X pair. With slot A in DIM2, cqX2 is sc_1.X2 and cqY1 is sc_2.X1.
                if (cqX1.IsEmpty || cqX2.IsEmpty || cqY1.IsEmpty)
                {
                    SDCalculated = false;
                    return (sc_1);
                }

                sc_1.Avg_X1 = cqX1.Average();

                variance = cqX1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                sc_1.SD_X1 = Math.Sqrt(variance / cqX1.Count);

                if (m2muarttransferclass.current_modeB.Contains("DIM2"))
                {
                    sc_2.Avg_X1 = cqX2.Average();

                    variance = cqX2.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                    sc_2.SD_X1 = Math.Sqrt(variance / cqX2.Count);

                    sc_2.Avg_X2 = cqY1.Average();

                    variance = cqY1.Select(val => (val - sc_2.Avg_X2) * (val - sc_2.Avg_X2)).Sum();
                    sc_2.SD_X2 = Math.Sqrt(variance / cqY1.Count);
                }
                else if (m2muarttransferclass.current_modeA.Contains("DIM2"))
                {
                    sc_1.Avg_X2 = cqX2.Average();

                    variance = cqX2.Select(val => (val - sc_1.Avg_X2) * (val - sc_1.Avg_X2)).Sum();
                    sc_1.SD_X2 = Math.Sqrt(variance / cqX2.Count);

                    sc_2.Avg_X1 = cqY1.Average();

                    variance = cqY1.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                    sc_2.SD_X1 = Math.Sqrt(variance / cqY1.Count);
                }

                stats_A = sc_1;
                stats_B = sc_2;

            }
            else if (samplesize == 4)
            {
                // Four channels, all of which must be non-empty along with the sum queue. X1 and
                // X2 always go to sc_1. Y1 and Y2 become sc_2's X pair when slot B is DIM2, which
                // also needs cqX3 and cqX4 to be non-empty; otherwise they become sc_1's Y pair.
                // The sum, dI/dt, SNR and derived values follow for sc_1.
                if (cqX1.IsEmpty || cqX2.IsEmpty || cqY1.IsEmpty || cqY2.IsEmpty || cqSumA.IsEmpty)
                {
                    SDCalculated = false;
                    return (sc_1);
                }

                sc_1.Avg_X1 = cqX1.Average();

                variance = cqX1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                sc_1.SD_X1 = Math.Sqrt(variance / cqX1.Count);

                sc_1.Avg_X2 = cqX2.Average();

                variance = cqX2.Select(val => (val - sc_1.Avg_X2) * (val - sc_1.Avg_X2)).Sum();
                sc_1.SD_X2 = Math.Sqrt(variance / cqX2.Count);

                if (m2muarttransferclass.current_modeB.Contains("DIM2"))
                {
                    if (cqX3.IsEmpty || cqX4.IsEmpty){
                        return (sc_1);
                    }

                    sc_2.Avg_X1 = cqY1.Average();

                    variance = cqY1.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                    sc_2.SD_X1 = Math.Sqrt(variance / cqY1.Count);

                    sc_2.Avg_X2 = cqY2.Average();

                    variance = cqY2.Select(val => (val - sc_2.Avg_X2) * (val - sc_2.Avg_X2)).Sum();
                    sc_2.SD_X2 = Math.Sqrt(variance / cqY2.Count);

                }
                else
                {
                    sc_1.Avg_Y1 = cqY1.Average();

                    variance = cqY1.Select(val => (val - sc_1.Avg_Y1) * (val - sc_1.Avg_Y1)).Sum();
                    sc_1.SD_Y1 = Math.Sqrt(variance / cqY1.Count);

                    sc_1.Avg_Y2 = cqY2.Average();

                    variance = cqY2.Select(val => (val - sc_1.Avg_Y2) * (val - sc_1.Avg_Y2)).Sum();
                    sc_1.SD_Y2 = Math.Sqrt(variance / cqY2.Count);
                }
                avg = cqSumA.Average();

                sc_1.AVG_SUM = avg;

                variance = cqSumA.Select(val => (val - avg) * (val - avg)).Sum();
                sc_1.SD_SUM = Math.Sqrt(variance / cqSumA.Count);

                var diArr = cqSumA.ToArray();
                listDI.Clear();

                // Each dI/dt term is the sum DiDtMVal samples later minus the current sum. With
                // DiDtMVal 3 and sums 5, 7, 9, 12, 20, the loop runs for k = 0 and 1 and adds 12 -
                // 5 = 7 and 20 - 7 = 13.
                for (var k = 0; k < (diArr.Length - DiDtMVal); k++)
                {
                    listDI.Add(diArr[DiDtMVal + k] - diArr[k]);
                }
                avg = listDI.Average();
                variance = listDI.Select(val => (val - avg) * (val - avg)).Sum();
                sc_1.SD_DI = Math.Sqrt(variance / listDI.Count);

                sc_1.SNR = calculateSNRdB();

                // X_Angle is (X1 - X2) / (X1 + X2); for example, averages of 300 and 100 give
                // 200/400 = 0.5. Offset is the largest of the four averages minus the smallest,
                // and Sensitivity is their mean. A pair that sums to 0 makes the angle NaN or
                // infinite.
                sc_1.X_Angle = (sc_1.Avg_X1 - sc_1.Avg_X2) / (sc_1.Avg_X1 + sc_1.Avg_X2);
                sc_1.Y_Angle = (sc_1.Avg_Y1 - sc_1.Avg_Y2) / (sc_1.Avg_Y1 + sc_1.Avg_Y2);
                sc_1.Offset = Math.Max(Math.Max(sc_1.Avg_X1, sc_1.Avg_X2), Math.Max(sc_1.Avg_Y1, sc_1.Avg_Y2)) -
                                Math.Min(Math.Min(sc_1.Avg_X1, sc_1.Avg_X2), Math.Min(sc_1.Avg_Y1, sc_1.Avg_Y2));

                sc_1.Sensitivity = (sc_1.Avg_X1 + sc_1.Avg_X2 + sc_1.Avg_Y1 + sc_1.Avg_Y2) / 4;
                // Publishes the slot-A figures on the UDP transfer singleton's p_sc, matching the
                // values the labels show.
                m_udp.p_sc.SD_X1 = sc_1.SD_X1;
                m_udp.p_sc.SD_X2 = sc_1.SD_X2;
                m_udp.p_sc.SD_Y1 = sc_1.SD_Y1;
                m_udp.p_sc.SD_Y2 = sc_1.SD_Y2;
                m_udp.p_sc.Avg_X1 = sc_1.Avg_X1;
                m_udp.p_sc.Avg_X2 = sc_1.Avg_X2;
                m_udp.p_sc.Avg_Y1 = sc_1.Avg_Y1;
                m_udp.p_sc.Avg_Y2 = sc_1.Avg_Y2;
                m_udp.p_sc.Offset = sc_1.Offset;
                m_udp.p_sc.SD_DI = sc_1.SD_DI;
                m_udp.p_sc.SD_I = sc_1.SD_I;
                m_udp.p_sc.Sensitivity = sc_1.Sensitivity;
                m_udp.p_sc.SNR = sc_1.SNR;
                m_udp.p_sc.X_Angle = sc_1.X_Angle;
                m_udp.p_sc.Y_Angle = sc_1.Y_Angle;
                // When slot A's mode contains OFF, the four-channel result is reported as slot B.
                if(m2muarttransferclass.current_modeA.Contains("OFF"))
                {
                    stats_A = sc_2;
                    stats_B = sc_1;
                }
                else
                {
                    stats_A = sc_1;
                    stats_B = sc_2;
                }
            }

            else
            {
                // Larger blocks. A 4CH slot A mode first fills all four sc_1 channels and the sum
                // from the A queues, and then the block size picks the slot B layout.
                if (m2muarttransferclass.current_modeA.Contains("4CH"))
                {
                    if (cqX1.IsEmpty || cqX2.IsEmpty || cqY1.IsEmpty || cqY2.IsEmpty || cqSumA.IsEmpty)
                    {
                        SDCalculated = false;
                        return (sc_1);
                    }

                    sc_1.Avg_X1 = cqX1.Average();

                    variance = cqX1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                    sc_1.SD_X1 = Math.Sqrt(variance / cqX1.Count);

                    sc_1.Avg_X2 = cqX2.Average();

                    variance = cqX2.Select(val => (val - sc_1.Avg_X2) * (val - sc_1.Avg_X2)).Sum();
                    sc_1.SD_X2 = Math.Sqrt(variance / cqX2.Count);

                    sc_1.Avg_Y1 = cqY1.Average();

                    variance = cqY1.Select(val => (val - sc_1.Avg_Y1) * (val - sc_1.Avg_Y1)).Sum();
                    sc_1.SD_Y1 = Math.Sqrt(variance / cqY1.Count);

                    sc_1.Avg_Y2 = cqY2.Average();

                    variance = cqY2.Select(val => (val - sc_1.Avg_Y2) * (val - sc_1.Avg_Y2)).Sum();
                    sc_1.SD_Y2 = Math.Sqrt(variance / cqY2.Count);
                    avg = cqSumA.Average();

                    sc_1.AVG_SUM = avg;

                    variance = cqSumA.Select(val => (val - avg) * (val - avg)).Sum();
                    sc_1.SD_SUM = Math.Sqrt(variance / cqSumA.Count);
                }
                // Five channels. The one-channel slot goes to sc_2: cqX1 when slot A is SUM or
                // DIM1, with cqX2, cqY1, cqY2 and cqX3 filling sc_1; or cqX3 when slot B is SUM or
                // DIM1. stats_A is sc_1 only when slot A's mode contains 4CH.
                if (samplesize == 5)
                {
                    if (m2muarttransferclass.current_modeA.Contains("SUM") || m2muarttransferclass.current_modeA.Contains("DIM1"))
                    {
                        if (cqX1.IsEmpty || cqX2.IsEmpty || cqY1.IsEmpty || cqY2.IsEmpty || cqSumA.IsEmpty || cqX3.IsEmpty)
                        {
                            return (sc_1);
                        }

                        sc_2.Avg_X1 = cqX1.Average();

                        variance = cqX1.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                        sc_2.SD_X1 = Math.Sqrt(variance / cqX1.Count);

                        sc_1.Avg_X1 = cqX2.Average();

                        variance = cqX2.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                        sc_1.SD_X1 = Math.Sqrt(variance / cqX2.Count);

                        sc_1.Avg_X2 = cqY1.Average();

                        variance = cqY1.Select(val => (val - sc_1.Avg_X2) * (val - sc_1.Avg_X2)).Sum();
                        sc_1.SD_X2 = Math.Sqrt(variance / cqY1.Count);

                        sc_1.Avg_Y1 = cqY2.Average();

                        variance = cqY2.Select(val => (val - sc_1.Avg_Y1) * (val - sc_1.Avg_Y1)).Sum();
                        sc_1.SD_Y1 = Math.Sqrt(variance / cqY2.Count);

                        sc_1.Avg_Y2 = cqX3.Average();

                        variance = cqX3.Select(val => (val - sc_1.Avg_Y2) * (val - sc_1.Avg_Y2)).Sum();
                        sc_1.SD_Y2 = Math.Sqrt(variance / cqX3.Count);

                        avg = cqSumA.Average();

                        sc_1.AVG_SUM = avg;

                        variance = cqSumA.Select(val => (val - avg) * (val - avg)).Sum();
                        sc_1.SD_SUM = Math.Sqrt(variance / cqSumA.Count);
                    }
                    else if (m2muarttransferclass.current_modeB.Contains("SUM") || m2muarttransferclass.current_modeB.Contains("DIM1"))
                    {
                        if (cqX3.IsEmpty)
                        {
                            return (sc_1);
                        }

                        sc_2.Avg_X1 = cqX3.Average();

                        variance = cqX3.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                        sc_2.SD_X1 = Math.Sqrt(variance / cqX3.Count);
                    }
                    if (m2muarttransferclass.current_modeA.Contains("4CH"))
                    {
                        stats_A = sc_1;
                        stats_B = sc_2;
                    }
                    else
                    {
                        stats_A = sc_2;
                        stats_B = sc_1;
                    }
                }
                else if (samplesize == 6)
                {
                    // Six channels. With slot A in DIM2, cqX1 and cqX2 form slot A's pair in sc_2,
                    // and cqY1, cqY2, cqX3 and cqX4 are the four sc_1 channels. With slot B in
                    // DIM2, cqX3 and cqX4 form sc_2's pair. The 4CH test again picks which object
                    // is slot A.
                    if (m2muarttransferclass.current_modeA.Contains("DIM2"))
                    {
                        if (cqX1.IsEmpty || cqX2.IsEmpty || cqY1.IsEmpty || cqY2.IsEmpty || cqSumA.IsEmpty || cqX3.IsEmpty || cqX4.IsEmpty)
                        {
                            return (sc_1);
                        }

                        sc_2.Avg_X1 = cqX1.Average();

                        variance = cqX1.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                        sc_2.SD_X1 = Math.Sqrt(variance / cqX1.Count);

                        sc_2.Avg_X2 = cqX2.Average();

                        variance = cqX2.Select(val => (val - sc_2.Avg_X2) * (val - sc_2.Avg_X2)).Sum();
                        sc_2.SD_X2 = Math.Sqrt(variance / cqX2.Count);

                        sc_1.Avg_X1 = cqY1.Average();

                        variance = cqY1.Select(val => (val - sc_1.Avg_X1) * (val - sc_1.Avg_X1)).Sum();
                        sc_1.SD_X1 = Math.Sqrt(variance / cqY1.Count);

                        sc_1.Avg_X2 = cqY2.Average();

                        variance = cqY2.Select(val => (val - sc_1.Avg_X2) * (val - sc_1.Avg_X2)).Sum();
                        sc_1.SD_X2 = Math.Sqrt(variance / cqY2.Count);

                        sc_1.Avg_Y1 = cqX3.Average();

                        variance = cqX3.Select(val => (val - sc_1.Avg_Y1) * (val - sc_1.Avg_Y1)).Sum();
                        sc_1.SD_Y1 = Math.Sqrt(variance / cqX3.Count);

                        sc_1.Avg_Y2 = cqX4.Average();

                        variance = cqX4.Select(val => (val - sc_1.Avg_Y2) * (val - sc_1.Avg_Y2)).Sum();
                        sc_1.SD_Y2 = Math.Sqrt(variance / cqX4.Count);

                        avg = cqSumA.Average();

                        sc_1.AVG_SUM = avg;

                        variance = cqSumA.Select(val => (val - avg) * (val - avg)).Sum();
                        sc_1.SD_SUM = Math.Sqrt(variance / cqSumA.Count);
                    }
                    else if(m2muarttransferclass.current_modeB.Contains("DIM2"))
                    {
                        sc_2.Avg_X1 = cqX3.Average();

                        variance = cqX3.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                        sc_2.SD_X1 = Math.Sqrt(variance / cqX3.Count);

                        sc_2.Avg_X2 = cqX4.Average();

                        variance = cqX4.Select(val => (val - sc_2.Avg_X2) * (val - sc_2.Avg_X2)).Sum();
                        sc_2.SD_X2 = Math.Sqrt(variance / cqX4.Count);
                    }
                    if (m2muarttransferclass.current_modeA.Contains("4CH"))
                    {
                        stats_A = sc_1;
                        stats_B = sc_2;
                    }
                    else
                    {
                        stats_A = sc_2;
                        stats_B = sc_1;
                    }
                }
                else if(samplesize == 8)
                    {
                    // Eight channels: slot B's four queues and its sum go to sc_2, while sc_1
                    // keeps what the 4CH block above filled.
                    if (cqX3.IsEmpty || cqX4.IsEmpty || cqY3.IsEmpty || cqY4.IsEmpty || cqSumB.IsEmpty)
                    {
                        return (sc_1);
                    }

                    sc_2.Avg_X1 = cqX3.Average();

                    variance = cqX3.Select(val => (val - sc_2.Avg_X1) * (val - sc_2.Avg_X1)).Sum();
                    sc_2.SD_X1 = Math.Sqrt(variance / cqX3.Count);

                    sc_2.Avg_X2 = cqX4.Average();

                    variance = cqX4.Select(val => (val - sc_2.Avg_X2) * (val - sc_2.Avg_X2)).Sum();
                    sc_2.SD_X2 = Math.Sqrt(variance / cqX4.Count);

                    sc_2.Avg_Y1 = cqY3.Average();

                    variance = cqY3.Select(val => (val - sc_2.Avg_Y1) * (val - sc_2.Avg_Y1)).Sum();
                    sc_2.SD_Y1 = Math.Sqrt(variance / cqY3.Count);

                    sc_2.Avg_Y2 = cqY4.Average();

                    variance = cqY4.Select(val => (val - sc_2.Avg_Y2) * (val - sc_2.Avg_Y2)).Sum();
                    sc_2.SD_Y2 = Math.Sqrt(variance / cqY4.Count);

                    avg = cqSumB.Average();

                    sc_2.AVG_SUM = avg;

                    variance = cqSumB.Select(val => (val - avg) * (val - avg)).Sum();
                    sc_2.SD_SUM = Math.Sqrt(variance / cqSumB.Count);
                    stats_A = sc_1;
                    stats_B = sc_2;
                }
                // For any block larger than four, slot B's sum queue drives sc_2's dI/dt
                // deviation, SNR and derived values, which are published in p_sc_AB. For a block
                // size of 0 or less, p_sc_AB is zeroed instead.
                if (samplesize > 4)
                {
                    var diArr = cqSumB.ToArray();
                    listDI.Clear();

                    for (var k = 0; k < (diArr.Length - DiDtMVal); k++)
                    {
                        listDI.Add(diArr[DiDtMVal + k] - diArr[k]);
                    }
                    avg = listDI.Average();
                    variance = listDI.Select(val => (val - avg) * (val - avg)).Sum();
                    sc_2.SD_DI = Math.Sqrt(variance / listDI.Count);

                    sc_2.SNR = calculateSNRdB_AB();

                    sc_2.X_Angle = (sc_2.Avg_X1 - sc_2.Avg_X2) / (sc_2.Avg_X1 + sc_2.Avg_X2);
                    sc_2.Y_Angle = (sc_2.Avg_Y1 - sc_2.Avg_Y2) / (sc_2.Avg_Y1 + sc_2.Avg_Y2);
                    sc_2.Offset = Math.Max(Math.Max(sc_2.Avg_X1, sc_2.Avg_X2), Math.Max(sc_2.Avg_Y1, sc_2.Avg_Y2)) -
                                    Math.Min(Math.Min(sc_2.Avg_X1, sc_2.Avg_X2), Math.Min(sc_2.Avg_Y1, sc_2.Avg_Y2));

                    sc_2.Sensitivity = (sc_2.Avg_X1 + sc_2.Avg_X2 + sc_2.Avg_Y1 + sc_2.Avg_Y2) / 4;
                    m_udp.p_sc_AB.SD_X1 = sc_2.SD_X1;
                    m_udp.p_sc_AB.SD_X2 = sc_2.SD_X2;
                    m_udp.p_sc_AB.SD_Y1 = sc_2.SD_Y1;
                    m_udp.p_sc_AB.SD_Y2 = sc_2.SD_Y2;
                    m_udp.p_sc_AB.Avg_X1 = sc_2.Avg_X1;
                    m_udp.p_sc_AB.Avg_X2 = sc_2.Avg_X2;
                    m_udp.p_sc_AB.Avg_Y1 = sc_2.Avg_Y1;
                    m_udp.p_sc_AB.Avg_Y2 = sc_2.Avg_Y2;
                    m_udp.p_sc_AB.Offset = sc_2.Offset;
                    m_udp.p_sc_AB.SD_DI = sc_2.SD_DI;
                    m_udp.p_sc_AB.SD_I = sc_2.SD_I;
                    m_udp.p_sc_AB.Sensitivity = sc_2.Sensitivity;
                    m_udp.p_sc_AB.SNR = sc_2.SNR;
                    m_udp.p_sc_AB.X_Angle = sc_2.X_Angle;
                    m_udp.p_sc_AB.Y_Angle = sc_2.Y_Angle;
                }
                else
                {
                    m_udp.p_sc_AB.SD_X1 = 0;
                    m_udp.p_sc_AB.SD_X2 = 0;
                    m_udp.p_sc_AB.SD_Y1 = 0;
                    m_udp.p_sc_AB.SD_Y2 = 0;
                    m_udp.p_sc_AB.Avg_X1 = 0;
                    m_udp.p_sc_AB.Avg_X2 = 0;
                    m_udp.p_sc_AB.Avg_Y1 = 0;
                    m_udp.p_sc_AB.Avg_Y2 = 0;
                    m_udp.p_sc_AB.Offset = 0;
                    m_udp.p_sc_AB.SD_DI = 0;
                    m_udp.p_sc_AB.SD_I = 0;
                    m_udp.p_sc_AB.Sensitivity = 0;
                    m_udp.p_sc_AB.SNR = 0;
                    m_udp.p_sc_AB.X_Angle = 0;
                    m_udp.p_sc_AB.Y_Angle = 0;
                }
            }
            SDCalculated = true;
            return (sc_1);
        }
        /// <summary>
        /// Zeroes every figure of the two reported statistics objects. After calculateSD has run,
        /// sc_A and sc_B refer to the same objects as sc_1 and sc_2, so this also clears the
        /// working copies. Before the first calculation they are null and are skipped.
        /// </summary>
        public void Statistics_Reset()
        {

            if (sc_A != null)
            {
                sc_A.SD_X1 = 0;
                sc_A.SD_X2 = 0;
                sc_A.SD_Y1 = 0;
                sc_A.SD_Y2 = 0;
                sc_A.SD_SUM = 0;
                sc_A.Avg_X1 = 0;
                sc_A.Avg_X2 = 0;
                sc_A.Avg_Y1 = 0;
                sc_A.Avg_Y2 = 0;
                sc_A.AVG_SUM = 0;
                sc_A.Offset = 0;
                sc_A.SD_DI = 0;
                sc_A.SD_I = 0;
                sc_A.Sensitivity = 0;
                sc_A.SNR = 0;
                sc_A.X_Angle = 0;
                sc_A.Y_Angle = 0;

            }
            if (sc_B != null)
            {
                sc_B.SD_X1 = 0;
                sc_B.SD_X2 = 0;
                sc_B.SD_Y1 = 0;
                sc_B.SD_Y2 = 0;
                sc_B.SD_SUM = 0;
                sc_B.Avg_X1 = 0;
                sc_B.Avg_X2 = 0;
                sc_B.Avg_Y1 = 0;
                sc_B.Avg_Y2 = 0;
                sc_B.AVG_SUM = 0;
                sc_B.Offset = 0;
                sc_B.SD_DI = 0;
                sc_B.SD_I = 0;
                sc_B.Sensitivity = 0;
                sc_B.SNR = 0;
                sc_B.X_Angle = 0;
                sc_B.Y_Angle = 0;

            }
        }
        /// <summary>
        /// Slot A SNR in dB is 20 × log10((average of cqSumA − sum of minRaw[0..3]) / (max − min of
        /// cqSumA)). For example, an average of 10000, a minimum sum of 2000 and a range of 80 give
        /// 8000/80 = 100, which is 40 dB. Negative results are clamped to 0. A flat window with a
        /// positive numerator gives infinity. A negative numerator gives NaN, which fails the &lt;
        /// 0 test and is returned as is.
        /// </summary>
        private double calculateSNRdB()
        {
            double SNR = 0;
            double max, sigAVr;

            var min_AB = (minRaw[0] + minRaw[1] + minRaw[2] + minRaw[3]);
            max = cqSumA.Max() - cqSumA.Min();
            sigAVr = cqSumA.Average();

            sigAVr = sigAVr - min_AB;
            SNR = 20 * Math.Log(sigAVr / max, 10);
            if (SNR < 0)
            {
                SNR = 0;
                return (SNR);
            }
            return (SNR);


        }
        /// <summary>
        /// Same formula for slot B, using cqSumB and minRaw[4..7].
        /// </summary>
        private double calculateSNRdB_AB()
        {
            double SNR = 0;
            double max, sigAVr;

            var min_AB = (minRaw[4] + minRaw[5] + minRaw[6] + minRaw[7]);
            max = cqSumB.Max() - cqSumB.Min();
            sigAVr = cqSumB.Average();

            sigAVr = sigAVr - min_AB;
            SNR = 20 * Math.Log(sigAVr / max, 10);
            if (SNR < 0)
            {
                SNR = 0;
                return (SNR);
            }
            return (SNR);


        }
        /// <summary>
        /// Public per-channel and per-slot sum windows; calculateSD only reads them.
        /// ConcurrentQueue enumeration works on a snapshot, so reading on the power thread while
        /// another thread enqueues does not throw.
        /// </summary>
        public ConcurrentQueue<double> cqSumA = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqX1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqX2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqY1 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqY2 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqSumB = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqX3 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqX4 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqY3 = new ConcurrentQueue<double>();
        public ConcurrentQueue<double> cqY4 = new ConcurrentQueue<double>();
        
        /// <summary>
        /// Eight minimum values: entries 0 to 3 are subtracted in calculateSNRdB and entries 4 to 7
        /// in calculateSNRdB_AB. InvokeStop and StopWatch_Start put them back to 100000.
        /// </summary>
        public double[] minRaw = new double[8];
        /// <summary>
        /// dI/dt differences of the current window, gathered by calculateSD before their deviation is taken.
        /// </summary>
        List<double> listDI = new List<double>();
        /// <summary>
        /// The one balloon tool tip that the calibration tip and the DI threshold updates reuse; each sets only its title.
        /// </summary>
        private ToolTip m_balloonTip = new ToolTip { UseFading = true, UseAnimation = true, IsBalloon = true, ToolTipIcon = ToolTipIcon.Info };
        /// <summary>
        /// Working statistics objects written by calculateSD. Depending on the slot modes, sc_A and
        /// sc_B are each set to refer to one of them.
        /// </summary>
        private StatsClass sc_1 = new StatsClass();
        private StatsClass sc_2 = new StatsClass();
        /// <summary>
        /// True once calculateSD has reached its end. Only then does PowerCalculationThread update
        /// the labels and call setStatisticsData.
        /// </summary>
        private bool SDCalculated;
        private StatsClass sc_A;
        private StatsClass sc_B;
        
        /// <summary>
        /// Background thread for power, data rates and statistics. The flag below is its loop
        /// condition, and PowerCalculationThreadStop sets it to false.
        /// </summary>
        private Thread PowerCalculationThreadInstance;
        private bool PowerCalculationThreadActive;

        /// <summary>
        /// Loops about every 100 ms until PowerCalculationThreadActive is cleared. After 1000 ms it
        /// refreshes power. After the slow interval it shows SampleCountSlow per second. After the
        /// fast interval it shows SampleCount per second, recomputes statistics, refreshes the
        /// labels when Auto Update is ticked and, unless paused, calls setStatisticsData. Each
        /// counter is zeroed when its window closes, and every pass ends with GraphRedraw.
        /// </summary>
        private void PowerCalculationThread(ADUX1020DriverClass.AppOpModes mode)
        {
           
            while (PowerCalculationThreadActive)
            {
                // This is the same stopwatch that StopWatch_Start restarts, so power is read
                // roughly once a second.
                if (stopwatch.ElapsedMilliseconds > 1000)
                {
                    RefreshPowerConsumption(mode);
                    stopwatch.Reset();
                    stopwatch.Restart();
                }
                if(stopWatchSlowRate.ElapsedMilliseconds > SLOW_DATARATE_INTERVAL)
                {
                    SetDataRate(((double)SampleCountSlow * 1000) / stopWatchSlowRate.ElapsedMilliseconds, false);
                    SampleCountSlow = 0;
                    stopWatchSlowRate.Reset();
                    stopWatchSlowRate.Restart();
                }
                if (stopWatchFastRate.ElapsedMilliseconds > FAST_DATARATE_INTERVAL)
                {
                    SetDataRate(((double)SampleCount * 1000) / stopWatchFastRate.ElapsedMilliseconds, true);
                    SampleCount = 0;
                    stopWatchFastRate.Reset();
                    stopWatchFastRate.Restart();
                    // Statistics are recomputed only when the fast window closes, about twice a
                    // second with the default interval.
                    StatsClass stats = calculateSD(ref sc_A,ref sc_B);
                   
                    if (SDCalculated == true)
                    {
                        if(cbAutoUpdate.Checked==true)
                         SetSNRTools(stats);
                        if(m_Pause==false)
                            setStatisticsData(sc_A, sc_B);
                    }
                }
                GraphRedraw();

                System.Threading.Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Whether the statistics side area is currently shown; the stats-view toggle flips it.
        /// </summary>
        public bool m_showstats=false;
        /// <summary>
        /// Records the view mode for later power reads and creates the thread at the lowest
        /// priority. The loop flag is set before Start so the loop's first test sees true.
        /// </summary>
        protected void PowerCalculationThreadStart(ADUX1020DriverClass.AppOpModes mode)
        {
            CurrentView = mode;
           PowerCalculationThreadInstance = new Thread(delegate() { PowerCalculationThread(mode); });
           PowerCalculationThreadInstance.Priority = ThreadPriority.Lowest;
            PowerCalculationThreadActive = true;
           PowerCalculationThreadInstance.Start();
        }

        /// <summary>
        /// Clears the loop flag and waits up to 600 ms. One pass sleeps 100 ms, so the thread
        /// normally ends within that time; otherwise it is aborted and joined without a limit. Does
        /// nothing if the thread was never started or has already stopped.
        /// </summary>
        private void PowerCalculationThreadStop()
        {
            int TimeOutms = 600;

            if (PowerCalculationThreadActive == true)
            {
                PowerCalculationThreadActive = false;
                try
                {
                    if (!PowerCalculationThreadInstance.Join(TimeOutms))
                    {
                        ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                            "Power Thread.Join(TO) == false", false);
                        PowerCalculationThreadInstance.Abort();
                        PowerCalculationThreadInstance.Join();
                    }
                    PowerCalculationThreadInstance = null;
                }
                catch (Exception exc)
                {
                    ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message, false);
                }
            }
        }


        /// <summary>
        /// Pressing Enter in the target box validates it at once. 4000 is kept; 9000 is replaced
        /// with the app-setting value and a message is shown; empty text throws and is replaced
        /// silently. The box always ends up showing the value actually kept.
        /// </summary>
        private void mtbCalibrationTarget_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    m_CalibrationTarget = Convert.ToInt32(mtbCalibrationTarget.Text);
                    if (m_CalibrationTarget > 8192)
                    {
                        m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
                        MessageBox.Show("Allowed Calibration target is between 0 to 8192 only");
                    }
                }
                catch
                {
                    m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
                }
                mtbCalibrationTarget.Text = m_CalibrationTarget.ToString();
            }
        }

        /// <summary>
        /// Refreshes the power reading and re-validates the calibration target. Unlike the Enter
        /// handler, a non-numeric target here also shows the range message. Subclasses may extend
        /// it.
        /// </summary>
        protected virtual void UpdateDeviceRegisters()
        {
            RefreshPowerConsumption(CurrentView);

            try
            {
                m_CalibrationTarget = Convert.ToInt32(mtbCalibrationTarget.Text);
                if (m_CalibrationTarget > 8192)
                {
                    m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
                    MessageBox.Show("Allowed Calibration target is between 0 to 8192 only");
                }
            }
            catch
            {
                m_CalibrationTarget = Convert.ToInt32(ConfigurationManager.AppSettings["ADPD-CALIBRATION_TARGET"]);
                MessageBox.Show("Allowed Calibration target is between 0 to 8192 only");
            }
            mtbCalibrationTarget.Text = m_CalibrationTarget.ToString();

        }
        /// <summary>
        /// Writes one statistics object into the panel labels on the UI thread, and does nothing
        /// while the form is hidden. SNR is floored to whole dB (39.8 shows 39). Deviations get one
        /// decimal; averages, offset and sensitivity get none; angles get five.
        /// </summary>
        private void SetSNRTools(StatsClass sc)
        {
            if (this.Visible == false)
                return;
            if (lblSNR.InvokeRequired == true || lbSD_X1.InvokeRequired == true || lbSD_X2.InvokeRequired == true
                || lbSD_Y1.InvokeRequired== true || lbSD_Y2.InvokeRequired == true || lbSD_I.InvokeRequired == true
                || lbSD_DI.InvokeRequired == true || lblAvgX1.InvokeRequired == true || lblAvgX2.InvokeRequired == true
                || lblAvgY1.InvokeRequired == true || lblAvgY2.InvokeRequired == true || lblYAngle.InvokeRequired == true
                || lblXAngle.InvokeRequired == true || lblOffset.InvokeRequired==true)
            {
                SetSNRToolsCallback d = new SetSNRToolsCallback(SetSNRTools);
                this.Invoke(d, new object[] { sc });
            }
            else
            {
                lblSNR.Text = "SNR  : " + Math.Floor(sc.SNR).ToString() + " dB";
                lbSD_X1.Text = "SD_X1 : " + sc.SD_X1.ToString("F1");
                lbSD_X2.Text = "SD_X2 : " + sc.SD_X2.ToString("F1");
                lbSD_Y1.Text = "SD_Y1 : " + sc.SD_Y1.ToString("F1");
                lbSD_Y2.Text = "SD_Y2 : " + sc.SD_Y2.ToString("F1");
                lbSD_I.Text = "SD_I    : " + sc.SD_I.ToString("F1");
                lbSD_DI.Text = "SD_DI  : " + sc.SD_DI.ToString("F1");
                lblAvgX1.Text = "Avg_X1 : " + sc.Avg_X1.ToString("F0");
                lblAvgX2.Text = "Avg_X2 : " + sc.Avg_X2.ToString("F0");
                lblAvgY1.Text = "Avg_Y1 : " + sc.Avg_Y1.ToString("F0");
                lblAvgY2.Text = "Avg_Y2 : " + sc.Avg_Y2.ToString("F0");
                lblXAngle.Text = "X_Angle : " + sc.X_Angle.ToString("F5");
                lblYAngle.Text = "Y_Angle : " + sc.Y_Angle.ToString("F5");
                lblOffset.Text = "Offset : " + sc.Offset.ToString("F0");
                lblSensitivity.Text = "Sensitivity : " + sc.Sensitivity.ToString("F0");
            }
        }
        private delegate void SetSNRToolsCallback(StatsClass sc);

        /// <summary>
        /// Shows a 10-second balloon about channel calibration unless tool mode is on, after moving
        /// the anchor label back to its designer position.
        /// </summary>
        protected void ShowCalibrationTip()
        {
            if (!m_tm.ToolMode)
            {
                m_balloonTip.ToolTipTitle = "Channel Calibration";
                lblDummyCalibration.Location = new Point(158, 6);
                m_balloonTip.Show("Did you already calibrate the channels?\nIn general you need to do this only once for a given device configuration.", lblDummyCalibration, -10, -80, 10000);
            }
        }

        /// <summary>
        /// Computes OP_TIME3 from the LED period, the LED count and LED_OFFSET, and checks that it
        /// fits one sample period. For example, index 9 (100) gives 32000/100 − 11 = 309, and
        /// period 100, 3 LEDs and offset 50 give (300 + 50) × 32 / 1000 = 11, plus 1 = 12, which
        /// fits. At index 13 (1400) the limit truncates to 11, so false is returned and nothing is
        /// written. The register is written only when (currentSampleVal &gt; sampleval) equals
        /// trigger.
        /// </summary>
        protected bool SetOpTime3(int sampleval, int currentSampleVal, int LEDPeriod, int LEDNumber, bool trigger)
        {
            bool rateLowered = (currentSampleVal > sampleval);
            // The OP_TIME1 and OP_TIME2 fields are read only for the console line below.
            int R_REF_TIME = m_rc.I2CGetRegisterFieldValue("OP_TIME1", "R_REF_TIME", false);
            int R_OS32M_TIME = m_rc.I2CGetRegisterFieldValue("OP_TIME1", "R_OS32M_TIME", false);
            int R_DIGITAL_TIME = m_rc.I2CGetRegisterFieldValue("OP_TIME1", "R_DIGITAL_TIME", false);
            int R_AFE_TIME = m_rc.I2CGetRegisterFieldValue("OP_TIME2", "R_AFE_TIME", false);
            int R_LED_OFFSET = m_rc.I2CGetRegisterFieldValue("LED_OFFSET", "R_LED_OFFSET", false);
            int opTIme3 = (((LEDPeriod * LEDNumber) + R_LED_OFFSET) * 32)/1000;
            
            
            double sampleRt = sampleRate[sampleval];
            int dataSamplingTimeCount = (int)((32000.0 / sampleRt) - 11);
            opTIme3 =  opTIme3 + 1; // Added one to reach the sample time
            if (opTIme3 > dataSamplingTimeCount)
            {
                return false;
            }
            if (rateLowered == trigger)
            {
                m_rc.I2CSetRegisterValue("OP_TIME3", opTIme3);
                Console.WriteLine("Before samplert = {0} \t RefTime = {1} \t OS32MTime = {2} \t DigitalTime = {3} \t AFETime = {4} \t DSampleTime = {5} {6}", sampleRt, R_REF_TIME, R_OS32M_TIME, R_DIGITAL_TIME, R_AFE_TIME, dataSamplingTimeCount, opTIme3);
            }
            return true;
        }

        /// <summary>
        /// Points the UDP transfer's delegates at the toolbar handlers. Those handlers call the
        /// delegates through Control.Invoke when reached off the UI thread, so this must run before
        /// any such call.
        /// </summary>
        protected void AssignDelegatesUDP()
        {
            m_udp.PlayDelValue = toolStripPlay_Click;
            m_udp.StopDelValue = toolStripStop_Click;
            m_udp.OffsetDelValue = toolStripChannelConfig_Click;
            m_udp.ClockDelValue = toolStripCal32KHzClock_Click;
            m_udp.LEDDelValue = toolStripLedCalibration_Click;
        }

        #region SimulateFromFile

        /// <summary>
        /// Replays one tab-separated line into the buffer, high byte first: 4660 gives data[0] =
        /// 0x12 and data[1] = 0x34. The first four fields fill bytes 0 to 7. A 9-field line also
        /// fills bytes 8 to 15, and a 13-field line fills bytes 8 to 23, leaving the last field
        /// unread. Casting to byte keeps the low 8 bits. Parse or index errors are logged, and the
        /// line still counts.
        /// </summary>
        private void SimulateFromFile(ref Byte[] data)
        {

            if (ssTemplateView.InvokeRequired)
            {
                // We executed this code on a thread other than the main thread; 
                // re-invoke the method on the main thread.
                SimulateFromFileCallback f = new SimulateFromFileCallback(SimulateFromFile);
                // The array itself is handed to the marshaled call, so bytes written there land in
                // the caller's buffer.
                this.Invoke(f, new object[] { data });
                return;

            }
            if (rawdataFile == null)
                return;
           
            string inputString = null;

            if ((inputString = rawdataFile.ReadLine()) != null)
            {

                try
                {
                    string[] fields = inputString.Split('\t');

                    int value1, value2, value3, value4;
                    int value5 = 0, value6 = 0, value7 = 0, value8 = 0, value9=0,value10=0, value11=0,value12=0;
                    if (fields.Count() >= 4)
                    {

                        // Little endian convert to Big endian
                        value1 = Convert.ToInt32(fields[0]);
                        value2 = Convert.ToInt32(fields[1]);
                        value3 = Convert.ToInt32(fields[2]);
                        value4 = Convert.ToInt32(fields[3]);

                        data[1] = (byte)(value1);
                        data[0] = (byte)(value1 >> 8);
                        data[3] = (byte)(value2);
                        data[2] = (byte)(value2 >> 8);
                        data[5] = (byte)(value3);
                        data[4] = (byte)(value3 >> 8);
                        data[7] = (byte)(value4);
                        data[6] = (byte)(value4 >> 8);
                        if (fields.Count() == 9)
                        {
                            value5 = Convert.ToInt32(fields[4]);
                            value6 = Convert.ToInt32(fields[5]);
                            value7 = Convert.ToInt32(fields[6]);
                            value8 = Convert.ToInt32(fields[7]);
                            data[9] = (byte)(value5);
                            data[8] = (byte)(value5 >> 8);
                            data[11] = (byte)(value6);
                            data[10] = (byte)(value6 >> 8);
                            data[13] = (byte)(value7);
                            data[12] = (byte)(value7 >> 8);
                            data[15] = (byte)(value8);
                            data[14] = (byte)(value8 >> 8);

                        }
                        else if (fields.Count() == 13)
                        {
                            value5 = Convert.ToInt32(fields[4]);
                            value6 = Convert.ToInt32(fields[5]);
                            value7 = Convert.ToInt32(fields[6]);
                            value8 = Convert.ToInt32(fields[7]);
                            value9 = Convert.ToInt32(fields[8]);
                            value10 = Convert.ToInt32(fields[9]);
                            value11 = Convert.ToInt32(fields[10]);
                            value12= Convert.ToInt32(fields[11]);
                            data[9] = (byte)(value5);
                            data[8] = (byte)(value5 >> 8);
                            data[11] = (byte)(value6);
                            data[10] = (byte)(value6 >> 8);
                            data[13] = (byte)(value7);
                            data[12] = (byte)(value7 >> 8);
                            data[15] = (byte)(value8);
                            data[14] = (byte)(value8 >> 8);
                            data[17] = (byte)(value9);
                            data[16] = (byte)(value9 >> 8);
                            data[19] = (byte)(value10);
                            data[18] = (byte)(value10 >> 8);
                            data[21] = (byte)(value11);
                            data[20] = (byte)(value11 >> 8);
                            data[23] = (byte)(value12);
                            data[22] = (byte)(value12 >> 8);
                        }
                    }
                }
                catch(Exception e)
                {
                    ExceptionPrint.PrintError(GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message, false);
                }
                linesDone++;

            }
            else
            {
              
                // At end of file the run stops through InvokeStop, the user is told, and the
                // reader is closed.
                linesDone = 0;
                ssTemplateViewText.Text = "Simulation from file ended";
                InvokeStop();
                MessageBox.Show("Simulation of raw data from file has been completed");
                rawdataFile.Close();


            }
        }

        #endregion SimulateFromFile

        private void cbAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends the current label values to the remembered statistics file, asking for a name
        /// only the first time. File.AppendText creates the file if it does not exist. Cancelling
        /// that first dialog leaves the name empty and writes nothing.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(StatisticsSaveFileName))
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog
                {
                    Filter = @"Text files (*.txt)|*.txt|All files (*.*)|*.*",
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    OverwritePrompt = true,
                    DefaultExt = "txt",
                    InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath)
                };
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    StatisticsSaveFileName = saveFileDialog1.FileName;
                }
            }
            if (string.IsNullOrEmpty(StatisticsSaveFileName))
                return;

            using (StreamWriter sw = File.AppendText(StatisticsSaveFileName))
            {
                if (sw == null)
                {
                    Console.WriteLine("Cannot open file");
                    return;
                }
                WriteStatistics(sw);
            }
        }

        /// <summary>
        /// Always asks for a file, overwrites it with the current statistics and remembers the
        /// name, so later Export clicks append to this file.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                Filter = @"Text files (*.txt)|*.txt|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
                OverwritePrompt = true,
                DefaultExt = "txt",
                InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath)
            };
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StatisticsSaveFileName = saveFileDialog1.FileName;
                using (StreamWriter sw = new StreamWriter(StatisticsSaveFileName))
                {
                    if (sw == null)
                    {
                        Console.WriteLine("Cannot open file");
                        return;
                    }
                    WriteStatistics(sw);
                }
            }
        }

        /// <summary>
        /// Writes a timestamp banner followed by the label texts exactly as displayed, so a file
        /// written before any update holds the designer placeholders ending in NC. A blank line
        /// separates appended blocks.
        /// </summary>
        private void WriteStatistics(StreamWriter sw)
        {
            sw.WriteLine("*****************************************");
            sw.WriteLine(DateTime.Now.ToString("dd/MM/yyyy h:mm:ss tt"));
            sw.WriteLine("*****************************************");
            sw.WriteLine(lbSD_X1.Text);
            sw.WriteLine(lbSD_X2.Text);
            sw.WriteLine(lbSD_Y1.Text);
            sw.WriteLine(lbSD_Y2.Text);
            sw.WriteLine(lbSD_I.Text);
            sw.WriteLine(lbSD_DI.Text);
            sw.WriteLine(lblAvgX1.Text);
            sw.WriteLine(lblAvgX2.Text);
            sw.WriteLine(lblAvgY1.Text);
            sw.WriteLine(lblAvgY2.Text);
            sw.WriteLine(lblXAngle.Text);
            sw.WriteLine(lblYAngle.Text);
            sw.WriteLine(lblSensitivity.Text);
            sw.WriteLine(lblOffset.Text);
            sw.WriteLine(lblSNR.Text);
            sw.WriteLine("");
        }

        /// <summary>
        /// Mirrors the window width into the options window's field and its spinner, so both show
        /// the same value.
        /// </summary>
        private void numSamplesCount_ValueChanged(object sender, EventArgs e)
        {
            m_opt.sdSnrSamplesCount = (int)numSamplesCount.Value;
            m_opt.nudSamplesCount.Value = (int)numSamplesCount.Value;
        }

        /// <summary>
        /// LED calibration through the UART transfer class, re-entered through m_udp.LEDDelValue
        /// when called off the UI thread. The button is disabled while streaming, so nothing runs
        /// then. The result goes to m_udp.ledcalibStatus, a failure also sets the status byte, and
        /// in both cases the three LED drive registers are re-read.
        /// </summary>
        private void toolStripLedCalibration_Click(object sender, EventArgs e)
        {
            if (ssTemplateView.InvokeRequired)
            {
                // We executed this code on a thread other than the main thread; 
                // re-invoke the method on the main thread.
                this.Invoke(m_udp.LEDDelValue, new Object[] { sender, e }); return;

            }
            if (toolStripLedCalibration.Enabled)
            {
                Cursor.Current = Cursors.WaitCursor;
                bool ledcalibration = m2muarttransferclass.LedCalibration();
                if (ledcalibration==true)
                {
                    m_udp.ledcalibStatus = UDPTransferClass.LedCalibStatus.PASS;
                    MessageBox.Show("LED Calibration success");

                }
                else
                {
                    m_udp.resultStatus = UDPTransferClass.StatusByte.LED_NOT_ADJ;
                    m_udp.ledcalibStatus = UDPTransferClass.LedCalibStatus.FAIL;
                    MessageBox.Show("LED Calibration failed");

                }
                Cursor.Current = Cursors.Default;
                UpdateLedCalResField();
            }
        }
        /// <summary>
        /// Reads LED1_DRV, LED2_DRV and LED3_DRV in turn, calling ledcurrentUpdate with each name
        /// right after its read.
        /// </summary>
        public void UpdateLedCalResField()
        {
            m_rc.I2CGetRegisterValue("LED1_DRV",true);
            ledcurrentUpdate("LED1_DRV");
            m_rc.I2CGetRegisterValue("LED2_DRV", true);
            ledcurrentUpdate("LED2_DRV");
            m_rc.I2CGetRegisterValue("LED3_DRV", true);
            ledcurrentUpdate("LED3_DRV");
        }

        /// <summary>
        /// Only raises the static flag, which all views share.
        /// </summary>
        private void toolStripCleargraph_Click(object sender, EventArgs e)
        {
            cleargraphclicked = true;
        }
    }
}
