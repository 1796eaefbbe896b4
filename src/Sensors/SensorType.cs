/*
 * Enumerates four sensor card positions numbered from 0, and the sensor kinds, with None as 0.
 */
namespace EvteRel.Sensors
{
    public enum SensorCard
    {
        Card1 = 0, 
        Card2,
        Card3, 
        Card4
    }
    public enum SensorType
    {
        None = 0,
        VibratingWire,
        Analog_4_20ma,
        Diver_Baro,
        Digital,
        Pressure,
        Modbus,
        // Fake sensor for no hardware devel
        Simulated
    }
}
