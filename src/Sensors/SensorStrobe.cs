/*
 * Describes a write request to a sensor card as its type, its card and a table of keyword and
 * handler entries. DigitalWriteCounter builds the only shown kind: a Digital strobe with a single
 * entry whose keyword names one of the three input counters.
 */
namespace EvteRel.Sensors
{
    public class SensorStrobe
    {
        private SensorType _type;
        public SensorType type { get { return _type; } }

        private SensorCard _card;
        public SensorCard card { get { return _card; } }

        private DeviceLookup.DeviceLookupSetGet[] _deviceLookupSetGet;
        /// <summary>
        /// Returns the stored array itself, so changes to its elements are seen by every holder of
        /// this strobe.
        /// </summary>
        public DeviceLookup.DeviceLookupSetGet[] deviceLookupGetSet { get { return _deviceLookupSetGet; } }

        public SensorStrobe(SensorType type, SensorCard card, DeviceLookup.DeviceLookupSetGet[] deviceLookupSetGet)
        {
            _type = type;
            _card = card;
            _deviceLookupSetGet = deviceLookupSetGet;
        }

        /// <summary>
        /// The handlers arrive get first, but the entry constructor takes set first, so their order
        /// swaps in the call below. Example: WRITE_COUNTER_INPUT_2 yields the keyword
        /// input2_counter, while READ_INPUT_REALTIME throws because it is not a counter write.
        /// </summary>
        public static SensorStrobe DigitalWriteCounter(SensorCard card, Digital.DigitalOperation op, DeviceLookup.DeviceGetHandler getHandler, DeviceLookup.DeviceSetHandler setHandler)
        {
            string keyword;

            if (op == Digital.DigitalOperation.WRITE_COUNTER_INPUT_1)
            {
                keyword = "input1_counter";
            }
            else if (op == Digital.DigitalOperation.WRITE_COUNTER_INPUT_2)
            {
                keyword = "input2_counter";
            }
            else if (op == Digital.DigitalOperation.WRITE_COUNTER_INPUT_3)
            {
                keyword = "input3_counter";
            }
            else throw new System.Exception("DigitalOperation incorrect in DigitalWriteCounter()");

            DeviceLookup.DeviceLookupSetGet[] _deviceLookupSetGet =
            {
                new DeviceLookup.DeviceLookupSetGet(keyword, setHandler, getHandler)
            };

            return new SensorStrobe(SensorType.Digital, card, _deviceLookupSetGet);
        }
    }
}
