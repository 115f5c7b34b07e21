// UDP remote control of the tool.
//
// Wire format (the project's choice):
//   - The service binds 127.0.0.1 on the port of app setting "UDP-PORT" (47020 when missing).
//   - One plain ASCII text command per datagram; words separated by blanks; the command word is
//     case-insensitive; numbers are decimal or 0x-hex.
//   - Every command gets exactly one reply datagram to its sender: "OK", "OK <result>",
//     "OK\n<key>=<value>\n..." or "ERR <reason>". A command whose delegate is not assigned
//     (e.g. PLAY before the Graph View was opened) answers "ERR <COMMAND> not available".
//   - Commands (each runs on its own worker thread, the reply is sent when the handler returns;
//     a handler that shows a message box answers once the box is closed):
//       CONNECT                  is_connecting = true, ConnectDelValue()            -> OK
//       DISCONNECT               DisConnectDelValue()                              -> OK
//       OPENVIEW <name>          OpenViewDelValue(name)                            -> OK True|False
//       LOADCFG <file>           LoadConfigDelValue(file), file inside SampleCfgs/ -> OK True|False
//       WRITEREG <addr> <value>  RegisterClass write, then updatehighlevelDelValue -> OK True|False
//       PLAY | STOP              PlayDelValue / StopDelValue                       -> OK
//       CALCLOCK                 ClockDelValue (result only in the tool's message box) -> OK
//       CALLED                   ledcalibStatus = INPROGRESS, LEDDelValue          -> OK
//       CALOFFSET                offsetcalibStatus = INPROGRESS, OffsetDelValue    -> OK
//                                (both reset resultStatus first; query STATUS for the outcome)
//       STREAM <n>               StreamDelValue((byte)n); 1 subscribes the sender to the sample
//                                packets (UDPClientEnabled), 0 drops the subscription -> OK
//       TAB <index>              TabSelectDelValue(index) (0 Time View, 1 Frequency View) -> OK
//     Queries, answered at once on the receive thread:
//       STATUS                   OK + lines state, isconnected, is_connecting, is_TargetConnected,
//                                UDPClientEnabled, CurrentViewName, CurrentTabNameXYI,
//                                offsetcalibStatus, ledcalibStatus, resultStatus
//       STATS                    OK + lines p_sc.<member>=<v> and p_sc_AB.<member>=<v>
//   - Sample packets go to the subscribed client only, while UDPClientEnabled is set: the bytes
//     given to SendPacketThroughUDP, a little-endian uint32 per channel, slot A channels first,
//     then slot B.
using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Telritix.Generic;
using Telritix.Register;

namespace Telritix.NetworkDataTransfer
{
    /// <summary>
    /// Remote-control service over UDP (singleton)
    /// </summary>
    public class UDPTransferClass
    {
        private const int m_defaultPort = 47020;
        private static readonly UDPTransferClass m_instance = new UDPTransferClass();

        public enum State { STOP, PLAY }
        public enum OffsetCalibStatus { NONE, INPROGRESS, PASS, FAIL }
        public enum LedCalibStatus { NONE, INPROGRESS, PASS, FAIL }
        public enum StatusByte { NONE, PWM_LEFT, LED_NOT_ADJ }

        public delegate void ConnectDel();
        public delegate void DisConnectDel();
        public delegate bool OpenViewDel(string viewname);
        public delegate bool LoadConfigDel(string filename);
        public delegate void UpdateHighLevelDel(int address, int value);
        public delegate void StreamDel(byte state);
        public delegate void TabSelectDel(int index);

        // Handlers given by the main window and the views
        public ConnectDel ConnectDelValue;
        public DisConnectDel DisConnectDelValue;
        public OpenViewDel OpenViewDelValue;
        public LoadConfigDel LoadConfigDelValue;
        public UpdateHighLevelDel updatehighlevelDelValue;
        public EventHandler PlayDelValue;
        public EventHandler StopDelValue;
        public EventHandler OffsetDelValue;
        public EventHandler ClockDelValue;
        public EventHandler LEDDelValue;
        public StreamDel StreamDelValue;
        public TabSelectDel TabSelectDelValue;

        // State published by the tool
        public volatile State state = State.STOP;
        public volatile OffsetCalibStatus offsetcalibStatus = OffsetCalibStatus.NONE;
        public volatile LedCalibStatus ledcalibStatus = LedCalibStatus.NONE;
        public volatile StatusByte resultStatus = StatusByte.NONE;
        public volatile string CurrentViewName = "No View";
        public volatile string CurrentTabNameXYI = string.Empty;
        public volatile bool isconnected;
        public volatile bool is_connecting;
        public volatile bool is_TargetConnected;
        public volatile bool UDPClientEnabled;
        public readonly StatsClass p_sc = new StatsClass();
        public readonly StatsClass p_sc_AB = new StatsClass();

        private readonly object m_lock = new object();
        private Socket m_socket;
        private Thread m_receiveThread;
        private volatile bool m_running;
        private volatile EndPoint m_client;
        private SynchronizationContext m_uiContext;

        private UDPTransferClass()
        {
        }

        public static UDPTransferClass Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Binds the port and starts the receive thread; no-op while running
        /// </summary>
        public void Start()
        {
            lock (m_lock)
            {
                if (SynchronizationContext.Current != null)
                    m_uiContext = SynchronizationContext.Current;
                if (m_running)
                    return;

                int port;
                if (!int.TryParse(ConfigurationManager.AppSettings["UDP-PORT"], out port))
                    port = m_defaultPort;
                try
                {
                    m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    m_socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
                    m_socket.Blocking = false;
                }
                catch (Exception ex)
                {
                    ExceptionPrint.PrintError(GetType().Name, "Start", "Unable to bind UDP port " + port + ": " + ex.Message, false);
                    if (m_socket != null)
                        m_socket.Close();
                    m_socket = null;
                    return;
                }
                m_running = true;
                m_receiveThread = new Thread(ReceiveLoop);
                m_receiveThread.IsBackground = true;
                m_receiveThread.Name = "UDP receive";
                m_receiveThread.Start(m_socket);
            }
        }

        /// <summary>
        /// Stops the receive thread and releases the port; no-op when stopped
        /// </summary>
        public void Shutdown()
        {
            Thread t;
            lock (m_lock)
            {
                if (!m_running)
                    return;
                m_running = false;
                m_client = null;
                m_socket.Close();
                m_socket = null;
                t = m_receiveThread;
                m_receiveThread = null;
            }
            if (t != Thread.CurrentThread)
                t.Join(2000);
        }

        /// <summary>
        /// Sends one sample packet to the subscribed client while UDPClientEnabled is set (the view's
        /// Stop clears it); dropped otherwise
        /// </summary>
        public void SendPacketThroughUDP(byte[] p)
        {
            EndPoint client = m_client;
            Socket s = m_socket;
            if (!UDPClientEnabled || client == null || s == null || p == null)
                return;
            try
            {
                s.SendTo(p, client);
            }
            catch (Exception)
            {
                // non-blocking socket: a full buffer or a gone client drops the packet
            }
        }

        public bool StopRawDataTransfer()
        {
            m_client = null;
            return true;
        }

        public bool StopGestureDataTransfer()
        {
            m_client = null;
            return true;
        }

        private void ReceiveLoop(object o)
        {
            Socket s = (Socket)o;
            byte[] buffer = new byte[2048];
            while (m_running)
            {
                try
                {
                    if (!s.Poll(200000, SelectMode.SelectRead))
                        continue;
                    EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    int n = s.ReceiveFrom(buffer, ref remote);
                    string text = Encoding.ASCII.GetString(buffer, 0, n).Trim();
                    if (text.Length == 0)
                        continue;
                    string[] words = text.Split(new char[] { ' ', '\t', '\r', '\n' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    string cmd = words[0].ToUpperInvariant();
                    string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
                    if (cmd == "STATUS")
                        Reply(remote, Status());
                    else if (cmd == "STATS")
                        Reply(remote, Stats());
                    else
                    {
                        Thread worker = new Thread(() => Reply(remote, Execute(cmd, arg, remote)));
                        worker.IsBackground = true;
                        worker.Start();
                    }
                }
                catch (SocketException)
                {
                    // e.g. an ICMP "port unreachable" from a client that has gone
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
            }
        }

        private string Execute(string cmd, string arg, EndPoint remote)
        {
            try
            {
                switch (cmd)
                {
                    case "CONNECT":
                        if (ConnectDelValue == null) break;
                        is_connecting = true;
                        ConnectDelValue();
                        return "OK";
                    case "DISCONNECT":
                        if (DisConnectDelValue == null) break;
                        DisConnectDelValue();
                        return "OK";
                    case "OPENVIEW":
                        if (OpenViewDelValue == null) break;
                        return "OK " + OpenViewDelValue(arg);
                    case "LOADCFG":
                        if (LoadConfigDelValue == null) break;
                        return "OK " + LoadConfigDelValue(arg);
                    case "WRITEREG":
                        return WriteRegister(arg);
                    case "PLAY":
                        if (PlayDelValue == null) break;
                        PlayDelValue(this, EventArgs.Empty);
                        return "OK";
                    case "STOP":
                        if (StopDelValue == null) break;
                        StopDelValue(this, EventArgs.Empty);
                        return "OK";
                    case "CALCLOCK":
                        if (ClockDelValue == null) break;
                        ClockDelValue(this, EventArgs.Empty);
                        return "OK";
                    case "CALLED":
                        if (LEDDelValue == null) break;
                        LedCalibStatus prevLed = ledcalibStatus;
                        resultStatus = StatusByte.NONE;
                        ledcalibStatus = LedCalibStatus.INPROGRESS;
                        LEDDelValue(this, EventArgs.Empty);
                        // The handler did not calibrate (e.g. while streaming)
                        if (ledcalibStatus == LedCalibStatus.INPROGRESS)
                            ledcalibStatus = prevLed;
                        return "OK";
                    case "CALOFFSET":
                        if (OffsetDelValue == null) break;
                        OffsetCalibStatus prevOffset = offsetcalibStatus;
                        resultStatus = StatusByte.NONE;
                        offsetcalibStatus = OffsetCalibStatus.INPROGRESS;
                        OffsetDelValue(this, EventArgs.Empty);
                        if (offsetcalibStatus == OffsetCalibStatus.INPROGRESS)
                            offsetcalibStatus = prevOffset;
                        return "OK";
                    case "STREAM":
                        if (StreamDelValue == null) break;
                        byte streamState = (byte)ParseNumber(arg);
                        StreamDelValue(streamState);
                        if (streamState == 1)
                        {
                            // reply first, so that the reply is the first datagram the client gets
                            Reply(remote, "OK");
                            m_client = remote;
                            UDPClientEnabled = true;
                            return null;
                        }
                        if (streamState == 0)
                        {
                            m_client = null;
                            UDPClientEnabled = false;
                        }
                        return "OK";
                    case "TAB":
                        if (TabSelectDelValue == null) break;
                        TabSelectDelValue(ParseNumber(arg));
                        return "OK";
                    default:
                        return "ERR unknown command " + cmd;
                }
                return "ERR " + cmd + " not available";
            }
            catch (Exception ex)
            {
                return "ERR " + ex.Message;
            }
        }

        /// <summary>
        /// Writes a register by address through RegisterClass, then lets the tool refresh its view
        /// </summary>
        private string WriteRegister(string arg)
        {
            string[] args = arg.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (args.Length != 2)
                return "ERR usage: WRITEREG <address> <value>";
            int address = ParseNumber(args[0]);
            int value = ParseNumber(args[1]);

            RegisterClass rc = RegisterClass.Instance;
            string key = "(" + address.ToString("X2") + ")";
            string regName = null;
            for (int k = 0; k < rc.m_regBindingListAll.Count; k++)
            {
                string name = rc.m_regBindingListAll[k].Name;
                if (name.EndsWith(key))
                {
                    regName = name.Split(' ')[0];
                    break;
                }
            }
            if (regName == null)
                return "ERR unknown register address 0x" + address.ToString("X2");

            // The register rows are bound to the tool's grid, so write on the UI thread
            bool written = false;
            SynchronizationContext ui = m_uiContext;
            if (ui != null)
                ui.Send(delegate { written = rc.I2CSetRegisterValue(regName, value); }, null);
            else
                written = rc.I2CSetRegisterValue(regName, value);

            if (updatehighlevelDelValue != null)
                updatehighlevelDelValue(address, value);
            return "OK " + written;
        }

        private string Status()
        {
            StringBuilder sb = new StringBuilder("OK");
            sb.Append("\nstate=").Append(state);
            sb.Append("\nisconnected=").Append(isconnected);
            sb.Append("\nis_connecting=").Append(is_connecting);
            sb.Append("\nis_TargetConnected=").Append(is_TargetConnected);
            sb.Append("\nUDPClientEnabled=").Append(UDPClientEnabled);
            sb.Append("\nCurrentViewName=").Append(CurrentViewName);
            sb.Append("\nCurrentTabNameXYI=").Append(CurrentTabNameXYI);
            sb.Append("\noffsetcalibStatus=").Append(offsetcalibStatus);
            sb.Append("\nledcalibStatus=").Append(ledcalibStatus);
            sb.Append("\nresultStatus=").Append(resultStatus);
            return sb.ToString();
        }

        private string Stats()
        {
            StringBuilder sb = new StringBuilder("OK");
            AppendStats(sb, "p_sc", p_sc);
            AppendStats(sb, "p_sc_AB", p_sc_AB);
            return sb.ToString();
        }

        private static void AppendStats(StringBuilder sb, string prefix, StatsClass sc)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            sb.Append("\n").Append(prefix).Append(".Avg_X1=").Append(sc.Avg_X1.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".Avg_X2=").Append(sc.Avg_X2.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".Avg_Y1=").Append(sc.Avg_Y1.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".Avg_Y2=").Append(sc.Avg_Y2.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".SD_X1=").Append(sc.SD_X1.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".SD_X2=").Append(sc.SD_X2.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".SD_Y1=").Append(sc.SD_Y1.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".SD_Y2=").Append(sc.SD_Y2.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".SD_DI=").Append(sc.SD_DI.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".SD_I=").Append(sc.SD_I.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".Offset=").Append(sc.Offset.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".Sensitivity=").Append(sc.Sensitivity.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".SNR=").Append(sc.SNR.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".X_Angle=").Append(sc.X_Angle.ToString(ci));
            sb.Append("\n").Append(prefix).Append(".Y_Angle=").Append(sc.Y_Angle.ToString(ci));
        }

        private static int ParseNumber(string s)
        {
            s = s.Trim();
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return int.Parse(s, CultureInfo.InvariantCulture);
        }

        private void Reply(EndPoint remote, string text)
        {
            Socket s = m_socket;
            if (text == null || s == null)
                return;
            try
            {
                s.SendTo(Encoding.ASCII.GetBytes(text), remote);
            }
            catch (Exception)
            {
                // the service was shut down or the client has gone
            }
        }
    }
}
