/*
 * One measurement record: a timestamp, the battery voltage as text alongside a numeric battery
 * field, and two text readings from each of four sensors.
 */
namespace EvteRel.Data
{
    class MeasureData
    {
        //Measures
        public long timestamp { get; set; }
        public string vbat { get; set; }
        public long lbat { get; set; }

        //Sensor data
        public string sensor1_d1 { get; set; }
        public string sensor1_d2 { get; set; }
        public string sensor2_d1 { get; set; }
        public string sensor2_d2 { get; set; }
        public string sensor3_d1 { get; set; }
        public string sensor3_d2 { get; set; }
        public string sensor4_d1 { get; set; }
        public string sensor4_d2 { get; set; }
    }
}
