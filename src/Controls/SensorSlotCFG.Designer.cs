namespace EvteRel.Controls
{
    partial class SensorSlotCFG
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
            this.label1 = new System.Windows.Forms.Label();
            this.tipo_lb = new System.Windows.Forms.Label();
            this.serial_lb = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.vwcfg1 = new EvteRel.Controls.Sensors.VWControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tipo: ";
            // 
            // tipo_lb
            // 
            this.tipo_lb.AutoSize = true;
            this.tipo_lb.Location = new System.Drawing.Point(45, 4);
            this.tipo_lb.Name = "tipo_lb";
            this.tipo_lb.Size = new System.Drawing.Size(0, 13);
            this.tipo_lb.TabIndex = 1;
            // 
            // serial_lb
            // 
            this.serial_lb.AutoSize = true;
            this.serial_lb.Location = new System.Drawing.Point(299, 4);
            this.serial_lb.Name = "serial_lb";
            this.serial_lb.Size = new System.Drawing.Size(0, 13);
            this.serial_lb.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(216, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Serial number: ";
            // 
            // vwcfg1
            // 
            this.vwcfg1.Location = new System.Drawing.Point(4, 25);
            this.vwcfg1.Name = "vwcfg1";
            this.vwcfg1.Size = new System.Drawing.Size(457, 190);
            this.vwcfg1.TabIndex = 4;
            // 
            // SensorSlotCFG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vwcfg1);
            this.Controls.Add(this.serial_lb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tipo_lb);
            this.Controls.Add(this.label1);
            this.Name = "SensorSlotCFG";
            this.Size = new System.Drawing.Size(476, 342);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label tipo_lb;
        private System.Windows.Forms.Label serial_lb;
        private System.Windows.Forms.Label label3;
        private Sensors.VWControl vwcfg1;
    }
}
