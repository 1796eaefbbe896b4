/*
 * Checks downloading, saving, copying and erasing the logger's stored registers and its error log,
 * through buttons on the main form. Each test sets up a LossyDevice whose Lose predicate drops
 * chosen packets, so each download has to get past one lost packet and still finish. Saves are
 * sent to a file in the session folder by pre-answering the save dialog. Each flow ends by erasing
 * the data on the device and checking that it is gone there and on the form.
 */
using System.IO;
using System.Windows.Forms;
using EvteRel.Comm.Link;
using Xunit;

namespace EvteRel.Tests
{
    public class StorageTests
    {
        [Fact]
        public void RegistersAreForcedDownloadedSavedCopiedAndErased()
        {
            // The LossyDevice is kept in a local so its Lose predicate can be changed later, after
            // the session has connected through it.
            LossyDevice device = new LossyDevice();
            using (Session s = new Session(device: device))
            {
                s.Device.Device["sensor2"] = "420";
                s.Form.statusIDControl.SetDeviceLabel("LOGGER01");
                // Two forced acquisitions make two registers. The battery value is changed between
                // them so the second row can be told apart from the first.
                s.Click("log_force_bt", "Aquisição forçada.");
                s.Device.RawBattery = 3.2;
                s.Click("log_force_bt", "Aquisição forçada.");
                Assert.Equal(2, s.Device.Registers.Count);

                int lost = 0;
                // Byte 4 of a packet is compared with the opcode. The counter makes the predicate
                // true only on the first sync packet, so exactly one is dropped, and the download
                // must recover from it.
                device.Lose = packet => packet[4] == (byte)LinkOpcode.OPCODE_SYNC_PACKET && lost++ == 0;
                s.Click("download_regs_bt", "Download dos registros concluído.");
                ListView list = s.Find<ListView>("modreg_data_list");
                Assert.Equal(2, list.Items.Count);
                Assert.Equal("LOGGER01", list.Items[0].SubItems[1].Text);
                // Numbers in the list are shown with a comma as the decimal separator, as in
                // "3,20" for a raw battery of 3.2.
                Assert.Equal("3,20", list.Items[1].SubItems[3].Text);
                Assert.Equal("1", list.Items[1].SubItems[4].Text);
                Assert.Equal("0,012", list.Items[0].SubItems[7].Text);
                Assert.Equal("2", s.Form.registerPage.GetRegisterCountStr());

                string csv = Path.Combine(s.Folder, "registros.csv");
                Ui.AnswerFileDialog(s.Form.save_file_dialog, csv);
                s.Find<Button>("save_regs_bt").PerformClick();
                Ui.PumpUntil(() => File.Exists(csv));
                string[] lines = File.ReadAllLines(csv);
                // The file has one header line and one line per register, so the two registers
                // give three lines.
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("ID;Datetime;Battery [V];", lines[0]);
                Assert.StartsWith("LOGGER01;", lines[2]);

                string message = null;
                // The folder "sem-pasta" is never created, so saving there must show a message
                // box. The callback captures its text to show that an error was reported.
                Ui.AnswerMessageBox(DialogResult.OK, text => message = text);
                s.Form.registerPage.SaveToFile(Path.Combine(s.Folder, "sem-pasta", "registros.csv"));
                Assert.NotNull(message);

                Clipboard.Clear();
                s.Find<Button>("btn_copyclip").PerformClick();
                Ui.PumpUntil(() => Clipboard.GetText().Contains("LOGGER01"));
                // The clipboard copy uses tabs as separators, while the file uses semicolons.
                Assert.StartsWith("ID\tDatetime", Clipboard.GetText());

                s.Click("erase_regs_bt", "Registros apagados.");
                Assert.Empty(s.Device.Registers);
                Assert.Equal("0", s.Form.registerPage.GetRegisterCountStr());
            }
        }

        [Fact]
        public void ErrorLogIsDownloadedWithoutAnsiMarksSavedAndCleared()
        {
            LossyDevice device = new LossyDevice();
            using (Session s = new Session(device: device))
            {
                // A Modbus probe on slot 1 is used only to make the device add one entry to its
                // error log before the log is downloaded.
                s.Form.sensorSelectControl1.SetSensorType(Sensors.SensorType.Modbus);
                s.Click("btn_probe", "", s.Form.sensorSelectControl1.modbus1);
                Ui.PumpUntil(() => s.Device.ErrorLog.Count == 1);

                int lost = 0;
                // Only the first READ_FILE packet with 'n' at byte 7 is dropped, so the log
                // download also has to get past one lost packet.
                device.Lose = packet => packet[4] == (byte)LinkOpcode.OPCODE_READ_FILE && packet[7] == 'n' && lost++ == 0;
                s.Click("download_log_bt", "Download do log de erros concluído.");
                string log = s.Form.logPage.GetErrorLog();
                Assert.Contains("ERRO probe 1 modbus\r\n", log);
                // The downloaded log must contain no escape characters, so ANSI marks are taken
                // out before display.
                Assert.DoesNotContain("\x1b", log);

                string path = Path.Combine(s.Folder, "log.txt");
                Ui.AnswerFileDialog(s.Form.save_file_dialog, path);
                s.Find<Button>("save_log_bt").PerformClick();
                Ui.PumpUntil(() => File.Exists(path));
                // The saved file must match the displayed log exactly.
                Assert.Equal(log, File.ReadAllText(path));

                s.Click("clear_log_bt", "Log de erros apagado.");
                Assert.Empty(s.Device.ErrorLog);
            }
        }
    }
}
