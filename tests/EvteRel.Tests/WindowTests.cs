/*
 * Checks the main window's static layout, its connect and disconnect cycle, and its behaviour when
 * the device never answers. The layout test runs without a connection and checks the title, the
 * tab captions and the serial port list. It then selects each sensor type in a slot's combo box
 * and checks which sensor control is visible. The other tests cover the identification filled in
 * on connect and the error state after a failed sync.
 */
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using EvteRel.Comm.Phy;
using EvteRel.Controls.Sensors;
using EvteRel.Sensors;
using EvteRel.Xmits;
using Xunit;

namespace EvteRel.Tests
{
    public class WindowTests
    {
        [Fact]
        public void OpensWithTitleTabsPortsAndTypeLists()
        {
            using (Session s = new Session(connect: false))
            {
                Assert.Equal("Renmetor EvteRel 1.3.0.0", s.Form.Text);
                Assert.Equal(new[] { "Status e Geral", "Configurações", "Sensores", "Registros", "Log" },
                    s.Find<TabControl>("tab_ctrl").TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal(new[] { "Sensor 1", "Sensor 2", "Sensor 3", "Sensor 4" }, s.Find<TabControl>("tab1").TabPages.Cast<TabPage>().Select(p => p.Text));
                // The port list must match what SerialPort.GetPortNames returns at test time, in
                // the same order.
                Assert.Equal(SerialPort.GetPortNames(), s.Find<ComboBox>("serial_ports_cb").Items.Cast<string>());

                SensorSelectControl select = s.Form.sensorSelectControl2;
                ComboBox types = s.Find<ComboBox>("type_cb", select);
                Assert.Equal(Sensor.sensors.Select(t => t.name), types.Items.Cast<string>());
                // The controls and the types are given in the same order, so shown[i] is the type
                // that should make controls[i] visible.
                Control[] controls = { select.vwcfg1, select.analog1, select.diver1, select.digital1, select.press1, select.modbus1 };
                SensorType[] shown = { SensorType.VibratingWire, SensorType.Analog_4_20ma, SensorType.Diver_Baro, SensorType.Digital, SensorType.Pressure, SensorType.Modbus };
                foreach (Sensor sensor in Sensor.sensors)
                {
                    types.SelectedItem = sensor.name;
                    Assert.Equal(sensor.type, select.GetSensorType());
                    // For each type selected, exactly the matching control must be visible and all
                    // the others hidden.
                    Assert.Equal(shown.Select(type => type == sensor.type), controls.Select(control => control.Visible));
                }

                ComboBox xmits = s.Find<ComboBox>("type_cb", s.Form.xmitSelectControl1);
                Assert.Equal(Xmit.xmits.Select(x => x.name), xmits.Items.Cast<string>());
                // The LoRa control stays hidden until the LoRa transmission type is chosen.
                Assert.False(s.Form.xmitSelectControl1.lora1.Visible);
                xmits.SelectedItem = Xmit.xmit_type_lora;
                Assert.True(s.Form.xmitSelectControl1.lora1.Visible);
            }
        }

        [Fact]
        public void ConnectFillsIdentificationAndDisconnectResetsButtons()
        {
            using (Session s = new Session())
            {
                // The default Session connects, so the identification fields are already filled
                // when the test starts.
                Assert.Equal("ER0001", s.Form.statusIDControl.GetSerial());
                Assert.Equal("Renmetor", s.Form.statusIDControl.GetManufacturer());
                Assert.Equal("HW1.0", s.Form.statusIDControl.GetHWVers());
                Assert.Equal("1.3.0", s.Form.statusIDControl.GetFWVers());
                Assert.Equal("1", s.Form.calibData.GetCalibSlope());
                // Connecting also writes a text file named after the serial number in the session
                // folder, and that file includes the firmware version.
                Assert.Contains("Firmware: 1.3.0", File.ReadAllText(Path.Combine(s.Folder, "ER0001.txt")));
                Assert.True(s.Find<Button>("read_bt").Enabled && s.Find<TabControl>("tab_ctrl").Enabled);

                s.Find<Button>("disconnect_bt").PerformClick();
                Assert.Equal("Desconectado.", s.Status);
                // Disconnecting disables reading, writing and the tabs, and leaves only Connect
                // enabled.
                Assert.False(s.Find<Button>("read_bt").Enabled || s.Find<Button>("write_bt").Enabled || s.Find<TabControl>("tab_ctrl").Enabled);
                Assert.True(s.Find<Button>("connect_bt").Enabled);
            }
        }

        [Fact]
        public void SilentDeviceFailsTheSyncAndItsProbesShowErro()
        {
            using (Session s = new Session(connect: false))
            {
                // OnInterfaceConnected is called through Ui.Call with a device that drops every
                // packet, so the form's own connect path runs against a silent device.
                Ui.Call(s.Form, "OnInterfaceConnected", (ComInterface)new LossyDevice() { Lose = packet => true });
                s.WaitStatus("Falha na sincronização com o dispositivo.");

                s.Form.sensorSelectControl1.SetSensorType(SensorType.VibratingWire);
                s.Find<Button>("btn_probe", s.Form.sensorSelectControl1.vwcfg1).PerformClick();
                // After the failed sync, a probe still finishes and shows ERRO rather than waiting
                // forever.
                Ui.PumpUntil(() => Ui.Field<TextBox>(s.Form.sensorSelectControl1.vwcfg1, "value_tb").Text == "ERRO");
            }
        }
    }
}
