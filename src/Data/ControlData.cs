using System;
using System.Xml;

// An array of this customizable class becomes xmlnodes
// of an xml configuration document.
// Its Key will compose the xmlnode name, and the delegate selected will return its
// value.

namespace EvteRel.Data
{
    public class ControlData
    {
        private string _key;
        private getValueDelegate _getVal;

        public string Key
        {
            get { return _key; }
        }

        /// <summary>
        /// Calls the delegate each time, so the value reflects state at serialisation; empty
        /// without a delegate.
        /// </summary>
        public string getValue()
        {
            if (_getVal != null)
                return _getVal();
            else
                return "";
        }

        public ControlData(string key, getValueDelegate _getFunc)
        {
            _key = key;
            _getVal = _getFunc;
        }

        public delegate string getValueDelegate();

        /// <summary>
        /// Adds one element named name under root, with one child per entry in array order.
        /// </summary>
        public static XmlElement AppendControlDataArray(XmlDocument doc, XmlElement root, string name, ControlData[] controlDataArray)
        {
            XmlElement xmlDeviceID = doc.CreateElement(string.Empty, name, string.Empty);
            root.AppendChild(xmlDeviceID);

            foreach (ControlData cd in controlDataArray)
            {
                // XML names cannot hold spaces; other invalid characters make CreateElement throw,
                // and duplicate keys give duplicate siblings.
                XmlElement data = doc.CreateElement(string.Empty, cd.Key.Replace(' ', '_'), string.Empty);
                XmlText dat = doc.CreateTextNode(cd.getValue());
                data.AppendChild(dat);
                xmlDeviceID.AppendChild(data);
            }
            return xmlDeviceID;
        }
    }
}
