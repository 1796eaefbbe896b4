namespace EvteRel.Controls
{
    partial class ClockControl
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
            this.clock_gp = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.time_now_cb = new System.Windows.Forms.CheckBox();
            this.sc800_timedate_tb = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.date_time_pk = new System.Windows.Forms.DateTimePicker();
            this.clock_gp.SuspendLayout();
            this.SuspendLayout();
            // 
            // clock_gp
            // 
            this.clock_gp.Controls.Add(this.label5);
            this.clock_gp.Controls.Add(this.button1);
            this.clock_gp.Controls.Add(this.time_now_cb);
            this.clock_gp.Controls.Add(this.sc800_timedate_tb);
            this.clock_gp.Controls.Add(this.label4);
            this.clock_gp.Controls.Add(this.date_time_pk);
            this.clock_gp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clock_gp.Location = new System.Drawing.Point(0, 0);
            this.clock_gp.Name = "clock_gp";
            this.clock_gp.Size = new System.Drawing.Size(316, 145);
            this.clock_gp.TabIndex = 8;
            this.clock_gp.TabStop = false;
            this.clock_gp.Text = "Relógio";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "Alterar data e hora:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(144, 75);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 24);
            this.button1.TabIndex = 22;
            this.button1.Text = "Atualizar relógio";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // time_now_cb
            // 
            this.time_now_cb.AutoSize = true;
            this.time_now_cb.Checked = true;
            this.time_now_cb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.time_now_cb.Location = new System.Drawing.Point(144, 105);
            this.time_now_cb.Name = "time_now_cb";
            this.time_now_cb.Size = new System.Drawing.Size(118, 17);
            this.time_now_cb.TabIndex = 23;
            this.time_now_cb.Text = "Sincronizar com PC";
            this.time_now_cb.UseVisualStyleBackColor = true;
            this.time_now_cb.CheckedChanged += new System.EventHandler(this.time_now_cb_CheckedChanged);
            // 
            // sc800_timedate_tb
            // 
            this.sc800_timedate_tb.Location = new System.Drawing.Point(78, 21);
            this.sc800_timedate_tb.Name = "sc800_timedate_tb";
            this.sc800_timedate_tb.ReadOnly = true;
            this.sc800_timedate_tb.Size = new System.Drawing.Size(113, 20);
            this.sc800_timedate_tb.TabIndex = 25;
            this.sc800_timedate_tb.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 24;
            this.label4.Text = "Data e hora:";
            // 
            // date_time_pk
            // 
            this.date_time_pk.CustomFormat = "dd/MM/yy:HH:mm:ss";
            this.date_time_pk.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date_time_pk.Location = new System.Drawing.Point(9, 75);
            this.date_time_pk.Name = "date_time_pk";
            this.date_time_pk.Size = new System.Drawing.Size(129, 20);
            this.date_time_pk.TabIndex = 21;
            // 
            // ClockControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clock_gp);
            this.Name = "ClockControl";
            this.Size = new System.Drawing.Size(316, 145);
            this.clock_gp.ResumeLayout(false);
            this.clock_gp.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox clock_gp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox time_now_cb;
        private System.Windows.Forms.TextBox sc800_timedate_tb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker date_time_pk;
    }
}
