namespace EvteRel.Controls
{
    partial class ErrorLogControl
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
            this.download_log_bt = new System.Windows.Forms.Button();
            this.save_log_bt = new System.Windows.Forms.Button();
            this.error_log_tb = new System.Windows.Forms.RichTextBox();
            this.clear_log_bt = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // download_log_bt
            // 
            this.download_log_bt.Location = new System.Drawing.Point(3, 3);
            this.download_log_bt.Name = "download_log_bt";
            this.download_log_bt.Size = new System.Drawing.Size(84, 23);
            this.download_log_bt.TabIndex = 0;
            this.download_log_bt.Text = "Download";
            this.download_log_bt.UseVisualStyleBackColor = true;
            this.download_log_bt.Click += new System.EventHandler(this.download_log_bt_Click);
            // 
            // save_log_bt
            // 
            this.save_log_bt.Location = new System.Drawing.Point(93, 3);
            this.save_log_bt.Name = "save_log_bt";
            this.save_log_bt.Size = new System.Drawing.Size(75, 23);
            this.save_log_bt.TabIndex = 1;
            this.save_log_bt.Text = "Salvar";
            this.save_log_bt.UseVisualStyleBackColor = true;
            this.save_log_bt.Click += new System.EventHandler(this.save_log_bt_Click);
            // 
            // error_log_tb
            // 
            this.error_log_tb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.error_log_tb.Location = new System.Drawing.Point(0, 0);
            this.error_log_tb.Name = "error_log_tb";
            this.error_log_tb.ReadOnly = true;
            this.error_log_tb.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.error_log_tb.Size = new System.Drawing.Size(490, 406);
            this.error_log_tb.TabIndex = 3;
            this.error_log_tb.Text = "";
            // 
            // clear_log_bt
            // 
            this.clear_log_bt.Location = new System.Drawing.Point(174, 3);
            this.clear_log_bt.Name = "clear_log_bt";
            this.clear_log_bt.Size = new System.Drawing.Size(75, 23);
            this.clear_log_bt.TabIndex = 2;
            this.clear_log_bt.Text = "Limpar";
            this.clear_log_bt.UseVisualStyleBackColor = true;
            this.clear_log_bt.Click += new System.EventHandler(this.clear_log_bt_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.download_log_bt);
            this.splitContainer1.Panel1.Controls.Add(this.save_log_bt);
            this.splitContainer1.Panel1.Controls.Add(this.clear_log_bt);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.error_log_tb);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(490, 440);
            this.splitContainer1.SplitterDistance = 30;
            this.splitContainer1.TabIndex = 6;
            // 
            // ErrorLogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ErrorLogControl";
            this.Size = new System.Drawing.Size(490, 440);
            this.Load += new System.EventHandler(this.ErrorLogControl_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button download_log_bt;
        private System.Windows.Forms.Button save_log_bt;
        public System.Windows.Forms.RichTextBox error_log_tb;
        private System.Windows.Forms.Button clear_log_bt;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
