namespace EvteRel.Controls.Sensors
{
    partial class AnalogControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_test = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.value_tb = new System.Windows.Forms.TextBox();
            this.cal_gp = new System.Windows.Forms.GroupBox();
            this.unit_tb = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.range_cb = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.offset_tb = new System.Windows.Forms.TextBox();
            this.slope_tb = new System.Windows.Forms.TextBox();
            this.id_tb = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lin_gp = new System.Windows.Forms.GroupBox();
            this.panel_extv = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.volt_cb = new System.Windows.Forms.ComboBox();
            this.warm_tb = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.extv_chk = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.cal_gp.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.lin_gp.SuspendLayout();
            this.panel_extv.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_test);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.value_tb);
            this.groupBox1.Location = new System.Drawing.Point(3, 192);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(461, 89);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Testar Conexão";
            // 
            // btn_test
            // 
            this.btn_test.Location = new System.Drawing.Point(9, 23);
            this.btn_test.Name = "btn_test";
            this.btn_test.Size = new System.Drawing.Size(103, 30);
            this.btn_test.TabIndex = 13;
            this.btn_test.Text = "Testar";
            this.btn_test.UseVisualStyleBackColor = true;
            this.btn_test.Click += new System.EventHandler(this.btn_test_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(140, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Valor:";
            // 
            // value_tb
            // 
            this.value_tb.Enabled = false;
            this.value_tb.Location = new System.Drawing.Point(180, 29);
            this.value_tb.Name = "value_tb";
            this.value_tb.ReadOnly = true;
            this.value_tb.Size = new System.Drawing.Size(81, 20);
            this.value_tb.TabIndex = 17;
            this.value_tb.TabStop = false;
            // 
            // cal_gp
            // 
            this.cal_gp.Controls.Add(this.unit_tb);
            this.cal_gp.Controls.Add(this.label7);
            this.cal_gp.Controls.Add(this.groupBox2);
            this.cal_gp.Controls.Add(this.id_tb);
            this.cal_gp.Controls.Add(this.label1);
            this.cal_gp.Controls.Add(this.lin_gp);
            this.cal_gp.Location = new System.Drawing.Point(3, 3);
            this.cal_gp.Name = "cal_gp";
            this.cal_gp.Size = new System.Drawing.Size(461, 183);
            this.cal_gp.TabIndex = 20;
            this.cal_gp.TabStop = false;
            this.cal_gp.Text = "Configuração";
            // 
            // unit_tb
            // 
            this.unit_tb.Location = new System.Drawing.Point(280, 20);
            this.unit_tb.Name = "unit_tb";
            this.unit_tb.Size = new System.Drawing.Size(110, 20);
            this.unit_tb.TabIndex = 17;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(221, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Unidade: ";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.range_cb);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.offset_tb);
            this.groupBox2.Controls.Add(this.slope_tb);
            this.groupBox2.Location = new System.Drawing.Point(244, 46);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(211, 131);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Ajustes";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Range:";
            // 
            // range_cb
            // 
            this.range_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.range_cb.FormattingEnabled = true;
            this.range_cb.Location = new System.Drawing.Point(69, 25);
            this.range_cb.Name = "range_cb";
            this.range_cb.Size = new System.Drawing.Size(136, 21);
            this.range_cb.TabIndex = 18;
            this.range_cb.SelectedIndexChanged += new System.EventHandler(this.range_cb_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 22;
            this.label6.Text = "Offset:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Slope:";
            // 
            // offset_tb
            // 
            this.offset_tb.Location = new System.Drawing.Point(69, 87);
            this.offset_tb.Name = "offset_tb";
            this.offset_tb.ReadOnly = true;
            this.offset_tb.Size = new System.Drawing.Size(136, 20);
            this.offset_tb.TabIndex = 23;
            // 
            // slope_tb
            // 
            this.slope_tb.Location = new System.Drawing.Point(69, 61);
            this.slope_tb.Name = "slope_tb";
            this.slope_tb.ReadOnly = true;
            this.slope_tb.Size = new System.Drawing.Size(136, 20);
            this.slope_tb.TabIndex = 5;
            // 
            // id_tb
            // 
            this.id_tb.Location = new System.Drawing.Point(83, 19);
            this.id_tb.Name = "id_tb";
            this.id_tb.Size = new System.Drawing.Size(110, 20);
            this.id_tb.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Identificador: ";
            // 
            // lin_gp
            // 
            this.lin_gp.Controls.Add(this.panel_extv);
            this.lin_gp.Controls.Add(this.extv_chk);
            this.lin_gp.Location = new System.Drawing.Point(9, 47);
            this.lin_gp.Name = "lin_gp";
            this.lin_gp.Size = new System.Drawing.Size(220, 130);
            this.lin_gp.TabIndex = 3;
            this.lin_gp.TabStop = false;
            this.lin_gp.Text = "Alimentação do Sensor";
            // 
            // panel_extv
            // 
            this.panel_extv.Controls.Add(this.label5);
            this.panel_extv.Controls.Add(this.label18);
            this.panel_extv.Controls.Add(this.label4);
            this.panel_extv.Controls.Add(this.volt_cb);
            this.panel_extv.Controls.Add(this.warm_tb);
            this.panel_extv.Controls.Add(this.label17);
            this.panel_extv.Location = new System.Drawing.Point(6, 43);
            this.panel_extv.Name = "panel_extv";
            this.panel_extv.Size = new System.Drawing.Size(208, 81);
            this.panel_extv.TabIndex = 22;
            this.panel_extv.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(134, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Volts";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(12, 7);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(46, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "Tensão:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(134, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "milisegundos";
            // 
            // volt_cb
            // 
            this.volt_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.volt_cb.FormattingEnabled = true;
            this.volt_cb.Location = new System.Drawing.Point(68, 4);
            this.volt_cb.Name = "volt_cb";
            this.volt_cb.Size = new System.Drawing.Size(60, 21);
            this.volt_cb.TabIndex = 1;
            // 
            // warm_tb
            // 
            this.warm_tb.Location = new System.Drawing.Point(68, 41);
            this.warm_tb.Name = "warm_tb";
            this.warm_tb.Size = new System.Drawing.Size(60, 20);
            this.warm_tb.TabIndex = 5;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(7, 38);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(60, 29);
            this.label17.TabIndex = 5;
            this.label17.Text = "Tempo de warm-up:";
            // 
            // extv_chk
            // 
            this.extv_chk.AutoSize = true;
            this.extv_chk.Location = new System.Drawing.Point(21, 24);
            this.extv_chk.Name = "extv_chk";
            this.extv_chk.Size = new System.Drawing.Size(64, 17);
            this.extv_chk.TabIndex = 7;
            this.extv_chk.Text = "Habilitar";
            this.extv_chk.UseVisualStyleBackColor = true;
            this.extv_chk.CheckedChanged += new System.EventHandler(this.chk_extv_CheckedChanged);
            // 
            // AnalogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cal_gp);
            this.Name = "AnalogControl";
            this.Size = new System.Drawing.Size(477, 299);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.cal_gp.ResumeLayout(false);
            this.cal_gp.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.lin_gp.ResumeLayout(false);
            this.lin_gp.PerformLayout();
            this.panel_extv.ResumeLayout(false);
            this.panel_extv.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_test;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox value_tb;
        private System.Windows.Forms.GroupBox cal_gp;
        private System.Windows.Forms.TextBox id_tb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox lin_gp;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox warm_tb;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox volt_cb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox extv_chk;
        private System.Windows.Forms.TextBox unit_tb;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox offset_tb;
        private System.Windows.Forms.TextBox slope_tb;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel_extv;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox range_cb;
    }
}
