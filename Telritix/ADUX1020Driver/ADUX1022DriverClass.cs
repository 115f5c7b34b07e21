/*
 * Singleton driver that starts and stops sample streaming on whichever bridge is active, and hands
 * out samples that the bridge classes have queued. Driver_ModeSelection dispatches on chip version
 * to ADUX1022_ModeSelection. That method sends the start command and raises ISREnabled and both
 * bridges' Uart_ISREnabled flags; StopDriverThread lowers them and sends the stop command. The
 * read methods return false until streaming is enabled and enough data is queued, so callers poll
 * them. checkASICRevision reads the chip ID and caches a revision for getASICVersion.
 */
using System.Windows.Forms;
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;

using Telritix.Generic;
using Telritix.NetworkTransferClass;
using Telritix.Register;
using Telritix.ASICBridge;

namespace Telritix.ADUX1020Driver
{
    public class ADUX1022DriverClass
    {
        public bool is_playclicked = false;
        #region Constants
        private int[] LED_Current_Val = new int[] { 25, 40, 55, 70, 85, 100, 115, 130, 145, 160, 175, 190, 205, 220, 235, 250 };
        private const ushort ADUX1022_CHIP_ID = 22;
        public double SAMP_FREQUENCY;
        #endregion
        public enum TIMESLOT
        {
            TS_A,
            TS_B
        }
        /// <summary>
        /// Index n maps to 2 to the power n, for n from 0 to 7.
        /// </summary>
        private readonly int[] decimationRate = { 1, 2, 4, 8, 16, 32, 64, 128 };
        private OptionsWindowClass m_opt = OptionsWindowClass.Instance;
        public bool TSB_EXTENDED_REG_READ_ENABLED = true;
        private int m_ThreadKillTimeoutMS = 600;

        #region Enum declarations
        public LED_PERCENT m_led1percent, m_led2percent, m_led3percent;
        public enum ASICREVISION
        {
            UNKNOWN,
            R0
        }
        public enum GESTURECHIPVERSION
        {
            UNKNOWN,
            /// <summary>
            /// The member's value equals ADUX1022_CHIP_ID (22), so casting the integer 22 to this
            /// enum yields ADUX1022.
            /// </summary>
            ADUX1022 = ADUX1022_CHIP_ID
        }
        public enum LED_PERCENT
        {
            NONE,
            FOURTY,
            HUNDRED
        }
        private enum OpModes
        {
            MODE_OFF,
            MODE_IDLE,
            MODE_GO
        }
        private enum OpModesAB
        {
            MODE_DISABLED,
            MODE_SAMPLE,
            MODE_PROXIMITY,
            MODE_GESTURE
        }
        public enum AppOpModes
        {
            MODE_OFF,  // no data.
            MODE_IDLE, // low power config
            MODE_PROXIMITY1_I_ONLY, // proximity outputs curr ch1+ch2
            MODE_PROXIMITY1_XYI, // proximity outputs curr,x,y
            MODE_GESTURE_GI, // gesture mode using just curr and gest curr
            MODE_GESTURE_GIDIDT, // gesture mode using curr, gest curr, emph1 curr and emph1-pre curr
            MODE_SAMPLE_XYI,// outputs proxcurr,x,y (to FIFO only - no streaming)
            MODE_SAMPLE_X1X2Y1Y2,// outputs device x1,x2,y1,y2
            MODE_SAMPLE_X1X2Y1Y2_REGISTER_READ,// outputs device x1,x2,y1,y2 & Dark Dag,Ambient ,Prox,LED Registers using Read back
            Proximity,
            GraphHRM,
            GraphHRM_MultiSlotView
        };

        private enum DataOutMode
        {
            OUTPUT_NO_DATA_TOFIFO_ONLY_INREGISTERS,
            OUTPUT_PROXIMITY_I_ONLY,			/// outputs i in Buffer[i++]
            OUTPUT_GESTURE_GI,			/// outputs now in Buffer[i++], gest in Buffer[j++]
            OUTPUT_PROXIMITY_XYI,		/// outputs x,y,i in buffer[0],[1] in buffer[2]
            OUTPUT_SAMPLE_X1X2Y1Y2,		/// outputs x1 in Buffer[i++], x2 in Buffer[k--], y1 in later and y2 in later+1 set. 
                                        /// Buffer[0] is reserved to indicate full range. Needed if there is a linearity problem at full scale.
            OUTPUT_GESTURE_GIDIDT		/// outputs now in Buffer[i++], gest in Buffer[j++], emph1 - premph1 in buffer[k++] and implied emph1-premph2 in buffer[l++]
        }
        #endregion
        #region Public delegate/event declarations
        public delegate void CallHighLevViewUpdate(string regname);
        public CallHighLevViewUpdate HighLevViewUpdate = null;
        #endregion

        /// <summary>
        /// Private, so the only instance is m_instance, built during type initialization and
        /// reached through Instance.
        /// </summary>
        private ADUX1022DriverClass()
        {

        }

        #region Public Properties
        /// <summary>
        /// Reads and replaces the same delegate as the public HighLevViewUpdate field, so assigning
        /// through either one overwrites the other.
        /// </summary>
        public CallHighLevViewUpdate HighLevUpdateDelValue
        {
            get { return HighLevViewUpdate; }
            set { HighLevViewUpdate = value; }
        }

        /// <summary>
        /// The flag is read through GetALSSeparateWindow and written through SetALSSeparateWindow,
        /// two separate properties over this one field.
        /// </summary>
        bool isALSSeparateWindow = false;
        public bool GetALSSeparateWindow
        {
            get { return isALSSeparateWindow; }
        }

        public bool SetALSSeparateWindow
        {
            set { isALSSeparateWindow = value; }
        }

        bool isCurrentTabALS = false;
        public bool GetCurrentTabALS
        {
            get { return isCurrentTabALS; }
        }
        public bool SetCurrentTabALS
        {
            set { isCurrentTabALS = value; }
        }

        double PreDIThreshold = 0;

        public double GetPreDIThreshold
        {
            get { return PreDIThreshold; }
        }

        double CurrDIThreshold = 0;

        public double GetCurrDIThreshold
        {
            get { return CurrDIThreshold; }
        }

        double SD_X1 = 0;

        public double GetSD_X1
        {
            get { return SD_X1; }
        }

        double SD_X2 = 0;

        public double GetSD_X2
        {
            get { return SD_X2; }
        }

        double SD_Y1 = 0;

        public double GetSD_Y1
        {
            get { return SD_Y1; }
        }

        double SD_Y2 = 0;

        public double GetSD_Y2
        {
            get { return SD_Y2; }
        }

        double SD_I = 0;

        public double GetSD_I
        {
            get { return SD_I; }
        }

        double SD_DI = 0;

        public double GetSD_DI
        {
            get { return SD_DI; }
        }

        int Avg_I = 0;

        public int GetAvg_I
        {
            get { return Avg_I; }
        }

        int Avg_X1 = 0;

        public int GetAvg_X1
        {
            get { return Avg_X1; }
        }

        int Avg_X2 = 0;

        public int GetAvg_X2
        {
            get { return Avg_X2; }
        }
        int Avg_Y1 = 0;

        public int GetAvg_Y1
        {
            get { return Avg_Y1; }
        }

        int Avg_Y2 = 0;

        public int GetAvg_Y2
        {
            get { return Avg_Y2; }
        }

        #region Singleton Implementation
        // A private, static class variable to hold the unique instance of the class.
        private static readonly ADUX1022DriverClass m_instance = new ADUX1022DriverClass();

        // Accessor method to retrieve the above instance.
        public static ADUX1022DriverClass Instance { get { return m_instance; } }
        #endregion
        #endregion
        #region Public members

        #region Variables
        /// <summary>
        /// Static, so the streaming state is shared process-wide. While it is false, both read
        /// methods return false without dequeuing anything.
        /// </summary>
        public static bool ISREnabled = false;
        private bool ISRThreadExited = false;

        private ASICREVISION currentASICVersion = ASICREVISION.UNKNOWN;

        public GESTURECHIPVERSION GestureChipVersion = GESTURECHIPVERSION.ADUX1022;

        public int CH1_OFFSET_A = 0;    // to be added to device A CH 1
        public int CH2_OFFSET_A = 0;    // to be added to device A CH 2
        public int CH3_OFFSET_A = 0;    // to be added to device A CH 3
        public int CH4_OFFSET_A = 0;    // to be added to device A CH 4

        public int CH1_OFFSET_B = 0;    // to be added to device B CH 1
        public int CH2_OFFSET_B = 0;    // to be added to device B CH 2
        public int CH3_OFFSET_B = 0;    // to be added to device B CH 3
        public int CH4_OFFSET_B = 0;    // to be added to device B CH 4

        public int slotmodeA_selectedindex = 0;
        public int slotmodeB_selectedindex = 0;

        private AppOpModes DriverModeA = AppOpModes.MODE_OFF;
        private AppOpModes DriverModeB = AppOpModes.MODE_OFF;
        private AppOpModes DriverModeAB = AppOpModes.MODE_OFF;

        private byte ADUX1022InterruptStatus;

        //Thread Handle
        private Thread ISRThread = null;

        //Thread Communication Variables
        public ConcurrentQueue<uint> DriverDataQueue_1 = null;
        /// <summary>
        /// In AB mode ReadDriverDataQueueA reads this queue's Count, so it must be assigned before
        /// that call; it is only counted, never dequeued, there.
        /// </summary>
        public ConcurrentQueue<uint> DriverDataQueue_2 = null;
        /// <summary>
        /// These fields hold element counts from the most recent read. Queue 1's field holds
        /// DriverDataQueue_1 alone in ReadDriverDataQueueA, but the summed A+B bridge queue counts
        /// in ReadDriverDataQueue.
        /// </summary>
        private int ItemsInQueue_1 = 0;
        private int ItemsInQueue_2 = 0;

        public int chipid = 0;
        #endregion

        #region Class Objects
        private UARTTransferClass uartTransClassInst = UARTTransferClass.Instance;
        private M2M_UARTTransferClass m2m_uartTransClassInst = M2M_UARTTransferClass.Instance;

        Register.RegisterClass m_rc = Register.RegisterClass.Instance;

        #endregion Public define


        #region Public Methods
        #region ADUX1022
        /// <summary>
        /// Mode selection
        /// </summary>
        /// <returns></returns>
        private bool ADUX1022_ModeSelection()
        {
            bool ret = false;
            try
            {
                // Only an exact "UART Bridge" answer from the active bridge selects the UART
                // class; every other bridge gets the M2M UART class.
                if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.None), "UART Bridge"))
                {
                    ret = uartTransClassInst.SendCommand(UARTTransferClass.UARTCommands.UART_START);
                }
                else
                {
                    ret = m2m_uartTransClassInst.SendCommand(M2M_UARTTransferClass.UARTCommands.UART_START);
                }
                // A failed start returns before any enable flag is raised, so the read methods
                // keep refusing data.
                if (!ret)
                {
                    return false;
                }

                // Both bridge instances are enabled, whichever one received the start command.
                ISREnabled = true;

                uartTransClassInst.Uart_ISREnabled = true;
                m2m_uartTransClassInst.Uart_ISREnabled = true;
            }
            catch (Exception ex)
            {
                // StopDriverThread only acts while ISREnabled is set, so it rolls back the start
                // only if the flag had already been raised.
                ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                StopDriverThread();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stops Driver Thread
        /// </summary>
        public void StopDriverThread()
        {
            // Only the first call after a start clears the flags and sends the stop command; later
            // calls do nothing.
            if (ISREnabled)
            {
                // Flags drop before the stop command is sent, so reads stop even if sending it
                // throws.
                ISREnabled = false;
                uartTransClassInst.Uart_ISREnabled = false;
                m2m_uartTransClassInst.Uart_ISREnabled = false;
                try
                {

                    ISRThread = null;
                    if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.None), "UART Bridge"))
                    {
                        uartTransClassInst.SendCommand(UARTTransferClass.UARTCommands.UART_STOP);
                    }
                    else
                    {
                        m2m_uartTransClassInst.SendCommand(M2M_UARTTransferClass.UARTCommands.UART_STOP);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Mode selection - App level
        /// </summary>
        /// <returns></returns>
        public bool Driver_ModeSelection()
        {
            bool status = true;
            // Any other version, such as UNKNOWN, starts nothing and returns true.
            switch (GestureChipVersion)
            {
                case GESTURECHIPVERSION.ADUX1022:
                    status = ADUX1022_ModeSelection();
                    break;
            }
            return status;
        }

        /// <summary>
        /// Dequeues exactly size samples from DriverDataQueue_1 into outdatabuff[0..size-1],
        /// widening each uint to double. It returns false and leaves the buffer untouched if
        /// streaming is off, the queue is null, or fewer than size items are queued. In AB mode it
        /// also waits until DriverDataQueue_2 holds size items, but takes nothing from it. For
        /// example, size 4 with 6 queued fills four slots and leaves 2 queued.
        /// </summary>
        public bool ReadDriverDataQueueA(ref double[] outdatabuff, int size)
        {
            uint data = 0;

            if (DriverDataQueue_1 == null || !ISREnabled)
            {
                return false;
            }

            ItemsInQueue_1 = DriverDataQueue_1.Count;
            if (ItemsInQueue_1 < size)
            {
                return false;
            }

            if (m2m_uartTransClassInst.is_ABmode)
            {
                ItemsInQueue_2 = DriverDataQueue_2.Count;
                if (ItemsInQueue_2 < size)
                {
                    return false;
                }
            }

            for (int i = 0; i < size; i++)
            {
                try
                {
                    // When TryDequeue finds nothing, it sets data to 0. A buffer shorter than size
                    // throws here; the exception is logged and the loop goes on.
                    DriverDataQueue_1.TryDequeue(out data);
                    outdatabuff[i] = data;
                }
                catch (Exception ex)
                {
                    ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Takes at most one array from each M2M slot queue and lays them side by side: A's array
        /// in outdatabuff[0..sizeA-1] and B's in [sizeA..sizeA+sizeB-1]. The entry test compares
        /// the summed number of queued arrays with sizeA + sizeB, so sizeA 4 and sizeB 4 need eight
        /// arrays queued across both queues.
        /// </summary>
        public bool ReadDriverDataQueue(ref double[] outdatabuff, int sizeA, int sizeB)
        {
            if (m2m_uartTransClassInst.ADPD_Queue_A == null || !ISREnabled
                || m2m_uartTransClassInst.ADPD_Queue_B == null)
            {
                return false;
            }

            ItemsInQueue_1 = m2m_uartTransClassInst.ADPD_Queue_A.Count + m2m_uartTransClassInst.ADPD_Queue_B.Count;
            if (ItemsInQueue_1 < sizeA + sizeB)
            {
                return false;
            }
            double[] dataA = null;
            double[] dataB = null;

            bool is_available = false;
            // In AB mode, arrays are taken only when both queues are non-empty, which keeps A and
            // B paired. Otherwise each enabled slot is read on its own.
            if (m2m_uartTransClassInst.is_ABmode)
            {
                if (m2m_uartTransClassInst.ADPD_Queue_A.Count != 0 &&
                    m2m_uartTransClassInst.ADPD_Queue_B.Count != 0)
                {
                    is_available = true;
                }
            }
            else
            {
                is_available = true;
            }

            // A slot whose mode string is "ADPDDrv_SLOT_OFF" is never dequeued, so its part of
            // outdatabuff keeps its old contents.
            if (m2m_uartTransClassInst.current_modeA != "ADPDDrv_SLOT_OFF")
            {
                if (is_available)
                {
                    try
                    {
                        if (m2m_uartTransClassInst.ADPD_Queue_A.Count != 0)
                        {
                            m2m_uartTransClassInst.ADPD_Queue_A.TryDequeue(out dataA);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                    }
                }
            }

            if (m2m_uartTransClassInst.current_modeB != "ADPDDrv_SLOT_OFF")
            {
                if (is_available)
                {
                    try
                    {
                        if (m2m_uartTransClassInst.ADPD_Queue_B.Count != 0)
                        {
                            m2m_uartTransClassInst.ADPD_Queue_B.TryDequeue(out dataB);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionPrint.PrintException(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                    }
                }
            }

            try
            {
                // Array.Copy throws if an array is shorter than its size or the buffer is shorter
                // than sizeA + sizeB; that exception is only written to the console.
                if (dataA != null)
                    Array.Copy(dataA, outdatabuff, sizeA);
                if (dataB != null)
                    Array.Copy(dataB, 0, outdatabuff, sizeA, sizeB);
                // Nulling outdatabuff through ref is how the caller learns no array was taken,
                // since the method still returns true.
                if ((dataA == null) && (dataB == null))
                    outdatabuff = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception = " + ex.ToString());
            }

            return true;
        }

        /// <summary>
        /// Reads the register at address 0x08 over I2C and keeps the raw value in the public chipid
        /// field. Any nonzero value becomes R0, and zero becomes UNKNOWN.
        /// </summary>
        public ASICREVISION checkASICRevision()
        {
            currentASICVersion = ASICREVISION.UNKNOWN;
            chipid = m_rc.I2CRawGetRegisterValue(0x08);
            if (chipid != 0)
            {
                currentASICVersion = ASICREVISION.R0;
            }
            else
            {
                currentASICVersion = ASICREVISION.UNKNOWN;
            }
            return currentASICVersion;
        }

        /// <summary>
        /// Returns the result cached by the last checkASICRevision call, or UNKNOWN if it has never
        /// run.
        /// </summary>
        public ASICREVISION getASICVersion()
        {
            return currentASICVersion;
        }

        #endregion Public methods
        #endregion
    }
}
