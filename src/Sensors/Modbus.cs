/*
 * Converts between ModbusOperation and its integer code, mapping READ_REGISTERS (enum value 0) to
 * 1 and back; anything else throws a plain Exception.
 */
using System;

namespace EvteRel.Sensors
{
    class Modbus
    {
        public enum ModbusOperation
        {
            READ_REGISTERS = 0
        }

        public static int GetValueFromModbusOperation(ModbusOperation operation)
        {
            if (operation == ModbusOperation.READ_REGISTERS) return 1;
            else throw new System.Exception("Invalid ModbusOperation");
        }

        public static ModbusOperation GetModbusOperationFromValue(int value)
        {
            if (value == 1) return ModbusOperation.READ_REGISTERS;
            else throw new System.Exception("Invalid value");
        }
    }
}
