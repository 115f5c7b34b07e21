/*
 * Turns register values into the settings shown on the form's high-level view. UpdateHighLevelView
 * takes a register name and finds that register's row in the dgRegisters grid by matching the name
 * column. It parses the row's value as hex when it contains "0x" and as decimal otherwise, then
 * cuts bit fields out of it to set combo boxes, numeric controls and form fields. For OP_MODE_CFG
 * and CALIBRATE it takes both register values from m_rc.I2CGetRegisterValue, works out the slot A
 * and B modes, and passes them to the transfer objects and the graph view. LED drive and trim
 * updates recompute the displayed LED currents from coarse, fine and scale fields according to the
 * chip id. The remaining handlers move focus off the pulse period controls and write the slot A
 * pulse period field back through m_rc.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Management;

using Telritix.Views;
using Telritix.ASICBridge;

namespace ADUX1020_Tool
{
    public partial class MainWindows : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each case scans the grid rows in order and matches with Contains, so a row whose name
        /// only includes regName also matches. Most cases return at the first match and so skip the
        /// LED current block at the end. The LED drive, LED_DISABLE and PROX_ON_TH1 cases keep
        /// scanning, so the last matching row wins. A register name with no case, such as LED_TRIM,
        /// skips the switch and only reaches the LED current block. FormatException from
        /// Convert.ToInt32 is caught in no case and leaves the method.
        /// </summary>
        private void UpdateHighLevelView(string regName)
        {
            int regValue;
            int new_sample_rate;
            int Prox_freq;
            int Field0_decimation_rate_index;
            // These two are shared by the three LED current blocks below, and each block assigns
            // both before using them.
            float ILED_TRIM;
            float ILED_FACTOR;
            int opmode_cfg_value;
            int calibrate_value;
            bool opmode_cfg;
            bool calibrate_rev;
            // Set only when assigning a slot combo index throws; it triggers a resync of the slot
            // combination after the views are updated.
            bool slotsmode_invalid_flag = false;
            // The LED drive cases set these three flags so that the current calculation after the
            // switch runs for that LED.
            bool Is_Led1drv = false;
            bool Is_Led2drv = false;
            bool Is_Led3drv = false;

            switch (regName)
            {
                // Both register names share one path because the slot mode needs fields from both
                // registers: channels and config from OP_MODE_CFG, and the dim mode bits from
                // CALIBRATE.
                case "OP_MODE_CFG":
                case "CALIBRATE":
                    opmode_cfg_value = 0;
                    calibrate_value = 0;
                    opmode_cfg = false;
                    calibrate_rev = false;
                    // The grid only confirms that rows exist for both registers. The loop stops
                    // when a CALIBRATE row is seen after an OP_MODE_CFG row; if either row is
                    // missing, the slot modes are left as they are.
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("OP_MODE_CFG"))
                        {
                            // Convert.ToInt32 with base 16 accepts a leading "0x", so "0x1A"
                            // yields 26. A value without a lowercase "0x" goes through the decimal
                            // parse, where hex digits throw FormatException.
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                opmode_cfg_value = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                opmode_cfg_value = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            opmode_cfg = true;
                        }
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains("CALIBRATE"))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                calibrate_value = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                calibrate_value = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            calibrate_rev = true;
                            if (opmode_cfg)
                            {
                                if (calibrate_rev)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (opmode_cfg)
                    {
                        if (calibrate_rev)
                        {
                            // The grid values parsed above are replaced here by what
                            // m_rc.I2CGetRegisterValue returns for each register, cut to 16 bits
                            // by the ushort cast.
                            opmode_cfg_value = (ushort)m_rc.I2CGetRegisterValue("OP_MODE_CFG", false);
                            calibrate_value = (ushort)m_rc.I2CGetRegisterValue("CALIBRATE", false);

                            // Bits 2–4 give the slot A channel code and bits 6–8 the slot B code.
                            // Bits 0–1 give the slot A config, which matters only for channel code
                            // 1. For example, OP_MODE_CFG 0x0089 gives slot A channels 2, slot B
                            // channels 2 and config 1.
                            int SLOT_CHANNELS_A = m_bvc.getBitValues(opmode_cfg_value, 2, 4);
                            int SLOT_CHANNELS_B = m_bvc.getBitValues(opmode_cfg_value, 6, 8);
                            int SLOT_CONFIG_A = m_bvc.getBitValues(opmode_cfg_value, 0, 1);
                            // Bits 12 and 13 of CALIBRATE choose between the two index variants
                            // for ECG, PPG1 and EDA in slots A and B.
                            int DIM_MODE_A = m_bvc.getBitValues(calibrate_value, 12, 12);//CALIBRATE[12]
                            int DIM_MODE_B = m_bvc.getBitValues(calibrate_value, 13, 13);//CALIBRATE[13]
                            // Codes with no case (5 and 7, or code 1 with config 0 or 3) leave the
                            // combo on its previous selection. If an index is past the combo's
                            // item count, the SelectedIndex setter throws
                            // ArgumentOutOfRangeException. The catch then falls back to index 0
                            // and flags the slot combination for resync.
                            try
                            {
                                switch (SLOT_CHANNELS_A)
                                {
                                    case 0x0: cmb_slotmodeA.SelectedIndex = 0; break; //IDLE
                                    // Code 1 with config 1 picks index 3 or 5 by DIM_MODE_A; with
                                    // config 2 it picks 9 whatever the dim mode.
                                    case 0x1: switch (SLOT_CONFIG_A) { case 0x1: switch (DIM_MODE_A) { case 0x0: cmb_slotmodeA.SelectedIndex = 3; break; case 0x1: cmb_slotmodeA.SelectedIndex = 5; break; }; break; case 0x2: cmb_slotmodeA.SelectedIndex = 9; break; }; break;//ECG 
                                    case 0x2: switch (DIM_MODE_A) { case 0x0: cmb_slotmodeA.SelectedIndex = 4; break; case 0x1: cmb_slotmodeA.SelectedIndex = 6; break; }; break;//PPG1 
                                    case 0x3: cmb_slotmodeA.SelectedIndex = 7; break; //PPG2  
                                    case 0x4: switch (DIM_MODE_A) { case 0x0: cmb_slotmodeA.SelectedIndex = 1; break; case 0x1: cmb_slotmodeA.SelectedIndex = 8; break; }; break; //EDA
                                    case 0x6: cmb_slotmodeA.SelectedIndex = 2; break; //EMG
                                }
                            }
                            catch
                            {
                                slotsmode_invalid_flag = true;
                                cmb_slotmodeA.SelectedIndex = 0;
                            }
                            try
                            {
                                // Slot B follows slot A but has no config check: code 1 picks
                                // index 3 or 5 by DIM_MODE_B alone, and no code maps to index 9.
                                switch (SLOT_CHANNELS_B)
                                {
                                    case 0x0: cmb_slotmodeB.SelectedIndex = 0; break; //IDLE(Int)
                                    case 0x1: switch (DIM_MODE_B) { case 0x0: cmb_slotmodeB.SelectedIndex = 3; break; case 0x1: cmb_slotmodeB.SelectedIndex = 5; break; }; break;//ECG 
                                    case 0x2: switch (DIM_MODE_B) { case 0x0: cmb_slotmodeB.SelectedIndex = 4; break; case 0x1: cmb_slotmodeB.SelectedIndex = 6; break; }; break;//PPG1 
                                    case 0x3: cmb_slotmodeB.SelectedIndex = 7; break; //PPG2  
                                    case 0x4: switch (DIM_MODE_B) { case 0x0: cmb_slotmodeB.SelectedIndex = 1; break; case 0x1: cmb_slotmodeB.SelectedIndex = 8; break; }; break; //EDA
                                    case 0x6: cmb_slotmodeB.SelectedIndex = 2; break; //EMG
                                }
                            }
                            catch
                            {
                                slotsmode_invalid_flag = true;
                                cmb_slotmodeB.SelectedIndex = 0;
                            }

                            // The driver object receives the indices as they stand after both
                            // switches, including any fallback to 0.
                            m_adux1022drv.slotmodeA_selectedindex = cmb_slotmodeA.SelectedIndex;
                            m_adux1022drv.slotmodeB_selectedindex = cmb_slotmodeB.SelectedIndex;
                            // The bridge name decides which transfer object receives
                            // cmb_slotmode.Text; this method does not set that combo. Only the
                            // other path also stores the per-slot texts on m2m_uarttransferclass
                            // and the graph view.
                            if (Object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "UART Bridge"))
                            {
                                uarttransferclass.current_mode = cmb_slotmode.Text;
                            }
                            else
                            {
                                // The graph view assignments below cast m_graphview to
                                // TemplateViewClass, so on this path it has to be that type or the
                                // cast throws InvalidCastException.
                                m2m_uarttransferclass.current_mode = cmb_slotmode.Text;
                                
                                m2m_uarttransferclass.current_modeA = cmb_slotmodeA.Text; 
                                m2m_uarttransferclass.current_modeB = cmb_slotmodeB.Text;
                                ((TemplateViewClass)m_graphview).current_modeA = cmb_slotmodeA.Text;
                                ((TemplateViewClass)m_graphview).current_modeB = cmb_slotmodeB.Text;
                            }
                            
                            // The graph view is refreshed by name with a null argument after the
                            // mode texts are stored, so it sees the new modes.
                            m_views.Update(m_graphview.m_viewName, null);
                            // When a combo fell back to index 0, the per-slot texts held by
                            // m2m_uarttransferclass are passed to SetSelected_SlotMode.
                            if (slotsmode_invalid_flag) //this flag is to sync with Slot combination when slot modeA/B is invalid
                            {
                                m2m_uarttransferclass.SetSelected_SlotMode(m2m_uarttransferclass.current_modeA, m2m_uarttransferclass.current_modeB);
                            }
                            // opmode_cfg_flag is a form field that is not set here. When it is
                            // set, the slot combination is applied from the per-slot texts, and
                            // the driver indices are copied again so they match the combos after
                            // Invoke_SlotModes. Then the binding list is updated, raw data
                            // transfer is stopped, and the sampling and cut-off frequencies are
                            // refreshed, in that order, before the selected slot texts are saved.
                            // Otherwise UpdateDeviceRegisters runs instead.
                            if (opmode_cfg_flag) //this flag is to sync with Slot combination when OPMODECFG updated from Board to GUI
                            {
                                Invoke_SlotModes(m2m_uarttransferclass.current_modeA, m2m_uarttransferclass.current_modeB);                                
                                m_adux1022drv.slotmodeA_selectedindex = cmb_slotmodeA.SelectedIndex;
                                m_adux1022drv.slotmodeB_selectedindex = cmb_slotmodeB.SelectedIndex;
                                BindingListUpdate();
                                m_udp.StopRawDataTransfer();
                                UpdateSamplingFrequency();
                                m_graphview.Update_CutOffFreq();
                                slotmode_selected_A = cmb_slotmodeA.Text;
                                slotmode_selected_B = cmb_slotmodeB.Text;
                                Console.WriteLine("opmode_cfg_flag set");
                            }
                            else
                            {
                                UpdateDeviceRegisters();
                            }

                        }
                        
                    }
                    // These four graph view flags are cleared on every OP_MODE_CFG or CALIBRATE
                    // update, even when the rows were missing and the slot modes were left
                    // unchanged.
                    m_graphview.SlotgbUpdated = false;
                    m_graphview.SlotfrUpdated = false;
                    m_graphview.SlotA_SD_Mean_Updated = false;
                    m_graphview.SlotB_SD_Mean_Updated = false;
                    break;
                // The displayed sample rate comes from this register only while slot A is not in
                // proximity mode; in that mode PROX_FREQ sets it instead.
                case "SAMPLING_FREQ":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }

                            try
                            {
                                // Integer division: a value of 80 gives 32000 / 320 = 100, and 3
                                // gives 32000 / 12 = 2666.
                                if (m2m_uarttransferclass.current_modeA != "ADPDDrv_PROXIMITY")
                                {
                                    new_sample_rate = 32000 / (regValue * 4);
                                    num_sampfrequency.Value = new_sample_rate;
                                    Samp_Frequency = new_sample_rate;
                                }
                            }
                            catch(Exception)
                            {
                                // A value of 0 throws DivideByZeroException, and a rate outside
                                // num_sampfrequency's Minimum to Maximum makes the Value setter
                                // throw. In both cases the display and Samp_Frequency fall back to
                                // 1.
                                num_sampfrequency.Value = 1;
                                Samp_Frequency = 1;
                            }
                            // Returns at the first matching row, so the LED current block after
                            // the switch does not run.
                            return;
                        }
                    }
                        break;
                // Uses the same formula and fallback as SAMPLING_FREQ but only while slot A is in
                // proximity mode, so at any time just one of the two registers updates the
                // displayed rate.
                case "PROX_FREQ":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                Prox_freq = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                Prox_freq = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            try
                            {
                                if (m2m_uarttransferclass.current_modeA == "ADPDDrv_PROXIMITY")
                                {
                                    new_sample_rate = 32000 / (Prox_freq * 4);
                                    num_sampfrequency.Value = new_sample_rate;
                                    Samp_Frequency = new_sample_rate;
                                }
                            }
                            catch (Exception)
                            {
                                num_sampfrequency.Value = 1;
                                Samp_Frequency = 1;
                            }
                            return;
                        }
                    }
                    break;
                // Field0_decimation_rate_index starts at 0 and is overwritten from the matching
                // row, if one is found.
                case "INT_AVG_MODE":

                    Field0_decimation_rate_index = 0;
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            // Bits 4–6 give a value from 0 to 7. A value at or past the end of
                            // decimationRate is clamped to its last entry, so with five entries a
                            // field of 6 selects index 4.
                            Field0_decimation_rate_index = m_bvc.getBitValues(regValue, 4, 6);
                            if (Field0_decimation_rate_index >= decimationRate.Length)
                            {
                                cmb_decrate.SelectedItem = decimationRate[(decimationRate.Length) - 1];
                                cmb_decrate.SelectedIndex = (decimationRate.Length) - 1;
                            }
                            else
                            {
                                // SelectedItem is set first and SelectedIndex second, so the index
                                // assignment decides the final selection.
                                cmb_decrate.SelectedItem = decimationRate[Field0_decimation_rate_index];
                                cmb_decrate.SelectedIndex = Field0_decimation_rate_index;
                            }
                            // dec_rate takes the field value before clamping, and
                            // is_interavgUpdated is set to true for other code to read.
                            dec_rate = Field0_decimation_rate_index;
                            is_interavgUpdated = true;
                            return;
                        }
                    }
                        break;
                // Bits 0–7 are the pulse offset and bits 8–12 the pulse width, so 0x0A14 gives
                // offset 0x14 = 20 and width 0x0A = 10. A value outside a NumericUpDown's range
                // makes its setter throw, and nothing in this case catches it.
                case "PULSE_OFFSET_A":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            Pulse_OffsetA = m_bvc.getBitValues(regValue, 0, 7);
                            Pulse_WidthA = m_bvc.getBitValues(regValue, 8, 12);

                            num_pulseOffsetA.Value = Pulse_OffsetA;
                            numpulsewidth_A.Value = Pulse_WidthA; 

                            return;
                        }
                    }
                        break;

                // Same bit layout as PULSE_OFFSET_A, written to the slot B fields and controls.
                case "PULSE_OFFSET_B":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            Pulse_OffsetB = m_bvc.getBitValues(regValue, 0, 7); 
                            Pulse_WidthB = m_bvc.getBitValues(regValue, 8, 12); 

                            num_pulseOffsetB.Value = Pulse_OffsetB; 
                            num_PulsewidthB.Value = Pulse_WidthB;

                            return;
                        }
                    }
                        break;
                // Bits 0–4 are the fine offset scaled by 31.25, bits 5–10 the offset and bits
                // 11–15 the width. For 0x1843 that gives fine = 3 × 31.25 = 93.75, offset = 2 and
                // width = 3.
                case "AFE_CTRL_A":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            // The product is a double converted to decimal; its largest value is
                            // 31 × 31.25 = 968.75.
                            AFE_FineOffsetA = (decimal)(m_bvc.getBitValues(regValue, 0, 4) * 31.25);
                            AFE_OffsetA = m_bvc.getBitValues(regValue, 5, 10); 
                            AFE_WidthA = m_bvc.getBitValues(regValue, 11, 15); 

                            num_AFEfineOffsetA.Value = AFE_FineOffsetA;
                            num_AFEoffsetA.Value = AFE_OffsetA;
                            numAFEwidth_A.Value = AFE_WidthA;

                            return;
                        }
                    }
                        break;
                // Same bit layout as AFE_CTRL_A, written to the slot B fields and controls.
                case "AFE_CTRL_B":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            AFE_FineOffsetB = (decimal)(m_bvc.getBitValues(regValue, 0, 4) * 31.25);
                            AFE_OffsetB = m_bvc.getBitValues(regValue, 5, 10);
                            AFE_WidthB = m_bvc.getBitValues(regValue, 11, 15);

                            num_AFEfineOffsetB.Value = AFE_FineOffsetB;
                            num_AFEoffsetB.Value = AFE_OffsetB;
                            num_AFEwidthB.Value = AFE_WidthB;

                            return;
                        }
                    }
                        break;
                // Bits 0–1 select slot A's LED and bits 2–3 slot B's. The if-chains cover all four
                // values of a two-bit field, so each combo index equals its field: 0x0009 gives A
                // = 1 and B = 2.
                case "PD_SELECT":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            int Field_value1 = m_bvc.getBitValues(regValue, 0, 1); 
                            if (Field_value1 == 0)
                            {
                                cmb_LedSelect_A.SelectedIndex = 0;
                            }
                            else if (Field_value1 == 1)
                            {
                                cmb_LedSelect_A.SelectedIndex = 1;
                            }
                            else if (Field_value1 == 2)
                            {
                                cmb_LedSelect_A.SelectedIndex = 2;
                            }
                            else if (Field_value1 == 3)
                            {
                                cmb_LedSelect_A.SelectedIndex = 3;
                            }
                            // The field is read back from the combo, so it holds the index the
                            // combo actually accepted.
                            Led_selectA = cmb_LedSelect_A.SelectedIndex;


                            Field_value1 = m_bvc.getBitValues(regValue, 2, 3); 
                            if (Field_value1 == 0)
                            {
                                cmb_LedSelect_B.SelectedIndex = 0;
                            }
                            else if (Field_value1 == 1)
                            {
                                cmb_LedSelect_B.SelectedIndex = 1;
                            }
                            else if (Field_value1 == 2)
                            {
                                cmb_LedSelect_B.SelectedIndex = 2;
                            }
                            else if (Field_value1 == 3)
                            {
                                cmb_LedSelect_B.SelectedIndex = 3;
                            }
                            Led_selectB = cmb_LedSelect_B.SelectedIndex;


                            return;
                        }
                    }
                        break;

                // Only bits 8–15 are taken, so 0x1E05 shows 30. Write_PulsePeriod_A writes the
                // same bits back.
                case "PULSE_PERIOD_A":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }

                            Pulse_PeriodA = m_bvc.getBitValues(regValue, 8, 15) ;
                            num_pulseA.Value = Pulse_PeriodA;

                            return;
                        }
                    }
                    break;
                // Same bit layout as PULSE_PERIOD_A, for the slot B period.
                case "PULSE_PERIOD_B":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }

                            Pulse_PeriodB = m_bvc.getBitValues(regValue, 8, 15) ;
                            num_pulseB.Value = Pulse_PeriodB;

                            return;
                        }
                    }
                        break;
                // Bits 0–1 pick the TIA gain entry. As with PD_SELECT, the combo index equals the
                // two-bit field.
                case "AFE_TRIM_A":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            int Field_value1 = m_bvc.getBitValues(regValue, 0, 1); 
                            if (Field_value1 == 0)
                            {
                                cmb_TIAgain_A.SelectedIndex = 0;
                            }
                            else if (Field_value1 == 1)
                            {
                                cmb_TIAgain_A.SelectedIndex = 1;
                            }
                            else if (Field_value1 == 2)
                            {
                                cmb_TIAgain_A.SelectedIndex = 2;
                            }
                            else if (Field_value1 == 3)
                            {
                                cmb_TIAgain_A.SelectedIndex = 3;
                            }

                            TIA_selectedGain_A = cmb_TIAgain_A.SelectedIndex;

                            return;
                        }
                    }
                        break;
                // Same two-bit field as AFE_TRIM_A, for the slot B gain.
                case "AFE_TRIM_B":
                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            int Field_value1 = m_bvc.getBitValues(regValue, 0, 1); 
                            if (Field_value1 == 0)
                            {
                                cmb_TIAgain_B.SelectedIndex = 0;
                            }
                            else if (Field_value1 == 1)
                            {
                                cmb_TIAgain_B.SelectedIndex = 1;
                            }
                            else if (Field_value1 == 2)
                            {
                                cmb_TIAgain_B.SelectedIndex = 2;
                            }
                            else if (Field_value1 == 3)
                            {
                                cmb_TIAgain_B.SelectedIndex = 3;
                            }
                            TIA_selectedGain_B = cmb_TIAgain_B.SelectedIndex;

                            return;
                        }
                    }
                    break;
                // Bit 13 picks the scale factor entry and bits 0–3 the coarse current index, so
                // 0x2005 gives scale 1 and coarse 5. The coarse index reads LEDCurrentValues_1
                // directly, and a value past the array's end throws IndexOutOfRangeException.
                // There is no return here, so Is_Led1drv sends control on to the current
                // calculation after the switch.
                case "LED1_DRV":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            int Field_value1 = m_bvc.getBitValues(regValue, 13, 13);
                            int Field_value2 = m_bvc.getBitValues(regValue, 0, 3); 
                            if (Field_value1 == 1)
                            {
                                cmb_ledscalefactor1.SelectedIndex = 1;
                            }
                            else if (Field_value1 == 0)
                            {
                                cmb_ledscalefactor1.SelectedIndex = 0;
                            }

                            cmb_ledcoarse1.SelectedItem = LEDCurrentValues_1[Field_value2];
                            cmb_ledcoarse1.SelectedIndex = Field_value2;
                            LedPercent1_index = cmb_ledscalefactor1.SelectedIndex;
                            Ledcurrent1_index = Field_value2;
                            Is_Led1drv = true;
                          
                        }
                    }
                        break;
                // Same layout as LED1_DRV, writing the LED2 combos, fields and flag.
                case "LED2_DRV":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            int Field_value1 = m_bvc.getBitValues(regValue, 13, 13);
                            int Field_value2 = m_bvc.getBitValues(regValue, 0, 3);
                            if (Field_value1 == 1)
                            {
                                cmb_ledscalefactor2.SelectedIndex = 1;
                            }
                            else if (Field_value1 == 0)
                            {
                                cmb_ledscalefactor2.SelectedIndex = 0;
                            }
                            cmb_ledcoarse2.SelectedItem = LEDCurrentValues_2[Field_value2];
                            cmb_ledcoarse2.SelectedIndex = Field_value2;
                            LedPercent2_index = cmb_ledscalefactor2.SelectedIndex;
                            Ledcurrent2_index = Field_value2;
                            Is_Led2drv = true;
                           
                        }
                    }
                        break;
                // Same layout as LED1_DRV, writing the LED3 combos, fields and flag.
                case "LED3_DRV":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            int Field_value1 = m_bvc.getBitValues(regValue, 13, 13);
                            int Field_value2 = m_bvc.getBitValues(regValue, 0, 3);
                            if (Field_value1 == 1)
                            {
                                cmb_ledscalefactor3.SelectedIndex = 1;
                            }
                            else if (Field_value1 == 0)
                            {
                                cmb_ledscalefactor3.SelectedIndex = 0;
                            }
                            cmb_ledcoarse3.SelectedItem = LEDCurrentValues_3[Field_value2];
                            cmb_ledcoarse3.SelectedIndex = Field_value2;
                            LedPercent3_index = cmb_ledscalefactor3.SelectedIndex;
                            Ledcurrent3_index = Field_value2;
                            Is_Led3drv = true;
                           
                        }
                    }
                        break;
                // Bit 8 sets slot A's LED status index and bit 9 slot B's, so 0x0200 gives A = 0
                // and B = 1.
                case "LED_DISABLE":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            int Field_value1 = m_bvc.getBitValues(regValue, 8, 8);
                            if (Field_value1 == 0)
                            {
                                cmb_ledstatus_A.SelectedIndex = 0;
                            }
                            else if (Field_value1 == 1)
                            {
                                cmb_ledstatus_A.SelectedIndex = 1;
                            }
                            Field_value1 = m_bvc.getBitValues(regValue, 9, 9);
                            if (Field_value1 == 0)
                            {
                                cmb_ledstatus_B.SelectedIndex = 0;
                            }
                            else if (Field_value1 == 1)
                            {
                                cmb_ledstatus_B.SelectedIndex = 1;
                            }
                            Led_statusA = cmb_ledstatus_A.SelectedIndex;
                            Led_statusB = cmb_ledstatus_B.SelectedIndex;

                        }
                    }
                        break;
               
                // The raw register value goes unscaled, as a double, into the static ProxOnTh1 on
                // GestureXYIViewClass.
                case "PROX_ON_TH1":

                    for (int i = 0; i < dgRegisters.RowCount; i++)
                    {
                        if (dgRegisters.Rows[i].Cells[0].Value.ToString().Contains(regName))
                        {
                            if (dgRegisters.Rows[i].Cells[1].Value.ToString().Contains("0x"))
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()), 16);
                            }
                            else
                            {
                                regValue = Convert.ToInt32((dgRegisters.Rows[i].Cells[1].Value.ToString()));
                            }
                            GestureXYIViewClass.ProxOnTh1 = Convert.ToDouble(regValue);

                        }
                    }
                        break;
            }

            // Each block runs after its LED drive case set the flag, and all three run when
            // regName is LED_TRIM. Each block reads its drive register and its fine field through
            // m_rc instead of the grid row, then shows coarse term × trim × factor to one decimal
            // place.
            float ILED1_SEL = 0, ILED2_SEL = 0, ILED3_SEL = 0;
            if (Is_Led1drv || regName.Equals("LED_TRIM"))
            {
                int LED1drv_Value = (ushort)m_rc.I2CGetRegisterValue("LED1_DRV", false);
                int Led1_Coarse = m_bvc.getBitValues(LED1drv_Value, 0, 3);
                int LED1_ScaleFactor = m_bvc.getBitValues(LED1drv_Value, 13, 13);
                int LED1_FineControl = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE", false);

                // Chip ids 8 and up scale from 0.1 to 1.0; ids 5 to 7 use the same coarse and trim
                // terms but scale from 0.4 to 1.0; lower ids use other coarse and trim terms. For
                // chipid 8 with coarse 3, fine 16 and scale 1: 109.7 × 1.092 × 1.0 ≈ 119.8; with
                // scale 0 the factor is 0.1, giving 12.0.
                if (chipid >= 8)
                {
                    ILED1_SEL = 50.3f + 19.8f * Led1_Coarse;
                    ILED_TRIM = 0.74f + 0.022f * LED1_FineControl;
                    ILED_FACTOR = 0.1f + 0.9f * LED1_ScaleFactor;
                }
                else if (chipid >= 5)
                {
                    ILED1_SEL = 50.3f + 19.8f * Led1_Coarse;
                    ILED_TRIM = 0.74f + 0.022f * LED1_FineControl;
                    ILED_FACTOR = 0.4f + 0.6f * LED1_ScaleFactor;
                }
                else
                {
                    ILED1_SEL = 28.0f + 15.46f * Led1_Coarse;
                    ILED_TRIM = 0.71f + 0.024f * LED1_FineControl;
                    ILED_FACTOR = 0.4f + 0.6f * LED1_ScaleFactor;
                }
                // The trackbar's Value setter throws ArgumentOutOfRangeException if the fine value
                // is outside its Minimum to Maximum. Track_Led1 keeps the same fine value.
                trb_led1.Value = LED1_FineControl;
                tb_final_led1.Text = (ILED1_SEL * ILED_TRIM * ILED_FACTOR).ToString("F1");
                Track_Led1 = LED1_FineControl;

            }

            // Same calculation as LED1, using LED2_DRV and the ILED2_FINE field.
            if (Is_Led2drv|| regName.Equals("LED_TRIM"))
            {
                int LED2drv_Value = (ushort)m_rc.I2CGetRegisterValue("LED2_DRV", false);
                int Led2_Coarse = m_bvc.getBitValues(LED2drv_Value, 0, 3);
                int LED2_ScaleFactor = m_bvc.getBitValues(LED2drv_Value, 13, 13);
                int LED2_FineControl = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE", false);

                if (chipid >= 8)
                {
                    ILED2_SEL = 50.3f + 19.8f * Led2_Coarse;
                    ILED_TRIM = 0.74f + 0.022f * LED2_FineControl;
                    ILED_FACTOR = 0.1f + 0.9f * LED2_ScaleFactor;
                }
                else if (chipid >= 5)
                {
                    ILED2_SEL = 50.3f + 19.8f * Led2_Coarse;
                    ILED_TRIM = 0.74f + 0.022f * LED2_FineControl;
                    ILED_FACTOR = 0.4f + 0.6f * LED2_ScaleFactor;
                }
                else
                {
                    ILED2_SEL = 28.0f + 15.46f * Led2_Coarse;
                    ILED_TRIM = 0.71f + 0.024f * LED2_FineControl;
                    ILED_FACTOR = 0.4f + 0.6f * LED2_ScaleFactor;
                }
                // The same trackbar range rule applies, and Track_Led2 keeps the fine value.
                trb_led2.Value = LED2_FineControl;
                tb_final_led2.Text = (ILED2_SEL * ILED_TRIM * ILED_FACTOR).ToString("F1");
                Track_Led2 = LED2_FineControl;


            }

            // Same calculation as LED1, using LED3_DRV and the ILED3_FINE field.
            if (Is_Led3drv || regName.Equals("LED_TRIM"))
            {
                int LED3drv_Value = (ushort)m_rc.I2CGetRegisterValue("LED3_DRV", false);
                int Led3_Coarse = m_bvc.getBitValues(LED3drv_Value, 0, 3);
                int LED3_ScaleFactor = m_bvc.getBitValues(LED3drv_Value, 13, 13);
                int LED3_FineControl = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE", false);

                if (chipid >= 8)
                {
                    ILED3_SEL = 50.3f + 19.8f * Led3_Coarse;
                    ILED_TRIM = 0.74f + 0.022f * LED3_FineControl;
                    ILED_FACTOR = 0.1f + 0.9f * LED3_ScaleFactor ;
                }
                else if (chipid >= 5)
                {
                    ILED3_SEL = 50.3f + 19.8f * Led3_Coarse;
                    ILED_TRIM = 0.74f + 0.022f * LED3_FineControl;
                    ILED_FACTOR = 0.4f + 0.6f * LED3_ScaleFactor;
                }
                else
                {
                    ILED3_SEL = 28.0f + 15.46f * Led3_Coarse;
                    ILED_TRIM = 0.71f + 0.024f * LED3_FineControl;
                    ILED_FACTOR = 0.4f + 0.6f * LED3_ScaleFactor;
                }
                // The same trackbar range rule applies, and Track_Led3 keeps the fine value.
                trb_led3.Value = LED3_FineControl;
                tb_final_led3.Text = (ILED3_SEL * ILED_TRIM * ILED_FACTOR).ToString("F1");
                Track_Led3 = LED3_FineControl;
            }
        }
        /// <summary>
        /// Removing before adding keeps exactly one MouseLeave subscription however often the
        /// control is entered; removing a handler that is not attached does nothing.
        /// </summary>
        private void num_pulseA_Enter(object sender, EventArgs e)
        {
            num_pulseA.MouseLeave -= new System.EventHandler(this.num_pulseA_MouseLeave);
            num_pulseA.MouseLeave += new System.EventHandler(this.num_pulseA_MouseLeave);
        }

        /// <summary>
        /// Pressing Enter moves focus to pan_HighLevel, so num_pulseA loses focus as if the user
        /// had clicked elsewhere.
        /// </summary>
        private void num_pulseA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                pan_HighLevel.Focus();
            }
        }

        private void num_pulseA_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Read-modify-write: the current register value is fetched, bits 8–15 are replaced by the
        /// numeric control's value, and the result is written only when it is below MAX_VAL, after
        /// which the PULSE_PERIOD_A field view is refreshed. Pulse_PeriodA is updated before that
        /// check, so it changes even when no write happens.
        /// </summary>
        private void Write_PulsePeriod_A()
        {
            int PULSE_PERIOD_A_reg = 0;
            PULSE_PERIOD_A_reg = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A", false);
            int pulse_period_a_value = (int)num_pulseA.Value;
            Pulse_PeriodA = pulse_period_a_value;
            // The ushort cast keeps the low 16 bits. For example, register 0x0005 with a period of
            // 30 gives 0x1E05, and bits 0–7 are kept as they were.
            PULSE_PERIOD_A_reg = (ushort)m_bvc.setBitValues(PULSE_PERIOD_A_reg, pulse_period_a_value, 8, 15);
            if (PULSE_PERIOD_A_reg < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_A", PULSE_PERIOD_A_reg);
                SelectedFieldViewUpdate("PULSE_PERIOD_A");
            }
        }
        /// <summary>
        /// Pressing Enter moves focus to pan_HighLevel, as for num_pulseA, so num_pulseB loses
        /// focus.
        /// </summary>
        private void num_pulseB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                pan_HighLevel.Focus();
            }
        }

        /// <summary>
        /// Removing before adding keeps a single MouseLeave subscription on num_pulseB, however
        /// often it is entered.
        /// </summary>
        private void num_pulseB_Enter(object sender, EventArgs e)
        {
            num_pulseB.MouseLeave -= new System.EventHandler(this.num_pulseB_MouseLeave);
            num_pulseB.MouseLeave += new System.EventHandler(this.num_pulseB_MouseLeave);
        }

        private void num_pulseB_MouseLeave(object sender, EventArgs e)
        {
        }

    }
}
