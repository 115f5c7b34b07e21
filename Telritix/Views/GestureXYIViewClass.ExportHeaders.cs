/*
 * Builds the tab-separated column header for an "Export to Clipboard" of the time graph or the
 * frequency graph, and holds the static fields and delegate types the view shares. Each header
 * method reads the mode of slot A and then of slot B. For each ticked channel it appends two
 * column names, one for x and one for y, so the header lines up with the (x, y) pairs
 * ExportToClipboard writes per curve. The header goes into datatoexport, which ExportToClipboard
 * later extends with data rows. While data is streaming and not paused, the methods only set
 * exporttoclipboard, so the export happens at the next graphed sample.
 */
using Telritix.Generic;
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using System.Resources;
using ZedGraph;
using Accord.Math;

namespace Telritix.Views
{
    public partial class GestureXYIViewClass : Telritix.Views.TemplateViewClass, IViewsInterface
    {
        #region class_variables
        /// <summary>
        /// Static, so each of these two-element arrays is shared by every instance of the view.
        /// </summary>
        private static double[] CutOffFreq = new double[2];
        private static double[] PrevNormFreq = new double[2];
        private static double[] NormFreq = new double[2];

        /// <summary>
        /// Proximity threshold: in proximity mode UpdateGraphView plots it, divided by
        /// ScaleFactDinA, as the dashed LineMax curve beside the intensity, and its column follows
        /// Intensity in the time export. It is public and static, so code outside the view can set
        /// it.
        /// </summary>
        public static double ProxOnTh1 = 0;
        /// <summary>
        /// Created once when the type is initialized; readonly, so the reference never changes
        /// afterwards.
        /// </summary>
        private static readonly GestureXYIViewClass m_instance = new GestureXYIViewClass();
        #endregion class_variables
        #region TimeGraphExportToClipboard()

        /// <summary>
        /// Builds the time-graph header. Example: slot A in ADPDDrv_4CH_16 with CH1 and CH3 ticked
        /// and slot B in ADPDDrv_DIM1_32 with CH1 ticked gives "Time(CH1_A)", " CH1_A",
        /// "Time(CH3_A)", " CH3_A", "Time(DI_B)", " DI_B", each followed by a tab, then a newline.
        /// </summary>
        private void zedgraphDataXY_timeGraph_slotA_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");



            // During streaming the export is deferred: UpdateGraphView sees this flag and exports
            // right after adding the next sample, so the rows match what is drawn; otherwise the
            // menu handler exports at once.
            if (m2muarttransferclass.Play_clicked && m_Pause != true)
                exporttoclipboard = true;


            // Starts from empty, so a header from an earlier export never carries over.
            datatoexport = "";
            // The 16 and 32 variants of each mode share a case and get the same columns; a mode
            // not listed here adds no columns for this slot.
            switch (m2muarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {
                        if (cb_ch1slotA.Checked == true)
                            datatoexport += "Time(CH1_A)" + "\t" + " CH1_A" + "\t";
                        if (cb_ch2slotA.Checked == true)
                            datatoexport += "Time(CH2_A)" + "\t" + " CH2_A" + "\t";
                        if (cb_ch3slotA.Checked == true)
                            datatoexport += "Time(CH3_A)" + "\t" + " CH3_A" + "\t";
                        if (cb_ch4slotA.Checked == true)
                            datatoexport += "Time(CH4_A)" + "\t" + " CH4_A" + "\t";

                    }
                    break;

                // Sum and DIM1 modes have a single signal, so only the slot's first channel
                // checkbox decides whether it is exported.
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {
                        if (cb_ch1slotA.Checked)
                            datatoexport += "Time(SUM_SLOTA)" + "\t" + " SUM_SLOTA" + "\t";

                    }
                    break;

                case "ADPDDrv_DIM1_16":
                case "ADPDDrv_DIM1_32":
                    {
                        if (cb_ch1slotA.Checked)
                            datatoexport += "Time(DI_A)" + "\t" + " DI_A" + "\t";

                    }
                    break;

                case "ADPDDrv_DIM2_16":
                case "ADPDDrv_DIM2_32":
                    {
                        if (cb_ch1slotA.Checked == true)
                            datatoexport += "Time(DI_SAMP_A)" + "\t" + " DI_SAMP_A" + "\t";
                        if (cb_ch2slotA.Checked == true)
                            datatoexport += "Time(DI_BG_A)" + "\t" + " DI_BG_A" + "\t";
                    }
                    break;
                // One checkbox adds two column pairs here: the intensity and then the ProxOnTh1
                // threshold line, matching ExportedCurves, which puts LineMax right after slot A's
                // curves.
                case "ADPDDrv_PROXIMITY":
                    {
                        if (cb_ch1slotA.Checked == true)
                            datatoexport += "Time(Intensity)" + "\t" + " Intensity" + "\t" + "Time(ProxOnTh1)" + "\t" + " ProxOnTh1" + "\t";


                    }
                    break;
            }




            // Slot B's columns always follow all of slot A's, the same order ExportedCurves uses;
            // slot B has no proximity case.
            switch (m2muarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {

                        if (cb_ch1slotB.Checked == true)
                            datatoexport += "Time(CH1_B)" + "\t" + " CH1_B" + "\t";
                        if (cb_ch2slotB.Checked == true)
                            datatoexport += "Time(CH2_B)" + "\t" + " CH2_B" + "\t";
                        if (cb_ch3slotB.Checked == true)
                            datatoexport += "Time(CH3_B)" + "\t" + " CH3_B" + "\t";
                        if (cb_ch4slotB.Checked == true)
                            datatoexport += "Time(CH4_B)" + "\t" + " CH4_B" + "\t";

                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {
                        if (cb_ch1slotB.Checked)
                            datatoexport += "Time(SUM_SLOTB)" + "\t" + " SUM_SLOTB" + "\t";

                    }
                    break;

                case "ADPDDrv_DIM1_16":
                case "ADPDDrv_DIM1_32":
                    {
                        if (cb_ch1slotB.Checked)
                            datatoexport += "Time(DI_B)" + "\t" + " DI_B" + "\t";

                    }
                    break;
                case "ADPDDrv_DIM2_16":
                case "ADPDDrv_DIM2_32":
                    {
                        if (cb_ch1slotB.Checked == true)
                            datatoexport += "Time(DI_SAMP_B)" + "\t" + " DI_SAMP_B" + "\t";
                        if (cb_ch2slotB.Checked == true)
                            datatoexport += "Time(DI_BG_B)" + "\t" + " DI_BG_B" + "\t";
                    }
                    break;
            }

            // Ends the header line; the data rows follow it.
            datatoexport += Environment.NewLine;
        }
        #endregion TimeGraphExportToClipboard()

        #region FreqGraphExportToClipboard()
        /// <summary>
        /// Same scheme as the time header, with Freq and Amplitude columns for the spectrum lines
        /// FeedFFT draws.
        /// </summary>
        private void zedgraphDataXY_freqGraph_ContextMenuExportToClipboard()
        {
            Console.WriteLine("Export to clipboard");



            if (m2muarttransferclass.Play_clicked && m_Pause != true)
                exporttoclipboard = true;


            datatoexport = "";
            switch (m2muarttransferclass.current_modeA)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {
                        if (cb_fr1slotA.Checked == true)
                            datatoexport += "Freq(CH1_A)" + "\t" + " Amplitude(CH1_A)" + "\t";
                        if (cb_fr2slotA.Checked == true)
                            datatoexport += "Freq(CH2_A)" + "\t" + " Amplitude(CH2_A)" + "\t";
                        if (cb_fr3slotA.Checked == true)
                            datatoexport += "Freq(CH3_A)" + "\t" + " Amplitude(CH3_A)" + "\t";
                        if (cb_fr4slotA.Checked == true)
                            datatoexport += "Freq(CH4_A)" + "\t" + " Amplitude(CH4_A)" + "\t";

                    }
                    break;

                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {
                        if (cb_fr1slotA.Checked)
                            datatoexport += "Freq(SUM_SLOTA)" + "\t" + " Amplitude(SUM_SLOTA)" + "\t";

                    }
                    break;

                case "ADPDDrv_DIM1_16":
                case "ADPDDrv_DIM1_32":
                    {
                        if (cb_fr1slotA.Checked)
                            datatoexport += "Freq(DI_A)" + "\t" + " Amplitude(DI_A)" + "\t";

                    }
                    break;
                case "ADPDDrv_DIM2_16":
                case "ADPDDrv_DIM2_32":
                    {


                        if (cb_fr1slotA.Checked == true)
                            datatoexport += "Freq(DI_SAMP_A)" + "\t" + " Amplitude(DI_SAMP_A)" + "\t";
                        if (cb_fr2slotA.Checked == true)
                            datatoexport += "Freq(DI_BG_A)" + "\t" + " Amplitude(DI_BG_A)" + "\t";
                    }
                    break;
                // Unlike the time header, proximity gets a single pair here because the frequency
                // export has no threshold line.
                case "ADPDDrv_PROXIMITY":
                    {
                        if (cb_fr1slotA.Checked == true)
                            datatoexport += "Freq(Intensity)" + "\t" + " Amplitude(Intensity)" + "\t";

                    }
                    break;
            }

            switch (m2muarttransferclass.current_modeB)
            {
                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    {

                        // Slot B's first frequency checkbox is cb_fr1_slotB, the same control
                        // FeedFFT and ExportedCurves use for that channel.
                        if (cb_fr1_slotB.Checked == true)
                            datatoexport += "Freq(CH1_B)" + "\t" + " Amplitude(CH1_B)" + "\t";
                        if (cb_fr2slotB.Checked == true)
                            datatoexport += "Freq(CH2_B)" + "\t" + " Amplitude(CH2_B)" + "\t";
                        if (cb_fr3slotB.Checked == true)
                            datatoexport += "Freq(CH3_B)" + "\t" + " Amplitude(CH3_B)" + "\t";
                        if (cb_fr4slotB.Checked == true)
                            datatoexport += "Freq(CH4_B)" + "\t" + " Amplitude(CH4_B)" + "\t";

                    }
                    break;
                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    {
                        if (cb_fr1_slotB.Checked)
                            datatoexport += "Freq(SUM_SLOTB)" + "\t" + " Amplitude(SUM_SLOTB)" + "\t";

                    }
                    break;

                case "ADPDDrv_DIM1_16":
                case "ADPDDrv_DIM1_32":
                    {
                        if (cb_fr1_slotB.Checked)
                            datatoexport += "Freq(DI_B)" + "\t" + " Amplitude(DI_B)" + "\t";

                    }
                    break;
                case "ADPDDrv_DIM2_16":
                case "ADPDDrv_DIM2_32":
                    {

                        if (cb_fr1_slotB.Checked == true)
                            datatoexport += "Freq(DI_SAMP_B)" + "\t" + " Amplitude(DI_SAMP_B)" + "\t";
                        if (cb_fr2slotB.Checked == true)
                            datatoexport += "Freq(DI_BG_B)" + "\t" + " Amplitude(DI_BG_B)" + "\t";
                    }
                    break;
            }

            datatoexport += Environment.NewLine;
        }
        #endregion FreqGraphExportToClipboard()
        /// <summary>
        /// Delegate types used with Control.Invoke to re-run a method on the UI thread with the
        /// same arguments; UpdateGraphViewX1X2Y1Y2 and UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4 use the two
        /// matching ones.
        /// </summary>
        private delegate void ChangeFFTCmbSampleSelectCallback(int CurrModeA, int CurrModeB);

        private delegate void Manage_GroupboxCallback();

        private delegate void UpdateBGNullOffset_Callback(double dataX1, double dataX2, double dataY1, double dataY2, double dataX3, double dataX4, double dataY3, double dataY4);

        private delegate void UpdateGraphViewX1X2Y1Y2_Callback(double dataX1, double dataX2, double dataY1, double dataY2);

        private delegate void UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4_Callback(double dataX1, double dataX2, double dataY1, double dataY2, double dataX3, double dataX4, double dataY3, double dataY4);

        private delegate void channel_checkBox_Callback();
    }

}
