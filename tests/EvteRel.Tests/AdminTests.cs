/*
 * Drives the administrator side of the configurator window through a Session: the password dialog
 * that gates the admin panel, the panel's writes of serial number, manufacturing date and battery
 * slope, and firmware upload. Each test clicks real buttons, then pumps the message loop until the
 * status label or terminal log shows the expected result. It then checks both the window and what
 * the connected device recorded. Any dialog is answered by a timer registered through Ui before
 * the click that opens it, because a modal dialog keeps that click from returning until the dialog
 * closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using EvteRel.Comm.Link;
using Xunit;

namespace EvteRel.Tests
{
    public class AdminTests
    {
        [Fact]
        public void OnlyThePasswordOfTheSettingsOpensThePanel()
        {
            // The salt and hash are written into the shared Settings.Default in memory, so the
            // finally block has to undo them for later tests.
            using (Session s = new Session())
            {
                byte[] salt = Encoding.ASCII.GetBytes("sal-de-teste");
                Properties.Settings.Default["AdminPasswordSalt"] = Convert.ToBase64String(salt);
                // The stored hash is 32 bytes of PBKDF2 over "senha certa" with this salt and
                // 10000 iterations, so only that password can derive a matching value.
                Properties.Settings.Default["AdminPasswordHash"] = Convert.ToBase64String(new Rfc2898DeriveBytes("senha certa", salt, 10000).GetBytes(32));
                try
                {
                    // The wrong password comes first. Panels are closed only in the finally block,
                    // so a panel opened by the wrong password would still be open and fail the
                    // false case.
                    foreach (var c in new[] { ("senha errada", false), ("senha certa", true) })
                    {
                        TextBox password = null;
                        // The dialog is matched by its window title, and the single TextBox on it
                        // is the password box.
                        Ui.WhenShown(f => f.Text == "Renmetor - Admin Password", f =>
                        {
                            password = f.Controls.OfType<TextBox>().Single();
                            password.Text = c.Item1;
                            ((Button)f.AcceptButton).PerformClick();
                        });
                        s.Find<Button>("adm_bt").PerformClick();
                        // 300 ms of pumping gives the panel time to open after the dialog closes.
                        Ui.Pump(300);

                        // The typed password must be masked.
                        Assert.True(password.UseSystemPasswordChar);
                        Assert.Equal(c.Item2, Application.OpenForms.OfType<DeviceAdminPanel>().Any());
                    }
                }
                finally
                {
                    // Reload reads the stored settings back, dropping the salt and hash set above.
                    Properties.Settings.Default.Reload();
                    // ToArray takes a copy first, because closing a form removes it from OpenForms
                    // while the loop is still walking it.
                    foreach (DeviceAdminPanel panel in Application.OpenForms.OfType<DeviceAdminPanel>().ToArray())
                        panel.Close();
                }
            }
        }

        // Begins behind the password check, as Form1 does once it has passed
        [Fact]
        public void PanelWritesSerialNumberFabDateAndBatteryCalibration()
        {
            using (Session s = new Session())
            {
                // Reading the battery first puts 3.60 in vbat_tb, so the later slope write can be
                // seen to change it.
                s.Click("vbat_btn", "Bateria lida.");
                Assert.Equal("3.60", s.Find<TextBox>("vbat_tb").Text);

                Ui.Call(s.Form, "OnAdministratorButtonClick", s.Form, EventArgs.Empty);
                // The using block disposes the panel even if an assertion fails.
                using (DeviceAdminPanel panel = Application.OpenForms.OfType<DeviceAdminPanel>().Single())
                {
                    // The panel opens with the device's current values: serial ER0001 and slope 1.
                    Assert.Equal("ER0001", panel.GetSerialNumber());
                    Assert.Equal("1", panel.GetVBatSlope());

                    panel.SetSerialNumber("ER0777");
                    // The panel is passed as root because this button belongs to the panel, not to
                    // Form1.
                    s.Click("sn_write_bt", "Número de série gravado.", panel);
                    Assert.Equal("ER0777", s.Device.SerialNumber);
                    // The write also has to update the serial shown in the main window's status
                    // area.
                    Assert.Equal("ER0777", s.Form.statusIDControl.GetSerial());

                    panel.SetFabDate("15/03/2025");
                    s.Click("fabdate_write_bt", "Data de fabricação gravada.", panel);
                    Assert.Equal("15/03/2025", s.Form.statusIDControl.GetFabDate());

                    panel.SetVBatSlope("2");
                    // This write ends with the status "Bateria lida.", so the battery is read
                    // again after the calibration is stored.
                    s.Click("write_vbat_cfg_bt", "Bateria lida.", panel);
                    Assert.Equal("2", s.Device.Calibration["vbat_slope"]);
                    Assert.Equal("2", s.Form.calibData.GetCalibSlope());
                    // With slope 2 the 3.60 reading is shown as 7.20 (3.60 × 2).
                    Assert.Equal("7.20", s.Find<TextBox>("vbat_tb").Text);
                    panel.Close();
                }
            }
        }

        /// <summary>
        /// Builds a firmware file in the session folder: a zeroed 0x10000-byte header with the
        /// signature in ASCII from byte 100, followed by the image. Each call gets a fresh GUID
        /// name, so no call overwrites another's file.
        /// </summary>
        static string Firmware(string folder, string signature, byte[] image)
        {
            byte[] header = new byte[0x10000];
            Encoding.ASCII.GetBytes(signature).CopyTo(header, 100);
            string path = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(path, header.Concat(image).ToArray());
            return path;
        }

        [Fact]
        public void FirmwareUpdateSendsAGoodImageAndRefusesAWrongFile()
        {
            // LossyDevice drops the packets chosen by Lose and divides answer timeouts by ten.
            LossyDevice device = new LossyDevice();
            using (Session s = new Session(device: device))
            {
                // The image is 1500 bytes in which every seventh byte is 0x10, the link's escape
                // byte. For example, i = 0, 7 and 14 all become 0x10, and i = 16 is 0x10 by its
                // own value.
                byte[] image = Enumerable.Range(0, 1500).Select(i => (byte)(i % 7 == 0 ? 0x10 : i)).ToArray();
                OpenFileDialog dialog = Ui.Field<OpenFileDialog>(s.Form, "load_fw_dialog");

                int lost = 0;
                string message = null;
                // Byte 4 of the unescaped packet is compared with the opcode. Post-increment makes
                // lost++ == 0 true only the first time, so just the first update request is lost
                // and a retry has to get through.
                device.Lose = packet => packet[4] == (byte)LinkOpcode.OPCODE_FW_UPDATE_REQUEST && lost++ == 0;
                // The message box shown after the lost request is answered Yes, and its text is
                // kept for the "negada" check.
                Ui.AnswerMessageBox(DialogResult.Yes, text => message = text);
                Ui.AnswerFileDialog(dialog, Firmware(s.Folder, "VyMpzbq12rv5qAb EvteRel HW1.0", image));
                Ui.Call(s.Form, "atualizar_bt_Click", s.Form, EventArgs.Empty);
                // The upload counts as finished once the device has received its reset.
                Ui.PumpUntil(() => s.Device.ResetReceived);
                Assert.Contains("negada", message);
                Assert.True(s.Device.FirmwareConfirmed);
                // The device must hold exactly the bytes after the 0x10000 header, which shows the
                // header is not sent.
                Assert.Equal(image, s.Device.FirmwareImage);
                Assert.Contains("Upload do firmware realizado com sucesso", s.Find<RichTextBox>("log_rtb").Text);

                // The received image is cleared, so the next check sees only what a refused file
                // would send.
                s.Device.FirmwareImage.Clear();
                // This file has the same header layout but a different product name in the
                // signature, so it must be rejected before any packet is sent.
                Ui.AnswerFileDialog(dialog, Firmware(s.Folder, "VyMpzbq12rv5qAb OutroProduto HW1.0", image));
                Ui.Call(s.Form, "atualizar_bt_Click", s.Form, EventArgs.Empty);
                Ui.PumpUntil(() => s.Find<RichTextBox>("log_rtb").Text.Contains("Arquivo de firmware inválido"));
                Assert.Empty(s.Device.FirmwareImage);

                // From here every firmware data packet is lost, so the upload has to stop and log
                // that no packet was answered.
                device.Lose = packet => packet[4] == (byte)LinkOpcode.OPCODE_FW_UPDATE_PACKET;
                Ui.AnswerFileDialog(dialog, Firmware(s.Folder, "VyMpzbq12rv5qAb EvteRel HW1.0", image));
                Ui.Call(s.Form, "atualizar_bt_Click", s.Form, EventArgs.Empty);
                Ui.PumpUntil(() => s.Find<RichTextBox>("log_rtb").Text.Contains("Sem resposta aos pacotes do firmware"));
            }
        }
    }
}
