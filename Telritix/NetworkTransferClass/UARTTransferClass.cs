/*
 * Transfer class of the "UART Bridge": the serial link to the evaluation board and its commands.
 * No host code reads samples from this class, so sample frames are dropped.
 *
 * Wire protocol (BoardLink.cs has the full table; the board side is stubs/board/board.py):
 *   frame = 0xAA CMD LEN PAYLOAD[LEN] CHK, CHK = (CMD + LEN + sum(PAYLOAD)) & 0xFF, little-endian;
 *   a reply carries its request's CMD; sample frames (CMD 0x80) come unsolicited while streaming.
 */
namespace Telritix.NetworkTransferClass
{
    public class UARTTransferClass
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

        private static readonly UARTTransferClass m_instance = new UARTTransferClass();
        public static UARTTransferClass Instance { get { return m_instance; } }

        private readonly BoardLink m_link = new BoardLink();

        private UARTTransferClass()
        {
        }

        public ConnectionType m_ConnectType = ConnectionType.AutoConnect;
        public bool is_UartFormClosed { get; set; }
        public bool Uart_ISREnabled { get; set; }
        public bool is_applyclicked { get; set; }
        /// <summary>Delay between register accesses on the real link; the serial link here needs none.</summary>
        public int RdWrDelayTime { get; set; }
        public bool Trace { set { m_link.Trace = value; } }
        /// <summary>"Slot A", "Slot B", "Slot AB" or "Proximity" as the main window sets it.</summary>
        public string current_mode = "";
        public bool Play_clicked { get; private set; }

        #region Bridge side
        /// <summary>Connects by m_ConnectType; also while already connected (the old port is closed first).</summary>
        public bool Connect()
        {
            bool formClosed;
            is_UartFormClosed = false;
            Play_clicked = false;
            int r = m_link.Connect(m_ConnectType == ConnectionType.SelectPort, out formClosed);
            is_UartFormClosed = formClosed;
            return formClosed || r == 1;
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
                if (!m_link.Command(BoardLink.START, new byte[0]))
                    return false;
                Play_clicked = true;
                return true;
            }
            Play_clicked = false;
            return m_link.Command(BoardLink.STOP, new byte[0]);
        }

        public bool ClockCalibration()
        {
            return m_link.Command(BoardLink.CLOCK_CAL, new byte[0], 5000);
        }

        public void DoSoftReset()
        {
            m_link.Transact(BoardLink.SOFT_RESET, new byte[0]);
            Play_clicked = false;
        }

        public void FirmwareStatus(ref string device, ref string platform, ref string version)
        {
            m_link.FirmwareStatus(ref device, ref platform, ref version);
        }

        /// <summary>A ping; false at once when the port is closed. Called every second, also while streaming.</summary>
        public bool UART_IsAlive_Thread()
        {
            return m_link.Ping();
        }

        public void DestroyClients()
        {
            m_link.Close();
            Play_clicked = false;
        }
    }
}
