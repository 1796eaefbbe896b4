/*
 * Converts between PressureOperation and its integer code, mapping READ_REALTIME (enum value 0) to
 * 1 and back; anything else throws a plain Exception.
 */
using System;

namespace EvteRel.Sensors
{
    public class Pressure
    {
        public enum PressureOperation
        {
            READ_REALTIME = 0
        }

        public static int GetValueFromPressureOperation(PressureOperation operation)
        {
            if (operation == PressureOperation.READ_REALTIME) return 1;
            else throw new System.Exception("Invalid PressureOperation");
        }

        public static PressureOperation GetPressureOperationFromValue(int value)
        {
            if (value == 1) return PressureOperation.READ_REALTIME;
            else throw new System.Exception("Invalid value");
        }
    }
}
