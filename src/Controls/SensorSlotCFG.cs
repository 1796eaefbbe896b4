/*
 * Shows one sensor slot's configuration as a serial number, a type name and a VWControl panel, and
 * converts it to and from a semicolon-separated string. SetCFG splits the string, stores the
 * numeric type in the type field, and fills the labels and, for one type, the panel. GetCFG
 * rebuilds a string from the serial label, that stored type and the panel's getters. Both methods
 * re-invoke themselves on the UI thread when called from another thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using EvteRel.Controls.Sensors;

namespace EvteRel.Controls
{
    public partial class SensorSlotCFG : UserControl
    {
        /// <summary>
        /// Slot types, each pairing an A part with a B part, as the names and matching display
        /// strings show; the values 0 to 21 index sensor_type_str, and sstype_count (22) equals
        /// that array's length.
        /// </summary>
        public enum SENSOR_TYPE : int
        {
            sstype_unknown = 0,
            sstype_mr191102_a_vw_b_vw,
            sstype_mr191102_a_vw_b_therm,
            sstype_mr191102_a_vw_b_rs485,
            sstype_mr191102_a_vw_b_hv,
            sstype_mr191102_a_vw_b_gnd,
            sstype_mr191102_a_rs485_b_vw,
            sstype_mr191102_a_rs485_b_therm,
            sstype_mr191102_a_rs485_b_rs485,
            sstype_mr191102_a_rs485_b_hv,
            sstype_mr191102_a_rs485_b_gnd,
            sstype_mr191102_a_serial_b_vw,
            sstype_mr191102_a_serial_b_therm,
            sstype_mr191102_a_serial_b_rs485,
            sstype_mr191102_a_serial_b_hv,
            sstype_mr191102_a_serial_b_gnd,
            sstype_mr191102_a_gnd_b_vw,
            sstype_mr191102_a_gnd_b_therm,
            sstype_mr191102_a_gnd_b_rs485,
            sstype_mr191102_a_gnd_b_hv,
            sstype_mr191102_a_gnd_b_gnd,
            sstype_mr191102_a_4a20_b_hv,
            sstype_count
        }
        
        /// <summary>
        /// Type code last parsed by SetCFG and written back by GetCFG; it stays 0 until SetCFG
        /// runs.
        /// </summary>
        protected int type = 0;

        /// <summary>
        /// Display names indexed by type code, one per SENSOR_TYPE value in declaration order; a
        /// code outside 0 to 21 makes the lookup in SetCFG throw.
        /// </summary>
        public string[] sensor_type_str = new string[]
        {
            "Nenhum",//sstype_unknown = 0,
            "VW + VW",//sstype_mr191102_a_vw_b_vw,
            "VW + Thermistor",//sstype_mr191102_a_vw_b_therm,
            "VW + RS485",//sstype_mr191102_a_vw_b_rs485,
            "VW + Tensão Externa",//sstype_mr191102_a_vw_b_hv,
            "VW + GND",//sstype_mr191102_a_vw_b_gnd,
            "RS485 + VW",//sstype_mr191102_a_rs485_b_vw,
            "RS485 + Thermistor",//sstype_mr191102_a_rs485_b_therm,
            "RS485 + RS485",//sstype_mr191102_a_rs485_b_rs485,
            "RS485 + Tensão Externa",//sstype_mr191102_a_rs485_b_hv,
            "RS485 + GND",//sstype_mr191102_a_rs485_b_gnd,
            "Serial + VW",//sstype_mr191102_a_serial_b_vw,
            "Serial + Thermistor",//sstype_mr191102_a_serial_b_therm,
            "Serial + RS485",//sstype_mr191102_a_serial_b_rs485,
            "Serial + Tensão Externa",//sstype_mr191102_a_serial_b_hv,
            "Serial + GND",//sstype_mr191102_a_serial_b_gnd,
            "GND + VW",//sstype_mr191102_a_gnd_b_vw,
            "GND + Thermistor",//sstype_mr191102_a_gnd_b_therm,
            "GND + RS485",//sstype_mr191102_a_gnd_b_rs485,
            "GND + Tensão Externa",//sstype_mr191102_a_gnd_b_hv,
            "GND + GND",//sstype_mr191102_a_gnd_b_gnd,
            "4-20 mA + Tensão Externa"//sstype_mr191102_a_4a20_b_hv,

        };

        public SensorSlotCFG()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects serial;type, plus ten more fields for the VW + Thermistor type. Example:
        /// "A1;2;L;M;a;b;c;g;k;r0;t0;s" sets the serial label to A1, the type to 2 and the name to
        /// "VW + Thermistor", then passes fields 2 to 11 to the panel. Too few fields or an unknown
        /// code raise an exception that is caught and shown in a message box, and labels already
        /// set keep their new text.
        /// </summary>
        public void SetCFG(String cfg)
        {
            try
            {
                // Moves the call onto the thread that owns the control and returns, since the
                // labels may only be changed there.
                if(this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(SetCFG), new object[] { cfg });
                    return;
                }
                String[] items = cfg.Split(';');

                serial_lb.Text = items[0];
                float auxF = 0.0f;
                // If the field is not a valid integer, TryParse sets type to 0, so the slot shows
                // "Nenhum".
                int.TryParse(items[1], out type);
                
                tipo_lb.Text = sensor_type_str[type];
                // Only the VW + Thermistor case loads the panel; for every other code the panel
                // keeps the values it already held.
                switch((SENSOR_TYPE)type)
                {
                    case SENSOR_TYPE.sstype_unknown:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_vw_b_vw:
                        break;
                    // Fields 2 to 11 map to the panel in the same order GetCFG writes them back,
                    // so the two methods must change together.
                    case SENSOR_TYPE.sstype_mr191102_a_vw_b_therm:
                        vwcfg1.SetLabel(items[2]);
                        vwcfg1.SetMethod(items[3]);
                        vwcfg1.SetA(items[4]);
                        vwcfg1.SetB(items[5]);
                        vwcfg1.SetC(items[6]);
                        vwcfg1.SetG(items[7]);
                        vwcfg1.SetK(items[8]);
                        vwcfg1.SetR0(items[9]);
                        vwcfg1.SetT0(items[10]);
                        vwcfg1.SetS_S0(items[11]);
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_vw_b_rs485:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_vw_b_hv:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_vw_b_gnd:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_rs485_b_vw:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_rs485_b_therm:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_rs485_b_rs485:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_rs485_b_hv:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_rs485_b_gnd:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_serial_b_vw:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_serial_b_therm:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_serial_b_rs485:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_serial_b_hv:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_serial_b_gnd:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_gnd_b_vw:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_gnd_b_therm:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_gnd_b_rs485:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_gnd_b_hv:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_gnd_b_gnd:
                        break;
                    case SENSOR_TYPE.sstype_mr191102_a_4a20_b_hv:
                        break;
                    default:
                        break;
                }

                float.TryParse(items[2], out auxF);

            }catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Always emits twelve fields in the SetCFG order, taking fields 2 to 11 from the panel
        /// whatever the type.
        /// </summary>
        public String GetCFG()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Runs the getter on the owning thread and hands its string back to the
                    // caller.
                    return (String)this.Invoke(new Func<String>(() => GetCFG()));
                }
                return serial_lb.Text + ";" +
                       type.ToString() + ";" +
                       vwcfg1.GetLabel() + ";" +
                       vwcfg1.GetMethod() + ";" +
                       vwcfg1.GetA() + ";" +
                       vwcfg1.GetB() + ";" +
                       vwcfg1.GetC() + ";" +
                       vwcfg1.GetG() + ";" +
                       vwcfg1.GetK() + ";" +
                       vwcfg1.GetR0() + ";" +
                       vwcfg1.GetT0() + ";" +
                       vwcfg1.GetS_S0();
            }catch
            {
            }
            // Reached only when building the string throws; the exception is discarded and "0" is
            // returned instead.
            return "0";
        }

    }
}
