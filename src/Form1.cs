/*
 * Connects the main window to a FormControl instance, which receives user actions as event codes.
 * Form1_Load creates formControl and calibData, starts a 500 ms clock timer and registers handlers
 * on the child controls, so no handler may run before it. Button clicks become FormEvent or
 * FormSensorEvent values, and sensor callbacks find their card by walking up the parent chain.
 * Connecting opens a SerialCom, enables the connected-only controls and starts formControl;
 * disconnecting undoes this. The public output methods marshal onto the UI thread with Invoke and
 * swallow any exception, so other threads may call them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using EvteRel.Controls.Sensors;
using EvteRel.Sensors;
using EvteRel.Forms;
using EvteRel.Helpers;
using EvteRel.Controls.Xmits;
using EvteRel.Comm.Phy;
using EvteRel.Xmits;

namespace EvteRel
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set by OnInterfaceConnected and closed on form closing, whereas serial_interface is the
        /// last SerialCom made by connect_bt_Click, even when opening it failed.
        /// </summary>
        ComInterface     com_interface    = null;
        SerialCom        serial_interface = null;

        /// <summary>
        /// Only one admin panel is kept; opening another closes the previous one first.
        /// </summary>
        DeviceAdminPanel adm_panel = null;

        /// <summary>
        /// Created in Form1_Load; the admin panel reads its slope and offset when it opens.
        /// </summary>
        public CalibData calibData = null;

        #region init
        /// <summary>
        /// Only builds the designer controls; formControl, calibData and clock_timer stay null
        /// until Form1_Load runs.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Joins three resource strings with single spaces, e.g. manufacturer, product and version
        /// read as "A B C".
        /// </summary>
        public string DefaultFormHeaderText()
        {
            return Properties.Resources.Manufacturer + " "
                                + Properties.Resources.Product + " " + Properties.Resources.Version;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // formControl must exist before the handlers below are hooked, because every one of
            // them calls into it.
            formControl = new FormControl(this);


            calibData = new CalibData();

            this.Text = DefaultFormHeaderText();

            // A System.Threading.Timer first fires after 500 ms and then every 500 ms on a
            // thread-pool thread, not the UI thread; keeping it in a field keeps it from being
            // garbage-collected.
            clock_timer = new System.Threading.Timer(PeriodicClockUpdate, null, 500, 500);


            /* Hook events */
            statusIDControl.SetOnAdministratorButtonClick(OnAdministratorButtonClick);

            clockControl1.SetClockUpdateEventHandler(OnClockUpdateBtClick);

            registerPage.SetOnForceRegisterButtonClick(ForceMeasureEventHandler);
            registerPage.SetOnDownloadRegsButtonClick(OnDownloadCustomRegBtClick);
            registerPage.SetOnEraseRegsButtonClick(EraseCustomRegsEventHandler);
            registerPage.SetOnSaveRegsButtonClick(SaveCustomRegsEventHandler);
            registerPage.SetCopyClipboardButtonClick(CopyClipboardEventHandler);

            logPage.SetOnDownloadLogErrButtonClick(OnDownloadLogErrBtClick);
            logPage.SetOnSaveLogButtonClick(SaveLogEventHandler);
            logPage.SetOnEraseLogButtonClick(EraseLogEventHandler);

            deviceStatus.SetNewVbatSet(VbatControlSet);

            SetSensorCallbacks();
            SetXmitCallbacks();
        }
        #endregion

        /// <summary>
        /// Fills a new panel with the current serial number, fabrication date and battery
        /// calibration. The write lambdas read the panel's values when the button is clicked, not
        /// when the panel opens, and pass them to formControl.
        /// </summary>
        private void OnAdministratorButtonClick(object sender, EventArgs e)
        {
            if (adm_panel != null)
                adm_panel.Close();

            adm_panel = new DeviceAdminPanel();
            adm_panel.SetSerialNumber(statusIDControl.GetSerial());
            adm_panel.SetFabDate(statusIDControl.GetFabDate());
            adm_panel.SetVBatSlope(calibData.GetCalibSlope());
            adm_panel.SetVBatOffset(calibData.GetCalibOffset());
            adm_panel.SetOnWriteSerialButtonClick((s, ev) => formControl.WriteSerialNumber(adm_panel.GetSerialNumber()));
            adm_panel.SetOnWriteFabDateButtonClick((s, ev) => formControl.WriteFabDate(adm_panel.GetFabDate()));
            adm_panel.SetOnWriteVBatCFGButtonClick((s, ev) => formControl.WriteVBatCalib(adm_panel.GetVBatSlope(), adm_panel.GetVBatOffset()));
            adm_panel.Show();
        }

        private void connect_bt_Click(object sender, EventArgs e)
        {
            // A new SerialCom is made on each click and opens the chosen port at 9600 baud with no
            // handshake. If Open returns false, the UI stays disconnected and nothing else
            // happens.
            serial_interface = new SerialCom();
            if (serial_interface.Open(serial_if_ctrl.GetPortName(), 9600, System.IO.Ports.Handshake.None)){
                OnInterfaceConnected(serial_interface);
            }
        }

        /// <summary>
        /// Disables the port selector and connect button so a second port can't be opened, and
        /// enables the controls that need a link. formControl.Start comes last, after the UI
        /// already shows the connected state.
        /// </summary>
        private void OnInterfaceConnected(ComInterface set_interface)
        {
            atualizar_bt.Enabled = true;

            serial_if_ctrl.Enabled = false;
            connect_bt.Enabled = false;

            read_bt.Enabled = true;
            write_bt.Enabled = true;

            tab_ctrl.Enabled = true;

            disconnect_bt.Enabled = true;

            com_interface = set_interface;

            SetStatusLabel("Sincronizando...");

            formControl.Start(set_interface);
        }

        /// <summary>
        /// Safe to call from any thread: off the UI thread it re-enters itself through a blocking
        /// Invoke and returns. Any exception, such as one during shutdown, is dropped.
        /// </summary>
        public void SetStatusLabel(string status)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<String>(SetStatusLabel), new object[] { status });
                    return;
                }

                status_label.Text = status;
            }
            catch { }
        }

        /// <summary>
        /// Writes only when the value changes. A value outside the bar's range, e.g. 150 with the
        /// default Maximum of 100, throws inside the try and leaves the bar unchanged.
        /// </summary>
        public void SetProgressBar(int value)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<int>(SetProgressBar), new object[] { value });
                    return;
                }

                if (progress_bar.Value != value)
                {
                    progress_bar.Value = value;
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the progress bar colour on the UI thread, using the same Invoke pattern as
        /// SetStatusLabel.
        /// </summary>
        private void SetColor(System.Drawing.Color color)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<Color>(SetColor), new object[] { color });
                    return;
                }

                progress_bar.ForeColor = color;
            }
            catch { }
        }


        /// <summary>
        /// Undoes OnInterfaceConnected: re-enables port selection, disables link-dependent
        /// controls, resets progress to 0, stops formControl and then closes the interface. A null
        /// interface skips only the close. An exception stops the remaining steps without any
        /// notice.
        /// </summary>
        public void OnInterfaceDisconnected(ComInterface set_interface)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<SerialCom>(OnInterfaceDisconnected), new object[] { set_interface });
                    return;
                }

                atualizar_bt.Enabled = false;

                serial_if_ctrl.Enabled = true;
                connect_bt.Enabled = true;

                read_bt.Enabled = false;
                write_bt.Enabled = false;

                tab_ctrl.Enabled = false;

                disconnect_bt.Enabled = false;

                SetProgressBar(0);

                SetStatusLabel("Desconectado.");

                formControl.Stop();

                if (set_interface != null)
                    set_interface.Close();
            }
            catch { }
        }


        /// <summary>
        /// Must run on the UI thread; it is reached only from the marshaled Puts methods. Each
        /// piece of text also goes to DataSave with this form.
        /// </summary>
        private void TerminalAppendText(string text)
        {
            log_rtb.AppendText(text);
            log_rtb.ScrollToCaret();
            DataSave.TerminalAppendText(this, text);
        }

        /// <summary>
        /// Moving the caret to the end with a zero-length selection makes the colours apply to the
        /// appended text. "SN &lt;sn&gt; " is written white on MediumSeaGreen, the default colours
        /// are restored, then " " plus text is added. No line break is appended, so text must carry
        /// its own.
        /// </summary>
        public void PutsTerminal(string sn, string text)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<String, String>(PutsTerminal), new object[] { sn, text });
                    return;
                }

                /* Log for terminal */
                log_rtb.SelectionStart = log_rtb.TextLength;
                log_rtb.SelectionLength = 0;
                log_rtb.SelectionBackColor = System.Drawing.Color.MediumSeaGreen;
                log_rtb.SelectionColor = System.Drawing.Color.White;
                TerminalAppendText("SN " + sn + " ");
                log_rtb.SelectionColor = log_rtb.ForeColor;
                log_rtb.SelectionBackColor = log_rtb.BackColor;
                TerminalAppendText(" " + text);
            }
            catch { }
        }

        /// <summary>
        /// Same layout as PutsTerminal with a fixed message: sn "12" and vbat "3.60" give "SN 12
        /// VBAT = 3.60 V" followed by CRLF.
        /// </summary>
        public void PutsBatteryTerminal(string sn, string vbat)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<String, String>(PutsBatteryTerminal), new object[] { sn, vbat });
                    return;
                }

                /* Log for terminal */
                log_rtb.SelectionStart = log_rtb.TextLength;
                log_rtb.SelectionLength = 0;
                log_rtb.SelectionBackColor = System.Drawing.Color.MediumSeaGreen;
                log_rtb.SelectionColor = System.Drawing.Color.White;
                TerminalAppendText("SN " + sn + " ");
                log_rtb.SelectionColor = log_rtb.ForeColor;
                log_rtb.SelectionBackColor = log_rtb.BackColor;
                TerminalAppendText(" VBAT = " + vbat + " V\r\n");
            }
            catch { }
        }


        /// <summary>
        /// Returns the chosen firmware path, or an empty string when the dialog is cancelled or
        /// throws. Off the UI thread it runs itself through Invoke and returns that result, so the
        /// caller blocks while the modal dialog is open.
        /// </summary>
        public string SelectUpdateFirmware()
        {
            string fileName = string.Empty;
            try
            {
                if (InvokeRequired)
                {
                    return (string)Invoke((Func<string>)(() => SelectUpdateFirmware()));
                }

                if (load_fw_dialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = load_fw_dialog.FileName;
                }
            }
            catch { }

            return fileName;
        }

        /// <summary>
        /// Stops formControl and closes the last connected interface. Exceptions are swallowed so
        /// they can't stop the form from closing.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                formControl.Stop();
                if (com_interface != null)
                    com_interface.Close();
            }
            catch { }
        }

        /// <summary>
        /// Like the handlers below it, this only forwards an event code to formControl.NewEvent and
        /// does no work here.
        /// </summary>
        private void OnClockUpdateBtClick(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_CLOCK_UPDATE);
        }

        private void ForceMeasureEventHandler(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_FORCE_UPDATE);
        }

        private void OnDownloadCustomRegBtClick(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_DOWNLOAD_MEASURES);
        }

        private void EraseCustomRegsEventHandler(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_ERASE_MEASURES);
        }

        private void SaveCustomRegsEventHandler(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_SAVE_MEASURES);
        }
        private void CopyClipboardEventHandler(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_COPY_MEASURES);
        }

        private void OnDownloadLogErrBtClick(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_DOWNLOAD_ERR_LOG);
        }

        private void EraseLogEventHandler(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_CLEAR_ERR_LOG);
        }

        private void SaveLogEventHandler(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_SAVE_ERR_LOG);
        }

        private void read_bt_Click(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_READ_CONFIG);
        }

        private void write_bt_Click(object sender, EventArgs e)
        {
            formControl.NewEvent(FormEvent.FE_WRITE_CONFIG);
        }

        private void atualizar_bt_Click(object sender, EventArgs e)
        {

            formControl.NewEvent(FormEvent.FE_FW_UPDATE);
        }

        /// <summary>
        /// Runs on the timer's thread-pool thread every 500 ms and refreshes the clock only while
        /// its live-time display is enabled.
        /// </summary>
        private void PeriodicClockUpdate(object state)
        {
            if (clockControl1.TimeNowEnabled())
            {
                clockControl1.UpdateTimeNow();
            }
        }

        private void disconnect_bt_Click(object sender, EventArgs e)
        {
            // The disconnect button is enabled only after a successful connect, so
            // serial_interface then refers to the opened port.
            OnInterfaceDisconnected(serial_interface);
        }



        /// <summary>
        /// Only the transmitter fields are validated here.
        /// </summary>
        public bool validateAll()
        {
            return xmitSelectControl1.ValidateFields();
        }

        #region Sensors

        /// <summary>
        /// Starts at the sender's parent, so the sender itself is never matched, and returns the
        /// card of the first ancestor that is one of the four sensor controls. A control outside
        /// every sensor tab throws ArgumentException.
        /// </summary>
        private SensorCard FindSensorNumberFromControl(Control control)
        {
            for (Control c = control.Parent; c != null; c = c.Parent)
            {
                if (c == sensorSelectControl1)
                    return SensorCard.Card1;
                else if (c == sensorSelectControl2)
                    return SensorCard.Card2;
                else if (c == sensorSelectControl3)
                    return SensorCard.Card3;
                else if (c == sensorSelectControl4)
                    return SensorCard.Card4;
            }

            throw new ArgumentException("control not found");
        }

        /// <summary>
        /// The inverse of FindSensorNumberFromControl; any card other than Card1 to Card4 throws.
        /// </summary>
        public SensorSelectControl GetSensorSelectFromSensorCard(SensorCard card)
        {
            if (card == SensorCard.Card1)
                return sensorSelectControl1;
            else if (card == SensorCard.Card2)
                return sensorSelectControl2;
            else if (card == SensorCard.Card3)
                return sensorSelectControl3;
            else if (card == SensorCard.Card4)
                return sensorSelectControl4;
            else
                throw new ArgumentException("GetSensorSelectFromSensorCard() failed");
        }

        /// <summary>
        /// The same handler is registered on all four sensor controls for each sub-control kind, so
        /// each handler must use its sender to tell which card raised it. The battery button is the
        /// one handler not tied to a card.
        /// </summary>
        private void SetSensorCallbacks()
        {
            sensorSelectControl1.diver1.SetDiverSerialNumberButtonClick(DiverProbeSerialNumber);
            sensorSelectControl2.diver1.SetDiverSerialNumberButtonClick(DiverProbeSerialNumber);
            sensorSelectControl3.diver1.SetDiverSerialNumberButtonClick(DiverProbeSerialNumber);
            sensorSelectControl4.diver1.SetDiverSerialNumberButtonClick(DiverProbeSerialNumber);


            sensorSelectControl1.diver1.SetDiverRealTimeButtonClick(DiverProbeRealTime);
            sensorSelectControl2.diver1.SetDiverRealTimeButtonClick(DiverProbeRealTime);
            sensorSelectControl3.diver1.SetDiverRealTimeButtonClick(DiverProbeRealTime);
            sensorSelectControl4.diver1.SetDiverRealTimeButtonClick(DiverProbeRealTime);


            sensorSelectControl1.vwcfg1.SetProbeButtonClick(VibratingWireProbe);
            sensorSelectControl2.vwcfg1.SetProbeButtonClick(VibratingWireProbe);
            sensorSelectControl3.vwcfg1.SetProbeButtonClick(VibratingWireProbe);
            sensorSelectControl4.vwcfg1.SetProbeButtonClick(VibratingWireProbe);

            sensorSelectControl1.analog1.SetProbeButtonClick(AnalogProbe);
            sensorSelectControl2.analog1.SetProbeButtonClick(AnalogProbe);
            sensorSelectControl3.analog1.SetProbeButtonClick(AnalogProbe);
            sensorSelectControl4.analog1.SetProbeButtonClick(AnalogProbe);

            sensorSelectControl1.digital1.SetProbeButtonClick(DigitalProbe);
            sensorSelectControl2.digital1.SetProbeButtonClick(DigitalProbe);
            sensorSelectControl3.digital1.SetProbeButtonClick(DigitalProbe);
            sensorSelectControl4.digital1.SetProbeButtonClick(DigitalProbe);

            sensorSelectControl1.digital1.SetWriteCounterInputButtonClick(DigitalWriteCounter);
            sensorSelectControl2.digital1.SetWriteCounterInputButtonClick(DigitalWriteCounter);
            sensorSelectControl3.digital1.SetWriteCounterInputButtonClick(DigitalWriteCounter);
            sensorSelectControl4.digital1.SetWriteCounterInputButtonClick(DigitalWriteCounter);


            sensorSelectControl1.press1.SetButtonClick(PressRealTime);
            sensorSelectControl2.press1.SetButtonClick(PressRealTime);
            sensorSelectControl3.press1.SetButtonClick(PressRealTime);
            sensorSelectControl4.press1.SetButtonClick(PressRealTime);

            sensorSelectControl1.modbus1.SetProbeButtonClick(ModbusProbe);
            sensorSelectControl2.modbus1.SetProbeButtonClick(ModbusProbe);
            sensorSelectControl3.modbus1.SetProbeButtonClick(ModbusProbe);
            sensorSelectControl4.modbus1.SetProbeButtonClick(ModbusProbe);

            deviceStatus.SetBatteryVoltageButtonClick(BatteryProbe);
        }

        private void SetXmitCallbacks()
        {
            xmitSelectControl1.SetReadButtonClick(ReadXmitConfig);
        }

        private void DiverProbeSerialNumber(object sender, EventArgs e)
        {
            // Casting sender to Control throws InvalidCastException if a sender is not a Control;
            // the same holds in every sensor handler below.
            SensorCard card = FindSensorNumberFromControl((Control)sender);
            formControl.NewSensorEvent(card, FormSensorEvent.FSE_DIVER_PROBE_SERIAL_NUMBER);
        }

        private void DiverProbeRealTime(object sender, EventArgs e)
        {

            SensorCard card = FindSensorNumberFromControl((Control)sender);
            formControl.NewSensorEvent(card, FormSensorEvent.FSE_DIVER_PROBE_REALTIME);
        }
        private void VibratingWireProbe(object sender, EventArgs e)
        {

            SensorCard card = FindSensorNumberFromControl((Control)sender);
            formControl.NewSensorEvent(card, FormSensorEvent.FSE_VW_PROBE_REALTIME);
        }
        private void AnalogProbe(object sender, EventArgs e)
        {
            SensorCard card = FindSensorNumberFromControl((Control)sender);
            formControl.NewSensorEvent(card, FormSensorEvent.FSE_ANALOG_PROBE_REALTIME);
        }
        private void DigitalProbe(object sender, EventArgs e)
        {

            SensorCard card = FindSensorNumberFromControl((Control)sender);
            formControl.NewSensorEvent(card, FormSensorEvent.FSE_DIGITAL_INPUT_PROBE_REALTIME);
        }

        private void ModbusProbe(object sender, EventArgs e)
        {
            SensorCard card = FindSensorNumberFromControl((Control)sender);
            formControl.NewSensorEvent(card, FormSensorEvent.FSE_MODBUS_PROBE_REALTIME);
        }

        private void PressRealTime(object sender, EventArgs e)
        {
            SensorCard card = FindSensorNumberFromControl((Control)sender);
            formControl.NewSensorEvent(card, FormSensorEvent.FSE_PRESS_PROBE_REALTIME);
        }

        /* input = 1, 2 or 3 */
        private void DigitalWriteCounter(object sender, EventArgs e, int input, DeviceLookup.DeviceGetHandler getHandler, DeviceLookup.DeviceSetHandler setHandler)
        {
            // The card is looked up before input is checked, so a bad sender throws even for an
            // unknown input. Inputs 1, 2 and 3 map to the three counter events; any other value
            // returns without sending anything. The get and set handlers go unchanged to
            // NewSensorStrobe.
            SensorCard card = FindSensorNumberFromControl((Control)sender);
            FormSensorEvent evt;
            if (input == 1)
                evt = FormSensorEvent.FSE_DIGITAL_WRITE_COUNTER_1;
            else if (input == 2)
                evt = FormSensorEvent.FSE_DIGITAL_WRITE_COUNTER_2;
            else if (input == 3)
                evt = FormSensorEvent.FSE_DIGITAL_WRITE_COUNTER_3;
            else
                return;
            formControl.NewSensorStrobe(card, evt, getHandler, setHandler);
        }
        #endregion

        #region Xmits
        private void ReadXmitConfig(object sender, EventArgs e)
        {
            // The read uses whichever transmitter type is selected at the moment of the click.
            XmitType type = xmitSelectControl1.GetXmitType();
            formControl.ReadXmitConfig(type);
        }
        
        #endregion

        private void BatteryProbe(object sender, EventArgs e)
        {
            // Unlike the event-code handlers, this calls formControl.ReadBattery directly.
            formControl.ReadBattery();
        }
        #region Save data

        /// <summary>
        /// Both save methods pass this form to DataSave, and SaveErrorLog also passes the error log
        /// currently held by logPage.
        /// </summary>
        public void WriteJson()
        {
            DataSave.WriteJson(this);
        }
        public void SaveErrorLog()
        {
            DataSave.SaveErrorLog(this, logPage.GetErrorLog());
        }


        #endregion

        /// <summary>
        /// Registered in Form1_Load as the new-voltage callback of deviceStatus. It prints the
        /// value next to the current serial number and can be called from any thread, because
        /// PutsBatteryTerminal marshals onto the UI thread.
        /// </summary>
        public void VbatControlSet(string value)
        {
            PutsBatteryTerminal(statusIDControl.GetSerial(), value);
        }
    }
}
