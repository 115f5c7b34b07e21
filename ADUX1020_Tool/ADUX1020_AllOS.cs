/*
 * Connects the main form's controls to the sensor's registers and keeps the two in step. Pressing
 * Apply reads the frequency register back, decides whether the frequency box should take the
 * device value or keep the user's entry, and then calls UpdateDeviceRegisters. That method
 * compares each control with a cached field, writes only the settings that differ, and updates the
 * cache so the next pass skips them. Slot-mode changes are passed to the serial transfer objects
 * and the graph view, and chosen rows of the register binding list are refreshed. A derived form
 * listens for Windows device-change messages and disconnects when the connected bridge's USB
 * device is gone.
 */
using Telritix.ASICBridge;
using Telritix.Generic;
using Telritix.Register;
using Telritix.Views;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;


namespace ADUX1020_Tool
{
	public partial class MainWindows : Form
	{

		#region application_methods

        /// <summary>
        /// Shows the LED1 current in tb_final_led1 as coarse × trim × scale, with coefficients
        /// chosen by chipid. Example with chipid 8, coarse index 2, fine 10 and scale index 1:
        /// (50.3 + 39.6) × (0.74 + 0.22) × (0.1 + 0.9) = 89.9 × 0.96 × 1.0 = 86.304, shown as
        /// "86.3".
        /// </summary>
        private void led1_final_current_change()
        {
            int LedCoarsecurrent = cmb_ledcoarse1.SelectedIndex;
            int LedCurrent = trb_led1.Value;
            // Puts the raw fine-trim slider position in the tooltip, not the computed current.
            toolTip1.SetToolTip(trb_led1, LedCurrent.ToString());
            int LEDScalefactor = cmb_ledscalefactor1.SelectedIndex;
            // LEDTrimVal has no initializer, so each branch must assign it to satisfy definite
            // assignment.
            float LedPerCurrent = 0, LEDTrimVal,LEDScaleVal=0;
            // The tiers are tested from the highest down. Reordering them would send chipid 8 and
            // above into the chipid >= 5 branch, which has a different scale formula.
            if (chipid >= 8)
            {
                LedPerCurrent = 50.3f + 19.8f * LedCoarsecurrent;
                LEDTrimVal = 0.74f + 0.022f * LedCurrent;
                // Scale index 0 gives 0.1 on this tier and 0.4 on the lower tiers, while index 1
                // gives 1.0 on every tier.
                LEDScaleVal = 0.1f + 0.9f * LEDScalefactor;
            }
            else if(chipid>=5)
            {
                LedPerCurrent = 50.3f + 19.8f * LedCoarsecurrent;
                LEDTrimVal = 0.74f + 0.022f * LedCurrent;
                LEDScaleVal = 0.4f + 0.6f * LEDScalefactor;
            }
            else
            {
                // Example for the lowest tier with coarse 0, fine 0 and scale 1: 28 × 0.71 × 1.0 =
                // 19.88, shown as "19.9".
                LedPerCurrent = 28f + 15.46f * LedCoarsecurrent;
                LEDTrimVal = 0.71f + 0.024f * LedCurrent;
                LEDScaleVal = 0.4f + 0.6f * LEDScalefactor;
            }
            // "F1" rounds to one decimal place using the current culture's number format.
            tb_final_led1.Text = (LedPerCurrent * LEDTrimVal * LEDScaleVal).ToString("F1");
        }

        /// <summary>
        /// Mirrors led1_final_current_change for the LED2 controls. A coefficient change must be
        /// made in all three LED methods to keep them consistent.
        /// </summary>
        private void led2_final_current_change()
        {
            int LedCoarsecurrent = cmb_ledcoarse2.SelectedIndex;
            int LedCurrent = trb_led2.Value;
            toolTip1.SetToolTip(trb_led2, LedCurrent.ToString());
            int LEDScalefactor = cmb_ledscalefactor2.SelectedIndex;
            float LedPerCurrent = 0, LEDTrimVal, LEDScaleVal = 0;
            if (chipid >= 8)
            {
                LedPerCurrent = 50.3f + 19.8f * LedCoarsecurrent;
                LEDTrimVal = 0.74f + 0.022f * LedCurrent;
                LEDScaleVal = 0.1f + 0.9f * LEDScalefactor;
            }
            else if (chipid >= 5)
            {
                LedPerCurrent = 50.3f + 19.8f * LedCoarsecurrent;
                LEDTrimVal = 0.74f + 0.022f * LedCurrent;
                LEDScaleVal = 0.4f + 0.6f * LEDScalefactor;
            }
            else
            {
                LedPerCurrent = 28f + 15.46f * LedCoarsecurrent;
                LEDTrimVal = 0.71f + 0.024f * LedCurrent;
                LEDScaleVal = 0.4f + 0.6f * LEDScalefactor;
            }
            tb_final_led2.Text = (LedPerCurrent * LEDTrimVal * LEDScaleVal).ToString("F1");
        }

        /// <summary>
        /// Mirrors led1_final_current_change for the LED3 controls and tb_final_led3.
        /// </summary>
        private void led3_final_current_change()
        {
            int LedCoarsecurrent = cmb_ledcoarse3.SelectedIndex;
            int LedCurrent = trb_led3.Value;
            toolTip1.SetToolTip(trb_led3, LedCurrent.ToString());
            int LEDScalefactor = cmb_ledscalefactor3.SelectedIndex;
            float LedPerCurrent = 0, LEDTrimVal, LEDScaleVal = 0;
            if (chipid >= 8)
            {
                LedPerCurrent = 50.3f + 19.8f * LedCoarsecurrent;
                LEDTrimVal = 0.74f + 0.022f * LedCurrent;
                LEDScaleVal = 0.1f + 0.9f * LEDScalefactor;
            }
            else if (chipid >= 5)
            {
                LedPerCurrent = 50.3f + 19.8f * LedCoarsecurrent;
                LEDTrimVal = 0.74f + 0.022f * LedCurrent;
                LEDScaleVal = 0.4f + 0.6f * LEDScalefactor;
            }
            else
            {
                LedPerCurrent = 28f + 15.46f * LedCoarsecurrent;
                LEDTrimVal = 0.71f + 0.024f * LedCurrent;
                LEDScaleVal = 0.4f + 0.6f * LEDScalefactor;
            }
            tb_final_led3.Text = (LedPerCurrent * LEDTrimVal * LEDScaleVal).ToString("F1");
        }

        /// <summary>
        /// Only raises a flag. btn_apply_Click reads it so that a value the user edited is not
        /// replaced by the frequency read back from the device.
        /// </summary>
        private void num_sampfrequency_ValueChanged(object sender, EventArgs e)
        {
            sampfrequency_keypress = true;
        }

        /// <summary>
        /// Gives the driver the frequency divided by twice the decimation rate, using integer
        /// division. Example: 1000 with decimation 4 gives 1000 / 8 = 125, and with decimation 3
        /// gives 1000 / 6 = 166. The decimation text must parse as a non-zero integer.
        /// </summary>
        public void UpdateSamplingFrequency()
        {                
            // When the decimation combo has no text, the driver value is left unchanged.
            if (!(cmb_decrate.Text==""))
            {
                int Sampvalue = (int)num_sampfrequency.Value;
                int decrateval = System.Convert.ToInt32(cmb_decrate.Text);
                m_adux1022drv.SAMP_FREQUENCY = Sampvalue / (decrateval * 2);
            }
        }

        #endregion

		#region All_Events

        /// <summary>
        /// Starts a firmware flash only when FirmwareVersion is non-empty, which the method uses as
        /// the sign that a target has reported in. The image file is chosen from Platform. Any
        /// other platform leaves the name empty, so the missing-file message is shown.
        /// </summary>
        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (string.Compare(FirmwareVersion, "") != 0)
            {
                String sFileName = "";
                if (Platform == "M360")
                {
                    sFileName = AppDomain.CurrentDomain.BaseDirectory + "Firmware\\ADPD_M360.hex";
                }
                else if (Platform == "M4")
                {
                    sFileName = AppDomain.CurrentDomain.BaseDirectory + "Firmware\\ADPD_M4.dfu";
                }
                // Polls the transfer object that matches the active bridge before the file check.
                // Its result is not used here.
                if ((BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name)).Equals("UART Bridge"))
                {
                    uarttransferclass.UART_IsAlive_Thread();
                }
                else
                {
                    m2m_uarttransferclass.UART_IsAlive_Thread();
                }
                if (System.IO.File.Exists(sFileName))
                {
                    // Accepts either transfer object being alive, whichever bridge is active.
                    if (uarttransferclass.UART_IsAlive_Thread() || m2m_uarttransferclass.UART_IsAlive_Thread())
                    {
                        // Order matters here. The window is minimized, the target soft-reset, the
                        // bridge and the form disconnected, and only then is the flashing tool
                        // launched, so the port is free for it. Returning skips the error messages
                        // below.
                        WindowState = FormWindowState.Minimized;
                        if ((BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name)).Equals("UART Bridge"))
                            uarttransferclass.DoSoftReset();
                        else
                            m2m_uarttransferclass.DoSoftReset();
                        m_rc.DisconnectBridge();
                        Disconnect();
                        m_FUI.LaunchFlashingTool(Platform);
                        WindowState = FormWindowState.Normal;
                        return;
                    }
                }
                // Chooses the message by whether the image file was found. A found file means the
                // target did not answer.
                if (!System.IO.File.Exists(sFileName))
                    MessageBox.Show("No firmware update in latest update package");
                else
                    MessageBox.Show("Target is not connected with Wavetool\nPlease connect and proceed for firmware updation");
            }
            else
            {
                MessageBox.Show("Target is not connected with Wavetool\nPlease connect and proceed for firmware updation");
            }
           
        }

        /// <summary>
        /// Scans the grid for the first row whose first cell contains RegName as a substring, and
        /// refreshes the field view only if that row is selected. It stops at the first match
        /// whether or not the row is selected.
        /// </summary>
        private void SelectedFieldViewUpdate(String RegName)
        {
            for (int i = 0; i < dgRegisters.RowCount;i++ )
            {
                if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(RegName))
                {
                    if (dgRegisters.Rows[i].Selected)
                        m_rc.UpdateFieldView(RegName);
                    return;
                }
            }
        }

        /// <summary>
        /// Applies all edited settings to the device. The button stays disabled while this runs so
        /// the handler cannot re-enter.
        /// </summary>
        private void btn_apply_Click(object sender, EventArgs e)
        {
            btn_apply.Enabled = false;
            if ((BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name)).Equals("UART Bridge"))
            {
                // Marks an apply in progress on the active bridge's transfer object.
                // UpdateDeviceRegisters clears the flag on both objects when it finishes.
                uarttransferclass.is_applyclicked = true;
            }
            else
            {
                m2m_uarttransferclass.is_applyclicked = true;
            }
            Cursor.Current = Cursors.WaitCursor;
            // Stops streaming before the writes. Play_clicked is set back to true so the check at
            // the end of the handler restarts the stream.
            if (m2m_uarttransferclass.Play_clicked)
            {
                m2m_uarttransferclass.Stop_RawData();
                m2m_uarttransferclass.Play_clicked = true;
            }
            int freq = 0;
            int count = 0;
            int retval;            
            Console.WriteLine(DateTime.Now.Millisecond.ToString());
            // Polls the frequency register until it is non-zero. Reading stops after at most 11
            // attempts, about 110 ms of sleep. Slot A index 9 is the proximity mode, which uses
            // its own frequency register.
            do
            {
                if (count > 10)
                    break;
                if (cmb_slotmodeA.SelectedIndex == 9)
                    freq = m_rc.I2CGetRegisterValue("PROX_FREQ", false);
                else
                    freq = m_rc.I2CGetRegisterValue("SAMPLING_FREQ", false);
                Thread.Sleep(10);
                count++;
            } while (freq == 0);
            Console.WriteLine((DateTime.Now.Millisecond).ToString());
            try
            {
                // Converts the register value to a frequency: 32000 / (4 × freq), so freq 8 gives
                // 1000. If freq is still 0, the division throws and the catch block sets both
                // values to 1.
                retval = 32000 / (4 * freq);
               // When the value read back differs from the box, the box takes the device value
               // only after a proximity or slot-mode change, and then only if the user did not
               // type a value. Otherwise the user's entry is kept and written below.
               if (retval != num_sampfrequency.Value)
                {
                    if (Proximity_Mode)
                    {
                        if (sampfrequency_keypress)
                            sampfrequency_keypress = false;
                        else
                            num_sampfrequency.Value = retval;
                    }
                    else if (samplemode_change)
                    {                        
                        if (sampfrequency_keypress)
                            sampfrequency_keypress = false;
                        else
                            num_sampfrequency.Value = retval;                        
                        // The slot-mode-change flag is consumed once, so later applies keep the
                        // user's frequency.
                        samplemode_change = false;
                    }
                    else {
                        if (sampfrequency_keypress)
                            sampfrequency_keypress = false;
                    }
                }
                else
                {
                    num_sampfrequency.Value = retval;
                }   
		    }
            catch (Exception)
            {
                num_sampfrequency.Value = 1;
                // Setting the cached frequency to match the box means UpdateDeviceRegisters sees
                // no change and does not write a frequency.
                Samp_Frequency = 1;
            }
            // Writes the changed settings first, then refreshes the graph and gas sensor views so
            // they show the new configuration.
            UpdateDeviceRegisters();
            m_views.Update(m_graphview.m_viewName, null);
            m_views.Update("Gas Sensor View", null);
            if (m2m_uarttransferclass.Play_clicked)
            {
                m2m_uarttransferclass.play_rawdata();
            }
            // Clears the typed-value flag so the next apply starts from the device value.
            sampfrequency_keypress = false;
            // Reads OP_MODE and INT_MASK again with the second argument true after all writes.
            m_rc.I2CGetRegisterValue("OP_MODE", true);
            m_rc.I2CGetRegisterValue("INT_MASK", true);
            Cursor.Current = Cursors.Default;
            btn_apply.Enabled = true;
        }

        /// <summary>
        /// Pushes to the device only the settings whose control differs from its cached copy. Each
        /// helper it calls updates that cache, so repeated calls write nothing new. It runs on the
        /// UI thread because it reads control values.
        /// </summary>
        public void UpdateDeviceRegisters()
        {
            // Passes the current mode names before any writes, so code that runs during the writes
            // sees the new modes.
            m2m_uarttransferclass.current_modeA = cmb_slotmodeA.Text;
            m2m_uarttransferclass.current_modeB = cmb_slotmodeB.Text;
            if (Led_selectA != cmb_LedSelect_A.SelectedIndex)
                LEDselectA();

            if (Led_selectB != cmb_LedSelect_B.SelectedIndex)
                LEDselectB();


            // Updates the cache before writing the LED1 fine field of LED_TRIM, so that register's
            // view is refreshed with the new value.
            if (Track_Led1 != trb_led1.Value)
            {
                Track_Led1 = trb_led1.Value;                
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED1_FINE", Track_Led1, false);
                SelectedFieldViewUpdate("LED_TRIM");
            }


            if (Track_Led2 != trb_led2.Value)
            {
                Track_Led2 = trb_led2.Value;                
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED2_FINE", Track_Led2, false);
                SelectedFieldViewUpdate("LED_TRIM");
            }
            if (Track_Led3 != trb_led3.Value)
            {
                Track_Led3 = trb_led3.Value;                
                m_rc.I2CSetRegisterFieldValue("LED_TRIM", "ILED3_FINE", Track_Led3, false);
                SelectedFieldViewUpdate("LED_TRIM");
            }
            if (Led_statusA != cmb_ledstatus_A.SelectedIndex)
                LEDStatusA();
            if (Led_statusB != cmb_ledstatus_B.SelectedIndex)
                LEDStatusB();
            if (Pulse_PeriodA != num_pulseA.Value)
                Write_PulsePeriod_A();
            if (Pulse_PeriodB != num_pulseB.Value)
                Write_PulsePeriod_B();
            if (Pulse_WidthA != numpulsewidth_A.Value || Pulse_OffsetA != num_pulseOffsetA.Value)
                write_pulsewidth_offset_A();
            if (Pulse_WidthB != num_PulsewidthB.Value || Pulse_OffsetB != num_pulseOffsetB.Value)
                write_pulsewidth_offset_B();
            if (AFE_FineOffsetA != (int)num_AFEfineOffsetA.Value || AFE_OffsetA != num_AFEoffsetA.Value || AFE_WidthA != numAFEwidth_A.Value)
                write_AFEcontrols_A();
            if (AFE_FineOffsetB != num_AFEfineOffsetB.Value || AFE_OffsetB != num_AFEoffsetB.Value || AFE_WidthB != num_AFEwidthB.Value)
                write_AFEcontrols_B();
            if ((Ledcurrent1_index != cmb_ledcoarse1.SelectedIndex) || (LedPercent1_index != cmb_ledscalefactor1.SelectedIndex))
                LEDCurrent1();
            if ((Ledcurrent2_index != cmb_ledcoarse2.SelectedIndex) || (LedPercent2_index != cmb_ledscalefactor2.SelectedIndex))
                LEDCurrent2();
            if ((Ledcurrent3_index != cmb_ledcoarse3.SelectedIndex) || (LedPercent3_index != cmb_ledscalefactor3.SelectedIndex))
                LEDCurrent3();
            if (TIA_selectedGain_A != cmb_TIAgain_A.SelectedIndex)
                TIAgainA();
            if (TIA_selectedGain_B != cmb_TIAgain_B.SelectedIndex)
                TIAgainB();
            // After a frequency write, the driver's per-decimation rate and the FFT axis and
            // cut-off are recomputed, because they depend on it.
            if (Samp_Frequency != num_sampfrequency.Value)
            {
                Write_Sampling_Frequency();
                UpdateSamplingFrequency();
                m_graphview.fftGraphAxisChange();
                m_graphview.Update_CutOffFreq();
            }
            // On a slot-mode change, the cached names are updated, the new modes are applied, and
            // the graph's per-slot statistics flags and median filter buffer are reset so readings
            // from the old mode are not mixed in.
            if((slotmode_selected_A != cmb_slotmodeA.Text) || (slotmode_selected_B != cmb_slotmodeB.Text))
            {
                slotmode_selected_A = cmb_slotmodeA.Text;
                slotmode_selected_B = cmb_slotmodeB.Text;
                m2m_uarttransferclass.current_modeA = slotmode_selected_A;
                m2m_uarttransferclass.current_modeB = slotmode_selected_B;
                SetSelected_slotmode(slotmode_selected_A, slotmode_selected_B);
                m_graphview.SlotgbUpdated = false;
                m_graphview.SlotfrUpdated = false;
                m_graphview.SlotA_SD_Mean_Updated = false;
                m_graphview.SlotB_SD_Mean_Updated = false;
                m_graphview.MedFilBuffClear();
            }
            // A decimation or averaging change also rescales the frequency and graph. Because this
            // runs after the frequency block, the final driver value uses both new settings.
            if ((dec_rate != cmb_decrate.SelectedIndex)||is_interavgUpdated)
            {
                Write_DecRate();
                UpdateSamplingFrequency();
                m_graphview.fftGraphAxisChange();
                m_graphview.Update_CutOffFreq();
                is_interavgUpdated = false;
            }
            // Ends the apply started by btn_apply_Click. The flag is cleared on both transfer
            // objects whichever bridge is active.
            m2m_uarttransferclass.is_applyclicked = false;
            uarttransferclass.is_applyclicked = false;
        }

        private delegate bool DisconnectCallback();

        private delegate void UpdateDeviceRegisters1Callback();

        /// <summary>
        /// Does the same compare-and-write pass from any thread, marshalling itself to the UI
        /// thread when needed. Unlike UpdateDeviceRegisters, it writes frequency and decimation
        /// first, skips slot modes and fine LED trims, recomputes the final LED current text, and
        /// does not rescale the graph.
        /// </summary>
        private void UpdateDeviceRegisters1()
        {
            if (this.cmb_decrate.InvokeRequired)
            {
                UpdateDeviceRegisters1Callback d = new UpdateDeviceRegisters1Callback(UpdateDeviceRegisters1);
                // Invoke blocks the caller until the re-entered call finishes on the UI thread.
                this.Invoke(d, new object[] { });
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                if (Samp_Frequency != num_sampfrequency.Value)
                {
                    Write_Sampling_Frequency();
                }
                if (dec_rate != cmb_decrate.SelectedIndex)
                {
                    Write_DecRate();
                }
                if (Led_selectA != cmb_LedSelect_A.SelectedIndex)
                    LEDselectA();
                if (Led_selectB != cmb_LedSelect_B.SelectedIndex)
                    LEDselectB();

                if (Led_statusA != cmb_ledstatus_A.SelectedIndex)
                    LEDStatusA();
                if (Led_statusB != cmb_ledstatus_B.SelectedIndex)
                    LEDStatusB();
                if (Pulse_PeriodA != num_pulseA.Value)
                    Write_PulsePeriod_A();
                if (Pulse_PeriodB != num_pulseB.Value)
                    Write_PulsePeriod_B();
                if (Pulse_WidthA != numpulsewidth_A.Value || Pulse_OffsetA != num_pulseOffsetA.Value)
                    write_pulsewidth_offset_A();
                if (Pulse_WidthB != num_PulsewidthB.Value || Pulse_OffsetB != num_pulseOffsetB.Value)
                    write_pulsewidth_offset_B();
                if (AFE_FineOffsetA != num_AFEfineOffsetA.Value || AFE_OffsetA != num_AFEoffsetA.Value || AFE_WidthA != numAFEwidth_A.Value)
                    write_AFEcontrols_A();
                if (AFE_FineOffsetB != num_AFEfineOffsetB.Value || AFE_OffsetB != num_AFEoffsetB.Value || AFE_WidthB != num_AFEwidthB.Value)
                    write_AFEcontrols_B();
                if (Ledcurrent1_index != cmb_ledcoarse1.SelectedIndex || LedPercent1_index != cmb_ledscalefactor1.SelectedIndex)
                {
                    LEDCurrent1();
                    // Recomputes the displayed current after the coarse or scale write, because
                    // the display uses the same indices.
                    led1_final_current_change();
                }
                if (Ledcurrent2_index != cmb_ledcoarse2.SelectedIndex || LedPercent2_index != cmb_ledscalefactor2.SelectedIndex)
                {
                    LEDCurrent2();
                    led2_final_current_change();
                }
                if (Ledcurrent3_index != cmb_ledcoarse3.SelectedIndex || LedPercent3_index != cmb_ledscalefactor3.SelectedIndex)
                {
                    LEDCurrent3();
                    led3_final_current_change();
                }
                if (TIA_selectedGain_A != cmb_TIAgain_A.SelectedIndex)
                    TIAgainA();
                if (TIA_selectedGain_B != cmb_TIAgain_B.SelectedIndex)
                    TIAgainB();
                Cursor.Current = Cursors.Default;
                uarttransferclass.is_applyclicked = false;
                m2m_uarttransferclass.is_applyclicked = false;
            }            
        }
        
        /// <summary>
        /// Read-modify-write of PULSE_OFFSET_A. The current value is read, the offset is merged
        /// into the bounds 0–7 and the width into 8–12, and the result is written back. The cache
        /// fields are updated whether or not the write happens.
        /// </summary>
        public void write_pulsewidth_offset_A()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A", false);
            Pulse_OffsetA = (int)num_pulseOffsetA.Value;
            Pulse_WidthA = (int)numpulsewidth_A.Value;
            value = (ushort)m_bvc.setBitValues(value, Pulse_OffsetA, 0, 7);
            value = (ushort)m_bvc.setBitValues(value, Pulse_WidthA, 8, 12);
            // The register is written only when the merged value is below MAX_VAL. Otherwise the
            // device keeps its old value.
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", value);
                SelectedFieldViewUpdate("PULSE_OFFSET_A");
            }
        }
        /// <summary>
        /// Same as write_pulsewidth_offset_A, for PULSE_OFFSET_B and the slot B controls.
        /// </summary>
        public void write_pulsewidth_offset_B()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B", false);
            Pulse_OffsetB = (int)num_pulseOffsetB.Value;
            Pulse_WidthB = (int)num_PulsewidthB.Value;
            value = (ushort)m_bvc.setBitValues(value, Pulse_OffsetB, 0, 7);
            value = (ushort)m_bvc.setBitValues(value, Pulse_WidthB, 8, 12);
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", value);
                SelectedFieldViewUpdate("PULSE_OFFSET_B");
            }
        }
        /// <summary>
        /// Read-modify-write of AFE_CTRL_A: the fine offset goes into bounds 0–4, the offset into
        /// 5–10 and the width into 11–15.
        /// </summary>
        public void write_AFEcontrols_A()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_A", false);
            AFE_FineOffsetA = (int)num_AFEfineOffsetA.Value;
            AFE_OffsetA = (int)num_AFEoffsetA.Value;
            AFE_WidthA = (int)numAFEwidth_A.Value;
            // The fine offset is entered in units and stored as steps of 31.25, truncated.
            // Example: 100 / 31.25 = 3.2, which gives step 3. The cache holds the control value,
            // not the step.
            value = (ushort)m_bvc.setBitValues(value, (int)(num_AFEfineOffsetA.Value / 31.25m), 0, 4);
            value = (ushort)m_bvc.setBitValues(value, AFE_OffsetA, 5, 10);
            value = (ushort)m_bvc.setBitValues(value, AFE_WidthA, 11, 15);
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_A", value);
                SelectedFieldViewUpdate("AFE_CTRL_A");
            }
        }
        /// <summary>
        /// Same as write_AFEcontrols_A, for AFE_CTRL_B and the slot B controls.
        /// </summary>
        public void write_AFEcontrols_B()
        {
            value = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_B", false);
            // This cache keeps the decimal control value as it is, while slot A's cache is cast to
            // int.
            AFE_FineOffsetB = num_AFEfineOffsetB.Value;
            AFE_OffsetB = (int)num_AFEoffsetB.Value;
            AFE_WidthB = (int)num_AFEwidthB.Value;
            value = (ushort)m_bvc.setBitValues(value, (int)(num_AFEfineOffsetB.Value / 31.25m), 0, 4);
            value = (ushort)m_bvc.setBitValues(value, AFE_OffsetB, 5, 10);
            value = (ushort)m_bvc.setBitValues(value, AFE_WidthB, 11, 15);
            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_CTRL_B", value);
                SelectedFieldViewUpdate("AFE_CTRL_B");
            }
        }
        #endregion

        #region application_events
        /// <summary>
        /// Starts a one-shot worker thread that hands UpdateDeviceRegisters to the UI thread and
        /// then exits. It returns true once the thread is started. On an exception it logs the
        /// error, clears m_workerThread and returns false.
        /// </summary>
        private bool Start()
        {
            Trace.TraceInformation(this.GetType().Name);

            try
            {
                m_threadDelegate = () =>
                {
                    // The controls it reads belong to the UI thread
                    this.Invoke(new MethodInvoker(UpdateDeviceRegisters));
                };
                m_workerThread = new Thread(m_threadDelegate);
                m_workerThread.Start();
                // The priority is set after Start, so it applies from that point on.
                m_workerThread.Priority = ThreadPriority.Lowest;
                return true;
            }
            catch (Exception e)
            {
                ExceptionPrint.PrintException(this.GetType().Name, MethodInfo.GetCurrentMethod().Name, e.Message, false);
            }
            m_workerThread = null;
            return false;
        }        
        /// <summary>
        /// While connected, loading or applying a configuration is blocked during playback. When
        /// not connected, the menu items keep their previous state.
        /// </summary>
        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_connected)
            {
                if (m_adux1022drv.is_playclicked)
                {
                    loadCfgToolStripMenuItem.Enabled = false;
                    applyConfigToolStripMenuItem.Enabled = false;
                }
                else
                {
                    loadCfgToolStripMenuItem.Enabled = true;
                    applyConfigToolStripMenuItem.Enabled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Repaints the whole grid on scroll.
        /// </summary>
        private void dgRegisters_Scroll(object sender, ScrollEventArgs e)
        {
            dgRegisters.Invalidate();
        }

        /// <summary>
        /// Accepts a single hex digit or Backspace; every other character is swallowed.
        /// (char)Keys.Back is character 8.
        /// </summary>
        private void tb_RegAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), @"\A\b[0-9a-fA-F]+\b\Z") || e.KeyChar.ToString().Contains((char)Keys.Back))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same hex-digit and Backspace filter as the register address box.
        /// </summary>
        private void tb_RegValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), @"\A\b[0-9a-fA-F]+\b\Z") || e.KeyChar.ToString().Contains((char)Keys.Back))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Loads the frequency box from the device whenever the slot-mode selection changes. Index
        /// 24 uses the proximity register. -1 means no selection and the box is left alone.
        /// Example: a register value of 4 gives 32000 / 16 = 2000. A value of 0 throws, and the
        /// catch block sets the box to 1.
        /// </summary>
        private void cmb_slotmode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int freq = 0;
            if (cmb_slotmode.SelectedIndex == 24)
                freq = m_rc.I2CGetRegisterValue("PROX_FREQ", false);
            else if (cmb_slotmode.SelectedIndex == -1)
                freq = -1;
            else
                freq = m_rc.I2CGetRegisterValue("SAMPLING_FREQ", false);
            if (freq != -1)
            {
                try
                {
                    int retval = 32000 / (4 * freq);
                    num_sampfrequency.Value = retval; 
                }
                catch (Exception)
                {
                    num_sampfrequency.Value = 1;
                     Samp_Frequency= 1;
                }
            }
        }

        /// <summary>
        /// Only the non-UART bridge's transfer object is given the slot modes. With the UART bridge
        /// this does nothing.
        /// </summary>
        private void Invoke_SlotModes(string modeA, string modeB)
        {
            if ((BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name)).Equals("UART Bridge"))
            {
                return;
            }
            else
            {
                m2m_uarttransferclass.SetSelected_SlotMode(modeA, modeB);
            }
        }

        /// <summary>
        /// The order is: store the modes, pass them to the transfer object, repaint, record the
        /// combo indices in the driver, re-read the mode registers, refresh the binding rows, and
        /// finally stop UDP raw data.
        /// </summary>
        private void SetSelected_slotmode(string modeA, string modeB)
        {
			current_modeA = modeA;
            current_modeB = modeB;
            Invoke_SlotModes(modeA, modeB);
            Refresh();
            m_adux1022drv.slotmodeA_selectedindex = cmb_slotmodeA.SelectedIndex;
            m_adux1022drv.slotmodeB_selectedindex = cmb_slotmodeB.SelectedIndex;
            refresh_Opmode();
            BindingListUpdate();
            m_udp.StopRawDataTransfer();
        }

        /// <summary>
        /// Re-reads the registers that a slot-mode change can alter, with the second argument true.
        /// </summary>
        private void refresh_Opmode()
        {           
            m_rc.I2CGetRegisterValue("CALIBRATE", true);
            m_rc.I2CGetRegisterValue("AFE_TRIM_A", true);
            m_rc.I2CGetRegisterValue("AFE_TRIM_B", true);           
            m_rc.I2CGetRegisterValue("OP_MODE_CFG", true);
            }

        /// <summary>
        /// Refreshes binding-list rows whose names contain one of several register names, and
        /// updates the matching high-level views. The name list must line up index by index with
        /// m_regBindingList. Matching is by substring in else-if order, so a row is handled by the
        /// first name it contains.
        /// </summary>
        public void BindingListUpdate()
        {
            List<string> reg_name = m_rc.m_regBindingList.GetRegNames();
            for (int row = 0; row < m_rc.m_regBindingList.Count; row++)
            {
                if (reg_name[row].Contains("INT_AVG_MODE"))
                {
                    // INT_AVG_MODE is refreshed only when bindinglistupdate is set, which happens
                    // when proximity mode is entered or left.
                    if (bindinglistupdate)
                    {
                          m_rc.DoBindingListRegisterRefresh(row);
                        UpdateHighLevelView("INT_AVG_MODE");
                    }                    
                }
			    else if (reg_name[row].Contains("PROX_FREQ"))
                {
					// Only one frequency row is refreshed: PROX_FREQ in proximity mode,
					// SAMPLING_FREQ otherwise.
					if (Proximity_Mode)
                    {
                        m_rc.DoBindingListRegisterRefresh(row);
                        UpdateHighLevelView("PROX_FREQ");
                    }                    
                }
                else if (reg_name[row].Contains("SAMPLING_FREQ"))
                {
                    if (!Proximity_Mode)
                    {
                        m_rc.DoBindingListRegisterRefresh(row);
                        UpdateHighLevelView("SAMPLING_FREQ");
                    }                    
                }
                else if (reg_name[row].Contains("LED3_DRV"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                    UpdateHighLevelView("LED3_DRV");
                }
                else if (reg_name[row].Contains("LED_TRIM"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                    UpdateHighLevelView("LED_TRIM");
                }
                else if (reg_name[row].Contains("PULSE_OFFSET_PROX_A"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                }
                else if (reg_name[row].Contains("PULSE_PERIOD_PROX_A"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                }
                else if (reg_name[row].Contains("LED_DISABLE"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                    UpdateHighLevelView("LED_DISABLE");
                }
                else if (reg_name[row].Contains("AFE_TRIM_A"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                    UpdateHighLevelView("AFE_TRIM_A");
                }
                else if (reg_name[row].Contains("AFE_TRIM_B"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                    UpdateHighLevelView("AFE_TRIM_B");
                }
                else if (reg_name[row].Contains("CALIBRATE"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                }
            }

            // OP_MODE_CFG is refreshed in a second pass, so it comes after every other row.
            for (int row = 0; row < this.m_rc.m_regBindingList.Count; row++)
            {
                if (reg_name[row].Contains("OP_MODE_CFG"))
                {
                    m_rc.DoBindingListRegisterRefresh(row);
                }
            }
            
        }


        /// <summary>
        /// Polls whichever transfer object is not streaming. A live UART answer returns early and
        /// skips the other poll.
        /// </summary>
        private void toolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!uarttransferclass.Play_clicked)
            {
                if (uarttransferclass.UART_IsAlive_Thread())
                    return;
            }
            if (!m2m_uarttransferclass.Play_clicked)
            {
                m2m_uarttransferclass.UART_IsAlive_Thread();
            }
        }



        /// <summary>
        /// Stores the highest selected row index. When nothing is selected, SelecReg is left
        /// unchanged.
        /// </summary>
        private void dgRegisters_SelectionChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgRegisters.RowCount; i++)
            {
                if (dgRegisters.Rows[i].Selected)
                {
                    m_rc.SelecReg = i;
                }
            }
            
        }

        /// <summary>
        /// The checkbox label follows the state, and the UDP service is started or shut down to
        /// match.
        /// </summary>
        private void cb_enableUDP_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_enableUDP.Checked)
            {
                cb_enableUDP.Text = "UDP (Enabled)";
                m_udp.Start();
            }
            else
            {
                cb_enableUDP.Text = "UDP (Disabled)";
                m_udp.Shutdown();
            }
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Slot A index 9 is the proximity mode. It forces slot B to index 0 and locks it. Leaving
        /// proximity unlocks slot B and sets samplemode_change, so the next Apply loads the device
        /// frequency into the box.
        /// </summary>
        private void cmb_slotmodeA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_slotmodeA.SelectedIndex == 9)
            {
                Proximity_Mode = true;
                bindinglistupdate = true;
                cmb_slotmodeB.SelectedIndex = 0;
                cmb_slotmodeB.Enabled = false;
            }
            else
            {
                // bindinglistupdate is true only on a change into or out of proximity mode, so
                // INT_AVG_MODE is refreshed only then.
                if (Proximity_Mode)
                {
                    bindinglistupdate = true;
                    cmb_slotmodeB.Enabled = true;
                    Proximity_Mode = false;
                    samplemode_change = true;
                }
                else
                {
                    bindinglistupdate = false;
                    Proximity_Mode = false;
                    cmb_slotmodeB.Enabled = true;
                }
            }            
        }     

    }

    /// <summary>
    /// Adds USB removal detection to the main form by overriding its window procedure.
    /// </summary>
    public class MainWindows_AllOS : MainWindows
    {
        #region status_strip

        /// <summary>
        /// Windows message sent when devices are added or removed.
        /// </summary>
        const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// WParam value meaning the device tree changed, without naming the device, so the code
        /// rescans below.
        /// </summary>
        const int DBT_DEVNODES_CHANGED = 0x0007;      
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // A disabled Connect item is used as the sign that a bridge is connected. Only then
            // are device changes checked.
            if (connectToolStripMenuItem.Enabled == false)
            {
                 if (m.Msg == WM_DEVICECHANGE && (long)m.WParam == DBT_DEVNODES_CHANGED)
                {
                    ManagementObjectCollection mbsList = null;
                    try
                    {
                        if (m_connectedBridgeName != null)
                        {
                            // For the bridge names listed here, a WMI query looks for PnP entities
                            // whose description starts with that bridge's prefix. No match means
                            // the device was unplugged, so the form disconnects. The message box
                            // is shown only if Disconnect returns true.
                            if (m_connectedBridgeName == "SDP ASIC Bridge" || m_connectedBridgeName == "SDP ASIC Bridge (Debug)")
                            {
                                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE Description LIKE 'Telritix%'"))
                                    mbsList = searcher.Get();
                                if (mbsList.Count == 0)
                                {
                                    if (Disconnect() == true)
                                    {
                                        MessageBox.Show("Device Communication failed.\nPlease Check the USB Connectivity and try again");
                                    }
                                }
                            }
                            else if (m_connectedBridgeName == "Aardvark ASIC Bridge")
                            {
                                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE Description LIKE 'Total%'"))
                                    mbsList = searcher.Get();
                                if (mbsList.Count == 0)
                                {
                                    if (Disconnect() == true)
                                    {
                                        MessageBox.Show("Device Communication failed.\nPlease Check the USB Connectivity and try again");
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                    finally
                    {
                        // The query result holds WMI objects, so it is disposed on every path.
                        if (mbsList != null)
                            mbsList.Dispose();
                    }
                }
            }
            return;
        }
        #endregion
    }
}
