/*
 * Sends one strobe request per lookup entry of a SensorStrobe and parses each reply back into that
 * entry. The sensor type picks the lookup opcode. Each request is framed by the shared LinkBasic
 * and exchanged under a lock on the interface. The reply is read up to DLE ETX, unescaped and
 * reduced to its payload before ParamLookupCmds parses it.
 */
using System;
using System.Text;
using EvteRel.Comm.Link;
using EvteRel.Sensors;
using EvteRel.DeviceLookup;
using EvteRel.Utils;

namespace EvteRel.Comm.App
{
    class AppSensorStrobe
    {
        LinkBasic linkBasic;

        public delegate bool ProcessStrobeSensorData(SensorStrobe sensorStrobe, byte[] packet);


        public AppSensorStrobe(LinkBasic linkBasic)
        {
            this.linkBasic = linkBasic;
        }

        /// <summary>
        /// Returns true after every entry has been answered, including when deviceLookupGetSet is
        /// empty. Returns false for an unknown type, on the first entry without a reply payload, or
        /// on any exception; entries parsed before the failure stay updated.
        /// </summary>
        public bool Send(Phy.ComInterface com_interface, SensorStrobe sensorStrobe)
        {
            int timeout = 2000;
            LinkOpcode opcode;

            if (sensorStrobe.type == SensorType.VibratingWire)
                opcode = LinkOpcode.OPCODE_VW_LOOKUP;
            else if (sensorStrobe.type == SensorType.Analog_4_20ma)
                opcode = LinkOpcode.OPCODE_ANALOG_LOOKUP;
            else if (sensorStrobe.type == SensorType.Digital)
                opcode = LinkOpcode.OPCODE_DIGITAL_LOOKUP;
            else if (sensorStrobe.type == SensorType.Modbus)
                opcode = LinkOpcode.OPCODE_MODBUS_LOOKUP;
            else
                return false;


            try
            {
                foreach (var r in sensorStrobe.deviceLookupGetSet)
                {
                    var read_param = ParamLookupCmds.Strobe(sensorStrobe.card, r, com_interface.GetPacketMaxSize());

                    byte[] payload = null;
                    byte[] bytes = null;
                    // One exchange per entry: an empty payload takes retry from 1 to 0 and ends
                    // the loop, which the check after it turns into failure.
                    int retry = 1;
                    do
                    {
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            var packet = linkBasic.MakePacket(opcode, read_param);
                            com_interface.Send(packet);

                            // The clear, send and DLE ETX read share one lock so replies to
                            // concurrent users of the interface cannot mix; the wait is 2000 ms
                            // through InterfaceTimeout.
                            bytes = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(timeout), true), ProtocolConstants.ASCII_DLE);
                        }

                        payload = linkBasic.GetPayloadData(bytes);

                        if (payload == null || payload.Length == 0)
                        {
                            if (--retry <= 0)
                                break;
                        }
                        else
                            break;
                    } while (true);

                    if (retry == 0)
                        return false;

                    ParamLookupCmds.ParseStrobeResponse(payload, r);
                }

                return true;

            }
            catch
            {

            }

            return false;
        }
    }
}
