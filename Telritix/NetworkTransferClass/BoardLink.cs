/*
 * Serial link to the evaluation board, shared by UARTTransferClass and M2M_UARTTransferClass.
 *
 * Wire protocol (both directions, one frame per message; the board side is stubs/board/board.py):
 *   0xAA  CMD  LEN  PAYLOAD[LEN]  CHK        CHK = (CMD + LEN + sum(PAYLOAD)) & 0xFF
 * A reply carries the CMD of its request; numbers are little-endian.
 *   0x01 HELLO -> "ADPD" + sensor (1 present, 2 absent)   0x02 PING -> empty
 *   0x03 FWSTATUS -> ASCII "device|platform|version"
 *   0x10 READ addr -> status, u16 value                   0x11 WRITE addr, u16 value -> status
 *   0x20 SLOTMODE a, b (index in the slot-mode list) -> status
 *   0x21 START, 0x22 STOP, 0x23 PAUSE, 0x24 RESUME -> status
 *   0x30 CLOCK_CAL, 0x31 LED_CAL, 0x32 CHANNEL_CAL u16 target -> status (0 pass)
 *   0x3F SOFT_RESET (no reply)
 *   0x80 SAMPLE, board -> host, unsolicited: u32 per value, slot A values then slot B values.
 * A receive thread reads the port, puts replies in a reply queue (matched by CMD) and hands
 * sample frames to the owner.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Telritix.NetworkTransferClass
{
    internal class BoardLink
    {
        public const byte HELLO = 0x01, PING = 0x02, FWSTATUS = 0x03, READ = 0x10, WRITE = 0x11, SLOTMODE = 0x20,
            START = 0x21, STOP = 0x22, PAUSE = 0x23, RESUME = 0x24, CLOCK_CAL = 0x30, LED_CAL = 0x31,
            CHANNEL_CAL = 0x32, SOFT_RESET = 0x3F, SAMPLE = 0x80;
        private const int ReplyTimeoutMS = 500;

        public SerialPort Port;
        public bool Trace;
        /// <summary>Called on the receive thread with the payload of every sample frame.</summary>
        public Action<byte[]> OnSample;

        private readonly BlockingCollection<byte[]> m_replies = new BlockingCollection<byte[]>();
        private readonly object m_txLock = new object();
        private Thread m_rxThread;
        private volatile bool m_stopRx;

        public bool IsOpen { get { return Port != null && Port.IsOpen; } }

        /// <summary>
        /// Connects: Auto Connect probes every port, Select Port asks the port picker first (the
        /// user closing it sets formClosed and returns 0). Returns the handshake answer (see Probe).
        /// </summary>
        public int Connect(bool selectPort, out bool formClosed)
        {
            formClosed = false;
            Close();
            if (!selectPort)
                return ProbeAll();
            string port;
            using (var form = new PortSelectForm())
            {
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    formClosed = true;
                    return 0;
                }
                port = form.PortName;
            }
            return Probe(port);
        }

        /// <summary>
        /// Auto Connect: every port of SerialPort.GetPortNames() (/dev/ttyS* last) that opens and
        /// answers the handshake. Returns the sensor answer of the port kept (1), or the best
        /// answer seen (2 = board without sensor, 0 = nothing answered).
        /// </summary>
        public int ProbeAll()
        {
            int best = 0;
            foreach (var name in SerialPort.GetPortNames().OrderBy(n => n.Contains("ttyS") ? 1 : 0).ThenBy(n => n))
            {
                int r = Probe(name);
                if (r == 1)
                    return 1;
                best = Math.Max(best, r);
            }
            return best;
        }

        /// <summary>Opens one port and shakes hands: 1 = board with sensor (the port stays open), 2 = board without sensor, 0 = no board.</summary>
        public int Probe(string name)
        {
            Close();
            try
            {
                Port = new SerialPort(name, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = 50, WriteTimeout = 500 };
                Port.Open();
                Port.DiscardInBuffer();
            }
            catch (Exception)
            {
                Close();
                return 0;
            }
            StartReceive();
            var reply = Transact(HELLO, new byte[0], 300);
            if (reply != null && reply.Length == 5 && Encoding.ASCII.GetString(reply, 0, 4) == "ADPD")
            {
                if (reply[4] == 1)
                    return 1;
                Close();
                return 2;
            }
            Close();
            return 0;
        }

        public void Close()
        {
            m_stopRx = true;
            if (m_rxThread != null && m_rxThread != Thread.CurrentThread)
                m_rxThread.Join(1000);
            m_rxThread = null;
            try
            {
                if (Port != null && Port.IsOpen)
                    Port.Close();
            }
            catch (Exception) { }
            ClearReplies();
        }

        public void ClearReplies()
        {
            byte[] f;
            while (m_replies.TryTake(out f)) { }
        }

        /// <summary>Sends one command and waits for the reply with the same CMD; null on timeout or a closed port.</summary>
        public byte[] Transact(byte cmd, byte[] payload, int timeoutMS = ReplyTimeoutMS)
        {
            lock (m_txLock)
            {
                if (!Send(cmd, payload))
                    return null;
                if (cmd == SOFT_RESET)
                    return new byte[0];
                var deadline = DateTime.Now.AddMilliseconds(timeoutMS);
                byte[] f;
                while (IsOpen)
                {
                    var left = (int)(deadline - DateTime.Now).TotalMilliseconds;
                    if (left <= 0 || !m_replies.TryTake(out f, left))
                        break;
                    if (f[0] == cmd)
                        return f.Skip(1).ToArray();
                }
                if (Trace)
                    Console.WriteLine("BoardLink: no reply to 0x{0:X2}", cmd);
                return null;
            }
        }

        /// <summary>A command answered by one status byte; true when the status is 0.</summary>
        public bool Command(byte cmd, byte[] payload, int timeoutMS = ReplyTimeoutMS)
        {
            var r = Transact(cmd, payload, timeoutMS);
            return r != null && r.Length >= 1 && r[0] == 0;
        }

        /// <summary>A ping; false at once when the port is closed.</summary>
        public bool Ping()
        {
            return IsOpen && Transact(PING, new byte[0], 300) != null;
        }

        /// <summary>Device, platform and firmware version as the board reports them; "" = unknown.</summary>
        public void FirmwareStatus(ref string device, ref string platform, ref string version)
        {
            var r = Transact(FWSTATUS, new byte[0]);
            var parts = r == null ? new string[0] : System.Text.Encoding.ASCII.GetString(r).Split('|');
            device = parts.Length == 3 ? parts[0] : "";
            platform = parts.Length == 3 ? parts[1] : "";
            version = parts.Length == 3 ? parts[2] : "";
        }

        public bool ReadRegister(int address, out ushort value)
        {
            value = 0;
            var r = Transact(READ, new[] { (byte)address });
            if (r == null || r.Length < 3 || r[0] != 0)
                return false;
            value = (ushort)(r[1] | (r[2] << 8));
            if (Trace)
                Console.WriteLine("RD 0x{0:X2} = 0x{1:X4}", address, value);
            return true;
        }

        public bool WriteRegister(int address, ushort value)
        {
            if (Trace)
                Console.WriteLine("WR 0x{0:X2} = 0x{1:X4}", address, value);
            return Command(WRITE, new[] { (byte)address, (byte)value, (byte)(value >> 8) });
        }

        private bool Send(byte cmd, byte[] payload)
        {
            if (!IsOpen)
                return false;
            var f = new byte[payload.Length + 4];
            f[0] = 0xAA;
            f[1] = cmd;
            f[2] = (byte)payload.Length;
            int sum = cmd + payload.Length;
            for (int i = 0; i < payload.Length; i++)
            {
                f[3 + i] = payload[i];
                sum += payload[i];
            }
            f[f.Length - 1] = (byte)sum;
            try
            {
                Port.Write(f, 0, f.Length);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("BoardLink: write failed, closing " + Port.PortName + ": " + e.Message);
                ClosePortOnly();
                return false;
            }
        }

        private void StartReceive()
        {
            m_stopRx = false;
            m_rxThread = new Thread(ReceiveLoop) { IsBackground = true, Name = "BoardLink RX" };
            m_rxThread.Start();
        }

        private void ClosePortOnly()
        {
            m_stopRx = true;
            try { Port.Close(); } catch (Exception) { }
        }

        /// <summary>
        /// Reads the port and splits frames. A read error, or the port's device node vanishing
        /// (an unplugged adapter, or the board stand-in's link removed), closes the port.
        /// </summary>
        private void ReceiveLoop()
        {
            var port = Port;
            var buf = new byte[4096];
            var acc = new MemoryStream();
            var lastCheck = DateTime.Now;
            while (!m_stopRx)
            {
                int n = 0;
                try
                {
                    n = port.Read(buf, 0, buf.Length);
                }
                catch (TimeoutException) { }
                catch (Exception e)
                {
                    if (!m_stopRx)
                    {
                        Console.WriteLine("BoardLink: read failed, closing " + port.PortName + ": " + e.Message);
                        ClosePortOnly();
                    }
                    return;
                }
                if (n > 0)
                {
                    acc.Write(buf, 0, n);
                    Parse(acc);
                }
                else if ((DateTime.Now - lastCheck).TotalMilliseconds > 300)
                {
                    lastCheck = DateTime.Now;
                    if (!File.Exists(port.PortName))
                    {
                        Console.WriteLine("BoardLink: " + port.PortName + " is gone, closing");
                        ClosePortOnly();
                        return;
                    }
                }
            }
        }

        private void Parse(MemoryStream acc)
        {
            var b = acc.GetBuffer();
            int len = (int)acc.Length, i = 0;
            while (true)
            {
                while (i < len && b[i] != 0xAA)
                    i++;
                if (len - i < 4 || len - i < 4 + b[i + 2])
                    break;
                int cmd = b[i + 1], n = b[i + 2], sum = cmd + n;
                for (int k = 0; k < n; k++)
                    sum += b[i + 3 + k];
                if ((byte)sum != b[i + 3 + n])
                {
                    i++;
                    continue;
                }
                if (cmd == SAMPLE)
                {
                    var p = new byte[n];
                    Buffer.BlockCopy(b, i + 3, p, 0, n);
                    OnSample?.Invoke(p);
                }
                else
                {
                    var f = new byte[n + 1];
                    f[0] = (byte)cmd;
                    Buffer.BlockCopy(b, i + 3, f, 1, n);
                    m_replies.Add(f);
                }
                i += 4 + n;
            }
            var rest = len - i;
            Buffer.BlockCopy(b, i, b, 0, rest);
            acc.SetLength(rest);
            acc.Position = rest;
        }
    }
}
