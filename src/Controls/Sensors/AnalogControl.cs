/*
 * A WinForms user control for editing one analog sensor's settings and showing its live reading.
 * The fixed range presets map a name to a slope and offset pair, and a reverse table is built from
 * them in the constructor. Choosing a preset in range_cb fills the slope and offset boxes, and
 * SetOffset maps loaded values back to a preset name through TrySetRange. The Get and Set pairs
 * marshal onto the UI thread when needed. getControlData exposes the getters as named entries, and
 * ReceiveParseResponse writes a real-time reading into value_tb.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using EvteRel.Data;
using EvteRel.Sensors;
using Newtonsoft.Json;

namespace EvteRel.Controls.Sensors
{
    public partial class AnalogControl : UserControl
    {
        private string[] real_voltage_values = new string[] { "4.25", "4.38", "5.08", "5.77", "6.48", "7.19", "7.91", "8.61",
            "9.33", "10.03", "10.73", "11.48", "12.16", "13.58", "14.98", "16.38", "17.79", "19.2", "20.59", "21.95", "23.32"};

        /// <summary>
        /// These are the supply voltages offered in volt_cb, in this order; the constructor selects
        /// the first one, "5".
        /// </summary>
        private string[] voltage_values = new string[] { "5", "9", "12", "15", "20", "24" };

        /// <summary>
        /// Holds an immutable slope and offset pair, built by a factory method for each preset
        /// unit. Its == compares within a tolerance rather than by identity.
        /// </summary>
        private class SlopeOffset
        {
            public float Slope { get; }
            public float Offset { get; }

            public SlopeOffset(float slope, float offset)
            {
                this.Slope = slope;
                this.Offset = offset;
            }

            /// <summary>
            /// Divides the full scale by 0.016 to get the slope, and sets the offset to -0.004
            /// times the slope. For example, 10 mca gives a slope of 625 and an offset of -2.5.
            /// </summary>
            public static SlopeOffset FromMca(float mca)
            {
                float slope = mca / 0.016f;
                float offset = -0.004f * slope;
                return new SlopeOffset(slope, offset);
            }

            /// <summary>
            /// Converts bar to mca first, then applies the same formula as FromMca. For example, 1
            /// bar gives a slope of about 637.34 and an offset of about -2.549.
            /// </summary>
            public static SlopeOffset FromBar(float bar)
            {
                float mca = 10.197443f; // 1 bar em mca
                float slope = mca * bar / 0.016f;
                float offset = -0.004f * slope;
                return new SlopeOffset(slope, offset);
            }

            /// <summary>
            /// Values that differ by less than 0.01 in both fields count as equal. This lets
            /// numbers that went through text and float.Parse still match a preset.
            /// </summary>
            public static bool operator ==(SlopeOffset lhs, SlopeOffset rhs)
            {
                return Math.Abs(lhs.Slope - rhs.Slope) < 0.01f
                    && Math.Abs(lhs.Offset - rhs.Offset) < 0.01f;
            }

            public static bool operator !=(SlopeOffset lhs, SlopeOffset rhs)
            {
                return !(lhs == rhs);
            }
        }
        /// <summary>
        /// Keys are the exact strings shown in range_cb and looked up in
        /// range_cb_SelectedIndexChanged. Renaming one changes what GetRange saves. The "Outro"
        /// entry's 1 and 0 are placeholders that are never written to the boxes.
        /// </summary>
        private Dictionary<string, SlopeOffset> dictStringSlopeOffset = new Dictionary<string, SlopeOffset>()
        {
            { "0.1 bar para mca", SlopeOffset.FromBar(0.1f) },
            { "0.2 bar para mca", SlopeOffset.FromBar(0.2f) },
            { "0.5 bar para mca", SlopeOffset.FromBar(0.5f) },
            { "1 bar para mca", SlopeOffset.FromBar(1.0f) },
            { "2 bar para mca", SlopeOffset.FromBar(2.0f) },
            { "5 bar para mca", SlopeOffset.FromBar(5.0f) },
            { "10 bar para mca", SlopeOffset.FromBar(10.0f) },
            { "5 mca", SlopeOffset.FromMca(5.0f) },
            { "10 mca", SlopeOffset.FromMca(10.0f) },
            { "25 mca", SlopeOffset.FromMca(25.0f) },
            { "50 mca", SlopeOffset.FromMca(50.0f) },
            { SlopeOffsetCustomString, new SlopeOffset(1.0f, 0.0f) },
        };
        /// <summary>
        /// This reverse table is only ever iterated in TrySetRange, so matching goes through the
        /// tolerant == rather than through hashing.
        /// </summary>
        private Dictionary<SlopeOffset, string> dictSlopeOffsetString = new Dictionary<SlopeOffset, string>();

        private const string SlopeOffsetCustomString = "Outro";
        public AnalogControl()
        {
            InitializeComponent();
            foreach (var item in this.dictStringSlopeOffset)
            {
                // Add throws on a duplicate key. Since the class does not override Equals or
                // GetHashCode, keys are distinct object references, so this loop does not fail.
                this.dictSlopeOffsetString.Add(item.Value, item.Key);
            }

            for (int i = 0; i < voltage_values.Length; i++)
            {
                this.volt_cb.Items.Add(voltage_values[i]);
            }
            this.volt_cb.SelectedIndex = 0;

            foreach (var item in dictStringSlopeOffset.Keys)
            {
                this.range_cb.Items.Add(item);
            }
            // The control starts with no preset selected, so the slope and offset boxes stay empty
            // and read-only until a range is chosen or SetOffset is called.
            this.range_cb.SelectedIndex = -1;
        }

        public event GenDelegate OnProbeButtonClick = null;
        public delegate void GenDelegate(object sender, EventArgs e);
        /// <summary>
        /// Assigning to the event replaces any handler already attached, so only the last function
        /// passed receives test-button clicks.
        /// </summary>
        public void SetProbeButtonClick(GenDelegate func)
        {
            this.OnProbeButtonClick = func;
        }
        /// <summary>
        /// The voltage and warm-up fields are visible only while the checkbox is checked. SetExtv
        /// also reaches this handler when it changes Checked.
        /// </summary>
        private void chk_extv_CheckedChanged(object sender, EventArgs e)
        {
            if (this.extv_chk.Checked)
                this.panel_extv.Visible = true;
            else
                this.panel_extv.Visible = false;
        }

        /// <summary>
        /// Clearing the old value first means that a reply which never arrives leaves the box empty
        /// rather than showing a stale reading. The new value is written later by
        /// ReceiveParseResponse.
        /// </summary>
        private void btn_test_Click(object sender, EventArgs e)
        {
            value_tb.Text = "";
            if(object.Equals(null, OnProbeButtonClick) == false)
                OnProbeButtonClick(sender, e);
        }

        /// <summary>
        /// Parses both texts and selects the first preset whose pair is within tolerance, or
        /// "Outro" if none matches. NumberStyles.Any includes currency parsing, so setting the
        /// currency decimal separator to a dot makes text like "-2.5" parse under a culture whose
        /// decimal separator is a comma. A format error propagates to the caller.
        /// </summary>
        private void TrySetRange(string slope, string offset)
        {
            float nSlope, nOffset;
            var ci = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            ci.NumberFormat.CurrencyDecimalSeparator = ".";
            nSlope = float.Parse(slope, System.Globalization.NumberStyles.Any, ci);
            nOffset = float.Parse(offset, System.Globalization.NumberStyles.Any, ci);
            {
                SlopeOffset slopeoffset = new SlopeOffset(nSlope, nOffset);
                foreach (var pair in this.dictSlopeOffsetString)
                {
                    if (slopeoffset == pair.Key)
                    {
                        // On a drop-down list, setting Text selects the matching item, which
                        // raises range_cb_SelectedIndexChanged. For a preset, that rewrites both
                        // boxes with the exact table values. For "Outro", it makes them editable.
                        range_cb.Text = pair.Value;
                        return;
                    }
                }
                range_cb.Text = SlopeOffsetCustomString;
            }
        }

        #region Controls Data

        /// <summary>
        /// Each getter and setter below uses the same pattern. When called off the UI thread, it
        /// re-invokes itself through Invoke. Otherwise it touches the control directly. Any
        /// exception yields a default value.
        /// </summary>
        public string GetLabel()
        {
            var text = "";
            try
            {
                if (this.InvokeRequired)
                {
                    text = (string)this.Invoke(new Func<string>(() => GetLabel()));
                }
                else
                    text = id_tb.Text;
            }
            catch
            {
                text = "";
            }
            return text;
        }
        public void SetLabel(string value)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new Action<string>(SetLabel), value);
                else
                    id_tb.Text = value;
            }
            catch
            {
                id_tb.Text = "";
            }
        }
        public string GetUnit()
        {
            var text = "";
            try
            {
                if (this.InvokeRequired)
                    text = (string)this.Invoke(new Func<string>(() => GetUnit()));
                else
                    text = unit_tb.Text;
            }
            catch
            {
                text = "";
            }
            return text;
        }
        public void SetUnit(string value)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new Action<string>(SetUnit), value);
                else
                    unit_tb.Text = value;
            }
            catch
            {
                unit_tb.Text = "";
            }
        }
        /// <summary>
        /// Returns "1" when the external-supply checkbox is checked and "0" otherwise, including on
        /// error.
        /// </summary>
        public string GetExtv()
        {
            var text = "0";
            try
            {
                if (this.InvokeRequired)
                {
                    text = (string)this.Invoke(new Func<string>(() => GetExtv()));
                }
                else
                {
                    if (this.extv_chk.Checked)
                        text = "1";
                    else
                        text = "0";
                }
            }
            catch
            {
                text = "0";
            }
            return text;
        }
        public void SetExtv(string value)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new Action<string>(SetExtv), value);
                else
                {
                    // Only the exact string "1" checks the box. Null, "true" or any other text
                    // unchecks it.
                    if (string.Compare("1", value) == 0)
                        this.extv_chk.Checked = true;
                    else
                        this.extv_chk.Checked = false;
                }
            }
            catch
            {
                this.extv_chk.Checked = false;
            }
        }
        public string GetV()
        {
            var text = "";
            try
            {
                if (this.InvokeRequired)
                    text = (string)this.Invoke(new Func<string>(() => GetV()));
                else
                    text = volt_cb.Text;
            }
            catch
            {
                text = "";
            }
            return text;
        }
        public void SetV(string value)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new Action<string>(SetV), value);
                else
                    volt_cb.Text = value;
            }
            catch
            {
                volt_cb.Text = "";
            }
        }
        public string GetWarm()
        {
            var text = "";
            try
            {
                if (this.InvokeRequired)
                    text = (string)this.Invoke(new Func<string>(() => GetWarm()));
                else
                    text = warm_tb.Text;
            }
            catch
            {
                text = "";
            }
            return text;
        }
        public void SetWarm(string value)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new Action<string>(SetWarm), value);
                else
                    warm_tb.Text = value;
            }
            catch
            {
                warm_tb.Text = "";
            }
        }
        /// <summary>
        /// Unlike the other getters, errors fall back to "1" here and to "0" in GetOffset, the
        /// neutral pair that also defines the "Outro" entry.
        /// </summary>
        public string GetSlope()
        {
            var text = "";
            try
            {
                if (this.InvokeRequired)
                    text = (string)this.Invoke(new Func<string>(() => GetSlope()));
                else
                    text = slope_tb.Text;
            }
            catch
            {
                text = "1";
            }
            return text;
        }
        public void SetSlope(string value)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new Action<string>(SetSlope), value);
                else
                    slope_tb.Text = value;
            }
            catch
            {
                slope_tb.Text = "1";
            }
        }
        public string GetOffset()
        {
            var text = "";
            try
            {
                if (this.InvokeRequired)
                    text = (string)this.Invoke(new Func<string>(() => GetOffset()));
                else
                    text = offset_tb.Text;
            }
            catch
            {
                text = "0";
            }
            return text;
        }
        /// <summary>
        /// SetSlope must run before this, because TrySetRange reads the slope box as it stands now.
        /// If either text fails to parse, the catch resets the offset box to "0" and the range
        /// selection is left unchanged.
        /// </summary>
        public void SetOffset(string value)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new Action<string>(SetOffset), value);
                else
                {
                    offset_tb.Text = value;
                    TrySetRange(this.slope_tb.Text, this.offset_tb.Text);
                }
            }
            catch
            {
                offset_tb.Text = "0";
            }
        }
        public string GetRange()
        {
            var text = "";
            try
            {
                if (this.InvokeRequired)
                    text = (string)this.Invoke(new Func<string>(() => GetRange()));
                else
                    text = this.range_cb.Text;
            }
            catch
            {
                text = "";
            }
            return text;
        }

        /// <summary>
        /// Only READ_REALTIME replies are handled, and other operations are ignored. The payload is
        /// UTF-8 JSON deserialized into SensorData, and its sensor1_d1 field is shown as the
        /// reading.
        /// </summary>
        public void ReceiveParseResponse(Int32 operationvalue, byte[] data)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<Int32, byte[]>(this.ReceiveParseResponse), operationvalue, data);
            }
            else
            {
                Analog.AnalogOperation ope = Analog.GetAnalogOperationFromValue(operationvalue);
                if(ope == Analog.AnalogOperation.READ_REALTIME)
                {
                    // An empty payload and a payload that fails to deserialize both show "ERRO"
                    // instead of a value.
                    if(data.Length == 0)
                    {
                        this.value_tb.Text = "ERRO";
                        return;
                    }

                    SensorData sd;
                    try
                    {
                        var string_recv = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
                        sd = JsonConvert.DeserializeObject<SensorData>(string_recv);
                    }
                    catch
                    {
                        this.value_tb.Text = "ERRO";
                        return;
                    }

                    this.value_tb.Text = sd.sensor1_d1;
                }
            }
        }

        #endregion

        /// <summary>
        /// A preset writes its values with any comma replaced by a dot, so 5 mca shows "312.5" and
        /// "-1.25" whatever the culture is, and locks both boxes. "Outro" unlocks them and keeps
        /// their current text.
        /// </summary>
        private void range_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(range_cb.Text != SlopeOffsetCustomString)
            {
                var slopeoffset = dictStringSlopeOffset[range_cb.Text];
                this.slope_tb.Text = slopeoffset.Slope.ToString().Replace(',', '.');
                this.offset_tb.Text = slopeoffset.Offset.ToString().Replace(',', '.');
                this.slope_tb.ReadOnly = true;
                this.offset_tb.ReadOnly = true;
            }
            else
            {
                this.slope_tb.ReadOnly = false;
                this.offset_tb.ReadOnly = false;
            }
        }


        /// <summary>
        /// This list is built lazily on the first call to getControlData and then reused.
        /// </summary>
        List<ControlData> _controlDataList;
        void FillControlDataList()
        {
            _controlDataList = new List<ControlData>();
            // Each entry pairs a field name with a getter delegate, so values are read when the
            // entry is queried, not when the list is built.
            _controlDataList.Add(new ControlData("ID", new ControlData.getValueDelegate(GetLabel)));
            _controlDataList.Add(new ControlData("Unidade", new ControlData.getValueDelegate(GetUnit)));
            _controlDataList.Add(new ControlData("UsarTensãoExterna", new ControlData.getValueDelegate(GetExtv)));
            _controlDataList.Add(new ControlData("Tensão", new ControlData.getValueDelegate(GetV)));
            _controlDataList.Add(new ControlData("Warmup", new ControlData.getValueDelegate(GetWarm)));
            _controlDataList.Add(new ControlData("Range", new ControlData.getValueDelegate(GetRange)));
            _controlDataList.Add(new ControlData("Slope", new ControlData.getValueDelegate(GetSlope)));
            _controlDataList.Add(new ControlData("Offset", new ControlData.getValueDelegate(GetOffset)));
        }

        /// <summary>
        /// Returns a new array on each call, but the array holds the same ControlData objects every
        /// time.
        /// </summary>
        public ControlData[] getControlData()
        {
            if (Equals(null, _controlDataList))
                FillControlDataList();

            return _controlDataList.ToArray();
        }
    }
}
