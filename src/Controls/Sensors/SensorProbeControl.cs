/*
 * Base panel for the sensor controls: it builds a probe group box and offers helpers that lay out
 * caption and box pairs and buttons. It also moves text reads and writes onto the UI thread.
 * Subclasses call AddProbe, or AddButton and AddField, in their constructors and wire button
 * clicks to handlers set from outside. They later pass device answers to ShowReading, which
 * decodes the JSON into SensorData and writes the first one or two values into the given boxes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EvteRel.Data;
using Newtonsoft.Json;

namespace EvteRel.Controls.Sensors
{
    // Common layout and thread-safe helpers of the sensor controls that probe a reading
    public class SensorProbeControl : UserControl
    {
        protected GroupBox probe_gp;
        /// <summary>
        /// Set only by AddProbe, so it stays null in a subclass that never calls it;
        /// btn_probe_Click and any ShowReading on it depend on AddProbe having run.
        /// </summary>
        protected TextBox value_tb;

        public event EventHandler OnProbeButtonClick = null;

        public SensorProbeControl()
        {
            // Default group at the top left; subclasses resize it or move it down.
            probe_gp = new GroupBox() { Text = "Testar Conexão", Location = new Point(3, 3), Size = new Size(461, 89) };
            Controls.Add(probe_gp);
            Size = new Size(477, 299);
        }

        public void SetProbeButtonClick(EventHandler func)
        {
            OnProbeButtonClick = func;
        }

        // Adds the probe button and the box of its reading
        protected void AddProbe(string text)
        {
            AddButton(probe_gp, "btn_probe", text, 9, 23, btn_probe_Click);
            value_tb = AddField(probe_gp, "Valor:", 140, 29, true);
        }

        private void btn_probe_Click(object sender, EventArgs e)
        {
            value_tb.Text = "";
            if (OnProbeButtonClick != null)
                OnProbeButtonClick(sender, e);
        }

        // Adds a caption and its text box to a container
        protected static TextBox AddField(Control parent, string caption, int x, int y, bool readOnly = false)
        {
            // The label sits 3 pixels below y and the box 75 pixels right of x, so a field at
            // (140, 26) puts its box at (215, 26).
            parent.Controls.Add(new Label() { Text = caption, Location = new Point(x, y + 3), AutoSize = true });
            TextBox tb = new TextBox() { Location = new Point(x + 75, y), Size = new Size(110, 20), ReadOnly = readOnly };
            parent.Controls.Add(tb);
            return tb;
        }

        protected static void AddButton(Control parent, string name, string text, int x, int y, EventHandler click)
        {
            Button bt = new Button() { Name = name, Text = text, Location = new Point(x, y), Size = new Size(103, 30), UseVisualStyleBackColor = true };
            bt.Click += click;
            parent.Controls.Add(bt);
        }

        protected static string GetText(TextBox tb)
        {
            try
            {
                // Invoke runs the read on the thread that owns the box and returns its value; any
                // exception from the read or from marshaling yields an empty string.
                if (tb.InvokeRequired)
                    return (string)tb.Invoke(new Func<string>(() => tb.Text));
                return tb.Text;
            }
            catch { }
            return "";
        }

        protected static void SetText(TextBox tb, string value)
        {
            try
            {
                // Any exception is swallowed, so a failed write leaves the box unchanged with no
                // notice.
                if (tb.InvokeRequired)
                    tb.Invoke(new Action(() => tb.Text = value));
                else
                    tb.Text = value;
            }
            catch { }
        }

        // Shows sensor1_d1 (and sensor1_d2) of a probe answer, or ERRO when the answer is empty or not JSON
        protected void ShowReading(byte[] data, TextBox first, TextBox second = null)
        {
            // When called off the UI thread, it re-enters itself there with the same arguments and
            // does nothing more on the calling thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<byte[], TextBox, TextBox>(ShowReading), data, first, second);
                return;
            }

            // The second box is cleared first so an error or a failed parse never leaves an old
            // second value beside the new text.
            if (second != null)
                second.Text = "";

            if (data.Length == 0)
            {
                first.Text = "ERRO";
                return;
            }

            SensorData sd;
            try
            {
                sd = JsonConvert.DeserializeObject<SensorData>(Encoding.UTF8.GetString(data, 0, data.Length));
            }
            catch
            {
                first.Text = "ERRO";
                return;
            }

            first.Text = sd.sensor1_d1;
            if (second != null)
                second.Text = sd.sensor1_d2;
        }
    }
}
