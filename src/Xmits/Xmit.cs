/*
 * Keeps a fixed table of three transmitter kinds, none, Wi-Fi and LoRa, each with a display name
 * and a short code, and translates among type, name and code. Every lookup scans the table in
 * order and throws ArgumentException when nothing matches.
 */
using System;

namespace EvteRel.Xmits
{
    public class Xmit
    {
        /// <summary>
        /// These strings must stay above the xmits table, because static initializers run in text
        /// order and the table copies their values when it is built.
        /// </summary>
        public static string xmit_type_none = "Nenhum";
        public static string xmit_type_wifi = "Wi-Fi";
        public static string xmit_type_lora = "LoRa";

        public static string xmit_type_none_code = "none";
        public static string xmit_type_wifi_code = "wifi";
        public static string xmit_type_lora_code = "lora";

        public XmitType type;
        public string name;
        public string code;

        public static Xmit[] xmits = {
            new Xmit(){type = XmitType.None, name = xmit_type_none, code = xmit_type_none_code },
            new Xmit(){type = XmitType.Wifi, name = xmit_type_wifi, code = xmit_type_wifi_code },
            new Xmit(){type = XmitType.Lora, name = xmit_type_lora, code = xmit_type_lora_code }
        };

        public static string GetXmitCode(XmitType type)
        {
            foreach (Xmit xmit in xmits)
                if (xmit.type == type)
                    return xmit.code;

            throw new ArgumentException("xmit code not found", "Error");
        }

        public static string GetXmitName(XmitType type)
        {
            foreach (Xmit xmit in xmits)
                if (xmit.type == type)
                    return xmit.name;

            throw new ArgumentException("xmit name not found", "Error");
        }

        /// <summary>
        /// Names are matched exactly as displayed, including capitals and the hyphen in Wi-Fi; a
        /// null name matches nothing and throws.
        /// </summary>
        public static XmitType GetXmitTypeFromName(string name)
        {
            foreach (Xmit xmit in xmits)
                if (string.Compare(xmit.name, name) == 0)
                    return xmit.type;

            throw new ArgumentException("xmit name not found", "Error");
        }

        /// <summary>
        /// The two-argument string.Compare is case-sensitive and uses the current culture, so WIFI
        /// throws while wifi returns XmitType.Wifi.
        /// </summary>
        public static XmitType GetXmitTypeFromCode(string code)
        {
            foreach (Xmit xmit in xmits)
                if (string.Compare(xmit.code, code) == 0)
                    return xmit.type;

            throw new ArgumentException("xmit code not found", "Error");
        }
    }
}
