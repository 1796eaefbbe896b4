/*
 * Displays a stored-register count and a battery voltage, both as strings supplied by the caller,
 * and forwards the refresh button click to a handler set by the host. SetBatteryVoltage also
 * passes each value it shows to an optional callback registered with SetNewVbatSet.
 */
using System;
using System.Windows.Forms;

namespace EvteRel.Controls
{
    public partial class DeviceStatusControl : UserControl
    {
        // Delegates and events
        public delegate void ButtonHandler(object sender, EventArgs e);
        public delegate void NewVBatHandler(string vbat);

        // Events
        public event ButtonHandler VBatButtonClick = null;

        /// <summary>
        /// Called on the UI thread after each voltage update; any exception it throws is swallowed
        /// by SetBatteryVoltage.
        /// </summary>
        private NewVBatHandler _vbatHandler;

        public DeviceStatusControl()
        {
            InitializeComponent();
        }

        public void SetNewVbatSet(NewVBatHandler vbatHandler)
        {
            _vbatHandler = vbatHandler;
        }

        /// <summary>
        /// Replaces, rather than adds to, any existing subscribers.
        /// </summary>
        public void SetBatteryVoltageButtonClick(ButtonHandler value)
        {
            VBatButtonClick = value;
        }

        //Safe GUI modified registers counter 
        public void SetRegCount(string count)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(SetRegCount), count);
                    return;
                }

                modreg_count_tb.Text = count;
            }
            catch { }
        }

        //Safe GUI battery voltage GUI
        public void SetBatteryVoltage(string value)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(SetBatteryVoltage), value);
                    return;
                }

                vbat_tb.Text = value;
                
                // The text box is set before the callback runs, so the new value is already on
                // screen when the callback sees it.
                if (_vbatHandler != null)
                    _vbatHandler(value);
            }
            catch { }
        }

        private void vbat_btn_Click(object sender, EventArgs e)
        {
            if (VBatButtonClick != null)
                VBatButtonClick(sender, e);
        }
    }
}
