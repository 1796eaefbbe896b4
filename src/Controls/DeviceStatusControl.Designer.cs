namespace EvteRel.Controls
{
    partial class DeviceStatusControl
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
            this.status_gp = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.vbat_tb = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.modreg_count_tb = new System.Windows.Forms.TextBox();
            this.vbat_btn = new System.Windows.Forms.Button();
            this.status_gp.SuspendLayout();
            this.SuspendLayout();
            // 
            // status_gp
            // 
            this.status_gp.Controls.Add(this.vbat_btn);
            this.status_gp.Controls.Add(this.label2);
            this.status_gp.Controls.Add(this.label1);
            this.status_gp.Controls.Add(this.vbat_tb);
            this.status_gp.Controls.Add(this.label38);
            this.status_gp.Controls.Add(this.modreg_count_tb);
            this.status_gp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.status_gp.Location = new System.Drawing.Point(0, 0);
            this.status_gp.Name = "status_gp";
            this.status_gp.Size = new System.Drawing.Size(255, 114);
            this.status_gp.TabIndex = 0;
            this.status_gp.TabStop = false;
            this.status_gp.Text = "Status";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "V";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 42;
            this.label1.Text = "Tensão Bateria:";
            // 
            // vbat_tb
            // 
            this.vbat_tb.Location = new System.Drawing.Point(95, 56);
            this.vbat_tb.Name = "vbat_tb";
            this.vbat_tb.ReadOnly = true;
            this.vbat_tb.Size = new System.Drawing.Size(61, 20);
            this.vbat_tb.TabIndex = 41;
            this.vbat_tb.TabStop = false;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(7, 21);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(85, 34);
            this.label38.TabIndex = 40;
            this.label38.Text = "Registros armazenados:";
            // 
            // modreg_count_tb
            // 
            this.modreg_count_tb.Location = new System.Drawing.Point(93, 21);
            this.modreg_count_tb.Name = "modreg_count_tb";
            this.modreg_count_tb.ReadOnly = true;
            this.modreg_count_tb.Size = new System.Drawing.Size(81, 20);
            this.modreg_count_tb.TabIndex = 39;
            this.modreg_count_tb.TabStop = false;
            // 
            // vbat_btn
            // 
            this.vbat_btn.Location = new System.Drawing.Point(177, 54);
            this.vbat_btn.Name = "vbat_btn";
            this.vbat_btn.Size = new System.Drawing.Size(75, 23);
            this.vbat_btn.TabIndex = 44;
            this.vbat_btn.Text = "Atualizar";
            this.vbat_btn.UseVisualStyleBackColor = true;
            this.vbat_btn.Click += new System.EventHandler(this.vbat_btn_Click);
            // 
            // DeviceStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.status_gp);
            this.Name = "DeviceStatusControl";
            this.Size = new System.Drawing.Size(255, 114);
            this.status_gp.ResumeLayout(false);
            this.status_gp.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox status_gp;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox modreg_count_tb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox vbat_tb;
        private System.Windows.Forms.Button vbat_btn;
    }
}
