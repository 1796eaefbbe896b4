/*
 * Describes one sensor reading request as an immutable triple of sensor type, card and integer
 * operation code. The static factories build the common requests and convert each operation enum
 * to its code through the matching sensor class. The stored number is therefore the code, not the
 * enum value. Only DiverSerialNumber yields code 2; every other factory yields 1.
 */
namespace EvteRel.Sensors
{
    public class SensorProbe
    {
        private SensorType _type;
        public SensorType type { get { return _type; } }

        private SensorCard _card;
        public SensorCard card { get { return _card; } }

        private int _operation;
        public int operation { get { return _operation; } }

        /// <summary>
        /// The operation is stored without any check, so a code passed here directly skips the
        /// conversion the factories use.
        /// </summary>
        public SensorProbe(SensorType type, SensorCard card, int operation)
        {
            _type = type;
            _card = card;
            _operation = operation;
        }

        public static SensorProbe DiverSerialNumber(SensorCard card)
        {
            return new SensorProbe(SensorType.Diver_Baro, card, Diver.GetValueFromDiverOperation(Diver.DiverOperation.READ_SN));
        }

        public static SensorProbe DiverRealTime(SensorCard card)
        {
            return new SensorProbe(SensorType.Diver_Baro, card, Diver.GetValueFromDiverOperation(Diver.DiverOperation.READ_REALTIME));
        }

        public static SensorProbe VibratingWire(SensorCard card)
        {
            // The fully qualified names are needed because the factory methods VibratingWire,
            // Analog and Modbus share their names with the sensor classes, and a bare name would
            // resolve to the method.
            return new SensorProbe(SensorType.VibratingWire, card, EvteRel.Sensors.VibratingWire.GetValueFromVWOperation(EvteRel.Sensors.VibratingWire.VWOperation.READ_REALTIME));
        }

        public static SensorProbe Analog(SensorCard card)
        {
            return new SensorProbe(SensorType.Analog_4_20ma, card, EvteRel.Sensors.Analog.GetValueFromAnalogOperation(EvteRel.Sensors.Analog.AnalogOperation.READ_REALTIME));
        }

        public static SensorProbe DigitalInput(SensorCard card)
        {
            return new SensorProbe(SensorType.Digital, card, Digital.GetValueFromDigitalOperation(Digital.DigitalOperation.READ_INPUT_REALTIME));
        }

        public static SensorProbe PressRealTime(SensorCard card)
        {
            return new SensorProbe(SensorType.Pressure, card, Pressure.GetValueFromPressureOperation(Pressure.PressureOperation.READ_REALTIME));
        }

        public static SensorProbe Modbus(SensorCard card)
        {
            return new SensorProbe(SensorType.Modbus, card, EvteRel.Sensors.Modbus.GetValueFromModbusOperation(EvteRel.Sensors.Modbus.ModbusOperation.READ_REGISTERS));
        }
    }
}
