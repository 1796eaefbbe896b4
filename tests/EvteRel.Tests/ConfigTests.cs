/*
 * Checks that the read and write buttons move configuration between the window's controls and the
 * device's tables of device, card and transmitter values. It also checks that a read writes a JSON
 * record named after the serial number into the session folder. Smaller tests cover the clock
 * update and the battery read. Every action goes through Session.Click, which waits for the status
 * text that the window sets when the work ends.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvteRel.Comm.Link;
using EvteRel.Sensors;
using EvteRel.Xmits;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvteRel.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void ReadConfigurationFillsTheWindowAndWritesTheJsonRecord()
        {
            using (Session s = new Session())
            {
                // The device answers with these codes, which the window has to turn into the
                // matching sensor and transmitter selections.
                s.Device.Device["label"] = "POCO-7";
                s.Device.Device["xmit"] = "lora";
                s.Device.Device["sensor1"] = "vw";
                s.Device.Device["sensor2"] = "420";
                s.Device.Device["sensor3"] = "digit";
                s.Device.Device["sensor4"] = "press";
                // Cards is indexed from zero, so Cards[0] holds sensor 1 and Cards[1] holds sensor
                // 2.
                s.Device.Cards[0][LinkOpcode.OPCODE_VW_LOOKUP]["g"] = "0.25";
                s.Device.Cards[1][LinkOpcode.OPCODE_ANALOG_LOOKUP]["slope"] = "637.34";
                s.Device.Cards[1][LinkOpcode.OPCODE_ANALOG_LOOKUP]["offset"] = "-2.549";
                s.Device.Cards[2][LinkOpcode.OPCODE_DIGITAL_LOOKUP]["input3_enable"] = "1";
                s.Device.Xmits[LinkOpcode.OPCODE_LORA_LOOKUP]["network_key"] = "00AABB";
                s.Device.Xmits[LinkOpcode.OPCODE_LORA_LOOKUP]["device_id"] = "dev-9";
                // A single register makes the window's register count "1".
                s.Device.Registers.Add("{}");

                s.Click("read_bt", "Configurações lidas.");

                Assert.Equal("POCO-7", s.Form.statusIDControl.GetDeviceLabel());
                // The format "dd/MM/yy:HH:mm" is 14 characters long, so only the first 14
                // characters are compared and the seconds are left out, since they may move on.
                Assert.Equal(s.Device.Clock.ToString("dd/MM/yy:HH:mm"), s.Find<TextBox>("sc800_timedate_tb").Text.Substring(0, 14));
                Assert.Equal("3.60", s.Find<TextBox>("vbat_tb").Text);
                Assert.Equal("1", s.Form.registerPage.GetRegisterCountStr());
                // 10000 is the capacity the device reports, not one set in this test.
                Assert.Equal("10000", s.Find<TextBox>("modreg_capacity_tb").Text);
                Assert.Equal(XmitType.Lora, s.Form.xmitSelectControl1.GetXmitType());
                Assert.Equal("00AABB", s.Form.xmitSelectControl1.lora1.GetNetworkKey());
                Assert.Equal("dev-9", s.Form.xmitSelectControl1.lora1.GetDeviceID());
                Assert.Equal(SensorType.VibratingWire, s.Form.sensorSelectControl1.GetSensorType());
                Assert.Equal("0.25", s.Form.sensorSelectControl1.vwcfg1.GetG());
                Assert.Equal("AN2", s.Form.sensorSelectControl2.analog1.GetLabel());
                // The range name comes from the slope 637.34 and offset -2.549 set on card 2
                // above. ControlRuleTests checks the same pair directly.
                Assert.Equal("1 bar para mca", s.Form.sensorSelectControl2.analog1.GetRange());
                Assert.Equal("1", s.Form.sensorSelectControl3.digital1.GetDigital3Enabled());
                Assert.Equal(SensorType.Pressure, s.Form.sensorSelectControl4.GetSensorType());

                // The record is found in s.Folder because Session makes that folder the current
                // directory. The file name is the device's serial number, ER0001.
                JObject record = JObject.Parse(File.ReadAllText(Path.Combine(s.Folder, "ER0001.json")));
                // The record nests every section under "EvteRel", with Portuguese keys.
                Assert.Equal("POCO-7", (string)record["EvteRel"]["Identificação"]["ID"]);
                Assert.Equal("AN2", (string)record["EvteRel"]["Sensor2"]["ID"]);
                Assert.Equal("1", (string)record["EvteRel"]["Sensor3"]["Entrada3_Ligado"]);
                Assert.Equal("1", (string)record["EvteRel"]["Calibração"]["Slope"]);
            }
        }

        [Fact]
        public void WriteConfigurationStoresTheWindowValuesAndAnInvalidKeyStopsIt()
        {
            using (Session s = new Session())
            {
                s.Form.statusIDControl.SetDeviceLabel("NOVO_1");
                s.Form.sensorSelectControl1.SetSensorType(SensorType.Analog_4_20ma);
                s.Form.sensorSelectControl1.analog1.SetWarm("30");
                s.Form.sensorSelectControl2.SetSensorType(SensorType.VibratingWire);
                s.Form.sensorSelectControl2.vwcfg1.SetS_S0("7.5");
                s.Form.sensorSelectControl3.SetSensorType(SensorType.Modbus);
                s.Form.xmitSelectControl1.SetXmitType(XmitType.Lora);
                s.Form.xmitSelectControl1.lora1.SetNetworkKey("0123abcd");
                s.Form.xmitSelectControl1.lora1.SetApplicationKey("FFEE");
                s.Form.xmitSelectControl1.lora1.SetDeviceID("dev-1");

                s.Click("write_bt", "Configurações enviadas.");

                Assert.Equal("NOVO_1", s.Device.Device["label"]);
                // The Analog_4_20ma selection is written as "420", and Modbus is written as
                // "modbus".
                Assert.Equal("420", s.Device.Device["sensor1"]);
                Assert.Equal("modbus", s.Device.Device["sensor3"]);
                Assert.Equal("lora", s.Device.Device["xmit"]);
                // Sensor 1's analog warm-up goes to Cards[0], and sensor 2's vibrating-wire value
                // goes to Cards[1].
                Assert.Equal("30", s.Device.Cards[0][LinkOpcode.OPCODE_ANALOG_LOOKUP]["warmup"]);
                Assert.Equal("7.5", s.Device.Cards[1][LinkOpcode.OPCODE_VW_LOOKUP]["s_s0"]);
                Assert.Equal("0123abcd", s.Device.Xmits[LinkOpcode.OPCODE_LORA_LOOKUP]["network_key"]);
                // One full write leads to five save commands on the device. The second half of the
                // test relies on this count to detect any further write.
                Assert.Equal(5, s.Device.SaveCount);
                Assert.Contains("NOVO_1", File.ReadAllText(Path.Combine(s.Folder, "ER0001.json")));

                string message = null;
                // "XYZ" is not hexadecimal, so LoRa validation must fail. The new label shows
                // whether anything was written anyway.
                s.Form.xmitSelectControl1.lora1.SetApplicationKey("XYZ");
                s.Form.statusIDControl.SetDeviceLabel("OUTRO");
                Ui.AnswerMessageBox(DialogResult.OK, text => message = text);
                // PerformClick is used instead of Session.Click, because no success status is
                // expected.
                s.Find<Button>("write_bt").PerformClick();
                Ui.PumpUntil(() => message != null);
                // Pumping for another 500 ms after the message gives any write that might still
                // follow time to reach the device before the checks.
                Ui.Pump(500);
                Assert.Contains("Application Key", message);
                // The label and save count must keep the values from the first write.
                Assert.Equal("NOVO_1", s.Device.Device["label"]);
                Assert.Equal(5, s.Device.SaveCount);
            }
        }

        [Fact]
        public void ClockUpdateSetsTheDeviceClockToThePickerAndShowsItBack()
        {
            using (Session s = new Session())
            {
                // Clearing time_now_cb makes the update use the picker's value instead of the
                // current time.
                s.Find<CheckBox>("time_now_cb").Checked = false;
                s.Find<DateTimePicker>("date_time_pk").Value = new DateTime(2030, 1, 2, 3, 4, 5);

                s.Click("button1", "Relógio atualizado.", s.Form.clockControl1);

                // The device clock may run on after it is set, so up to 5 seconds of difference is
                // allowed.
                Assert.InRange((s.Device.Clock - new DateTime(2030, 1, 2, 3, 4, 5)).TotalSeconds, 0, 5);
                // Only the tens digit of the seconds is compared, so any reading from 05 to 09
                // seconds matches.
                Assert.StartsWith("02/01/30:03:04:0", s.Find<TextBox>("sc800_timedate_tb").Text);
            }
        }

        [Fact]
        public void BatteryReadShowsTheVoltageAndItsTerminalLine()
        {
            using (Session s = new Session())
            {
                // The raw 3.3 must be shown with two decimals, as "3.30".
                s.Device.RawBattery = 3.3;

                s.Click("vbat_btn", "Bateria lida.");

                Assert.Equal("3.30", s.Find<TextBox>("vbat_tb").Text);
                Assert.Contains("VBAT = 3.30 V", s.Find<RichTextBox>("log_rtb").Text);
            }
        }
    }
}
