/*
 * Converts between VWOperation and its integer code, mapping READ_REALTIME (enum value 0) to 1 and
 * back; any other value throws a plain Exception in either direction.
 */
using System;

namespace EvteRel.Sensors
{
    public class VibratingWire
    {
        public enum VWOperation
        {
            READ_REALTIME = 0
        }

        public static int GetValueFromVWOperation(VWOperation operation)
        {
            if (operation == VWOperation.READ_REALTIME) return 1;
            else throw new System.Exception("Invalid VWOperation");
        }

        public static VWOperation GetVWOperationFromValue(int value)
        {
            if (value == 1) return VWOperation.READ_REALTIME;
            else throw new System.Exception("Invalid value");
        }
    }
}
