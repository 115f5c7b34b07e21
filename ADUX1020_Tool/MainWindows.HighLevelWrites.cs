/*
 * Partial MainWindows form logic that turns form control values into device register writes and
 * keeps the register view in step with them. Numeric fields and combo boxes share one focus
 * pattern: pressing Enter, or picking a list item with the mouse, moves focus to pan_HighLevel,
 * while keyboard browsing in a list only sets is_KeyPressed. The Write_, LED, TIA and decimation
 * routines each read a register through m_rc, pass it to m_bvc.setBitValues with the control's
 * value and a bit range, write the result back, and call SelectedFieldViewUpdate with that
 * register name. Several controls share one register (PULSE_OFFSET_A/B, AFE_CTRL_A/B, PD_SELECT,
 * LED_DISABLE), so each routine reads the register again just before merging its own field. Cached
 * fields such as AFE_WidthA let most writers skip the I2C traffic when the control value has not
 * changed.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace ADUX1020_Tool
{
    public partial class MainWindows : Form
    {
        /// <summary>
        /// Writes the num_pulseB value into PULSE_PERIOD_B with bit bounds 8 and 15, starting from
        /// the register's current content. Unlike the width and offset writers below, it has no
        /// change check, so every call reads the register, writes it and refreshes the view.
        /// </summary>
        private void Write_PulsePeriod_B()
        {
            int pulse_period_info;

            // The (ushort) cast keeps the word read from the device within 0..65535 before it is
            // held in an int.
            pulse_period_info = (ushort)m_rc.I2CGetRegisterValue("PULSE_PERIOD_B");
            int Pulse_periodBvalue = (int)num_pulseB.Value;
            // Pulse_PeriodB takes the new value before the write, whether or not the MAX_VAL guard
            // below lets the write through.
            Pulse_PeriodB = Pulse_periodBvalue;

            pulse_period_info=(ushort)m_bvc.setBitValues(pulse_period_info, Pulse_periodBvalue, 8, 15);

            // The register write and the view refresh happen only when the merged word is below
            // MAX_VAL; otherwise the device keeps its old word.
            if (pulse_period_info < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PULSE_PERIOD_B", pulse_period_info);
                SelectedFieldViewUpdate("PULSE_PERIOD_B");
            }
        }

        /// <summary>
        /// Enter (char 13) moves focus off the numeric field onto pan_HighLevel; every other key is
        /// left to the control.
        /// </summary>
        private void numAFEwidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13) 
            {
                pan_HighLevel.Focus();
            }    
        }

        /// <summary>
        /// Each time the field gains focus, the MouseLeave subscription is removed and added again,
        /// so the empty handler stays subscribed once however often the field is entered.
        /// </summary>
        private void numAFEwidth_A_Enter(object sender, EventArgs e) 
        {
            numAFEwidth_A.MouseLeave -= new EventHandler(numAFEwidth_A_MouseLeave);
            numAFEwidth_A.MouseLeave += new EventHandler(numAFEwidth_A_MouseLeave);
        }
        private void numAFEwidth_A_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns at once when AFE_WidthA already equals the control value, so repeated calls with
        /// an unchanged field cause no I2C access. The width goes into AFE_CTRL_A with bounds 11
        /// and 15. The same register also carries the offset (bounds 5..10) and the fine offset
        /// (bounds 0..4), written by the routines below, which is why the register is read fresh
        /// here.
        /// </summary>
        private void Write_AFE_WidthA()
        {
            if (AFE_WidthA!=(int)numAFEwidth_A.Value) 
            {
            int afe_widthA = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
            int AFE_widthAvalue = (int)numAFEwidth_A.Value;
            // The cache is updated before the write. A call that fails the MAX_VAL guard still
            // counts as done, so the next call with the same value returns at the first check.
            AFE_WidthA=AFE_widthAvalue;

            afe_widthA = (ushort)m_bvc.setBitValues(afe_widthA, AFE_widthAvalue, 11, 15);

            if (afe_widthA < MAX_VAL)
                {
                        m_rc.I2CSetRegisterValue("AFE_CTRL_A", afe_widthA);
                        SelectedFieldViewUpdate("AFE_CTRL_A");
                }
            }
        }

        private void num_AFEwidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }
        private void num_AFEwidthB_Enter(object sender, EventArgs e)
        {
            num_AFEwidthB.MouseLeave -= new EventHandler(num_AFEwidthB_MouseLeave);
            num_AFEwidthB.MouseLeave += new EventHandler(num_AFEwidthB_MouseLeave);
        }
        private void num_AFEwidthB_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Slot B counterpart of Write_AFE_WidthA: it uses bounds 11..15 of AFE_CTRL_B and is
        /// skipped when AFE_WidthB already matches the control.
        /// </summary>
        private void Write_AFE_WidthB()
        {
            if (AFE_WidthB!=(int)num_AFEwidthB.Value)
            {
                int afe_widthB = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
                int AFE_widthBvalue = (int)num_AFEwidthB.Value;
                AFE_WidthB=AFE_widthBvalue;

                            afe_widthB = (ushort)m_bvc.setBitValues(afe_widthB, AFE_widthBvalue, 11, 15);
         
                        if (afe_widthB < MAX_VAL)
                        {
                            m_rc.I2CSetRegisterValue("AFE_CTRL_B", afe_widthB);
                            SelectedFieldViewUpdate("AFE_CTRL_B");
            }
            }
        }

        private void numpulsewidth_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }
        private void numpulsewidth_A_Enter(object sender, EventArgs e)
        {
            numpulsewidth_A.MouseLeave -= new EventHandler(numpulsewidth_A_MouseLeave);
            numpulsewidth_A.MouseLeave += new EventHandler(numpulsewidth_A_MouseLeave);
        }
        private void numpulsewidth_A_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The pulse width shares PULSE_OFFSET_A with the pulse offset: the width uses bounds 8..12
        /// and the offset uses bounds 0..7 (Write_PulseOffsetA). Both writers read the register
        /// just before merging, so whichever runs second starts from the word the first one wrote.
        /// </summary>
        private void Write_PulseWidthA()
        {
            if (Pulse_WidthA!=(int)numpulsewidth_A.Value)
            {
                int pulse_widthA = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
                int Pulse_WidthAvalue = (int)numpulsewidth_A.Value;
                            Pulse_WidthA=Pulse_WidthAvalue;

                pulse_widthA = (ushort)m_bvc.setBitValues(pulse_widthA, Pulse_WidthAvalue, 8, 12);

                if (pulse_widthA < MAX_VAL)
                {
                    m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", pulse_widthA);
                    SelectedFieldViewUpdate("PULSE_OFFSET_A");
                }
            }
            
        }

        private void num_PulsewidthB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }
        private void num_PulsewidthB_Enter(object sender, EventArgs e)
        {
            num_PulsewidthB.MouseLeave -= new EventHandler(num_PulsewidthB_MouseLeave);
            num_PulsewidthB.MouseLeave += new EventHandler(num_PulsewidthB_MouseLeave);
        }
        private void num_PulsewidthB_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Slot B counterpart of Write_PulseWidthA: it uses bounds 8..12 of PULSE_OFFSET_B and is
        /// guarded by Pulse_WidthB.
        /// </summary>
        private void Write_PulseWidthB()
        {
            if (Pulse_WidthB!=(int)num_PulsewidthB.Value)
            {
int pulse_widthB = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
int Pulse_WidthBvalue = (int)num_PulsewidthB.Value;
            Pulse_WidthB=Pulse_WidthBvalue;

            pulse_widthB = (ushort)m_bvc.setBitValues(pulse_widthB, Pulse_WidthBvalue, 8, 12);

                        if (pulse_widthB < MAX_VAL)
                        {
                            m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", pulse_widthB);
                            SelectedFieldViewUpdate("PULSE_OFFSET_B");
                        }
            }
        }
        
        private void num_pulseOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }

        private void num_pulseOffsetA_Enter(object sender, EventArgs e)
        {
            num_pulseOffsetA.MouseLeave -= new EventHandler(num_pulseOffsetA_MouseLeave);
            num_pulseOffsetA.MouseLeave += new EventHandler(num_pulseOffsetA_MouseLeave);
        }
        private void num_pulseOffsetA_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Writes the pulse offset into bounds 0..7 of PULSE_OFFSET_A, the low part of the word
        /// whose bounds 8..12 hold the pulse width.
        /// </summary>
        private void Write_PulseOffsetA()
        {
            if (Pulse_OffsetA!=(int)num_pulseOffsetA.Value)
            {
           int pulse_offsetA = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_A");
           int Pulse_OffsetAvalue = (int)num_pulseOffsetA.Value;
           Pulse_OffsetA=Pulse_OffsetAvalue;

            pulse_offsetA = (ushort)m_bvc.setBitValues(pulse_offsetA, Pulse_OffsetAvalue, 0, 7);

                        if (pulse_offsetA < MAX_VAL)
                        {
                            m_rc.I2CSetRegisterValue("PULSE_OFFSET_A", pulse_offsetA);
                            SelectedFieldViewUpdate("PULSE_OFFSET_A");
                        }
            }
        }

        private void num_pulseOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }
        private void num_pulseOffsetB_Enter(object sender, EventArgs e)
        {
            num_pulseOffsetB.MouseLeave -= new EventHandler(num_pulseOffsetB_MouseLeave);
            num_pulseOffsetB.MouseLeave += new EventHandler(num_pulseOffsetB_MouseLeave);
        }
        private void num_pulseOffsetB_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Slot B counterpart: it uses bounds 0..7 of PULSE_OFFSET_B, beside the slot B pulse width
        /// in bounds 8..12.
        /// </summary>
        private void Write_PulseOffsetB()
        {
            if (Pulse_OffsetB!=(int)num_pulseOffsetB.Value)
            {
int pulse_offsetB = (ushort)m_rc.I2CGetRegisterValue("PULSE_OFFSET_B");
int Pulse_OffsetBvalue = (int)num_pulseOffsetB.Value;
            Pulse_OffsetB=Pulse_OffsetBvalue;

            pulse_offsetB = (ushort)m_bvc.setBitValues(pulse_offsetB, Pulse_OffsetBvalue, 0, 7);

                        if (pulse_offsetB < MAX_VAL)
                        {
            m_rc.I2CSetRegisterValue("PULSE_OFFSET_B", pulse_offsetB);
                            SelectedFieldViewUpdate("PULSE_OFFSET_B");
                        }
            }
        }
        
        private void num_AFEoffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }

        private void num_AFEoffsetA_Enter(object sender, EventArgs e)
        {
            num_AFEoffsetA.MouseLeave -= new EventHandler(num_AFEoffsetA_MouseLeave);
            num_AFEoffsetA.MouseLeave += new EventHandler(num_AFEoffsetA_MouseLeave);
        }
        private void num_AFEoffsetA_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the AFE offset into bounds 5..10 of AFE_CTRL_A, between the width (11..15) and
        /// the fine offset (0..4).
        /// </summary>
        private void Write_AFE_OffsetA()
        {
            if (AFE_OffsetA!=(int)num_AFEoffsetA.Value)
            {
int afe_offsetA = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
int AFE_OffsetAvalue = (int)num_AFEoffsetA.Value;
            AFE_OffsetA=AFE_OffsetAvalue;

                       afe_offsetA = (ushort)m_bvc.setBitValues(afe_offsetA, AFE_OffsetAvalue, 5, 10);

                        if (afe_offsetA < MAX_VAL)
                        {
                            m_rc.I2CSetRegisterValue("AFE_CTRL_A", afe_offsetA);
                            SelectedFieldViewUpdate("AFE_CTRL_A");
                        }
                }
        }

        private void num_AFEoffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }

        private void num_AFEoffsetB_Enter(object sender, EventArgs e)
        {
            num_AFEoffsetB.MouseLeave -= new EventHandler(num_AFEoffsetB_MouseLeave);
            num_AFEoffsetB.MouseLeave += new EventHandler(num_AFEoffsetB_MouseLeave);
        }
        private void num_AFEoffsetB_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Slot B counterpart: it uses bounds 5..10 of AFE_CTRL_B and is skipped when AFE_OffsetB
        /// already matches the control.
        /// </summary>
        private void Write_AFE_OffsetB()
        {
            if (AFE_OffsetB!=(int)num_AFEoffsetB.Value)
            {
 int afe_offsetB = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
 int AFE_OffsetBvalue = (int)num_AFEoffsetB.Value;
            AFE_OffsetB=AFE_OffsetBvalue;

            afe_offsetB = (ushort)m_bvc.setBitValues(afe_offsetB, AFE_OffsetBvalue, 5, 10);

                        if (afe_offsetB < MAX_VAL)
                        {
                            m_rc.I2CSetRegisterValue("AFE_CTRL_B", afe_offsetB);
                            SelectedFieldViewUpdate("AFE_CTRL_B");
                        }
            }
        }
        
        private void num_AFEfineOffsetA_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }

        private void num_AFEfineOffsetA_Enter(object sender, EventArgs e)
        {
            num_AFEfineOffsetA.MouseLeave -= new EventHandler(num_AFEfineOffsetA_MouseLeave);
            num_AFEfineOffsetA.MouseLeave += new EventHandler(num_AFEfineOffsetA_MouseLeave);
        }
        private void num_AFEfineOffsetA_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Converts the control value into a step count by dividing by 31.25 and truncating toward
        /// zero, then merges it into bounds 0..4 of AFE_CTRL_A. For example, 100 gives 3.2, which
        /// becomes 3; 62.5 gives 2; anything below 31.25 gives 0.
        /// </summary>
        private void Write_AFE_FineOffsetA()
        {
            // The change check compares the cache with the integer part of the control value, so
            // 100.7 is compared as 100.
            if (AFE_FineOffsetA!=(int)num_AFEfineOffsetA.Value)
            {
            int afe_fineoffsetA = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_A");
            int AFE_FineoffsetAvalue = (int)(num_AFEfineOffsetA.Value / 31.25m);
            // AFE_FineOffsetA holds the control value the check above compares, not the step
            // count: entering 100 leaves 100 here.
            AFE_FineOffsetA=(int)num_AFEfineOffsetA.Value;

                        afe_fineoffsetA = (ushort)m_bvc.setBitValues(afe_fineoffsetA, AFE_FineoffsetAvalue, 0, 4);

                        if (afe_fineoffsetA < MAX_VAL)
                        {
                            m_rc.I2CSetRegisterValue("AFE_CTRL_A", afe_fineoffsetA);
                            SelectedFieldViewUpdate("AFE_CTRL_A");
                        }
            }
        }

        private void num_AFEfineOffsetB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }

        private void num_AFEfineOffsetB_Enter(object sender, EventArgs e)
        {
            num_AFEfineOffsetB.MouseLeave -= new EventHandler(num_AFEfineOffsetB_MouseLeave);
            num_AFEfineOffsetB.MouseLeave += new EventHandler(num_AFEfineOffsetB_MouseLeave);
        }
        private void num_AFEfineOffsetB_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Slot B fine offset, written to bounds 0..4 of AFE_CTRL_B. Here the change check uses the
        /// full decimal control value, with no truncation.
        /// </summary>
        private void Write_AFE_FineOffsetB()
        {
            if (AFE_FineOffsetB!=num_AFEfineOffsetB.Value)
            {
int afe_fineoffsetB = (ushort)m_rc.I2CGetRegisterValue("AFE_CTRL_B");
// Uses the same division by 31.25 and truncation as slot A; for example, 93.75 becomes 3.
int AFE_FineoffsetBvalue = (int)(num_AFEfineOffsetB.Value / 31.25m);
            AFE_FineOffsetB=num_AFEfineOffsetB.Value;

                        afe_fineoffsetB = (ushort)m_bvc.setBitValues(afe_fineoffsetB, AFE_FineoffsetBvalue, 0, 4);

            if (afe_fineoffsetB < MAX_VAL)
                        {
                            m_rc.I2CSetRegisterValue("AFE_CTRL_B", afe_fineoffsetB);
                            SelectedFieldViewUpdate("AFE_CTRL_B");
                        }
            }
        }
        
        private void num_sampfrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                pan_HighLevel.Focus();
            }   
        }

        private void num_sampfrequency_Enter(object sender, EventArgs e)
        {
            num_sampfrequency.MouseLeave -= new EventHandler(num_sampfrequency_MouseLeave);
            num_sampfrequency.MouseLeave += new EventHandler(num_sampfrequency_MouseLeave);
        }
        private void num_sampfrequency_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Turns the control value into a register code with the integer division 32000 / (value *
        /// 4). For example, 100 gives 32000 / 400 = 80, and 30 gives 32000 / 120 = 266, with the
        /// fraction dropped.
        /// </summary>
        private void Write_Sampling_Frequency()
        {
            int sampling_frequency;
            // A control value of 0 makes the divisor zero and throws DivideByZeroException. A
            // value too large for int makes the decimal cast throw OverflowException. Both cases
            // land in the catch, which writes 0; with a value of 0, Samp_Frequency has already
            // been set to 0.
            try
            {
            Samp_Frequency = (int)num_sampfrequency.Value;
            sampling_frequency = 32000 / (Samp_Frequency * 4);
            }
            catch(Exception)
            {
                sampling_frequency = 0;
            }
            // The target register depends on current_modeA: PROX_FREQ in "ADPDDrv_PROXIMITY" mode
            // and SAMPLING_FREQ in every other mode. This path has no MAX_VAL guard.
            if (m2m_uarttransferclass.current_modeA == "ADPDDrv_PROXIMITY")
            {
                m_rc.I2CSetRegisterValue("PROX_FREQ", sampling_frequency);
                SelectedFieldViewUpdate("PROX_FREQ");
            }
            else
            {
                m_rc.I2CSetRegisterValue("SAMPLING_FREQ", sampling_frequency);
                SelectedFieldViewUpdate("SAMPLING_FREQ");
            }
            // RdWrDelayTime is set to 20 after every call, including calls where the code fell
            // back to 0.
            uarttransferclass.RdWrDelayTime = 20;
        }
        
        /// <summary>
        /// KeyUp and KeyDown mark a selection change as keyboard-driven, and a mouse click clears
        /// that mark. SelectedIndexChanged reads the mark to decide whether to move focus.
        /// </summary>
        private void cmb_LedSelect_A_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_LedSelect_A_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_LedSelect_A_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        /// <summary>
        /// Moves focus only for a mouse pick made outside a programmatic change (is_ChangingIndex).
        /// Stepping through the list with arrow keys does not pull focus away at each step.
        /// </summary>
        private void cmb_LedSelect_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                pan_HighLevel.Focus();
            }
        }

        /// <summary>
        /// WinForms raises KeyPress for character keys such as Enter but not for arrow keys. Typing
        /// therefore moves focus at once, while arrows leave it on the combo.
        /// </summary>
        private void cmb_LedSelect_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            pan_HighLevel.Focus();
        }
        /// <summary>
        /// Writes the selection index (0..3) into bounds 0..1 of PD_SELECT, the same register whose
        /// bounds 2..3 LEDselectB uses. With no selection (-1), or any index above 3, no branch
        /// runs: Led_selectA keeps its old value and the register gets back the word just read.
        /// </summary>
        private void LEDselectA()
        {
            int led_selA;
            led_selA = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT");

            if (cmb_LedSelect_A.SelectedIndex == 1)
            {
                Led_selectA = 1;
                led_selA = (ushort)m_bvc.setBitValues(led_selA, Led_selectA, 0, 1);
            }
            else if (cmb_LedSelect_A.SelectedIndex == 2)
            {
                Led_selectA = 2;
                led_selA = (ushort)m_bvc.setBitValues(led_selA, Led_selectA, 0, 1);
            }

            else if (cmb_LedSelect_A.SelectedIndex == 3)
            {
                Led_selectA = 3;
               led_selA = (ushort)m_bvc.setBitValues(led_selA, Led_selectA, 0, 1);
            }

            else  if (cmb_LedSelect_A.SelectedIndex == 0)
            {
                Led_selectA = 0;
                led_selA = (ushort)m_bvc.setBitValues(led_selA, Led_selectA, 0, 1); 
            }
           
            if (led_selA < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PD_SELECT", led_selA);
                SelectedFieldViewUpdate("PD_SELECT");
            }
        }
        
        private void cmb_LedSelect_B_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_LedSelect_B_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_LedSelect_B_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        private void cmb_LedSelect_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                pan_HighLevel.Focus();
            }
        }

        private void cmb_LedSelect_B_KeyPress(object sender, KeyPressEventArgs e)
        {
            pan_HighLevel.Focus();
        }
        /// <summary>
        /// Slot B counterpart of LEDselectA: it puts index 0..3 into bounds 2..3 of PD_SELECT and
        /// reads the register first, so slot A's bounds 0..1 start from their current device value.
        /// </summary>
        private void LEDselectB()
        {
            int led_selB;
            led_selB = (ushort)m_rc.I2CGetRegisterValue("PD_SELECT");

            if (cmb_LedSelect_B.SelectedIndex == 1)
            {
                Led_selectB = 1;
                led_selB = (ushort)m_bvc.setBitValues(led_selB, Led_selectB, 2, 3);
            }
            else if (cmb_LedSelect_B.SelectedIndex == 2)
            {
                Led_selectB = 2;
                led_selB = (ushort)m_bvc.setBitValues(led_selB, Led_selectB, 2, 3); 
            }

            else if (cmb_LedSelect_B.SelectedIndex == 3)
            {
                Led_selectB = 3;
                led_selB = (ushort)m_bvc.setBitValues(led_selB, Led_selectB, 2, 3); ;
            }

            else if (cmb_LedSelect_B.SelectedIndex == 0)
            {
                Led_selectB = 0;
                led_selB = (ushort)m_bvc.setBitValues(led_selB, Led_selectB, 2, 3); 
            }


            if (led_selB < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("PD_SELECT", led_selB);
                SelectedFieldViewUpdate("PD_SELECT");
            }
            
           
        }

        private void cmb_ledstatus_A_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledstatus_A_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        private void cmb_ledstatus_A_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledstatus_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            pan_HighLevel.Focus();
        }

        private void cmb_ledstatus_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                pan_HighLevel.Focus();
            }
        }
        /// <summary>
        /// Sets the SLOTA_LED_DIS field of LED_DISABLE by name: index 1 writes 1 and index 0 writes
        /// 0. Any other index writes nothing and leaves Led_statusA as it was, but the view is
        /// refreshed in every case.
        /// </summary>
        private void LEDStatusA()
        {
            if (cmb_ledstatus_A.SelectedIndex == 1)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 1);
                Led_statusA = 1;
            }
            else if (cmb_ledstatus_A.SelectedIndex == 0)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTA_LED_DIS", 0);
                Led_statusA = 0;
            }
          SelectedFieldViewUpdate("LED_DISABLE");
        }

        private void cmb_ledstatus_B_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledstatus_B_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledstatus_B_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        private void cmb_ledstatus_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                pan_HighLevel.Focus();
            }
        }

        private void cmb_ledstatus_B_KeyPress(object sender, KeyPressEventArgs e)
        {
            pan_HighLevel.Focus();
        }
        /// <summary>
        /// Slot B counterpart: it sets the SLOTB_LED_DIS field of the same LED_DISABLE register, so
        /// the two slots go through separate named fields instead of bit bounds.
        /// </summary>
        private void LEDStatusB()
        {
            if (cmb_ledstatus_B.SelectedIndex == 1)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 1);
                Led_statusB = 1;
            }
            else if (cmb_ledstatus_B.SelectedIndex == 0)
            {
                m_rc.I2CSetRegisterFieldValue("LED_DISABLE", "SLOTB_LED_DIS", 0);
                Led_statusB = 0;
            }
          SelectedFieldViewUpdate("LED_DISABLE");
        }
        
        private void cmb_TIAgain_A_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_TIAgain_A_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_TIAgain_A_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        private void cmb_TIAgain_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            pan_HighLevel.Focus();
        }

        private void cmb_TIAgain_A_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                pan_HighLevel.Focus();
            }
        }
        /// <summary>
        /// Writes gain index 0..3 into bounds 0..1 of AFE_TRIM_A. An index outside 0..3 leaves
        /// TIA_selectedGain_A unchanged and writes back the word that was read.
        /// </summary>
        private void TIAgainA()
        {
            int TIAgainA;
            TIAgainA = (ushort)m_rc.I2CGetRegisterValue("AFE_TRIM_A");

            if (cmb_TIAgain_A.SelectedIndex == 0)
            {
                TIA_selectedGain_A = 0;
                TIAgainA = (ushort)m_bvc.setBitValues(TIAgainA, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 1)
            {
                TIA_selectedGain_A = 1;
                TIAgainA = (ushort)m_bvc.setBitValues(TIAgainA, TIA_selectedGain_A, 0, 1);
            }
            else if (cmb_TIAgain_A.SelectedIndex == 2)
            {
                TIA_selectedGain_A = 2;
                TIAgainA = (ushort)m_bvc.setBitValues(TIAgainA, TIA_selectedGain_A, 0, 1); 
            }
            else if (cmb_TIAgain_A.SelectedIndex == 3)
            {
                TIA_selectedGain_A = 3;
                TIAgainA = (ushort)m_bvc.setBitValues(TIAgainA, TIA_selectedGain_A, 0, 1);
            }
         
            if (TIAgainA < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_TRIM_A", TIAgainA);
                SelectedFieldViewUpdate("AFE_TRIM_A");
            }
    }

        private void cmb_TIAgain_B_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_TIAgain_B_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_TIAgain_B_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        private void cmb_TIAgain_B_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                pan_HighLevel.Focus();
            }
        }

        private void cmb_TIAgain_B_KeyPress(object sender, KeyPressEventArgs e)
        {
            pan_HighLevel.Focus();
        }
        /// <summary>
        /// Slot B counterpart of TIAgainA: it uses bounds 0..1 of AFE_TRIM_B and has the same
        /// no-branch behavior when no item is selected.
        /// </summary>
        private void TIAgainB()
        {
            int TIAgainB;
            TIAgainB = (ushort)m_rc.I2CGetRegisterValue("AFE_TRIM_B");

            if (cmb_TIAgain_B.SelectedIndex == 0)
            {
                TIA_selectedGain_B = 0;
                TIAgainB = (ushort)m_bvc.setBitValues(TIAgainB, TIA_selectedGain_B, 0, 1); 
            }
            else if (cmb_TIAgain_B.SelectedIndex == 1)
            {
                TIA_selectedGain_B = 1;
                TIAgainB = (ushort)m_bvc.setBitValues(TIAgainB, TIA_selectedGain_B, 0, 1);
            }
            else if (cmb_TIAgain_B.SelectedIndex == 2)
            {
                TIA_selectedGain_B = 2;
                TIAgainB = (ushort)m_bvc.setBitValues(TIAgainB, TIA_selectedGain_B, 0, 1); 
            }
            else if (cmb_TIAgain_B.SelectedIndex == 3)
            {
                TIA_selectedGain_B = 3;
                TIAgainB = (ushort)m_bvc.setBitValues(TIAgainB, TIA_selectedGain_B, 0, 1);
            }

            if (TIAgainB < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("AFE_TRIM_B", TIAgainB);
                SelectedFieldViewUpdate("AFE_TRIM_B");
            }
        }
        
        private void cmb_ledcoarse1_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledcoarse1_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledcoarse1_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        /// <summary>
        /// Unlike the other combo KeyPress handlers, this one recomputes the LED1 current through
        /// led1_final_current_change before moving focus.
        /// </summary>
        private void cmb_ledcoarse1_KeyPress(object sender, KeyPressEventArgs e)
        {
            led1_final_current_change();
            pan_HighLevel.Focus();
        }

        /// <summary>
        /// A mouse pick recomputes the LED1 current before focus moves. Keyboard browsing skips
        /// both, and the recompute waits for a KeyPress.
        /// </summary>
        private void cmb_ledcoarse1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                led1_final_current_change();
                pan_HighLevel.Focus();
        }
        }
        /// <summary>
        /// Records the coarse index in Ledcurrent1_index and hands it to LED_Current with the
        /// LED1_DRV register name. An empty selection passes -1.
        /// </summary>
        private void LEDCurrent1()
        {
            string mode = "";
            string LED = "";
            int currentindex = 0;
            mode = "SLOTA_LED_DIS";
            LED = "LED1_DRV";

            currentindex = cmb_ledcoarse1.SelectedIndex;
            Ledcurrent1_index=currentindex;
            LED_Current(mode, LED, currentindex);
        }

        /// <summary>
        /// Read-modify-write of one LED drive register. The coarse index goes into bounds 0..3,
        /// LEDpercent then sets bit 13 from the matching scale combo, and the combined word is
        /// written and its view refreshed. For example, index 5 with scale index 1 passes 5 for
        /// bounds 0..3 and 1 for bound 13. LEDCurrent1, 2 and 3 share this method and differ only
        /// in the register name.
        /// </summary>
        public void LED_Current(string mode, string LED, int currentindex)
        {
            int value;

            // The register name passed in selects both the register read here and, in LEDpercent,
            // which scale combo applies.
            value = (ushort)m_rc.I2CGetRegisterValue(LED);

            value = (ushort)m_bvc.setBitValues(value, currentindex, 0, 3);

           // This step must follow the coarse merge, because LEDpercent starts from the word that
           // merge produced and returns the combined word.
           value= LEDpercent(value, LED);
            

            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue(LED, value);
                SelectedFieldViewUpdate(LED);
            }
        }
        /// <summary>
        /// Chooses the scale combo by register name and writes its index (0 or 1) into bit 13,
        /// recording it in the matching LedPercent index field. An unknown register name, or a
        /// scale index other than 0 or 1, returns the value unchanged and leaves the recorded index
        /// as it was.
        /// </summary>
        public int LEDpercent(int value, string LED)
        {
            if (LED == "LED1_DRV")
            {
                if (cmb_ledscalefactor1.SelectedIndex == 1)
                {
                    value = (ushort)m_bvc.setBitValues(value, 1, 13, 13);
                    LedPercent1_index = 1;
                }
                else if (cmb_ledscalefactor1.SelectedIndex == 0)
                {
                    value = (ushort)m_bvc.setBitValues(value, 0, 13, 13);
                    LedPercent1_index = 0;
                }
            }
            else if (LED == "LED2_DRV")
            {
                if (cmb_ledscalefactor2.SelectedIndex == 1)
                {
                    value = (ushort)m_bvc.setBitValues(value, 1, 13, 13);
                    LedPercent2_index = 1;
                }
                else if (cmb_ledscalefactor2.SelectedIndex == 0)
                {
                    value = (ushort)m_bvc.setBitValues(value, 0, 13, 13);
                    LedPercent2_index = 0;
                }
            }
            else if (LED == "LED3_DRV")
            {
                if (cmb_ledscalefactor3.SelectedIndex == 1)
                {
                    value = (ushort)m_bvc.setBitValues(value, 1, 13, 13);
                    LedPercent3_index = 1;
                }
                else if (cmb_ledscalefactor3.SelectedIndex == 0)
                {
                    value = (ushort)m_bvc.setBitValues(value, 0, 13, 13);
                    LedPercent3_index = 0;
                }
            }

            return value;
        }
       
        private void cmb_ledcoarse2_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledcoarse2_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledcoarse2_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        /// <summary>
        /// Same pattern as the LED1 coarse combo: a mouse pick recomputes the LED2 current and then
        /// moves focus.
        /// </summary>
        private void cmb_ledcoarse2_SelectedIndexChanged(object sender, EventArgs e)
        {
         
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                led2_final_current_change();
                pan_HighLevel.Focus();
            }
        }
        private void cmb_ledcoarse2_KeyPress(object sender, KeyPressEventArgs e)
        {
            led2_final_current_change();
            pan_HighLevel.Focus();
        }
        /// <summary>
        /// LED2 counterpart of LEDCurrent1: it records Ledcurrent2_index and writes through
        /// LED_Current to LED2_DRV, with bit 13 taken from cmb_ledscalefactor2.
        /// </summary>
        private void LEDCurrent2()
        {
            string mode = "";
            string LED = "";
            int currentindex = 0;
            mode = "SLOTA_LED_DIS";
            LED = "LED2_DRV";

            currentindex = cmb_ledcoarse2.SelectedIndex;
            Ledcurrent2_index = currentindex;
            LED_Current(mode, LED, currentindex);
        }

        private void cmb_ledcoarse3_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledcoarse3_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_ledcoarse3_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }

        private void cmb_ledcoarse3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                led3_final_current_change();
                pan_HighLevel.Focus();
            }
        }

        private void cmb_ledcoarse3_KeyPress(object sender, KeyPressEventArgs e)
        {
            led3_final_current_change();
            pan_HighLevel.Focus();
        }
        /// <summary>
        /// LED3 counterpart: it records Ledcurrent3_index and writes LED3_DRV, with bit 13 taken
        /// from cmb_ledscalefactor3.
        /// </summary>
        private void LEDCurrent3()
        {
            string mode = "";
            string LED = "";
            int currentindex = 0;
            mode = "SLOTA_LED_DIS";
            LED = "LED3_DRV";

            currentindex = cmb_ledcoarse3.SelectedIndex;
            Ledcurrent3_index = currentindex;
            LED_Current(mode, LED, currentindex);
        }
    
        
        private void cmb_decrate_KeyDown(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_decrate_KeyPress(object sender, KeyPressEventArgs e)
        {
            pan_HighLevel.Focus();
        }

        private void cmb_decrate_KeyUp(object sender, KeyEventArgs e)
        {
            is_KeyPressed = true;
        }

        private void cmb_decrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!is_ChangingIndex && !is_KeyPressed)
            {
                pan_HighLevel.Focus();
            }
        }

        private void cmb_decrate_MouseClick(object sender, MouseEventArgs e)
        {
            is_KeyPressed = false;
        }
        /// <summary>
        /// Puts the decimation index into two bit ranges of INT_AVG_MODE, 4..6 and 8..10, so both
        /// fields always carry the same code; for example, index 2 puts 2 in each.
        /// </summary>
        private void Write_DecRate()
        {
            // Convert.ToInt32 returns the int SelectedIndex as it is, so an empty selection gives
            // -1.
            int dec_rate = Convert.ToInt32(cmb_decrate.SelectedIndex);

            // value is a class field, not a local, so this call overwrites whatever other code
            // last left in it.
            value = (ushort)m_rc.I2CGetRegisterValue("INT_AVG_MODE");
            value = (ushort)m_bvc.setBitValues(value, dec_rate, 4, 6);
            value = (ushort)m_bvc.setBitValues(value, dec_rate, 8, 10);

            if (value < MAX_VAL)
            {
                m_rc.I2CSetRegisterValue("INT_AVG_MODE", value);
                SelectedFieldViewUpdate("INT_AVG_MODE");
            }
            // this.dec_rate is set after the guard, so it records the index even when the register
            // write was skipped.
            this.dec_rate = dec_rate;
            // Like Write_Sampling_Frequency, this sets RdWrDelayTime to 20 on every call.
            uarttransferclass.RdWrDelayTime = 20;
        }
       
        /// <summary>
        /// Every trackbar step recomputes LED1's final current, with no focus or keyboard check.
        /// </summary>
        private void trb_led1_ValueChanged(object sender, EventArgs e)
        {
            led1_final_current_change();
        }
       
        /// <summary>
        /// The LED1_DRV view is refreshed before the current is recomputed for the new scale
        /// choice.
        /// </summary>
        private void cmb_ledscalefactor1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedFieldViewUpdate("LED1_DRV");
            led1_final_current_change();
        }
       

        /// <summary>
        /// Same order for LED2: the LED2_DRV view is refreshed first, then the current is
        /// recomputed.
        /// </summary>
        private void cmb_ledscalefactor2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedFieldViewUpdate("LED2_DRV");
            led2_final_current_change();
        }
        
        private void trb_led2_ValueChanged(object sender, EventArgs e)
        {
            led2_final_current_change();
        }

        /// <summary>
        /// Same order for LED3: the LED3_DRV view is refreshed first, then the current is
        /// recomputed.
        /// </summary>
        private void cmb_ledscalefactor3_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedFieldViewUpdate("LED3_DRV");
            led3_final_current_change();
        }
        
        /// <summary>
        /// Each LED3 trackbar step recomputes LED3's final current.
        /// </summary>
        private void trb_led3_ValueChanged(object sender, EventArgs e)
        {
            led3_final_current_change();
        }
    
    }
}
