namespace EvteRel.Controls
{
    partial class SimpleSerialControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.port_lb = new System.Windows.Forms.Label();
            this.serial_ports_cb = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // port_lb
            // 
            this.port_lb.AutoSize = true;
            this.port_lb.Location = new System.Drawing.Point(3, 7);
            this.port_lb.Name = "port_lb";
            this.port_lb.Size = new System.Drawing.Size(35, 13);
            this.port_lb.TabIndex = 5;
            this.port_lb.Text = "Porta:";
            // 
            // serial_ports_cb
            // 
            this.serial_ports_cb.FormattingEnabled = true;
            this.serial_ports_cb.Location = new System.Drawing.Point(44, 3);
            this.serial_ports_cb.Name = "serial_ports_cb";
            this.serial_ports_cb.Size = new System.Drawing.Size(159, 21);
            this.serial_ports_cb.TabIndex = 4;
            this.serial_ports_cb.DropDown += new System.EventHandler(this.serial_ports_cb_DropDown);
            // 
            // SimpleSerialControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.port_lb);
            this.Controls.Add(this.serial_ports_cb);
            this.Name = "SimpleSerialControl";
            this.Size = new System.Drawing.Size(206, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label port_lb;
        private System.Windows.Forms.ComboBox serial_ports_cb;
    }
}
