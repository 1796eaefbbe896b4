/*
 * Holds a LoRa network key, application key and device ID in three editable text boxes. Each has a
 * setter/getter pair that hops to the UI thread through Invoke when called from another thread and
 * swallows any exception. Getters return an empty string on failure. getControlData, in the
 * designer part, lists the three getters under the names Network, Application and Device.
 */
using EvteRel.Data;
using System;
using System.Windows.Forms;

namespace EvteRel.Controls.Xmits
{
    public partial class LoraControl : UserControl
    {
        public LoraControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MaxLength limits only typing, so a key set here is shown in full even if it is longer
        /// than the box's 32-character limit.
        /// </summary>
        public void SetNetworkKey(string key)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetNetworkKey), new object[] { key });
                    return;
                }
                this.nk_tb.Text = key;
            }
            catch { }
        }
        /// <summary>
        /// The lambda calls this method again on the UI thread, where InvokeRequired is false, so
        /// it finishes after one hop.
        /// </summary>
        public string GetNetworkKey()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetNetworkKey()));
                }
                return this.nk_tb.Text;
            }
            catch { }
            return "";
        }

        public void SetApplicationKey(string key)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetApplicationKey), new object[] { key });
                    return;
                }
                this.ak_tb.Text = key;
            }
            catch { }
        }
        public string GetApplicationKey()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetApplicationKey()));
                }
                return this.ak_tb.Text;
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Despite the parameter name, the value goes into the Device ID box.
        /// </summary>
        public void SetDeviceID(string key)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetDeviceID), new object[] { key });
                    return;
                }
                this.dev_tb.Text = key;
            }
            catch { }
        }
        /// <summary>
        /// Returns "" on failure, the same as the two key getters.
        /// </summary>
        public string GetDeviceID()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetDeviceID()));
                }
                return this.dev_tb.Text;
            }
            catch { }
            return "";
        }
    }
}
