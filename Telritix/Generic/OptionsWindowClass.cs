/*
 * Tools > Options: the board's device name, MCU platform and firmware version (read-only), and the
 * window length for the SD/SNR statistics. A singleton that hides instead of closing. "Apply" while
 * a board is connected runs the main window's ApplyConfigDelegate (the tool configuration check).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telritix.Generic
{
    /// <summary>
    /// A single shared options dialog. Other code fills the three public read-only text boxes, and
    /// the samples count lives in a public field that the spinner writes back on every change. Open
    /// clamps that field into the spinner, shows the dialog modally, and runs ApplyConfigDelegate
    /// only on Apply and only while isBoardConnected was last set true.
    /// </summary>
    public class OptionsWindowClass : Form
    {
        private static OptionsWindowClass m_instance;

        public Action ApplyConfigDelegate;
        /// <summary>
        /// Starts at 50. Other code may set it outside 5..10000, so Open clamps it before handing
        /// it to the spinner, which rejects out-of-range values.
        /// </summary>
        public int sdSnrSamplesCount = 50;
        public TextBox tb_DeviceName;
        public TextBox tb_MCUPlatform;
        public TextBox tb_FWversion;
        public NumericUpDown nudSamplesCount;
        private Button btnApply;
        private Button btnClose;
        private bool m_isBoardConnected;

        /// <summary>
        /// Builds the window on the first get and returns that same window afterwards.
        /// </summary>
        public static OptionsWindowClass Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new OptionsWindowClass();
                return m_instance;
            }
        }

        /// <summary>
        /// Write-only. Open checks the stored flag after the dialog closes, so the value at that
        /// moment decides whether Apply runs the delegate.
        /// </summary>
        public bool isBoardConnected
        {
            set { m_isBoardConnected = value; }
        }

        private OptionsWindowClass()
        {
            Text = "Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 170);

            tb_DeviceName = AddRow("Device Name", 10);
            tb_MCUPlatform = AddRow("MCU Platform", 40);
            tb_FWversion = AddRow("FW Version", 70);

            Controls.Add(new Label { Text = "SD/SNR Samples", Location = new Point(10, 103), AutoSize = true });
            nudSamplesCount = new NumericUpDown { Minimum = 5, Maximum = 10000, Value = sdSnrSamplesCount, Location = new Point(130, 100), Size = new Size(160, 20) };
            // Keeps the field in step with the spinner, so the count survives between openings of
            // the reused dialog.
            nudSamplesCount.ValueChanged += (s, e) => sdSnrSamplesCount = (int)nudSamplesCount.Value;
            Controls.Add(nudSamplesCount);

            // The buttons' DialogResult values end ShowDialog with OK or Cancel. AcceptButton and
            // CancelButton map Enter and Escape to these buttons.
            btnApply = new Button { Text = "Apply", DialogResult = DialogResult.OK, Location = new Point(130, 135), Size = new Size(75, 25) };
            btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(215, 135), Size = new Size(75, 25) };
            Controls.Add(btnApply);
            Controls.Add(btnClose);
            AcceptButton = btnApply;
            CancelButton = btnClose;
            FormClosing += OptionsWindowClass_FormClosing;
        }

        private TextBox AddRow(string caption, int y)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, y + 3), AutoSize = true });
            var tb = new TextBox { ReadOnly = true, Location = new Point(130, y), Size = new Size(160, 20) };
            Controls.Add(tb);
            return tb;
        }

        /// <summary>
        /// Shows the options modally; "Apply" while a board is connected re-runs the tool configuration.
        /// </summary>
        public void Open(IWin32Window owner)
        {
            // For example, a field value of 3 becomes 5, and 20000 becomes 10000.
            nudSamplesCount.Value = Math.Max(nudSamplesCount.Minimum, Math.Min(nudSamplesCount.Maximum, sdSnrSamplesCount));
            if (ShowDialog(owner) == DialogResult.OK && m_isBoardConnected && ApplyConfigDelegate != null)
                ApplyConfigDelegate();
        }

        private void OptionsWindowClass_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reused: a user close only hides the window.
            if (e.CloseReason == CloseReason.UserClosing && !Modal)
            {
                // A modal close from Open is left alone here: it only ends ShowDialog, and
                // WinForms hides rather than disposes a form shown that way.
                e.Cancel = true;
                Hide();
            }
        }
    }
}
