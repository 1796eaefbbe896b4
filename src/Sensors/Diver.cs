/*
 * Converts between the diver operation enum and its integer code: READ_REALTIME maps to 1 and
 * READ_SN to 2, one above each enum value. Any other value throws a plain Exception in either
 * direction.
 */
using System;

namespace EvteRel.Sensors
{
    public class Diver
    {
        public enum DiverOperation
        {
            READ_REALTIME = 0,
            READ_SN
        }

        public static int GetValueFromDiverOperation(DiverOperation operation)
        {
            if (operation == DiverOperation.READ_REALTIME) return 1;
            else if (operation == DiverOperation.READ_SN) return 2;
            else throw new System.Exception("Invalid DiverOperation");
        }

        public static DiverOperation GetDiverOperationFromValue(int value)
        {
            if (value == 1) return DiverOperation.READ_REALTIME;
            else if (value == 2) return DiverOperation.READ_SN;
            else throw new System.Exception("Invalid value");
        }
    }
}
