/*
 * Turns incoming sensor frames into plotted channel values and applies a zero-phase band-pass
 * filter. DataHandlerA takes one frame. For three named bridges the frame holds up to eight
 * channel readings, four for slot A and then four for slot B. The method optionally median-filters
 * them in Time View and subtracts null offsets, either averaged automatically or typed in. It then
 * sends the raw values over UDP, plots them, appends a row to the raw-data file, and feeds the
 * rolling queues and per-channel minima. For any other bridge the frame is read as byte pairs
 * forming four 16-bit values. UpdateBGNullOffset and channel_checkBox move control updates onto
 * the UI thread, and saverawdata_slotnames builds the file header. UpdateIIRCoeff, b_a_coeffgen,
 * filtfilt and filter share the IIRCoeffA, IIRCoeffB and IIRInitialState fields, and
 * UpdateIIRCoeff must fill them before filtering.
 */
using System;
using Telritix.ASICBridge;
using System.IO.Ports;
using ZedGraph;
using System.ComponentModel.Composition;
using System.Threading;
using System.Linq;
using System.Windows.Forms;

namespace Telritix.Views
{
    public partial class GestureXYIViewClass : TemplateViewClass, IViewsInterface
    {
        /// <summary>
        /// Returns false only when the ratio step throws. Every other frame returns true, including
        /// paused frames and frames whose length differs from samplesize; those frames still feed
        /// the null-offset lists.
        /// </summary>
        protected override bool DataHandlerA(double[] data)
        {
            byte[] bytes = null;
            bool collectrawdata = false;

            // Packs every value, untouched by filtering or null offsets, into 4 bytes in the
            // platform's byte order for the UDP packet; 8 values give 32 bytes.
            bytes = new byte[data.Length * 4];
            for (int i = 0; i < data.Length; i++)
            {
                // The UInt32 cast drops any fraction, so 1234.9 is sent as 1234.
                Array.Copy(BitConverter.GetBytes((UInt32)(data[i])), 0, bytes, i * 4, 4);

            }

            // These offsets hold a value only on the one frame where the automatic average
            // completes.
            double nullt1 = 0, nullt2 = 0, nullr1 = 0, nullr2 = 0, nullt1_B = 0, nullt2_B = 0, nullr1_B = 0, nullr2_B = 0;
            UInt16 X1 = 0, X2 = 0, Y1 = 0, Y2 = 0;
            // Only these three bridge names take the channel-value path. Any other answer sends
            // the frame to the byte-pair path below.
            if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.IsDeviceConnected), "UART Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.IsDeviceConnected), "BT SPP Bridge") || object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.IsDeviceConnected), "USB-UART Bridge"))
            {
                if ((cbX1X2Y1Y2.Checked) && (data != null)) // if checkbox is checked only then data will be plotted
                {
                    // A slot-mode change since the last frame pauses this thread for 500 ms and
                    // records the new modes. It then rebuilds the group boxes and checkboxes and
                    // sets savedata_initial, so the next saved row is preceded by a fresh header.
                    if ((prevSlotmodeA_selectedindex != SlotModeDriver.slotmodeA_selectedindex) || (prevSlotmodeB_selectedindex != SlotModeDriver.slotmodeB_selectedindex))
                    {
                        Thread.Sleep(500);
                        prevSlotmodeA_selectedindex = SlotModeDriver.slotmodeA_selectedindex;
                        prevSlotmodeB_selectedindex = SlotModeDriver.slotmodeB_selectedindex;
                        Manage_Groupbox();
                        channel_checkBox();
                        savedata_initial = true;
                        cmb_ChannelSelect.SelectedIndex = 0;
                    }
                    double ch1_slotA = 0;
                    double ch2_slotA = 0;
                    double ch3_slotA = 0;
                    double ch4_slotA = 0;
                    double ch1_slotB = 0;
                    double ch2_slotB = 0;
                    double ch3_slotB = 0;
                    double ch4_slotB = 0;
                    // The median filter runs only on the Time View tab. Other tabs, or an
                    // unchecked filter box, take the raw mapping below.
                    if (string.Equals(m_CurrentTabName, "Time View"))
                    {
                        if (cbMedFil.Checked)
                        {
                            double[] ptr = new double[8];
                            int i = 0;
                            collectrawdata = false;
                            // Each frame value goes to its own window, DataWindow[i]. Afterwards i
                            // equals data.Length, and the countdown below uses it.
                            foreach (var d1 in data)
                            {
                                int d = (int)d1;
                                DataWindow[i++].Add(d);
                            }
                            // Once window 0 holds MEDIAN_FILTER_RANK samples, each window's median
                            // is taken and its oldest sample dropped, so the windows slide. With a
                            // rank of 5, frames 1 to 4 pass the newest sample through and frame 5
                            // onward give the median of the last five.
                            if (DataWindow[0].Count == MEDIAN_FILTER_RANK)
                            {
                                // Counting i down from data.Length-1 filters only the windows that
                                // received a value this frame. Entries of ptr past that stay 0.
                                while (--i >= 0)
                                {
                                    ptr[i] = (medianFilt(DataWindow[i]));
                                    DataWindow[i].RemoveAt(0);
                                }
                                ch1_slotA = ptr[0];
                                ch2_slotA = ptr[1];
                                ch3_slotA = ptr[2];
                                ch4_slotA = ptr[3];
                                ch1_slotB = ptr[4];
                                ch2_slotB = ptr[5];
                                ch3_slotB = ptr[6];
                                ch4_slotB = ptr[7];
                            }
                            else if (DataWindow[0].Count < MEDIAN_FILTER_RANK)
                            {
                                ch1_slotA = DataWindow[0][DataWindow[0].Count - 1];
                                ch2_slotA = DataWindow[1][DataWindow[1].Count - 1];
                                ch3_slotA = DataWindow[2][DataWindow[2].Count - 1];
                                ch4_slotA = DataWindow[3][DataWindow[3].Count - 1];
                                ch1_slotB = DataWindow[4][DataWindow[4].Count - 1];
                                ch2_slotB = DataWindow[5][DataWindow[5].Count - 1];
                                ch3_slotB = DataWindow[6][DataWindow[6].Count - 1];
                                ch4_slotB = DataWindow[7][DataWindow[7].Count - 1];
                            }
                            else
                            {
                                MedFilBuffClear();
                            }
                        }
                        else
                            collectrawdata = true;
                    }
                    else
                        collectrawdata = true;

                    // Maps the frame by its length. Channels the frame does not cover stay 0, and
                    // a length of 7 or above 8 leaves all of them 0. The 4-, 2- and 1-value cases
                    // truncate to whole numbers.
                    if (collectrawdata == true)
                    {
                        if (data.Length == 8)
                        {
                            ch1_slotA = data[0];
                            ch2_slotA = data[1];
                            ch3_slotA = data[2];
                            ch4_slotA = data[3];
                            ch1_slotB = data[4];
                            ch2_slotB = data[5];
                            ch3_slotB = data[6];
                            ch4_slotB = data[7];
                        }
                        else if (data.Length == 6)
                        {
                            ch1_slotA = data[0];
                            ch2_slotA = data[1];
                            ch3_slotA = data[2];
                            ch4_slotA = data[3];
                            ch1_slotB = data[4];
                            ch2_slotB = data[5];
                        }
                        else if (data.Length == 5)
                        {
                            ch1_slotA = data[0];
                            ch2_slotA = data[1];
                            ch3_slotA = data[2];
                            ch4_slotA = data[3];
                            ch1_slotB = data[4];
                        }
                        else if (data.Length == 4)
                        {
                            ch1_slotA = (int)data[0];
                            ch2_slotA = (int)data[1];
                            ch3_slotA = (int)data[2];
                            ch4_slotA = (int)data[3];
                        }
                        else if (data.Length == 3)
                        {
                            ch1_slotA = data[0];
                            ch2_slotA = data[1];
                            ch3_slotA = data[2];
                        }
                        else if (data.Length == 2)
                        {
                            ch1_slotA = (int)data[0];
                            ch2_slotA = (int)data[1];

                        }
                        else if (data.Length == 1)
                        {
                            ch1_slotA = (int)data[0];
                        }

                    }
                    // Null offset subtracted from the raw data
                    if (TimeviewdataNull)
                    {
                        // In automatic mode the first SAMPLE_AVERAGE frames pass through without
                        // subtraction while their values are collected. On the frame that
                        // completes the set, the averages become the offsets. With SAMPLE_AVERAGE
                        // 4 and ch1 readings 100, 102, 98 and 104, the offset is 101 and that
                        // frame's ch1 becomes 3.
                        if ((!ManualNullOffset) && (!NullOffsetCalculated))
                        {
                            if (listX1_A.Count < SAMPLE_AVERAGE)
                            {
                                listX1_A.Add(ch1_slotA); listX2_A.Add(ch2_slotA); listY1_A.Add(ch3_slotA); listY2_A.Add(ch4_slotA);
                                listX1_B.Add(ch1_slotB); listX2_B.Add(ch2_slotB); listY1_B.Add(ch3_slotB); listY2_B.Add(ch4_slotB);
                            }
                            if (listX1_A.Count == SAMPLE_AVERAGE)
                            {
                                // Only the first offset keeps its fraction; the other seven are
                                // truncated, so 101.75 becomes 101.
                                nullt1 = listX1_A.Average();
                                nullt2 = (int)listX2_A.Average();
                                nullr1 = (int)listY1_A.Average();
                                nullr2 = (int)listY2_A.Average();
                                nullt1_B = (int)listX1_B.Average();
                                nullt2_B = (int)listX2_B.Average();
                                nullr1_B = (int)listY1_B.Average();
                                nullr2_B = (int)listY2_B.Average();
                                ch1_slotA = ch1_slotA - nullt1;
                                ch2_slotA = ch2_slotA - nullt2;
                                ch3_slotA = ch3_slotA - nullr1;
                                ch4_slotA = ch4_slotA - nullr2;
                                ch1_slotB = ch1_slotB - nullt1_B;
                                ch2_slotB = ch2_slotB - nullt2_B;
                                ch3_slotB = ch3_slotB - nullr1_B;
                                ch4_slotB = ch4_slotB - nullr2_B;
                                // Pushing the averages into the numeric boxes is what carries them
                                // forward. After NullOffsetCalculated is set, the else branch
                                // subtracts the box values on every later frame.
                                UpdateBGNullOffset(nullt1, nullt2, nullr1, nullr2, nullt1_B, nullt2_B, nullr1_B, nullr2_B);
                                // The eight lists are emptied so that clearing
                                // NullOffsetCalculated later starts a fresh average.
                                NullOffsetCalculated = true;
                                listX1_A.Clear();
                                listX2_A.Clear();
                                listY1_A.Clear();
                                listY2_A.Clear();
                                listX1_B.Clear();
                                listX2_B.Clear();
                                listY1_B.Clear();
                                listY2_B.Clear();
                            }
                        }
                        else
                        {
                            // Manual mode, or the frames after an automatic average, subtracts the
                            // boxes' values truncated to integers.
                            ch1_slotA = ch1_slotA - (int)num_SlotACh1.Value;
                            ch2_slotA = ch2_slotA - (int)num_SlotACh2.Value;
                            ch3_slotA = ch3_slotA - (int)num_SlotACh3.Value;
                            ch4_slotA = ch4_slotA - (int)num_SlotACh4.Value;
                            ch1_slotB = ch1_slotB - (int)num_SlotBCh1.Value;
                            ch2_slotB = ch2_slotB - (int)num_SlotBCh2.Value;
                            ch3_slotB = ch3_slotB - (int)num_SlotBCh3.Value;
                            ch4_slotB = ch4_slotB - (int)num_SlotBCh4.Value;
                        }

                    } 
                    // Each ratio is a normalized difference of two channels. For ch1 = 30 and ch2
                    // = 50 it is (50-30)/(30+50) = 0.25. Both slots are used only for 8-value
                    // frames.
                    try
                    {
                        if (data.Length == 8)
                        {
                            double fXY1 = ((ch2_slotA - ch1_slotA) / (ch1_slotA + ch2_slotA));
                            double fXY2 = ((ch2_slotB - ch1_slotB) / (ch1_slotB + ch2_slotB));
                            double fRY1 = ((ch3_slotA - ch4_slotA) / (ch3_slotA + ch4_slotA));
                            double fRY2 = ((ch3_slotB - ch4_slotB) / (ch3_slotB + ch4_slotB));
                        }
                        else
                        {
                            double fXY1 = ((ch2_slotA - ch1_slotA) / (ch1_slotA + ch2_slotA));
                            double fRY1 = ((ch3_slotA - ch4_slotA) / (ch3_slotA + ch4_slotA));
                        }
                    }
                    catch (Exception e)
                    {
                        Generic.ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, e.Message, false);
                        return false;
                    }
                    // UDP gets the packed frame whenever the box is checked or indeterminate and
                    // the frame has the expected length. This happens before the pause check, so
                    // packets are sent while the plot is paused.
                    if ((UDPTransferEnabled.CheckState != CheckState.Unchecked) && (samplesize == data.Length))
                    {
                        //Send raw data to UDP

                        m_udp.SendPacketThroughUDP(bytes);
                    }
                    // Update Graphview components
                    if (m_Pause == false)
                    {
                        // updating only when the selected mode sample count is received
                        if (data.Length != samplesize)
                            return true;
                        // Frames of up to 4 values plot slot A only; longer frames plot both
                        // slots.
                        if (data.Length <= 4)
                        {
                            UpdateGraphViewX1X2Y1Y2(ch1_slotA, ch2_slotA, ch3_slotA, ch4_slotA);
                        }
                        else if (data.Length > 4)
                        {
                            UpdateGraphViewX1X2Y1Y2_X3X4Y3Y4(ch1_slotA, ch2_slotA, ch3_slotA, ch4_slotA, ch1_slotB, ch2_slotB, ch3_slotB, ch4_slotB);
                        }

                        // collectRawData is a field set elsewhere, separate from the local
                        // collectrawdata used above.
                        if ((cbSaveRawData.Checked) && (collectRawData == true))
                        {
                            try
                            {
                                string rawdata = "";
                                // The header is written once per recording start or slot-mode
                                // change, then savedata_initial is cleared.
                                if (savedata_initial)
                                {
                                    saverawdata_slotnames(ref rawdata);
                                    rawdata += Environment.NewLine;
                                    SaveRawDataBuffer.WriteLine(rawdata);
                                    SaveRawDataBuffer.Flush();
                                    rawdata = "";
                                    savedata_initial = false;
                                }
                                // SAVE_SAMPLECOUNT numbers each saved row and is written as the
                                // last data column. A samplesize of 7, or any size not listed,
                                // leaves the row holding only the timestamp.
                                SAVE_SAMPLECOUNT = SAVE_SAMPLECOUNT + 1;
                                switch (samplesize)
                                {
                                    case 1:
                                        // {0,5} right-aligns each field to a width of 5, and the
                                        // fields are joined by tabs.
                                        rawdata = string.Format("{0,5}\t{1,5}",
                                        ch1_slotA.ToString(), SAVE_SAMPLECOUNT);
                                        break;
                                    case 2:
                                        rawdata = string.Format("{0,5}\t{1,5}\t{2,5}",
                                        ch1_slotA.ToString(), ch2_slotA.ToString(), SAVE_SAMPLECOUNT);
                                        break;
                                    case 3:
                                        rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}",
                                        ch1_slotA.ToString(), ch2_slotA.ToString(), ch3_slotA.ToString(), SAVE_SAMPLECOUNT);
                                        break;
                                    case 4:
                                        rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}",
                                        ch1_slotA.ToString(), ch2_slotA.ToString(), ch3_slotA.ToString(), ch4_slotA.ToString(), SAVE_SAMPLECOUNT);
                                        break;
                                    case 5:
                                        rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}",
                                        ch1_slotA.ToString(), ch2_slotA.ToString(), ch3_slotA.ToString(), ch4_slotA.ToString(), ch1_slotB.ToString(), SAVE_SAMPLECOUNT);
                                        break;
                                    case 6:
                                        rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}",
                                        ch1_slotA.ToString(), ch2_slotA.ToString(), ch3_slotA.ToString(), ch4_slotA.ToString(), ch1_slotB.ToString(), ch2_slotB.ToString(), SAVE_SAMPLECOUNT);
                                        break;
                                    case 8:
                                        rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}\t{5,5}\t{6,5}\t{7,5}\t{8,5}",
                                        ch1_slotA.ToString(), ch2_slotA.ToString(), ch3_slotA.ToString(), ch4_slotA.ToString(), ch1_slotB.ToString(), ch2_slotB.ToString(), ch3_slotB.ToString(), ch4_slotB.ToString(), SAVE_SAMPLECOUNT);
                                        break;
                                }
                                // The two tabs are literal characters, followed by a 24-hour time
                                // with an AM/PM designator.
                                rawdata = rawdata + (DateTime.Now.ToString("\t\tHH:mm:ss tt"));


                                try
                                {
                                    // A pending comment is attached, wrapped in asterisks, to
                                    // exactly one row and then cleared.
                                    if (SaveRawComment != "")
                                    {
                                        rawdata = rawdata + "\t***" + SaveRawComment + "***";
                                        SaveRawComment = "";
                                    }
                                    SaveRawDataBuffer.WriteLine(rawdata);
                                    SaveRawDataBuffer.Flush();
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine("Raw data file saving exception = " + e);
                                }

                            }

                            catch (Exception e)
                            {
                                Console.WriteLine("Exception in saverawdata = " + e);
                            }
                        }
                    }
                    // wind is the queue length for the SNR statistics. Each queue is trimmed to
                    // wind before the new value is added, so it holds at most wind+1 entries: 101
                    // when wind is 100.
                    int wind;
                    wind = m_opt.sdSnrSamplesCount;

                    // Frames of fewer than 4 values track minima and queues for slot A channels 1
                    // to 3 only, as many as the frame carries. minRaw is a running minimum that
                    // this method only ever lowers.
                    if (data.Length < 4)
                    {
                        if (data.Length == 1)
                        {
                            if (minRaw[0] > ch1_slotA)
                            {
                                minRaw[0] = ch1_slotA;
                            }
                            while (cqX1.Count > wind)
                            {
                                cqX1.TryDequeue(out double temp);
                            }
                            cqX1.Enqueue(ch1_slotA);

                        }
                        else if (data.Length == 2)
                        {
                            if (minRaw[0] > ch1_slotA)
                            {
                                minRaw[0] = ch1_slotA;
                            }
                            if (minRaw[1] > ch2_slotA)
                            {
                                minRaw[1] = ch2_slotA;
                            }
                            while (cqX1.Count > wind)
                            {
                                cqX1.TryDequeue(out double temp);
                            }
                            while (cqX2.Count > wind)
                            {
                                cqX2.TryDequeue(out double temp);
                            }

                            cqX1.Enqueue(ch1_slotA);
                            cqX2.Enqueue(ch2_slotA);

                        }
                        else
                        {
                            if (minRaw[0] > ch1_slotA)
                            {
                                minRaw[0] = ch1_slotA;
                            }
                            if (minRaw[1] > ch2_slotA)
                            {
                                minRaw[1] = ch2_slotA;
                            }
                            if (minRaw[2] > ch3_slotA)
                            {
                                minRaw[2] = ch3_slotA;
                            }
                            while (cqX1.Count > wind)
                            {
                                cqX1.TryDequeue(out double temp);
                            }
                            while (cqX2.Count > wind)
                            {
                                cqX2.TryDequeue(out double temp);
                            }
                            while (cqY1.Count > wind)
                            {
                                cqY1.TryDequeue(out double temp);
                            }

                            cqX1.Enqueue(ch1_slotA);
                            cqX2.Enqueue(ch2_slotA);
                            cqY1.Enqueue(ch3_slotA);

                        }
                    }
                    else if (data.Length >= 4)
                    {
                        if (minRaw[0] > ch1_slotA)
                        {
                            minRaw[0] = ch1_slotA;
                        }
                        if (minRaw[1] > ch2_slotA)
                        {
                            minRaw[1] = ch2_slotA;
                        }
                        if (minRaw[2] > ch3_slotA)
                        {
                            minRaw[2] = ch3_slotA;
                        }
                        if (minRaw[3] > ch4_slotA)
                        {
                            minRaw[3] = ch4_slotA;
                        }
                        while (cqSumA.Count > wind)
                        {
                            cqSumA.TryDequeue(out double temp);
                        }
                        while (cqX1.Count > wind)
                        {
                            cqX1.TryDequeue(out double temp);
                        }
                        while (cqX2.Count > wind)
                        {
                            cqX2.TryDequeue(out double temp);
                        }
                        while (cqY1.Count > wind)
                        {
                            cqY1.TryDequeue(out double temp);
                        }
                        while (cqY2.Count > wind)
                        {
                            cqY2.TryDequeue(out double temp);
                        }
                        cqX1.Enqueue(ch1_slotA);
                        cqX2.Enqueue(ch2_slotA);
                        cqY1.Enqueue(ch3_slotA);
                        cqY2.Enqueue(ch4_slotA);

                        if (minRaw[4] > ch1_slotB)
                        {
                            minRaw[4] = ch1_slotB;
                        }
                        if (minRaw[5] > ch2_slotB)
                        {
                            minRaw[5] = ch2_slotB;
                        }
                        if (minRaw[6] > ch3_slotB)
                        {
                            minRaw[6] = ch3_slotB;
                        }
                        if (minRaw[7] > ch4_slotB)
                        {
                            minRaw[7] = ch4_slotB;
                        }
                        while (cqSumB.Count > wind)
                        {
                            cqSumB.TryDequeue(out double temp);
                        }
                        while (cqX3.Count > wind)
                        {
                            cqX3.TryDequeue(out double temp);
                        }
                        while (cqX4.Count > wind)
                        {
                            cqX4.TryDequeue(out double temp);
                        }
                        while (cqY3.Count > wind)
                        {
                            cqY3.TryDequeue(out double temp);
                        }
                        while (cqY4.Count > wind)
                        {
                            cqY4.TryDequeue(out double temp);
                        }
                        cqX3.Enqueue(ch1_slotB);
                        cqX4.Enqueue(ch2_slotB);
                        cqY3.Enqueue(ch3_slotB);
                        cqY4.Enqueue(ch4_slotB);

                        // cqSumA holds the sum of whichever slot is in a 4CH mode. In a 5-value
                        // frame with slot B in 4CH, data[0] is a single slot A value and
                        // data[1..4] are the four B channels. In a 6-value frame the four sit at
                        // data[2..5]. When neither mode contains "4CH", a 5- or 6-value frame adds
                        // nothing.
                        if (data.Length == 4)
                            cqSumA.Enqueue(ch1_slotA + ch2_slotA + ch3_slotA + ch4_slotA);

                        if (data.Length == 5)
                            if (current_modeB.Contains("4CH"))
                                cqSumA.Enqueue(ch2_slotA + ch3_slotA + ch4_slotA + ch1_slotB);
                            else if (current_modeA.Contains("4CH"))
                                cqSumA.Enqueue(ch1_slotA + ch2_slotA + ch3_slotA + ch4_slotA);

                        if (data.Length == 6)
                            if (current_modeB.Contains("4CH"))
                                cqSumA.Enqueue(ch3_slotA + ch4_slotA + ch1_slotB + ch2_slotB);
                            else if (current_modeA.Contains("4CH"))
                                cqSumA.Enqueue(ch1_slotA + ch2_slotA + ch3_slotA + ch4_slotA);


                        if (data.Length == 8)
                            cqSumA.Enqueue(ch1_slotA + ch2_slotA + ch3_slotA + ch4_slotA);

                        // cqSumB always receives the four slot B fields, with 0 for any the frame
                        // did not fill.
                        cqSumB.Enqueue(ch1_slotB + ch2_slotB + ch3_slotB + ch4_slotB);
                    }
                }
                // The channel-value path ends here with true, whether or not anything was plotted.
                return true;
            }
            else
            {

                // On this path the elements are bytes, high byte first. data[0] = 0x12 and data[1]
                // = 0x34 give X1 = 0x1234 = 4660. At least eight elements are needed.
                if ((cbX1X2Y1Y2.Checked) && (data != null)) // if checkbox is checked only then data will be plotted
                {
                    X1 = 0; X2 = 0; Y1 = 0; Y2 = 0;
                    X1 = (UInt16)(((uint)data[0] << 8) + data[1]);
                    X2 = (UInt16)(((uint)data[2] << 8) + data[3]);
                    Y1 = (UInt16)(((uint)data[4] << 8) + data[5]);
                    Y2 = (UInt16)(((uint)data[6] << 8) + data[7]);

                    try
                    {
                        // X1 + X2 is integer addition, and dividing a double by it gives a double
                        // ratio.
                        double fXY1 = (((double)X2 - (double)X1) / (X1 + X2));
                        double fRY1 = (((double)Y1 - (double)Y2) / (Y1 + Y2));
                    }
                    catch (Exception e)
                    {
                        Generic.ExceptionPrint.PrintException(GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, e.Message, false);
                        return false;
                    }
                    // Update Graphview components
                    if (m_Pause == false)
                    {
                        // This path plots and saves only on Time View. It does no median
                        // filtering, null offsets, UDP transfer or queue updates.
                        if (string.Equals(m_CurrentTabName, "Time View"))
                        {
                            UpdateGraphViewX1X2Y1Y2(X1, X2, Y1, Y2);

                            if ((cbSaveRawData.Checked) && (collectRawData == true))
                            {
                                try
                                {
                                    //Saving Raw Data to the file										
                                    string rawdata = "";
                                    // A row is formed only for 8-element frames; for any other
                                    // length an empty line is written.
                                    if (data.Length == 8)
                                    {
                                        rawdata = string.Format("{0}\t{1}\t{2}\t{3}\t{4}",
                                        X1.ToString(), X2.ToString(), Y1.ToString(), Y2.ToString(), DateTime.Now.ToString("HH:mm:ss tt"));
                                    }

                                    SaveRawDataBuffer.WriteLine(rawdata);
                                    SaveRawDataBuffer.Flush();
                                }
                                catch (Exception e)
                                {
                                    Console.WriteLine("Raw data file saving exception = " + e);
                                }
                            }

                        }

                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Builds the file header: columns for slot A's mode, a tab, then slot B's columns ending
        /// with the Sample and Timestamp labels. An unmatched slot A mode leaves rawdata as passed
        /// in. An unmatched slot B mode adds no Sample or Timestamp label.
        /// </summary>
        public void saverawdata_slotnames(ref string rawdata)
        {
            switch (m2muarttransferclass.current_modeA)
            {
                case "ADPDDrv_SLOT_OFF":
                    rawdata = "";
                    break;

                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    rawdata = string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}", " CH1_A", " CH2_A", " CH3_A", " CH4_A");

                    break;

                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    rawdata = string.Format("{0,5}", " SUM_SLOTA");

                    break;

                case "ADPDDrv_DIM1_16":
                case "ADPDDrv_DIM1_32":
                    rawdata = string.Format("{0,5}", " DI_A");

                    break;

                case "ADPDDrv_DIM2_16":
                case "ADPDDrv_DIM2_32":
                    rawdata = string.Format("{0,5}\t{1,5}", " DI_SAMP_A", " DI_BG_A");

                    break;
            }
            // The separator is added only when slot A contributed columns, so an OFF slot A does
            // not leave a leading tab.
            if (rawdata != "")
                rawdata = rawdata + "\t";
            switch (m2muarttransferclass.current_modeB)
            {
                case "ADPDDrv_SLOT_OFF":
                    rawdata = rawdata + " Sample\t\tTimestamp";
                    break;

                case "ADPDDrv_4CH_16":
                case "ADPDDrv_4CH_32":
                    rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}\t{3,5}\t{4,5}", " CH1_B", " CH2_B", " CH3_B", " CH4_B", " Sample\t\tTimestamp");

                    break;

                case "ADPDDrv_SUM_16":
                case "ADPDDrv_SUM_32":
                    rawdata = rawdata + string.Format("{0,5}\t{1,5}", " SUM_SLOTB", " Sample\t\tTimestamp");

                    break;

                case "ADPDDrv_DIM1_16":
                case "ADPDDrv_DIM1_32":
                    // This label has a space before Timestamp that the other modes do not have.
                    rawdata = rawdata + string.Format("{0,5}\t{1,5}", " DI_B", " Sample\t\t Timestamp");

                    break;

                case "ADPDDrv_DIM2_16":
                case "ADPDDrv_DIM2_32":
                    rawdata = rawdata + string.Format("{0,5}\t{1,5}\t{2,5}", " DI_SAMP_B", " DI_BG_B", " Sample\t\tTimestamp");

                    break;


            }
        }

        /// <summary>
        /// Runs on the streaming thread. If any box needs it, the method re-enters itself on the UI
        /// thread through Invoke and blocks until the boxes are set. Each value must lie within its
        /// box's Minimum and Maximum, or the Value setter throws.
        /// </summary>
        private void UpdateBGNullOffset(double dataX1, double dataX2, double dataY1, double dataY2, double dataX3, double dataX4, double dataY3, double dataY4)
        {
            if ((num_SlotACh1.InvokeRequired) || (num_SlotACh2.InvokeRequired) || (num_SlotACh3.InvokeRequired) || (num_SlotACh4.InvokeRequired) || (num_SlotBCh1.InvokeRequired) || (num_SlotBCh2.InvokeRequired) || (num_SlotBCh3.InvokeRequired) || (num_SlotBCh4.InvokeRequired))
            {
                UpdateBGNullOffset_Callback d = new UpdateBGNullOffset_Callback(UpdateBGNullOffset);
                this.Invoke(d, new object[] { dataX1, dataX2, dataY1, dataY2, dataX3, dataX4, dataY3, dataY4 });
            }
            else
            {
                // When the current mode names Slot B, the two sets of four are swapped: the slot B
                // averages go into the slot A boxes and the slot A averages into the slot B boxes.
                if (uarttransferclass.current_mode.Contains("Slot B"))
                {
                    num_SlotACh1.Value = Convert.ToDecimal(dataX3);
                    num_SlotACh2.Value = Convert.ToDecimal(dataX4);
                    num_SlotACh3.Value = Convert.ToDecimal(dataY3);
                    num_SlotACh4.Value = Convert.ToDecimal(dataY4);
                    num_SlotBCh1.Value = Convert.ToDecimal(dataX1);
                    num_SlotBCh2.Value = Convert.ToDecimal(dataX2);
                    num_SlotBCh3.Value = Convert.ToDecimal(dataY1);
                    num_SlotBCh4.Value = Convert.ToDecimal(dataY2);
                }
                else
                {
                    num_SlotACh1.Value = Convert.ToDecimal(dataX1);
                    num_SlotACh2.Value = Convert.ToDecimal(dataX2);
                    num_SlotACh3.Value = Convert.ToDecimal(dataY1);
                    num_SlotACh4.Value = Convert.ToDecimal(dataY2);
                    num_SlotBCh1.Value = Convert.ToDecimal(dataX3);
                    num_SlotBCh2.Value = Convert.ToDecimal(dataX4);
                    num_SlotBCh3.Value = Convert.ToDecimal(dataY3);
                    num_SlotBCh4.Value = Convert.ToDecimal(dataY4);
                }
            }
        }

        /// <summary>
        /// Copies the first 8 bytes into locals when DriverModeB is 7 and the first 16 otherwise,
        /// so data must be at least that long. It always returns true.
        /// </summary>
        protected override bool DataHandlerB(byte[] data)
        {
            if (DriverModeB == 7)
            {
                byte x0 = data[0];
                byte x1 = data[1];
                byte x2 = data[2];
                byte x3 = data[3];
                byte x4 = data[4];
                byte x5 = data[5];
                byte x6 = data[6];
                byte x7 = data[7];
            }
            else
            {
                byte x0 = data[0];
                byte x1 = data[1];
                byte x2 = data[2];
                byte x3 = data[3];
                byte x4 = data[4];
                byte x5 = data[5];
                byte x6 = data[6];
                byte x7 = data[7];
                byte x8 = data[8];
                byte x9 = data[9];
                byte x10 = data[10];
                byte x11 = data[11];
                byte x12 = data[12];
                byte x13 = data[13];
                byte x14 = data[14];
                byte x15 = data[15];
            }

            return true;
        }

        /// <summary>
        /// Marshals onto the UI thread through gb_SlotA. It then turns on every per-channel raw,
        /// fr, Avg and SD checkbox for both slots and turns off all sum-related ones. DataHandlerA
        /// calls it after a slot-mode change.
        /// </summary>
        public void channel_checkBox()
        {
            if (gb_SlotA.InvokeRequired)
            {
                channel_checkBox_Callback c = new channel_checkBox_Callback(channel_checkBox);
                this.Invoke(c, new object[] { });
            }
            else
            {
                cb_ch1slotA.Checked = true;
                cb_ch2slotA.Checked = true;
                cb_ch3slotA.Checked = true;
                cb_ch4slotA.Checked = true;
                cb_ch1slotB.Checked = true;
                cb_ch2slotB.Checked = true;
                cb_ch3slotB.Checked = true;
                cb_ch4slotB.Checked = true;

                cb_fr1slotA.Checked = true;
                cb_fr2slotA.Checked = true;
                cb_fr3slotA.Checked = true;
                cb_fr4slotA.Checked = true;
                cb_fr1_slotB.Checked = true;
                cb_fr2slotB.Checked = true;
                cb_fr3slotB.Checked = true;
                cb_fr4slotB.Checked = true;

                cb_AvgA1.Checked = true;
                cb_AvgA2.Checked = true;
                cb_AvgA3.Checked = true;
                cb_AvgA4.Checked = true;
                cb_AvgB1.Checked = true;
                cb_AvgB2.Checked = true;
                cb_AvgB3.Checked = true;
                cb_AvgB4.Checked = true;

                cb_SDA1.Checked = true;
                cb_SDA2.Checked = true;
                cb_SDA3.Checked = true;
                cb_SDA4.Checked = true;
                cb_SDB1.Checked = true;
                cb_SDB2.Checked = true;
                cb_SDB3.Checked = true;
                cb_SDB4.Checked = true;

                cb_sumslotA.Checked = false;
                cb_sumslotB.Checked = false;
                cb_AvgSumA.Checked = false;
                cb_AvgSumB.Checked = false;
                cb_SDsum_A.Checked = false;
                cb_SDsum_B.Checked = false;
            }

        }

        //GESTURE SENSE FILTER
        private void b_a_coeffgen(int n, double[] b, double[] a, ref double[] zi_data)
        {
            // Computes the starting filter state for 9-coefficient b and a. The rows, cols and
            // vals triplets build an 8x8 matrix A. It solves A·zi = B, where B[i] = b[i+1] -
            // a[i+1]·b[0]. The result is the state a constant input of 1 settles into, so scaling
            // it by a signal's first value starts the filter without a step. a[0] is taken as 1
            // here and in filter.
            int[] rows = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7, 0, 1, 2, 3, 4, 5, 6 };
            int[] cols = new int[] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 1, 2, 3, 4, 5, 6, 7 };
            double[] vals = new double[22];
            // Column 0 holds 1+a[1] at the top and a[2] to a[8] below it.
            vals[0] = 1 + a[1];
            for (int i = 2; i <= 8; i++)
            {
                vals[i - 1] = a[i];
            }

            // Entries 8 to 14 put 1 on the diagonal from (1,1) to (7,7). Entries 15 to 21 put -1
            // just above the diagonal, from (0,1) to (6,7).
            for (int i = 8; i <= 14; i++)
            {
                vals[i] = 1;
                vals[i + 7] = -1;
            }
            double[,] A = new double[8, 8];
            for (int i = 0; i < 22; i++)
            {
                A[rows[i], cols[i]] = vals[i];
            }

            double[,] B = new double[8, 1];

            for (int i = 1; i <= 8; i++)
            {
                B[i - 1, 0] = b[i] - a[i] * b[0];
            }

            // If A cannot be inverted, only the message is printed and zi_data keeps its previous
            // contents.
            try
            {
                double[,] inv_A = Accord.Math.Matrix.Inverse(A);
                double[,] zi = MatrixProduct(inv_A, B);

                for (int i = 0; i < 8; i++)
                {
                    zi_data[i] = zi[i, 0];
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Multiplies an 8x8 matrix by an 8x1 column and returns an 8x1 result. The sizes are fixed
        /// and not read from the arguments.
        /// </summary>
        private double[,] MatrixProduct(double[,] matrixA, double[,] matrixB)
        {
            int matACols = 8;
            int matBCols = 8;
            int matBRows = 8;
            int matCRows = 1;
            if (matBCols != matBRows)
            {
                Console.WriteLine("Matrix dimension error");
            }

            double[,] matrixC = new double[matACols, matCRows];

            for (int i = 0; i < matACols; i++)
            {
                for (int j = 0; j < matCRows; j++)
                {
                    for (int k = 0; k < matBCols; k++)
                    {
                        matrixC[i, j] += matrixA[i, k] * matrixB[k, j];
                    }
                }
            }
            return matrixC;
        }

        /// <summary>
        /// Fills the shared coefficients from NormFreq[0] and NormFreq[1] with order 4, which gives
        /// 9 coefficients. The numerator is scaled by Scalfac. IIRInitialState is then derived from
        /// the new coefficients, so those three fields always change together.
        /// </summary>
        public void UpdateIIRCoeff()
        {
            Scalfac = sf_bwbp(4, NormFreq[0], NormFreq[1]);
            int[] ccof = ccof_bwbp(4);
            IIRCoeffA = dcof_bwbp(4, NormFreq[0], NormFreq[1]);

            for (int i = 0; i < 9; i++)
            {
                IIRCoeffB[i] = ccof[i] * Scalfac;
            }
            b_a_coeffgen(4, IIRCoeffB, IIRCoeffA, ref IIRInitialState);

        }

        /// <summary>
        /// Runs the signal forward and backward through the filter, which cancels its phase shift.
        /// x_in needs at least 25 samples, because the padding reads x_in[24] and x_in[Length-25].
        /// y_out needs room for x_in.Length values.
        /// </summary>
        private void filtfilt(double[] x_in, double[] y_out)
        {
            int i;
            double a, b;
            double[] y_temp = new double[x_in.Length + 48];
            double[] b_local = new double[9];
            double[] a_local = new double[9];
            double[] zi_data = new double[8];

            // Coefficients are rebuilt only when either NormFreq entry differs from the values
            // used for the last rebuild.
            if ((PrevNormFreq[0] != NormFreq[0]) || (PrevNormFreq[1] != NormFreq[1]))
            {
                UpdateIIRCoeff();
                PrevNormFreq[0] = NormFreq[0];
                PrevNormFreq[1] = NormFreq[1];
            }

            double[] x = new double[x_in.Length + 48];
            double[] y = new double[x_in.Length + 48];

            // Pads 24 samples at each end by point reflection about the end value, so the padding
            // continues the signal's slope. With x_in[0] = 5 and x_in[1] = 7, y_temp[23] = 10 - 7
            // = 3.
            a = 2 * x_in[0]; //multiplication
            b = 2 * x_in[x_in.Length - 1];//multiplication

            for (i = 0; i < 24; i++)
            {
                y_temp[i] = a - x_in[24 - i];
            }

            Array.Copy(x_in, 0, y_temp, 24, x_in.Length);


            // The end padding mirrors about the last sample, giving a padded length of x_in.Length
            // + 48.
            for (i = 0; i < 24; i++)
            {
                y_temp[i + 24 + x_in.Length] = b - x_in[x_in.Length - 2 - i];
            }

            for (i = 0; i < 9; i++)
            {
                b_local[i] = IIRCoeffB[i];
                a_local[i] = IIRCoeffA[i];
            }

            // Scaling the settled state by the first padded value starts the filter as though the
            // input had always held that value.
            for (i = 0; i < 8; i++)
            {
                zi_data[i] = IIRInitialState[i] * y_temp[0];    //multiplication 
            }

            // The input is copied to x because filter writes its output into y_temp.
            Array.Copy(y_temp, x, x_in.Length + 48);

            filter(b_local, a_local, x, zi_data, y_temp);

            // Reversing the forward output lets the second pass run backward in time.
            flipud(y_temp);

            for (i = 0; i < 9; i++)
            {
                b_local[i] = IIRCoeffB[i];
                a_local[i] = IIRCoeffA[i];
            }

            // The second pass starts from the first value of the reversed forward output.
            for (i = 0; i < 8; i++)
            {
                zi_data[i] = IIRInitialState[i] * y_temp[0];    //multiplication 
            }

            Array.Copy(y_temp, y, x_in.Length + 48);

            filter(b_local, a_local, y, zi_data, y_temp);

            // Reversing again restores time order. Because the signal went through the filter
            // twice, its gain is squared.
            flipud(y_temp);

            // Drops the 24 padding samples at each end and returns only the original span.
            Array.Copy(y_temp, 24, y_out, 0, x_in.Length);
        }

        /// <summary>
        /// Filters x into y, using yy[1..8] as the delay state and yy[0] as the current output.
        /// y.Length sets the sample count, so x must be at least as long. a[0] is not divided out.
        /// </summary>
        private void filter(double[] b, double[] a, double[] x, double[] zi, double[] y)
        {
            int j;
            double[] yy = new double[9];
            double ak = a[0];
            Array.Copy(zi, 0, yy, 1, 8); // copy(0.0), zi to yk

            for (int k = 0; k < y.Length; k++)
            {
                // Shifts the state down one place, which makes the previous yy[1] the base of this
                // output.
                for (j = 0; j < 8; j++)
                {
                    yy[j] = yy[j + 1];
                }
                yy[8] = 0.0;

                for (j = 0; j < 9; j++)
                {
                    // Adds the input times each numerator coefficient, which completes yy[0] as
                    // this step's output.
                    yy[j] += x[k] * b[j];  //multiplication 
                }

                for (j = 0; j < 8; j++)
                {
                    // Feeds the output back through a[1..8] into the state for later samples.
                    yy[j + 1] -= yy[0] * a[j + 1];  //multiplication 
                }

                y[k] = yy[0];
            }
        }


        /// <summary>
        /// Reverses the array in place. For odd lengths the middle element stays where it is.
        /// </summary>
        private void flipud(double[] x)
        {
            int i;
            double temp;
            for (i = 0; i < x.Length / 2; i++)
            {
                temp = x[i];
                x[i] = x[(x.Length - 1) - i];
                x[(x.Length - 1) - i] = temp;
            }
        }

        /// <summary>
        /// p holds n complex values as interleaved real and imaginary parts. The result a holds, in
        /// the same layout, the sums of all products of 1, 2, … n of those values. These are the
        /// coefficients after the leading 1 of the product of (x + p_k). For real p = (2, 3), a =
        /// [5,0,6,0], since (x+2)(x+3) = x² + 5x + 6.
        /// </summary>
        private double[] binomial_mult(int n, double[] p)
        {
            int k, i;
            double[] a = new double[2 * n];

            for (k = 0; k < n; k++)
            {
                // Counting i downward reads a[i-1] before that entry is updated for the current
                // factor.
                for (i = k; i > 0; i--)
                {
                    // This is a complex multiply-add: a real part p_re·a_re - p_im·a_im and an
                    // imaginary part p_re·a_im + p_im·a_re.
                    a[2 * i] += p[2 * k] * a[2 * (i - 1)] - p[2 * k + 1] * a[2 * (i - 1) + 1];    //multiplication 
                    a[2 * i + 1] += p[2 * k] * a[2 * (i - 1) + 1] + p[2 * k + 1] * a[2 * (i - 1)];    //multiplication 
                }
                // The first coefficient gathers the plain sum of all the values.
                a[0] += p[2 * k];
                a[1] += p[2 * k + 1];
            }
            return a;
        }
    }
}
