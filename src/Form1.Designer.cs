namespace EvteRel
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.connect_bt = new System.Windows.Forms.Button();
            this.status_bar = new System.Windows.Forms.StatusStrip();
            this.progress_bar = new System.Windows.Forms.ToolStripProgressBar();
            this.status_label = new System.Windows.Forms.ToolStripStatusLabel();
            this.stripStatusLabelXML = new System.Windows.Forms.ToolStripStatusLabel();
            this.stripStatusLabelTxt = new System.Windows.Forms.ToolStripStatusLabel();
            this.save_file_dialog = new System.Windows.Forms.SaveFileDialog();
            this.write_bt = new System.Windows.Forms.Button();
            this.read_bt = new System.Windows.Forms.Button();
            this.status_pg = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.deviceStatus = new EvteRel.Controls.DeviceStatusControl();
            this.statusIDControl = new EvteRel.Controls.StatusIDControl();
            this.clockControl1 = new EvteRel.Controls.ClockControl();
            this.log_rtb = new System.Windows.Forms.RichTextBox();
            this.tab_ctrl = new System.Windows.Forms.TabControl();
            this.config_tab = new System.Windows.Forms.TabPage();
            this.xmitSelectControl1 = new EvteRel.Controls.Xmits.XmitSelectControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tab1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.sensorSelectControl1 = new EvteRel.Controls.Sensors.SensorSelectControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.sensorSelectControl2 = new EvteRel.Controls.Sensors.SensorSelectControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.sensorSelectControl3 = new EvteRel.Controls.Sensors.SensorSelectControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.sensorSelectControl4 = new EvteRel.Controls.Sensors.SensorSelectControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.registerPage = new EvteRel.Controls.RegisterPageControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.logPage = new EvteRel.Controls.ErrorLogControl();
            this.atualizar_bt = new System.Windows.Forms.Button();
            this.load_fw_dialog = new System.Windows.Forms.OpenFileDialog();
            this.disconnect_bt = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.serial_if_ctrl = new EvteRel.Controls.SimpleSerialControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.status_bar.SuspendLayout();
            this.status_pg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tab_ctrl.SuspendLayout();
            this.config_tab.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tab1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // connect_bt
            // 
            this.connect_bt.Location = new System.Drawing.Point(212, 5);
            this.connect_bt.Name = "connect_bt";
            this.connect_bt.Size = new System.Drawing.Size(75, 23);
            this.connect_bt.TabIndex = 1;
            this.connect_bt.Text = "Conectar";
            this.connect_bt.UseVisualStyleBackColor = true;
            this.connect_bt.Click += new System.EventHandler(this.connect_bt_Click);
            // 
            // status_bar
            // 
            this.status_bar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progress_bar,
            this.status_label,
            this.stripStatusLabelXML,
            this.stripStatusLabelTxt});
            this.status_bar.Location = new System.Drawing.Point(0, 580);
            this.status_bar.Name = "status_bar";
            this.status_bar.Size = new System.Drawing.Size(547, 22);
            this.status_bar.TabIndex = 4;
            this.status_bar.Text = "status_bar";
            // 
            // progress_bar
            // 
            this.progress_bar.Name = "progress_bar";
            this.progress_bar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.progress_bar.Size = new System.Drawing.Size(100, 16);
            // 
            // status_label
            // 
            this.status_label.Name = "status_label";
            this.status_label.Size = new System.Drawing.Size(82, 17);
            this.status_label.Text = "Desconectado";
            // 
            // stripStatusLabelXML
            // 
            this.stripStatusLabelXML.ForeColor = System.Drawing.Color.Red;
            this.stripStatusLabelXML.Name = "stripStatusLabelXML";
            this.stripStatusLabelXML.Size = new System.Drawing.Size(0, 17);
            // 
            // stripStatusLabelTxt
            // 
            this.stripStatusLabelTxt.ForeColor = System.Drawing.Color.Red;
            this.stripStatusLabelTxt.Name = "stripStatusLabelTxt";
            this.stripStatusLabelTxt.Size = new System.Drawing.Size(0, 17);
            // 
            // write_bt
            // 
            this.write_bt.Enabled = false;
            this.write_bt.Location = new System.Drawing.Point(208, 3);
            this.write_bt.Name = "write_bt";
            this.write_bt.Size = new System.Drawing.Size(118, 23);
            this.write_bt.TabIndex = 31;
            this.write_bt.Text = "Enviar configurações";
            this.write_bt.UseVisualStyleBackColor = true;
            this.write_bt.Click += new System.EventHandler(this.write_bt_Click);
            // 
            // read_bt
            // 
            this.read_bt.Enabled = false;
            this.read_bt.Location = new System.Drawing.Point(3, 4);
            this.read_bt.Name = "read_bt";
            this.read_bt.Size = new System.Drawing.Size(112, 23);
            this.read_bt.TabIndex = 30;
            this.read_bt.Text = "Ler configurações";
            this.read_bt.UseVisualStyleBackColor = true;
            this.read_bt.Click += new System.EventHandler(this.read_bt_Click);
            // 
            // status_pg
            // 
            this.status_pg.Controls.Add(this.splitContainer1);
            this.status_pg.Location = new System.Drawing.Point(4, 22);
            this.status_pg.Name = "status_pg";
            this.status_pg.Padding = new System.Windows.Forms.Padding(3);
            this.status_pg.Size = new System.Drawing.Size(539, 486);
            this.status_pg.TabIndex = 0;
            this.status_pg.Text = "Status e Geral";
            this.status_pg.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.deviceStatus);
            this.splitContainer1.Panel1.Controls.Add(this.statusIDControl);
            this.splitContainer1.Panel1.Controls.Add(this.clockControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.log_rtb);
            this.splitContainer1.Size = new System.Drawing.Size(533, 480);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 26;
            // 
            // deviceStatus
            // 
            this.deviceStatus.Location = new System.Drawing.Point(263, 144);
            this.deviceStatus.Name = "deviceStatus";
            this.deviceStatus.Size = new System.Drawing.Size(265, 83);
            this.deviceStatus.TabIndex = 23;
            // 
            // statusIDControl
            // 
            this.statusIDControl.Location = new System.Drawing.Point(0, 3);
            this.statusIDControl.Name = "statusIDControl";
            this.statusIDControl.Size = new System.Drawing.Size(255, 224);
            this.statusIDControl.TabIndex = 19;
            // 
            // clockControl1
            // 
            this.clockControl1.Location = new System.Drawing.Point(263, 3);
            this.clockControl1.Name = "clockControl1";
            this.clockControl1.Size = new System.Drawing.Size(265, 135);
            this.clockControl1.TabIndex = 25;
            // 
            // log_rtb
            // 
            this.log_rtb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.log_rtb.Location = new System.Drawing.Point(0, 0);
            this.log_rtb.Name = "log_rtb";
            this.log_rtb.ReadOnly = true;
            this.log_rtb.Size = new System.Drawing.Size(533, 246);
            this.log_rtb.TabIndex = 25;
            this.log_rtb.Text = "";
            // 
            // tab_ctrl
            // 
            this.tab_ctrl.Controls.Add(this.status_pg);
            this.tab_ctrl.Controls.Add(this.config_tab);
            this.tab_ctrl.Controls.Add(this.tabPage2);
            this.tab_ctrl.Controls.Add(this.tabPage1);
            this.tab_ctrl.Controls.Add(this.tabPage7);
            this.tab_ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_ctrl.Enabled = false;
            this.tab_ctrl.Location = new System.Drawing.Point(0, 0);
            this.tab_ctrl.Name = "tab_ctrl";
            this.tab_ctrl.SelectedIndex = 0;
            this.tab_ctrl.Size = new System.Drawing.Size(547, 512);
            this.tab_ctrl.TabIndex = 3;
            // 
            // config_tab
            // 
            this.config_tab.Controls.Add(this.xmitSelectControl1);
            this.config_tab.Location = new System.Drawing.Point(4, 22);
            this.config_tab.Name = "config_tab";
            this.config_tab.Size = new System.Drawing.Size(539, 486);
            this.config_tab.TabIndex = 3;
            this.config_tab.Text = "Configurações";
            this.config_tab.UseVisualStyleBackColor = true;
            // 
            // xmitSelectControl1
            // 
            this.xmitSelectControl1.Location = new System.Drawing.Point(8, 3);
            this.xmitSelectControl1.Name = "xmitSelectControl1";
            this.xmitSelectControl1.Size = new System.Drawing.Size(783, 533);
            this.xmitSelectControl1.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tab1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(539, 486);
            this.tabPage2.TabIndex = 4;
            this.tabPage2.Text = "Sensores";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.tabPage3);
            this.tab1.Controls.Add(this.tabPage4);
            this.tab1.Controls.Add(this.tabPage5);
            this.tab1.Controls.Add(this.tabPage6);
            this.tab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab1.Location = new System.Drawing.Point(0, 0);
            this.tab1.Name = "tab1";
            this.tab1.SelectedIndex = 0;
            this.tab1.Size = new System.Drawing.Size(539, 486);
            this.tab1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.sensorSelectControl1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(531, 460);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Sensor 1";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // sensorSelectControl1
            // 
            this.sensorSelectControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sensorSelectControl1.Location = new System.Drawing.Point(3, 3);
            this.sensorSelectControl1.Name = "sensorSelectControl1";
            this.sensorSelectControl1.Size = new System.Drawing.Size(525, 454);
            this.sensorSelectControl1.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.sensorSelectControl2);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(531, 460);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "Sensor 2";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // sensorSelectControl2
            // 
            this.sensorSelectControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sensorSelectControl2.Location = new System.Drawing.Point(3, 3);
            this.sensorSelectControl2.Name = "sensorSelectControl2";
            this.sensorSelectControl2.Size = new System.Drawing.Size(525, 454);
            this.sensorSelectControl2.TabIndex = 1;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.sensorSelectControl3);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(531, 460);
            this.tabPage5.TabIndex = 2;
            this.tabPage5.Text = "Sensor 3";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // sensorSelectControl3
            // 
            this.sensorSelectControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sensorSelectControl3.Location = new System.Drawing.Point(3, 3);
            this.sensorSelectControl3.Name = "sensorSelectControl3";
            this.sensorSelectControl3.Size = new System.Drawing.Size(525, 454);
            this.sensorSelectControl3.TabIndex = 1;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.sensorSelectControl4);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(531, 460);
            this.tabPage6.TabIndex = 3;
            this.tabPage6.Text = "Sensor 4";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // sensorSelectControl4
            // 
            this.sensorSelectControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sensorSelectControl4.Location = new System.Drawing.Point(3, 3);
            this.sensorSelectControl4.Name = "sensorSelectControl4";
            this.sensorSelectControl4.Size = new System.Drawing.Size(525, 454);
            this.sensorSelectControl4.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.registerPage);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(539, 486);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Registros";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // registerPage
            // 
            this.registerPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerPage.Location = new System.Drawing.Point(0, 0);
            this.registerPage.Name = "registerPage";
            this.registerPage.Size = new System.Drawing.Size(539, 486);
            this.registerPage.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.logPage);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(539, 486);
            this.tabPage7.TabIndex = 5;
            this.tabPage7.Text = "Log";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // logPage
            // 
            this.logPage.BackColor = System.Drawing.SystemColors.Window;
            this.logPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logPage.Location = new System.Drawing.Point(3, 3);
            this.logPage.Name = "logPage";
            this.logPage.Size = new System.Drawing.Size(533, 480);
            this.logPage.TabIndex = 0;
            // 
            // atualizar_bt
            // 
            this.atualizar_bt.Enabled = false;
            this.atualizar_bt.Location = new System.Drawing.Point(389, 5);
            this.atualizar_bt.Name = "atualizar_bt";
            this.atualizar_bt.Size = new System.Drawing.Size(109, 23);
            this.atualizar_bt.TabIndex = 34;
            this.atualizar_bt.Text = "Atualizar firmware";
            this.atualizar_bt.UseVisualStyleBackColor = true;
            this.atualizar_bt.Visible = false;
            this.atualizar_bt.Click += new System.EventHandler(this.atualizar_bt_Click);
            // 
            // load_fw_dialog
            // 
            this.load_fw_dialog.FileName = "new_fw.bin";
            this.load_fw_dialog.Filter = "|*.bin";
            // 
            // disconnect_bt
            // 
            this.disconnect_bt.Enabled = false;
            this.disconnect_bt.Location = new System.Drawing.Point(292, 5);
            this.disconnect_bt.Name = "disconnect_bt";
            this.disconnect_bt.Size = new System.Drawing.Size(84, 23);
            this.disconnect_bt.TabIndex = 35;
            this.disconnect_bt.Text = "Desconectar";
            this.disconnect_bt.UseVisualStyleBackColor = true;
            this.disconnect_bt.Click += new System.EventHandler(this.disconnect_bt_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.serial_if_ctrl);
            this.panel1.Controls.Add(this.disconnect_bt);
            this.panel1.Controls.Add(this.connect_bt);
            this.panel1.Controls.Add(this.atualizar_bt);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(547, 39);
            this.panel1.TabIndex = 36;
            // 
            // serial_if_ctrl
            // 
            this.serial_if_ctrl.Location = new System.Drawing.Point(0, 3);
            this.serial_if_ctrl.Name = "serial_if_ctrl";
            this.serial_if_ctrl.Size = new System.Drawing.Size(206, 28);
            this.serial_if_ctrl.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 551);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(547, 29);
            this.panel2.TabIndex = 37;
            // 
            // panel4
            // 
            this.panel4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel4.AutoSize = true;
            this.panel4.Controls.Add(this.read_bt);
            this.panel4.Controls.Add(this.write_bt);
            this.panel4.Location = new System.Drawing.Point(107, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(329, 30);
            this.panel4.TabIndex = 32;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tab_ctrl);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 39);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(547, 512);
            this.panel3.TabIndex = 38;
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(547, 602);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.status_bar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(520, 641);
            this.Name = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.status_bar.ResumeLayout(false);
            this.status_bar.PerformLayout();
            this.status_pg.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tab_ctrl.ResumeLayout(false);
            this.config_tab.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tab1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
        
        private System.Threading.Timer clock_timer;
        private EvteRel.Forms.FormControl formControl;
        private System.Windows.Forms.Button connect_bt;
        private System.Windows.Forms.StatusStrip status_bar;
        private System.Windows.Forms.ToolStripStatusLabel status_label;
        private System.Windows.Forms.ToolStripProgressBar progress_bar;
        public EvteRel.Controls.StatusIDControl statusIDControl;
        public System.Windows.Forms.SaveFileDialog save_file_dialog;
        private System.Windows.Forms.Button write_bt;
        private System.Windows.Forms.Button read_bt;
        private System.Windows.Forms.TabPage status_pg;
        private System.Windows.Forms.TabControl tab_ctrl;
        private System.Windows.Forms.TabPage tabPage1;
        public EvteRel.Controls.RegisterPageControl registerPage;
        public EvteRel.Controls.DeviceStatusControl deviceStatus;
        private System.Windows.Forms.Button atualizar_bt;
        private System.Windows.Forms.OpenFileDialog load_fw_dialog;
        private System.Windows.Forms.TabPage config_tab;
        private EvteRel.Controls.SimpleSerialControl serial_if_ctrl;
        private System.Windows.Forms.Button disconnect_bt;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tab1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage7;
        public EvteRel.Controls.ErrorLogControl logPage;
        public EvteRel.Controls.ClockControl clockControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel4;
        public EvteRel.Controls.Sensors.SensorSelectControl sensorSelectControl1;
        public EvteRel.Controls.Sensors.SensorSelectControl sensorSelectControl2;
        public EvteRel.Controls.Sensors.SensorSelectControl sensorSelectControl3;
        public EvteRel.Controls.Sensors.SensorSelectControl sensorSelectControl4;
        private System.Windows.Forms.TabPage tabPage6;
        public EvteRel.Controls.Xmits.XmitSelectControl xmitSelectControl1;
        public System.Windows.Forms.ToolStripStatusLabel stripStatusLabelXML;
        private System.Windows.Forms.RichTextBox log_rtb;
        public System.Windows.Forms.ToolStripStatusLabel stripStatusLabelTxt;
    }
}
