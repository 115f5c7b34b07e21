/*
 * Help > About: the tool name and the version text the main window puts into labelVersion.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ADUX1020_Tool
{
    /// <summary>
    /// The About dialog is built entirely in the constructor, with a fixed border, no minimize or
    /// maximize box, and centering on its parent.
    /// </summary>
    public class AboutWavetool : Form
    {
        /// <summary>
        /// Public so the main window can set its Text before each ShowDialog; the constructor
        /// leaves it empty.
        /// </summary>
        public Label labelVersion;
        private Label labelProduct;
        private Button btnOK;

        public AboutWavetool()
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 110);

            labelProduct = new Label { Text = "ADUX1020 Evaluation Tool", Location = new Point(12, 12), AutoSize = true };
            labelVersion = new Label { Name = "labelVersion", Location = new Point(12, 40), AutoSize = true };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(193, 75), Size = new Size(75, 25) };
            Controls.Add(labelProduct);
            Controls.Add(labelVersion);
            Controls.Add(btnOK);
            // OK is both the AcceptButton and the CancelButton, so Enter and Esc both click it and
            // close the dialog with DialogResult.OK.
            AcceptButton = btnOK;
            CancelButton = btnOK;
        }
    }
}
