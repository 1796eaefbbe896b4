/*
 * Accumulates an error log that the device sends in chunks, and offers download, save and clear
 * buttons that only raise events for the host to act on. The host answers a download by feeding
 * packets to ProcessLogErrorPacket, which appends them to the read-only text box, and answers a
 * save by calling SaveLogToFile with a path. Public methods move onto the UI thread with Invoke.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace EvteRel.Controls
{
    public partial class ErrorLogControl : UserControl
    {
        /// <summary>
        /// Holds the most recently decoded chunk and is overwritten on each packet.
        /// </summary>
        private string new_text;

        public delegate void DownloadLogErrEventHandler(object sender, EventArgs e);
        public event DownloadLogErrEventHandler OnDownloadLogErrButtonClick = null;


        public delegate void SaveLogEventHandler(object sender, EventArgs e);
        public event SaveLogEventHandler OnSaveLogButtonClick = null;

        public delegate void EraseLogEventHandler(object sender, EventArgs e);
        public event EraseLogEventHandler OnEraseLogButtonClick = null;

        public ErrorLogControl()
        {
            InitializeComponent();
        }

        public void SetOnDownloadLogErrButtonClick(DownloadLogErrEventHandler setOnDownloadLogErrButtonClick)
        {
            OnDownloadLogErrButtonClick = setOnDownloadLogErrButtonClick;
        }

        public void SetOnSaveLogButtonClick(SaveLogEventHandler setOnSaveLogButtonClick)
        {
            OnSaveLogButtonClick = setOnSaveLogButtonClick;
        }

        public void SetOnEraseLogButtonClick(EraseLogEventHandler setOnEraseLogButtonClick)
        {
            OnEraseLogButtonClick = setOnEraseLogButtonClick;
        }

        public void SaveLogToFile(string path)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(SaveLogToFile), path);
                    return;
                }
                // Each \n becomes \r\n in the file, and any write error is shown in a message box
                // instead of being thrown.
                File.WriteAllText(path, error_log_tb.Text.Replace("\n", "\r\n"), Encoding.UTF8);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        
        public void ProcessLogErrorPacket(byte[] packet, string ID)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<byte[], string>(ProcessLogErrorPacket), packet, ID);
                    return;
                }
                // The whole packet is decoded as UTF-8 and its line feeds widened to \r\n; a null
                // packet throws and ends up in the message box.
                new_text = Encoding.UTF8.GetString(packet, 0, packet.Length).Replace("\n", "\r\n");
                // Strips the ANSI sequences for bold red background and reset, which would
                // otherwise show as raw characters.
                new_text = new_text.Replace("\x1b[1;41m", "").Replace("\x1b[0m", "");
                error_log_tb.Text += new_text;
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        //This event clears the textbox and requests the entire log download
        private void download_log_bt_Click(object sender, EventArgs e)
        {
            // Clearing first means the packets that follow build the log from empty instead of
            // appending to the old one.
            error_log_tb.Clear();

            if (OnDownloadLogErrButtonClick != null)
            {
                OnDownloadLogErrButtonClick(sender, e);
            }
        }

        //This event requests saving the current log displayed in the textbox
        private void save_log_bt_Click(object sender, EventArgs e)
        {
            // An empty log is never offered for saving.
            if ((error_log_tb.TextLength == 0))
                return;

            if (OnSaveLogButtonClick != null)
                OnSaveLogButtonClick(sender, e);
        }

        private void clear_log_bt_Click(object sender, EventArgs e)
        {
            // Does not clear the text box itself; that is left to the handler.
            if (OnEraseLogButtonClick != null)
                OnEraseLogButtonClick(sender, e);
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ErrorLogControl_Load(object sender, EventArgs e)
        {

        }

        public string GetErrorLog()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetErrorLog()));
                }
                
                return error_log_tb.Text;
            }
            catch { }
            // Returned only when Invoke throws.
            return "";
        }
    }
}
