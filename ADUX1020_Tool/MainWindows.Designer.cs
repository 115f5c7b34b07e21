namespace ADUX1020_Tool
{
    partial class MainWindows
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.BindingSource registerSetClassBindingSource;
        private System.Windows.Forms.ComboBox comboRegisterView;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.DataGridView dgvRegEdit;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadCfgToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCfgToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.PictureBox pbADI1;
        private System.Windows.Forms.Label lblRegisterView;
        private System.Windows.Forms.Label lblRegisterFieldEditView;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnection;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusError;
        private System.Windows.Forms.ToolStripMenuItem applyConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem traceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem dumpToolStripMenuItem;
        private System.Windows.Forms.GroupBox gbConfigPath;
        private System.Windows.Forms.Label lblConfigFile;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblFirmwareVersion;
        private System.Windows.Forms.Label lblPlatform;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.GroupBox gb_SingleRegisterControl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btn_WriteRegister;
        private System.Windows.Forms.Button btn_ReadRegister;
        private System.Windows.Forms.TextBox tb_RegValue;
        private System.Windows.Forms.TextBox tb_RegAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pan_HighLevel;
        private System.Windows.Forms.GroupBox gb_highlevelview;
        private System.Windows.Forms.Button btn_apply;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.TrackBar trb_led3;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox tb_final_led3;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox cmb_ledscalefactor3;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cmb_ledcoarse3;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.TrackBar trb_led2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tb_final_led2;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmb_ledscalefactor2;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmb_ledcoarse2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.NumericUpDown num_AFEfineOffsetB;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown num_PulsewidthB;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown num_AFEwidthB;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown num_AFEoffsetB;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown num_pulseOffsetB;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.ComboBox cmb_ledstatus_B;
        private System.Windows.Forms.NumericUpDown num_pulseB;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cmb_LedSelect_B;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.ComboBox cmb_TIAgain_B;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TrackBar trb_led1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tb_final_led1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmb_ledscalefactor1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmb_ledcoarse1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.NumericUpDown num_AFEfineOffsetA;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numpulsewidth_A;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numAFEwidth_A;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown num_AFEoffsetA;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown num_pulseOffsetA;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.ComboBox cmb_ledstatus_A;
        private System.Windows.Forms.NumericUpDown num_pulseA;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox cmb_LedSelect_A;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.ComboBox cmb_TIAgain_A;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.NumericUpDown num_sampfrequency;
        private System.Windows.Forms.ComboBox cmb_decrate;
        private System.Windows.Forms.ComboBox cmb_slotmode;
        private System.Windows.Forms.GroupBox gbFirmwareVersion;
        private System.Windows.Forms.GroupBox gb_udpcontrol;
        private System.Windows.Forms.CheckBox cb_enableUDP;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmb_slotmodeB;
        private System.Windows.Forms.ComboBox cmb_slotmodeA;
        private System.Windows.Forms.GroupBox gb_bridgetype;
        private System.Windows.Forms.ComboBox cmb_bridgelist;
    }
}
