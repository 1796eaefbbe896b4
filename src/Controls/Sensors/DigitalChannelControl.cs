/*
 * Shows one digital input channel: a read-only counter and state, an enable checkbox, and a box
 * and button for writing a new counter value. The checkbox switches the write box and button on
 * and off. A write click validates the typed number and asks for confirmation. It then clears the
 * status label and calls the handler set through SetWriteCounterButtonClick, handing it GetCounter
 * to read the typed text and NewCounterStatus to report back. Displayed readings arrive from
 * outside through SetCounterState.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRel.Controls.Sensors
{
    public class DigitalChannelControl : UserControl
    {
        private CheckBox chk_enable;
        private TextBox txt_state;
        private Label label1;
        private Label label2;
        private TextBox txt_counter;
        private TextBox txt_writecounter;
        private Label label5;
        private Button btn_writecounter;
        private Label lbl_write_status;
        private IContainer components = null;

        /// <summary>
        /// Holds one handler; SetWriteCounterButtonClick assigns rather than adds, so a later call
        /// drops the earlier handler.
        /// </summary>
        public event WriteCounterDelegate OnWriteCounterButtonClick = null;

        public DigitalChannelControl()
        {
            InitializeComponent();
        }

        public void SetWriteCounterButtonClick(WriteCounterDelegate func)
        {
            OnWriteCounterButtonClick = func;
        }

        /// <summary>
        /// Keeps the write box and button usable only while the channel is enabled; both start
        /// disabled in InitializeComponent.
        /// </summary>
        private void chk_enable_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_enable.Checked)
            {
                btn_writecounter.Enabled = true;
                txt_writecounter.Enabled = true;
            }
            else
            {
                btn_writecounter.Enabled = false;
                txt_writecounter.Enabled = false;
            }
        }

        public void SetDigitalEnabled(bool value)
        {
            chk_enable.Checked = value;
        }

        /// <summary>
        /// Reports the checkbox as the text "1" or "0".
        /// </summary>
        public string GetDigitalEnabled()
        {
            if (chk_enable.Checked)
                return "1";
            else
                return "0";
        }

        public delegate void WriteCounterDelegate(object sender, EventArgs e, DeviceLookup.DeviceGetHandler getHandler, DeviceLookup.DeviceSetHandler setHandler);

        private void btn_writecounter_Click(object sender, EventArgs e)
        {
            int value;

            // Rejects empty text and anything Int32.TryParse cannot read, and returns focus to the
            // box so the user can correct it.
            if (txt_writecounter.Text == "" || Int32.TryParse(txt_writecounter.Text, out value) == false)
            {
                MessageBox.Show("Número inválido!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_writecounter.Focus();
                return;
            }

            // Upper bound only: 1000000 itself passes, 1000001 is refused.
            if (value > 1000000)
            {
                MessageBox.Show("Número maior do que 1000000!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_writecounter.Focus();
                return;
            }

            if (MessageBox.Show("Deseja alterar o contador? Essa operação não poderá ser desfeita.", "Alterar contador", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            // Clears any earlier "ERRO" so the label reflects only the outcome of this write.
            lbl_write_status.Text = "";

            if (OnWriteCounterButtonClick != null)
            {
                // GetCounter hands back the raw text, not the parsed value, so the receiver sees
                // the string as typed.
                OnWriteCounterButtonClick(sender, e, GetCounter, NewCounterStatus);
            }
        }

        private void txt_writecounter_KeyPress(object sender, KeyPressEventArgs e)
        {
            Clipboard.Clear();

            if (!Char.IsControl(e.KeyChar)
                && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        public void SetCounterState(string counter, string state)
        {
            txt_counter.Text = counter;
            txt_state.Text = state;
        }

        string GetCounter()
        {
            return txt_writecounter.Text;
        }

        /// <summary>
        /// May be called from a worker thread, so it re-invokes itself on the UI thread before
        /// touching the label; only the status "error" changes the label, and any other status
        /// leaves it blank from the click.
        /// </summary>
        void NewCounterStatus(string status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(NewCounterStatus), status);
            }
            else
            {
                if (status == "error")
                {
                    lbl_write_status.Text = "ERRO";
                }
            }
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
            this.chk_enable = new CheckBox();
            this.txt_state = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txt_counter = new TextBox();
            this.txt_writecounter = new TextBox();
            this.label5 = new Label();
            this.btn_writecounter = new Button();
            this.lbl_write_status = new Label();
            this.SuspendLayout();
            // 
            // chk_enable
            // 
            this.chk_enable.AutoSize = true;
            this.chk_enable.Location = new Point(0, 5);
            this.chk_enable.Name = "chk_enable";
            this.chk_enable.Size = new Size(64, 17);
            this.chk_enable.TabIndex = 0;
            this.chk_enable.Text = "Habilitar";
            this.chk_enable.UseVisualStyleBackColor = true;
            this.chk_enable.CheckedChanged += new EventHandler(this.chk_enable_CheckedChanged);
            // 
            // txt_state
            // 
            this.txt_state.Location = new Point(123, 29);
            this.txt_state.Name = "txt_state";
            this.txt_state.ReadOnly = true;
            this.txt_state.Size = new Size(69, 20);
            this.txt_state.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(74, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(43, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Estado:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(64, 6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Contador:";
            // 
            // txt_counter
            // 
            this.txt_counter.Location = new Point(123, 3);
            this.txt_counter.Name = "txt_counter";
            this.txt_counter.ReadOnly = true;
            this.txt_counter.Size = new Size(69, 20);
            this.txt_counter.TabIndex = 6;
            // 
            // txt_writecounter
            // 
            this.txt_writecounter.Enabled = false;
            this.txt_writecounter.Location = new Point(257, 3);
            this.txt_writecounter.Name = "txt_writecounter";
            this.txt_writecounter.Size = new Size(69, 20);
            this.txt_writecounter.TabIndex = 6;
            this.txt_writecounter.KeyPress += new KeyPressEventHandler(this.txt_writecounter_KeyPress);
            // 
            // label5
            // 
            this.label5.Location = new Point(198, 3);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 27);
            this.label5.TabIndex = 7;
            this.label5.Text = "Atualizar contador:";
            // 
            // btn_writecounter
            // 
            this.btn_writecounter.Enabled = false;
            this.btn_writecounter.Location = new Point(332, 3);
            this.btn_writecounter.Name = "btn_writecounter";
            this.btn_writecounter.Size = new Size(69, 27);
            this.btn_writecounter.TabIndex = 1;
            this.btn_writecounter.Text = "Enviar";
            this.btn_writecounter.UseVisualStyleBackColor = true;
            this.btn_writecounter.Click += new EventHandler(this.btn_writecounter_Click);
            // 
            // lbl_write_status
            // 
            this.lbl_write_status.AutoSize = true;
            this.lbl_write_status.ForeColor = Color.Red;
            this.lbl_write_status.Location = new Point(332, 33);
            this.lbl_write_status.Name = "lbl_write_status";
            this.lbl_write_status.Size = new Size(7, 13);
            this.lbl_write_status.TabIndex = 8;
            this.lbl_write_status.Text = "\r\n";
            // 
            // DigitalChannelControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txt_writecounter);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbl_write_status);
            this.Controls.Add(this.btn_writecounter);
            this.Controls.Add(this.txt_state);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_counter);
            this.Controls.Add(this.chk_enable);
            this.Controls.Add(this.label2);
            this.Name = "DigitalChannelControl";
            this.Size = new Size(404, 53);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
