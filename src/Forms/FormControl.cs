/*
 * Runs every device operation the window asks for, one at a time, on a single background thread
 * fed by a queue. Start builds the link and application layers over a given interface, starts the
 * worker and queues Connect. NewEvent and the public methods only add closures to the queue, and
 * each job reports its outcome through the form's status label. When no job arrives within the
 * sync period, the worker tries a sync if the interface asks for one. Settings are exchanged
 * through lookup tables that bind device keys to setter and getter delegates on the form's
 * controls.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvteRel.Comm.App;
using EvteRel.Comm.Link;
using EvteRel.Comm.Phy;
using EvteRel.Controls.Sensors;
using EvteRel.Data;
using EvteRel.DeviceLookup;
using EvteRel.Sensors;
using EvteRel.Utils;
using EvteRel.Xmits;

namespace EvteRel.Forms
{
    // Runs every job of the window on a worker thread, one after the other, so the window never blocks
    public class FormControl
    {
        /// <summary>
        /// Milliseconds the worker waits for a job before it considers a periodic sync.
        /// </summary>
        private const int SyncPeriod = 5000;

        private Form1 form;
        private ComInterface com_interface;
        private LinkBasic linkBasic;
        private AppBasic appBasic;
        private AppSensorConfig appSensorConfig;
        private AppSensorProbe appSensorProbe;
        private AppSensorStrobe appSensorStrobe;
        private AppXmitConfig appXmitConfig;

        /// <summary>
        /// Replaced on each Start; Queue reads this field, so jobs added after Stop are dropped.
        /// </summary>
        private BlockingCollection<Action> jobs;
        private CancellationTokenSource cancel;

        public FormControl(Form1 form)
        {
            this.form = form;
        }

        #region Worker

        public void Start(ComInterface set_interface)
        {
            // The previous worker is asked to end first; it keeps its own queue and token, which
            // are captured below.
            Stop();

            com_interface = set_interface;
            // Every application layer is built over this one link layer instance.
            linkBasic = new LinkBasic();
            appBasic = new AppBasic(linkBasic);
            appSensorConfig = new AppSensorConfig(linkBasic);
            appSensorProbe = new AppSensorProbe(linkBasic);
            appSensorStrobe = new AppSensorStrobe(linkBasic);
            appXmitConfig = new AppXmitConfig(linkBasic);

            jobs = new BlockingCollection<Action>();
            cancel = new CancellationTokenSource();

            // The worker gets local copies, so a later Stop that nulls the fields cannot hand it a
            // null queue, and a restart cannot feed it the new queue.
            BlockingCollection<Action> queue = jobs;
            CancellationToken token = cancel.Token;
            new Thread(() => Worker(queue, token)) { IsBackground = true, Name = "FormControl" }.Start();

            // Connect is the first job, so anything queued later runs after the connection
            // attempt.
            Queue(Connect);
        }

        // Ends the worker after its current job, without waiting for it
        public void Stop()
        {
            // Cancelling wakes a worker blocked in TryTake, which then throws
            // OperationCanceledException and leaves its loop.
            if (cancel != null)
                cancel.Cancel();

            // Clearing the fields makes Queue drop jobs until the next Start.
            cancel = null;
            jobs = null;
        }

        private void Queue(Action job)
        {
            // Read once into a local so the null check and the Add work on the same queue.
            BlockingCollection<Action> queue = jobs;
            if (queue != null)
                queue.Add(job);
        }

        private void Worker(BlockingCollection<Action> queue, CancellationToken token)
        {
            try
            {
                // Each pass either runs one job or, after SyncPeriod ms with none, may send a
                // sync, so a sync is tried about every 5 s while idle.
                while (!token.IsCancellationRequested)
                {
                    Action job;
                    try
                    {
                        // TryTake waits up to SyncPeriod ms and throws OperationCanceledException
                        // once the token is cancelled.
                        if (queue.TryTake(out job, SyncPeriod, token))
                            job();
                        else if (com_interface.NeedPeriodicSync() && !appBasic.TrySync(com_interface))
                            form.SetStatusLabel("Sem resposta do dispositivo.");
                    }
                    catch (Exception ex) when (!(ex is OperationCanceledException))
                    {
                        // Any job failure other than cancellation is shown in the status bar and
                        // the loop goes on; cancellation passes this filter by and ends the loop
                        // through the outer catch.
                        form.SetStatusLabel("Erro: " + ex.Message);
                    }
                }
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>
        /// Shared ending of most jobs: one status message for success, another for failure.
        /// </summary>
        private void Report(bool ok, string done, string failed)
        {
            form.SetStatusLabel(ok ? done : failed);
        }

        #endregion

        #region Jobs

        public void NewEvent(FormEvent formEvent)
        {
            // Unlisted events are ignored; each case only queues a job, so the call returns at
            // once on the UI thread.
            switch (formEvent)
            {
                case FormEvent.FE_CLOCK_UPDATE: Queue(ClockUpdate); break;
                case FormEvent.FE_FORCE_UPDATE: Queue(() => Report(appBasic.ForceRegister(com_interface), "Aquisição forçada.", "Falha ao forçar a aquisição.")); break;
                case FormEvent.FE_DOWNLOAD_MEASURES: Queue(DownloadMeasures); break;
                case FormEvent.FE_ERASE_MEASURES: Queue(EraseMeasures); break;
                case FormEvent.FE_SAVE_MEASURES: Queue(SaveMeasures); break;
                // Even jobs that only touch the form are queued, so they run after any device jobs
                // already waiting.
                case FormEvent.FE_COPY_MEASURES: Queue(form.registerPage.CopyToClipboard); break;
                case FormEvent.FE_DOWNLOAD_ERR_LOG: Queue(DownloadErrorLog); break;
                case FormEvent.FE_CLEAR_ERR_LOG: Queue(() => Report(appBasic.EraseLog(com_interface), "Log de erros apagado.", "Falha ao apagar o log de erros.")); break;
                case FormEvent.FE_SAVE_ERR_LOG: Queue(form.SaveErrorLog); break;
                case FormEvent.FE_READ_CONFIG: Queue(ReadConfig); break;
                case FormEvent.FE_WRITE_CONFIG: Queue(WriteConfig); break;
                case FormEvent.FE_FW_UPDATE: Queue(FirmwareUpdate); break;
                case FormEvent.FE_READ_CALIB: Queue(() => Report(ReadCalib(), "Calibração lida.", "Falha na leitura da calibração.")); break;
            }
        }

        private void Connect()
        {
            // Connect runs in this order: sync, device ID, application ID, then battery
            // calibration; a failed sync or ID read stops it and leaves the failure in the status
            // bar.
            if (!appBasic.TrySync(com_interface))
            {
                form.SetStatusLabel("Falha na sincronização com o dispositivo.");
                return;
            }

            if (!ReadID())
                return;

            byte[] received;
            // Locks the interface object for the clear, send and read, so code elsewhere that
            // locks the same object cannot interleave with this exchange.
            lock (com_interface)
            {
                com_interface.Clear();
                com_interface.Send(linkBasic.GetAppID());
                // Reads until the DLE ETX byte pair, with the timeout InterfaceTimeout gives for
                // 2000, then passes the bytes and DLE to UnscapePacket.
                received = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
            }

            AppID appID;
            // A reply that fails CheckAppID is not fatal: the panel is left unfilled and the
            // connection still completes.
            if (linkBasic.CheckAppID(received, out appID))
            {
                form.statusIDControl.StatusAppIDPopulate(appID);
                form.PutsTerminal(form.statusIDControl.GetSerial(), linkBasic.PrintAppID(appID));
            }

            // The calibration result is ignored here, so Connect reports success even when this
            // read fails.
            ReadCalib();

            form.SetStatusLabel("Conectado");
        }

        private bool ReadID()
        {
            DeviceID deviceID;
            if (!appBasic.ReadID(com_interface, out deviceID))
            {
                form.SetStatusLabel("Falha na leitura da identificação.");
                return false;
            }

            // Fills the ID panel and echoes the decoded ID to the terminal under the device's
            // serial number.
            form.statusIDControl.StatusDeviceIDPopulate(deviceID);
            form.PutsTerminal(deviceID.serial_number, linkBasic.PrintDeviceID(deviceID));
            return true;
        }

        private bool ReadCalib()
        {
            // Each entry pairs a device key with the form setter that receives its value.
            return appBasic.ReadCalib(com_interface, new DeviceLookupSet[]
            {
                new DeviceLookupSet("vbat_slope", form.calibData.SetCalibSlope),
                new DeviceLookupSet("vbat_offset", form.calibData.SetCalibOffset)
            });
        }

        private void ReadConfig()
        {
            // The single & evaluates both sides, so card and transmission settings are read even
            // when the device table read fails; ok is false if either part failed.
            bool ok = appBasic.Read(com_interface, DeviceConfigTable().Concat(DeviceStatusTable()).ToArray())
                & CardsAndXmit(appSensorConfig.Read, appXmitConfig.Read);

            // WriteJson runs whether or not the reads succeeded.
            form.WriteJson();
            Report(ok, "Configurações lidas.", "Falha na leitura das configurações.");
        }

        private void WriteConfig()
        {
            // Nothing is sent unless the form's validation passes, and no status message is set in
            // that case.
            if (!form.validateAll())
                return;

            // Again & rather than &&, so card and transmission writes are attempted after a failed
            // device write.
            bool ok = appBasic.WriteConfig(com_interface, DeviceConfigTable())
                & CardsAndXmit(appSensorConfig.Write, appXmitConfig.Write);

            form.WriteJson();
            Report(ok, "Configurações enviadas.", "Falha no envio das configurações.");
        }

        // Reads or writes the settings of each card's sensor type, then those of the chosen transmission
        private bool CardsAndXmit(Func<ComInterface, SensorCard, SensorType, DeviceLookupSetGet[], bool> cardJob,
            Func<ComInterface, XmitType, DeviceLookupSetGet[], bool> xmitJob)
        {
            // ok starts true and is and-ed with each job's result, so one failure marks the whole
            // pass as failed without stopping the remaining jobs.
            bool ok = true;

            // Cards are processed in SensorCard enum order, and each card's type is read from its
            // selector at the moment the job runs.
            foreach (SensorCard card in Enum.GetValues(typeof(SensorCard)))
            {
                SensorSelectControl select = form.GetSensorSelectFromSensorCard(card);
                SensorType type = select.GetSensorType();
                DeviceLookupSetGet[] table = SensorTable(select, type);

                if (table != null)
                    ok &= cardJob(com_interface, card, type, table);
            }

            XmitType xmitType = form.xmitSelectControl1.GetXmitType();
            // XmitType.None means nothing to exchange; every other type gets its table, which is
            // empty for all but LoRa.
            if (xmitType != XmitType.None)
                ok &= xmitJob(com_interface, xmitType, XmitTable(xmitType));

            return ok;
        }

        private void ClockUpdate()
        {
            // With &&, the clock is read back only after the write succeeded, so the form shows
            // the time the device now holds.
            bool ok = appBasic.WriteDateTime(com_interface, form.clockControl1.GetTimeDateNow())
                && appBasic.Read(com_interface, new DeviceLookupSet[] { new DeviceLookupSet("datetime", form.clockControl1.SetTimeDate) });

            Report(ok, "Relógio atualizado.", "Falha na atualização do relógio.");
        }

        public void ReadBattery()
        {
            // Public because it is also called right after the battery calibration is written.
            Queue(() => Report(appBasic.Read(com_interface, new DeviceLookupSet[] { new DeviceLookupSet("vbat", form.deviceStatus.SetBatteryVoltage) }),
                "Bateria lida.", "Falha na leitura da bateria."));
        }

        private void EraseMeasures()
        {
            // The count is read back only if erasing succeeded, and that read updates both the
            // status panel and the register page.
            bool ok = appBasic.EraseRegisters(com_interface)
                && appBasic.Read(com_interface, new DeviceLookupSet[] { RegCountEntry() });

            Report(ok, "Registros apagados.", "Falha ao apagar os registros.");
        }

        private void DownloadMeasures()
        {
            // The count is read from the device first because the download size below comes from
            // the register page that this read fills.
            if (!appBasic.Read(com_interface, new DeviceLookupSet[] { RegCountEntry() }))
            {
                form.SetStatusLabel("Falha na leitura do número de registros.");
                return;
            }

            int count = form.registerPage.GetRegisterCount();
            form.registerPage.RestartDownload(string.Empty);
            form.SetStatusLabel("Baixando " + count + " registros. Tempo estimado: " + com_interface.GetTimePerRegister(count) + " s");

            // Runs to completion on the worker, so no other queued job starts during the download.
            bool ok = appBasic.SyncDownloadRegisters(com_interface, count, form.SetProgressBar, form.registerPage.ProcessRegPacket,
                form.statusIDControl.GetDeviceLabel(), form.registerPage.getSuspendControl());

            Report(ok, "Download dos registros concluído.", "Falha no download dos registros.");
        }

        private void SaveMeasures()
        {
            // The dialog and the save are sent to the UI thread through InvokeIfRequired.
            form.InvokeIfRequired(() =>
            {
                if (form.save_file_dialog.ShowDialog() == DialogResult.OK)
                    form.registerPage.SaveToFile(form.save_file_dialog.FileName);
            });
        }

        private void DownloadErrorLog()
        {
            bool ok = appBasic.SyncDownloadLogError(com_interface, form.SetProgressBar, form.logPage.ProcessLogErrorPacket, form.statusIDControl.GetSerial());

            Report(ok, "Download do log de erros concluído.", "Falha no download do log de erros.");
        }

        private void FirmwareUpdate()
        {
            // An empty path ends the job without any message.
            string path = form.SelectUpdateFirmware();
            if (path == string.Empty)
                return;

            string serial = form.statusIDControl.GetSerial();

            // The file is checked against the connected device's product and hardware version
            // before anything is sent.
            if (!AppFWUpdate2.CheckFirmware(form.statusIDControl.GetProduct(), form.statusIDControl.GetHWVers(), path))
            {
                form.PutsTerminal(serial, "* Arquivo de firmware inválido para este dispositivo.\r\n");
                return;
            }

            // Progress, status and terminal text go to the form; the serial is captured once, so
            // every terminal line of the update goes under the same device.
            AppFWUpdate2.UpdateRequest(com_interface, linkBasic, path, form.SetProgressBar, form.SetStatusLabel, text => form.PutsTerminal(serial, text));
        }

        public void ReadXmitConfig(XmitType type)
        {
            // The type is captured when the job is queued, not read when it runs.
            Queue(() => Report(appXmitConfig.Read(com_interface, type, XmitTable(type)),
                "Configurações de transmissão lidas.", "Falha na leitura das configurações de transmissão."));
        }

        #endregion

        #region Administrator

        public void WriteSerialNumber(string serial_number)
        {
            // With &&, the ID is read again only after the write succeeded, refreshing the panel
            // from the device.
            Queue(() => Report(appBasic.WriteSerialNumber(com_interface, serial_number) && ReadID(),
                "Número de série gravado.", "Falha na gravação do número de série."));
        }

        public void WriteFabDate(string fab_date)
        {
            Queue(() => Report(appBasic.WriteFabDate(com_interface, fab_date) && ReadID(),
                "Data de fabricação gravada.", "Falha na gravação da data de fabricação."));
        }

        public void WriteVBatCalib(string slope, string offset)
        {
            // The getters return the captured strings, so the values written are fixed when this
            // method is called.
            Queue(() => Report(appBasic.WriteConfig(com_interface, new DeviceLookupSetGet[]
                {
                    new DeviceLookupSetGet("vbat_slope", form.calibData.SetCalibSlope, () => slope),
                    new DeviceLookupSetGet("vbat_offset", form.calibData.SetCalibOffset, () => offset)
                }),
                "Calibração da bateria gravada.", "Falha na gravação da calibração da bateria."));

            // Both are queued after the write, so the calibration and the battery voltage are read
            // after the new values are sent.
            NewEvent(FormEvent.FE_READ_CALIB);
            ReadBattery();
        }

        #endregion

        #region Sensors

        public void NewSensorEvent(SensorCard card, FormSensorEvent sensorEvent)
        {
            // The probe is built on the calling thread, so an unknown event throws here rather
            // than inside the worker.
            SensorProbe sensorProbe = Probe(card, sensorEvent);

            Queue(() =>
            {
                // ShowProbe is the callback for the answer; when the probe fails, it is called
                // with empty data so the sensor panel shows an error.
                if (!appSensorProbe.ProbeSensor(com_interface, sensorProbe, ShowProbe))
                    ShowProbe(sensorProbe, new byte[0]);
            });
        }

        private static SensorProbe Probe(SensorCard card, FormSensorEvent sensorEvent)
        {
            switch (sensorEvent)
            {
                case FormSensorEvent.FSE_DIVER_PROBE_SERIAL_NUMBER: return SensorProbe.DiverSerialNumber(card);
                case FormSensorEvent.FSE_DIVER_PROBE_REALTIME: return SensorProbe.DiverRealTime(card);
                case FormSensorEvent.FSE_VW_PROBE_REALTIME: return SensorProbe.VibratingWire(card);
                case FormSensorEvent.FSE_ANALOG_PROBE_REALTIME: return SensorProbe.Analog(card);
                case FormSensorEvent.FSE_PRESS_PROBE_REALTIME: return SensorProbe.PressRealTime(card);
                case FormSensorEvent.FSE_DIGITAL_INPUT_PROBE_REALTIME: return SensorProbe.DigitalInput(card);
                case FormSensorEvent.FSE_MODBUS_PROBE_REALTIME: return SensorProbe.Modbus(card);
                // Counter-write events belong to NewSensorStrobe and throw here like any other
                // unmapped event.
                default: throw new ArgumentException("Invalid FormSensorEvent");
            }
        }

        // Hands the probe answer to the control of the probed sensor; empty data shows an error
        private bool ShowProbe(SensorProbe sensorProbe, byte[] data)
        {
            // Runs on the worker thread; the Diver, Modbus, Pressure and vibrating-wire panels
            // move their box updates onto the UI thread through ShowReading.
            SensorSelectControl select = form.GetSensorSelectFromSensorCard(sensorProbe.card);

            switch (sensorProbe.type)
            {
                case SensorType.VibratingWire: select.vwcfg1.ReceiveParseResponse(sensorProbe.operation, data); break;
                case SensorType.Analog_4_20ma: select.analog1.ReceiveParseResponse(sensorProbe.operation, data); break;
                case SensorType.Diver_Baro: select.diver1.ReceiveParseResponse(sensorProbe.operation, data); break;
                case SensorType.Digital: select.digital1.ReceiveParseResponse(sensorProbe.operation, data); break;
                case SensorType.Pressure: select.press1.ReceiveParseResponse(sensorProbe.operation, data); break;
                case SensorType.Modbus: select.modbus1.ReceiveParseResponse(sensorProbe.operation, data); break;
            }

            // Always true; a sensor type not listed is ignored.
            return true;
        }

        public void NewSensorStrobe(SensorCard card, FormSensorEvent sensorEvent, DeviceGetHandler getHandler, DeviceSetHandler setHandler)
        {
            // Only the three counter-write events map to an operation; any other throws on the
            // calling thread before anything is queued.
            Digital.DigitalOperation operation;

            if (sensorEvent == FormSensorEvent.FSE_DIGITAL_WRITE_COUNTER_1)
                operation = Digital.DigitalOperation.WRITE_COUNTER_INPUT_1;
            else if (sensorEvent == FormSensorEvent.FSE_DIGITAL_WRITE_COUNTER_2)
                operation = Digital.DigitalOperation.WRITE_COUNTER_INPUT_2;
            else if (sensorEvent == FormSensorEvent.FSE_DIGITAL_WRITE_COUNTER_3)
                operation = Digital.DigitalOperation.WRITE_COUNTER_INPUT_3;
            else
                throw new ArgumentException("Invalid FormSensorEvent");

            Queue(() =>
            {
                // On failure the set handler receives the text "error" in place of a device value.
                if (!appSensorStrobe.Send(com_interface, SensorStrobe.DigitalWriteCounter(card, operation, getHandler, setHandler)))
                    setHandler("error");
            });
        }

        #endregion

        #region Lookup tables

        // Device settings that are read and written
        private DeviceLookupSetGet[] DeviceConfigTable()
        {
            // Entries here are both read and written; ReadConfig adds the status table, while
            // WriteConfig sends only this one.
            return new DeviceLookupSetGet[]
            {
                new DeviceLookupSetGet("label", form.statusIDControl.SetDeviceLabel, form.statusIDControl.GetDeviceLabel),
                new DeviceLookupSetGet("xmit", value => form.xmitSelectControl1.SetXmitType(Xmit.GetXmitTypeFromCode(value)),
                    () => Xmit.GetXmitCode(form.xmitSelectControl1.GetXmitType())),
                SensorTypeEntry(SensorCard.Card1),
                SensorTypeEntry(SensorCard.Card2),
                SensorTypeEntry(SensorCard.Card3),
                SensorTypeEntry(SensorCard.Card4)
            };
        }

        private DeviceLookupSetGet SensorTypeEntry(SensorCard card)
        {
            SensorSelectControl select = form.GetSensorSelectFromSensorCard(card);

            // The key is "sensor" followed by the card number from SensorCardToInt; on read, First
            // maps the device code back to a type and throws when no sensor has that code.
            return new DeviceLookupSetGet("sensor" + Sensor.SensorCardToInt(card),
                value => select.SetSensorType(Sensor.sensors.First(sensor => sensor.code == value).type),
                () => Sensor.GetSensorCode(select.GetSensorType()));
        }

        // Device status, only read
        private DeviceLookupSet[] DeviceStatusTable()
        {
            return new DeviceLookupSet[]
            {
                new DeviceLookupSet("datetime", form.clockControl1.SetTimeDate),
                new DeviceLookupSet("vbat", form.deviceStatus.SetBatteryVoltage),
                RegCountEntry(),
                new DeviceLookupSet("reg_capacity", form.registerPage.SetRegCapacity)
            };
        }

        private DeviceLookupSet RegCountEntry()
        {
            // One entry feeds both the status panel and the register page, and DownloadMeasures
            // reads its count back from that page.
            return new DeviceLookupSet("reg_count", value =>
            {
                form.deviceStatus.SetRegCount(value);
                form.registerPage.SetRegCount(value);
            });
        }

        // Settings of the sensor type of a card; null for the types without settings
        private static DeviceLookupSetGet[] SensorTable(SensorSelectControl select, SensorType type)
        {
            // A null result makes CardsAndXmit skip the card entirely, while an empty array still
            // causes a card job call with no fields.
            switch (type)
            {
                case SensorType.VibratingWire:
                    VWControl vw = select.vwcfg1;
                    return new DeviceLookupSetGet[]
                    {
                        new DeviceLookupSetGet("label", vw.SetLabel, vw.GetLabel),
                        new DeviceLookupSetGet("method", vw.SetMethod, vw.GetMethod),
                        new DeviceLookupSetGet("a", vw.SetA, vw.GetA),
                        new DeviceLookupSetGet("b", vw.SetB, vw.GetB),
                        new DeviceLookupSetGet("c", vw.SetC, vw.GetC),
                        new DeviceLookupSetGet("g", vw.SetG, vw.GetG),
                        new DeviceLookupSetGet("k", vw.SetK, vw.GetK),
                        new DeviceLookupSetGet("r0", vw.SetR0, vw.GetR0),
                        new DeviceLookupSetGet("t0", vw.SetT0, vw.GetT0),
                        new DeviceLookupSetGet("s_s0", vw.SetS_S0, vw.GetS_S0)
                    };

                case SensorType.Analog_4_20ma:
                    AnalogControl analog = select.analog1;
                    return new DeviceLookupSetGet[]
                    {
                        new DeviceLookupSetGet("label", analog.SetLabel, analog.GetLabel),
                        new DeviceLookupSetGet("unit", analog.SetUnit, analog.GetUnit),
                        new DeviceLookupSetGet("extv", analog.SetExtv, analog.GetExtv),
                        new DeviceLookupSetGet("voltage", analog.SetV, analog.GetV),
                        new DeviceLookupSetGet("warmup", analog.SetWarm, analog.GetWarm),
                        new DeviceLookupSetGet("slope", analog.SetSlope, analog.GetSlope),
                        new DeviceLookupSetGet("offset", analog.SetOffset, analog.GetOffset)
                    };

                case SensorType.Digital:
                    DigitalControl digital = select.digital1;
                    return new DeviceLookupSetGet[]
                    {
                        new DeviceLookupSetGet("input1_enable", digital.SetDigital1Enabled, digital.GetDigital1Enabled),
                        new DeviceLookupSetGet("input2_enable", digital.SetDigital2Enabled, digital.GetDigital2Enabled),
                        new DeviceLookupSetGet("input3_enable", digital.SetDigital3Enabled, digital.GetDigital3Enabled)
                    };

                case SensorType.Modbus:
                    // Modbus has no fields, but unlike the null case it is still passed to the
                    // card job.
                    return new DeviceLookupSetGet[0];

                default:
                    return null;
            }
        }

        private DeviceLookupSetGet[] XmitTable(XmitType type)
        {
            // Only LoRa has fields, so every other type gets an empty table.
            if (type != XmitType.Lora)
                return new DeviceLookupSetGet[0];

            Controls.Xmits.LoraControl lora = form.xmitSelectControl1.lora1;
            return new DeviceLookupSetGet[]
            {
                new DeviceLookupSetGet("network_key", lora.SetNetworkKey, lora.GetNetworkKey),
                new DeviceLookupSetGet("application_key", lora.SetApplicationKey, lora.GetApplicationKey),
                new DeviceLookupSetGet("device_id", lora.SetDeviceID, lora.GetDeviceID)
            };
        }

        #endregion
    }
}
