/*
 * Reads the device's configuration registers and turns the decoded fields into values for the
 * form's high-level controls and for matching fields on the form. RefreshViewControl is the entry
 * point. It sets the slot-mode list from the chip revision and calls Set_Opmode, which decodes the
 * slot A and B modes and passes them to the transfer object for the active bridge. It then decodes
 * sampling frequency, decimation, pulse and AFE timing, photodiode selection, TIA gain, LED enable
 * and LED current, calling ledcurrentUpdate once per LED driver register. The chipid it reads
 * steers both the mode list and the LED current formulas, so it is read before either is used.
 * Reset_HighLevelControls puts the same controls back to blank or zero.
 */
#define Use_BitValuesClass

using System;
using System.Windows.Forms;
using System.Collections.Generic;



using Telritix.ASICBridge;
using Telritix.Views;
using Telritix.Register;
using Telritix.ADUX1020Driver;
using Telritix.CfgSupport;
using Telritix.NetworkTransferClass;

namespace ADUX1020_Tool
{
	/// <summary>
	/// This partial class holds the code that fills the high level controls
	/// from the device registers.
	/// </summary>
	public partial class MainWindows : Form
	{
        private void Reset_HighLevelControls()
        {
            // The flag is raised before the first assignment and lowered only after the last, so
            // any code that checks it while these values change sees true for the whole reset.
            is_ChangingIndex = true;
            num_AFEfineOffsetA.Value = 0;
            num_AFEfineOffsetB.Value = 0;
            num_AFEoffsetA.Value = 0;
            num_AFEoffsetB.Value = 0;
            numAFEwidth_A.Value = 0;
            num_AFEwidthB.Value = 0;

            num_pulseA.Value = 0;
            num_pulseB.Value = 0;
           
            numpulsewidth_A.Value = 0;
            num_PulsewidthB.Value = 0;
            num_pulseOffsetA.Value = 0;
            num_pulseOffsetB.Value = 0;
            // The sampling frequency is reset to 1 rather than 0, the same value
            // RefreshViewControl falls back to when its frequency calculation fails.
            num_sampfrequency.Value = 1;

            // An index of -1 clears the selection and leaves the combo's items in place, so a
            // later refresh can select again without reloading the lists.
            cmb_decrate.SelectedIndex = -1;
            cmb_slotmode.SelectedIndex = -1;

            cmb_ledcoarse1.SelectedIndex = -1;
            cmb_ledcoarse2.SelectedIndex = -1;
            cmb_ledcoarse3.SelectedIndex = -1;

            cmb_ledscalefactor1.SelectedIndex = -1;
            cmb_ledscalefactor2.SelectedIndex = -1;
            cmb_ledscalefactor3.SelectedIndex = -1;

            cmb_LedSelect_A.SelectedIndex = -1;
            cmb_LedSelect_B.SelectedIndex = -1;
            
            cmb_ledstatus_A.SelectedIndex = -1;
            cmb_ledstatus_B.SelectedIndex = -1;

            cmb_TIAgain_A.SelectedIndex = -1;
            cmb_TIAgain_B.SelectedIndex = -1;
            
            // The trackbars take the fine trim code. The text boxes below hold the computed LED
            // current, so blank text means no current has been calculated yet.
            trb_led1.Value = 0;
            trb_led2.Value = 0;
            trb_led3.Value = 0;
            tb_final_led1.Text = "";
            tb_final_led2.Text = "";
            tb_final_led3.Text = "";

            is_ChangingIndex = false;
        }


        /// <summary>
        /// Decodes the slot A and slot B operating modes from OP_MODE_CFG and CALIBRATE. For each
        /// slot it selects the matching entry in cmb_slotmodeA or cmb_slotmodeB and sets
        /// slotmode_selected_x and current_modeX to the same mode string. It relies on
        /// RefreshViewControl having already loaded the combo data sources, because the indexes
        /// used here refer to positions in those lists.
        /// </summary>
        public void Set_Opmode()
        {
            int OP_MODE_CFG;
            int SLOT_CHANNELS_B, DIM_MODE_B;
            int SLOT_CHANNELS_A, SLOT_CONFIG_A, DIM_MODE_A;
            int CALIBRATE = 0;

            OP_MODE_CFG = (UInt16)m_rc.I2CGetRegisterValue("OP_MODE_CFG");
            CALIBRATE = (UInt16)m_rc.I2CGetRegisterValue("CALIBRATE");
            // getBitValues is given a low and a high bit position. The slot channel code is bits 2
            // to 4 for A and 6 to 8 for B, so each code runs from 0 to 7. The slot config for A is
            // bits 0 to 1, and the dim flags are single bits 12 and 13 of CALIBRATE.
            SLOT_CHANNELS_A = m_bvc.getBitValues(OP_MODE_CFG, 2 ,4);
            SLOT_CHANNELS_B = m_bvc.getBitValues(OP_MODE_CFG, 6 ,8);
            SLOT_CONFIG_A = m_bvc.getBitValues(OP_MODE_CFG, 0, 1);
            DIM_MODE_A = m_bvc.getBitValues(CALIBRATE, 12, 12);
            DIM_MODE_B = m_bvc.getBitValues(CALIBRATE, 13, 13);

            // ComboBox.SelectedIndex throws ArgumentOutOfRangeException when the index is at or
            // beyond the item count. That happens when a revision-specific mode list is shorter
            // than the index picked here, such as 9 for proximity, and the catch then falls back
            // to index 0 and SLOT_OFF.
            try
            {
                // The codes with a case are 0, 1, 2, 3, 4 and 6. A code of 5 or 7 matches nothing,
                // so the combo and both mode strings keep whatever they held before.
                switch (SLOT_CHANNELS_A)
                {
                    case 0:
                        cmb_slotmodeA.SelectedIndex = 0;
                        slotmode_selected_A = "ADPDDrv_SLOT_OFF";
                        current_modeA = "ADPDDrv_SLOT_OFF";
                        break;
                    case 1:
                        {
                            // Only slot A checks SLOT_CONFIG_A. A config of 1 gives the SUM or
                            // DIM1 16-bit mode, chosen by the dim flag, and 2 gives proximity. A
                            // config of 0 or 3 leaves the slot unchanged.
                            switch (SLOT_CONFIG_A)
                            {
                                case 1:
                                    {
                                        // Example: SLOT_CHANNELS_A = 1, SLOT_CONFIG_A = 1 and
                                        // CALIBRATE bit 12 set gives DIM_MODE_A = 1, which selects
                                        // index 5, ADPDDrv_DIM1_16.
                                        switch (DIM_MODE_A)
                                        {
                                            case 0:
                                                cmb_slotmodeA.SelectedIndex = 3;
                                                slotmode_selected_A = "ADPDDrv_SUM_16";
                                                current_modeA = "ADPDDrv_SUM_16";
                                                break;
                                            case 1:
                                                slotmode_selected_A = "ADPDDrv_DIM1_16";
                                                current_modeA = "ADPDDrv_DIM1_16";
                                                cmb_slotmodeA.SelectedIndex = 5;
                                                break;
                                        }
                                        break;
                                    }
                                case 2:
                                    slotmode_selected_A = "ADPDDrv_PROXIMITY";
                                    current_modeA = "ADPDDrv_PROXIMITY";
                                    cmb_slotmodeA.SelectedIndex = 9;
                                    break;
                            }
                            break;
                        }
                    case 2:
                        {
                            switch (DIM_MODE_A)
                            {
                                case 0:
                                    cmb_slotmodeA.SelectedIndex = 4;
                                    slotmode_selected_A = "ADPDDrv_SUM_32";
                                    current_modeA = "ADPDDrv_SUM_32";
                                    break;
                                case 1:
                                    cmb_slotmodeA.SelectedIndex = 6;
                                    slotmode_selected_A = "ADPDDrv_DIM1_32";
                                    current_modeA = "ADPDDrv_DIM1_32";
                                    break;
                            }
                            break;
                        }
                    // Code 3 does not check the dim flag, and every code-3 value maps to DIM2_16
                    // at index 7.
                    case 3:
                        cmb_slotmodeA.SelectedIndex = 7;
                        slotmode_selected_A = "ADPDDrv_DIM2_16";
                        current_modeA = "ADPDDrv_DIM2_16";
                        break;
                    // Code 4 is the 4-channel 16-bit mode when the dim flag is clear, and DIM2_32
                    // at index 8 when it is set.
                    case 4:
                        {
                            switch (DIM_MODE_A)
                            {
                                case 0:
                                    cmb_slotmodeA.SelectedIndex = 1;
                                    slotmode_selected_A = "ADPDDrv_4CH_16";
                                    current_modeA = "ADPDDrv_4CH_16";
                                    break;
                                case 1:
                                    cmb_slotmodeA.SelectedIndex = 8;
                                    slotmode_selected_A = "ADPDDrv_DIM2_32";
                                    current_modeA = "ADPDDrv_DIM2_32";
                                    break;
                            }
                            break;
                        }
                    case 6:
                        cmb_slotmodeA.SelectedIndex = 2;
                        slotmode_selected_A = "ADPDDrv_4CH_32";
                        current_modeA = "ADPDDrv_4CH_32";
                        break;
                }
            }
            catch
            {
                cmb_slotmodeA.SelectedIndex = 0;
                slotmode_selected_A = "ADPDDrv_SLOT_OFF";
                current_modeA = "ADPDDrv_SLOT_OFF";
            }

            try
            {
                // Slot B decodes the same way as slot A, except that it has no slot config check:
                // code 1 goes straight to SUM_16 or DIM1_16, and slot B never selects proximity.
                switch (SLOT_CHANNELS_B)
                {
                    case 0:
                        cmb_slotmodeB.SelectedIndex = 0;
                        slotmode_selected_B = "ADPDDrv_SLOT_OFF";
                        current_modeB = "ADPDDrv_SLOT_OFF";
                        break;
                    case 1:
                        {
                            switch (DIM_MODE_B)
                            {
                                case 0:
                                    cmb_slotmodeB.SelectedIndex = 3;
                                    slotmode_selected_B = "ADPDDrv_SUM_16";
                                    current_modeB = "ADPDDrv_SUM_16";
                                    break;
                                case 1:
                                    slotmode_selected_B = "ADPDDrv_DIM1_16";
                                    current_modeB = "ADPDDrv_DIM1_16";
                                    cmb_slotmodeB.SelectedIndex = 5;
                                    break;
                            }
                            break;
                        }
                    case 2:
                        {
                            switch (DIM_MODE_B)
                            {
                                case 0:
                                    cmb_slotmodeB.SelectedIndex = 4;
                                    slotmode_selected_B = "ADPDDrv_SUM_32";
                                    current_modeB = "ADPDDrv_SUM_32";
                                    break;
                                case 1:
                                    cmb_slotmodeB.SelectedIndex = 6;
                                    slotmode_selected_B = "ADPDDrv_DIM1_32";
                                    current_modeB = "ADPDDrv_DIM1_32";
                                    break;
                            }
                            break;
                        }
                    case 3:
                        cmb_slotmodeB.SelectedIndex = 7;
                        slotmode_selected_B = "ADPDDrv_DIM2_16";
                        current_modeB = "ADPDDrv_DIM2_16";
                        break;
                    case 4:
                        {
                            switch (DIM_MODE_B)
                            {
                                case 0:
                                    cmb_slotmodeB.SelectedIndex = 1;
                                    slotmode_selected_B = "ADPDDrv_4CH_16";
                                    current_modeB = "ADPDDrv_4CH_16";
                                    break;
                                case 1:
                                    cmb_slotmodeB.SelectedIndex = 8;
                                    slotmode_selected_B = "ADPDDrv_DIM2_32";
                                    current_modeB = "ADPDDrv_DIM2_32";
                                    break;
                            }
                            break;
                        }
                    case 6:
                        cmb_slotmodeB.SelectedIndex = 2;
                        slotmode_selected_B = "ADPDDrv_4CH_32";
                        current_modeB = "ADPDDrv_4CH_32";
                        break;
                }
            }
            catch
            {
                cmb_slotmodeB.SelectedIndex = 0;
                slotmode_selected_B = "ADPDDrv_SLOT_OFF";
                current_modeB = "ADPDDrv_SLOT_OFF";
            }
            //
            // Send the Slot Mode Selected to the Fifo Handler
            //
            if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "UART Bridge"))
            {
                uarttransferclass.current_mode = current_mode;
            }
            else
            {
                m2m_uarttransferclass.SetSelected_SlotMode(current_modeA,current_modeB);
            }
        }
        /// <summary>
        /// Reloads every high-level control from the device registers. The order matters. The mode
        /// lists are bound before Set_Opmode selects from them, the slot mode is known before the
        /// sampling frequency is worked out, and the views are updated last, once every control and
        /// field holds the new values.
        /// </summary>
        private void RefreshViewControl()
        {
#region sampling_freq and decimation
            int INT_AVG_MODE, SAMPLING_FREQ, SAMPFREQ;
            int AFE_TRIM_B;
            List<string> Modes_list_A = new List<string>();
            List<string> Modes_list_B = new List<string>();

            AFE_TRIM_B = (UInt16)m_rc.I2CGetRegisterValue("AFE_TRIM_B");
            // chipid is a form field rather than a local, so it stays available after this call.
            // It chooses the slot-mode list here and the LED formulas further down.
            chipid = m_rc.I2CGetRegisterFieldValue("CHIPID", "REV_NUM");
            // Revisions 1 and 2 share one list and 3 has its own. Every other value, including 4
            // and anything above 5, falls through to the full lists, where slot B gets its own
            // list.
            switch (chipid)
            {
                case 1:
                case 2:
                    Modes_list_A.AddRange(Modes_0216);
                    Modes_list_B.AddRange(Modes_0216);
                    break;
                case 3:
                    Modes_list_A.AddRange(Modes_0316);
                    Modes_list_B.AddRange(Modes_0316);
                    break;
                case 5:
                default:
                    Modes_list_A.AddRange(Modes_All);
                    Modes_list_B.AddRange(Modes_All_B);
                    break;
            }
            // ToArray hands each combo its own array, so the two data sources do not share one
            // list object.
            cmb_slotmodeA.DataSource = Modes_list_A.ToArray();
            cmb_slotmodeB.DataSource = Modes_list_B.ToArray();

            
            // This call must come after the data sources are set, because it selects by index and
            // branches on current_modeA, which the frequency code below reads.
            Set_Opmode();

            // Item 0 of each scale combo shows the low scale setting. Its text matches ILED_FACTOR
            // with a scale bit of 0: 0.1 (10%) when chipid is 8 or more, otherwise 0.4 (40%).
            if (chipid >= 8)
            {
                cmb_ledscalefactor1.Items[0] = "10%";
                cmb_ledscalefactor2.Items[0] = "10%";
                cmb_ledscalefactor3.Items[0] = "10%";
            }
            else
            {
                cmb_ledscalefactor1.Items[0] = "40%";
                cmb_ledscalefactor2.Items[0] = "40%";
                cmb_ledscalefactor3.Items[0] = "40%";
            }

            // Both registers are read, but only one is used, chosen by whether slot A is in
            // proximity mode.
            SAMPLING_FREQ = (UInt16)m_rc.I2CGetRegisterValue("SAMPLING_FREQ");
            SAMPFREQ = (UInt16)m_rc.I2CGetRegisterValue("PROX_FREQ");
            // The frequency is 32000 / (register × 4) in integer division. A register of 40 gives
            // 32000 / 160 = 200, and 3 gives 32000 / 12 = 2666. A register of 0 divides by zero,
            // and a result outside the control's range makes the Value setter throw. Either way
            // the catch sets both values to 1.
            try
            {
                if (current_modeA == "ADPDDrv_PROXIMITY")
                {
                    Samp_Frequency = 32000 / (SAMPFREQ * 4);
                    num_sampfrequency.Value = Samp_Frequency;
                }else
                {
                    Samp_Frequency = 32000 / (SAMPLING_FREQ * 4);
                    num_sampfrequency.Value = Samp_Frequency;
                }
                
            }
            catch (Exception)
            {
                num_sampfrequency.Value = 1;
                Samp_Frequency = 1;
            }

            INT_AVG_MODE = (UInt16)m_rc.I2CGetRegisterValue("INT_AVG_MODE");
            // The decimation code is bits 4 to 6, from 0 to 7. A code past the end of
            // decimationRate is clamped to the last entry. SelectedIndex is set after
            // SelectedItem, so the index is what finally decides the selection.
            dec_rate = m_bvc.getBitValues(INT_AVG_MODE, 4, 6);
            if (dec_rate >= decimationRate.Length)
            {
                cmb_decrate.SelectedItem = decimationRate[decimationRate.Length - 1];
                cmb_decrate.SelectedIndex = decimationRate.Length - 1;
            }
            else
            {
                cmb_decrate.SelectedItem = decimationRate[dec_rate];
                cmb_decrate.SelectedIndex = dec_rate;
            }

            // Runs only after both num_sampfrequency and cmb_decrate hold the values read from the
            // device.
            UpdateSamplingFrequency();

            // The driver object gets the indexes Set_Opmode settled on, including the index-0
            // fallback when a selection failed.
            m_adux1022drv.slotmodeA_selectedindex = cmb_slotmodeA.SelectedIndex;
            m_adux1022drv.slotmodeB_selectedindex = cmb_slotmodeB.SelectedIndex;
#endregion sampling_freq and decimation
#region set_opmode
            // Send the Slot Mode Selected to the Fifo Handler
            //
            if (object.Equals(BridgeMEFHandler.Instance.ActiveBridge.Query(QueryEnum.Name), "UART Bridge"))
            {
                uarttransferclass.current_mode = cmb_slotmode.Text;
            }
            else
            {
                m2m_uarttransferclass.current_mode = cmb_slotmode.Text;
                m2m_uarttransferclass.current_modeA = cmb_slotmodeA.Text;
                m2m_uarttransferclass.current_modeB = cmb_slotmodeB.Text;
            }
#endregion set_opmode

            #region pulse_and_led
            int PULSE_OFFSET_A, AFE_CTRL_A , AFE_CTRL_B, PD_SELECT , PULSE_PERIOD_A, PULSE_PERIOD_B;
            int AFE_TRIM_A , LED_DISABLE , AFE_FINEOFFSET_A, AFE_FINEOFFSET_B;
            float ILED1_SEL, ILED2_SEL, ILED3_SEL;
            float ILED1_TRIM, ILED2_TRIM, ILED3_TRIM;
            float ILED1_FACTOR, ILED2_FACTOR, ILED3_FACTOR;
            int ILED1_COARSE, ILED2_COARSE, ILED3_COARSE;
            int ILED1_SCALE, ILED2_SCALE, ILED3_SCALE;
            int ILED1_FINE, ILED2_FINE, ILED3_FINE;

            AFE_TRIM_B = (UInt16)m_rc.I2CGetRegisterValue("AFE_TRIM_B");
            PULSE_OFFSET_A = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
            // Bits 0 to 7 give the pulse offset (0 to 255) and bits 8 to 12 give the pulse width
            // (0 to 31). The same local is reused for the slot B register below.
            Pulse_OffsetA = m_bvc.getBitValues(PULSE_OFFSET_A, 0, 7);
            Pulse_WidthA = m_bvc.getBitValues(PULSE_OFFSET_A, 8, 12);
            num_pulseOffsetA.Value = Pulse_OffsetA;
            numpulsewidth_A.Value = Pulse_WidthA;

            PULSE_OFFSET_A = (UInt16)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
            Pulse_OffsetB = m_bvc.getBitValues(PULSE_OFFSET_A, 0, 7);
            Pulse_WidthB = m_bvc.getBitValues(PULSE_OFFSET_A, 8, 12);
            num_pulseOffsetB.Value = Pulse_OffsetB;
            num_PulsewidthB.Value = Pulse_WidthB;

            AFE_CTRL_A = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
            // AFE_CTRL holds the fine offset in bits 0 to 4, the offset in bits 5 to 10 and the
            // width in bits 11 to 15.
            AFE_FINEOFFSET_A = m_bvc.getBitValues(AFE_CTRL_A, 0, 4);
            AFE_OffsetA = m_bvc.getBitValues(AFE_CTRL_A, 5, 10);
            AFE_WidthA = m_bvc.getBitValues(AFE_CTRL_A, 11, 15);

            // Each fine-offset step counts as 31.25, so a code of 4 shows 125 and the largest
            // code, 31, shows 968.75.
            num_AFEfineOffsetA.Value = (decimal)(AFE_FINEOFFSET_A * 31.25);
            num_AFEoffsetA.Value = AFE_OffsetA;
            numAFEwidth_A.Value = AFE_WidthA;
            // For slot A the product is cast to int, so a code of 3 is stored as 93. Slot B stores
            // the same product as a decimal, 93.75.
            AFE_FineOffsetA = (int)(AFE_FINEOFFSET_A * 31.25);


            AFE_CTRL_B = (UInt16)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
            AFE_FINEOFFSET_B = m_bvc.getBitValues(AFE_CTRL_B, 0, 4);
            AFE_OffsetB = m_bvc.getBitValues(AFE_CTRL_B, 5, 10);
            AFE_WidthB = m_bvc.getBitValues(AFE_CTRL_B, 11, 15);
            num_AFEfineOffsetB.Value = (decimal)(AFE_FINEOFFSET_B * 31.25);
            num_AFEoffsetB.Value = AFE_OffsetB;
            num_AFEwidthB.Value = AFE_WidthB;
            AFE_FineOffsetB = (decimal)(AFE_FINEOFFSET_B * 31.25);


            int PD_SELECT_A = 0;
            PD_SELECT = (UInt16)m_rc.I2CGetRegisterValue("PD_SELECT");
            // The photodiode selection for slot A is bits 0 to 1 and for slot B bits 2 to 3. Every
            // 2-bit value from 0 to 3 has a branch, and the combo index equals the field value.
            PD_SELECT_A = m_bvc.getBitValues(PD_SELECT, 0, 1);
            if (PD_SELECT_A == 0)
            {
                cmb_LedSelect_A.SelectedIndex = 0;
                Led_selectA = 0;
            }
            else if (PD_SELECT_A == 1)
            {
                cmb_LedSelect_A.SelectedIndex = 1;
                Led_selectA = 1;
            }
            else if (PD_SELECT_A == 2)
            {
                cmb_LedSelect_A.SelectedIndex = 2;
                Led_selectA = 2;
            }
            else if (PD_SELECT_A == 3)
            {
                cmb_LedSelect_A.SelectedIndex = 3;
                Led_selectA = 3;
            }

            int PD_SELECT_B = 0;
            PD_SELECT_B = m_bvc.getBitValues(PD_SELECT, 2, 3);
            if (PD_SELECT_B == 0)
            {
                cmb_LedSelect_B.SelectedIndex = 0;
                Led_selectB = 0;
            }
            else if (PD_SELECT_B == 1)
            {
                cmb_LedSelect_B.SelectedIndex = 1;
                Led_selectB = 1;
            }
            else if (PD_SELECT_B == 2)
            {
                cmb_LedSelect_B.SelectedIndex = 2;
                Led_selectB = 2;
            }
            else if (PD_SELECT_B == 3)
            {
                cmb_LedSelect_B.SelectedIndex = 3;
                Led_selectB = 3;
            }

            PULSE_PERIOD_A = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_A");
            // Only the upper byte, bits 8 to 15, is taken as the pulse count, so values run from 0
            // to 255.
            Pulse_PeriodA = m_bvc.getBitValues(PULSE_PERIOD_A, 8, 15);
            num_pulseA.Value = Pulse_PeriodA;

            PULSE_PERIOD_B = (UInt16)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
            Pulse_PeriodB = m_bvc.getBitValues(PULSE_PERIOD_B, 8, 15);
            num_pulseB.Value = Pulse_PeriodB;

            AFE_TRIM_A = (UInt16)m_rc.I2CGetRegisterValue("AFE_TRIM_A");
            // The TIA gain is the low two bits of each AFE_TRIM register, and the combo index is
            // the raw value from 0 to 3.
            TIA_selectedGain_A = m_bvc.getBitValues(AFE_TRIM_A, 0, 1);
            if (TIA_selectedGain_A == 0)
            {
                cmb_TIAgain_A.SelectedIndex = 0;
            }
            else if (TIA_selectedGain_A == 1)
            {
                cmb_TIAgain_A.SelectedIndex = 1;
            }
            else if (TIA_selectedGain_A == 2)
            {
                cmb_TIAgain_A.SelectedIndex = 2;
            }
            else if (TIA_selectedGain_A == 3)
            {
                cmb_TIAgain_A.SelectedIndex = 3;
            }

            AFE_TRIM_B = (UInt16)m_rc.I2CGetRegisterValue("AFE_TRIM_B");
            TIA_selectedGain_B = m_bvc.getBitValues(AFE_TRIM_B, 0, 1);
            if (TIA_selectedGain_B == 0)
            {
                cmb_TIAgain_B.SelectedIndex = 0;
            }
            else if (TIA_selectedGain_B == 1)
            {
                cmb_TIAgain_B.SelectedIndex = 1;
            }
            else if (TIA_selectedGain_B == 2)
            {
                cmb_TIAgain_B.SelectedIndex = 2;
            }
            else if (TIA_selectedGain_B == 3)
            {
                cmb_TIAgain_B.SelectedIndex = 3;
            }

            // The same helper runs for each LED driver register and fills that LED's coarse and
            // scale combos. The LED_TRIM fine values are read separately below.
            string ledCurrentUpdate = "";
            ledCurrentUpdate = "LED1_DRV";
            ledcurrentUpdate(ledCurrentUpdate);
            ledCurrentUpdate = "LED2_DRV";
            ledcurrentUpdate(ledCurrentUpdate);
            ledCurrentUpdate = "LED3_DRV";
            ledcurrentUpdate(ledCurrentUpdate);

            LED_DISABLE = (UInt16)m_rc.I2CGetRegisterValue("LED_DISABLE");
            int LEDA_Disable, LEDB_Disable;
            // Bit 8 gives slot A's LED status and bit 9 gives slot B's. Both are single bits, so
            // the 0 and 1 branches cover every value.
            LEDA_Disable = m_bvc.getBitValues(LED_DISABLE, 8, 8);
            if (LEDA_Disable == 0)
            {
                cmb_ledstatus_A.SelectedIndex = 0;
                Led_statusA = 0;
            }
            else if (LEDA_Disable == 1)
            {
                cmb_ledstatus_A.SelectedIndex = 1;
                Led_statusA = 1;
            }

            LEDB_Disable = m_bvc.getBitValues(LED_DISABLE, 9, 9);
            if (LEDB_Disable == 0)
            {
                cmb_ledstatus_B.SelectedIndex = 0;
                Led_statusB = 0;
            }
            else if (LEDB_Disable == 1)
            {
                cmb_ledstatus_B.SelectedIndex = 1;
                Led_statusB = 1;
            }

            #region LED1
            ILED1_COARSE = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_COARSE");
            ILED1_FINE = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED1_FINE");
            ILED1_SCALE = m_rc.I2CGetRegisterFieldValue("LED1_DRV", "ILED1_SCALE");
            
            // The display current is SEL × TRIM × FACTOR, with coefficients chosen by chip
            // revision. Example for chipid 8 or more with coarse 5, fine 10 and scale 1: SEL =
            // 50.3 + 99 = 149.3, TRIM = 0.74 + 0.22 = 0.96, FACTOR = 1.0, giving "143.3".
            // Revisions 5 to 7 differ only in FACTOR, which is 0.4 or 1.0 instead of 0.1 or 1.0.
            if (chipid >= 8)
            {
                ILED1_SEL = 50.3f + (19.8f * ILED1_COARSE);
                ILED1_TRIM = 0.74f + (0.022f * ILED1_FINE);
                ILED1_FACTOR = 0.1f + (0.9f * ILED1_SCALE);
            }
            else if (chipid >= 5)
            {
                ILED1_SEL = 50.3f + (19.8f * ILED1_COARSE);
                ILED1_TRIM = 0.74f + (0.022f * ILED1_FINE);
                ILED1_FACTOR = 0.4f + (0.6f * ILED1_SCALE);
            }
            else
            {
                // Revisions below 5 use a lower base and step. With coarse 0, fine 0 and scale 0
                // the result is 28.0 × 0.71 × 0.4 = 7.952, shown as "8.0".
                ILED1_SEL = 28.0f + (15.46f * ILED1_COARSE);
                ILED1_TRIM = 0.71f + (0.024f * ILED1_FINE);
                ILED1_FACTOR = 0.4f + (0.6f * ILED1_SCALE);
            }

            // The trackbar and Track_Led1 both hold the raw fine code, not the computed current.
            // Assigning a code outside the trackbar's Minimum and Maximum throws.
            trb_led1.Value = ILED1_FINE; Track_Led1 = ILED1_FINE;

            // "F1" rounds the float product to one decimal place for display.
            tb_final_led1.Text = (ILED1_SEL * ILED1_TRIM * ILED1_FACTOR).ToString("F1");

            #endregion

            #region LED2

            ILED2_COARSE = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_COARSE");
            ILED2_FINE = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED2_FINE");
            ILED2_SCALE = m_rc.I2CGetRegisterFieldValue("LED2_DRV", "ILED2_SCALE");
            
            // LED2 uses the same revision coefficients as LED1, with its coarse and scale fields
            // taken from LED2_DRV and its fine field from LED_TRIM.
            if (chipid >= 8)
            {
                ILED2_SEL = 50.3f + (19.8f * ILED2_COARSE);
                ILED2_TRIM = 0.74f + (0.022f * ILED2_FINE);
                ILED2_FACTOR = 0.1f + (0.9f * ILED2_SCALE);
            }
            else if (chipid >= 5)
            {
                ILED2_SEL = 50.3f + (19.8f * ILED2_COARSE);
                ILED2_TRIM = 0.74f + (0.022f * ILED2_FINE);
                ILED2_FACTOR = 0.4f + (0.6f * ILED2_SCALE);
            }
            else
            {
                ILED2_SEL = 28.0f + (15.46f * ILED2_COARSE);
                ILED2_TRIM = 0.71f + (0.024f * ILED2_FINE);
                ILED2_FACTOR = 0.4f + (0.6f * ILED2_SCALE);
            }

            trb_led2.Value = ILED2_FINE; Track_Led2 = ILED2_FINE;

            tb_final_led2.Text = (ILED2_SEL * ILED2_TRIM * ILED2_FACTOR).ToString("F1");

            #endregion

            #region LED3

            ILED3_COARSE = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_COARSE");
            ILED3_FINE = m_rc.I2CGetRegisterFieldValue("LED_TRIM", "ILED3_FINE");
            ILED3_SCALE = m_rc.I2CGetRegisterFieldValue("LED3_DRV", "ILED3_SCALE");
            // LED3 follows the same pattern, with fields taken from LED3_DRV and from LED_TRIM.
            if (chipid >= 8)
            {
                ILED3_SEL = 50.3f + (19.8f * ILED3_COARSE);
                ILED3_TRIM = 0.74f + (0.022f * ILED3_FINE);
                ILED3_FACTOR = 0.1f + (0.9f * ILED3_SCALE);
            }
            else if (chipid >= 5)
            {
                ILED3_SEL = 50.3f + (19.8f * ILED3_COARSE);
                ILED3_TRIM = 0.74f + (0.022f * ILED3_FINE);
                ILED3_FACTOR = 0.4f + (0.6f * ILED3_SCALE);
            }
            else
            {
                ILED3_SEL = 28.0f + (15.46f * ILED3_COARSE);
                ILED3_TRIM = 0.71f + (0.024f * ILED3_FINE);
                ILED3_FACTOR = 0.4f + (0.6f * ILED3_SCALE);
            }

            trb_led3.Value = ILED3_FINE; Track_Led3 = ILED3_FINE;

            tb_final_led3.Text = (ILED3_SEL * ILED3_TRIM * ILED3_FACTOR).ToString("F1");

            #endregion
            #endregion pulse_and_led
            // The named views are refreshed once, at the very end, so they see every field this
            // method has set.
            m_views.Update(m_graphview.m_viewName, null);
			m_views.Update("Gas Sensor View",null);
        }

        /// <summary>
        /// Decodes one LED driver register, named by ledCurrent, into that LED's scale and coarse
        /// combos. A name that matches none of the three branches reads the register and changes
        /// nothing.
        /// </summary>
        private void ledcurrentUpdate(string ledCurrent)
        {
            int LED_VAL = (UInt16)m_rc.I2CGetRegisterValue(ledCurrent);
            int v_COARSE_LED, v_SCALE_LED;

            // The scale is the single bit 13, so the scale combo index is 0 or 1. The coarse code
            // is bits 0 to 3, giving indexes 0 to 15 into the LEDCurrentValues array for that LED.
            v_SCALE_LED = m_bvc.getBitValues(LED_VAL, 13, 13);
            v_COARSE_LED = m_bvc.getBitValues(LED_VAL, 0, 3);

            if (ledCurrent == "LED1_DRV")
            {
                // Only the LED1 branch also stores the scale index, in LedPercent1_index. The LED2
                // and LED3 branches store just the coarse index.
                cmb_ledscalefactor1.SelectedIndex = v_SCALE_LED;
                LedPercent1_index = v_SCALE_LED;
                cmb_ledcoarse1.SelectedItem = LEDCurrentValues_1[v_COARSE_LED];
                // SelectedIndex is set after SelectedItem, so the register's coarse code decides
                // the selection even if the item lookup matched another entry.
                cmb_ledcoarse1.SelectedIndex = v_COARSE_LED;
                Ledcurrent1_index = v_COARSE_LED;
            }
            else if (ledCurrent == "LED2_DRV")
            {
                cmb_ledscalefactor2.SelectedIndex = v_SCALE_LED;
                cmb_ledcoarse2.SelectedItem = LEDCurrentValues_2[v_COARSE_LED];
                cmb_ledcoarse2.SelectedIndex = v_COARSE_LED;
                Ledcurrent2_index = v_COARSE_LED;
            }
            else if (ledCurrent == "LED3_DRV")
            {
                cmb_ledscalefactor3.SelectedIndex = v_SCALE_LED;
                cmb_ledcoarse3.SelectedItem = LEDCurrentValues_3[v_COARSE_LED];
                cmb_ledcoarse3.SelectedIndex = v_COARSE_LED;
                Ledcurrent3_index = v_COARSE_LED;
            }
        }

                
         }
}
