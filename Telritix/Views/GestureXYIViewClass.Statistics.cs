/*
 * Fills slot B's statistics checkbox labels from a StatsClass, resets both slots' labels to
 * placeholders and supplies the view's configuration and closing hooks. Update_SD_Mean_B is
 * reached through SetStatData on the UI thread. Like the slot A version, it picks its layout from
 * the sample size and applies control visibility only once per SlotB_SD_Mean_Updated flag. The
 * reset methods change only text, so visibility and both flags stay as they were.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using ZedGraph;
using Telritix.Generic;
using System.Linq;
using System.Drawing.Imaging;
using Telritix.Register;
 
namespace Telritix.Views
{
   public partial class GestureXYIViewClass : TemplateViewClass,IViewsInterface
    {
        /// <summary>
        /// Mirrors Update_SD_Mean_A for slot B, keyed on samplesize_B. A size of 1 shows one mean
        /// and SD, 2 shows sample and background from the X1 and X2 fields, and any other value
        /// shows Ch1..Ch4 from X1, X2, Y1 and Y2 plus the sums. An unchecked box shows "--" instead
        /// of a number.
        /// </summary>
        private void Update_SD_Mean_B(StatsClass sc_B)
        {
            if (m2muarttransferclass.samplesize_B == 1)
            {
                // Modes containing "_DIM1" label the X1 values Sample; here the SD is formatted
                // with F0, whole numbers, unlike the F1 used by the other SD labels.
                if (current_modeB.Contains("_DIM1"))
                {
                    // Visibility changes run only before the first layout; on later calls only the
                    // label text is refreshed.
                    if (!SlotB_SD_Mean_Updated)
                    {
                        cb_SDB1.Visible = true;
                        cb_AvgB2.Visible = false;
                    }

                    //Update the mean value on textboxes 
                    if (cb_AvgB1.Checked)
                        cb_AvgB1.Text = "Sample : " + sc_B.Avg_X1.ToString("F0");
                    else
                        cb_AvgB1.Text = "Sample : --";

                    //Update the SD value on textboxes 
                    if (cb_SDB1.Checked)
                        cb_SDB1.Text = "Sample : " + sc_B.SD_X1.ToString("F0");
                    else
                        cb_SDB1.Text = "Sample : --";
                }
                else if (current_modeB.Contains("ADPDDrv_PROXIMITY"))
                {
                    // Proximity modes label the X1 values Int; modes with neither marker fall
                    // through to the Sum labels below.
                    if (!SlotB_SD_Mean_Updated)
                    {
                        cb_AvgB2.Visible = false;
                        cb_AvgB1.Visible = true;
                        cb_SDB1.Visible = true;
                    }

                    //Update the SD value on textboxes 
                    if (cb_SDB1.Checked)
                        cb_SDB1.Text = "Int : " + sc_B.SD_X1.ToString("F1");
                    else
                        cb_SDB1.Text = "Int : --";


                    //Update the mean value on textboxes 
                    if (cb_AvgB1.Checked)
                        cb_AvgB1.Text = "Int : " + sc_B.Avg_X1.ToString("F0");
                    else
                        cb_AvgB1.Text = "Int : --";
                }
                else
                {
                    if (!SlotB_SD_Mean_Updated)
                    {
                        cb_SDB1.Visible = true;
                        cb_AvgB2.Visible = false;
                        cb_AvgB1.Visible = true;
                    }
                    //Update the SD value on textboxes 
                    if (cb_SDB1.Checked)
                        cb_SDB1.Text = "Sum : " + sc_B.SD_X1.ToString("F1");
                    else
                        cb_SDB1.Text = "Sum : --";


                    //Update the mean value on textboxes 
                    if (cb_AvgB1.Checked)
                        cb_AvgB1.Text = "Sum : " + sc_B.Avg_X1.ToString("F0");
                    else
                        cb_AvgB1.Text = "Sum : --";
                }

                // One-time layout for a single value: hides channels 2 to 4 and both sum boxes,
                // shows slot B's group and sets the flag so this block does not run again.
                if (!SlotB_SD_Mean_Updated)
                {
                    this.gbSDAvgSlotA.Text = "Slot A";
                    this.gbSDAvgSlotB.Visible = true;

                    cb_SDB2.Visible = false;
                    cb_SDB3.Visible = false;
                    cb_SDB4.Visible = false;

                    cb_AvgB3.Visible = false;
                    cb_AvgB4.Visible = false;
                    cb_AvgSumB.Visible = false;
                    cb_SDsum_B.Visible = false;

                    SlotB_SD_Mean_Updated = true;
                }
                //End: !SlotB_SD_Mean_Updated
            }
            else if (m2muarttransferclass.samplesize_B == 2)
            {
                //Update the SD value on textboxes 
                if (cb_SDB1.Checked)
                    cb_SDB1.Text = "Sample : " + sc_B.SD_X1.ToString("F1");
                else
                    cb_SDB1.Text = "Sample : --";

                if (cb_SDB2.Checked)
                    cb_SDB2.Text = "Background : " + sc_B.SD_X2.ToString("F1");
                else
                    cb_SDB2.Text = "Background : --";

                //Update the mean value on textboxes 
                if (cb_AvgB1.Checked)
                    cb_AvgB1.Text = "Sample : " + sc_B.Avg_X1.ToString("F0");
                else
                    cb_AvgB1.Text = "Sample : --";

                if (cb_AvgB2.Checked)
                    cb_AvgB2.Text = "Background : " + sc_B.Avg_X2.ToString("F0");
                else
                    cb_AvgB2.Text = "Background : --";


                // Shows the sample and background pairs, hides channels 3 and 4 and the sum boxes,
                // then marks the layout done.
                if (!SlotB_SD_Mean_Updated)
                {
                    cb_SDB1.Visible = true;
                    cb_SDB2.Visible = true;
                    cb_SDB3.Visible = false;
                    cb_SDB4.Visible = false;

                    cb_AvgB2.Visible = true;
                    cb_AvgB3.Visible = false;
                    cb_AvgB4.Visible = false;

                    cb_AvgSumB.Visible = false;
                    cb_SDsum_B.Visible = false;

                    this.gbSDAvgSlotA.Text = "Slot A";
                    this.gbSDAvgSlotB.Visible = true;

                    SlotB_SD_Mean_Updated = true;
                }
                //End: !SlotB_SD_Mean_Updated
            }
            else
            {
             

                // Here the layout runs before the text updates; it shows all four channels and
                // both sum boxes, and the order does not change the values written.
                if (!SlotB_SD_Mean_Updated)
                {
                    this.gbSDAvgSlotA.Text = "Slot A";
                    this.gbSDAvgSlotB.Visible = true;

                    cb_SDB1.Visible = true;
                    cb_SDB2.Visible = true;
                    cb_SDB3.Visible = true;
                    cb_SDB4.Visible = true;
                    cb_AvgB2.Visible = true;
                    cb_AvgB3.Visible = true;
                    cb_AvgB4.Visible = true;
                    cb_AvgSumB.Visible = true;
                    cb_SDsum_B.Visible = true;

                    SlotB_SD_Mean_Updated = true;
                }
                //End: !SlotB_SD_Mean_Updated

                //Update the SD value on textboxes 
                if (cb_SDB1.Checked)
                    cb_SDB1.Text = "Ch1 : " + sc_B.SD_X1.ToString("F1");
                else
                    cb_SDB1.Text = "Ch1 : --";

                if (cb_SDB2.Checked)
                    cb_SDB2.Text = "Ch2 : " + sc_B.SD_X2.ToString("F1");
                else
                    cb_SDB2.Text = "Ch2 : --";

                if (cb_SDB3.Checked)
                    cb_SDB3.Text = "Ch3 : " + sc_B.SD_Y1.ToString("F1");
                else
                    cb_SDB3.Text = "Ch3 : --";

                if (cb_SDB4.Checked)
                    cb_SDB4.Text = "Ch4 : " + sc_B.SD_Y2.ToString("F1");
                else
                    cb_SDB4.Text = "Ch4 : --";

                //Update the mean value on textboxes 
                if (cb_AvgB1.Checked)
                    cb_AvgB1.Text = "Ch1 : " + sc_B.Avg_X1.ToString("F0");
                else
                    cb_AvgB1.Text = "Ch1 : --";

                if (cb_AvgB2.Checked)
                    cb_AvgB2.Text = "Ch2 : " + sc_B.Avg_X2.ToString("F0");
                else
                    cb_AvgB2.Text = "Ch2 : --";

                if (cb_AvgB3.Checked)
                    cb_AvgB3.Text = "Ch3 : " + sc_B.Avg_Y1.ToString("F0");
                else
                    cb_AvgB3.Text = "Ch3 : --";

                if (cb_AvgB4.Checked)
                    cb_AvgB4.Text = "Ch4 : " + sc_B.Avg_Y2.ToString("F0");
                else
                    cb_AvgB4.Text = "Ch4 : --";

                // The SUM labels show AVG_SUM with F0 and SD_SUM with F1.
                if (cb_AvgSumB.Checked)
                    cb_AvgSumB.Text = "SUM : " + sc_B.AVG_SUM.ToString("F0");
                else
                    cb_AvgSumB.Text = "SUM : --";

                if (cb_SDsum_B.Checked)
                    cb_SDsum_B.Text = "SUM : " + sc_B.SD_SUM.ToString("F1");
                else
                    cb_SDsum_B.Text = "SUM : --";
            }
        }

        /// <summary>
        /// Puts the four-channel placeholder text on every slot A label, whatever layout is
        /// showing. Visibility and SlotA_SD_Mean_Updated are left alone, so the next statistics
        /// update overwrites these labels with the current layout's prefixes.
        /// </summary>
        private void Reset_SD_Mean_A()
        {
             cb_SDA1.Text = "Ch1 : --";
             cb_SDA2.Text = "Ch2 : --";
             cb_SDA3.Text = "Ch3 : --";
             cb_SDA4.Text = "Ch4 : --";

            cb_AvgA1.Text = "Ch1 : --";
            cb_AvgA2.Text = "Ch2 : --";
            cb_AvgA3.Text = "Ch3 : --";
            cb_AvgA4.Text = "Ch4 : --";

            cb_AvgSumA.Text = "SUM : --";
            cb_SDsum_A.Text = "SUM : --";
        }

        /// <summary>
        /// Same as Reset_SD_Mean_A, applied to the slot B labels.
        /// </summary>
        private void Reset_SD_Mean_B()
        {
            cb_SDB1.Text = "Ch1 : --";
            cb_SDB2.Text = "Ch2 : --";
            cb_SDB3.Text = "Ch3 : --";
            cb_SDB4.Text = "Ch4 : --";

            cb_AvgB1.Text = "Ch1 : --";
            cb_AvgB2.Text = "Ch2 : --";
            cb_AvgB3.Text = "Ch3 : --";
            cb_AvgB4.Text = "Ch4 : --";

            cb_AvgSumB.Text = "SUM : --";
            cb_SDsum_B.Text = "SUM : --";
        }

        #region IViewsInterface Members

        #region On Load and Save
        /// <summary>
        /// Nothing is loaded; returning true reports success.
        /// </summary>
        protected override bool OnLoadCfg()
        {
            return true;
        }

        /// <summary>
        /// Nothing is saved; returning true reports success.
        /// </summary>
        protected override bool OnSaveCfg()
        {
            return true;
        }

        /// <summary>
        /// Passes this view's name to the registered closing callback, if one is set, and always
        /// allows the close.
        /// </summary>
        protected override bool OnClosing()
        {
            if (m_closingDelegate != null)
                m_closingDelegate(m_viewName);

            return true;
        }
        #endregion
        #endregion
    }
}
