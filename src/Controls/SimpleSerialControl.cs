/*
 * Lets the user pick a serial port from a combo box filled with the port names the system reports,
 * refreshing the list at construction and each time the box drops down. GetPortName returns the
 * chosen text from any thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO.Ports;

namespace EvteRel.Controls
{
    public partial class SimpleSerialControl : UserControl
    {


        public SimpleSerialControl()
        {
            InitializeComponent();
            UpdatePortNameCB();
        }

        private void serial_ports_cb_DropDown(object sender, EventArgs e)
        {
            UpdatePortNameCB();
        }

        /// <summary>
        /// Keeps the current choice when that port still exists; otherwise IndexOf gives -1 and
        /// Math.Max selects the first port. With no ports the list stays empty, and any exception
        /// is ignored.
        /// </summary>
        public void UpdatePortNameCB()
        {
            try
            {
                string chosen = serial_ports_cb.Text;
                serial_ports_cb.Items.Clear();
                string[] ports = SerialPort.GetPortNames();
                foreach (string port in ports)
                {
                    serial_ports_cb.Items.Add(port);
                }
                if (serial_ports_cb.Items.Count > 0)
                    serial_ports_cb.SelectedIndex = Math.Max(serial_ports_cb.Items.IndexOf(chosen), 0);
            }
            catch { }
        }

        public String GetPortName()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (String)this.Invoke(new Func<String>(() => GetPortName()));
                }
                return serial_ports_cb.Text;
            }
            catch
            {
            }
            // Reached only when reading the text throws; the caller then gets an empty string.
            return String.Empty;
        }
    }
}
