/*
 * Turns a block of samples into a magnitude spectrum and feeds live sample and statistics values
 * into the view's ZedGraph charts and checkbox labels. fft can run filtfilt over the samples
 * first. It then weights them with SmoothingWind, interleaves them as complex values, transforms
 * them under m_lock and writes one magnitude point per bin into the given point list. The numeric
 * helpers build band-pass polynomial coefficients from n complex trinomials, binomial numerator
 * coefficients and a gain scale. The twelve-curve update marshals to the UI thread and leaves
 * repainting to GraphRedraw, and SetStatData routes statistics to the slot A and slot B label
 * updaters.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ZedGraph;

namespace Telritix.Views
{
    public partial class GestureXYIViewClass : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Multiplies n trinomials z^2 + b_k z + c_k whose complex coefficients sit as
        /// real/imaginary pairs at indices 2k and 2k+1. It returns the 2n product coefficients
        /// below the implicit leading 1, in descending powers and again interleaved, so the result
        /// has 4n entries. For n=1 the result is just b0 then c0.
        /// </summary>
        double[] trinomial_mult(int n, double[] b, double[] c)
        {
            int i, j;
            double[] y1 = new double[4 * n];
            y1[2] = c[0];
            y1[3] = c[1];
            y1[0] = b[0];
            y1[1] = b[1];
            // Each pass folds trinomial i into the running product. Coefficients are updated from
            // the highest down, so each one reads lower entries that still hold the previous
            // product. For n=2, coefficient 1 becomes b0*b1 + c0 + c1 and the last becomes c0*c1,
            // all as complex products.
            for (i = 1; i < n; i++)
            {
                // The new highest coefficient starts at zero, so += acts as assignment of c_i
                // times the previous highest coefficient.
                y1[2 * (2 * i + 1)] += c[2 * i] * y1[2 * (2 * i - 1)] - c[2 * i + 1] * y1[2 * (2 * i - 1) + 1];
                y1[2 * (2 * i + 1) + 1] += c[2 * i] * y1[2 * (2 * i - 1) + 1] + c[2 * i + 1] * y1[2 * (2 * i - 1)];
                for (j = 2 * i; j > 1; j--)
                {
                    y1[2 * j] += b[2 * i] * y1[2 * (j - 1)] - b[2 * i + 1] * y1[2 * (j - 1) + 1] +
                                    c[2 * i] * y1[2 * (j - 2)] - c[2 * i + 1] * y1[2 * (j - 2) + 1];
                    y1[2 * j + 1] += b[2 * i] * y1[2 * (j - 1) + 1] + b[2 * i + 1] * y1[2 * (j - 1)] +
                                    c[2 * i] * y1[2 * (j - 2) + 1] + c[2 * i + 1] * y1[2 * (j - 2)];
                }
                y1[2] += b[2 * i] * y1[0] - b[2 * i + 1] * y1[1] + c[2 * i];
                y1[3] += b[2 * i] * y1[1] + b[2 * i + 1] * y1[0] + c[2 * i + 1];
                y1[0] += b[2 * i];
                y1[1] += b[2 * i + 1];
            }
            return y1;
        }

        /// <summary>
        /// Builds the real denominator coefficients of a band-pass from n second-order factors. f1f
        /// and f2f are band edges in units where 1.0 is an angle of pi. The returned array has 4n
        /// entries, of which only the first 2n+1 are meaningful.
        /// </summary>
        double[] dcof_bwbp(int n, double f1f, double f2f)
        {
            int k;
            double a, r, ta, u, t, v;

            double[] rcof = new double[2 * n];
            double[] tcof = new double[2 * n];
            double[] dcof = null;

            // t is the cosine of the centre angle and a is half the band width in radians; u and v
            // are sin(2a) and cos(2a) by the double-angle identities.
            t = Math.Cos(Math.PI * (f2f + f1f) / 2.0);
            a = Math.PI * (f2f - f1f) / 2.0;
            r = Math.Sin(a);
            ta = Math.Cos(a);
            u = 2 * r * ta;
            v = 2 * ta * ta - 1;

            for (k = 0; k < n; k++)
            {
                double theta, sinTheta, cosTheta, d;
                theta = Math.PI * (2 * k + 1) / (2 * n);
                sinTheta = Math.Sin(theta);
                cosTheta = Math.Cos(theta);
                d = 1 + u * sinTheta;
                rcof[2 * k] = v / d;
                rcof[2 * k + 1] = u * cosTheta / d;
                tcof[2 * k] = -2 * t * (ta + r * sinTheta) / d;
                tcof[2 * k + 1] = -2 * t * r * cosTheta / d;
            }
            // The product holds complex coefficients; the steps below keep only their real parts
            // and put 1 in front for the leading term.
            dcof = trinomial_mult(n, tcof, rcof);
            dcof[1] = dcof[0];
            dcof[0] = 1.0;
            // Compacts in place: dcof[k] takes the real part stored at 2k-2, and since 2k-2 > k
            // for k >= 3 that source has not been overwritten yet. Index 2 already holds the right
            // value, so the loop starts at 3.
            for (k = 3; k <= 2 * n; k++)
                dcof[k] = dcof[2 * k - 2];

            return dcof;
        }

        /// <summary>
        /// Returns the binomial coefficients C(n,0)..C(n,n), filled from both ends by symmetry; for
        /// n=4 the result is 1 4 6 4 1. n must be at least 1 because ccof[1] is always written.
        /// </summary>
        int[] ccof_bwlp(int n)
        {
            int m, i;
            int[] ccof = new int[n + 1];
            ccof[0] = 1;
            ccof[1] = n;
            m = n / 2;
            for (i = 2; i <= m; i++)
            {
                // (n-i+1)*C(n,i-1) is always divisible by i, so the integer division is exact:
                // n=4, i=2 gives 3*4/2 = 6.
                ccof[i] = (n - i + 1) * ccof[i - 1] / i;
                ccof[n - i] = ccof[i];
            }
            // Written after the loop because for n=3 the loop does not run and ccof[2] would
            // otherwise stay 0.
            ccof[n - 1] = n;
            ccof[n] = 1;

            return ccof;
        }

        /// <summary>
        /// Negates the odd-index binomials, so n=4 gives 1 -4 6 -4 1.
        /// </summary>
        int[] ccof_bwhp(int n)
        {
            int[] ccof = ccof_bwlp(n);
            for (int i = 0; i <= n; ++i)
                if (i % 2 != 0)
                    ccof[i] = -ccof[i];

            return ccof;
        }

        /// <summary>
        /// Spreads the high-pass numerator over powers of z^2 by inserting a zero after each term,
        /// giving 2n+1 entries: n=2 turns 1 -2 1 into 1 0 -2 0 1.
        /// </summary>
        int[] ccof_bwbp(int n)
        {
            int[] ccof;
            int[] dcof = new int[2 * n + 1];

            ccof = ccof_bwhp(n);
            for (int i = 0; i < n; ++i)
            {
                dcof[2 * i] = ccof[i];
                dcof[2 * i + 1] = 0;
            }
            dcof[2 * n] = ccof[n];

            return dcof;
        }

        /// <summary>
        /// Returns 1 over the real part of the product of n complex factors (r + sin theta) - i cos
        /// theta. Here r is the cotangent of half the band width in radians, so a narrower band
        /// gives a larger r.
        /// </summary>
        double sf_bwbp(int n, double f1f, double f2f)
        {
            int i;
            double r = 1.0 / Math.Tan(Math.PI * (f2f - f1f) / 2.0);
            double s = 1.0;
            double t = 0.0;

            for (i = 0; i < n; ++i)
            {
                double theta = Math.PI * (2 * i + 1) / (2 * n);
                double u = r + Math.Sin(theta);
                double v = Math.Cos(theta);
                // These three real multiplies compute (s + i t)(u - i v): s becomes s*u + t*v and
                // t becomes t*u - s*v.
                double x = (s + t) * (u - v);
                double y = s * u;
                double z = -t * v;
                s = y - z;
                t = x - y - z;
            }
            return 1.0 / s;
        }

        /// <summary>
        /// Weights the first N samples with the window named by WindType. When N equals data.Length
        /// the weighting is done on data itself, so the caller's array changes. Otherwise a
        /// same-length copy is weighted and N must not exceed data.Length. Names match exactly,
        /// including "Blackmann"; "None" or an unknown name returns the samples unweighted.
        /// </summary>
        private double[] SmoothingWind(double[] data, int N, string WindType)
        {
            double[] PaddedData = new double[data.Length];
            if ((N - data.Length) != 0)
            {
                Array.Copy(data, PaddedData, data.Length);
            }
            else
                PaddedData = data;
            if (WindType == "Hanning")
            {
                // Raised cosine, 0 at both ends and 1 in the middle; N must exceed 1 since the
                // angle divides by N-1.
                for (int i = 0; i < N; i++)
                    PaddedData[i] = PaddedData[i] * 0.5 * (1.0 - Math.Cos(2 * Math.PI * i / (N - 1)));
            }
            else if (WindType == "Hamming")
            {
                // Same shape as Hanning, but the ends weigh 0.54 - 0.46 = 0.08 instead of 0.
                for (int i = 0; i < N; i++)
                    PaddedData[i] = PaddedData[i] * (0.54 - 0.46 * Math.Cos(2 * Math.PI * i / (N - 1)));
            }
            else if (WindType == "Blackmann")
            {
                // At i = 0 the weight is 0.42 - 0.5 + 0.08 = 0, and at the exact centre it is 0.42
                // + 0.5 + 0.08 = 1.
                for (int i = 0; i < N; i++)
                    PaddedData[i] = PaddedData[i] * (0.42 - 0.5 * Math.Cos(2 * Math.PI * i / (N - 1)) + 0.08 * Math.Cos(4 * Math.PI * i / (N - 1)));
            }
            else if (WindType == "Triangular")
            {
                // Rises as 2i/N to 1 at i = N/2, then falls as 2(N-i+1)/N; for N=8, i=4 and i=5
                // both weigh 1.0 and i=7 weighs 0.5.
                for (int i = 0; i < N; ++i)
                    if (i <= N / 2)
                        PaddedData[i] = PaddedData[i] * (2.0 * i / N);
                    else if (i > N / 2)
                        PaddedData[i] = PaddedData[i] * (2.0 * (N - i + 1) / N);
            }
            else if (WindType == "None")
            {
            }
            return PaddedData;
        }

        /// <summary>
        /// Replaces the points in pFFTList with the magnitude spectrum of outdata. outdata changes
        /// in place when the band-pass box is checked, and also when SAMPLECOUNT equals its length,
        /// because the window is then applied to it directly.
        /// </summary>
        private void fft(double[] outdata, ref IPointListEdit pFFTList)
        {
            int iCount, i;
            // X[0],x[2]......... Real Part &X[1],x[3].......Img Part

            double[] data = new double[(outdata.Length) * 2];   //allocating double to 2 times only
            double[] filtered;
            double[] X = null ;
            double[] windData = null;
            filtered = new double[outdata.Length];
            // A filter failure is only printed. outdata then stays unfiltered, because the copy
            // back runs only after filtfilt returns.
            if (cb_BPF.Checked == true)
            {
                try
                {
                    filtfilt(outdata, filtered);
                    Array.Copy(filtered, 0, outdata, 0, filtered.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            windData = SmoothingWind(outdata, SAMPLECOUNT, WindType);

            // windData has outdata's length, so the interleaved buffer is filled completely: real
            // parts at even indices, zero imaginary parts at odd ones.
            for (iCount = 0, i = 0; iCount < windData.Length; iCount++, i += 2)
            {
                data[i] = windData[iCount];
                data[(i + 1)] = 0;
            }

            try {
                if (data != null)
                {
                    // The transform runs under m_lock so it cannot overlap other holders of that
                    // lock. If it throws, the error is logged and the previous points in pFFTList
                    // are kept.
                    lock (m_lock)
                    {
                        X = DotNETRoutines.Signal.FFT(data);
                    }
                }
            }
            catch (Exception ex)
            {
                Telritix.Generic.ExceptionPrint.PrintException(this.GetType().Name
                    , System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, false);
                return;
            }

            // Clear the old data...
            pFFTList.Clear();
            // freqStep is Effective_SF divided by the number of complex bins; with X.Length 2048
            // there are 1024 bins, each Effective_SF/1024 wide.
            Effective_SF = SlotModeDriver.SAMP_FREQUENCY * 2;
            double freqStep = Effective_SF / (X.Length / 2);

            // positiveFreq is reused between calls and must hold at least X.Length/4 entries.
            Array.Clear(positiveFreq, 0, positiveFreq.Length);
            try
            {
                double X_MAX = 0;

                // iCount steps over real/imaginary pairs and stops at X.Length/2, so only the
                // first half of the bins is used: with X.Length 2048, bins 0 to 511. Bin 0 is
                // stored in positiveFreq but not plotted.
                for (iCount = 0; iCount < X.Length / 2; iCount += 2)
                {
                    positiveFreq[iCount / 2] = DotNETRoutines.Math.Mag(X[iCount], X[iCount + 1]);
                    if (iCount > 0)
                        pFFTList.Add((iCount / 2) * freqStep, positiveFreq[iCount / 2]);
                    if ((iCount / 2) * freqStep > 0.7 && positiveFreq[iCount / 2] > X_MAX)
                    {
                        X_MAX = positiveFreq[iCount / 2];
                        Math.Round((iCount / 2) * freqStep, 2);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure inside the loop leaves the points added so far in the list.
                Console.WriteLine("Exception = " + e);
            }
            return;
        }

        /// <summary>
        /// Reads up to 1024 numbers, one per line, from a fixed text file into a 1024-entry array,
        /// parsing in the current culture. Blank lines stay 0. Unparsable lines, and the missing
        /// lines of a shorter file, print a marker and also stay 0, since the index error lands in
        /// the same handler.
        /// </summary>
        public double[] FFTDataRead()
        {
            double[] data = new double[1024];
            string words;
            int count;
            using (System.IO.StreamReader sr = new System.IO.StreamReader(@"C:\Users\user1\Desktop\data2.txt"))
            {
                if (sr == null)
                    Console.WriteLine("Cannot open file");
                else
                {
                    words = sr.ReadToEnd();
                    if (words != null)
                    {
                        string[] datawords = words.Split('\n');
                        for (count = 0; count < 1024; count++)
                        {
                            try
                            {
                                if (datawords[count] != "")
                                    data[count] = Convert.ToDouble(datawords[count]);
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("-----");
                            }

                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Matches the twelve-value update method so that method can re-invoke itself on the UI
        /// thread.
        /// </summary>
        private delegate void UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4_X5X6Y5Y6_Callback(int dataX1, int dataX2, int dataY1, int dataY2
                                     , int dataX3, int dataX4, int dataY3, int dataY4
                                     , int dataX5, int dataX6, int dataY5, int dataY6);

        /// <summary>
        /// Appends one sample per curve to the slot A time graph and slides its x window, and may
        /// be called from any thread. The pane must hold zero curves or at least twelve. They must
        /// be ordered x1, x2, y1, y2, x3, x4, y3, y4, x5, x6, y5, y6, each with points implementing
        /// IPointListEdit.
        /// </summary>
        private void UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4_X5X6Y5Y6(
                                  int dataX1, int dataX2, int dataY1, int dataY2, int dataX3, int dataX4, int dataY3, int dataY4, int dataX5, int dataX6, int dataY5, int dataY6)
        {
            // From another thread the call is re-sent through Invoke, which blocks until the UI
            // thread has run it.
            if (zedgraphDataXY_timeGraph_slotA.InvokeRequired)
            {
                UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4_X5X6Y5Y6_Callback d = new UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4_X5X6Y5Y6_Callback(UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4_X5X6Y5Y6);
                this.Invoke(d, new object[] { dataX1, dataX2, dataY1, dataY2 ,dataX3, dataX4, dataY3, dataY4, dataX5, dataX6, dataY5, dataY6});
                return;
            }

            if (zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList.Count == 0)
                return;

            x1Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[0] as LineItem;
            x2Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[1] as LineItem;
            y1Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[2] as LineItem;
            y2Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[3] as LineItem;
            x3Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[4] as LineItem;
            x4Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[5] as LineItem;
            y3Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[6] as LineItem;
            y4Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[7] as LineItem;
            x5Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[8] as LineItem;
            x6Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[9] as LineItem;
            y5Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[10] as LineItem;
            y6Line = zedgraphDataXY_timeGraph_slotA.GraphPane.CurveList[11] as LineItem;

            // If any curve is not a LineItem the sample is dropped and no curve gets a point.
            if (x1Line == null)
                return;
            if (x2Line == null)
                return;
            if (y1Line == null)
                return;
            if (y2Line == null)
                return;
            if (x3Line == null)
                return;
            if (x4Line == null)
                return;
            if (y3Line == null)
                return;
            if (y4Line == null)
                return;
            if (x5Line == null)
                return;
            if (x6Line == null)
                return;
            if (y5Line == null)
                return;
            if (y6Line == null)
                return;

            IPointListEdit XList = x1Line.Points as IPointListEdit;
            IPointListEdit X2List = x2Line.Points as IPointListEdit;
            IPointListEdit YList = y1Line.Points as IPointListEdit;
            IPointListEdit Y2List = y2Line.Points as IPointListEdit;
            IPointListEdit X3List = x3Line.Points as IPointListEdit;
            IPointListEdit X4List = x4Line.Points as IPointListEdit;
            IPointListEdit Y3List = y3Line.Points as IPointListEdit;
            IPointListEdit Y4List = y4Line.Points as IPointListEdit;
            IPointListEdit X5List = x5Line.Points as IPointListEdit;
            IPointListEdit X6List = x6Line.Points as IPointListEdit;
            IPointListEdit Y5List = y5Line.Points as IPointListEdit;
            IPointListEdit Y6List = y6Line.Points as IPointListEdit;

            // The counter advances on every accepted call, even for unchecked channels, so x
            // values stay aligned across curves. With a buffer size of 500 and the counter at
            // 1200, the axis shows 700 to 1200.
            timeX1X2Y1Y2++;

            DataXYPaneA.XAxis.Scale.Min = timeX1X2Y1Y2 - X1X2Y1Y2RollingBufferSize;
            DataXYPaneA.XAxis.Scale.Max = timeX1X2Y1Y2;

            // Each channel box controls three curves: ch1 the X1/X3/X5 curves, ch2 X2/X4/X6, ch3
            // Y1/Y3/Y5 and ch4 Y2/Y4/Y6. Unchecked channels get no point for this tick.
            if (cb_ch1slotA.Checked)
            {
                XList.Add(timeX1X2Y1Y2, dataX1);
                X3List.Add(timeX1X2Y1Y2, dataX3);
                X5List.Add(timeX1X2Y1Y2, dataX5);
            }
            if (cb_ch2slotA.Checked)
            {
                X2List.Add(timeX1X2Y1Y2, dataX2);
                X4List.Add(timeX1X2Y1Y2, dataX4);
                X6List.Add(timeX1X2Y1Y2, dataX6);
            }
            if (cb_ch3slotA.Checked)
            {
                YList.Add(timeX1X2Y1Y2, dataY1);
                Y3List.Add(timeX1X2Y1Y2, dataY3);
                Y5List.Add(timeX1X2Y1Y2, dataY5);
            }
            if (cb_ch4slotA.Checked)
            {
                Y2List.Add(timeX1X2Y1Y2, dataY2);
                Y4List.Add(timeX1X2Y1Y2, dataY4);
                Y6List.Add(timeX1X2Y1Y2, dataY6);
            }
            // Only counts updates; repainting happens in GraphRedraw.
            m_X1X2Y1Y2RefreshCnt++;
        }

        /// <summary>
        /// Recomputes axes and repaints only the graph on the tab named by m_CurrentTabName.
        /// "Control View" has no graph, and any other name is logged as an error.
        /// </summary>
        protected override void GraphRedraw()
        {
            if (string.Equals(m_CurrentTabName, "Time View"))
            {
                zedgraphDataXY_timeGraph_slotA.AxisChange();
                zedgraphDataXY_timeGraph_slotA.Invalidate();
                return;
            }
            if (string.Equals(m_CurrentTabName, "Frequency View"))
            {
                zedgraphDataXY_freqGraph.AxisChange();
                zedgraphDataXY_freqGraph.Invalidate();
                return;
            }
            if (string.Equals(m_CurrentTabName, "Control View"))
                return;
            Telritix.Generic.ExceptionPrint.PrintError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                " Neither Time nor Frequency View Graphing Selected", false);
        }

        private int CalculateSWDecimationValue()
        {
            return 0;
        }

        protected override void setStatisticsData(Telritix.Generic.StatsClass sc_A, Telritix.Generic.StatsClass sc_B)
        {
            SetStatData(sc_A, sc_B);
        }
        private delegate void SetStatDataCallback(Telritix.Generic.StatsClass sc_A, Telritix.Generic.StatsClass sc_B);
        /// <summary>
        /// Returns at once when the view is hidden, before any marshalling. Otherwise it runs on
        /// the UI thread and updates each slot whose mode is not "ADPDDrv_SLOT_OFF"; with both
        /// slots off nothing changes.
        /// </summary>
        private void SetStatData(Telritix.Generic.StatsClass sc_A, Telritix.Generic.StatsClass sc_B)
        {
            if (Visible == false)
                return;

            if (cb_SDA1.InvokeRequired || cb_SDB1.InvokeRequired)
            {
                SetStatDataCallback k = new SetStatDataCallback(SetStatData);
                this.Invoke(k, new object[] { sc_A, sc_B });
                return;
            }

            if (current_modeA != "ADPDDrv_SLOT_OFF" && current_modeB != "ADPDDrv_SLOT_OFF")
            {
                Update_SD_Mean_A(sc_A);
                Update_SD_Mean_B(sc_B);
            }
            else if (current_modeA != "ADPDDrv_SLOT_OFF")
                Update_SD_Mean_A(sc_A);
            else if (current_modeB != "ADPDDrv_SLOT_OFF")
                Update_SD_Mean_B(sc_B);
            return;

        }

        /// <summary>
        /// Writes slot A statistics into its checkbox labels, with the layout chosen by
        /// samplesize_A. A size of 1 shows one mean and SD, 2 shows sample and background, and any
        /// other value shows four channels plus the sum. Means use F0, SDs use F1, and an unchecked
        /// box shows "--". Visibility is set only while SlotA_SD_Mean_Updated is false and the flag
        /// is then set, so a later size change re-labels but does not re-layout.
        /// </summary>
        private void Update_SD_Mean_A(Telritix.Generic.StatsClass sc_A)
        {
            if (m2muarttransferclass.samplesize_A == 1)
            {
                // The label prefix follows the mode string: "_DIM1" gives Sample,
                // "ADPDDrv_PROXIMITY" gives Int and any other mode gives Sum, each showing the X1
                // values.
                if (current_modeA.Contains("_DIM1"))
                {
                    if (SlotA_SD_Mean_Updated == false)
                    {
                        cb_AvgA2.Visible = false;
                        cb_AvgA1.Visible = true;
                        cb_SDA1.Visible = true;
                    }
                    if (cb_AvgA1.Checked == true)
                        cb_AvgA1.Text = "Sample : " + sc_A.Avg_X1.ToString("F0");
                    else
                        cb_AvgA1.Text = "Sample : --";
                    if (cb_SDA1.Checked == true)
                        cb_SDA1.Text = "Sample : " + sc_A.SD_X1.ToString("F1");
                    else
                        cb_SDA1.Text = "Sample : --";
                }
                else if (this.current_modeA.Contains("ADPDDrv_PROXIMITY"))
                {
                    if (SlotA_SD_Mean_Updated == false)
                    {
                        cb_AvgA2.Visible = false;
                        cb_AvgA1.Visible = true;
                        cb_SDA1.Visible = true;
                    }
                    if (cb_SDA1.Checked == true)
                        cb_SDA1.Text = "Int : " + sc_A.SD_X1.ToString("F1");
                    else
                        cb_SDA1.Text = "Int : --";
                    if (cb_AvgA1.Checked == true)
                        cb_AvgA1.Text = "Int : " + sc_A.Avg_X1.ToString("F0");
                    else
                        cb_AvgA1.Text = "Int : --";
                }
                else {
                    if (SlotA_SD_Mean_Updated == false)
                    {
                        cb_AvgA2.Visible = false;
                        cb_AvgA1.Visible = true;
                        cb_SDA1.Visible = true;
                    }
                    if (cb_SDA1.Checked == true)
                        cb_SDA1.Text = "Sum : " + sc_A.SD_X1.ToString("F1");
                    else
                        cb_SDA1.Text = "Sum : --";
                    if (cb_AvgA1.Checked == true)
                        cb_AvgA1.Text = "Sum : " + sc_A.Avg_X1.ToString("F0");
                    else
                        cb_AvgA1.Text = "Sum : --";
                }
                // One-time layout for a single value: hides the second to fourth channels and the
                // sum boxes, and shows slot B's group.
                if (SlotA_SD_Mean_Updated == false)
                {
                    gbSDAvgSlotA.Text = "Slot A";
                    gbSDAvgSlotB.Visible = true;
                    cb_SDA2.Visible = false;
                    cb_SDA3.Visible = false;
                    cb_SDA4.Visible = false;
                    cb_AvgA3.Visible = false;
                    cb_AvgA4.Visible = false;
                    cb_AvgSumA.Visible = false;
                    cb_SDsum_A.Visible = false;
                    SlotA_SD_Mean_Updated = true;
                }
            }
            else if (m2muarttransferclass.samplesize_A == 2)
            {
                if (SlotA_SD_Mean_Updated == false)
                {
                    gbSDAvgSlotA.Text = "Slot A";
                    gbSDAvgSlotB.Visible = true;
                }
                if (cb_AvgA1.Checked == true)
                    cb_AvgA1.Text = "Sample : " + sc_A.Avg_X1.ToString("F0");
                else
                    cb_AvgA1.Text = "Sample : --";
                if (cb_AvgA2.Checked == true)
                    cb_AvgA2.Text = "Background : " + sc_A.Avg_X2.ToString("F0");
                else
                    cb_AvgA2.Text = "Background : --";
                if (cb_SDA1.Checked == true)
                    cb_SDA1.Text = "Sample : " + sc_A.SD_X1.ToString("F1");
                else
                    cb_SDA1.Text = "Sample : --";
                if (cb_SDA2.Checked == true)
                    cb_SDA2.Text = "Background : " + sc_A.SD_X2.ToString("F1");
                else
                    cb_SDA2.Text = "Background : --";
                if (SlotA_SD_Mean_Updated == false)
                {
                    cb_SDA1.Visible = true;
                    cb_SDA2.Visible = true;
                    cb_SDA3.Visible = false;
                    cb_SDA4.Visible = false;
                    cb_AvgA1.Visible = true;
                    cb_AvgA2.Visible = true;
                    cb_AvgA3.Visible = false;
                    cb_AvgA4.Visible = false;
                    cb_AvgSumA.Visible = false;
                    cb_SDsum_A.Visible = false;
                    SlotA_SD_Mean_Updated = true;
                }
            }
            else
            {
                // In the four-channel case Ch1..Ch4 read X1, X2, Y1 and Y2, and SUM reads the sum
                // fields.
                if (cb_SDA1.Checked == true)
                    cb_SDA1.Text = "Ch1 : " + sc_A.SD_X1.ToString("F1");
                else
                    cb_SDA1.Text = "Ch1 : --";
                if (cb_SDA2.Checked == true)
                    cb_SDA2.Text = "Ch2 : " + sc_A.SD_X2.ToString("F1");
                else
                    cb_SDA2.Text = "Ch2 : --";
                if (cb_SDA3.Checked == true)
                    cb_SDA3.Text = "Ch3 : " + sc_A.SD_Y1.ToString("F1");
                else
                    cb_SDA3.Text = "Ch3 : --";
                if (cb_SDA4.Checked == true)
                    cb_SDA4.Text = "Ch4 : " + sc_A.SD_Y2.ToString("F1");
                else
                    cb_SDA4.Text = "Ch4 : --";
                if (cb_AvgA1.Checked == true)
                    cb_AvgA1.Text = "Ch1 : " + sc_A.Avg_X1.ToString("F0");
                else
                    cb_AvgA1.Text = "Ch1 : --";
                if (cb_AvgA2.Checked == true)
                    cb_AvgA2.Text = "Ch2 : " + sc_A.Avg_X2.ToString("F0");
                else
                    cb_AvgA2.Text = "Ch2 : --";
                if (cb_AvgA3.Checked == true)
                    cb_AvgA3.Text = "Ch3 : " + sc_A.Avg_Y1.ToString("F0");
                else
                    cb_AvgA3.Text = "Ch3 : --";
                if (cb_AvgA4.Checked == true)
                    cb_AvgA4.Text = "Ch4 : " + sc_A.Avg_Y2.ToString("F0");
                else
                    cb_AvgA4.Text = "Ch4 : --";
                if (cb_AvgSumA.Checked == true)
                    cb_AvgSumA.Text = "SUM : " + sc_A.AVG_SUM.ToString("F0");
                else
                    cb_AvgSumA.Text = "SUM : --";
                if (cb_SDsum_A.Checked == true)
                    cb_SDsum_A.Text = "SUM : " + sc_A.SD_SUM.ToString("F1");
                else
                    cb_SDsum_A.Text = "SUM : --";
                if (SlotA_SD_Mean_Updated == false)
                {
                    gbSDAvgSlotA.Text = "Slot A";
                    gbSDAvgSlotB.Visible = true;
                    cb_AvgA2.Visible = true;
                    cb_AvgA3.Visible = true;
                    cb_AvgA4.Visible = true;
                    cb_SDA1.Visible = true;
                    cb_SDA2.Visible = true;
                    cb_SDA3.Visible = true;
                    cb_SDA4.Visible = true;
                    cb_AvgSumA.Visible = true;
                    cb_SDsum_A.Visible = true;
                    SlotA_SD_Mean_Updated = true;
                }
            }
        }
    }
}
