using EvteRel.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvteRel.Controls.Xmits
{
    public partial class LoraControl
    {
        List<Data.ControlData> _controlDataList;

        private System.ComponentModel.IContainer components = null;

        private GroupBox groupBox2;
        private TextBox dev_tb;
        private Label label2;
        private TextBox ak_tb;
        private Label label7;
        private TextBox nk_tb;
        private Label label6;

        void FillControlDataList()
        {
            _controlDataList = new List<Data.ControlData>();
            _controlDataList.Add(new Data.ControlData("Network", GetNetworkKey));
            _controlDataList.Add(new Data.ControlData("Application", GetApplicationKey));
            _controlDataList.Add(new Data.ControlData("Device", GetDeviceID));
        }

        public Data.ControlData[] getControlData()
        {
            if (object.Equals(null, _controlDataList)) FillControlDataList();
            return _controlDataList.ToArray();
        }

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
            this.groupBox2 = new GroupBox();
            this.dev_tb = new TextBox();
            this.label2 = new Label();
            this.ak_tb = new TextBox();
            this.label7 = new Label();
            this.nk_tb = new TextBox();
            this.label6 = new Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dev_tb);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.ak_tb);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.nk_tb);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(478, 117);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "LoRa";
            // 
            // dev_tb
            // 
            this.dev_tb.Location = new System.Drawing.Point(92, 83);
            this.dev_tb.MaxLength = 64;
            this.dev_tb.Name = "dev_tb";
            this.dev_tb.Size = new System.Drawing.Size(266, 20);
            this.dev_tb.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Device ID:";
            // 
            // ak_tb
            // 
            this.ak_tb.Location = new System.Drawing.Point(92, 52);
            this.ak_tb.MaxLength = 64;
            this.ak_tb.Name = "ak_tb";
            this.ak_tb.Size = new System.Drawing.Size(266, 20);
            this.ak_tb.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Application Key:";
            // 
            // nk_tb
            // 
            this.nk_tb.Location = new System.Drawing.Point(92, 21);
            this.nk_tb.MaxLength = 32;
            this.nk_tb.Name = "nk_tb";
            this.nk_tb.Size = new System.Drawing.Size(266, 20);
            this.nk_tb.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Network Key:";
            // 
            // LoraControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "LoraControl";
            this.Size = new System.Drawing.Size(489, 126);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
