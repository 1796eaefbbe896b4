/*
 * Pressure probe panel with one button and one value box; SetButtonClick only forwards to the base
 * setter, and an answer fills the box only for the real-time read operation.
 */
using System;
using EvteRel.Sensors;

namespace EvteRel.Controls.Sensors
{
    // Pressure sensor: reads its real time value
    public class PressureControl : SensorProbeControl
    {
        public PressureControl()
        {
            AddProbe("Ler pressão");
        }

        public void SetButtonClick(EventHandler func)
        {
            SetProbeButtonClick(func);
        }

        public void ReceiveParseResponse(int operation, byte[] data)
        {
            if (Pressure.GetPressureOperationFromValue(operation) == Pressure.PressureOperation.READ_REALTIME)
                ShowReading(data, value_tb);
        }
    }
}
