/*
 * Keeps a fixed table that links each SensorType to a display name and a short code, and looks
 * names and codes up by type. It also turns a SensorCard into its card number, 1 to 4. Lookups
 * scan the table in order and throw ArgumentException when the type is absent.
 */
using System;

namespace EvteRel.Sensors
{
    public class Sensor
    {
        /// <summary>
        /// The name and code strings must stay declared above the sensors table. Static field
        /// initializers run in text order, so a table built first would capture null names and
        /// codes.
        /// </summary>
        public static string sens_type_none = "Nenhum";
        public static string sens_type_vw = "Corda Vibrante";
        public static string sens_type_420 = "4 a 20 ma";
        public static string sens_type_diver = "Diver/Baro";
        public static string sens_type_digital = "Digital";
        public static string sens_type_pressure = "Pressão";
        public static string sens_type_modbus = "Modbus";
        public static string sens_type_sim = "Simulado";

        public static string sens_type_none_code = "none";
        public static string sens_type_vw_code = "vw";
        public static string sens_type_420_code = "420";
        public static string sens_type_diver_code = "diver";
        public static string sens_type_digital_code = "digit";
        public static string sens_type_pressure_code = "press";
        public static string sens_type_modbus_code = "modbus";
        public static string sens_type_sim_code = "sim";

        /// <summary>
        /// Entries copy the string references at type initialization, so a later assignment to one
        /// of the public string fields does not change the table.
        /// </summary>
        public static Sensor[] sensors =
        {
            new Sensor(){type = SensorType.None, name = sens_type_none, code = sens_type_none_code },
            new Sensor(){type = SensorType.VibratingWire, name = sens_type_vw, code = sens_type_vw_code },
            new Sensor(){type = SensorType.Analog_4_20ma, name = sens_type_420, code = sens_type_420_code },
            new Sensor(){type = SensorType.Diver_Baro, name = sens_type_diver, code = sens_type_diver_code },
            new Sensor(){type = SensorType.Digital, name = sens_type_digital, code = sens_type_digital_code },
            new Sensor(){type = SensorType.Pressure, name = sens_type_pressure, code = sens_type_pressure_code },
            new Sensor(){type = SensorType.Modbus, name = sens_type_modbus, code = sens_type_modbus_code },
            new Sensor(){type = SensorType.Simulated, name = sens_type_sim, code = sens_type_sim_code }
        };

        public SensorType type;
        public string name;
        public string code;

        /// <summary>
        /// Returns the code of the first entry with the given type. A type with no entry throws
        /// ArgumentException, whose parameter name is the literal Error.
        /// </summary>
        public static string GetSensorCode(SensorType type)
        {
            foreach (Sensor sensor in sensors)
                if (sensor.type == type)
                    return sensor.code;

            throw new ArgumentException("Sensor code not found", "Error");
        }

        public static string GetSensorName(SensorType type)
        {
            foreach (Sensor sensor in sensors)
                if (sensor.type == type)
                    return sensor.name;

            throw new ArgumentException("Sensor name not found", "Error");
        }

        /// <summary>
        /// Maps Card1 to Card4 onto 1 to 4 through an explicit switch, so the result does not
        /// depend on the enum's underlying values. Any other card, including an out-of-range cast,
        /// throws.
        /// </summary>
        public static int SensorCardToInt(SensorCard card)
        {
            switch (card)
            {
                case SensorCard.Card1:
                    return 1;

                case SensorCard.Card2:
                    return 2;

                case SensorCard.Card3:
                    return 3;

                case SensorCard.Card4:
                    return 4;

                default:
                    throw new ArgumentException("Sensor card not found", "Error");
            }
        }
    }
}
