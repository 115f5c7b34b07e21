/*
 * Singleton driver for the chip family as a whole: it reads the chip ID before the register
 * description is loaded (checkASICRevision), keeps chipid, which selects the 1020 or 1022 paths
 * of the views, and serves the chip-1020 paths: channel auto calibration with its noise figures,
 * the power estimate, reset and idle. Streaming itself is started by ADUX1022DriverClass, so
 * StopDriverThread stops it there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Telritix.ASICBridge;
using Telritix.NetworkTransferClass;
using Telritix.Register;

namespace Telritix.ADUX1020Driver
{
    public class ADUX1020DriverClass
    {
        private const int ADUX1020_CHIP_ID = 1020;
        private const int CHIPID_ADDRESS = 0x08;
        private const int ADUX1022_DEV_ID = 0x16;
        private const int SD_SAMPLES = 50;

        public enum ASICREVISION
        {
            ADUX1020_REVA,
            ADUX1020_REVB,
            ADUX1020_REVC,
            UNKNOWN
        }

        public enum AppOpModes
        {
            GestureMode,
            Proximity,
            GraphHRM,
            GraphHRM_MultiSlotView
        }

        private static readonly ADUX1020DriverClass m_instance = new ADUX1020DriverClass();
        public static ADUX1020DriverClass Instance { get { return m_instance; } }

        private ADUX1020DriverClass()
        {
        }

        /// <summary>1020 for a REVB chip, else the raw CHIPID word (0 = unknown).</summary>
        public int chipid = 0;
        public bool is_playclicked = false;
        public bool is_powerCalculation_Done = false;

        private double SD_X1, SD_X2, SD_Y1, SD_Y2, SD_I, SD_DI, PreDIThreshold, CurrDIThreshold;
        public double GetSD_X1 { get { return SD_X1; } }
        public double GetSD_X2 { get { return SD_X2; } }
        public double GetSD_Y1 { get { return SD_Y1; } }
        public double GetSD_Y2 { get { return SD_Y2; } }
        public double GetSD_I { get { return SD_I; } }
        public double GetSD_DI { get { return SD_DI; } }
        public double GetPreDIThreshold { get { return PreDIThreshold; } }
        public double GetCurrDIThreshold { get { return CurrDIThreshold; } }

        private M2M_UARTTransferClass m2m { get { return M2M_UARTTransferClass.Instance; } }

        /// <summary>
        /// Reads CHIPID (0x08) raw, before any register description is loaded. 0 (no answer) is
        /// UNKNOWN; the word 1020 is REVB (chipid = 1020); DEV_ID 0x16 (ADUX1022) is REVC, which is
        /// REVA compatible; any other word is REVA. REVA and REVC keep the raw word in chipid.
        /// </summary>
        public ASICREVISION checkASICRevision()
        {
            int raw = RegisterClass.Instance.I2CRawGetRegisterValue(CHIPID_ADDRESS);
            if (raw == 0)
            {
                chipid = 0;
                return ASICREVISION.UNKNOWN;
            }
            if (raw == ADUX1020_CHIP_ID)
            {
                chipid = ADUX1020_CHIP_ID;
                return ASICREVISION.ADUX1020_REVB;
            }
            chipid = raw;
            return (raw & 0xFF) == ADUX1022_DEV_ID ? ASICREVISION.ADUX1020_REVC : ASICREVISION.ADUX1020_REVA;
        }

        /// <summary>The stream was started through ADUX1022DriverClass, so it is stopped there.</summary>
        public void StopDriverThread()
        {
            ADUX1022DriverClass.Instance.StopDriverThread();
        }

        /// <summary>
        /// Channel offset calibration to target (0..8192) on the board, then the noise of slot A
        /// over SD_SAMPLES samples: SD of the four channels, of their sum (I) and of its
        /// sample-to-sample change (dI). With calcDI the DI threshold (5 x SD_DI) is renewed.
        /// </summary>
        public bool ADUX1020_AFE_Calibration(int target, ToolStripStatusLabel status, AppOpModes mode, bool calcDI)
        {
            if (target < 0 || target > 8192)
                return false;
            if (status != null)
                status.Text = "Calibrating channel offsets...";
            if (!m2m.ChannelCalibration(target.ToString()))
                return false;
            if (status != null)
                status.Text = "Measuring noise...";
            var samples = CollectSlotA(SD_SAMPLES);
            if (samples.Count < 2)
                return false;
            SD_X1 = SD(samples.Select(s => s[0]));
            SD_X2 = SD(samples.Select(s => s.Length > 1 ? s[1] : 0));
            SD_Y1 = SD(samples.Select(s => s.Length > 2 ? s[2] : 0));
            SD_Y2 = SD(samples.Select(s => s.Length > 3 ? s[3] : 0));
            var sums = samples.Select(s => s.Sum()).ToList();
            SD_I = SD(sums);
            SD_DI = SD(sums.Skip(1).Select((v, i) => v - sums[i]));
            if (calcDI)
            {
                PreDIThreshold = CurrDIThreshold;
                CurrDIThreshold = Math.Round(5 * SD_DI, 1);
            }
            return true;
        }

        /// <summary>
        /// Estimated supply currents from the registers: LED = drive current x duty cycle of the
        /// pulses of each slot whose LED is on; ASIC = a fixed 0.1 mA plus 5 uA per sample/s.
        /// sampleRate returns the sample rate (Hz) the estimate is for.
        /// </summary>
        public bool PowerMeasurement(ref double sampleRate, AppOpModes mode, ref double ledmA, ref double asicmA)
        {
            var rc = RegisterClass.Instance;
            int freq = rc.I2CGetRegisterValue(mode == AppOpModes.Proximity ? "PROX_FREQ" : "SAMPLING_FREQ");
            if (freq == 0)
                return false;
            double rate = 32000.0 / (4 * freq);
            int pdSelect = rc.I2CGetRegisterValue("PD_SELECT");
            int ledDisable = rc.I2CGetRegisterValue("LED_DISABLE");
            double led = 0;
            foreach (var slot in new[] { "A", "B" })
            {
                int ledNo = slot == "A" ? pdSelect & 3 : (pdSelect >> 2) & 3;
                bool off = ((ledDisable >> (slot == "A" ? 8 : 9)) & 1) == 1;
                if (ledNo == 0 || off)
                    continue;
                int drv = rc.I2CGetRegisterValue("LED" + ledNo + "_DRV");
                double mA = (25 + 15 * (drv & 0xF)) * (((drv >> 13) & 1) == 1 ? 1.0 : 0.4);
                int pulses = (rc.I2CGetRegisterValue("PULSE_PERIOD_" + slot) >> 8) & 0xFF;
                int widthUs = (rc.I2CGetRegisterValue("PULSE_OFFSET_" + slot) >> 8) & 0x1F;
                led += mA * pulses * widthUs * 1e-6 * rate;
            }
            sampleRate = rate;
            ledmA = led;
            asicmA = 0.1 + 0.005 * rate;
            is_powerCalculation_Done = true;
            return true;
        }

        /// <summary>Stops streaming and resets the board (registers back to their defaults).</summary>
        public bool ADUX1020_DoReset()
        {
            StopDriverThread();
            if (Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "UART Bridge"))
            {
                UARTTransferClass.Instance.DoSoftReset();
                return UARTTransferClass.Instance.UART_IsAlive_Thread();
            }
            m2m.DoSoftReset();
            return m2m.UART_IsAlive_Thread();
        }

        /// <summary>Puts the chip in idle (OP_MODE = 1).</summary>
        public bool ADUX1020_DoIdle()
        {
            return RegisterClass.Instance.I2CSetRegisterValue("OP_MODE", 1);
        }

        /// <summary>Streams slot A until count samples arrived (or 3 s passed) and stops again.</summary>
        private List<double[]> CollectSlotA(int count)
        {
            var list = new List<double[]>();
            var drv = ADUX1022DriverClass.Instance;
            if (m2m.samplesize_A == 0 || !drv.Driver_ModeSelection())
                return list;
            var deadline = DateTime.Now.AddSeconds(3);
            double[] s;
            while (list.Count < count && DateTime.Now < deadline)
            {
                if (m2m.ADPD_Queue_A.TryDequeue(out s))
                    list.Add(s);
                else
                    Thread.Sleep(5);
            }
            drv.StopDriverThread();
            return list;
        }

        private static double SD(IEnumerable<double> values)
        {
            var v = values.ToList();
            double mean = v.Average();
            return Math.Sqrt(v.Sum(x => (x - mean) * (x - mean)) / v.Count);
        }
    }
}
