/*
 * Groups three DigitalChannelControl instances, numbered 1 to 3, and connects them to outside
 * code. Each channel's write click goes to WriteCounter, which works out which channel raised it
 * and passes that number to the handler set by SetWriteCounterInputButtonClick. The read button
 * forwards to the handler set by SetProbeButtonClick, and ReceiveParseResponse takes a reply,
 * decodes a JSON reading and fills each channel's counter and state. The Get and Set methods for
 * each channel's enable checkbox can be called from other threads and run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using static EvteRel.Sensors.Digital;
using EvteRel.Data;

namespace EvteRel.Controls.Sensors
{
    public class DigitalControl : UserControl
    {
        /// <summary>
        /// Built lazily by getControlData on its first call and reused after that.
        /// </summary>
        List<ControlData> _controlDataList;
        /// <summary>
        /// Channel whose write button was pressed most recently; set only in WriteCounter.
        /// </summary>
        DigitalChannelControl digitalChannelSetCounter;

        private GroupBox groupBox2;
        public DigitalChannelControl digitalChannelControl1;
        private GroupBox groupBox4;
        public DigitalChannelControl digitalChannelControl3;
        private GroupBox groupBox3;
        public DigitalChannelControl digitalChannelControl2;
        private Button btn_read;
        private Label lbl_probestatus;
        private IContainer components = null;

        void FillControlDataList()
        {
            _controlDataList = new List<ControlData>();

            // Each entry pairs a key with the channel's GetDigitalEnabled method itself rather
            // than with its current result.
            _controlDataList.Add(new ControlData("Entrada1_Ligado", digitalChannelControl1.GetDigitalEnabled));
            _controlDataList.Add(new ControlData("Entrada2_Ligado", digitalChannelControl2.GetDigitalEnabled));
            _controlDataList.Add(new ControlData("Entrada3_Ligado", digitalChannelControl3.GetDigitalEnabled));
        }

        public ControlData[] getControlData()
        {
            // Creates the list on the first call only; later calls return a new array over the
            // same cached entries.
            if (Object.Equals(null, _controlDataList))
                FillControlDataList();

            return _controlDataList.ToArray();
        }

        public void SetWriteCounterInputButtonClick(WriteCounterInputDelegate func)
        {
            OnWriteCounterInputButtonClick = func;
        }

        public void SetProbeButtonClick(GenDelegate func)
        {
            OnProbeButtonClick = func;
        }

        public delegate void GenDelegate(object sender, EventArgs e);

        public event WriteCounterInputDelegate OnWriteCounterInputButtonClick = null;
        public event GenDelegate OnProbeButtonClick = null;

        public DigitalControl()
        {
            InitializeComponent();

            // All three channels share one handler, so WriteCounter must recover which channel the
            // click came from.
            digitalChannelControl1.SetWriteCounterButtonClick(WriteCounter);
            digitalChannelControl2.SetWriteCounterButtonClick(WriteCounter);
            digitalChannelControl3.SetWriteCounterButtonClick(WriteCounter);
        }

        /// <summary>
        /// Starts from the control's parent, so for the write button inside a channel the first
        /// step already lands on that channel; a control that is not inside any of the three
        /// channels throws ArgumentException.
        /// </summary>
        DigitalChannelControl FindDCCNumberFromControl(Control control)
        {
            Control parent = control.Parent;

            while (parent != null)
            {
                if (parent == digitalChannelControl1)
                    return digitalChannelControl1;

                if (parent == digitalChannelControl2)
                    return digitalChannelControl2;

                if (parent == digitalChannelControl3)
                    return digitalChannelControl3;

                parent = parent.Parent;
            }

            throw new ArgumentException("control not found");
        }

        public delegate void WriteCounterInputDelegate(object sender, EventArgs e, int input, DeviceLookup.DeviceGetHandler getHandler, DeviceLookup.DeviceSetHandler setHandler);
        /// <summary>
        /// Does nothing when no outside handler is set. Otherwise maps the sender to channel 1, 2
        /// or 3 and forwards that channel's get and set handlers unchanged, so status replies reach
        /// the channel that was clicked.
        /// </summary>
        void WriteCounter(object sender, EventArgs e, DeviceLookup.DeviceGetHandler getHandler, DeviceLookup.DeviceSetHandler setHandler)
        {
            if (OnWriteCounterInputButtonClick != null)
            {
                digitalChannelSetCounter = FindDCCNumberFromControl((Control)sender);
                if (digitalChannelSetCounter.Equals(digitalChannelControl1))
                    OnWriteCounterInputButtonClick(sender, e, 1, getHandler, setHandler);
                else if (digitalChannelSetCounter.Equals(digitalChannelControl2))
                    OnWriteCounterInputButtonClick(sender, e, 2, getHandler, setHandler);
                else if (digitalChannelSetCounter.Equals(digitalChannelControl3))
                    OnWriteCounterInputButtonClick(sender, e, 3, getHandler, setHandler);
            }
        }

        public void ReceiveParseResponse(int operationvalue, byte[] data)
        {
            // Replies may arrive on a non-UI thread; the call is re-run on the UI thread before
            // any label or channel is touched.
            if (this.InvokeRequired == true)
            {
                this.Invoke(new Action<int, byte[]>(ReceiveParseResponse), operationvalue, data);
            }
            else
            {
                // Only the value 1 is accepted; any other value throws from
                // GetDigitalOperationFromValue.
                DigitalOperation operation = GetDigitalOperationFromValue(operationvalue);
                
                if (operation == DigitalOperation.READ_INPUT_REALTIME)
                {
                    SensorData sensordata;
                    int[] counterarray;
                    int statevalue;
                    int[] statearray;
                    float parsefloat;

                    // An empty reply is shown as "ERRO" and leaves the previous readings on
                    // screen.
                    if (data.Length == 0)
                    {
                        lbl_probestatus.Text = "ERRO";
                        return;
                    }

                    lbl_probestatus.Text = "";

                    // Bytes are decoded as UTF-8 and deserialized into SensorData; a decoding or
                    // JSON failure also shows "ERRO".
                    try
                    {
                        String json = Encoding.UTF8.GetString(data, 0, data.Length);
                        sensordata = JsonConvert.DeserializeObject<SensorData>(json);
                    }
                    catch
                    {
                        lbl_probestatus.Text = "ERRO";
                        return;
                    }

                    counterarray = new int[3];

                    // Fields d1 to d3 are the three counters, parsed with the invariant culture so
                    // a dot is the decimal separator, then cast to int, which drops the fraction:
                    // "12.7" becomes 12.
                    parsefloat = Single.Parse(sensordata.sensor1_d1, System.Globalization.CultureInfo.InvariantCulture);
                    counterarray[0] = (int)parsefloat;
                    parsefloat = Single.Parse(sensordata.sensor1_d2, System.Globalization.CultureInfo.InvariantCulture);
                    counterarray[1] = (int)parsefloat;
                    parsefloat = Single.Parse(sensordata.sensor1_d3, System.Globalization.CultureInfo.InvariantCulture);
                    counterarray[2] = (int)parsefloat;
                    parsefloat = Single.Parse(sensordata.sensor1_d4, System.Globalization.CultureInfo.InvariantCulture);
                    // Field d4 is a bit mask of input states, bit 0 for channel 1, bit 1 for
                    // channel 2, bit 2 for channel 3; for example 5 (binary 101) gives states 1,
                    // 0, 1, and higher bits are ignored.
                    statevalue = (int)parsefloat;
                    statearray = new int[3];
                    if ((statevalue & 1) != 0)
                    {
                        statearray[0] = 1;
                    }
                    if ((statevalue & 2) != 0)
                    {
                        statearray[1] = 1;
                    }
                    if ((statevalue & 4) != 0)
                    {
                        statearray[2] = 1;
                    }
                    
                    digitalChannelControl1.SetCounterState(counterarray[0].ToString(), statearray[0].ToString());
                    digitalChannelControl2.SetCounterState(counterarray[1].ToString(), statearray[1].ToString());
                    digitalChannelControl3.SetCounterState(counterarray[2].ToString(), statearray[2].ToString());
                }
            }
        }

        /// <summary>
        /// Maps the numeric operation code of a reply to DigitalOperation; only 1 is known and any
        /// other code throws.
        /// </summary>
        public static DigitalOperation GetDigitalOperationFromValue(int value)
        {
            switch (value)
            {
                case 1:
                    return DigitalOperation.READ_INPUT_REALTIME;
                default:
                    throw new Exception("Invalid value");
            }
        }

        private void btn_read_Click(object sender, EventArgs e)
        {
            if (OnProbeButtonClick != null)
                OnProbeButtonClick(sender, e);
        }

        /// <summary>
        /// Usable from any thread: off the UI thread it calls itself again through Invoke and
        /// returns that result. Any exception, including one from Invoke, yields an empty string
        /// instead of "1" or "0".
        /// </summary>
        string GetDigitalEnabled(DigitalChannelControl channelControl)
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    return (string) this.Invoke(new Func<string>(() => GetDigitalEnabled(channelControl)));
                }
                else
                {
                    return channelControl.GetDigitalEnabled();
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Only the exact text "1" checks the box; "0", null or anything else unchecks it, which
        /// through CheckedChanged also disables the channel's write controls. If the call throws,
        /// the box is unchecked directly.
        /// </summary>
        void SetDigitalEnabled(DigitalChannelControl channelControl, string value)
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new Action<DigitalChannelControl, string>(SetDigitalEnabled), channelControl, value);
                }
                else
                {
                    if (String.Compare(value,"1") == 0)
                        channelControl.SetDigitalEnabled(true);
                    else
                        channelControl.SetDigitalEnabled(false);
                }
            }
            catch
            {
                channelControl.SetDigitalEnabled(false);
            }
        }

        /// <summary>
        /// Channel-specific wrappers around the thread-marshalling get and set helpers above.
        /// </summary>
        public string GetDigital1Enabled()
        {
            return GetDigitalEnabled(digitalChannelControl1);
        }

        public string GetDigital2Enabled()
        {
            return GetDigitalEnabled(digitalChannelControl2);
        }

        public string GetDigital3Enabled()
        {
            return GetDigitalEnabled(digitalChannelControl3);
        }

        public void SetDigital1Enabled(string value)
        {
            SetDigitalEnabled(digitalChannelControl1, value); 
        }
        public void SetDigital2Enabled(string value) 
        {
            SetDigitalEnabled(digitalChannelControl2, value);
        }

        public void SetDigital3Enabled(string value)
        {
            SetDigitalEnabled(digitalChannelControl3, value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the three channels in group boxes 80 pixels apart, with tops at 3, 83 and 163,
        /// and puts the read button and the probe status label below them.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox4 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.btn_read = new Button();
            this.lbl_probestatus = new Label();
            this.digitalChannelControl3 = new DigitalChannelControl();
            this.digitalChannelControl2 = new DigitalChannelControl();
            this.digitalChannelControl1 = new DigitalChannelControl();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.digitalChannelControl3);
            this.groupBox4.Location = new Point(3, 163);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(434, 74);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Entrada Digital 3";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.digitalChannelControl2);
            this.groupBox3.Location = new Point(3, 83);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(434, 74);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Entrada Digital 2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.digitalChannelControl1);
            this.groupBox2.Location = new Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(434, 74);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Entrada Digital 1";
            // 
            // btn_read
            // 
            this.btn_read.Location = new Point(9, 243);
            this.btn_read.Name = "btn_read";
            this.btn_read.Size = new Size(136, 35);
            this.btn_read.TabIndex = 4;
            this.btn_read.Text = "Ler Contadores";
            this.btn_read.UseVisualStyleBackColor = true;
            this.btn_read.Click += new EventHandler(this.btn_read_Click);
            // 
            // lbl_probestatus
            // 
            this.lbl_probestatus.AutoSize = true;
            this.lbl_probestatus.ForeColor = Color.Red;
            this.lbl_probestatus.Location = new Point(153, 254);
            this.lbl_probestatus.Name = "lbl_probestatus";
            this.lbl_probestatus.Size = new Size(0, 13);
            this.lbl_probestatus.TabIndex = 5;
            // 
            // digitalChannelControl3
            // 
            this.digitalChannelControl3.Location = new Point(6, 19);
            this.digitalChannelControl3.Name = "digitalChannelControl3";
            this.digitalChannelControl3.Size = new Size(422, 51);
            this.digitalChannelControl3.TabIndex = 0;
            // 
            // digitalChannelControl2
            // 
            this.digitalChannelControl2.Location = new Point(6, 19);
            this.digitalChannelControl2.Name = "digitalChannelControl2";
            this.digitalChannelControl2.Size = new Size(422, 51);
            this.digitalChannelControl2.TabIndex = 0;
            // 
            // digitalChannelControl1
            // 
            this.digitalChannelControl1.Location = new Point(6, 19);
            this.digitalChannelControl1.Name = "digitalChannelControl1";
            this.digitalChannelControl1.Size = new Size(422, 51);
            this.digitalChannelControl1.TabIndex = 0;
            // 
            // DigitalControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbl_probestatus);
            this.Controls.Add(this.btn_read);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Name = "DigitalControl";
            this.Size = new Size(441, 283);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
