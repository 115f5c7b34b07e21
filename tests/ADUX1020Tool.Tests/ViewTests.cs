/*
 * Exercises the Graph View through its own controls and private members. The Connected fixture is
 * shared by every test in the class: it starts the board and connects through the main window's
 * Select Port dialog. Each test's constructor then reopens the view if it is hidden, stops any
 * streaming and restores defaults, so tests don't depend on run order. Private fields and handlers
 * are reached by reflection through Member, which walks the view's class and its base types.
 * Control reads and changes go through Ui, which runs them on the UI thread via AppHarness, while
 * WaitFor polls until streamed samples appear on the time graph's curves.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Telritix.Generic;
using Telritix.NetworkDataTransfer;
using Telritix.NetworkTransferClass;
using Telritix.Register;
using Telritix.Views;
using Xunit;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace ADUX1020Tool.Tests
{
    /// <summary>
    /// The Graph View (jobs 7, 33-52), opened from the running main window's View menu and
    /// streaming from the board stand-in. Message boxes and file dialogs are answered by AppHarness.
    /// </summary>
    public class ViewTests : IClassFixture<ViewTests.Connected>
    {
        /// <summary>
        /// xUnit creates this class fixture once before the first test of the class and disposes it
        /// after the last.
        /// </summary>
        public sealed class Connected : IDisposable
        {
            public Connected()
            {
                // Drops a connection left by earlier test classes, so the board started next is
                // the one that gets connected.
                if (AppHarness.Field<bool>("m_connected"))
                    AppHarness.Call("disconnectToolStripMenuItem_Click", null, EventArgs.Empty);
                BoardFixture.Start();
                // File > Connect > Select Port, picking the stand-in's port (other boards may be up)
                var picker = new Thread(() => AppHarness.WaitFor(() => AppHarness.Run(() =>
                {
                    var form = Application.OpenForms.OfType<PortSelectForm>().FirstOrDefault();
                    if (form == null)
                        return false;
                    form.cmbPorts.Text = BoardFixture.PortName;
                    form.btnConnect.PerformClick();
                    return true;
                })));
                picker.Start();
                // Passes a menu item titled "Select Port" as the sender, the same item the File >
                // Connect path supplies.
                AppHarness.Call("BridgeConnectHandler", new ToolStripMenuItem("Select Port"), EventArgs.Empty);
                // Join waits until the picker has answered the dialog before checking the
                // connection.
                picker.Join();
                // On failure, the assertion message lists the queued messages to show why the
                // connect failed.
                Assert.True(AppHarness.Field<bool>("m_connected"), string.Join("; ", AppHarness.TakeMessages()));
            }

            /// <summary>
            /// Closing only hides the view; the main window is then disconnected and the board
            /// stopped.
            /// </summary>
            public void Dispose()
            {
                Ui(() => View.Close());
                AppHarness.Call("disconnectToolStripMenuItem_Click", null, EventArgs.Empty);
                BoardFixture.Stop();
            }
        }

        static GestureXYIViewClass View => GestureXYIViewClass.Instance;
        static readonly M2M_UARTTransferClass M2M = M2M_UARTTransferClass.Instance;

        static void Ui(Action a) => AppHarness.Do(a);
        static T Ui<T>(Func<T> f) => AppHarness.Run(f);

        /// <summary>
        /// Searches each type from GestureXYIViewClass up the base chain with DeclaredOnly, so
        /// private members declared on a base class are found too. The first type that declares the
        /// name wins, and MissingMemberException is thrown when none does.
        /// </summary>
        static MemberInfo Member(string name)
        {
            for (Type t = typeof(GestureXYIViewClass); t != null; t = t.BaseType)
            {
                var m = t.GetMember(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m.Length > 0)
                    return m[0];
            }
            throw new MissingMemberException(name);
        }

        /// <summary>
        /// Reads the field itself on the calling thread; callers read a control's properties inside
        /// Ui.
        /// </summary>
        static T F<T>(string name) => (T)((FieldInfo)Member(name)).GetValue(View);
        /// <summary>
        /// Invokes the private method on the UI thread; an exception from the handler arrives
        /// wrapped in a TargetInvocationException.
        /// </summary>
        static object Call(string method, params object[] args) => Ui(() => ((MethodInfo)Member(method)).Invoke(View, args));
        static void Click(string toolButton) => Ui(() => F<ToolStripButton>(toolButton).PerformClick());
        static bool WaitFor(Func<bool> condition, int ms = 15000) => AppHarness.WaitFor(condition, ms);

        /// <summary>
        /// Copies curve i of the slot A time graph on the UI thread, so later reads don't race
        /// incoming samples. A curve index that doesn't exist gives an empty list, so Points
        /// reports 0 instead of throwing.
        /// </summary>
        static IPointList Curve(int i) => Ui(() =>
        {
            var list = F<ZedGraphControl>("zedgraphDataXY_timeGraph_slotA").GraphPane.CurveList;
            return i < list.Count ? list[i].Points.Clone() as IPointList : new PointPairList();
        });
        static int Points(int i) => Curve(i).Count;
        /// <summary>
        /// Returns up to the last n Y values. With 5 points and n = 20 it takes Range(0, 5), all
        /// five; with 30 points it takes Range(10, 20).
        /// </summary>
        static double[] LastY(int i, int n)
        {
            IPointList p = Curve(i);
            return Enumerable.Range(Math.Max(0, p.Count - n), Math.Min(n, p.Count)).Select(k => p[k].Y).ToArray();
        }

        /// <summary>
        /// The state is checked right after the click, so Play is already in effect when the button
        /// handler returns.
        /// </summary>
        static void Play()
        {
            Click("toolStripPlay");
            Assert.Equal(TemplateViewClass.STATE.PLAY, View.m_state);
        }

        static void Stop() => Click("toolStripStop");

        /// <summary>
        /// The View menu entry is looked up by its "Graph View" key.
        /// </summary>
        static ToolStripItem ViewMenuItem() =>
            Ui(() => AppHarness.Field<ToolStripMenuItem>("viewToolStripMenuItem").DropDownItems["Graph View"]);

        /// <summary>Right-clicks the graph and picks "Export to Clipboard".</summary>
        static void Export(string graph) => Ui(() =>
        {
            // Calls ZedGraphControl's private opening handler on a fresh ContextMenuStrip, so the
            // standard items are added without showing a menu. Single throws if the export item is
            // missing or duplicated.
            var zg = F<ZedGraphControl>(graph);
            var menu = new ContextMenuStrip();
            typeof(ZedGraphControl).GetMethod("contextMenuStrip1_Opening", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(zg, new object[] { menu, new CancelEventArgs() });
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Export to Clipboard").PerformClick();
        });

        static string Clip() => Ui(() => Clipboard.GetText());

        /// <summary>
        /// Runs before every test and reopens the view through the menu only when it is hidden.
        /// </summary>
        public ViewTests(Connected c)
        {
            if (!Ui(() => View.Visible))
                Ui(() => ViewMenuItem().PerformClick());
            if (View.m_state != TemplateViewClass.STATE.STOP)
                Stop();
            // Baseline: slot A in four-channel mode and slot B off.
            M2M.SetSelected_SlotMode("ADPDDrv_4CH_16", "ADPDDrv_SLOT_OFF");
            // Resets the view's settings and channel boxes and selects tab 0, the Time View.
            Ui(() => { View.Defaultsettings(); View.channel_checkBox(); F<TabControl>("tabXYIGraphControl").SelectedIndex = 0; });
            // Discards messages raised by the reset.
            AppHarness.TakeMessages();
        }

        [Fact]
        public void OpenAndCloseFromTheViewMenu()
        {
            ViewsMEFHandler views = ViewsMEFHandler.Instance;
            // Exactly one view is discovered.
            Assert.Equal(new[] { "Graph View" }, views.ViewModeNames.ToArray());
            Assert.False(views.IsViewAvailable(null));
            Assert.False(views.OpenView("Nope", AppHarness.Main, RegisterClass.Instance, null, 0, 0));

            Ui(() => View.Close());    // the close box hides the window
            // The close box hides the window without disposing it, so the same instance is
            // reopened below.
            Assert.False(Ui(() => View.Visible || View.IsDisposed));
            // The menu entry is enabled while the view is hidden and disabled while it is open.
            Assert.True(Ui(() => ViewMenuItem().Enabled));
            Assert.Equal("No View", UDPTransferClass.Instance.CurrentViewName);

            Ui(() => ViewMenuItem().PerformClick());    // the object MEF found is the view the main window drives
            Assert.True(Ui(() => View.Visible));
            Assert.False(Ui(() => ViewMenuItem().Enabled));
            Assert.Equal("Graph View", UDPTransferClass.Instance.CurrentViewName);

            // The power thread is the same object after a second OpenView, which shows the view
            // was not created again.
            Thread power = F<Thread>("PowerCalculationThreadInstance");
            Assert.True(Ui(() => views.OpenView("Graph View", AppHarness.Main, RegisterClass.Instance, View.ClosingDelegate, 0, 0)));
            Assert.Same(power, F<Thread>("PowerCalculationThreadInstance"));    // no second CreateView
        }

        [Fact]
        public void PlayStreamsSlotA_AndSlotBWhenBothAreOn()
        {
            Play();
            Assert.False(Ui(() => F<ToolStripButton>("toolStripPlay").Enabled));
            Assert.True(Ui(() => F<ToolStripButton>("toolStripStop").Enabled && F<ToolStripButton>("toolStripButtonPause").Enabled));
            // With slot B off, curves 0 and 3 fill while curve 4 stays empty.
            Assert.True(WaitFor(() => Points(0) > 20 && Points(3) > 20));
            // Raw values fall between 1000 and 65535.
            Assert.All(LastY(0, 20), y => Assert.InRange(y, 1000, 65535));
            Assert.Equal(0, Points(4));
            Stop();

            M2M.SetSelected_SlotMode("ADPDDrv_4CH_16", "ADPDDrv_4CH_16");
            Play();
            Assert.True(WaitFor(() => Points(0) > 20 && Points(4) > 20 && Points(7) > 20));
            Assert.Equal(0, Points(8));    // sum curves only when ticked
            Ui(() => F<CheckBox>("cb_sumslotB").Checked = true);
            Assert.True(WaitFor(() => Points(9) > 5));
            // The sum adds four channels, so its bounds are four times one channel's range: 4000
            // to 262140.
            Assert.InRange(LastY(9, 1)[0], 4 * 1000, 4 * 65535);
        }

        [Fact]
        public void StopPauseResumeAndClearGraph()
        {
            Play();
            Assert.True(WaitFor(() => Points(0) > 50));
            Click("toolStripCleargraph");
            // After more than 50 points, Clear Graph brings the count below 30.
            Assert.True(WaitFor(() => Points(0) < 30));

            Click("toolStripButtonPause");
            Assert.Equal("Resume", Ui(() => F<ToolStripButton>("toolStripButtonPause").ToolTipText));
            Assert.False(Ui(() => F<ToolStripButton>("toolStripCleargraph").Enabled));
            // The first sleep lets work already in flight finish. The counter must then stay still
            // for 500 ms while paused and grow by more than 10 after Resume.
            Thread.Sleep(200);
            int frozen = F<int>("timeX1X2Y1Y2");
            Thread.Sleep(500);
            Assert.Equal(frozen, F<int>("timeX1X2Y1Y2"));
            Click("toolStripButtonPause");
            Assert.True(WaitFor(() => F<int>("timeX1X2Y1Y2") > frozen + 10));

            Stop();
            Assert.Equal(TemplateViewClass.STATE.STOP, View.m_state);
            // Stop empties the curve list, swaps the button states and resets the rate label to
            // "0".
            Assert.Equal(0, Ui(() => F<ZedGraphControl>("zedgraphDataXY_timeGraph_slotA").GraphPane.CurveList.Count));
            Assert.True(Ui(() => F<ToolStripButton>("toolStripPlay").Enabled));
            Assert.False(Ui(() => F<ToolStripButton>("toolStripStop").Enabled || F<ToolStripButton>("toolStripButtonPause").Enabled));
            Assert.Equal("0", Ui(() => F<Label>("labelFastRate").Text));
        }

        [Fact]
        public void LiveStatisticsAndDataRate()
        {
            // Ch2's average is unticked, so its box keeps the "Ch2 : --" placeholder.
            Ui(() => F<CheckBox>("cb_AvgA2").Checked = false);
            Play();
            Func<string, string> text = n => Ui(() => F<CheckBox>(n).Text);
            Assert.True(WaitFor(() => text("cb_AvgA1") != "Ch1 : --" && text("cb_SDA1") != "Ch1 : --"));
            // Substring(6) skips the six-character "Ch1 : " prefix, leaving the number.
            Assert.InRange(double.Parse(text("cb_AvgA1").Substring(6)), 1000, 65535);
            Assert.InRange(double.Parse(text("cb_SDA1").Substring(6)), 0.1, 2000);
            Assert.Equal("Ch2 : --", text("cb_AvgA2"));    // unticked
            Assert.True(WaitFor(() => Ui(() => F<Label>("labelFastRate").Text) != "0"));
            Assert.InRange(int.Parse(Ui(() => F<Label>("labelFastRate").Text)), 60, 140);    // the stand-in sends 100 samples/s
            Assert.NotEqual(0, UDPTransferClass.Instance.p_sc.Avg_X1);
            Thread.Sleep(1600);    // several statistics passes: the dI/dt terms cover the current window only
            // The dI/dt list holds at least one entry and never more than the sum queue.
            Assert.InRange(F<List<double>>("listDI").Count, 1, F<ConcurrentQueue<double>>("cqSumA").Count);
            Stop();
            // Stop puts the placeholder back.
            Assert.Equal("Ch1 : --", text("cb_AvgA1"));
        }

        [Fact]
        public void FrequencyViewSpectrum_AndBandPassFilterWithItsCutOffChecks()
        {
            Ui(() =>
            {
                // 64 FFT points, window index 2, and the Frequency View tab.
                F<NumericUpDown>("num_FFTSamples").Value = 64;
                F<ComboBox>("cmb_window").SelectedIndex = 2;    // Hanning: little leakage from the pulse
                F<TabControl>("tabXYIGraphControl").SelectedIndex = 1;
            });
            Assert.Equal("Frequency View", UDPTransferClass.Instance.CurrentTabNameXYI);
            Play();
            IPointList before = Ui(() => F<LineItem>("FFT_LineA_Ch1").Points);
            // The progress bar showing means the view has started filling an FFT buffer.
            Assert.True(WaitFor(() => Ui(() => F<ToolStripProgressBar>("toolStripProgressBar1").Visible)));
            // Waits for the FFT line to hold a different, non-empty point list. This relies on
            // each new spectrum replacing the list rather than updating it in place.
            Func<IPointList, IPointList> next = old =>
            {
                IPointList p = null;
                Assert.True(WaitFor(() => (p = Ui(() => F<LineItem>("FFT_LineA_Ch1").Points)) != old && p.Count > 0));
                return p;
            };
            IPointList spectrum = next(before);
            // With N = 64 the spectrum keeps bins 1 to 31, each at X = k × step, so the first
            // point lies at one step and the last at 31 steps.
            double step = 2 * View.SlotModeDriver.SAMP_FREQUENCY / 64;
            Assert.Equal(31, spectrum.Count);    // bins 1..N/2-1
            Assert.Equal(step, spectrum[0].X, 6);
            Assert.Equal(31 * step, spectrum[30].X, 6);
            // The peak is the bin with the largest amplitude.
            PointPair peak = Enumerable.Range(0, spectrum.Count).Select(k => spectrum[k]).OrderByDescending(p => p.Y).First();
            Assert.InRange(peak.X, 0.1, 4);    // the stand-in's 1.2 Hz pulse
            // Mean amplitude above 15 Hz is used to compare before and after filtering; Average
            // throws if no bin lies above 15 Hz.
            Func<IPointList, double> high = s => Enumerable.Range(0, s.Count).Where(k => s[k].X > 15).Average(k => s[k].Y);
            // Measured on the spectrum after the one used for the peak.
            double unfiltered = high(next(spectrum));

            // The cut-off boxes: Enter on an empty box restores it; Freq2 above the rate is clamped.
            TextBox f1 = F<TextBox>("tb_LowerCutOffFreq"), f2 = F<TextBox>("tb_HigherCutOffFreq");
            Ui(() => f1.Text = "");
            // Sends '\r' to mimic Enter.
            Call("tb_CutOffFreq_KeyPress", f1, new KeyPressEventArgs('\r'));
            Assert.Contains("Cut off frequency1 field is empty", AppHarness.TakeMessages());
            // The empty box is refilled with 0.6.
            Assert.Equal("0.6", Ui(() => f1.Text));
            var letter = new KeyPressEventArgs('x');
            Call("tb_CutOffFreq_KeyPress", f1, letter);
            // A letter is marked Handled, so it never reaches the box.
            Assert.True(letter.Handled);
            Ui(() => f2.Text = "1000");
            Call("tb_HigherCutOffFreq_KeyPress", f2, new KeyPressEventArgs('\r'));
            // 1000 is clamped to the sampling frequency.
            Assert.Equal(View.SlotModeDriver.SAMP_FREQUENCY.ToString(), Ui(() => f2.Text));
            Ui(() => f2.Text = "4");
            // Sets the upper cut-off to 4 Hz, below the 15 Hz band measured above.
            Call("tb_HigherCutOffFreq_KeyPress", f2, new KeyPressEventArgs('\r'));

            Ui(() => F<CheckBox>("cb_BPF").Checked = true);
            // Two spectra are skipped after ticking the filter, so the one compared was computed
            // entirely with the filter on; high-band amplitude must drop below one twentieth.
            IPointList filtered = next(next(Ui(() => F<LineItem>("FFT_LineA_Ch1").Points)));
            Assert.True(high(filtered) < unfiltered / 20, high(filtered) + " vs " + unfiltered);

            // "Blackmann" is 0.42 - 0.5 cos(2 pi i/(N-1)) + 0.08 cos(4 pi i/(N-1)), not 0.84 x Hanning
            double[] blackman = (double[])Call("SmoothingWind", Enumerable.Repeat(1.0, 65).ToArray(), 65, "Blackmann");
            Assert.Equal(0.34, blackman[16], 9);
            Assert.Equal(1.0, blackman[32], 9);
        }

        [Fact]
        public void CutOffBoxesReadADotInAnyCulture_AndKeepTheLastFrequencyWhenTheyHoldNoNumber()
        {
            TextBox f1 = F<TextBox>("tb_LowerCutOffFreq"), f2 = F<TextBox>("tb_HigherCutOffFreq");
            // Holds the view's array object, so the asserts below see values later written into
            // it.
            double[] cut = F<double[]>("CutOffFreq");
            Action<string, TextBox> enter = (handler, box) => Call(handler, box, new KeyPressEventArgs('\r'));
            // The UI thread's culture is saved and restored in finally, so German culture does not
            // leak into later tests.
            CultureInfo culture = Ui(() => Thread.CurrentThread.CurrentCulture);
            Ui(() =>
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");    // comma decimals
                    f2.Text = ".";    // Freq2 holds no number
                    F<ToolStripButton>("toolStripPlay").PerformClick();
                }
                finally { Thread.CurrentThread.CurrentCulture = culture; }
            });
            Assert.Equal(TemplateViewClass.STATE.PLAY, View.m_state);
            // With "." in the upper box, Play keeps the previous frequencies and writes "4" back
            // into it.
            Assert.Equal(new[] { 0.6, 4 }, cut);
            Assert.Equal("4", Ui(() => f2.Text));
            Stop();

            // A dot decimal is read as 1.5 even though the box beside it is empty.
            Ui(() => { f1.Text = "1.5"; f2.Text = ""; });
            enter("tb_CutOffFreq_KeyPress", f1);    // Freq2 left empty
            Ui(() => f1.Text = ".");
            enter("tb_CutOffFreq_KeyPress", f1);
            Ui(() => f2.Text = ".");
            enter("tb_HigherCutOffFreq_KeyPress", f2);
            // "." in either box leaves the stored pair at 1.5 and 4, and both boxes show those
            // values again.
            Assert.Equal(new[] { 1.5, 4 }, cut);
            Assert.Equal("1.5 4", Ui(() => f1.Text + " " + f2.Text));
        }

        [Fact]
        public void DataWithAnEmptyCalibrationTargetIsPlotted()
        {
            Play();
            Assert.True(WaitFor(() => Points(0) > 5));
            // Halting raw data means only the hand-fed sample lands on the curve; the sleep lets
            // samples already sent arrive first.
            M2M.Stop_RawData();
            Thread.Sleep(300);
            Ui(() => { F<MaskedTextBox>("mtbCalibrationTarget").Text = ""; F<MaskedTextBox>("mtbCalibrationTarget_B").Text = ""; });
            ((MethodInfo)Member("DataHandlerA")).Invoke(View, new object[] { new double[] { 777, 777, 777, 777 } });
            Assert.Equal(777, LastY(0, 1)[0]);
        }

        [Fact]
        public void SlotBProximityStatisticsGoToTheSlotBBoxes()
        {
            // Slot B is put in proximity mode on both the driver and the view, and slot A's mode
            // is copied from the driver.
            M2M.current_modeB = View.current_modeB = "ADPDDrv_PROXIMITY";
            View.current_modeA = M2M.current_modeA;
            // Slot A's average goes to the Ch1 box, while slot B's proximity average goes to the
            // "Int" box of slot B.
            Call("SetStatData", new StatsClass { Avg_X1 = 1000 }, new StatsClass { Avg_X1 = 123 });
            Assert.Equal("Ch1 : 1000", Ui(() => F<CheckBox>("cb_AvgA1").Text));
            Assert.Equal("Int : 123", Ui(() => F<CheckBox>("cb_AvgB1").Text));
        }

        [Fact]
        public void MedianFilterRemovesASpike()
        {
            // Selection index 1 is rank 3.
            Ui(() => { F<CheckBox>("cbMedFil").Checked = true; F<ComboBox>("cb_medRank").SelectedIndex = 1; });    // rank 3
            Play();
            Assert.True(WaitFor(() => Points(0) > 5));
            M2M.Stop_RawData();    // the stand-in pauses; the samples below go through the view's own handler
            Thread.Sleep(300);
            MethodInfo handler = (MethodInfo)Member("DataHandlerA");
            Action<double> feed = v => handler.Invoke(View, new object[] { new[] { v, v, v, v } });
            // With a window of 3 the spike is never a median: 100,100,5000 gives 100; 100,5000,100
            // gives 100; 5000,100,100 gives 100.
            foreach (double v in new double[] { 100, 100, 100, 5000, 100, 100 })
                feed(v);
            Assert.Equal(new double[] { 100, 100, 100, 100, 100 }, LastY(0, 5));    // medians of 3

            Ui(() => F<CheckBox>("cbMedFil").Checked = false);
            foreach (double v in new double[] { 100, 5000, 100 })
                feed(v);
            // With the filter off, values pass through unchanged.
            Assert.Equal(new double[] { 100, 5000, 100 }, LastY(0, 3));
        }

        [Fact]
        public void BackgroundNulling()
        {
            NumericUpDown off1 = F<NumericUpDown>("num_SlotACh1");
            Ui(() => F<RadioButton>("rb_SetNull").Checked = true);    // Automatic + Null
            Play();
            // Automatic null fills the offset with the measured level, so the curve then averages
            // near zero.
            Assert.True(WaitFor(() => Ui(() => off1.Value) > 0));
            Assert.InRange(Ui(() => off1.Value), 1000, 65535);
            Assert.True(WaitFor(() => Points(0) > 40));
            Assert.InRange(LastY(0, 20).Average(), -1000, 1000);    // the average is subtracted

            Ui(() => F<RadioButton>("rb_ClearNull").Checked = true);
            // Clear Null zeroes the offset and raw levels above 1000 return.
            Assert.Equal(0, Ui(() => off1.Value));
            Assert.True(WaitFor(() => LastY(0, 1)[0] > 1000));

            Ui(() =>
            {
                F<RadioButton>("rb_Manual").Checked = true;
                F<RadioButton>("rb_SetNull").Checked = true;
                // A manual offset larger than any sample pushes values below zero; in manual mode
                // the box is editable.
                off1.Value = 100000;
            });
            Assert.True(Ui(() => !off1.ReadOnly));
            Assert.True(WaitFor(() => LastY(0, 1)[0] < 0));
        }

        [Fact]
        public void YScalingAndXSampleCount_WithTheirRangeChecks()
        {
            NumericUpDown min = F<NumericUpDown>("NUDMinVal"), max = F<NumericUpDown>("NUDMaxVal"), count = F<NumericUpDown>("num_timegraphCount");
            // Trace: Max = 100, then Min = 200 clamps Min to 99. Setting Max to 50 is raised back
            // to Min + 1 = 100, and 4294967296 reverts to 100, so the axis spans 99 to 100.
            Ui(() => { F<CheckBox>("X1X2Y1Y2AutoScaleEnable").Checked = false; max.Value = 100; min.Value = 200; });
            Assert.Equal(99, Ui(() => min.Value));    // Min >= Max gives Max - 1
            Ui(() => max.Value = 50);
            Assert.Equal(100, Ui(() => max.Value));   // Max <= Min gives Min + 1
            Ui(() => max.Value = 4294967296m);
            Assert.Equal(100, Ui(() => max.Value));   // the top value reverts
            Scale y = Ui(() => F<ZedGraphControl>("zedgraphDataXY_timeGraph_slotA").GraphPane.YAxisList[1].Scale);
            Assert.Equal(99, y.Min);
            Assert.Equal(100, y.Max);

            Ui(() => { count.Value = 150; F<CheckBox>("cb_ScaleFactor").Checked = true; });
            Play();
            // The count box is locked while playing.
            Assert.False(Ui(() => count.Enabled));
            Assert.True(WaitFor(() => Points(0) == 150));
            Thread.Sleep(300);
            // After another 300 ms the curve still holds exactly 150 points.
            Assert.Equal(150, Points(0));    // the rolling window
            // The scale factor divides raw values by 2^16, so they fall between 0 and 1.
            Assert.All(LastY(0, 20), v => Assert.InRange(v, 0.0, 1.0));    // divided by 2^16
            Stop();

            // Clears the text box inside the NumericUpDown directly, as a user would.
            Ui(() => count.Controls.OfType<TextBox>().First().Text = "");    // the user clears the box
            Call("num_timegraphCount_KeyPress", count, new KeyPressEventArgs('\r'));
            Assert.Contains("X Axis Sample count is empty", AppHarness.TakeMessages());
            // The count stays at 150.
            Assert.Equal("150", Ui(() => count.Text));
        }

        [Fact]
        public void SaveRawDataWritesTheLogFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "adux-view-raw.txt");
            // Deleted first, so File.Exists proves the view created the file.
            File.Delete(file);
            M2M.SetSelected_SlotMode("ADPDDrv_4CH_16", "ADPDDrv_SLOT_OFF");    // the board's default
            // AppHarness answers the save dialog opened by ticking the box with this path.
            AppHarness.NextFile = file;
            Ui(() => F<CheckBox>("cbSaveRawData").Checked = true);
            Assert.True(File.Exists(file));
            Play();
            Func<string[]> lines = () =>
            {
                // FileShare.ReadWrite lets the test read while the view still holds the file open
                // for writing.
                using (var s = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return s.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            };
            Assert.True(WaitFor(() => lines().Length > 20));
            Ui(() => { F<TextBox>("tb_comment").Text = "mark"; F<Button>("btn_CommentWrite").PerformClick(); });
            // A written comment appears as a line ending in a tab and ***mark***.
            Assert.True(WaitFor(() => lines().Any(l => l.EndsWith("\t***mark***"))));
            Stop();
            // Stop unticks saving and closes the file.
            Assert.False(Ui(() => F<CheckBox>("cbSaveRawData").Checked));

            string[] all = File.ReadAllLines(file);    // closed by Stop
            int raw = Array.IndexOf(all, "[RAW DATA]");
            Assert.True(raw > 0);
            // The column header follows the [RAW DATA] line.
            Assert.Equal(" CH1_A\t CH2_A\t CH3_A\t CH4_A\t Sample\t\tTimestamp", all[raw + 1]);
            // The last line containing a colon is taken as a sample row; its first four fields
            // must be positive integers.
            string[] sample = all.Last(l => l.Contains(":")).Split('\t');
            Assert.True(sample.Take(4).All(v => int.Parse(v.Trim()) > 0));
            File.Delete(file);
        }

        [Fact]
        public void Calibrate32KHzClockFromTheToolbar_OnlyWhileStopped()
        {
            RegisterClass rc = RegisterClass.Instance;
            // Same row lookup by name prefix as RegisterWriteRefreshesTheRow, here for OSC32K.
            Func<string> osc = () => Ui(() =>
            {
                for (int k = 0; k < rc.m_regBindingListAll.Count; k++)
                    if (rc.m_regBindingListAll[k].Name.StartsWith("OSC32K "))
                        return rc.m_regBindingListAll[k].Value;
                return null;
            });
            Click("toolStripCal32KHzClock");
            Assert.Contains(" **** Clock Calibration Success **** ", AppHarness.TakeMessages());
            // Reading the row after the click shows the value re-read after calibration.
            Assert.StartsWith("0x0C1", osc());    // re-read after the calibration

            Play();
            Click("toolStripCal32KHzClock");
            // While playing, the click does nothing and raises no message.
            Assert.Empty(AppHarness.TakeMessages());
        }

        [Fact]
        public void ExportGraphToClipboard()
        {
            Play();
            Assert.True(WaitFor(() => Points(0) > 20));
            // Seeds the clipboard with "-", so the wait below passes only on a fresh export.
            Ui(() => Clipboard.SetText("-"));
            Export("zedgraphDataXY_timeGraph_slotA");    // streaming: the next sample exports
            Assert.True(WaitFor(() => Clip().StartsWith("Time(CH1_A)\t CH1_A\tTime(CH2_A)\t CH2_A\tTime(CH3_A)\t CH3_A\tTime(CH4_A)\t CH4_A\t")));
            string[] rows = Clip().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.True(rows.Length > 20);
            // Four (x, y) pairs make 8 fields; the row's trailing tab adds an empty ninth.
            Assert.Equal(9, rows[1].Split('\t').Length);    // (x, y) of 4 curves

            Click("toolStripButtonPause");    // paused: the click exports at once
            // Unticking channels 2 to 4 leaves one curve in the export.
            Ui(() => { F<CheckBox>("cb_ch2slotA").Checked = false; F<CheckBox>("cb_ch3slotA").Checked = false; F<CheckBox>("cb_ch4slotA").Checked = false; });
            Export("zedgraphDataXY_timeGraph_slotA");
            rows = Clip().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Time(CH1_A)\t CH1_A\t", rows[0]);
            // One header row plus one row per plotted point.
            Assert.Equal(Points(0) + 1, rows.Length);
            // The first row's value matches the curve's first point.
            Assert.Equal(Curve(0)[0].Y, double.Parse(rows[1].Split('\t')[1]));

            // The frequency graph exports with its own headers.
            Export("zedgraphDataXY_freqGraph");
            Assert.StartsWith("Freq(CH1_A)\t Amplitude(CH1_A)\tFreq(CH2_A)", Clip());
        }
    }
}
