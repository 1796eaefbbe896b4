namespace EvteRel
{
    partial class DeviceAdminPanel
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

        private void InitializeComponent()
        {
            this.sn_tb = new System.Windows.Forms.TextBox();
            this.fabdate_tb = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.sn_write_bt = new System.Windows.Forms.Button();
            this.fabdate_write_bt = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.vbat_slope_tb = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.vbat_offset_tb = new System.Windows.Forms.TextBox();
            this.write_vbat_cfg_bt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // sn_tb
            // 
            this.sn_tb.Location = new System.Drawing.Point(119, 12);
            this.sn_tb.Name = "sn_tb";
            this.sn_tb.Size = new System.Drawing.Size(100, 20);
            this.sn_tb.TabIndex = 0;
            // 
            // fabdate_tb
            // 
            this.fabdate_tb.Location = new System.Drawing.Point(119, 38);
            this.fabdate_tb.Name = "fabdate_tb";
            this.fabdate_tb.Size = new System.Drawing.Size(100, 20);
            this.fabdate_tb.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Serial Number:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Data de fabricação:";
            // 
            // sn_write_bt
            // 
            this.sn_write_bt.Location = new System.Drawing.Point(232, 9);
            this.sn_write_bt.Name = "sn_write_bt";
            this.sn_write_bt.Size = new System.Drawing.Size(75, 23);
            this.sn_write_bt.TabIndex = 4;
            this.sn_write_bt.Text = "Escrever";
            this.sn_write_bt.UseVisualStyleBackColor = true;
            this.sn_write_bt.Click += new System.EventHandler(this.sn_write_bt_Click);
            // 
            // fabdate_write_bt
            // 
            this.fabdate_write_bt.Location = new System.Drawing.Point(232, 35);
            this.fabdate_write_bt.Name = "fabdate_write_bt";
            this.fabdate_write_bt.Size = new System.Drawing.Size(75, 23);
            this.fabdate_write_bt.TabIndex = 5;
            this.fabdate_write_bt.Text = "Escrever";
            this.fabdate_write_bt.UseVisualStyleBackColor = true;
            this.fabdate_write_bt.Click += new System.EventHandler(this.fabdate_write_bt_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "VBAT Slope:";
            // 
            // vbat_slope_tb
            // 
            this.vbat_slope_tb.Location = new System.Drawing.Point(119, 64);
            this.vbat_slope_tb.Name = "vbat_slope_tb";
            this.vbat_slope_tb.Size = new System.Drawing.Size(100, 20);
            this.vbat_slope_tb.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "VBAT Offset:";
            // 
            // vbat_offset_tb
            // 
            this.vbat_offset_tb.Location = new System.Drawing.Point(119, 90);
            this.vbat_offset_tb.Name = "vbat_offset_tb";
            this.vbat_offset_tb.Size = new System.Drawing.Size(100, 20);
            this.vbat_offset_tb.TabIndex = 8;
            // 
            // write_vbat_cfg_bt
            // 
            this.write_vbat_cfg_bt.Location = new System.Drawing.Point(231, 73);
            this.write_vbat_cfg_bt.Name = "write_vbat_cfg_bt";
            this.write_vbat_cfg_bt.Size = new System.Drawing.Size(75, 23);
            this.write_vbat_cfg_bt.TabIndex = 10;
            this.write_vbat_cfg_bt.Text = "Escrever";
            this.write_vbat_cfg_bt.UseVisualStyleBackColor = true;
            this.write_vbat_cfg_bt.Click += new System.EventHandler(this.write_vbat_cfg_bt_Click);
            // 
            // DeviceAdminPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 266);
            this.Controls.Add(this.write_vbat_cfg_bt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.vbat_offset_tb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.vbat_slope_tb);
            this.Controls.Add(this.fabdate_write_bt);
            this.Controls.Add(this.sn_write_bt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fabdate_tb);
            this.Controls.Add(this.sn_tb);
            this.Name = "DeviceAdminPanel";
            this.Text = "Device Admin Panel";
            this.Load += new System.EventHandler(this.DeviceAdminPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox sn_tb;
        private System.Windows.Forms.TextBox fabdate_tb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button sn_write_bt;
        private System.Windows.Forms.Button fabdate_write_bt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox vbat_slope_tb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox vbat_offset_tb;
        private System.Windows.Forms.Button write_vbat_cfg_bt;
    }
}
