/*
 * Vibrating-wire sensor panel: a settings group of ten editable caption and box pairs in two
 * columns, above the inherited probe group. The settings are plain strings reached through Get and
 * Set pairs that go through the base class's GetText and SetText, so the worker thread can read
 * and fill them. FormControl's lookup table binds each pair to a device key. An answer fills the
 * probe's value box only for the real-time read operation.
 */
using System.Drawing;
using System.Windows.Forms;
using EvteRel.Sensors;

namespace EvteRel.Controls.Sensors
{
    // Vibrating wire sensor: its settings and its probe
    public class VWControl : SensorProbeControl
    {
        private GroupBox cal_gp;
        private TextBox label_tb, method_tb, a_tb, b_tb, c_tb, g_tb, k_tb, r0_tb, t0_tb, s_s0_tb;

        public VWControl()
        {
            // The settings group takes the top 160 pixels, which is why the probe group is moved
            // down to y=169 below it.
            cal_gp = new GroupBox() { Text = "Configuração", Location = new Point(3, 3), Size = new Size(461, 160) };
            // These fields keep the default editable mode, unlike the read-only probe boxes; the
            // left column is at x=6, the right at x=240, with rows 27 pixels apart.
            label_tb = AddField(cal_gp, "Identificador:", 6, 20);
            method_tb = AddField(cal_gp, "Método:", 240, 20);
            a_tb = AddField(cal_gp, "A:", 6, 47);
            b_tb = AddField(cal_gp, "B:", 6, 74);
            c_tb = AddField(cal_gp, "C:", 6, 101);
            g_tb = AddField(cal_gp, "G:", 6, 128);
            k_tb = AddField(cal_gp, "K:", 240, 47);
            r0_tb = AddField(cal_gp, "R0:", 240, 74);
            t0_tb = AddField(cal_gp, "T0:", 240, 101);
            s_s0_tb = AddField(cal_gp, "S-S0:", 240, 128);
            Controls.Add(cal_gp);

            probe_gp.Location = new Point(3, 169);
            AddProbe("Testar");
        }

        public void ReceiveParseResponse(int operation, byte[] data)
        {
            if (VibratingWire.GetVWOperationFromValue(operation) == VibratingWire.VWOperation.READ_REALTIME)
                ShowReading(data, value_tb);
        }

        public string GetLabel() { return GetText(label_tb); }
        public void SetLabel(string value) { SetText(label_tb, value); }
        public string GetMethod() { return GetText(method_tb); }
        public void SetMethod(string value) { SetText(method_tb, value); }
        public string GetA() { return GetText(a_tb); }
        public void SetA(string value) { SetText(a_tb, value); }
        public string GetB() { return GetText(b_tb); }
        public void SetB(string value) { SetText(b_tb, value); }
        public string GetC() { return GetText(c_tb); }
        public void SetC(string value) { SetText(c_tb, value); }
        public string GetG() { return GetText(g_tb); }
        public void SetG(string value) { SetText(g_tb, value); }
        public string GetK() { return GetText(k_tb); }
        public void SetK(string value) { SetText(k_tb, value); }
        public string GetR0() { return GetText(r0_tb); }
        public void SetR0(string value) { SetText(r0_tb, value); }
        public string GetT0() { return GetText(t0_tb); }
        public void SetT0(string value) { SetText(t0_tb, value); }
        public string GetS_S0() { return GetText(s_s0_tb); }
        public void SetS_S0(string value) { SetText(s_s0_tb, value); }
    }
}
