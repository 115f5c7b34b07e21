/*
 * Drives the running tool over UDP on the loopback interface and checks the results through the
 * tool's own state. Each test starts a BoardFixture, sends ASCII text commands to the configured
 * port, and checks the single-datagram reply together with the key=value listings from STATUS and
 * STATS. Where needed it also reads UI controls on the UI thread through AppHarness. Most tests
 * first call Connected or GraphView, which force a fresh DISCONNECT/CONNECT against the newly
 * started board, and Dispose stops the board after every test. Send is synchronous: it blocks on
 * Receive until a datagram arrives or the client's timeout elapses.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Telritix.NetworkDataTransfer;
using Telritix.Register;
using Telritix.Views;
using Xunit;

namespace ADUX1020Tool.Tests
{
    /// <summary>
    /// Remote control over UDP (jobs 60-68): commands sent to UDPTransferClass run the main
    /// window's and the Graph View's own handlers against the board stand-in.
    /// </summary>
    public class UdpTests : IDisposable
    {
        /// <summary>
        /// Read once per type from the UDP-PORT app setting. A missing or non-integer value falls
        /// back to 47020, so the tests and the tool must agree on this setting.
        /// </summary>
        static readonly int Port = int.TryParse(ConfigurationManager.AppSettings["UDP-PORT"], out int p) ? p : 47020;

        /// <summary>
        /// xUnit builds a new instance per test, so this runs before every test. It reads
        /// AppHarness.Main first, then discards queued messages so that Seen and Assert.Empty see
        /// only this test's output.
        /// </summary>
        public UdpTests()
        {
            var main = AppHarness.Main;
            AppHarness.TakeMessages();
            // The test host's BaseDirectory lacks the trailing '/' that the exe's has, and
            // InvokeLoadConfig appends "SampleCfgs\" to it; give it the exe's form.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Patched only when the slash is missing, so a later test's constructor leaves an
            // already-fixed base alone. ApplicationBase is reached through the non-public
            // SetupInformationNoCopy property, hence the reflection.
            if (!dir.EndsWith("/"))
                ((AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(AppDomain.CurrentDomain)).ApplicationBase = dir + "/";
        }

        /// <summary>
        /// Runs after each test, so the next test's Connected starts the board from scratch.
        /// </summary>
        public void Dispose()
        {
            BoardFixture.Stop();
        }

        /// <summary>
        /// Runs the function on the UI thread via AppHarness.Run and hands back its value, because
        /// WinForms controls must be read on the thread that owns them.
        /// </summary>
        static T OnUi<T>(Func<T> f) => AppHarness.Run(f);

        /// <summary>
        /// Sends the command to loopback:Port and returns the first datagram received on this
        /// client as text. The reply is only paired correctly when no other datagram reaches the
        /// client first; a streaming client can't rely on this.
        /// </summary>
        internal static string Send(UdpClient c, string cmd)
        {
            byte[] b = Encoding.ASCII.GetBytes(cmd);
            c.Send(b, b.Length, new IPEndPoint(IPAddress.Loopback, Port));
            IPEndPoint from = null;
            return Encoding.ASCII.GetString(c.Receive(ref from));
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free local port, and replies come back to it. The
        /// 60 s default keeps slow commands such as CONNECT within the timeout, after which Receive
        /// throws a SocketException.
        /// </summary>
        internal static UdpClient Client(int timeoutMs = 60000)
        {
            var c = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            c.Client.ReceiveTimeout = timeoutMs;
            return c;
        }

        /// <summary>
        /// Each call opens and disposes its own socket, so a reply can't be mixed up with samples
        /// sent to a client subscribed through STREAM.
        /// </summary>
        static string Send(string cmd)
        {
            using (UdpClient c = Client())
                return Send(c, cmd);
        }

        /// <summary>
        /// STATUS answers with newline-separated key=value lines, and this returns the text after
        /// "key=" on the first matching line. For example, "isconnected=True" gives "True"; First
        /// throws when no line has the key.
        /// </summary>
        static string Status(string key) =>
            Send("STATUS").Split('\n').First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);

        /// <summary>
        /// Same lookup on the STATS reply, parsed with the invariant culture so a dot decimal
        /// parses on any machine.
        /// </summary>
        static double Stat(string key) =>
            double.Parse(Send("STATS").Split('\n').First(l => l.StartsWith(key + "=")).Substring(key.Length + 1),
                System.Globalization.CultureInfo.InvariantCulture);

        // a fresh board and a fresh remote connect: other tests move the board and the bridge behind the window's back
        static void Connected(params string[] boardArgs)
        {
            BoardFixture.Start(boardArgs);
            // Disconnects first only when already connected, so CONNECT always runs against the
            // board just started.
            if (Status("isconnected") == "True")
                Assert.Equal("OK", Send("DISCONNECT"));
            Assert.Equal("OK", Send("CONNECT"));
            Assert.Equal("True", Status("isconnected"));
        }

        static void GraphView(params string[] boardArgs)
        {
            Connected(boardArgs);
            // A successful open replies "OK True"; the second word is the open result, as OPENVIEW
            // Nope shows with "OK False".
            Assert.Equal("OK True", Send("OPENVIEW Graph View"));
        }

        /// <summary>
        /// TakeMessages drains the queue, so a message is seen by at most one call.
        /// </summary>
        static bool Seen(string text) => AppHarness.TakeMessages().Any(b => b.Contains(text));

        [Fact]
        public void RemoteConnectAndDisconnect()
        {
            Connected();
            Assert.Equal("True", Status("is_TargetConnected"));
            Assert.Equal("False", Status("is_connecting"));
            Assert.Equal("OK", Send("DISCONNECT"));
            Assert.Equal("False", Status("isconnected"));
            Assert.Equal("No View", Status("CurrentViewName"));
            // The status label is read on the UI thread; after a remote disconnect it shows the
            // same text as a manual one.
            Assert.Equal("No Connection", OnUi(() => AppHarness.Field<ToolStripStatusLabel>("toolStripStatusLabelConnection").Text));

            // the stand-in stopped: the connect fails with the tool's message
            BoardFixture.Stop();
            // CONNECT still answers OK with no board; the failure shows only in the status fields
            // and the message.
            Assert.Equal("OK", Send("CONNECT"));
            Assert.Equal("False", Status("is_TargetConnected"));
            Assert.Equal("False", Status("is_connecting"));
            Assert.True(Seen("Target not found"));
        }

        [Fact]
        public void OpenViewByName()
        {
            Connected();
            // An unknown view name is not an error: the reply is OK with False.
            Assert.Equal("OK False", Send("OPENVIEW Nope"));
            Assert.Equal("OK True", Send("OPENVIEW Graph View"));
            Assert.Equal("Graph View", Status("CurrentViewName"));
            Assert.Equal("Time View", Status("CurrentTabNameXYI"));
            // Neither open raised a message box.
            Assert.Empty(AppHarness.TakeMessages());
        }

        [Fact]
        public void LoadConfigInsideSampleCfgsOnly()
        {
            Connected();
            Func<string> label = () => OnUi(() => AppHarness.Field<Label>("lblConfigFile").Text);
            Assert.Equal("OK True", Send("LOADCFG FarReachR1.dcfg"));
            Assert.Equal("FarReachR1.dcfg", label());
            // A path leaving SampleCfgs is refused with OK False, and the label then reads None.
            Assert.Equal("OK False", Send("LOADCFG ../x.dcfg"));
            Assert.Equal("None", label());
            Assert.Empty(AppHarness.TakeMessages());
        }

        [Fact]
        public void RegisterWriteRefreshesTheRow()
        {
            Connected();
            RegisterClass rc = RegisterClass.Instance;
            // Scans the register binding list for a row whose name starts with n plus a space and
            // returns its Value, or null when there is none. The space stops a short name from
            // matching a longer one with the same prefix.
            Func<string, string> row = n => OnUi(() =>
            {
                for (int k = 0; k < rc.m_regBindingListAll.Count; k++)
                    if (rc.m_regBindingListAll[k].Name.StartsWith(n + " "))
                        return rc.m_regBindingListAll[k].Value;
                return null;
            });
            Assert.Equal("OK True", Send("WRITEREG 0x1A 0x2003"));
            Assert.Equal("0x2003", row("LED1_DRV"));
            // the tool's rule: 0 in SAMPLING_FREQ becomes 8000
            Assert.Equal("OK True", Send("WRITEREG 0x12 0"));
            // 8000 shows in the row as 0x1F40.
            Assert.Equal("0x1F40", row("SAMPLING_FREQ"));
            Assert.Equal(8000, rc.I2CGetRegisterValue("SAMPLING_FREQ"));
            // An address the register list doesn't know gives an ERR reply.
            Assert.StartsWith("ERR", Send("WRITEREG 0x99 1"));
        }

        [Fact]
        public void PlayAndStop()
        {
            GraphView();
            UDPTransferClass udp = UDPTransferClass.Instance;
            // With the view's play delegate removed, PLAY answers ERR; the delegate is put back so
            // the OK case and later tests can play.
            EventHandler keep = udp.PlayDelValue;
            udp.PlayDelValue = null;
            Assert.StartsWith("ERR", Send("PLAY"));
            udp.PlayDelValue = keep;

            Assert.Equal("OK", Send("PLAY"));
            Assert.Equal("PLAY", Status("state"));
            Assert.Equal("OK", Send("STOP"));
            Assert.Equal("STOP", Status("state"));
            // STOP also clears UDPClientEnabled.
            Assert.Equal("False", Status("UDPClientEnabled"));
        }

        [Fact]
        public void CalibrationStatus()
        {
            // With --fail-cal the board's calibrations fail, as the FAIL statuses and messages
            // below show.
            GraphView("--fail-cal");
            Assert.Equal("OK", Send("CALOFFSET"));
            Assert.Equal("FAIL", Status("offsetcalibStatus"));
            Assert.Equal("PWM_LEFT", Status("resultStatus"));
            Assert.Equal("OK", Send("CALLED"));
            Assert.Equal("FAIL", Status("ledcalibStatus"));
            Assert.Equal("LED_NOT_ADJ", Status("resultStatus"));
            Assert.Equal("OK", Send("CALCLOCK"));
            Assert.True(Seen("Clock Calibration Failed"));

            // GraphView restarts the board without the flag and reconnects, so the same commands
            // now pass.
            GraphView();
            Assert.Equal("OK", Send("CALOFFSET"));
            Assert.Equal("PASS", Status("offsetcalibStatus"));
            Assert.Equal("NONE", Status("resultStatus"));
            Assert.Equal("OK", Send("CALLED"));
            Assert.Equal("PASS", Status("ledcalibStatus"));
            Assert.Equal("OK", Send("CALCLOCK"));
            Assert.True(Seen("Clock Calibration Success"));

            // while streaming the tool ignores LED calibration; the status keeps its value
            Assert.Equal("OK", Send("PLAY"));
            Assert.Equal("OK", Send("CALLED"));
            Assert.Equal("PASS", Status("ledcalibStatus"));
            Send("STOP");
        }

        [Fact]
        public void StreamSamplesToTheClient()
        {
            GraphView();
            // Reads the view's private UDPTransferEnabled check box through reflection, on the UI
            // thread.
            Func<CheckState> box = () => OnUi(() => ((CheckBox)typeof(GestureXYIViewClass).GetField("UDPTransferEnabled", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GestureXYIViewClass.Instance)).CheckState);
            Assert.Equal("OK", Send("PLAY"));
            // A 5 s timeout makes a missing packet fail the test quickly instead of after the 60 s
            // default.
            using (UdpClient c = Client(5000))
            {
                // STREAM is sent from c itself, so c becomes the subscriber and also gets the OK.
                Assert.Equal("OK", Send(c, "STREAM 1"));
                Assert.Equal(CheckState.Checked, box());
                Assert.Equal("True", Status("UDPClientEnabled"));
                IPEndPoint from = null;
                byte[] packet = c.Receive(ref from);
                // The test only asserts that the payload is made of whole 4-byte words and that
                // the first word is non-zero.
                Assert.True(packet.Length > 0 && packet.Length % 4 == 0);
                Assert.NotEqual(0u, BitConverter.ToUInt32(packet, 0));

                // Stop ends the subscription: a new Play sends nothing until STREAM 1 again
                Assert.Equal("OK", Send("STOP"));
                Assert.Equal("OK", Send("PLAY"));
                Assert.True(Quiet(c));
                Assert.Equal("OK", Send(c, "STREAM 1"));
                Assert.NotEmpty(c.Receive(ref from));

                // STREAM 2 sent from a separate client leaves the box ticked.
                Assert.Equal("OK", Send("STREAM 2"));
                Assert.Equal(CheckState.Checked, box());
                // the reply to STREAM 0 may come after samples already on their way
                byte[] b = Encoding.ASCII.GetBytes("STREAM 0");
                c.Send(b, b.Length, new IPEndPoint(IPAddress.Loopback, Port));
                // Datagrams are discarded until the OK arrives, since samples sent before STREAM 0
                // took effect can come first.
                while (Encoding.ASCII.GetString(c.Receive(ref from)) != "OK") { }
                Assert.Equal(CheckState.Unchecked, box());
                Assert.Equal("False", Status("UDPClientEnabled"));
                Assert.True(Quiet(c));
            }
            Send("STOP");
        }

        // no sample for a second, once those already on their way are read
        static bool Quiet(UdpClient c)
        {
            IPEndPoint from = null;
            // The sleep lets in-flight datagrams arrive and the loop drains them. Poll then waits
            // up to 1,000,000 µs (one second) and is true only if something became readable, so
            // Quiet means nothing arrived in that second.
            Thread.Sleep(300);
            while (c.Available > 0)
                c.Receive(ref from);
            return !c.Client.Poll(1000000, SelectMode.SelectRead);
        }

        [Fact]
        public void TabSelect()
        {
            GraphView();
            // TAB 1 is the Frequency View and TAB 0 the Time View.
            Assert.Equal("OK", Send("TAB 1"));
            Assert.Equal("Frequency View", Status("CurrentTabNameXYI"));
            Assert.Equal("OK", Send("TAB 0"));
            Assert.Equal("Time View", Status("CurrentTabNameXYI"));
        }

        [Fact]
        public void PublishedStateAndStatistics()
        {
            GraphView();
            Assert.Equal("OK True", Send("LOADCFG FarReachR1.dcfg"));
            Assert.Equal("OK", Send("PLAY"));
            // STATS is polled every 500 ms for up to 30 s, until the first average becomes
            // non-zero.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (Stat("p_sc.Avg_X1") == 0 && DateTime.Now < end)
                Thread.Sleep(500);
            Assert.NotEqual(0, Stat("p_sc.Avg_X1"));
            // The second statistics set stays zero in this setup.
            Assert.Equal(0, Stat("p_sc_AB.Avg_X1"));
            Assert.Equal("PLAY", Status("state"));
            Assert.Equal("True", Status("isconnected"));
            Assert.Equal("Graph View", Status("CurrentViewName"));
            Send("STOP");
        }
    }
}
