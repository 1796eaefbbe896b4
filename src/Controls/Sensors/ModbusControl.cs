/*
 * Modbus probe panel with one button and one value box; an answer fills the box only when its
 * operation decodes as a register read.
 */
using EvteRel.Sensors;

namespace EvteRel.Controls.Sensors
{
    // Modbus sensor: reads its registers
    public class ModbusControl : SensorProbeControl
    {
        public ModbusControl()
        {
            AddProbe("Testar");
        }

        public void ReceiveParseResponse(int operation, byte[] data)
        {
            if (Modbus.GetModbusOperationFromValue(operation) == Modbus.ModbusOperation.READ_REGISTERS)
                ShowReading(data, value_tb);
        }
    }
}
