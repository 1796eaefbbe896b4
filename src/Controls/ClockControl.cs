/*
 * Shows a date-time string from the device in a read-only box, lets the user pick a new date and
 * time, and raises an event when the update button is clicked. The setters and the picker getter
 * move onto the UI thread with Invoke and swallow errors, so a bad value leaves the display
 * unchanged. All strings use the dd/MM/yy:HH:mm:ss layout under the invariant culture.
 */
using System;
using System.Windows.Forms;

namespace EvteRel.Controls
{
    public partial class ClockControl : UserControl
    {
        // Event invoked when Update Time button is clicked
        public delegate void ClockUpdateEventHandler(object sender, EventArgs e);
        public event ClockUpdateEventHandler OnClockUpdateButtonClick = null;

        public ClockControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assignment replaces any handlers already subscribed rather than adding this one to them.
        /// </summary>
        public void SetClockUpdateEventHandler(ClockUpdateEventHandler event_handler)
        {
            OnClockUpdateButtonClick = event_handler;
        }

        // Safe GUI set Date Time control
        public void SetTimeDate(string time_date)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(SetTimeDate), time_date);
                    return;
                }
                sc800_timedate_tb.Text = time_date;
            }
            catch { }
        }

        // Safe GUI set Current Time control
        public void SetTimeDateNow(string time_date)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(SetTimeDateNow), time_date);
                    return;
                }

                System.Globalization.CultureInfo MyCultureInfo = System.Globalization.CultureInfo.InvariantCulture;
                // Dashes become slashes, so "05-03-24:14:30:00" parses the same as
                // "05/03/24:14:30:00"; any other layout throws, and the catch leaves the picker as
                // it was.
                time_date = time_date.Replace('-', '/');

                DateTime date_time = DateTime.ParseExact(time_date, "dd/MM/yy:HH:mm:ss", MyCultureInfo);
                
                date_time_pk.Value = date_time;
            }
            catch { }
        }

        // Safe GUI get Date Time picker
        public string GetTimeDateNow()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetTimeDateNow()));
                }
                return date_time_pk.Value.ToString("dd/MM/yy:HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch {}
            // Reached only when Invoke or the formatting throws.
            return string.Empty;
        }

        // Safe GUI get if sync with time is checked
        public bool TimeNowEnabled()
        {
            return time_now_cb.Checked;
        }

        // Safe GUI Update current time
        public void UpdateTimeNow()
        {
            // Formatting and then reparsing drops sub-second precision, so the picker shows whole
            // seconds.
            SetTimeDateNow(DateTime.Now.ToString("dd/MM/yy:HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
        }

        // Click update clock button invokes parent class function
        private void button1_Click(object sender, EventArgs e)
        {
            // With no handler set, the click does nothing.
            if (OnClockUpdateButtonClick != null)
                OnClockUpdateButtonClick(sender, e);
        }

        private void time_now_cb_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
