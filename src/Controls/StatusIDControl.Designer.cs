using EvteRel.Data;
using EvteRel.Helpers;
using System;
using System.Windows.Forms;

namespace EvteRel.Controls
{
    public partial class StatusIDControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private GroupBox gp_id;
        private Label label24;
        private Label label6;
        private Label label16;
        private Label label11;
        private Label label12;
        private Label label14;
        private TextBox device_label_tb;
        private Label label1;
        private Label label2;
        private TextBox app_ver_lb;
        private TextBox fw_ver_lb;
        private TextBox hw_ver_lb;
        private TextBox fab_date_lb;
        private TextBox serial_lb;
        private TextBox product_lb;
        private TextBox manufacturer_lb;
        private Button adm_bt;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gp_id = new GroupBox();
            this.app_ver_lb = new TextBox();
            this.fw_ver_lb = new TextBox();
            this.hw_ver_lb = new TextBox();
            this.fab_date_lb = new TextBox();
            this.serial_lb = new TextBox();
            this.product_lb = new TextBox();
            this.manufacturer_lb = new TextBox();
            this.label2 = new Label();
            this.device_label_tb = new TextBox();
            this.label1 = new Label();
            this.label24 = new Label();
            this.label6 = new Label();
            this.label16 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label14 = new Label();
            this.adm_bt = new Button();
            this.gp_id.SuspendLayout();
            this.SuspendLayout();
            // 
            // gp_id
            // 
            this.gp_id.Controls.Add(this.app_ver_lb);
            this.gp_id.Controls.Add(this.fw_ver_lb);
            this.gp_id.Controls.Add(this.hw_ver_lb);
            this.gp_id.Controls.Add(this.fab_date_lb);
            this.gp_id.Controls.Add(this.serial_lb);
            this.gp_id.Controls.Add(this.product_lb);
            this.gp_id.Controls.Add(this.manufacturer_lb);
            this.gp_id.Controls.Add(this.label2);
            this.gp_id.Controls.Add(this.device_label_tb);
            this.gp_id.Controls.Add(this.label1);
            this.gp_id.Controls.Add(this.label24);
            this.gp_id.Controls.Add(this.label6);
            this.gp_id.Controls.Add(this.label16);
            this.gp_id.Controls.Add(this.label11);
            this.gp_id.Controls.Add(this.label12);
            this.gp_id.Controls.Add(this.label14);
            this.gp_id.Controls.Add(this.adm_bt);
            this.gp_id.Dock = DockStyle.Fill;
            this.gp_id.Location = new System.Drawing.Point(0, 0);
            this.gp_id.Name = "gp_id";
            this.gp_id.Size = new System.Drawing.Size(254, 227);
            this.gp_id.TabIndex = 20;
            this.gp_id.TabStop = false;
            this.gp_id.Text = "Identificação";
            this.gp_id.Enter += new EventHandler(this.gp_id_Enter);
            // 
            // app_ver_lb
            // 
            this.app_ver_lb.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.app_ver_lb.BorderStyle = BorderStyle.None;
            this.app_ver_lb.Location = new System.Drawing.Point(116, 205);
            this.app_ver_lb.MaxLength = 64;
            this.app_ver_lb.Name = "app_ver_lb";
            this.app_ver_lb.ReadOnly = true;
            this.app_ver_lb.Size = new System.Drawing.Size(103, 13);
            this.app_ver_lb.TabIndex = 36;
            this.app_ver_lb.TabStop = false;
            // 
            // fw_ver_lb
            // 
            this.fw_ver_lb.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.fw_ver_lb.BorderStyle = BorderStyle.None;
            this.fw_ver_lb.Location = new System.Drawing.Point(116, 178);
            this.fw_ver_lb.MaxLength = 64;
            this.fw_ver_lb.Name = "fw_ver_lb";
            this.fw_ver_lb.ReadOnly = true;
            this.fw_ver_lb.Size = new System.Drawing.Size(103, 13);
            this.fw_ver_lb.TabIndex = 35;
            this.fw_ver_lb.TabStop = false;
            // 
            // hw_ver_lb
            // 
            this.hw_ver_lb.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.hw_ver_lb.BorderStyle = BorderStyle.None;
            this.hw_ver_lb.Location = new System.Drawing.Point(116, 151);
            this.hw_ver_lb.MaxLength = 64;
            this.hw_ver_lb.Name = "hw_ver_lb";
            this.hw_ver_lb.ReadOnly = true;
            this.hw_ver_lb.Size = new System.Drawing.Size(103, 13);
            this.hw_ver_lb.TabIndex = 34;
            this.hw_ver_lb.TabStop = false;
            // 
            // fab_date_lb
            // 
            this.fab_date_lb.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.fab_date_lb.BorderStyle = BorderStyle.None;
            this.fab_date_lb.Location = new System.Drawing.Point(116, 124);
            this.fab_date_lb.MaxLength = 64;
            this.fab_date_lb.Name = "fab_date_lb";
            this.fab_date_lb.ReadOnly = true;
            this.fab_date_lb.Size = new System.Drawing.Size(103, 13);
            this.fab_date_lb.TabIndex = 33;
            this.fab_date_lb.TabStop = false;
            // 
            // serial_lb
            // 
            this.serial_lb.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.serial_lb.BorderStyle = BorderStyle.None;
            this.serial_lb.Location = new System.Drawing.Point(116, 97);
            this.serial_lb.MaxLength = 64;
            this.serial_lb.Name = "serial_lb";
            this.serial_lb.ReadOnly = true;
            this.serial_lb.Size = new System.Drawing.Size(103, 13);
            this.serial_lb.TabIndex = 32;
            this.serial_lb.TabStop = false;
            // 
            // product_lb
            // 
            this.product_lb.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.product_lb.BorderStyle = BorderStyle.None;
            this.product_lb.Location = new System.Drawing.Point(116, 70);
            this.product_lb.MaxLength = 64;
            this.product_lb.Name = "product_lb";
            this.product_lb.ReadOnly = true;
            this.product_lb.Size = new System.Drawing.Size(103, 13);
            this.product_lb.TabIndex = 31;
            this.product_lb.TabStop = false;
            // 
            // manufacturer_lb
            // 
            this.manufacturer_lb.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.manufacturer_lb.BorderStyle = BorderStyle.None;
            this.manufacturer_lb.Location = new System.Drawing.Point(116, 43);
            this.manufacturer_lb.MaxLength = 64;
            this.manufacturer_lb.Name = "manufacturer_lb";
            this.manufacturer_lb.ReadOnly = true;
            this.manufacturer_lb.Size = new System.Drawing.Size(103, 13);
            this.manufacturer_lb.TabIndex = 30;
            this.manufacturer_lb.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 205);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 28;
            this.label2.Text = "Hash App:";
            this.label2.Click += new EventHandler(this.label2_Click);
            // 
            // device_label_tb
            // 
            this.device_label_tb.Location = new System.Drawing.Point(81, 16);
            this.device_label_tb.MaxLength = 64;
            this.device_label_tb.Name = "device_label_tb";
            this.device_label_tb.Size = new System.Drawing.Size(155, 20);
            this.device_label_tb.TabIndex = 27;
            this.device_label_tb.TextChanged += new EventHandler(this.device_label_tb_TextChanged);
            this.device_label_tb.KeyPress += new KeyPressEventHandler(this.device_label_tb_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Identificador: ";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(9, 178);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(55, 13);
            this.label24.TabIndex = 24;
            this.label24.Text = "Hash FW:";
            this.label24.Click += new EventHandler(this.label24_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 151);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "Versão do hardware:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 124);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(101, 13);
            this.label16.TabIndex = 13;
            this.label16.Text = "Data de fabricação:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 70);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Produto:";
            this.label11.Click += new EventHandler(this.label11_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 97);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(87, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "Número de série:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 13);
            this.label14.TabIndex = 5;
            this.label14.Text = "Fabricante:";
            this.label14.Click += new EventHandler(this.label14_Click);
            // 
            // adm_bt
            // 
            this.adm_bt.Location = new System.Drawing.Point(68, 186);
            this.adm_bt.Name = "adm_bt";
            this.adm_bt.Size = new System.Drawing.Size(46, 23);
            this.adm_bt.TabIndex = 37;
            this.adm_bt.Text = "Admin";
            this.adm_bt.UseVisualStyleBackColor = true;
            this.adm_bt.Click += new EventHandler(this.adm_bt_Click);
            // 
            // StatusIDControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gp_id);
            this.Name = "StatusIDControl";
            this.Size = new System.Drawing.Size(254, 227);
            this.gp_id.ResumeLayout(false);
            this.gp_id.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
