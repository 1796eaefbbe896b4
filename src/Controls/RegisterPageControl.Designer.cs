namespace EvteRel.Controls
{
    partial class RegisterPageControl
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
            this.log_force_bt = new System.Windows.Forms.Button();
            this.download_regs_bt = new System.Windows.Forms.Button();
            this.register_status_gp = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.modreg_capacity_tb = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.modreg_count_tb = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.modreg_data_list = new System.Windows.Forms.ListView();
            this.erase_regs_bt = new System.Windows.Forms.Button();
            this.save_regs_bt = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btn_copyclip = new System.Windows.Forms.Button();
            this.register_status_gp.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // log_force_bt
            // 
            this.log_force_bt.Location = new System.Drawing.Point(14, 3);
            this.log_force_bt.Name = "log_force_bt";
            this.log_force_bt.Size = new System.Drawing.Size(140, 23);
            this.log_force_bt.TabIndex = 18;
            this.log_force_bt.Text = "Forçar aquisição e envio";
            this.log_force_bt.UseVisualStyleBackColor = true;
            this.log_force_bt.Click += new System.EventHandler(this.log_force_bt_Click);
            // 
            // download_regs_bt
            // 
            this.download_regs_bt.Location = new System.Drawing.Point(3, 3);
            this.download_regs_bt.Name = "download_regs_bt";
            this.download_regs_bt.Size = new System.Drawing.Size(131, 23);
            this.download_regs_bt.TabIndex = 0;
            this.download_regs_bt.Text = "Download dos registros";
            this.download_regs_bt.UseVisualStyleBackColor = true;
            this.download_regs_bt.Click += new System.EventHandler(this.download_regs_bt_Click_1);
            // 
            // register_status_gp
            // 
            this.register_status_gp.Controls.Add(this.label1);
            this.register_status_gp.Controls.Add(this.modreg_capacity_tb);
            this.register_status_gp.Controls.Add(this.label38);
            this.register_status_gp.Controls.Add(this.modreg_count_tb);
            this.register_status_gp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.register_status_gp.Location = new System.Drawing.Point(0, 35);
            this.register_status_gp.Name = "register_status_gp";
            this.register_status_gp.Size = new System.Drawing.Size(490, 46);
            this.register_status_gp.TabIndex = 10;
            this.register_status_gp.TabStop = false;
            this.register_status_gp.Text = "Status da memória dos registros";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(216, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Capacidade:";
            // 
            // modreg_capacity_tb
            // 
            this.modreg_capacity_tb.Location = new System.Drawing.Point(289, 21);
            this.modreg_capacity_tb.Name = "modreg_capacity_tb";
            this.modreg_capacity_tb.ReadOnly = true;
            this.modreg_capacity_tb.Size = new System.Drawing.Size(71, 20);
            this.modreg_capacity_tb.TabIndex = 11;
            this.modreg_capacity_tb.TabStop = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(8, 24);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(120, 13);
            this.label38.TabIndex = 10;
            this.label38.Text = "Registros armazenados:";
            // 
            // modreg_count_tb
            // 
            this.modreg_count_tb.Location = new System.Drawing.Point(136, 21);
            this.modreg_count_tb.Name = "modreg_count_tb";
            this.modreg_count_tb.ReadOnly = true;
            this.modreg_count_tb.Size = new System.Drawing.Size(73, 20);
            this.modreg_count_tb.TabIndex = 9;
            this.modreg_count_tb.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(490, 355);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Registros armazenados";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(3, 16);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.modreg_data_list);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btn_copyclip);
            this.splitContainer2.Panel2.Controls.Add(this.erase_regs_bt);
            this.splitContainer2.Panel2.Controls.Add(this.download_regs_bt);
            this.splitContainer2.Panel2.Controls.Add(this.save_regs_bt);
            this.splitContainer2.Size = new System.Drawing.Size(484, 336);
            this.splitContainer2.SplitterDistance = 302;
            this.splitContainer2.TabIndex = 20;
            // 
            // modreg_data_list
            // 
            this.modreg_data_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modreg_data_list.HideSelection = false;
            this.modreg_data_list.Location = new System.Drawing.Point(0, 0);
            this.modreg_data_list.Name = "modreg_data_list";
            this.modreg_data_list.Size = new System.Drawing.Size(484, 302);
            this.modreg_data_list.TabIndex = 5;
            this.modreg_data_list.UseCompatibleStateImageBehavior = false;
            this.modreg_data_list.View = System.Windows.Forms.View.Details;
            // 
            // erase_regs_bt
            // 
            this.erase_regs_bt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.erase_regs_bt.Location = new System.Drawing.Point(358, 3);
            this.erase_regs_bt.Name = "erase_regs_bt";
            this.erase_regs_bt.Size = new System.Drawing.Size(117, 23);
            this.erase_regs_bt.TabIndex = 2;
            this.erase_regs_bt.Text = "Limpar memória";
            this.erase_regs_bt.UseVisualStyleBackColor = true;
            this.erase_regs_bt.Click += new System.EventHandler(this.erase_regs_bt_Click_1);
            // 
            // save_regs_bt
            // 
            this.save_regs_bt.Location = new System.Drawing.Point(140, 3);
            this.save_regs_bt.Name = "save_regs_bt";
            this.save_regs_bt.Size = new System.Drawing.Size(103, 23);
            this.save_regs_bt.TabIndex = 1;
            this.save_regs_bt.Text = "Salvar em arquivo";
            this.save_regs_bt.UseVisualStyleBackColor = true;
            this.save_regs_bt.Click += new System.EventHandler(this.save_regs_bt_Click_1);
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
            this.splitContainer1.Panel1.Controls.Add(this.log_force_bt);
            this.splitContainer1.Panel1.Controls.Add(this.register_status_gp);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(490, 440);
            this.splitContainer1.SplitterDistance = 81;
            this.splitContainer1.TabIndex = 19;
            // 
            // btn_copyclip
            // 
            this.btn_copyclip.Location = new System.Drawing.Point(248, 2);
            this.btn_copyclip.Name = "btn_copyclip";
            this.btn_copyclip.Size = new System.Drawing.Size(104, 23);
            this.btn_copyclip.TabIndex = 3;
            this.btn_copyclip.Text = "Copiar";
            this.btn_copyclip.UseVisualStyleBackColor = true;
            this.btn_copyclip.Click += new System.EventHandler(this.btn_copyclip_Click);
            // 
            // RegisterPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "RegisterPageControl";
            this.Size = new System.Drawing.Size(490, 440);
            this.register_status_gp.ResumeLayout(false);
            this.register_status_gp.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button log_force_bt;
        private System.Windows.Forms.Button download_regs_bt;
        private System.Windows.Forms.GroupBox register_status_gp;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox modreg_count_tb;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView modreg_data_list;
        private System.Windows.Forms.Button erase_regs_bt;
        private System.Windows.Forms.Button save_regs_bt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox modreg_capacity_tb;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btn_copyclip;
    }
}
