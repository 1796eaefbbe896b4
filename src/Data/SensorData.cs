/*
 * Holds four text readings from the first sensor.
 */
namespace EvteRel.Data
{
    class SensorData
    {
        public string sensor1_d1 { get; set; }
        public string sensor1_d2 { get; set; }
        public string sensor1_d3 { get; set; }
        public string sensor1_d4 { get; set; }
    }
}
