/*
 * Lets the user choose how the device transmits and, for LoRa, edit its keys and device ID. The
 * combo list is filled from Xmit.xmits in order, so a selected index is an index into that array.
 * The change handler shows the LoRa panel only for the LoRa type. The Read button forwards to an
 * outside handler, and the type accessors and ValidateFields move onto the UI thread so the worker
 * thread can call them.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EvteRel.Xmits;

namespace EvteRel.Controls.Xmits
{
    // Transmission settings: the transmission type list and the fields of the selected type
    public class XmitSelectControl : UserControl
    {
        private Label type_lb;
        private ComboBox type_cb;
        private Button read_bt;
        public LoraControl lora1;

        public event EventHandler OnReadButtonClick = null;

        public XmitSelectControl()
        {
            type_lb = new Label() { Text = "Transmissão:", Location = new Point(6, 9), AutoSize = true };
            type_cb = new ComboBox() { Name = "type_cb", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 6), Size = new Size(160, 21) };
            foreach (Xmit xmit in Xmit.xmits)
                type_cb.Items.Add(xmit.name);
            type_cb.SelectedIndexChanged += new EventHandler(type_cb_SelectedIndexChanged);
            read_bt = new Button() { Name = "read_xmit_bt", Text = "Ler", Location = new Point(265, 5), Size = new Size(75, 23), UseVisualStyleBackColor = true };
            read_bt.Click += new EventHandler(read_bt_Click);
            lora1 = new LoraControl() { Location = new Point(3, 33) };
            Controls.AddRange(new Control[] { type_lb, type_cb, read_bt, lora1 });

            // Setting the index after the LoRa panel is added fires the handler, which hides the
            // panel unless the first entry is LoRa.
            type_cb.SelectedIndex = 0;
        }

        public void SetReadButtonClick(EventHandler func)
        {
            OnReadButtonClick = func;
        }

        private void read_bt_Click(object sender, EventArgs e)
        {
            if (OnReadButtonClick != null)
                OnReadButtonClick(sender, e);
        }

        private void type_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            lora1.Visible = (Xmit.xmits[type_cb.SelectedIndex].type == XmitType.Lora);
        }

        public XmitType GetXmitType()
        {
            if (this.InvokeRequired)
                return (XmitType)this.Invoke(new Func<XmitType>(GetXmitType));
            return Xmit.xmits[type_cb.SelectedIndex].type;
        }

        public void SetXmitType(XmitType type)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<XmitType>(SetXmitType), type);
                return;
            }
            type_cb.SelectedIndex = Array.FindIndex(Xmit.xmits, xmit => xmit.type == type);
        }

        // LoRa needs hexadecimal keys and a device ID; tells the user what is wrong
        public bool ValidateFields()
        {
            if (this.InvokeRequired)
                return (bool)this.Invoke(new Func<bool>(ValidateFields));

            // Other transmission types have no fields to check, so they always pass.
            if (GetXmitType() != XmitType.Lora)
                return true;

            string error = null;
            // Checks stop at the first failure, so only one message is shown; an empty key fails
            // too, since the pattern needs at least one digit.
            if (!IsHex(lora1.GetNetworkKey()))
                error = "Network Key inválida: use apenas dígitos hexadecimais.";
            else if (!IsHex(lora1.GetApplicationKey()))
                error = "Application Key inválida: use apenas dígitos hexadecimais.";
            else if (lora1.GetDeviceID() == string.Empty)
                error = "Device ID não pode ser vazio.";

            if (error == null)
                return true;

            // The message box opens on the UI thread because the method re-entered itself there
            // above, and it returns only once the user dismisses it.
            MessageBox.Show(error, "LoRa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private static bool IsHex(string key)
        {
            // Anchored at both ends, so any other character anywhere fails; either letter case is
            // accepted, so "0aF9" passes while "0x1F" fails.
            return Regex.IsMatch(key, "^[0-9A-Fa-f]+$");
        }
    }
}
