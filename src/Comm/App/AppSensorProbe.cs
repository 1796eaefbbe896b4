/*
 * Sends one sensor probe as a text command inside an application lookup packet and hands the reply
 * payload to a handler supplied by the caller. The static helpers turn a SensorProbe into card
 * number, sensor code and operation text, and ProbeSensor sends it through the LinkBasic given at
 * construction, waiting longer for slower sensor types.
 */
using EvteRel.Comm.Link;
using EvteRel.Comm.Phy;
using EvteRel.Sensors;
using EvteRel.Utils;
using System;
using System.Text;

namespace EvteRel.Comm.App
{
    class AppSensorProbe
    {
        public delegate bool ProcessProbeSensorData(SensorProbe sensorProbe, byte[] packet);

        LinkBasic linkBasic;

        public AppSensorProbe(LinkBasic linkBasic)
        {
            this.linkBasic = linkBasic;
        }

        public static string SensorProbeToString(SensorProbe sensorProbe)
        {
            int card = Sensor.SensorCardToInt(sensorProbe.card);
            string sensor = Sensor.GetSensorCode(sensorProbe.type);
            return card.ToString() + " " + sensor + " " + sensorProbe.operation.ToString();
        }

        /// <summary>
        /// Encodes "probe", the card, the code and the operation, plus a newline, as Windows-1252;
        /// any exception, including one from the conversions, yields null.
        /// </summary>
        public static byte[] Send(SensorProbe sensorProbe)
        {
            try
            {
                string sendString = string.Empty;
                string operationSendString = SensorProbeToString(sensorProbe);
                sendString += "probe " + operationSendString + "\n";

                return Encoding.GetEncoding("Windows-1252").GetBytes(sendString);
            }
            catch { }
            return null;
        }

        // Get
        public bool ProbeSensor(ComInterface com_interface, SensorProbe sensorProbe, ProcessProbeSensorData ProcessFunction)
        {
            try
            {
                // Base wait is 2000, raised for slow types: 4-20 mA 32000, Diver_Baro 20000,
                // Modbus 5000; the value is passed through InterfaceTimeout.
                int timeout = 2000;

                if (sensorProbe.type == SensorType.Analog_4_20ma)
                    timeout = 32000;
                else if (sensorProbe.type == SensorType.Diver_Baro)
                    timeout = 20000;
                else if (sensorProbe.type == SensorType.Modbus)
                    timeout = 5000;

                byte[] data_sent = Send(sensorProbe);
                byte[] data_received = null;

                // Tentativas
                int retries = 1;

                // With retries at 1 the loop sends once: an empty reply drops retries to 0, the
                // loop stops, and the check below returns false.
                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packetMessage = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, data_sent);
                        com_interface.Send(packetMessage);
                        data_received = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(timeout), true), ProtocolConstants.ASCII_DLE);
                    }
                } while ((data_received == null || data_received.Length == 0) && (retries = retries - 1) > 0);
                
                if (retries == 0)
                    return false;

                byte[] data = linkBasic.GetLookupPayload(data_received);

                // With no handler, any non-empty reply counts as success; otherwise the handler's
                // result is returned, and any exception gives false.
                if (ProcessFunction != null)
                    return ProcessFunction.Invoke(sensorProbe, data);

                return true;
            }
            catch { }
            return false;
        }
    }
}
