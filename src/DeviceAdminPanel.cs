/*
 * Presents editable text fields for a device's serial number, manufacturing date, VBAT slope and
 * VBAT offset, each with its own write button. The form writes nothing itself: each button's Click
 * handler only raises a public event. The values travel through the Get and Set methods and never
 * through the event arguments. Those methods can be called from any thread, because each one
 * re-enters itself on the UI thread through Invoke whenever InvokeRequired is true. The owner
 * registers its handlers through the SetOn methods.
 */
using System;
using System.Windows.Forms;
using EvteRel.Properties;

namespace EvteRel
{
    public partial class DeviceAdminPanel : Form
    {
        public DeviceAdminPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assignment from inside the class replaces the event's whole invocation list, so a
        /// handler set here drops any earlier one, whether it was set here or added with +=.
        /// Passing null clears it.
        /// </summary>
        public void SetOnWriteVBatCFGButtonClick(WriteVBatCFGEventHandler setOnWriteVBatCFGButtonClick)
        {
            OnWriteVBatCFGButtonClick = setOnWriteVBatCFGButtonClick;
        }

        public void SetOnWriteSerialButtonClick(WriteSerialEventHandler setOnWriteSerialButtonClick)
        {
            OnWriteSerialButtonClick = setOnWriteSerialButtonClick;
        }

        public void SetOnWriteFabDateButtonClick(WriteFabDateEventHandler setOnWriteFabDateButtonClick)
        {
            OnWriteFabDateButtonClick = setOnWriteFabDateButtonClick;
        }

        private void DeviceAdminPanel_Load(object sender, EventArgs e)
        {
            // When the form loads, this replaces the title set in InitializeComponent with fixed
            // text placed between two resource strings.
            this.Text = Resources.Manufacturer + " Device Painel do ADM " + Resources.Version;
        }

        public string GetSerialNumber()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Off the UI thread the call is marshalled with Invoke, which blocks until the
                    // UI thread has run this same method; the cast unwraps the string from
                    // Invoke's object result.
                    return (string)Invoke(new Func<string>(GetSerialNumber));
                }
                else
                {
                    return sn_tb.Text;
                }
            }
            catch
            {
            }
            // Any exception, from Invoke or from the control, is swallowed, and the caller gets an
            // empty string.
            return string.Empty;
        }

        public void SetSerialNumber(string sn)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(SetSerialNumber), sn);
                }
                else
                {
                    sn_tb.Text = sn;
                }
            }
            catch
            {
                // A failed update leaves the text box showing 0.
                sn_tb.Text = "0";
            }
        }

        public string GetFabDate()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)Invoke(new Func<string>(GetFabDate));
                }
                else
                {
                    return fabdate_tb.Text;
                }
            }
            catch
            {
            }
            // As with the serial number, a failure yields an empty string rather than an
            // exception.
            return string.Empty;
        }

        public void SetFabDate(string fab_date)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(SetFabDate), fab_date);
                }
                else
                {
                    fabdate_tb.Text = fab_date;
                }
            }
            catch
            {
                // A failed update falls back to a fixed default date string.
                fabdate_tb.Text = "01/01/2018";
            }
        }

        public string GetVBatSlope()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)Invoke(new Func<string>(GetVBatSlope));
                }
                else
                {
                    return vbat_slope_tb.Text;
                }
            }
            catch
            {
            }
            // Unlike the serial and date getters, a failure here returns "1.0", the same text
            // SetVBatSlope writes when it fails.
            return "1.0";
        }

        public void SetVBatSlope(string slope)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(SetVBatSlope), slope);
                }
                else
                {
                    vbat_slope_tb.Text = slope;
                }
            }
            catch
            {
                vbat_slope_tb.Text = "1.0";
            }
        }

        public string GetVBatOffset()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)Invoke(new Func<string>(GetVBatOffset));
                }
                else
                {
                    return vbat_offset_tb.Text;
                }
            }
            catch
            {
            }
            // A failure returns "0.0", the same text SetVBatOffset falls back to.
            return "0.0";
        }

        public void SetVBatOffset(string offset)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(SetVBatOffset), offset);
                }
                else
                {
                    vbat_offset_tb.Text = offset;
                }
            }
            catch
            {
                vbat_offset_tb.Text = "0.0";
            }
        }

        private void sn_write_bt_Click(object sender, EventArgs e)
        {
            // Because of the null-conditional call, a click with no registered handler does
            // nothing; the button itself is passed on as sender.
            OnWriteSerialButtonClick?.Invoke(sender, e);
        }

        /// <summary>
        /// This has the same shape as EventHandler, but each button has its own delegate type, so
        /// each SetOn method takes only a handler of its matching type.
        /// </summary>
        public delegate void WriteSerialEventHandler(object sender, EventArgs e);
        public event WriteSerialEventHandler OnWriteSerialButtonClick;

        private void fabdate_write_bt_Click(object sender, EventArgs e)
        {
            OnWriteFabDateButtonClick?.Invoke(sender, e);
        }

        public delegate void WriteFabDateEventHandler(object sender, EventArgs e);
        public event WriteFabDateEventHandler OnWriteFabDateButtonClick;

        private void write_vbat_cfg_bt_Click(object sender, EventArgs e)
        {
            OnWriteVBatCFGButtonClick?.Invoke(sender, e);
        }

        public delegate void WriteVBatCFGEventHandler(object sender, EventArgs e);
        public event WriteVBatCFGEventHandler OnWriteVBatCFGButtonClick;
    }
}
