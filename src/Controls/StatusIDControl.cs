/*
 * Shows a device's identification fields in read-only boxes and an editable device label.
 * Setter/getter pairs let any thread fill or read each field: a call from another thread hops onto
 * the UI thread with Control.Invoke, and any exception is swallowed. getControlData lazily pairs
 * field names with those getters so the fields can be read back through one list. Clicking four
 * captions in a fixed order walks a small state machine that, once finished, makes five boxes
 * editable and makes CheckAdminActivated return true. Separately, the Admin button asks for a
 * password, compares it with a PBKDF2 hash kept in application settings and, on a match, raises
 * OnAdministratorButtonClick.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using EvteRel.Data;

namespace EvteRel.Controls
{
    public partial class StatusIDControl
    {
        /// <summary>
        /// Signature of OnAdministratorButtonClick; handlers receive the Admin button as sender and
        /// its original click arguments, as passed on by adm_bt_Click.
        /// </summary>
        public delegate void AdministratorEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Steps of the caption-click sequence; each value means the clicks so far match the
        /// sequence up to that step.
        /// </summary>
        enum StatusAdminCode
        {
            /// <summary>
            /// As the first member, SA_NONE is the default value of statusAdminCode, so every new
            /// control starts locked.
            /// </summary>
            SA_NONE
            , SA_CODE1
            , SA_CODE2
            , SA_CODE3
            , SA_UNLOCK
        }
        /// <summary>
        /// Null until the first call to getControlData, which builds it once and reuses it after
        /// that.
        /// </summary>
        List<ControlData> _controlDataList;

        /// <summary>
        /// Current position in the caption-click sequence; only ChangeStatusAdmin changes it.
        /// </summary>
        StatusAdminCode statusAdminCode;

        /// <summary>
        /// Boxes that StatusAdminUnlock makes editable. The firmware and app hash boxes are not in
        /// it, so they stay read-only even after unlocking.
        /// </summary>
        TextBox[] textbox_admin;

        /// <summary>
        /// The order of entries here is the order callers get from getControlData: serial first,
        /// then the device label, then the remaining fields. Each entry holds a name string and the
        /// getter that reads the matching box.
        /// </summary>
        void FillControlDataList()
        {
            _controlDataList = new List<ControlData>();
            _controlDataList.Add(new ControlData("Número_Série", GetSerial));
            _controlDataList.Add(new ControlData("ID", GetDeviceLabel));
            _controlDataList.Add(new ControlData("Fabricante", GetManufacturer));
            _controlDataList.Add(new ControlData("Produto", GetProduct));
            _controlDataList.Add(new ControlData("Data_Fabricação", GetFabDate));
            _controlDataList.Add(new ControlData("Versão HW", GetHWVers));
            _controlDataList.Add(new ControlData("Hash_FW", GetFWVers));
            _controlDataList.Add(new ControlData("Hash_App", GetAppVers));
        }
        /// <summary>
        /// Because the list is created only once, later calls return a new array over the same
        /// ControlData objects.
        /// </summary>
        public ControlData[] getControlData()
        {
            if (object.Equals(null, _controlDataList)) FillControlDataList();

            return _controlDataList.ToArray();
        }
        /// <summary>
        /// Raised only by adm_bt_Click, and only after the password check passes.
        /// </summary>
        public event AdministratorEventHandler OnAdministratorButtonClick;

        /// <summary>
        /// Moves one step forward when code is the next expected value, and otherwise resets to
        /// SA_NONE. Example: clicking Hash App, then Hash FW, then Hash App again goes
        /// NONE→CODE1→CODE2→NONE, because from CODE2 only SA_CODE3 moves forward. No case matches
        /// SA_UNLOCK, so once it is reached later clicks change nothing and the control stays
        /// unlocked.
        /// </summary>
        void ChangeStatusAdmin(StatusAdminCode code)
        {
            switch(statusAdminCode)
            {
                case StatusAdminCode.SA_NONE:
                    if (code == StatusAdminCode.SA_CODE1) statusAdminCode = StatusAdminCode.SA_CODE1;
                    else statusAdminCode = StatusAdminCode.SA_NONE;
                break;

                // A second click on the first caption lands here and resets to SA_NONE; it does
                // not keep the sequence at SA_CODE1, so the user must start over.
                case StatusAdminCode.SA_CODE1:
                    if (code == StatusAdminCode.SA_CODE2) statusAdminCode = StatusAdminCode.SA_CODE2;
                    else statusAdminCode = StatusAdminCode.SA_NONE;
                break;

                case StatusAdminCode.SA_CODE2:
                    if (code == StatusAdminCode.SA_CODE3) statusAdminCode = StatusAdminCode.SA_CODE3;
                    else statusAdminCode = StatusAdminCode.SA_NONE;
                break;

                // The last step both records the unlock and applies it to the boxes. Because the
                // state never leaves SA_UNLOCK, StatusAdminUnlock runs at most once per control.
                case StatusAdminCode.SA_CODE3:
                    if (code == StatusAdminCode.SA_UNLOCK)
                    {
                        statusAdminCode = StatusAdminCode.SA_UNLOCK;
                        StatusAdminUnlock();
                    }
                    else statusAdminCode = StatusAdminCode.SA_NONE;
                break;
            }
        }

        /// <summary>
        /// Replaces the borderless read-only look with editable, bordered boxes so the change is
        /// visible. Text typed there is what the matching getters return afterwards.
        /// </summary>
        void StatusAdminUnlock()
        {
            foreach (TextBox tb in textbox_admin)
            {
                tb.ReadOnly = false;
                tb.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// textbox_admin must be filled after InitializeComponent, because the box fields are null
        /// until the designer code creates them.
        /// </summary>
        public StatusIDControl()
        {
            InitializeComponent();
            textbox_admin = new TextBox[] { manufacturer_lb, product_lb, serial_lb, fab_date_lb, hw_ver_lb };
        }
        /// <summary>
        /// A plain assignment replaces any handlers attached with += on the event. Passing null
        /// removes them all, and then a correct password in adm_bt_Click raises nothing.
        /// </summary>
        public void SetOnAdministratorButtonClick(AdministratorEventHandler setOnAdministratorButtonClick)
        {
            this.OnAdministratorButtonClick = setOnAdministratorButtonClick;
        }
        /// <summary>
        /// Called off the UI thread, it runs itself again on the UI thread through a blocking
        /// Invoke and returns. Any exception is swallowed, so callers never see a failure.
        /// </summary>
        public void SetDeviceLabel(string label)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetDeviceLabel), new object[] { label });
                    return;
                }
                this.device_label_tb.Text = label;
            }
            catch { }
        }

        /// <summary>
        /// Unlike the other getters, it returns "Sirius" instead of an empty string when reading
        /// fails. The lambda calls this method again on the UI thread, where InvokeRequired is
        /// false, so the recursion ends after one hop.
        /// </summary>
        public string GetDeviceLabel()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetDeviceLabel()));
                }
                return this.device_label_tb.Text;
            }
            catch { }
            return "Sirius";
        }

        /// <summary>
        /// Copies each DeviceID field into its box in one pass on the UI thread. A null deviceID
        /// throws at the first field and the exception is swallowed, leaving every box unchanged.
        /// </summary>
        public void StatusDeviceIDPopulate(DeviceID deviceID)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<DeviceID>(this.StatusDeviceIDPopulate), new object[] { deviceID });
                    return;
                }
                this.manufacturer_lb.Text = deviceID.manufacturer;
                this.product_lb.Text = deviceID.product;
                this.serial_lb.Text = deviceID.serial_number;
                this.fab_date_lb.Text = deviceID.fab_date;
                this.hw_ver_lb.Text = deviceID.hardware_version;
                // The firmware box gets the signature here, but StatusAppIDPopulate writes
                // FirmwareVersion into the same box, so whichever runs last decides what it shows.
                this.fw_ver_lb.Text = deviceID.fw_signature;
                this.app_ver_lb.Text = deviceID.app_signature;
            }
            catch { }
        }
        /// <summary>
        /// Touches only the firmware box; every other identification field keeps its current text.
        /// </summary>
        public void StatusAppIDPopulate(AppID slink_app_id)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<AppID>(this.StatusAppIDPopulate), new object[] { slink_app_id });
                    return;
                }
                this.fw_ver_lb.Text = slink_app_id.FirmwareVersion;
            }
            catch { }
        }
        /// <summary>
        /// Same pattern as SetDeviceLabel. Setting Text from code works on the read-only box.
        /// </summary>
        public void SetManufacturer(string manufacturer)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetManufacturer), new object[] { manufacturer });
                    return;
                }
                this.manufacturer_lb.Text = manufacturer;
            }
            catch { }
        }

        /// <summary>
        /// Returns an empty string when reading fails, so callers can't tell a failure apart from
        /// an empty field.
        /// </summary>
        public string GetManufacturer()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetManufacturer()));
                }
                return this.manufacturer_lb.Text;
            }
            catch { }
            return string.Empty;
        }

        public void SetProduct(string product)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetProduct), new object[] { product });
                    return;
                }
                this.product_lb.Text = product;
            }
            catch { }
        }

        public string GetProduct()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetProduct()));
                }
                return this.product_lb.Text;
            }
            catch { }
            return string.Empty;
        }

        public void SetSerial(string serial)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetSerial), new object[] { serial });
                    return;
                }
                this.serial_lb.Text = serial;
            }
            catch { }
        }

        /// <summary>
        /// Read first by anyone walking getControlData, since the serial entry is added first.
        /// </summary>
        public string GetSerial()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetSerial()));
                }
                return this.serial_lb.Text;
            }
            catch { }
            return string.Empty;
        }

        public void SetFabDate(string fab_date)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetFabDate), new object[] { fab_date });
                    return;
                }
                this.fab_date_lb.Text = fab_date;
            }
            catch { }
        }

        public string GetFabDate()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetFabDate()));
                }
                return this.fab_date_lb.Text;
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// The hardware version box is one of the unlockable boxes, so a later call here overwrites
        /// anything typed after unlocking.
        /// </summary>
        public void SetHWVers(string hw_vers)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetHWVers), new object[] { hw_vers });
                    return;
                }
                this.hw_ver_lb.Text = hw_vers;
            }
            catch { }
        }

        public string GetHWVers()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetHWVers()));
                }
                return this.hw_ver_lb.Text;
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// The firmware box is never made editable, so only this setter and the two Populate
        /// methods change it.
        /// </summary>
        public void SetFWVers(string fw_vers)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetFWVers), new object[] { fw_vers });
                    return;
                }
                this.fw_ver_lb.Text = fw_vers;
            }
            catch { }
        }
        public string GetFWVers()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetFWVers()));
                }
                return this.fw_ver_lb.Text;
            }
            catch { }
            return string.Empty;
        }

        public void SetAppVers(string app_vers)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(this.SetAppVers), new object[] { app_vers });
                    return;
                }
                this.app_ver_lb.Text = app_vers;
            }
            catch { }
        }
        /// <summary>
        /// Like the firmware box, the app hash box stays read-only, so this returns only what
        /// SetAppVers or StatusDeviceIDPopulate wrote.
        /// </summary>
        public string GetAppVers()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    return (string)this.Invoke(new Func<string>(() => GetAppVers()));
                }
                return this.app_ver_lb.Text;
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Shows a password prompt. Only for an OK or Yes result does it derive 32 bytes with
        /// PBKDF2 (Rfc2898DeriveBytes, 10000 iterations) from the typed text and the Base64-decoded
        /// salt in settings, then Base64-encode them and compare the result with the stored hash
        /// string. Because &amp;&amp; short-circuits, a cancelled dialog skips the derivation.
        /// SetLanguage runs first so the dialog's language setting is in place before it is shown.
        /// </summary>
        private void adm_bt_Click(object sender, EventArgs e)
        {
            Helpers.InputBox.SetLanguage(Helpers.InputBox.Language.English);
            DialogResult result = Helpers.InputBox.ShowDialog("Entre com a senha de autenticação do administrador:", "Renmetor - Admin Password", Helpers.InputBox.Icon.Question, Helpers.InputBox.Buttons.OkCancel, Helpers.InputBox.Type.TextBox, null, true, true, null);
            if ((result == DialogResult.OK || result == DialogResult.Yes)
                && Convert.ToBase64String(new System.Security.Cryptography.Rfc2898DeriveBytes(Helpers.InputBox.ResultValue,
                    Convert.FromBase64String(Properties.Settings.Default.AdminPasswordSalt), 10000).GetBytes(32)).Equals(Properties.Settings.Default.AdminPasswordHash))
            {
                if (OnAdministratorButtonClick != null) OnAdministratorButtonClick.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Filters typed characters for the device label. Letters and digits pass (any Unicode
        /// letter, since char.IsLetterOrDigit is used), as do Backspace, '-' and '_'. Setting
        /// Handled drops everything else, for example a space or '.'.
        /// </summary>
        private void device_label_tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(
                (char.IsLetterOrDigit(e.KeyChar)) ||
                (e.KeyChar == (char)Keys.Back) ||
                (e.KeyChar == '-') ||
                (e.KeyChar == '_')))
            {
                e.Handled = true;
            }
        }

        private void device_label_tb_TextChanged(object sender, EventArgs e)
        {

        }

        private void gp_id_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// First step of the sequence: the Hash App caption.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            ChangeStatusAdmin(StatusAdminCode.SA_CODE1);
        }

        /// <summary>
        /// Second step: the Hash FW caption.
        /// </summary>
        private void label24_Click(object sender, EventArgs e)
        {
            ChangeStatusAdmin(StatusAdminCode.SA_CODE2);
        }

        /// <summary>
        /// Third step: the Fabricante caption.
        /// </summary>
        private void label14_Click(object sender, EventArgs e)
        {
            ChangeStatusAdmin(StatusAdminCode.SA_CODE3);
        }

        /// <summary>
        /// Last step: the Produto caption, which unlocks only if the three captions before it were
        /// clicked in order.
        /// </summary>
        private void label11_Click(object sender, EventArgs e)
        {
            ChangeStatusAdmin(StatusAdminCode.SA_UNLOCK);
        }

        /// <summary>
        /// Reports only the caption-sequence state; the Admin password check has no effect on it.
        /// </summary>
        public bool CheckAdminActivated()
        {
            if (statusAdminCode == StatusAdminCode.SA_UNLOCK)
                return true;
            return false;
        }
    }
}
