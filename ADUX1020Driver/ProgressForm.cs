/*
 * A fixed-size dialog with a message label, a progress bar and a Cancel button. The owner pushes
 * text and progress through write-only properties and learns of cancellation only through the
 * Canceled event, because the form has no control box to close it any other way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ADUX1020Driver
{
    public class ProgressForm : Form
    {
        private IContainer components = null;
        private Button btnCancel;
        private ProgressBar progressBar1;
        private Label lblMsg;

        public string Message
        {
            set { lblMsg.Text = value; }
        }

        public int ProgressValue
        {
            // ProgressBar throws ArgumentOutOfRangeException for values outside Minimum..Maximum,
            // which stay at the default 0..100 here.
            set { progressBar1.Value = value; }
        }

        /// <summary>
        /// Fires when the Cancel button is clicked
        /// </summary>
        public event EventHandler<EventArgs> Canceled;

        public ProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when cancel button is clicked
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Copying to a local keeps the call from failing if the last subscriber detaches
            // between the null check and the invocation.
            EventHandler<EventArgs> handler = Canceled;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Clean up resources used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(237, 73);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 44);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(13, 13);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(35, 13);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "label1";
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 108);
            this.ControlBox = false;
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clock Calibration Processing";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
