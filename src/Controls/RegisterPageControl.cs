/*
 * Shows stored device measurement records in a details list view, with read-only count and
 * capacity boxes, and passes its button clicks on to handlers the host sets. Packets reach
 * ProcessRegPacket, which moves to the UI thread and parses the JSON into one row holding a
 * running number, ID, UTC date and sensor values; RegisterParse reads a fixed 40-byte binary
 * layout instead. The report_col_name list drives both the list headers built in the constructor
 * and the header line written by SaveToFile and CopyToClipboard. Most public methods use Invoke
 * when called off the UI thread, so the host can call them from a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EvteRel.Utils;
using Newtonsoft.Json;
using EvteRel.Data;

namespace EvteRel.Controls
{
    public partial class RegisterPageControl : UserControl
    {
        /// <summary>
        /// Raises OnForceRegisterButtonClick only when a handler is set; with none, the click does
        /// nothing.
        /// </summary>
        private void log_force_bt_Click(object sender, EventArgs e)
        {
            if (OnForceRegisterButtonClick != null)
            {
                OnForceRegisterButtonClick(sender, e);
            }
        }
        public delegate void GenericEventHandler(object sender, EventArgs e);
        public event GenericEventHandler OnDownloadRegsButtonClick = null;
        public event GenericEventHandler OnEraseRegsButtonClick = null;
        public event GenericEventHandler OnSaveRegsButtonClick = null;
        public event GenericEventHandler OnCopyClipboardButtonClick = null;

        public event GenericEventHandler OnForceRegisterButtonClick = null;
        public event GenericEventHandler OnDownloadLogErrButtonClick = null;
        public event GenericEventHandler OnSaveLogButtonClick = null;
        public event GenericEventHandler OnEraseLogButtonClick = null;

        public RegisterPageControl()
        {
            InitializeComponent();

            // The "n" column comes first, then the 12 entries of report_col_name, so the list has
            // 13 columns, matching the 13 strings RegisterParseJson puts in each row.
            modreg_data_list.Columns.Add(report_n_column.name, report_n_column.width, HorizontalAlignment.Right);
            foreach (column_name col in report_col_name)
            {
                modreg_data_list.Columns.Add(col.name, col.width, HorizontalAlignment.Right);
            }
        }

        /// <summary>
        /// Each Set method assigns with = rather than +=, so it replaces any handler set before and
        /// only the latest one runs.
        /// </summary>
        public void SetOnDownloadRegsButtonClick(GenericEventHandler func)
        {
            OnDownloadRegsButtonClick = func;
        }
        public void SetOnEraseRegsButtonClick(GenericEventHandler func)
        {
            OnEraseRegsButtonClick = func;
        }
        public void SetOnSaveRegsButtonClick(GenericEventHandler func)
        {
            OnSaveRegsButtonClick = func;
        }
        public void SetCopyClipboardButtonClick(GenericEventHandler func)
        {
            OnCopyClipboardButtonClick = func;
        }

        public void SetOnForceRegisterButtonClick(GenericEventHandler func)
        {
            OnForceRegisterButtonClick = func;
        }
        public void SetOnDownloadLogErrButtonClick(GenericEventHandler func)
        {
            OnDownloadLogErrButtonClick = func;
        }
        public void SetOnSaveLogButtonClick(GenericEventHandler func)
        {
            OnSaveLogButtonClick = func;
        }
        public void SetOnEraseLogButtonClick(GenericEventHandler func)
        {
            OnEraseLogButtonClick = func;
        }
       
        /// <summary>
        /// Builds semicolon-separated text. The header takes its names from report_col_name, so the
        /// "n" column is left out, and the data loop starts at column 1 to skip it as well. The
        /// header's trailing ';' is trimmed, but every data cell keeps its ';', so data lines end
        /// with one. Any exception is shown in a message box instead of being passed up.
        /// </summary>
        public void SaveToFile(string path)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(SaveToFile), new object[] { path });
                    return;
                }

                string registers = "";

                int i;

                foreach (column_name col in report_col_name)
                {
                    registers += col.name + ";";
                }
                i = registers.Length;
                // With an empty report_col_name this would be Substring(0, -1), which throws and
                // ends in the message box.
                registers = registers.Substring(0, i - 1);
                registers += "\r\n";
                for (int j = 0; j < modreg_data_list.Items.Count; j++)
                {
                    for (int cl = 1; cl < modreg_data_list.Columns.Count; cl++)
                    {
                        registers += modreg_data_list.Items[j].SubItems[cl].Text + ";";
                    }
                    registers += "\r\n";
                }

                // Overwrites any existing file at path.
                System.IO.File.WriteAllText(path, registers, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same layout as SaveToFile but separated by tabs, so a paste into a spreadsheet splits
        /// into cells. Clipboard.SetText needs an STA thread, which the UI thread is, so the Invoke
        /// is required here.
        /// </summary>
        public void CopyToClipboard()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action(CopyToClipboard));
                    return;
                }

                string registers = "";

                int i;

                foreach (column_name col in report_col_name)
                {
                    registers += col.name + "\t";
                }
                i = registers.Length;
                registers = registers.Substring(0, i - 1);
                registers += "\r\n";
                for (int j = 0; j < modreg_data_list.Items.Count; j++)
                {
                    for (int cl = 1; cl < modreg_data_list.Columns.Count; cl++)
                    {
                        registers += modreg_data_list.Items[j].SubItems[cl].Text + "\t";
                    }
                    registers += "\r\n";
                }

                Clipboard.SetText(registers);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Any exception is swallowed, so a failed update leaves the box unchanged with no message.
        /// </summary>
        public void SetRegCount(string count)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(SetRegCount), new object[] { count });
                    return;
                }

                modreg_count_tb.Text = count;
            }
            catch
            {

            }
        }

        public void SetRegCapacity(string count)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(SetRegCapacity), new object[] { count });
                    return;
                }

                modreg_capacity_tb.Text = count;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Off the UI thread, Invoke runs this method again on the UI thread and returns its
        /// result; if anything throws, "0" is returned.
        /// </summary>
        public string GetRegisterCountStr()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke((Func<string>)(() => GetRegisterCountStr()));
                }

                return modreg_count_tb.Text;
            }
            catch 
            {

            }

            return "0";
        }

        /// <summary>
        /// TryParse sets count to 0 when it fails, so empty or non-numeric text gives 0 instead of
        /// an exception.
        /// </summary>
        public int GetRegisterCount()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (int)this.Invoke((Func<int>)(() => GetRegisterCount()));
                }

                int count = 0;
                int.TryParse(this.modreg_count_tb.Text, out count);
                return count;
            }
            catch
            {

            }

            return 0;
        }


        /// <summary>
        /// Entry point for packets from other threads; any parse error rethrown by
        /// RegisterParseJson ends up in a message box here.
        /// </summary>
        public void ProcessRegPacket(byte[] packet, string ID)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<byte[], string>(ProcessRegPacket), new object[] { packet, ID });
                    return;
                }

                RegisterParseJson(packet, ID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 40 is the number of bytes RegisterParse reads: a 4-byte timestamp plus ten 4-byte
        /// floats.
        /// </summary>
        public int RegisterLength()
        {
            return register_size;
        }

        /// <summary>
        /// Decodes the whole array as UTF-8 JSON into MeasureData and adds one row. It touches the
        /// list directly, so it must run on the UI thread; ProcessRegPacket makes sure of that. The
        /// row number is the current item count plus one, so numbering restarts after the list is
        /// cleared.
        /// </summary>
        public void RegisterParseJson(byte[] register, string ID)
        {
           try
            {
                int i = 0;
                string jsonStr = System.Text.Encoding.UTF8.GetString(register, 0, register.Length);

                var m = JsonConvert.DeserializeObject<MeasureData>(jsonStr);
                // 13 slots, one for each list column, "n" included.
                string[] str = new string[13];

                str[i++] = (modreg_data_list.Items.Count + 1).ToString();
                str[i++] = ID;
                DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
                // timestamp counts seconds since the Unix epoch in UTC, e.g. 86400 gives "02/01/70
                // 00:00:00".
                dateTime = dateTime.AddSeconds(m.timestamp);
                str[i++] = dateTime.ToString("dd/MM/yy HH:mm:ss");
                // Decimal points become commas; a missing field gives an empty cell.
                str[i++] = (m.vbat == null)?"": m.vbat.Replace('.', ',');
                // lbat is written as-is, without replacing the decimal point.
                str[i++] = m.lbat.ToString();
                str[i++] = (m.sensor1_d1 == null) ? "" : m.sensor1_d1.Replace('.', ',');
                str[i++] = (m.sensor1_d2 == null) ? "" : m.sensor1_d2.Replace('.', ',');
                str[i++] = (m.sensor2_d1 == null) ? "" : m.sensor2_d1.Replace('.', ',');
                str[i++] = (m.sensor2_d2 == null) ? "" : m.sensor2_d2.Replace('.', ',');
                str[i++] = (m.sensor3_d1 == null) ? "" : m.sensor3_d1.Replace('.', ',');
                str[i++] = (m.sensor3_d2 == null) ? "" : m.sensor3_d2.Replace('.', ',');
                str[i++] = (m.sensor4_d1 == null) ? "" : m.sensor4_d1.Replace('.', ',');
                str[i++] = (m.sensor4_d2 == null) ? "" : m.sensor4_d2.Replace('.', ',');

                ListViewItem it = new ListViewItem(str);
                modreg_data_list.Items.Add(it);
            }
            catch (Exception e)
            {
                // Logs to the console, then rethrows so the caller still sees the failure.
                Console.WriteLine("{0} Exception caught.", e);
                throw;
            }
        }
       
        /// <summary>
        /// Reads the binary layout: bytes 0–3 form a little-endian timestamp, then ten 4-byte
        /// values at offsets 4 to 36 are formatted by Converter.BytesToFloat, the first with two
        /// decimals and the rest with three. It fills 12 strings, one fewer than the columns, so
        /// the last column stays empty. Exceptions are swallowed, so an array shorter than 40 bytes
        /// adds no row.
        /// </summary>
        public void RegisterParse(byte[] register, string ID)
        {
            try
            {
                string[] str = new string[12];
                str[0] = (modreg_data_list.Items.Count + 1).ToString();
                str[1] = ID;

                byte[] value1 = new byte[4];

                // E.g. bytes 0x10, 0x0E, 0, 0 give 14*256 + 16 = 3600 seconds, shown as 01/01/70
                // 01:00:00. The sum is int; with default unchecked arithmetic, a top byte of 0x80
                // or more wraps to a negative value and a date before 1970.
                int timestamp = register[3] * 0x1000000 + register[2] * 0x10000 + register[1] * 0x100 + register[0];
                DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
                dateTime = dateTime.AddSeconds(timestamp);
                str[2] = dateTime.ToString("dd/MM/yy HH:mm:ss");
                Array.Copy(register, 4, value1, 0, 4);
                str[3] = Converter.BytesToFloat(value1, "0.00");
                Array.Copy(register, 8, value1, 0, 4);
                str[4] = Converter.BytesToFloat(value1, "0.000");
                Array.Copy(register, 12, value1, 0, 4);
                str[5] = Converter.BytesToFloat(value1, "0.000");
                Array.Copy(register, 16, value1, 0, 4);
                str[6] = Converter.BytesToFloat(value1, "0.000");
                Array.Copy(register, 20, value1, 0, 4);
                str[7] = Converter.BytesToFloat(value1, "0.000");
                Array.Copy(register, 24, value1, 0, 4);
                str[8] = Converter.BytesToFloat(value1, "0.000");
                Array.Copy(register, 28, value1, 0, 4);
                str[9] = Converter.BytesToFloat(value1, "0.000");
                Array.Copy(register, 32, value1, 0, 4);
                str[10] = Converter.BytesToFloat(value1, "0.000");
                Array.Copy(register, 36, value1, 0, 4);
                str[11] = Converter.BytesToFloat(value1, "0.000");

                ListViewItem it = new ListViewItem(str);
                modreg_data_list.Items.Add(it);
            }
            catch
            {

            }
        }

        // size_register
        private const int register_size = 40;

        /// <summary>
        /// The argument is never read. Clearing the items also resets row numbering, which comes
        /// from Items.Count.
        /// </summary>
        public void RestartDownload(string nothing)
        {

            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(RestartDownload), new object[] { nothing });
                    return;
                }


                modreg_data_list.Items.Clear();


            }
            catch
            {

            }
        }

        /// <summary>
        /// Pairs a column header text with its width in pixels.
        /// </summary>
        private class column_name
        {
            public string name;
            public int width;

            public column_name(string name, int width)
            {
                this.name = name;
                this.width = width;
            }
        }

        /// <summary>
        /// Appears only in the list view; the file and clipboard exports leave it out.
        /// </summary>
        private column_name report_n_column = new column_name("n", 30);
        private List<column_name> report_col_name = new List<column_name>()
        {
            new column_name("ID", 80),
            new column_name("Datetime", 120),
            new column_name("Battery [V]", 70),
            new column_name("Low Bat", 70),
            new column_name("Sens1 Data1", 80),
            new column_name("Sens1 Data2", 80),
            new column_name("Sens2 Data1", 80),
            new column_name("Sens2 Data2", 80),
            new column_name("Sens3 Data1", 80),
            new column_name("Sens3 Data2", 80),
            new column_name("Sens4 Data1", 80),
            new column_name("Sens4 Data2", 80),
        };

        /// <summary>
        /// The list is cleared before the handler runs, so the rows that arrive next are numbered
        /// from 1.
        /// </summary>
        private void download_regs_bt_Click_1(object sender, EventArgs e)
        {
            modreg_data_list.Items.Clear();
            if (OnDownloadRegsButtonClick != null)
            {
                OnDownloadRegsButtonClick(sender, e);
            }
        }

        private void erase_regs_bt_Click_1(object sender, EventArgs e)
        {
            if (OnEraseRegsButtonClick != null)
                OnEraseRegsButtonClick(sender, e);
        }

        private void save_regs_bt_Click_1(object sender, EventArgs e)
        {
            if (OnSaveRegsButtonClick != null)
                OnSaveRegsButtonClick(sender, e);
        }

        /// <summary>
        /// Hands out the list view itself, giving the caller direct access to the rows this class
        /// fills.
        /// </summary>
        public Control getSuspendControl()
        {
            return modreg_data_list;
        }

        /// <summary>
        /// Only raises the event; the host's handler decides whether to call CopyToClipboard.
        /// </summary>
        private void btn_copyclip_Click(object sender, EventArgs e)
        {
            if (OnCopyClipboardButtonClick != null)
                OnCopyClipboardButtonClick(sender, e);
        }
    }
}
