/*
 * Drives the main form through a Session against a simulated device and checks what the sensor and
 * transmission controls show. Each test first loads the device's sensor types, card lookups,
 * counters or transmission keys, and then clicks read_bt or read_xmit_bt so the form takes on that
 * setup. Probe buttons and counter writes are asynchronous, so the tests wait on UI text with
 * Ui.PumpUntil. The last test checks SensorSlotCFG on its own, with no device.
 */
using System.Linq;
using System.Windows.Forms;
using EvteRel.Comm.Link;
using EvteRel.Controls;
using EvteRel.Controls.Sensors;
using EvteRel.Sensors;
using EvteRel.Xmits;
using Xunit;

namespace EvteRel.Tests
{
    public class SensorTests
    {
        /// <summary>
        /// Clicks a button and returns the text of a result box once it changes. The box is found
        /// in boxOwner when one is given, so the button and the box can sit in different controls.
        /// The box is set to "?" first, and PumpUntil waits until the text is neither empty nor
        /// "?", so an older reading is never taken for the new one.
        /// </summary>
        static string Probe(Session s, Control control, string button, string box, Control boxOwner = null)
        {
            TextBox value = Ui.Field<TextBox>(boxOwner ?? control, box);
            value.Text = "?";
            s.Find<Button>(button, control).PerformClick();
            // The second delegate gives PumpUntil the box name along with the wait condition.
            Ui.PumpUntil(() => value.Text != "" && value.Text != "?", () => box);
            return value.Text;
        }

        [Fact]
        public void EachProbeShowsTheReadingOfItsCardAndAnotherTypeShowsErro()
        {
            using (Session s = new Session())
            {
                // The four device slots get four different sensor types, so a single read covers
                // the vibrating wire, 4-20 mA, diver and digital controls.
                s.Device.Device["sensor1"] = "vw";
                s.Device.Device["sensor2"] = "420";
                s.Device.Device["sensor3"] = "diver";
                s.Device.Device["sensor4"] = "digit";
                // Card indexes follow the slots: card 0 carries vibrating wire lookups, card 1
                // analog lookups and card 3 digital lookups, for the sensors of slots 1, 2 and 4.
                s.Device.Cards[0][LinkOpcode.OPCODE_VW_LOOKUP]["g"] = "0.5";
                s.Device.Cards[0][LinkOpcode.OPCODE_VW_LOOKUP]["r0"] = "2000";
                s.Device.Cards[0][LinkOpcode.OPCODE_VW_LOOKUP]["k"] = "0.1";
                s.Device.Cards[0][LinkOpcode.OPCODE_VW_LOOKUP]["t0"] = "20";
                s.Device.Cards[1][LinkOpcode.OPCODE_ANALOG_LOOKUP]["slope"] = "1000";
                s.Device.Cards[1][LinkOpcode.OPCODE_ANALOG_LOOKUP]["offset"] = "-4";
                // The digital card has input 2 disabled and input 3 enabled. Input 3 is the
                // channel whose counter is read below.
                s.Device.Cards[3][LinkOpcode.OPCODE_DIGITAL_LOOKUP]["input2_enable"] = "0";
                s.Device.Cards[3][LinkOpcode.OPCODE_DIGITAL_LOOKUP]["input3_enable"] = "1";
                // Counter values are indexed by card and then channel, so [3, 0] is channel 1 of
                // slot 4 and [3, 2] is channel 3.
                s.Device.Counters[3, 0] = 5;
                s.Device.Counters[3, 2] = 9;
                s.Device.InputStates[3] = 7;
                // The form must read the configuration before probing, because that read is what
                // gives each slot's selector the device's types.
                s.Click("read_bt", "Configurações lidas.");

                Assert.Equal("250.150", Probe(s, s.Form.sensorSelectControl1.vwcfg1, "btn_probe", "value_tb"));
                Assert.Equal("8.000", Probe(s, s.Form.sensorSelectControl2.analog1, "btn_test", "value_tb"));
                DiverControl diver = s.Form.sensorSelectControl3.diver1;
                Assert.Equal("DV-7788", Probe(s, diver, "btn_serial", "serial_tb"));
                Assert.Equal("101.300", Probe(s, diver, "btn_realtime", "pressure_tb"));
                Assert.Equal("21.500", Ui.Field<TextBox>(diver, "temperature_tb").Text);

                DigitalControl digital = s.Form.sensorSelectControl4.digital1;
                // The read button sits on the digital control, but the counter box shown belongs
                // to channel 3. A single read fills the other channels too, so channel 1's counter
                // is checked right after it without pumping again.
                Assert.Equal("9", Probe(s, digital, "btn_read", "txt_counter", digital.digitalChannelControl3));
                Assert.Equal("5", Ui.Field<TextBox>(digital.digitalChannelControl1, "txt_counter").Text);
                // Each channel's state box is checked in order, and channel 2 is expected to show
                // "0".
                Assert.Equal(new[] { "1", "0", "1" }, new[] { digital.digitalChannelControl1, digital.digitalChannelControl2, digital.digitalChannelControl3 }
                    .Select(c => Ui.Field<TextBox>(c, "txt_state").Text));

                // The device now reports new types for slots 1 and 2, and the selectors are set to
                // match. Slot 3 is set to vibrating wire while the device still reports "diver",
                // and that mismatch is the case expected to show ERRO.
                s.Device.Device["sensor1"] = "press";
                s.Device.Device["sensor2"] = "modbus";
                s.Form.sensorSelectControl1.SetSensorType(SensorType.Pressure);
                s.Form.sensorSelectControl2.SetSensorType(SensorType.Modbus);
                s.Form.sensorSelectControl3.SetSensorType(SensorType.VibratingWire);
                Assert.Equal("101.300", Probe(s, s.Form.sensorSelectControl1.press1, "btn_probe", "value_tb"));
                Assert.Equal("1234", Probe(s, s.Form.sensorSelectControl2.modbus1, "btn_probe", "value_tb"));
                Assert.Equal("ERRO", Probe(s, s.Form.sensorSelectControl3.vwcfg1, "btn_probe", "value_tb"));
            }
        }

        [Fact]
        public void DigitalCounterWriteSetsTheDeviceCounterOrShowsErro()
        {
            using (Session s = new Session())
            {
                // A single digital slot is enough here. After the read, channels 1 and 3 of slot 1
                // are used, and their counters sit on card 0.
                s.Device.Device["sensor1"] = "digit";
                s.Click("read_bt", "Configurações lidas.");
                DigitalChannelControl input1 = s.Form.sensorSelectControl1.digital1.digitalChannelControl1;
                DigitalChannelControl input3 = s.Form.sensorSelectControl1.digital1.digitalChannelControl3;

                Ui.Field<TextBox>(input1, "txt_writecounter").Text = "123";
                // The confirmation dialog is answered before the click, because the write asks for
                // Yes before it sends anything.
                Ui.AnswerMessageBox(DialogResult.Yes);
                s.Find<Button>("btn_writecounter", input1).PerformClick();
                // A successful write only shows up on the device, so the wait is on the device
                // counter rather than on a label.
                Ui.PumpUntil(() => s.Device.Counters[0, 0] == 123);

                // Channel 3 is enabled on the form before its write, yet the write is still
                // expected to fail and show ERRO.
                Ui.Field<CheckBox>(input3, "chk_enable").Checked = true;
                Ui.Field<TextBox>(input3, "txt_writecounter").Text = "7";
                Ui.AnswerMessageBox(DialogResult.Yes);
                s.Find<Button>("btn_writecounter", input3).PerformClick();
                Ui.PumpUntil(() => Ui.Field<Label>(input3, "lbl_write_status").Text == "ERRO");
                // The failed write must leave the device counter for channel 3 at 0, and it must
                // not mark channel 1's status as an error.
                Assert.Equal(0, s.Device.Counters[0, 2]);
                Assert.NotEqual("ERRO", Ui.Field<Label>(input1, "lbl_write_status").Text);
            }
        }

        [Fact]
        public void TransmissionReadFillsTheLoraFields()
        {
            using (Session s = new Session())
            {
                // The LoRa keys and device id are loaded into the device's transmission lookup.
                // The form's transmission type is set to LoRa before the read so the LoRa control
                // takes the values.
                s.Device.Xmits[LinkOpcode.OPCODE_LORA_LOOKUP]["network_key"] = "A1B2";
                s.Device.Xmits[LinkOpcode.OPCODE_LORA_LOOKUP]["application_key"] = "C3D4";
                s.Device.Xmits[LinkOpcode.OPCODE_LORA_LOOKUP]["device_id"] = "node-3";
                s.Form.xmitSelectControl1.SetXmitType(XmitType.Lora);

                s.Click("read_xmit_bt", "Configurações de transmissão lidas.");

                Assert.Equal("A1B2", s.Form.xmitSelectControl1.lora1.GetNetworkKey());
                Assert.Equal("C3D4", s.Form.xmitSelectControl1.lora1.GetApplicationKey());
                Assert.Equal("node-3", s.Form.xmitSelectControl1.lora1.GetDeviceID());
            }
        }

        [Fact]
        public void SensorSlotReturnsTheVibratingWireSettingsItWasGiven()
        {
            using (SensorSlotCFG slot = new SensorSlotCFG())
            {
                // The configuration is a semicolon-separated string. SetCFG followed by GetCFG
                // must return it unchanged, field for field.
                string cfg = "SN-42;2;poco;1;0.1;0.2;0.3;0.4;0.5;2500;20;0.8";
                slot.SetCFG(cfg);
                Assert.Equal(cfg, slot.GetCFG());
                // The type label is filled from the string as well, so SetCFG also updates what
                // the slot shows.
                Assert.Equal("VW + Thermistor", Ui.Field<Label>(slot, "tipo_lb").Text);
            }
        }
    }
}
