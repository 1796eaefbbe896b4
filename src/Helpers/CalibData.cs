/*
 * Holds a calibration slope and offset as strings, both empty until set, and exposes them as named
 * ControlData entries. The list is built lazily on the first getControlData call. Each entry is
 * given a getter bound to this instance rather than the current string.
 */
using System.Collections.Generic;
using EvteRel.Data;

namespace EvteRel.Helpers
{
    public class CalibData
    {
        string _calibSlope = "";
        string _calibOffset = "";

        public void SetCalibSlope(string value)
        {
            _calibSlope = value;
        }

        public string GetCalibSlope()
        {
            return _calibSlope;
        }

        public void SetCalibOffset(string value)
        {
            _calibOffset = value;
        }

        public string GetCalibOffset()
        {
            return _calibOffset;
        }

        List<ControlData> _controlDataList;

        void FillControlDataList()
        {
            _controlDataList = new List<ControlData>();

            _controlDataList.Add(new ControlData("Slope", new ControlData.getValueDelegate(this.GetCalibSlope)));
            _controlDataList.Add(new ControlData("Offset", new ControlData.getValueDelegate(this.GetCalibOffset)));
        }

        public ControlData[] getControlData()
        {
            // The list is built only once. Every call returns a fresh array holding the same two
            // entries, Slope first and Offset second.
            if (_controlDataList == null) FillControlDataList();
            return _controlDataList.ToArray();
        }
    }
}
