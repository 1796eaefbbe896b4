/*
 * Converts between the digital operation enum and its integer code, where each code is the enum
 * value plus one. Values outside the four defined ones throw a plain Exception in both directions.
 */
using System;

namespace EvteRel.Sensors
{
    public class Digital
    {
        public enum DigitalOperation
        {
            READ_INPUT_REALTIME = 0,
            WRITE_COUNTER_INPUT_1,
            WRITE_COUNTER_INPUT_2,
            WRITE_COUNTER_INPUT_3
        }

        /// <summary>
        /// Example: WRITE_COUNTER_INPUT_2 has enum value 2 and yields code 3, and
        /// GetDigitalOperationFromValue(3) gives it back. Passing (int)operation in place of this
        /// method would therefore be off by one.
        /// </summary>
        public static int GetValueFromDigitalOperation(DigitalOperation operation)
        {
            if (operation == DigitalOperation.READ_INPUT_REALTIME) return 1;
            else if (operation == DigitalOperation.WRITE_COUNTER_INPUT_1) return 2;
            else if (operation == DigitalOperation.WRITE_COUNTER_INPUT_2) return 3;
            else if (operation == DigitalOperation.WRITE_COUNTER_INPUT_3) return 4;
            else throw new System.Exception("Invalid DigitalOperation");
        }

        /// <summary>
        /// An input of 0 throws here, even though 0 is the numeric value of READ_INPUT_REALTIME.
        /// </summary>
        public static DigitalOperation GetDigitalOperationFromValue(int value)
        {
            if (value == 1) return DigitalOperation.READ_INPUT_REALTIME;
            else if (value == 2) return DigitalOperation.WRITE_COUNTER_INPUT_1;
            else if (value == 3) return DigitalOperation.WRITE_COUNTER_INPUT_2;
            else if (value == 4) return DigitalOperation.WRITE_COUNTER_INPUT_3;
            else throw new System.Exception("Invalid value");
        }
    }
}
