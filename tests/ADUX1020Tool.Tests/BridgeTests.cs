using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Telritix.ADUX1020Driver;
using Telritix.ASICBridge;
using Telritix.NetworkTransferClass;
using Telritix.Register;
using Xunit;

namespace ADUX1020Tool.Tests
{
    /// <summary>Bridges, transfer classes and drivers against the board stand-in.</summary>
    public class BridgeTests : IDisposable
    {
        private const long Magic = 0x606571300AD71462;
        private readonly RegisterClass m_rc = RegisterClass.Instance;
        private readonly M2M_UARTTransferClass m_m2m = M2M_UARTTransferClass.Instance;

        public void Dispose()
        {
            ADUX1022DriverClass.Instance.StopDriverThread();
            m_rc.DisconnectBridge();
            m_m2m.m_ConnectType = M2M_UARTTransferClass.ConnectionType.AutoConnect; // the default other tests rely on
            BoardFixture.Stop();
        }

        private bool AutoConnect(string bridge = "USB-UART Bridge")
        {
            m_m2m.m_ConnectType = M2M_UARTTransferClass.ConnectionType.AutoConnect;
            UARTTransferClass.Instance.m_ConnectType = UARTTransferClass.ConnectionType.AutoConnect;
            return m_rc.ConnectBridge(bridge, 0x2F, 400, Magic, false);
        }

        /// <summary>
        /// Select Port, with the picker driven as a user would: pick a port (null = close the
        /// picker). The other tests connect this way, to this test's own board.
        /// </summary>
        private bool Connect(string port = "")
        {
            m_m2m.m_ConnectType = M2M_UARTTransferClass.ConnectionType.SelectPort;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<PortSelectForm>().FirstOrDefault();
                if (form == null)
                    return;
                timer.Stop();
                if (port == null)
                    form.Close();
                else
                {
                    form.cmbPorts.Text = port == "" ? BoardFixture.PortName : port;
                    form.btnConnect.PerformClick();
                }
            };
            timer.Start();
            try { return m_rc.ConnectBridge("USB-UART Bridge", 0x2F, 400, Magic, false); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void AutoConnect_FindsTheBoard_AlsoWhileConnected()
        {
            BoardFixture.Start();
            Assert.Equal(new[] { "USB-UART Bridge", "UART Bridge", "BT SPP Bridge" }, m_rc.BridgeList);
            Assert.True(AutoConnect());
            Assert.Equal("USB-UART Bridge", BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.displayName));
            Assert.Equal(1, m_m2m.sensor_connected);
            Assert.True(AutoConnect(), "a connect while connected");
            Assert.Equal(0x0516, m_rc.I2CRawGetRegisterValue(0x08));

            Assert.True(AutoConnect("UART Bridge"));
            Assert.True(UARTTransferClass.Instance.UART_IsAlive_Thread());
            Assert.False(m_m2m.UART_IsAlive_Thread(), "the M2M port was dropped");
        }

        [Fact]
        public void SelectPort_ConnectsThePickedPort_ElseTargetOrSensorNotFound()
        {
            BoardFixture.Start();
            Assert.True(Connect());
            Assert.False(m_m2m.is_UartFormClosed);
            Assert.Equal(BoardFixture.PortName, m_m2m.serialPort.PortName);

            var t = DateTime.Now;
            Assert.False(Connect("/dev/ttyUSB-none")); // "Select the Proper COM Port..."
            Assert.Equal(0, m_m2m.sensor_connected);
            Assert.False(m_m2m.UART_IsAlive_Thread());
            Assert.False(Connect("/dev/ttyS0"), "a port without a board");
            Assert.True((DateTime.Now - t).TotalSeconds < 3, "ports without a board fail quickly");

            BoardFixture.Start("--no-sensor");
            Assert.False(Connect());
            Assert.Equal(2, m_m2m.sensor_connected); // "Sensor Not Found"

            Assert.True(Connect(null)); // the caller then disconnects silently
            Assert.True(m_m2m.is_UartFormClosed);
        }

        [Fact]
        public void Disconnect_ClosesThePort_AndIsIdempotent()
        {
            BoardFixture.Start();
            Assert.True(Connect());
            Assert.True(m_rc.DisconnectBridge());
            Assert.False(m_m2m.serialPort.IsOpen);
            Assert.Equal(0, m_rc.I2CRawGetRegisterValue(0x08));
            Assert.True(m_rc.DisconnectBridge());
            Assert.Equal("USB-UART Bridge", BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name));
        }

        [Fact]
        public void BoardGoingAway_AliveCheckFails_AndThePortCloses()
        {
            BoardFixture.Start();
            Assert.True(Connect());
            Assert.True(m_m2m.UART_IsAlive_Thread());
            BoardFixture.Stop();
            Assert.False(m_m2m.UART_IsAlive_Thread());
            for (int i = 0; i < 30 && m_m2m.serialPort.IsOpen; i++)
                Thread.Sleep(100);
            Assert.False(m_m2m.serialPort.IsOpen); // what the main window's alive thread watches
        }

        [Fact]
        public void Streaming_ModeSelection_ReadQueues_StopDriverThread()
        {
            var drv = ADUX1022DriverClass.Instance;
            BoardFixture.Start();
            Assert.True(Connect());
            m_m2m.SetSelected_SlotMode("ADPDDrv_4CH_16", "ADPDDrv_DIM2_32");
            Assert.True(drv.Driver_ModeSelection());
            Assert.True(m_m2m.Control_Play_Click);

            int blocks = 0;
            var deadline = DateTime.Now.AddSeconds(5);
            while (blocks < 20 && DateTime.Now < deadline)
            {
                var buf = new double[6];
                if (drv.ReadDriverDataQueue(ref buf, m_m2m.samplesize_A, m_m2m.samplesize_B) && buf != null)
                {
                    blocks++;
                    Assert.All(buf, v => Assert.True(v > 0 && v < 2147483648.0));
                    Assert.All(buf.Take(4), v => Assert.True(v <= 0xFFFF));
                }
                else
                    Thread.Sleep(2);
            }
            Assert.Equal(20, blocks);
            var raw = new double[4];
            Assert.False(drv.ReadDriverDataQueueA(ref raw, 4)); // nothing fills DriverDataQueue_1

            ADUX1020DriverClass.Instance.StopDriverThread(); // the 1020 path stops the 1022 stream too
            Assert.False(m_m2m.Control_Play_Click);
            Thread.Sleep(100);
            int queued = m_m2m.ADPD_Queue_A.Count;
            Thread.Sleep(200);
            Assert.Equal(queued, m_m2m.ADPD_Queue_A.Count);
            Assert.False(drv.ReadDriverDataQueue(ref raw, 4, 2));
            drv.StopDriverThread(); // a second stop is a no-op

            m_rc.DisconnectBridge();
            Assert.False(drv.Driver_ModeSelection()); // START not acknowledged
            Assert.False(m_m2m.Uart_ISREnabled);
        }

        [Fact]
        public void ChipRevision_FromTheRawChipId()
        {
            BoardFixture.Start();
            Assert.True(Connect());
            Assert.Equal(ADUX1022DriverClass.ASICREVISION.R0, ADUX1022DriverClass.Instance.checkASICRevision());
            Assert.Equal(ADUX1022DriverClass.ASICREVISION.R0, ADUX1022DriverClass.Instance.getASICVersion());
            Assert.Equal(0x0516, ADUX1022DriverClass.Instance.chipid);
            Assert.Equal(ADUX1020DriverClass.ASICREVISION.ADUX1020_REVC, ADUX1020DriverClass.Instance.checkASICRevision());
            Assert.Equal(0x16, ADUX1020DriverClass.Instance.chipid & 0xFF); // selects the 1022 paths

            m_rc.DisconnectBridge();
            Assert.Equal(ADUX1022DriverClass.ASICREVISION.UNKNOWN, ADUX1022DriverClass.Instance.checkASICRevision());
            Assert.Equal(ADUX1022DriverClass.ASICREVISION.UNKNOWN, ADUX1022DriverClass.Instance.getASICVersion());
            Assert.Equal(ADUX1020DriverClass.ASICREVISION.UNKNOWN, ADUX1020DriverClass.Instance.checkASICRevision());
        }

        [Fact]
        public void Calibrations_PassOrFail_AsTheBoardAnswers()
        {
            BoardFixture.Start();
            Assert.True(Connect());
            Assert.True(m_m2m.ClockCalibration());
            Assert.True(m_m2m.LedCalibration());
            Assert.True(m_m2m.ChannelCalibration("0400"));
            Assert.False(m_m2m.ChannelCalibration("9000"));

            BoardFixture.Start("--fail-cal");
            Assert.True(Connect());
            Assert.False(m_m2m.ClockCalibration());
            Assert.False(m_m2m.LedCalibration());
            Assert.False(m_m2m.ChannelCalibration("0400"));
            Assert.True(m_m2m.UART_IsAlive_Thread()); // so the tool says "Clock Calibration Failed.."
        }

        [Fact]
        public void FirmwareStatus_AndSoftReset()
        {
            string device = null, platform = null, version = null;
            BoardFixture.Start("--fw", "1.0.10");
            Assert.True(Connect());
            m_m2m.FirmwareStatus(ref device, ref platform, ref version);
            Assert.Equal("1.0.10", version);
            Assert.Contains(platform, new[] { "M360", "M4" });
            Assert.DoesNotContain(device, new[] { "", "103", "105", "142", "173" });

            var bridge = BridgeMEFHandler.Instance.ActiveBridge;
            ushort v;
            Assert.True(bridge.WriteRegister(0x12, 40));
            m_m2m.DoSoftReset();
            Assert.True(m_m2m.UART_IsAlive_Thread());
            Assert.True(bridge.ReadRegister(0x12, out v));
            Assert.Equal(80, v);

            m_rc.DisconnectBridge();
            m_m2m.FirmwareStatus(ref device, ref platform, ref version);
            Assert.Equal("", version); // unknown
        }
    }
}
