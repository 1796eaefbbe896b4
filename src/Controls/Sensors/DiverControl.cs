/*
 * Extends the shared probe panel with two buttons and three read-only boxes. One button fetches
 * the serial number and the other fetches a real-time pressure and temperature pair. Each button
 * first clears the boxes it feeds, then forwards the click to a handler set from outside. The
 * answer arrives later through ReceiveParseResponse, which sends the serial-number operation to
 * the serial box and every other operation to the pressure and temperature boxes.
 */
using System;
using System.Windows.Forms;
using EvteRel.Sensors;

namespace EvteRel.Controls.Sensors
{
    // Diver/Baro sensor: reads its serial number and its real time pressure and temperature
    public class DiverControl : SensorProbeControl
    {
        private TextBox serial_tb, pressure_tb, temperature_tb;

        public event EventHandler OnDiverSerialNumberButtonClick = null;
        public event EventHandler OnDiverRealTimeButtonClick = null;

        public DiverControl()
        {
            // The group is taller than the base 89 pixels so the second button row and the
            // temperature field at y=85 fit inside it.
            probe_gp.Size = new System.Drawing.Size(461, 120);
            AddButton(probe_gp, "btn_serial", "Número de série", 9, 20, btn_serial_Click);
            serial_tb = AddField(probe_gp, "Serial:", 140, 26, true);
            AddButton(probe_gp, "btn_realtime", "Tempo real", 9, 60, btn_realtime_Click);
            pressure_tb = AddField(probe_gp, "Pressão:", 140, 58, true);
            temperature_tb = AddField(probe_gp, "Temperatura:", 140, 85, true);
        }

        public void SetDiverSerialNumberButtonClick(EventHandler func)
        {
            OnDiverSerialNumberButtonClick = func;
        }

        public void SetDiverRealTimeButtonClick(EventHandler func)
        {
            OnDiverRealTimeButtonClick = func;
        }

        private void btn_serial_Click(object sender, EventArgs e)
        {
            serial_tb.Text = "";
            if (OnDiverSerialNumberButtonClick != null)
                OnDiverSerialNumberButtonClick(sender, e);
        }

        private void btn_realtime_Click(object sender, EventArgs e)
        {
            pressure_tb.Text = "";
            temperature_tb.Text = "";
            if (OnDiverRealTimeButtonClick != null)
                OnDiverRealTimeButtonClick(sender, e);
        }

        public void ReceiveParseResponse(int operation, byte[] data)
        {
            if (Diver.GetDiverOperationFromValue(operation) == Diver.DiverOperation.READ_SN)
                ShowReading(data, serial_tb);
            else
                ShowReading(data, pressure_tb, temperature_tb);
        }
    }
}
