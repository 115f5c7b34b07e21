/*
 * Implements the lifecycle of the gesture view: creating, destroying, starting, stopping and
 * refreshing it. CreateView takes the register source, resets the time and FFT panes, starts the
 * power-calculation thread, hooks the UDP callbacks and applies the default control values.
 * OnClickStart reads and checks the sample counts, rebuilds ten rolling time-graph curves and the
 * FFT curves, sends the mode selection and starts the stopwatch before calling the base start.
 * OnClickStop undoes this: it pauses, re-enables the controls, clears the curves and FFT lists and
 * empties the response queue. A median filter and a deviation test are also kept here as helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telritix.ADUX1020Driver;
using Telritix.ASICBridge;
using Telritix.Generic;
using Telritix.NetworkDataTransfer;
using Telritix.Register;
using ZedGraph;

namespace Telritix.Views
{
    public partial class GestureXYIViewClass : TemplateViewClass, IViewsInterface
    {
        
        #region Interface function implementations
        /// <summary>
        ///  Description:
        /// Creates window
        /// 
        /// Format the Tabs as required & plot the graph area.
        /// 
        /// </summary>
        /// <returns></returns>
        public bool CreateView(Form owner, RegisterClass rc, int x, int y)
        {
            // The sample count is loaded from the options before the null check, so the control is
            // set even when creation fails.
            numSamplesCount.Value = m_opt.sdSnrSamplesCount;

            // With no register source, the view is marked not created and m_rc keeps whatever
            // value it had before.
            if (rc == null)
            {
                m_GraphViewCreated = false;
                return false;
            }

            m_rc = rc;

            // If the statistics panel was left open, the form is shrunk by the panel's width and
            // the flag is cleared, so the view always starts with the panel hidden.
            if (m_showstats)
            {
                Width = Width - panelDataRate.Width;
                m_showstats = !m_showstats;
            }

            // Both panes are emptied before their initialisers run, so curves from an earlier
            // session are not drawn twice.
            zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList.Clear();
            zedgraphDataXY_freqGraph.GraphPane.CurveList.Clear();            
            timeslotA_Pane_initialize();
            FFT_Pane_initialize();

            PowerCalculationThreadStart(ADUX1020DriverClass.AppOpModes.GestureMode);
            // The UDP stream and tab-select callbacks are assigned here. They may later run off
            // the UI thread, which is why tabselect marshals its work through Invoke.
            AssignDelegatesUDP();
            m_udp.StreamDelValue = StreamRawDataUDP;
            m_udp.TabSelectDelValue = tabselect;
            // These text snapshots are used by OnClickStart to put a field back when the user has
            // left it empty.
            PrevSDMeantime = num_SDMeanTh.Text;
            Prevxaxiscount = num_timegraphCount.Text;
            PrevFFTcount = num_FFTSamples.Text;
            OldCutofffreq1 = tb_LowerCutOffFreq.Text;
            OldCutofffreq2 = tb_HigherCutOffFreq.Text;

            // The manual Y-range boxes are enabled only when auto-scale is off.
            if (X1X2Y1Y2AutoScaleEnable.Checked)
            {
                NUDMinVal.Enabled = false;
                NUDMaxVal.Enabled = false;
            }
            else
            {
                NUDMinVal.Enabled = true;
                NUDMaxVal.Enabled = true;
            }

            Show();
            ShowCalibrationTip();
            ChangeFFTCmbSampleSelect(SlotModeDriver.slotmodeA_selectedindex, SlotModeDriver.slotmodeB_selectedindex);
            cmb_ScaleType.SelectedIndex = 0;
            cmb_AxisType.SelectedIndex = 0;            
            Reset_SD_Mean_A();
            Reset_SD_Mean_B();
            m_GraphViewCreated = true;
            toolStripProgressBar1.Visible = false;
            m_udp.CurrentTabNameXYI = "Time View";
            toolStripProgressBar1.Value = 0;
            toolStripStatusLabel1.Visible = false;
            cb_medRank.SelectedIndex = 2;
            PreviousMaxScale = NUDMaxVal.Value;
            // The handlers are called directly with null arguments so that the current
            // radio-button and threshold states take effect without waiting for a user event.
            rb_Auto_CheckedChanged(null, null);
            num_SDMeanTh_ValueChanged(null, null);
            m2muarttransferclass.SetSelected_SlotMode(m2muarttransferclass.current_modeA,m2muarttransferclass.current_modeB);
            // Eight separate data windows are created. The indices 0 to 7 must match wherever
            // DataWindow is read.
            for (int i = 0; i < 8; i++ )
            DataWindow[i] = new List<double>();
            // The defaults are applied last, so they override any control values set earlier in
            // this method, such as the scale and axis indices.
            Defaultsettings();
            return true;
        }
        /// <summary>
        /// Puts every control back to its default: streaming and raw-data saving off, per-channel
        /// SD and average boxes on, sum boxes off, auto-scale on, 1024 FFT samples, and a band-pass
        /// range of 0.6 to 4 with filtering off.
        /// </summary>
        public void Defaultsettings()
        {
            UDPTransferEnabled.Checked = false;
            cbSaveRawData.Checked = false;
            cb_SDB1.Checked = true;
            cb_SDB2.Checked = true;
            cb_SDB3.Checked = true;
            cb_SDB4.Checked = true;
            cb_SDsum_B.Checked = false;
            cb_AvgB1.Checked = true;
            cb_AvgB2.Checked = true;
            cb_AvgB3.Checked = true;
            cb_AvgB4.Checked = true;
            cb_AvgSumB.Checked = false;
            cb_SDA1.Checked = true;
            cb_SDA2.Checked = true;
            cb_SDA3.Checked = true;
            cb_SDA4.Checked = true;
            cb_SDsum_A.Checked = false;
            cb_AvgA1.Checked = true;
            cb_AvgA2.Checked = true;
            cb_AvgA3.Checked = true;
            cb_AvgA4.Checked = true;
            cb_AvgSumA.Checked = false;
            X1X2Y1Y2AutoScaleEnable.Checked = true;
            // The time-graph sample count defaults to the current frame update rate.
            num_timegraphCount.Value = m_FrameUpdateRate;
            num_SDMeanTh.Value = 1;
            mtbCalibrationTarget.Text = "400";
            cmb_ScaleType.SelectedIndex = 0;
            cmb_AxisType.SelectedIndex = 0;
            cbMedFil.Checked = false;
            cb_medRank.SelectedValue = 2;
            num_FFTSamples.Value = 1024;
            cmb_window.SelectedIndex = 0;
            cb_BPF.Checked = false;
            tb_LowerCutOffFreq.Text = "0.6";
            tb_HigherCutOffFreq.Text = "4";
            tb_comment.Text = "Raw Data Start";
            rb_Auto.Checked = true;
            rb_ClearNull.Checked = true;
            cb_ScaleFactor.Checked = false;
            // The channel selector may still be empty at this point, and setting SelectedIndex 0
            // on an empty list would throw, so the index is set only when items exist.
            if(cmb_ChannelSelect.Items.Count != 0)
                cmb_ChannelSelect.SelectedIndex = 0;
        }
        /// <summary>
        /// Called through the UDP tab-select callback. The tab change is wrapped in a MethodInvoker
        /// and run with Invoke, which blocks the caller until the UI thread has switched tabs; any
        /// exception is shown in a message box.
        /// </summary>
        private void tabselect(int selectindex)
        {            
            MethodInvoker del = null;
            try 
            {
                    del = delegate()
                    {
                        tabXYIGraphControl.SelectedIndex = selectindex;
                    };
                    Invoke(del);
            }
            catch (Exception ex)
            {

                MessageBox.Show("Exception : " + ex);
            }
        }
        /// <summary>
        ///  Description:
        /// Destroys current Window
        /// 
        /// Stop streaming & cancel UDP operation gracefully
        /// 
        /// </summary>
        /// <param name="final"></param>
        /// <returns></returns>        
        public bool DestroyView(bool final=false)
        {
            ShutDownDevice();

            Hide();

            // Records whether this is the final teardown, for code elsewhere that reads
            // m_finalDestroy.
            m_finalDestroy = final;

            bool retValue = m_udp.StopRawDataTransfer();
            if (retValue == false)
            {
                ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "m_udp.StopRawDataTransfer() Error", false);
            }

            retValue = m_udp.StopGestureDataTransfer();
            if (retValue == false)
            {
                ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "m_udp.StopGestureDataTransfer() Error", false);
            }

            return true;
        }
        /// <summary>
        /// Description:
        /// 
        /// Binds all Register entries to its respective location.
        /// updates the value to current register value.
        /// </summary>
        /// <param name="obj"></param>
        public void Update(object obj)
        {
            //Bind all registers to their respective controls.
            if (obj == null)
                RefreshViewControl();

            BindingListUpdate();
        } 
        #endregion
        public void MoveView(int x, int y)
        {
        }
        protected override string GetCurrentViewName()
        {
            return m_viewName;
        }
        protected override string GetCurrentViewTabName()
        {
            return m_CurrentTabName;
       }

        ///<summary>
        ///Function to set the Axis type & Scale type of Graph when triggered
        ///</summary>

        public void fftGraphAxisChange()
        {
            #region "Set X & Y axis to Linear or Logarithmic when User only Changes the axis or scale type"

            FFT_Pane = zedgraphDataXY_freqGraph.GraphPane;
            FFT_Pane.CurveList.Clear();
            if (XAxisScale == 0)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                {
                    FFT_Pane.XAxis.Type = AxisType.Log;
                }
                else if (cmb_AxisType.SelectedIndex == 1)
                {
                    FFT_Pane.XAxis.Type = AxisType.Log;
                }
            }
            else if (XAxisScale == 1)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                {
                    FFT_Pane.XAxis.Type = AxisType.Linear;
                }
                else if (cmb_AxisType.SelectedIndex == 1)
                {
                    FFT_Pane.XAxis.Type = AxisType.Linear;
                }
            }
            if (YAxisScale == 0)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                {
                    FFT_Pane.YAxis.Type = AxisType.Log;
                }
                else if (cmb_AxisType.SelectedIndex == 1)
                {
                    FFT_Pane.YAxis.Type = AxisType.Log;
                }
            }
            else if (YAxisScale == 1)
            {
                if (cmb_AxisType.SelectedIndex == 0)
                {
                    FFT_Pane.YAxis.Type = AxisType.Linear;
                }

                else if (cmb_AxisType.SelectedIndex == 1)
                {
                    FFT_Pane.YAxis.Type = AxisType.Linear;
                }
            }
            // All four axis limits go back to automatic, so a switch between log and linear does
            // not keep limits that are invalid on the new scale, such as a zero minimum on a log
            // axis.
            FFT_Pane.XAxis.Scale.MinAuto = true;
            FFT_Pane.XAxis.Scale.MaxAuto = true;
            FFT_Pane.YAxis.Scale.MaxAuto = true;
            FFT_Pane.YAxis.Scale.MinAuto = true;
            #endregion

            // Slot A channels and their sum use one group of colours, and slot B uses a matching
            // group. The order of these calls sets the drawing order of the curves.
            FFT_LineA_Ch1 = FFT_Pane.AddCurve("", pFFTListA_Ch1, Color.Blue, SymbolType.None);
            FFT_LineA_Ch2 = FFT_Pane.AddCurve("", pFFTListA_Ch2, Color.Green, SymbolType.None);
            FFT_LineA_Ch3 = FFT_Pane.AddCurve("", pFFTListA_Ch3, Color.Red, SymbolType.None);
            FFT_LineA_Ch4 = FFT_Pane.AddCurve("", pFFTListA_Ch4, Color.Black, SymbolType.None);
            FFT_Line_SumA = FFT_Pane.AddCurve("", pFFTList_SumA, Color.DarkViolet, SymbolType.None);
            FFT_LineB_Ch1 = FFT_Pane.AddCurve("", pFFTListB_Ch1, Color.DeepSkyBlue, SymbolType.None);
            FFT_LineB_Ch2 = FFT_Pane.AddCurve("", pFFTListB_Ch2, Color.Magenta, SymbolType.None);
            FFT_LineB_Ch3 = FFT_Pane.AddCurve("", pFFTListB_Ch3, Color.DarkOrange, SymbolType.None);
            FFT_LineB_Ch4 = FFT_Pane.AddCurve("", pFFTListB_Ch4, Color.Maroon, SymbolType.None);
            FFT_Line_SumB = FFT_Pane.AddCurve("", pFFTList_SumB, Color.Brown, SymbolType.None);

            FFT_LineA_Ch1.Symbol.Fill = new Fill(Color.White);
            FFT_LineA_Ch1.Symbol.Size = 9;
            FFT_Pane.YAxisList[0].MajorTic.IsOpposite = false;
            FFT_Pane.YAxisList[0].MinorTic.IsOpposite = false;
            FFT_Pane.XAxis.MajorTic.IsOpposite = false;
            FFT_Pane.XAxis.MinorTic.IsOpposite = false;
            FFT_Pane.XAxis.MinorTic.IsAllTics = true;
            FFT_Pane.XAxis.MajorTic.IsAllTics = true;
            FFT_Pane.YAxisList[0].MajorTic.IsAllTics = true;
            FFT_Pane.YAxisList[0].MinorTic.IsAllTics = true;
            FFT_Pane.XAxis.MajorGrid.IsVisible = true;
            FFT_Pane.YAxis.MajorGrid.IsVisible = true;
            FFT_Pane.XAxis.MinorGrid.IsVisible = true;
        }

        /// <summary>
        /// Description:
        /// Called when "start" option is clicked.
        /// 
        /// Validates the sample counts and cut off frequencies, prepares the time graph, starts the Stopwatch. 
        /// If X1X2Y1Y2 mode is selected then sends the mode selection to the driver
        /// 
        /// </summary>
        /// <param name="modeA"></param>
        /// <param name="modeB"></param>
        /// <returns></returns>
        /// 
        protected override bool OnClickStart(ref int modeA,ref int modeB)
        {
            Manage_Groupbox();
            SAMPLING_FREQUENCY = SlotModeDriver.SAMP_FREQUENCY;
            //For FFT Samples
            if (num_FFTSamples.Text == "")
            {
                MessageBox.Show("FFT Samples count is empty");
                num_FFTSamples.Text = PrevFFTcount;
            }
            PrevFFTcount = num_FFTSamples.Text;
            SAMPLECOUNT = (int)num_FFTSamples.Value;
            // The frequency array is sized to the FFT sample count. OnClickStop sets it to null,
            // so it exists only while streaming.
            positiveFreq = new double[SAMPLECOUNT];
            //For X-Axis sample count            
            if (num_timegraphCount.Text == "")
            {
                MessageBox.Show("X Axis Sample count is empty");
                num_timegraphCount.Text = Prevxaxiscount;
            }
            Prevxaxiscount = num_timegraphCount.Text;
            X1X2Y1Y2RollingBufferSize = (int)num_timegraphCount.Value;
            // The rolling buffer has a floor of 50 points. Entering 30, for example, shows a
            // message and sets both the buffer size and the control to 50.
            if (X1X2Y1Y2RollingBufferSize < 50)
            {
                MessageBox.Show("Invalid Sample Counts\nMinimum allowable count is 50");
                X1X2Y1Y2RollingBufferSize = 50;
                num_timegraphCount.Value = X1X2Y1Y2RollingBufferSize;
            }            
            // These controls are locked while streaming, because the buffers and axes were sized
            // from them. OnClickStop unlocks them again.
            cmb_modeselect.Enabled = false;            
            num_timegraphCount.Enabled = false;
            cmb_ScaleType.Enabled = false;
            cmb_AxisType.Enabled = false;
            int sampfreq_code = m_rc.I2CGetRegisterValue("SAMPLING_FREQ", false);
            int slotb_samples = m_rc.I2CGetRegisterFieldValue("INT_AVG_MODE", "SLOTB_NUM_AVG", false);
            ProxOnTh1 = m_rc.I2CGetRegisterValue("PROX_ON_TH1", false);
            try
            {
                // The register code becomes a frequency as 32000 / (4 × code). For example, a code
                // of 80 gives 32000 / 320 = 100. A code of 0 raises a divide-by-zero exception,
                // which is caught and turns the result into 0.
                sampfreq_code = 32000 / (4 * sampfreq_code);
            }
            catch (Exception)
            {
                sampfreq_code = 0;
            }
            // The field holds a power of two. For example, a field value of 3 gives 1 << 3 = 8.
            slotb_samples = 1 << slotb_samples;//To calculate integration count.

            string chartColor = "white";
            //Clear the existing line, if any
            zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList.Clear();
            BindingListUpdate();
            // Above 100 the X-axis tick step is 20 samples, otherwise 10, so that fast sampling
            // does not crowd the axis.
            if (SAMPLING_FREQUENCY > 100)
            {
                DataXYPaneA.XAxis.Scale.MinorStep = 20;
                DataXYPaneA.XAxis.Scale.MajorStep = 20;
            }
            else
            {
                DataXYPaneA.XAxis.Scale.MinorStep = 10;
                DataXYPaneA.XAxis.Scale.MajorStep = 10;
            }

            // Each RollingPointPairList keeps only the newest X1X2Y1Y2RollingBufferSize points and
            // drops the oldest, so the time graph scrolls at a fixed width.
            RollingPointPairList listxa = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList listxb = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList listya = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList listyb = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList listxa_slotB = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList listxb_slotB = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList listya_slotB = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList listyb_slotB = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList SumlistA = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
            RollingPointPairList SumlistB = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);

            x1Line = DataXYPaneA.AddCurve("", listxa, Color.Blue, SymbolType.None);
            x2Line = DataXYPaneA.AddCurve("", listxb, Color.Green, SymbolType.None);
            y1Line = DataXYPaneA.AddCurve("", listya, Color.Red, SymbolType.None);
            y2Line = DataXYPaneA.AddCurve("", listyb, Color.Black, SymbolType.None);
            x3Line = DataXYPaneA.AddCurve("", listxa_slotB, Color.DeepSkyBlue, SymbolType.None);
            x4Line = DataXYPaneA.AddCurve("", listxb_slotB, Color.Magenta, SymbolType.None);
            y3Line = DataXYPaneA.AddCurve("", listya_slotB, Color.DarkOrange, SymbolType.None);
            y4Line = DataXYPaneA.AddCurve("", listyb_slotB, Color.Maroon, SymbolType.None);
            SumLine_A = DataXYPaneA.AddCurve("", SumlistA, Color.DarkViolet, SymbolType.None);
            SumLine_B = DataXYPaneA.AddCurve("", SumlistB, Color.Brown, SymbolType.None);

            // Slot A curves and the slot A sum are drawn against Y axis 1, and slot B curves and
            // the slot B sum against Y axis 2, so the two slots scale independently.
            x1Line.YAxisIndex = 1;
            x2Line.YAxisIndex = 1;
            y1Line.YAxisIndex = 1;
            y2Line.YAxisIndex = 1;
            SumLine_A.YAxisIndex = 1;
            x3Line.YAxisIndex = 2;
            x4Line.YAxisIndex = 2;
            y3Line.YAxisIndex = 2;
            y4Line.YAxisIndex = 2;
            SumLine_B.YAxisIndex = 2;
            DataXYPaneA.YAxisList[0].MajorTic.IsOpposite = false;
            DataXYPaneA.YAxisList[0].MinorTic.IsOpposite = false;
            DataXYPaneA.YAxisList[1].MajorTic.IsOpposite = false;
            DataXYPaneA.YAxisList[1].MinorTic.IsOpposite = false;
            DataXYPaneA.XAxis.MajorTic.IsOpposite = false;
            DataXYPaneA.XAxis.MinorTic.IsOpposite = false;
            DataXYPaneA.XAxis.MinorTic.IsAllTics = false;
            DataXYPaneA.XAxis.MajorTic.IsAllTics = false;
            DataXYPaneA.YAxisList[0].MajorTic.IsAllTics = true;
            DataXYPaneA.YAxisList[0].MinorTic.IsAllTics = true;
            DataXYPaneA.XAxis.MajorGrid.IsVisible = true;
            DataXYPaneA.YAxis.MajorGrid.IsVisible = true;
            DataXYPaneA.XAxis.MinorGrid.IsVisible = true;
            x1Line.Symbol.Fill = new Fill(Color.Bisque);

            DataXYPaneA.Chart.Fill = new Fill(Color.FromName(chartColor), Color.FromName(chartColor), 50);
            DataXYPaneA.Fill = new Fill(Color.White, Color.White, 45);
            // AxisChange recalculates the scales after the curves and fills have been set. Auto
            // min and max are then turned on again so later data can rescale the axis.
            zedgraphDataXY_timeGraph_slotA.AxisChange();
            zedgraphDataXY_timeGraph_slotA.GraphPane.YAxis.Scale.MaxAuto = true;
            zedgraphDataXY_timeGraph_slotA.GraphPane.YAxis.Scale.MinAuto = true;
            SelectedFFTScaleType = cmb_ScaleType.Text;
            cb_medRank.Enabled = false;
            // The FFT pane is rebuilt after the scale type is captured, so it picks up the axis
            // choices made before start.
            fftGraphAxisChange();
            //For CutOff Freq
            if (tb_LowerCutOffFreq.Text == "")
            {
                MessageBox.Show("Cut off frequency1 field is empty");
                tb_LowerCutOffFreq.Text = "0.6";
            }
            if (tb_HigherCutOffFreq.Text == "")
            {
                MessageBox.Show("Cut off frequency2 field is empty");
                tb_HigherCutOffFreq.Text = "4";
            }
            CutOffFreq[0] = CutOffFreqOf(tb_LowerCutOffFreq, "0.6");
            CutOffFreq[1] = CutOffFreqOf(tb_HigherCutOffFreq, "4");
            OldCutofffreq1 = tb_LowerCutOffFreq.Text;
            OldCutofffreq2 = tb_HigherCutOffFreq.Text;
            Update_CutOffFreq();

            //Send mode select command to the driver
            if (cbX1X2Y1Y2.Checked == true)
            {
                if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.BridgeName), "UART Bridge") ||
                    object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.BridgeName), "BT SPP Bridge") ||
                    object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.BridgeName), "USB-UART Bridge"))
                {
                    SlotModeDriver.Driver_ModeSelection();
                }
                else
                {
                    SlotModeDriver.Driver_ModeSelection();
                }
            }
            // With auto-scale off, the Y range is fixed to the two numeric boxes. Otherwise both
            // limits float.
            if (X1X2Y1Y2AutoScaleEnable.Checked == false)
            {
                DataXYPaneA.YAxis.Scale.Min = Convert.ToDouble(NUDMinVal.Value);
                DataXYPaneA.YAxis.Scale.Max = Convert.ToDouble(NUDMaxVal.Value);
            }
            else
            {
                DataXYPaneA.YAxis.Scale.MaxAuto = true;
                DataXYPaneA.YAxis.Scale.MinAuto = true;
            }
            cbX1X2Y1Y2.Enabled = false;

            // The software decimation value is calculated only when playback was not clicked.
            if(m_uartclass.Play_clicked == false)
            SWDecimationVal = CalculateSWDecimationValue();

            StopWatch_Start();
            // The stopwatch starts and the data buffer is cleared just before streaming, so the
            // timing and the buffered data both begin at the same moment.
            dIBuffer.Clear();
            cbPlayFile.Enabled = false;
            m_Pause = false;
            return base.OnClickStart(ref modeA, ref modeB);

            
        }
        /// <summary>
        /// Pauses streaming first, then puts the view back into its idle state: the counters and
        /// the save state are reset, the locked controls are re-enabled, and the time curves and
        /// all ten FFT lists are cleared. The response queue is emptied at the end so stale replies
        /// are not read at the next start.
        /// </summary>
        protected override bool OnClickStop()
        {
            //D-2290  - Currently in GUI if streaming data where in live HW mode and launched a capture for a lenghty data capture,
            //post completion of that capture, wanted to change settings but the streaming task never stopped location and acquiring a Lot of data that we didn't need and I had 
            // to exit the gui to stop that, its better if the streaming stops and waits for user to start data collect again
            toolStripButtonPause_Click(null, null);

            // The SD and mean values are reset only when the low byte of the chip id is at least
            // 22 and the view has been created.
            if ((DriverClass.chipid & 0xFF) >= 22)
            {
                if (m_GraphViewCreated)
                {
                    Reset_SD_Mean_A();
                    Reset_SD_Mean_B();
                }
            }
            
            cbSaveRawData.Checked = false;
            // Raw-data saving is turned off and marked to start fresh, with the saved-sample count
            // back at zero.
            savedata_initial = true;
            SAVE_SAMPLECOUNT = 0;
            positiveFreq = null;            
            cmb_modeselect.Enabled = true;
            num_timegraphCount.Enabled = true;
            cmb_ScaleType.Enabled = true;
            cmb_AxisType.Enabled = true;
            m_XYRefreshCnt = 0;
            m_X1X2Y1Y2RefreshCnt = 0;
            timeX1X2Y1Y2 = 0;
            cbX1X2Y1Y2.Enabled = true;
            X1X2Y1Y2AutoScaleEnable.Enabled = true;
            toolStripProgressBar1.Value = 0;
            // The manual range boxes are re-enabled only if auto-scale is off, matching the rule
            // used in CreateView.
            if (X1X2Y1Y2AutoScaleEnable.Checked == false)
            {
                NUDMaxVal.Enabled = true;
                NUDMinVal.Enabled = true;
            }
            // A failure while stopping the stopwatch is logged rather than thrown, so the rest of
            // the cleanup still runs.
            try
            {
                StopWatch_Stop();
            }
            catch
            {
                ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "Zed graph clearing failed", false);
            }
            // The progress bar and status label are hidden only when stopping from the frequency
            // tab.
            if (m_CurrentTabName == "Frequency View")
            {
                toolStripProgressBar1.Visible = false;
                toolStripStatusLabel1.Visible = false;
            }
            if (zedgraphDataXY_timeGraph_slotA.GraphPane != null)
            {
                zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList.Clear();
                zedgraphDataXY_timeGraph_slotA.Invalidate();
            }            
            FFT_ListA_Ch1.Clear();
            FFT_ListA_Ch2.Clear();
            FFT_ListA_Ch3.Clear();
            FFT_ListA_Ch4.Clear();
            FFT_ListB_Ch1.Clear();
            FFT_ListB_Ch2.Clear();
            FFT_ListB_Ch3.Clear();
            FFT_ListB_Ch4.Clear();
            FFT_ListA_Sum.Clear();
            FFT_ListB_Sum.Clear();
            cbPlayFile.Enabled = true;
            cb_medRank.Enabled = true;
            filePlayCheck = false;
            // Playback is unchecked so the next start does not replay a file automatically.
            if (cbPlayFile.Checked == true)
            {
                cbPlayFile.Checked = false;
            }
            m2muarttransferclass.Clear_ResponseQueue();
            return true;
        }

        /// <summary>
        /// Description :
        /// Refreshes the bound registers for the operating mode and the FIFO length.
        /// 
        /// For NumSamples & Operational mode code will change automatically. It points to only one address, So triggered manually.
        /// </summary>

        public void BindingListUpdate()
        {
            //For custom control binding to update its value
            List<string> RegList = m_rc.m_regBindingList.GetRegNames();
            
            for (int i = 0; i < m_rc.m_regBindingList.Count; i++)
            {
                if (RegList[i].Contains("OP_MODE_CFG"))
                {
                    m_rc.DoBindingListRegisterRefresh(i);
                }
                if (RegList[i].Contains("FIFO_LENGTH"))
                {
                    m_rc.DoBindingListRegisterRefresh(i);
                }
            }
        }
       
        /// <summary>
        /// Returns true when val lies outside sd ± percentage% of sd. The limits themselves count
        /// as inside. For example, sd 100 and percentage 10 give a range of 10, so 115 returns true
        /// and 95 returns false. The sum is calculated in double, so the ushort values cannot wrap.
        /// </summary>
        private bool CheckDeviation(ushort sd, ushort val, int percentage)
       {
           double range = sd;
           range = ((range * percentage) / 100);
           if (val > (sd + range) || val < (sd - range))
               return true;
            else
                return false;
       }
        ///<summary>
        ///Function to Manage Group Boxes based on the mode selected
        ///</summary>

        #region Channel Mode Management
        public void Manage_Groupbox()
        {
            // When called from a non-UI thread, the method runs itself again through Invoke and
            // skips the body on the calling thread.
            if (gbSDAvgSlotA.InvokeRequired || gbSDAvgSlotB.InvokeRequired || gb_SlotA.InvokeRequired || gb_SlotB.InvokeRequired)
            {
                Manage_GroupboxCallback d = new Manage_GroupboxCallback(Manage_Groupbox);
                this.Invoke(d, new object[] { });
            }

            else
            {
                #region Manage s group box based on current mode selection ADUX102x means no slotA and slotB
                // For these two bridges, each slot's group boxes depend on whether its mode string
                // contains ADPDDrv_SLOT_OFF. For other bridges, the single current mode string
                // decides.
                if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.BridgeName), "USB-UART Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.BridgeName), "BT SPP Bridge"))
                {
                    if (current_modeA.Contains("ADPDDrv_SLOT_OFF"))
                    {
                        gbSDAvgSlotA.Enabled = false;
                        gb_SlotA.Enabled = false; gb_frslotA.Enabled = false;

                    }
                    else
                    {
                        gbSDAvgSlotA.Enabled = true;
                        gb_SlotA.Enabled = true; gb_frslotA.Enabled = true;
                    }

                    if (current_modeB.Contains("ADPDDrv_SLOT_OFF"))
                    {
                        gbSDAvgSlotB.Enabled = false;
                        gb_SlotB.Enabled = false; gb_frslotB.Enabled = false;
                    }
                    else
                    {
                        gbSDAvgSlotB.Enabled = true;
                        gb_SlotB.Enabled = true; gb_frslotB.Enabled = true;
                    }
                }
                else
                {
                    // The three tests run in order and a later match overrides an earlier one. For
                    // "Slot AB", the first test matches because the string contains "Slot A" and
                    // enables only slot A. The third test then enables both slots. If no test
                    // matches, the boxes keep their earlier states.
                    if (uarttransferclass.current_mode.Contains("Slot A") || uarttransferclass.current_mode.Contains("Proximity"))//ADUX102x means SlotA And SlotB
                    {
                        gbSDAvgSlotA.Enabled = true;
                        gbSDAvgSlotB.Enabled = false;
                        gb_SlotA.Enabled = true;
                        gb_SlotB.Enabled = false;
                        gb_frslotA.Enabled = true;
                        gb_frslotB.Enabled = false;
                    }
                    if (uarttransferclass.current_mode.Contains("Slot B"))
                    {
                        gbSDAvgSlotA.Enabled = false;
                        gbSDAvgSlotB.Enabled = true;
                        gb_SlotA.Enabled = false;
                        gb_SlotB.Enabled = true;
                        gb_frslotA.Enabled = false;
                        gb_frslotB.Enabled = true;
                    }
                    if (uarttransferclass.current_mode.Contains("Slot AB"))
                    {
                        gbSDAvgSlotA.Enabled = true;
                        gbSDAvgSlotB.Enabled = true;
                        gb_SlotA.Enabled = true;
                        gb_SlotB.Enabled = true;
                        gb_frslotA.Enabled = true;
                        gb_frslotB.Enabled = true;
                    }
                }

                // These flags are cleared so that code reading them sees the new group-box layout
                // as not yet applied.
                SlotgbUpdated = false;
                SlotfrUpdated = false;
                SlotA_SD_Mean_Updated = false;
                SlotB_SD_Mean_Updated = false;    
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Returns the median of the first MEDIAN_FILTER_RANK values, or 0 for a null list. It
        /// sorts a copy, so the caller's list is not reordered. The list must hold at least
        /// MEDIAN_FILTER_RANK items, or the indexing throws.
        /// </summary>
        private double medianFilt(List<double> arrtemp)
        {
            double tempval;
            List<double> arr = arrtemp == null ? null : new List<double>(arrtemp);

            if (arr == null || arrtemp == null)
            {
                return 0;
            }
            else
            {
                // Each position k is swapped with every smaller value after it, which sorts the
                // first MEDIAN_FILTER_RANK items in ascending order. Items past that count are
                // ignored.
                for (int k = 0; k < MEDIAN_FILTER_RANK; k++)
                {
                    for (int l = k + 1; l < MEDIAN_FILTER_RANK; l++)
                    {
                        if (arr[k] > arr[l])
                        {
                            tempval = arr[k];
                            arr[k] = arr[l];
                            arr[l] = tempval;
                        }
                    }
                }
                // An odd rank takes the middle item: for rank 3, [5,1,3] sorts to [1,3,5] and
                // returns 3. An even rank averages the two middle items: for rank 4, [4,2,8,6]
                // sorts to [2,4,6,8] and returns (6+4)/2 = 5.
                if (MEDIAN_FILTER_RANK % 2 != 0)
                {
                    return arr[((MEDIAN_FILTER_RANK) - 1) / 2];
                }
                else
                {
                    int val = (MEDIAN_FILTER_RANK / 2);
                    return ((arr[val] + arr[val - 1]) / 2.0);
                }
            }
        }
    }
}
