/*
 * Transfer class of the "USB-UART Bridge" and "BT SPP Bridge": the serial link to the evaluation
 * board, its commands, and the sample queues the drivers read.
 *
 * Wire protocol (BoardLink.cs has the full table; the board side is stubs/board/board.py):
 *   frame = 0xAA CMD LEN PAYLOAD[LEN] CHK, CHK = (CMD + LEN + sum(PAYLOAD)) & 0xFF, little-endian;
 *   a reply carries its request's CMD; the board sends sample frames (CMD 0x80) unsolicited while
 *   streaming: one u32 per value, slot A values then slot B values, sized by the slot modes.
 * The receive thread puts replies in a reply queue and turns every sample frame into one double[]
 * per active slot in ADPD_Queue_A / ADPD_Queue_B (while Uart_ISREnabled).
 */
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using Telritix.Register;

namespace Telritix.NetworkTransferClass
{
    public class M2M_UARTTransferClass
    {
        public enum UARTCommands
        {
            UART_START,
            UART_STOP
        }

        public enum ConnectionType
        {
            AutoConnect,
            SelectPort
        }

        /// <summary>The slot-mode strings in the order of the tool's lists; the index is the code sent to the board.</summary>
        private static readonly string[] SlotModes = { "ADPDDrv_SLOT_OFF", "ADPDDrv_4CH_16", "ADPDDrv_4CH_32", "ADPDDrv_SUM_16", "ADPDDrv_SUM_32",
                                                       "ADPDDrv_DIM1_16", "ADPDDrv_DIM1_32", "ADPDDrv_DIM2_16", "ADPDDrv_DIM2_32", "ADPDDrv_PROXIMITY" };
        private static readonly int[] SlotSizes = { 0, 4, 4, 1, 1, 1, 1, 2, 2, 1 };

        private static readonly M2M_UARTTransferClass m_instance = new M2M_UARTTransferClass();
        public static M2M_UARTTransferClass Instance { get { return m_instance; } }

        private readonly BoardLink m_link = new BoardLink();

        private M2M_UARTTransferClass()
        {
            m_link.OnSample = DataReceiveHandler;
        }

        public ConnectionType m_ConnectType = ConnectionType.AutoConnect;
        public bool is_UartFormClosed { get; set; }
        /// <summary>Handshake answer of the last connect: 1 = board and sensor, 2 = board without sensor, 0 = no board.</summary>
        public int sensor_connected { get; private set; }
        public SerialPort serialPort { get { return m_link.Port; } }
        public bool Uart_ISREnabled { get; set; }
        public bool is_applyclicked { get; set; }
        public bool Trace { set { m_link.Trace = value; } }

        public ConcurrentQueue<double[]> ADPD_Queue_A = new ConcurrentQueue<double[]>();
        public ConcurrentQueue<double[]> ADPD_Queue_B = new ConcurrentQueue<double[]>();

        public string current_mode = "";
        public string current_modeA = "ADPDDrv_SLOT_OFF";
        public string current_modeB = "ADPDDrv_SLOT_OFF";

        public int samplesize_A { get { return SlotSizes[ModeCode(current_modeA)]; } }
        public int samplesize_B { get { return SlotSizes[ModeCode(current_modeB)]; } }
        public bool is_ABmode { get { return ModeCode(current_modeA) != 0 && ModeCode(current_modeB) != 0; } }

        /// <summary>Streaming is wanted.</summary>
        public bool Play_clicked { get; set; }
        /// <summary>The board streams now.</summary>
        public bool Control_Play_Click { get; private set; }

        private static int ModeCode(string mode)
        {
            int i = Array.IndexOf(SlotModes, mode);
            return i < 0 ? 0 : i;
        }

        #region Bridge side
        /// <summary>Connects by m_ConnectType; also while already connected (the old port is closed first).</summary>
        public bool Connect()
        {
            bool formClosed;
            is_UartFormClosed = false;
            Play_clicked = false;
            Control_Play_Click = false;
            sensor_connected = m_link.Connect(m_ConnectType == ConnectionType.SelectPort, out formClosed);
            is_UartFormClosed = formClosed;
            return formClosed || sensor_connected == 1;
        }

        public bool ReadRegister(int address, out ushort value)
        {
            return m_link.ReadRegister(address, out value);
        }

        public bool WriteRegister(int address, ushort value)
        {
            return m_link.WriteRegister(address, value);
        }
        #endregion

        public bool SendCommand(UARTCommands command)
        {
            if (command == UARTCommands.UART_START)
            {
                Clear_Queues();
                if (!m_link.Command(BoardLink.START, new byte[0]))
                    return false;
                Play_clicked = true;
                Control_Play_Click = true;
                return true;
            }
            Play_clicked = false;
            Control_Play_Click = false;
            return m_link.Command(BoardLink.STOP, new byte[0]);
        }

        public void SetSelected_SlotMode(string modeA, string modeB)
        {
            current_modeA = modeA;
            current_modeB = modeB;
            Clear_Queues();
            if (m_link.IsOpen)
                m_link.Command(BoardLink.SLOTMODE, new[] { (byte)ModeCode(modeA), (byte)ModeCode(modeB) });
        }

        public void refresh_Opmode()
        {
            var rc = RegisterClass.Instance;
            rc.I2CGetRegisterValue("CALIBRATE", true);
            rc.I2CGetRegisterValue("AFE_TRIM_A", true);
            rc.I2CGetRegisterValue("AFE_TRIM_B", true);
            rc.I2CGetRegisterValue("OP_MODE_CFG", true);
        }

        /// <summary>Pauses the stream; returns once the board acknowledged (no sample follows).</summary>
        public void Stop_RawData()
        {
            m_link.Command(BoardLink.PAUSE, new byte[0]);
            Play_clicked = false;
            Control_Play_Click = false;
        }

        public void play_rawdata()
        {
            if (m_link.Command(BoardLink.RESUME, new byte[0]))
                Control_Play_Click = true;
        }

        public bool ClockCalibration()
        {
            return m_link.Command(BoardLink.CLOCK_CAL, new byte[0], 5000);
        }

        public bool LedCalibration()
        {
            return m_link.Command(BoardLink.LED_CAL, new byte[0], 5000);
        }

        /// <summary>Channel offset calibration to the target (mask text, 0..8192).</summary>
        public bool ChannelCalibration(string target)
        {
            int t;
            if (target == null || !int.TryParse(target.Trim(), out t) || t < 0 || t > 8192)
                return false;
            return m_link.Command(BoardLink.CHANNEL_CAL, new[] { (byte)t, (byte)(t >> 8) }, 5000);
        }

        public void DoSoftReset()
        {
            m_link.Transact(BoardLink.SOFT_RESET, new byte[0]);
            Play_clicked = false;
            Control_Play_Click = false;
        }

        public void FirmwareStatus(ref string device, ref string platform, ref string version)
        {
            m_link.FirmwareStatus(ref device, ref platform, ref version);
        }

        /// <summary>A ping; false at once when the port is closed.</summary>
        public bool UART_IsAlive_Thread()
        {
            return m_link.Ping();
        }

        public void DestroyClients()
        {
            m_link.Close();
            Play_clicked = false;
            Control_Play_Click = false;
        }

        public void DeInitialize_DataReceiveHandler()
        {
            m_link.Close();
        }

        public void Clear_ResponseQueue()
        {
            m_link.ClearReplies();
        }

        private void Clear_Queues()
        {
            double[] d;
            while (ADPD_Queue_A.TryDequeue(out d)) { }
            while (ADPD_Queue_B.TryDequeue(out d)) { }
        }

        /// <summary>Receive thread: one sample frame = A values then B values; a frame of another size (a mode change in flight) is dropped.</summary>
        private void DataReceiveHandler(byte[] payload)
        {
            if (!Uart_ISREnabled)
                return;
            int a = samplesize_A, b = samplesize_B;
            if (payload.Length != 4 * (a + b) || a + b == 0)
                return;
            if (a > 0)
                ADPD_Queue_A.Enqueue(Values(payload, 0, a));
            if (b > 0)
                ADPD_Queue_B.Enqueue(Values(payload, a, b));
        }

        private static double[] Values(byte[] payload, int first, int count)
        {
            var v = new double[count];
            for (int i = 0; i < count; i++)
                v[i] = BitConverter.ToUInt32(payload, 4 * (first + i));
            return v;
        }
    }
}
