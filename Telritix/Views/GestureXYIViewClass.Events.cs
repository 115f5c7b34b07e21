/*
 * Event handlers for the gesture XYI view: closing, tab switching, Y-axis bounds of the time
 * graph, raw-data playback and saving, FFT channel and sample settings, median filter, cut-off
 * frequencies, null offsets and scale factors. Most handlers only update shared fields that other
 * code reads, such as SAMPLECOUNT, WindType, NormFreq, MEDIAN_FILTER_RANK, ScaleFactDinA/B and the
 * null-offset flags. Every change that alters what the FFT should contain (mode, channel, sample
 * count, refresh) clears all FFT_List buffers, so spectra are rebuilt from empty. Playback runs
 * cbPlayFile_CheckedChanged_1, which calls checkFileValidity; that leaves rawdataFile open and
 * sets totalLines. Saving runs cbSaveRawData_CheckedChanged, which writes register data first and
 * then opens SaveRawDataBuffer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telritix.Generic;
using ZedGraph;
using Telritix.NetworkDataTransfer;
using Telritix.Register;
using System.Text.RegularExpressions;
using Telritix.ADUX1020Driver;
using System.Reflection;
using Telritix.CfgSupport;
using Accord.Math;


namespace Telritix.Views
{
    public partial class GestureXYIViewClass : TemplateViewClass, IViewsInterface
    {
        #region Events

        /// <summary>
        /// Unless m_finalDestroy is set, the close is cancelled and the form is kept rather than
        /// disposed.
        /// </summary>
        private void GestureXYIViewClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_finalDestroy == false)
            {
                e.Cancel = true;
            }
            // These resets run even when the close is cancelled, so m_udp reports no current view
            // or tab while the form is still alive.
            m_udp.CurrentViewName = "No View";
            m_udp.CurrentTabNameXYI = string.Empty;
            m_GraphViewCreated = false;
        }
        #region Tabs

        /// <summary>
        /// Maps the selected tab's text, compared exactly, to m_CurrentTabName and publishes it to
        /// m_udp.CurrentTabNameXYI.
        /// </summary>
        private void tabXYIGraphControl_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            if (tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text.Equals("Time View"))
            {
                m_CurrentTabName = "Time View";
                // The progress bar and its label are hidden while the time view is shown.
                toolStripProgressBar1.Visible = false;
                toolStripStatusLabel1.Visible = false;
            }
            else if (tabXYIGraphControl.TabPages[tabXYIGraphControl.SelectedIndex].Text.Equals("Frequency View"))
            {
                m_CurrentTabName = "Frequency View";

                // The bar is made visible only while it is partly filled. With m_FrameUpdateRate
                // 64, a value of 10 shows it; a value of 0 or 64 leaves its visibility as it was.
                if ((toolStripProgressBar1.Value > 0) && (toolStripProgressBar1.Value < m_FrameUpdateRate))
                {
                    toolStripProgressBar1.Visible = true;
                }
            }
            else
            {
                Telritix.Generic.ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, " Neither XYI nor X1X2Y1Y2 Graphing Selected", false);
            }

            // When no tab text matches, the error is logged and the previous m_CurrentTabName is
            // published again, unchanged.
            m_udp.CurrentTabNameXYI = m_CurrentTabName;

        }

        #endregion
        #region Time Controls

        /// <summary>
        /// On Return, sets the primary GraphPane.YAxis minimum, not the YAxisList entries that the
        /// autoscale handlers use. Handled is set for every key, Return or not.
        /// </summary>
        private void MinVal_KeyDown(object sender, KeyEventArgs e)
        {
            double iNum = 0;
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    iNum = Convert.ToDouble(NUDMinVal.Value);
                    zedgraphDataXY_timeGraph_slotA.GraphPane.YAxis.Scale.Min = iNum;
                }
            }
            catch
            {
                // If the conversion throws, iNum still holds its initial 0, so the box and the
                // axis are both reset to 0.
                NUDMinVal.Value = 0;
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxis.Scale.Min = iNum;
            }
            e.Handled = true;
        }

        private void MaxVal_KeyDown(object sender, KeyEventArgs e)
        {
            // Same scheme as MinVal_KeyDown, with 10000 as the starting value and the reset value.
            double iNum = 10000;
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    iNum = Convert.ToDouble(NUDMaxVal.Value);
                    zedgraphDataXY_timeGraph_slotA.GraphPane.YAxis.Scale.Max = iNum;
                }
            }
            catch
            {
                NUDMaxVal.Value = 10000;
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxis.Scale.Max = iNum;
            }
            e.Handled = true;
        }
        #endregion

        #region X1X2Y1Y2
        /// <summary>
        /// Show Configure Buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbX1X2Y1Y2_CheckedChanged(object sender, EventArgs e)
        {
            // The channel configuration toolbar is usable only while X1X2Y1Y2 is checked.
            toolStripChannelConfig.Enabled = cbX1X2Y1Y2.Checked;
        }
        #endregion
        #region UDP Checkbox events
        /// <summary>
        /// Off the UI thread, the call is passed through m_udp.StreamDelValue with the same state.
        /// On the UI thread, 0 unchecks and 1 checks the UDP box; any other value is ignored.
        /// </summary>
        private void StreamRawDataUDP(byte state)
        {
            if (this.UDPTransferEnabled.InvokeRequired)
            {
                this.Invoke(m_udp.StreamDelValue, new object[] { state });
            }
            else
            {
                switch (state)
                {
                    case 0: UDPTransferEnabled.CheckState = CheckState.Unchecked; break;
                    case 1: UDPTransferEnabled.CheckState = CheckState.Checked; break;
                    default: break;
                }
            }
        }
        #endregion
        #region PlayFile & Save File checkbox events

        /// <summary>
        /// Reads playFileLocation line by line until a line starts with "[RAW DATA]" or "[Raw
        /// Data]". Each line before it is counted in invalidlines. On success it returns true and
        /// leaves rawdataFile open just past the first data row. With no header, it closes the
        /// reader, nulls it and returns false.
        /// </summary>
        private bool checkFileValidity()
        {
            // Closes any reader from an earlier pick, so only one reader is held at a time.
            if (rawdataFile != null)
                rawdataFile.Close();    // the file picked before
            rawdataFile = new StreamReader(playFileLocation);
            string line = null;
            int linesInFile;
            int noOfCols=0;
            string[] rowOfFile = new string[30];
            while ((line = rawdataFile.ReadLine()) != null)
            {
                // Echoes each line up to and including the header line.
                Console.WriteLine(line);
                if (line.StartsWith("[RAW DATA]")==true || line.StartsWith("[Raw Data]")==true)
                {
                    // Counts every line in a separate pass over the file; this does not move
                    // rawdataFile's position.
                    linesInFile = System.Linq.Enumerable.Count(System.IO.File.ReadLines(playFileLocation));
                    while ((line = rawdataFile.ReadLine()) != null)
                    {
                        if (line != "")
                        {
                            // Only the first non-empty row after the header is examined: 5
                            // tab-separated columns select "Slot A", 9 select "Slot AB", and any
                            // other count changes nothing.
                            rowOfFile = line.Split('\t');
                            noOfCols = rowOfFile.Length;
                            if(noOfCols == 5)
                            {
                                // When the low byte of DriverClass.chipid is below 22, the mode
                                // box is left unchanged.
                                if ((DriverClass.chipid & 0xFF) < 22)
                                    break;
                                cmb_modeselect.Text = "Slot A";
                            }
                            else if(noOfCols == 9)
                            {
                                if ((DriverClass.chipid & 0xFF) < 22)
                                    break;
                                cmb_modeselect.Text = "Slot AB";
                            }
                            break;
                        }
                    }
                    totalLines = linesInFile - invalidlines;
                    Console.WriteLine("Lines Count: " + totalLines);
                    // Reset on both exits, so the next call counts from zero.
                    invalidlines = 0;
                    return true;
                }
                invalidlines++;
            }
            rawdataFile.Close();
            rawdataFile = null;
            invalidlines = 0;
            return false;

        }

        /// <summary>
        /// Refreshes the binding of the first register named OP_MODE_CFG, then clears every FFT
        /// buffer for both slots and their sums.
        /// </summary>
        private void cmb_modeselect_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> lstRegisterNames = m_rc.m_regBindingList.GetRegNames();
            for (int index = 0; index < m_rc.m_regBindingList.Count; index++)
            {
                if (lstRegisterNames[index] == "OP_MODE_CFG")
                {
                    m_rc.DoBindingListRegisterRefresh(index);
                    break;
                }
            }

            FFT_ListA_Ch1.Clear(); FFT_ListA_Ch2.Clear(); FFT_ListA_Ch3.Clear(); FFT_ListA_Ch4.Clear();
            FFT_ListB_Ch1.Clear(); FFT_ListB_Ch2.Clear(); FFT_ListB_Ch3.Clear(); FFT_ListB_Ch4.Clear();
            FFT_ListA_Sum.Clear(); FFT_ListB_Sum.Clear();
        }

        /// <summary>
        /// Builds the channel list from the slot A entries for CurrModeA, followed by the slot B
        /// entries for CurrModeB. Modes are paired: 1–2 SLOT, 3–4 SUMSLOT, 5–6 DISLOT, 7–8 DIBSLOT.
        /// Mode 9 adds PROXIMITY for A only. 0 or an unlisted mode adds nothing, so A=3, B=0 gives
        /// just SUMSLOTA.
        /// </summary>
        public void ChangeFFTCmbSampleSelect(int CurrModeA, int CurrModeB)
        {
            // Calls from another thread are re-invoked on the UI thread through the callback
            // delegate.
            if (cmb_ChannelSelect.InvokeRequired)
            {
                ChangeFFTCmbSampleSelectCallback d = new ChangeFFTCmbSampleSelectCallback(ChangeFFTCmbSampleSelect);
                this.Invoke(d, new Object[] { CurrModeA, CurrModeB });
            }
            else
            {
                BSSLOTLIST.ResetBindings(true);
                List<string> SelectionList = new List<string>();
                switch (CurrModeA)
                {
                    case 1: SelectionList.AddRange(SLOTA); break;
                    case 2: SelectionList.AddRange(SLOTA); break;
                    case 3: SelectionList.AddRange(SUMSLOTA); break;
                    case 4: SelectionList.AddRange(SUMSLOTA); break;
                    case 5: SelectionList.AddRange(DISLOTA); break;
                    case 6: SelectionList.AddRange(DISLOTA); break;
                    case 7: SelectionList.AddRange(DIBSLOTA); break;
                    case 8: SelectionList.AddRange(DIBSLOTA); break;
                    case 9: SelectionList.AddRange(PROXIMITY); break;
                    case 0: break;
                }
                switch (CurrModeB)
                {
                    case 1: SelectionList.AddRange(SLOTB); break;
                    case 2: SelectionList.AddRange(SLOTB); break;
                    case 3: SelectionList.AddRange(SUMSLOTB); break;
                    case 4: SelectionList.AddRange(SUMSLOTB); break;
                    case 5: SelectionList.AddRange(DISLOTB); break;
                    case 6: SelectionList.AddRange(DISLOTB); break;
                    case 7: SelectionList.AddRange(DIBSLOTB); break;
                    case 8: SelectionList.AddRange(DIBSLOTB); break;
                    case 0: break;
                }

                // Binding a new array replaces all combo items. The FFT buffers are then cleared
                // because channel positions may now mean different channels.
                cmb_ChannelSelect.DataSource = SelectionList.ToArray();

                FFT_ListA_Ch1.Clear(); FFT_ListA_Ch2.Clear(); FFT_ListA_Ch3.Clear(); FFT_ListA_Ch4.Clear();
                FFT_ListB_Ch1.Clear(); FFT_ListB_Ch2.Clear(); FFT_ListB_Ch3.Clear(); FFT_ListB_Ch4.Clear();
                FFT_ListA_Sum.Clear(); FFT_ListB_Sum.Clear();
            }
        }
        /// <summary>
        /// Checking opens a file picker. Cancelling, choosing a file whose extension is not .txt
        /// (in any letter case) or failing checkFileValidity unchecks the box again. Unchecking
        /// clears filePlayCheck and the status text.
        /// </summary>
        private void cbPlayFile_CheckedChanged_1(object sender, EventArgs e)
        {
            if (cbPlayFile.Checked)
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.DefaultExt = "txt";
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string FilePath = openFileDialog1.FileName;
                    string ExtensionType = Path.GetExtension(FilePath);
                    if (ExtensionType.ToLower() != ".txt")
                    {
                        MessageBox.Show("Invalid Rawdata file, Please use .txt file");
                        // Setting Checked to false raises this handler again, and its else branch
                        // clears filePlayCheck and the status text.
                        cbPlayFile.Checked = false;
                        return;
                    }
                    playFileLocation = openFileDialog1.FileName;
                    
                    // playFileLocation is already set before validation, so it holds the picked
                    // path even if the check fails.
                    filePlayCheck = checkFileValidity();
                    if (filePlayCheck == false)
                    {
                        MessageBox.Show("Invalid Rawdata file. Please use the file that is saved using 'Save Raw Data to file' Option.");
                        cbPlayFile.Checked = false;
                        return;
                    }
                }
                else
                {
                    filePlayCheck = false;
                    cbPlayFile.Checked = false;
                    return;
                }
            }
            else
            {
                filePlayCheck = false;
                cbPlayFile.Checked = false;
                this.ssTemplateViewText.Text = "";
            }
        }
        #endregion
        /// <summary>
        /// Save RAw Data to file Check Box Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbSaveRawData_CheckedChanged(object sender, EventArgs e)
        {
            // On check, ensures an ADPDLogs folder exists under the user's Personal folder and
            // proposes a file name. After OK, register data is saved to the chosen file first;
            // only if that succeeds does raw collection start.
            if (cbSaveRawData.Checked)
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.DefaultExt = "txt";

                string personalpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\ADPDLogs";
                if (!System.IO.Directory.Exists(personalpath))
                    System.IO.Directory.CreateDirectory(personalpath);

                saveFileDialog1.InitialDirectory = personalpath;
                // The suggested name is BaseFileName, then an underscore, two-digit month, day and
                // year, another underscore, 24-hour hours, minutes and seconds, and .txt.
                saveFileDialog1.FileName = BaseFileName + DateTime.Now.ToString("_MMddyy_HHmmss") + ".txt";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (m_cfgsupport.SaveRegData(saveFileDialog1.FileName))
                    {
                        currentRawfilePath = saveFileDialog1.FileName;
                        collectRawData = true;
                        // Opened in append mode, so content already in the file, including
                        // anything SaveRegData put there, stays ahead of the new rows.
                        SaveRawDataBuffer = new StreamWriter(currentRawfilePath, true);
                        savedata_initial = true;
                    }
                    else
                    {
                        // On failure the box stays checked, but collectRawData is false, so no
                        // rows are collected.
                        collectRawData = false;
                        ExceptionPrint.PrintError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, "Unable to Save Reg Data", true);
                    }
                }
                else
                {
                    // Cancelling the dialog unchecks the box, which raises this handler again
                    // through the unchecked branch.
                    cbSaveRawData.Checked = false;
                    collectRawData = false;
                }

            }
            else
            {
                if (cbSaveRawData.Checked == false)
                {
                    // Unchecking stops collection and disposes the writer if one was opened.
                    collectRawData = false;
                    if (SaveRawDataBuffer != null)
                        SaveRawDataBuffer.Dispose();
                }
            }
        }
        #endregion

        #region AUTOSCALE XYI
      
        /// <summary>
        /// Manual min and max boxes are enabled only while autoscale is off. The time graph's
        /// second and third Y axes (YAxisList[1] and [2]) then either take the box values or switch
        /// both ends to automatic scaling.
        /// </summary>
        private void X1X2Y1Y2AutoScaleEnable_CheckedChanged_1(object sender, EventArgs e)
        {
            if (X1X2Y1Y2AutoScaleEnable.Checked == false)
            {
                NUDMinVal.Enabled = true; NUDMaxVal.Enabled = true;
            }
            else
            {
                NUDMinVal.Enabled = false; NUDMaxVal.Enabled = false;
            }


            try
            {
                // Each conversion is a check only; a box whose value cannot be converted is reset
                // to 0 or 10000 before it is applied to the axes.
                Convert.ToDouble(NUDMinVal.Value);
            }
            catch
            {
                NUDMinVal.Value = 0;
            }
            try
            {
                Convert.ToDouble(NUDMaxVal.Value);
            }
            catch
            {
                NUDMaxVal.Value = 10000;
            }

            if (X1X2Y1Y2AutoScaleEnable.Checked == false)
            {
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxisList[1].Scale.Min = Convert.ToDouble(NUDMinVal.Value);
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxisList[2].Scale.Min = Convert.ToDouble(NUDMinVal.Value);

                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxisList[1].Scale.Max = Convert.ToDouble(NUDMaxVal.Value);
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxisList[2].Scale.Max = Convert.ToDouble(NUDMaxVal.Value);
            }

            else
            {
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxisList[1].Scale.MaxAuto = true;
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxisList[2].Scale.MaxAuto = true;
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxisList[1].Scale.MinAuto = true;
                zedgraphDataXY_timeGraph_slotA.GraphPane.YAxisList[2].Scale.MinAuto = true;
            }


        }
        #endregion

        #region Settings Controls Auto Range

        /// <summary>
        /// Re-syncs the channel list with the slot modes selected in SlotModeDriver, clears the
        /// per-channel FFT buffers and zeroes the progress bar before the base refresh runs. The
        /// sum buffers are cleared inside ChangeFFTCmbSampleSelect.
        /// </summary>
        protected override bool RefreshViewControl()
        {
            ChangeFFTCmbSampleSelect(SlotModeDriver.slotmodeA_selectedindex, SlotModeDriver.slotmodeB_selectedindex);
            FFT_ListA_Ch1.Clear(); FFT_ListA_Ch2.Clear(); FFT_ListA_Ch3.Clear(); FFT_ListA_Ch4.Clear();
            FFT_ListB_Ch1.Clear(); FFT_ListB_Ch2.Clear(); FFT_ListB_Ch3.Clear(); FFT_ListB_Ch4.Clear();
            toolStripProgressBar1.Value = 0;
            return base.RefreshViewControl();
        }
        /// <summary>
        /// Empty override: LED current updates do nothing in this view.
        /// </summary>
        protected override void ledcurrentUpdate(string ledCurrent)
        {
        }

        public void UpdateDevce_new_Registers()
        {
        }


        private void btn_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        #endregion
        /// <summary>
        /// Empty override: this view writes no device registers here.
        /// </summary>
        protected override void UpdateDeviceRegisters()
        {
        }
        /// <summary>
        /// Clears all FFT buffers so samples from the previously selected channel are not mixed
        /// into the new spectrum.
        /// </summary>
        private void cmb_ChannelSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            FFT_ListA_Ch1.Clear(); FFT_ListA_Ch2.Clear(); FFT_ListA_Ch3.Clear(); FFT_ListA_Ch4.Clear();
            FFT_ListB_Ch1.Clear(); FFT_ListB_Ch2.Clear(); FFT_ListB_Ch3.Clear(); FFT_ListB_Ch4.Clear();
            FFT_ListA_Sum.Clear(); FFT_ListB_Sum.Clear();
        }
        /// <summary>
        /// sample frequency Event Handlers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void num_sampfrequency_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// decimation rate 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmb_decrate_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Number of FFT Samples Event Handlers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void num_FFTSamples_ValueChanged(object sender, EventArgs e)
        {
            // PrevFFTcount keeps the last committed count so that an emptied box can be restored
            // on Enter.
            PrevFFTcount = num_FFTSamples.Value.ToString();
            SAMPLECOUNT = (int)num_FFTSamples.Value;
            // Integer division sizes the positive half of the spectrum: 256 samples give 128 bins,
            // 255 give 127.
            positiveFreq = new double[SAMPLECOUNT / 2];
            FFT_ListA_Ch1.Clear(); FFT_ListA_Ch2.Clear(); FFT_ListA_Ch3.Clear(); FFT_ListA_Ch4.Clear();
            FFT_ListB_Ch1.Clear(); FFT_ListB_Ch2.Clear(); FFT_ListB_Ch3.Clear(); FFT_ListB_Ch4.Clear();
            FFT_ListA_Sum.Clear(); FFT_ListB_Sum.Clear();
        }

        private void cmb_window_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's text becomes WindType.
            WindType = cmb_window.SelectedItem.ToString();
        }

        private void NUDMinVal_ValueChanged(object sender, EventArgs e)
        {
            // Keeps min strictly below max. With max 10000 and min set to 10000, min becomes 9999.
            // That assignment raises this handler again, and the second pass passes the check.
            if (NUDMinVal.Value >= NUDMaxVal.Value)
            {
                NUDMinVal.Value = NUDMaxVal.Value - 1;
            }

            // Bounds are applied to YAxisList[1] and [2] only while autoscale is off.
            if (X1X2Y1Y2AutoScaleEnable.Checked == false)
            {
                DataXYPaneA.YAxisList[1].Scale.Min = Convert.ToDouble(NUDMinVal.Value);
                DataXYPaneA.YAxisList[2].Scale.Min = Convert.ToDouble(NUDMinVal.Value);
            }
        }

        private void NUDMaxVal_ValueChanged(object sender, EventArgs e)
        {
            // A value of exactly 4294967296 is replaced by the last max that was applied.
            // Otherwise max is kept above min: min 500 and max 500 gives max 501.
            if(NUDMaxVal.Value == 4294967296)
            {
                NUDMaxVal.Value = PreviousMaxScale;
            }           
            else if (NUDMaxVal.Value <= NUDMinVal.Value)
            {
                NUDMaxVal.Value = NUDMinVal.Value + 1;
            }
            if (X1X2Y1Y2AutoScaleEnable.Checked == false)
            {
                DataXYPaneA.YAxisList[1].Scale.Max = Convert.ToDouble(NUDMaxVal.Value);
                DataXYPaneA.YAxisList[2].Scale.Max = Convert.ToDouble(NUDMaxVal.Value);
                // PreviousMaxScale is recorded only when the value is actually applied in manual
                // scaling.
                PreviousMaxScale = NUDMaxVal.Value;
            }
        }

        private void num_timegraphCount_ValueChanged(object sender, EventArgs e)
        {
            // Counts below 50 show a message and are raised to 50; for example, 20 becomes 50. The
            // stored text then reflects the clamped value.
            if (num_timegraphCount.Value < 50 || num_timegraphCount.Value.Equals(""))
            {
                MessageBox.Show("Invalid Sample Counts\nMinimum allowable count is 50");
                num_timegraphCount.Value = 50;
            }
            Prevxaxiscount = num_timegraphCount.Value.ToString();
        }

        private void num_timegraphCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on an empty box shows a message and restores the last stored count text.
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (num_timegraphCount.Text == "")
                {
                    MessageBox.Show("X Axis Sample count is empty");
                    num_timegraphCount.Text = Prevxaxiscount;
                }
                Prevxaxiscount = num_timegraphCount.Text;
            }
        }

        private void num_FFTSamples_Enter(object sender, EventArgs e)
        {

        }

        private void num_FFTSamples_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter on an empty box restores PrevFFTcount. Focus then moves to the tab control,
            // which makes the box commit its text.
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (num_FFTSamples.Text == "")
                {
                    MessageBox.Show("FFT Samples count is empty");
                    num_FFTSamples.Text = PrevFFTcount;
                }
                tabXYIGraphControl.Focus();
                PrevFFTcount = num_FFTSamples.Text;
            }
        }

        private void num_timegraphCount_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Shows the minimum-count message for every key that reaches this box.
            MessageBox.Show("Invalid Sample Counts\nMinimum allowable count is 50");
        }

        private void cb_BPF_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbMedFil_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the median filter off clears its buffers, so turning it back on starts from
            // empty windows.
            if (cbMedFil.Checked == false)
            {
                MedFilBuffClear();
            }
        }

        private void cb_medRank_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rank is the list index plus 2: index 0 gives rank 2 and index 3 gives rank 5. The
            // buffers are cleared so the new window size starts empty.
            MEDIAN_FILTER_RANK = cb_medRank.SelectedIndex + 2;
            MedFilBuffClear();
        }

        /// <summary>
        /// Forces the null offset to be computed again and empties eight DataWindow buffers. This
        /// is skipped when DataWindow[0] is null, and the code expects the other seven to be
        /// allocated whenever the first is.
        /// </summary>
        public void MedFilBuffClear()
        {
            NullOffsetCalculated = false;
            if (DataWindow[0] != null)
            {
                for (int i = 0; i < 8; i++)
                {
                    DataWindow[i].Clear();
                }
            }
        }

        public void Update_CutOffFreq()
        {
            // The expression reduces to cut-off over sample frequency: 25 over 100 gives 0.25.
            NormFreq[0] = 2 * CutOffFreq[0] / (SlotModeDriver.SAMP_FREQUENCY * 2);
            NormFreq[1] = 2 * CutOffFreq[1] / (SlotModeDriver.SAMP_FREQUENCY * 2);
        }

        /// <summary>
        /// The frequency in a cut-off box, read with '.' as the decimal point whatever the culture. A box
        /// that holds no number (a lone ".", say) gets back the fallback text, a frequency taken before.
        /// </summary>
        private double CutOffFreqOf(TextBox box, string fallback)
        {
            double freq;
            if (!double.TryParse(box.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out freq))
                freq = double.Parse(box.Text = fallback, CultureInfo.InvariantCulture);
            return freq;
        }
        /// <summary>
        /// Enter re-reads both cut-off boxes: an empty lower box first gets its last text back, the
        /// lower text is saved as the new fallback, and NormFreq is recomputed. Other keys are
        /// filtered.
        /// </summary>
        private void tb_CutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (tb_LowerCutOffFreq.Text == "")
                {
                    MessageBox.Show("Cut off frequency1 field is empty");
                    tb_LowerCutOffFreq.Text = OldCutofffreq1;
                }
                CutOffFreq[0] = CutOffFreqOf(tb_LowerCutOffFreq, OldCutofffreq1);
                OldCutofffreq1 = tb_LowerCutOffFreq.Text;
                CutOffFreq[1] = CutOffFreqOf(tb_HigherCutOffFreq, OldCutofffreq2);
                Update_CutOffFreq();
            }
            else
            {
                char currentchar = e.KeyChar;
                // The pattern on a one-character string matches only a single digit. Backspace and
                // '.' also pass; every other key is swallowed. Because several dots can still be
                // typed, CutOffFreqOf falls back to the stored text when the box holds no number.
                if (Regex.IsMatch(currentchar.ToString(), @"\A\b[0-9]+\b\Z") ||
                    (e.KeyChar.ToString().Contains((char)Keys.Back)) || (e.KeyChar == '.'))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same as the lower-box handler, with the upper value clamped to SAMP_FREQUENCY. With a
        /// sample frequency of 100, typing 150 sets the box to "100", CutOffFreq[1] to 100 and
        /// NormFreq[1] to 1.
        /// </summary>
        private void tb_HigherCutOffFreq_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (tb_HigherCutOffFreq.Text == "")
                {
                    MessageBox.Show("Cut off frequency2 field is empty");
                    tb_HigherCutOffFreq.Text = OldCutofffreq2;
                }
                CutOffFreq[1] = CutOffFreqOf(tb_HigherCutOffFreq, OldCutofffreq2);
                OldCutofffreq2 = tb_HigherCutOffFreq.Text;
                CutOffFreq[0] = CutOffFreqOf(tb_LowerCutOffFreq, OldCutofffreq1);
                if (CutOffFreq[1] > SlotModeDriver.SAMP_FREQUENCY)
                {
                    tb_HigherCutOffFreq.Text = SlotModeDriver.SAMP_FREQUENCY.ToString();
                    CutOffFreq[1] = CutOffFreqOf(tb_HigherCutOffFreq, OldCutofffreq2);
                }
                Update_CutOffFreq();
            }
            else
            {
                char currentchar = e.KeyChar;
                // Same key filter as the lower cut-off box.
                if (Regex.IsMatch(currentchar.ToString(), @"\A\b[0-9]+\b\Z") ||
                    (e.KeyChar.ToString().Contains((char)Keys.Back)) || (e.KeyChar == '.'))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Stores the chosen scale in XAxisScale when the axis combo is at index 0, or in
        /// YAxisScale when it is at 1. Any other axis index stores nothing.
        /// </summary>
        private void cmb_ScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_AxisType.SelectedIndex.Equals(0))
            {
                XAxisScale = cmb_ScaleType.SelectedIndex;
                return;
            }
            if (cmb_AxisType.SelectedIndex.Equals(1))
            {
                YAxisScale = cmb_ScaleType.SelectedIndex;
                return;
            }
        }

        /// <summary>
        /// Loads the stored scale for the chosen axis into the scale combo. That can raise the
        /// scale handler, which writes the same value back.
        /// </summary>
        private void cmb_AxisScaleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_AxisType.SelectedIndex.Equals(0))
            {
                cmb_ScaleType.SelectedIndex = XAxisScale;
                return;
            }
            if (cmb_AxisType.SelectedIndex.Equals(1))
            {
                cmb_ScaleType.SelectedIndex = YAxisScale;
                return;
            }
        }

        private void btn_CommentWrite_Click(object sender, EventArgs e)
        {
            // The comment is taken only when the button is pressed; later edits in the box are not
            // used until it is pressed again.
            SaveRawComment = tb_comment.Text;
        }

        private void btn_ManualNullSet_Click(object sender, EventArgs e)
        {
        }

        private void rb_SetNull_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing turns null correction off and zeroes all eight offset boxes. Otherwise
            // correction is turned on and NullOffsetCalculated is reset so the offset is computed
            // again.
            if (rb_ClearNull.Checked)
            {
                TimeviewdataNull = false;
                num_SlotACh1.Value = 0;
                num_SlotACh2.Value = 0;
                num_SlotACh3.Value = 0;
                num_SlotACh4.Value = 0;
                num_SlotBCh1.Value = 0;
                num_SlotBCh2.Value = 0;
                num_SlotBCh3.Value = 0;
                num_SlotBCh4.Value = 0;
            }
            else
            {
                NullOffsetCalculated = false;
                TimeviewdataNull = true;
            }
        }

        private void rb_Auto_CheckedChanged(object sender, EventArgs e)
        {
            // Auto mode makes all eight offset boxes read-only with an increment of 0, so neither
            // typing nor the arrows change them, and forces the offset to be computed again.
            // Manual mode restores editing with a step of 1.
            if (rb_Auto.Checked)
            {
                num_SlotACh1.ReadOnly = true; num_SlotACh1.Increment = 0;
                num_SlotACh2.ReadOnly = true; num_SlotACh2.Increment = 0;
                num_SlotACh3.ReadOnly = true; num_SlotACh3.Increment = 0;
                num_SlotACh4.ReadOnly = true; num_SlotACh4.Increment = 0;
                num_SlotBCh1.ReadOnly = true; num_SlotBCh1.Increment = 0;
                num_SlotBCh2.ReadOnly = true; num_SlotBCh2.Increment = 0;
                num_SlotBCh3.ReadOnly = true; num_SlotBCh3.Increment = 0;
                num_SlotBCh4.ReadOnly = true; num_SlotBCh4.Increment = 0;

                ManualNullOffset = false;
                NullOffsetCalculated = false;
            }
            else
            {
                num_SlotACh1.ReadOnly = false; num_SlotACh1.Increment = 1;
                num_SlotACh2.ReadOnly = false; num_SlotACh2.Increment = 1;
                num_SlotACh3.ReadOnly = false; num_SlotACh3.Increment = 1;
                num_SlotACh4.ReadOnly = false; num_SlotACh4.Increment = 1;
                num_SlotBCh1.ReadOnly = false; num_SlotBCh1.Increment = 1;
                num_SlotBCh2.ReadOnly = false; num_SlotBCh2.Increment = 1;
                num_SlotBCh3.ReadOnly = false; num_SlotBCh3.Increment = 1;
                num_SlotBCh4.ReadOnly = false; num_SlotBCh4.Increment = 1;

                ManualNullOffset = true;
            }
        }

        private void cb_ScaleFactor_CheckedChanged(object sender, EventArgs e)
        {
            // Each slot's divisor is 2^32 when its mode name contains "_32", otherwise 2^16.
            // Unchecking sets both back to 1.
            if(cb_ScaleFactor.Checked)
            {
                if (current_modeA.Contains("_32"))
                    ScaleFactDinA = Math.Pow(2, 32);
                else
                    ScaleFactDinA = Math.Pow(2, 16);

                if (current_modeB.Contains("_32"))
                    ScaleFactDinB = Math.Pow(2, 32);
                else
                    ScaleFactDinB = Math.Pow(2, 16);
            }
            else
            {
                ScaleFactDinA = 1;
                ScaleFactDinB = 1;
            }
        }
        private void num_SDMeanTh_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Seconds become milliseconds, so 3 gives 3000. Convert.ToInt32 rounds fractions
                // to the nearest integer with ties going to even, so 2.5 gives 2000.
                FAST_DATARATE_INTERVAL = Convert.ToInt32(num_SDMeanTh.Value) * 1000;
                PrevSDMeantime = Convert.ToString(num_SDMeanTh.Value);
            }
            catch (Exception)
            {
                Console.WriteLine("SD Mean th setting exception");
            }
        }

        private void num_SDMeanTh_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter on an empty box restores the last value text saved by the ValueChanged
                // handler.
                if (num_SDMeanTh.Text == "")
                {
                    num_SDMeanTh.Text = PrevSDMeantime;
                }
            }
        }
    }
}
