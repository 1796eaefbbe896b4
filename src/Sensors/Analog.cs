/*
 * Converts between the analog operation enum and the integer code used for it: READ_REALTIME,
 * whose enum value is 0, maps to 1 and back. Any other value throws a plain Exception in either
 * direction.
 */
using System;

namespace EvteRel.Sensors
{
    class Analog
    {
        public enum AnalogOperation
        {
            READ_REALTIME = 0
        }

        public static int GetValueFromAnalogOperation(AnalogOperation operation)
        {
            if (operation == AnalogOperation.READ_REALTIME) return 1;
            else throw new System.Exception("Invalid AnalogOperation");
        }

        public static AnalogOperation GetAnalogOperationFromValue(int value)
        {
            if (value == 1) return AnalogOperation.READ_REALTIME;
            else throw new System.Exception("Invalid value");
        }
    }
}
