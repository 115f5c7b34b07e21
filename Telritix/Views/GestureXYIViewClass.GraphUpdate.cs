/*
 * Takes each sample handed over by the data handler, draws it on the time graph, buffers it for
 * the frequency graph and carries out clipboard exports. The two UpdateGraphViewX1X2Y1Y2 entry
 * points move the call onto the UI thread and pass the values to UpdateGraphView. That method
 * splits them into slot A and slot B by their sample sizes, scales them, adds points to the ticked
 * curves and calls FeedFFT, which replaces the spectrum lines each time a block of SAMPLECOUNT
 * values is full. The context menu item builds the header through the ExportHeaders methods;
 * ExportedCurves picks the curves in the header's order and ExportToClipboard writes their points
 * below it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZedGraph;

namespace Telritix.Views
{
    /// <summary>
    /// The graph update DataHandlerA calls per sample, and "Export to Clipboard" in the graphs'
    /// context menus.
    /// </summary>
    public partial class GestureXYIViewClass : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Set by the menu click and read later by ExportedCurves, so it must keep its value until
        /// a deferred export runs at the next sample.
        /// </summary>
        private bool exportFreqGraph;

        /// <summary>
        /// One sample of up to four values (positions in the block: slot A values first, then slot B).
        /// </summary>
        private void UpdateGraphViewX1X2Y1Y2(double dataX1, double dataX2, double dataY1, double dataY2)
        {
            // Called from a non-UI thread, the method re-calls itself through Invoke, which blocks
            // until the UI thread has run it; the return keeps the graph from being touched from
            // the calling thread.
            if (zedgraphDataXY_timeGraph_slotA.InvokeRequired)
            {
                UpdateGraphViewX1X2Y1Y2_Callback d = new UpdateGraphViewX1X2Y1Y2_Callback(UpdateGraphViewX1X2Y1Y2);
                this.Invoke(d, new object[] { dataX1, dataX2, dataY1, dataY2 });
                return;
            }
            // The array positions only gain meaning in UpdateGraphView, which splits them by
            // samplesize_A and samplesize_B.
            UpdateGraphView(new double[] { dataX1, dataX2, dataY1, dataY2 });
        }

        /// <summary>
        /// One sample of up to eight values (positions in the block: slot A values first, then slot B).
        /// </summary>
        private void UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4(double dataX1, double dataX2, double dataY1, double dataY2,
                                                      double dataX3, double dataX4, double dataY3, double dataY4)
        {
            if (zedgraphDataXY_timeGraph_slotA.InvokeRequired)
            {
                UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4_Callback d = new UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4_Callback(UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4);
                this.Invoke(d, new object[] { dataX1, dataX2, dataY1, dataY2, dataX3, dataX4, dataY3, dataY4 });
                return;
            }
            UpdateGraphView(new double[] { dataX1, dataX2, dataY1, dataY2, dataX3, dataX4, dataY3, dataY4 });
        }

        /// <summary>
        /// Adds the sample to the time curves (0-3 slot A, 4-7 slot B, 8/9 the sums), to the
        /// ProxOnTh1 line in proximity mode and to the FFT buffers, and serves a pending export.
        /// </summary>
        private void UpdateGraphView(double[] values)
        {
            CurveList curves = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList;
            // Indexes up to 9 are used, so curves 0 to 9 must exist; before the graph is set up
            // the sample is dropped without advancing the time counter.
            if (curves.Count < 10)
                return;

            // The clear request is consumed once; every editable curve is emptied, LineMax too
            // once it has been added.
            if (cleargraphclicked)
            {
                cleargraphclicked = false;
                foreach (CurveItem curve in curves)
                {
                    IPointListEdit points = curve.Points as IPointListEdit;
                    if (points != null)
                        points.Clear();
                }
            }

            // Each slot takes at most four values; if both sizes are zero or they need more values
            // than were passed, all values (up to four) go to slot A. Example: sizes 2 and 2 with
            // four values give slot A values[0..1] and slot B values[2..3]; sizes 4 and 4 with the
            // four-value overload need 8 > 4, so slot A gets all four and slot B none.
            int sizeA = Math.Min(m2muarttransferclass.samplesize_A, 4);
            int sizeB = Math.Min(m2muarttransferclass.samplesize_B, 4);
            if (sizeA + sizeB == 0 || sizeA + sizeB > values.Length)
            {
                sizeA = Math.Min(values.Length, 4);
                sizeB = 0;
            }
            double[] slotA = new double[sizeA];
            double[] slotB = new double[sizeB];
            for (int i = 0; i < sizeA; i++)
                slotA[i] = values[i] / ScaleFactDinA;
            for (int i = 0; i < sizeB; i++)
                slotB[i] = values[sizeA + i] / ScaleFactDinB;

            // The x axis counts samples and shows the last X1X2Y1Y2RollingBufferSize of them; with
            // a size of 500, sample 1200 shows the range 700 to 1200.
            timeX1X2Y1Y2++;
            DataXYPaneA.XAxis.Scale.Min = timeX1X2Y1Y2 - X1X2Y1Y2RollingBufferSize;
            DataXYPaneA.XAxis.Scale.Max = timeX1X2Y1Y2;

            CheckBox[] timeA = { cb_ch1slotA, cb_ch2slotA, cb_ch3slotA, cb_ch4slotA };
            CheckBox[] timeB = { cb_ch1slotB, cb_ch2slotB, cb_ch3slotB, cb_ch4slotB };
            // Unticked channels get no point, so their curves stop growing; curves 4 to 7 belong
            // to slot B whatever slot A's size.
            for (int i = 0; i < sizeA; i++)
            {
                if (timeA[i].Checked)
                    AddPoint(curves[i], timeX1X2Y1Y2, slotA[i]);
            }
            for (int i = 0; i < sizeB; i++)
            {
                if (timeB[i].Checked)
                    AddPoint(curves[4 + i], timeX1X2Y1Y2, slotB[i]);
            }
            // A sum point needs all four channels of its slot.
            if (sizeA == 4 && cb_sumslotA.Checked)
                AddPoint(curves[8], timeX1X2Y1Y2, slotA[0] + slotA[1] + slotA[2] + slotA[3]);
            if (sizeB == 4 && cb_sumslotB.Checked)
                AddPoint(curves[9], timeX1X2Y1Y2, slotB[0] + slotB[1] + slotB[2] + slotB[3]);

            if (m2muarttransferclass.current_modeA == "ADPDDrv_PROXIMITY")
            {
                // LineMax is added once, after the ten fixed curves so their indexes stay the
                // same, with a rolling list as long as the time curves' and on the second Y axis.
                if (!curves.Contains(LineMax))
                {
                    LineMax.Points = new RollingPointPairList(X1X2Y1Y2RollingBufferSize);
                    LineMax.Color = Color.OrangeRed;
                    LineMax.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                    LineMax.Symbol.Type = SymbolType.None;
                    LineMax.Label.IsVisible = false;
                    LineMax.YAxisIndex = 1;
                    curves.Add(LineMax);
                }
                // The threshold gets a point only when the intensity channel is ticked, so both
                // curves share x values.
                if (cb_ch1slotA.Checked)
                    AddPoint(LineMax, timeX1X2Y1Y2, ProxOnTh1 / ScaleFactDinA);
            }
            m_X1X2Y1Y2RefreshCnt++;

            FeedFFT(slotA, slotB);

            // A deferred export runs here, after this sample is on the graph.
            if (exporttoclipboard)
                ExportToClipboard();
        }

        private static void AddPoint(CurveItem curve, double x, double y)
        {
            IPointListEdit points = curve.Points as IPointListEdit;
            if (points != null)
                points.Add(x, y);
        }

        /// <summary>
        /// Collects SAMPLECOUNT samples per ticked channel (and per shown sum), then draws their
        /// spectra and starts collecting again. The progress bar shows how full the buffers are.
        /// </summary>
        private void FeedFFT(double[] slotA, double[] slotB)
        {
            // Nothing is buffered until the frequency graph's x values and lines exist.
            if (positiveFreq == null || FFT_LineA_Ch1 == null)
                return;

            List<double>[] listsA = { FFT_ListA_Ch1, FFT_ListA_Ch2, FFT_ListA_Ch3, FFT_ListA_Ch4 };
            List<double>[] listsB = { FFT_ListB_Ch1, FFT_ListB_Ch2, FFT_ListB_Ch3, FFT_ListB_Ch4 };
            CheckBox[] freqA = { cb_fr1slotA, cb_fr2slotA, cb_fr3slotA, cb_fr4slotA };
            CheckBox[] freqB = { cb_fr1_slotB, cb_fr2slotB, cb_fr3slotB, cb_fr4slotB };
            LineItem[] linesA = { FFT_LineA_Ch1, FFT_LineA_Ch2, FFT_LineA_Ch3, FFT_LineA_Ch4 };
            LineItem[] linesB = { FFT_LineB_Ch1, FFT_LineB_Ch2, FFT_LineB_Ch3, FFT_LineB_Ch4 };

            // Every channel of the sample is buffered, ticked or not; the checkboxes only decide
            // below whether its spectrum is drawn.
            for (int i = 0; i < slotA.Length; i++)
                listsA[i].Add(slotA[i]);
            for (int i = 0; i < slotB.Length; i++)
                listsB[i].Add(slotB[i]);
            if (slotA.Length == 4)
                FFT_ListA_Sum.Add(slotA[0] + slotA[1] + slotA[2] + slotA[3]);
            if (slotB.Length == 4)
                FFT_ListB_Sum.Add(slotB[0] + slotB[1] + slotB[2] + slotB[3]);

            // The fill level comes from slot A's first buffer, or slot B's when slot A is empty,
            // in integer arithmetic: with SAMPLECOUNT 256 and a maximum of 100, 64 samples show
            // 25.
            List<double> first = slotA.Length > 0 ? listsA[0] : listsB[0];
            int progress = Math.Min(first.Count * toolStripProgressBar1.Maximum / SAMPLECOUNT, toolStripProgressBar1.Maximum);
            toolStripProgressBar1.Value = progress;
            // The bar and label appear only on the Frequency View tab and while the block is not
            // full.
            bool showProgress = m_CurrentTabName == "Frequency View" && progress < toolStripProgressBar1.Maximum;
            toolStripProgressBar1.Visible = showProgress;
            toolStripStatusLabel1.Visible = showProgress;
            if (first.Count < SAMPLECOUNT)
                return;

            // Each line gets a new list rather than being edited; channels past the slot's size
            // keep their previous spectrum, and a sum whose buffer is short gets an empty list
            // from Spectrum.
            for (int i = 0; i < slotA.Length; i++)
                linesA[i].Points = freqA[i].Checked ? Spectrum(listsA[i]) : new PointPairList();
            for (int i = 0; i < slotB.Length; i++)
                linesB[i].Points = freqB[i].Checked ? Spectrum(listsB[i]) : new PointPairList();
            FFT_Line_SumA.Points = cb_sumslotA.Checked ? Spectrum(FFT_ListA_Sum) : new PointPairList();
            FFT_Line_SumB.Points = cb_sumslotB.Checked ? Spectrum(FFT_ListB_Sum) : new PointPairList();

            // The Points were replaced, so these cached edit handles are pointed at the new lists.
            pFFTListA_Ch1 = FFT_LineA_Ch1.Points as IPointListEdit;
            pFFTListA_Ch2 = FFT_LineA_Ch2.Points as IPointListEdit;
            pFFTListA_Ch3 = FFT_LineA_Ch3.Points as IPointListEdit;
            pFFTListA_Ch4 = FFT_LineA_Ch4.Points as IPointListEdit;
            pFFTList_SumA = FFT_Line_SumA.Points as IPointListEdit;
            pFFTListB_Ch1 = FFT_LineB_Ch1.Points as IPointListEdit;
            pFFTListB_Ch2 = FFT_LineB_Ch2.Points as IPointListEdit;
            pFFTListB_Ch3 = FFT_LineB_Ch3.Points as IPointListEdit;
            pFFTListB_Ch4 = FFT_LineB_Ch4.Points as IPointListEdit;
            pFFTList_SumB = FFT_Line_SumB.Points as IPointListEdit;

            // All buffers are emptied together, so each spectrum comes from a fresh block that
            // does not overlap the last.
            foreach (List<double> list in listsA)
                list.Clear();
            foreach (List<double> list in listsB)
                list.Clear();
            FFT_ListA_Sum.Clear();
            FFT_ListB_Sum.Clear();
        }

        /// <summary>
        /// The spectrum of the last SAMPLECOUNT values, into a new list: the graph thread may be
        /// reading the list that is shown.
        /// </summary>
        private IPointListEdit Spectrum(List<double> samples)
        {
            // With fewer than SAMPLECOUNT values the list stays empty; with more, only the latest
            // SAMPLECOUNT go to fft, which fills points.
            IPointListEdit points = new PointPairList();
            if (samples.Count >= SAMPLECOUNT)
                fft(samples.GetRange(samples.Count - SAMPLECOUNT, SAMPLECOUNT).ToArray(), ref points);
            return points;
        }

        #region Export to Clipboard
        /// <summary>
        /// Adds the export item each time ZedGraph builds a context menu; one handler serves both
        /// graphs and uses sender to tell them apart.
        /// </summary>
        private void zedgraph_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripMenuItem item = new ToolStripMenuItem("Export to Clipboard");
            item.Click += delegate(object s, EventArgs e)
            {
                exportFreqGraph = (sender == zedgraphDataXY_freqGraph);
                if (exportFreqGraph)
                    zedgraphDataXY_freqGraph_ContextMenuExportToClipboard();
                else
                    zedgraphDataXY_timeGraph_slotA_ContextMenuExportToClipboard();

                // While streaming the next sample exports, so the rows are those on the screen
                if (!exporttoclipboard)
                    ExportToClipboard();
            };
            menuStrip.Items.Add(item);
        }

        /// <summary>
        /// Appends to the header in datatoexport the points of the curves it names, in its order,
        /// one tab-separated (x, y) pair per curve and line, and puts the table on the clipboard.
        /// </summary>
        private void ExportToClipboard()
        {
            // Cleared first, so one request gives one export.
            exporttoclipboard = false;
            List<CurveItem> curves = ExportedCurves();
            // Rows run to the longest curve, and a shorter curve fills its two columns with empty
            // cells: curves of 3 and 2 points give three rows, the third ending in two tabs for
            // the second curve. Each pair ends with a tab, as the header names do.
            int rows = 0;
            foreach (CurveItem curve in curves)
                rows = Math.Max(rows, curve.Points.Count);

            StringBuilder text = new StringBuilder(datatoexport);
            for (int r = 0; r < rows; r++)
            {
                foreach (CurveItem curve in curves)
                {
                    if (r < curve.Points.Count)
                        text.Append(curve.Points[r].X).Append('\t').Append(curve.Points[r].Y).Append('\t');
                    else
                        text.Append("\t\t");
                }
                text.Append(Environment.NewLine);
            }
            Clipboard.SetText(text.ToString());
        }

        /// <summary>
        /// The curves the export header names: the ticked channels of each slot's mode, and the
        /// ProxOnTh1 line after the intensity in proximity mode.
        /// </summary>
        private List<CurveItem> ExportedCurves()
        {
            List<CurveItem> list = new List<CurveItem>();
            int sizeA = Math.Min(m2muarttransferclass.samplesize_A, 4);
            int sizeB = Math.Min(m2muarttransferclass.samplesize_B, 4);
            // The frequency export lists only each slot's channel spectra, not the sum lines.
            if (exportFreqGraph)
            {
                CheckBox[] freqA = { cb_fr1slotA, cb_fr2slotA, cb_fr3slotA, cb_fr4slotA };
                CheckBox[] freqB = { cb_fr1_slotB, cb_fr2slotB, cb_fr3slotB, cb_fr4slotB };
                LineItem[] linesA = { FFT_LineA_Ch1, FFT_LineA_Ch2, FFT_LineA_Ch3, FFT_LineA_Ch4 };
                LineItem[] linesB = { FFT_LineB_Ch1, FFT_LineB_Ch2, FFT_LineB_Ch3, FFT_LineB_Ch4 };
                for (int i = 0; i < sizeA; i++)
                    if (freqA[i].Checked && linesA[i] != null)
                        list.Add(linesA[i]);
                for (int i = 0; i < sizeB; i++)
                    if (freqB[i].Checked && linesB[i] != null)
                        list.Add(linesB[i]);
                return list;
            }

            // The time export needs the ten fixed curves too; without them the table holds just
            // the header.
            CurveList curves = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList;
            if (curves.Count < 10)
                return list;
            CheckBox[] timeA = { cb_ch1slotA, cb_ch2slotA, cb_ch3slotA, cb_ch4slotA };
            CheckBox[] timeB = { cb_ch1slotB, cb_ch2slotB, cb_ch3slotB, cb_ch4slotB };
            for (int i = 0; i < sizeA; i++)
            {
                if (timeA[i].Checked)
                    list.Add(curves[i]);
            }
            // LineMax goes after slot A's curves and before slot B's, following the header, where
            // ProxOnTh1 comes after Intensity.
            if (m2muarttransferclass.current_modeA == "ADPDDrv_PROXIMITY" && cb_ch1slotA.Checked)
                list.Add(LineMax);
            for (int i = 0; i < sizeB; i++)
            {
                if (timeB[i].Checked)
                    list.Add(curves[4 + i]);
            }
            return list;
        }
        #endregion
    }
}
