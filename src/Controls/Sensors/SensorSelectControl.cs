/*
 * Lets the user pick a sensor type for one card and shows only that type's panel. All six panels
 * are created up front at the same spot under the combo box, and the selection handler switches
 * their visibility. The combo index maps one-to-one onto Sensor.sensors, which also fills the
 * list. GetSensorType and SetSensorType move onto the UI thread so the worker thread can call
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteRel.Sensors;

namespace EvteRel.Controls.Sensors
{
    // Sensor card page: the sensor type list and the control of the selected type
    public class SensorSelectControl : UserControl
    {
        private Label type_lb;
        private ComboBox type_cb;
        public VWControl vwcfg1;
        public AnalogControl analog1;
        public DiverControl diver1;
        public DigitalControl digital1;
        public PressureControl press1;
        public ModbusControl modbus1;

        public SensorSelectControl()
        {
            type_lb = new Label() { Text = "Tipo de sensor:", Location = new Point(6, 9), AutoSize = true };
            type_cb = new ComboBox() { Name = "type_cb", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 6), Size = new Size(160, 21) };
            foreach (Sensor sensor in Sensor.sensors)
                type_cb.Items.Add(sensor.name);
            type_cb.SelectedIndexChanged += new EventHandler(type_cb_SelectedIndexChanged);
            Controls.Add(type_lb);
            Controls.Add(type_cb);

            vwcfg1 = new VWControl();
            analog1 = new AnalogControl();
            diver1 = new DiverControl();
            digital1 = new DigitalControl();
            press1 = new PressureControl();
            modbus1 = new ModbusControl();
            // All panels share one location and overlap, so only their visibility decides which
            // one the user sees.
            foreach (Control control in new Control[] { vwcfg1, analog1, diver1, digital1, press1, modbus1 })
            {
                control.Location = new Point(3, 33);
                Controls.Add(control);
            }

            // Setting the index after the panels exist fires the change handler, so visibility
            // matches the first list entry from the start.
            type_cb.SelectedIndex = 0;
        }

        private void type_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            SensorType type = Sensor.sensors[type_cb.SelectedIndex].type;
            vwcfg1.Visible = (type == SensorType.VibratingWire);
            analog1.Visible = (type == SensorType.Analog_4_20ma);
            diver1.Visible = (type == SensorType.Diver_Baro);
            digital1.Visible = (type == SensorType.Digital);
            press1.Visible = (type == SensorType.Pressure);
            modbus1.Visible = (type == SensorType.Modbus);
        }

        public SensorType GetSensorType()
        {
            if (this.InvokeRequired)
                return (SensorType)this.Invoke(new Func<SensorType>(GetSensorType));
            return Sensor.sensors[type_cb.SelectedIndex].type;
        }

        public void SetSensorType(SensorType type)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<SensorType>(SetSensorType), type);
                return;
            }
            // The entry is looked up by type rather than by position, so the enum order need not
            // match the order of Sensor.sensors.
            type_cb.SelectedIndex = Array.FindIndex(Sensor.sensors, sensor => sensor.type == type);
        }
    }
}
