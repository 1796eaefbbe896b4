/*
 * Reads and writes the lookup parameters of one sensor card over a link interface. Read and Write
 * both map the sensor type to a lookup opcode. ParamLookupCmds then cuts the request into chunks
 * within the interface's packet limit. Each chunk is framed with the shared LinkBasic, sent, and
 * answered by a reply that is read up to DLE ETX, unescaped and stripped to its payload.
 * ParamLookupCmds parses that payload into SensorLookUp. After all chunks are written, Write sends
 * one save command and reports whether the device accepted it.
 */
using System;
using System.Text;
using EvteRel.Comm.Link;
using EvteRel.Sensors;
using EvteRel.DeviceLookup;
using EvteRel.Utils;

namespace EvteRel.Comm.App
{
    class AppSensorConfig
    {
        /// <summary>
        /// Shared framer; every packet built through it consumes the next packet id, so everything
        /// holding the same LinkBasic draws from one id sequence.
        /// </summary>
        LinkBasic linkBasic;

        public AppSensorConfig(LinkBasic linkBasic)
        {
            this.linkBasic = linkBasic;
        }

        /// <summary>
        /// Returns false for a sensor type with no lookup opcode, for the first chunk whose reply
        /// has no payload, and for any exception. Returns true once every chunk's reply has been
        /// parsed, which includes the case of no chunks at all.
        /// </summary>
        public bool Read(Phy.ComInterface com_interface, SensorCard sensorCard, SensorType sensorType, DeviceLookupSetGet[] SensorLookUp)
        {
            LinkOpcode opcode;

            if (sensorType == SensorType.VibratingWire)
                opcode = LinkOpcode.OPCODE_VW_LOOKUP;
            else if (sensorType == SensorType.Analog_4_20ma)
                opcode = LinkOpcode.OPCODE_ANALOG_LOOKUP;
            else if (sensorType == SensorType.Digital)
                opcode = LinkOpcode.OPCODE_DIGITAL_LOOKUP;
            else if (sensorType == SensorType.Modbus)
                opcode = LinkOpcode.OPCODE_MODBUS_LOOKUP;
            else
                return false;


            try
            {
                // The number and size of chunks are decided by ParamLookupCmds from the
                // interface's packet limit.
                var read_param = ParamLookupCmds.ReadAll(sensorCard, SensorLookUp, com_interface.GetPacketMaxSize());

                foreach (var r in read_param)
                {
                    byte[] content = new byte[r.Length];
                    Array.Copy(r, 0, content, 0, r.Length);

                    byte[] bytes_res = null;
                    byte[] bytes = null;
                    // Starting at 1, an empty or missing payload takes retry to 0 and leaves the
                    // loop, while any payload leaves it at 1. Each chunk therefore gets a single
                    // exchange, and the check after the loop tells the two outcomes apart.
                    int retry = 1;
                    do
                    {
                        // The lock keeps clear, send and read together as one exchange, so other
                        // users of the same interface that lock it cannot interleave bytes.
                        // Parsing happens after the lock is released.
                        lock (com_interface)
                        {
                            // Dropping stale buffered text first lets ReadUntil find this reply's
                            // DLE ETX rather than one left over from an earlier frame.
                            com_interface.Clear();
                            var packet = linkBasic.MakePacket(opcode, content);
                            com_interface.Send(packet);

                            // Waits up to 5000 ms, passed through InterfaceTimeout, for the first
                            // DLE ETX, removes the frame from the buffer and collapses DLE escape
                            // pairs. A timeout yields an empty array and so a null frame.
                            bytes = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);
                        }


                        // A null frame or one shorter than 11 bytes gives null, and a bare 11-byte
                        // header plus trailer gives an empty payload; both count as failure.
                        bytes_res = linkBasic.GetPayloadData(bytes);
                        if (bytes_res == null || bytes_res.Length == 0)
                        {
                            if (--retry <= 0) 
                                break;
                        }
                        else
                            break;

                    } while (true);

                    // The whole read stops at the first failed chunk: later chunks are not sent,
                    // and SensorLookUp keeps whatever earlier chunks filled in.
                    if (retry == 0)
                        return false;

                    ParamLookupCmds.ParseReadResponse(bytes_res, SensorLookUp);
                }

                return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Same exchange as Read but with a 2000 ms reply wait, followed by a save command. Returns
        /// false if any chunk or the save gets no payload or anything throws; otherwise returns the
        /// result of the save check.
        /// </summary>
        public bool Write(Phy.ComInterface com_interface, SensorCard sensorCard, SensorType sensorType, DeviceLookupSetGet[] SensorLookUp)
        {
            LinkOpcode opcode;

            if (sensorType == SensorType.VibratingWire)
                opcode = LinkOpcode.OPCODE_VW_LOOKUP;
            else if (sensorType == SensorType.Analog_4_20ma)
                opcode = LinkOpcode.OPCODE_ANALOG_LOOKUP;
            else if (sensorType == SensorType.Digital)
                opcode = LinkOpcode.OPCODE_DIGITAL_LOOKUP;
            else if (sensorType == SensorType.Modbus)
                opcode = LinkOpcode.OPCODE_MODBUS_LOOKUP;
            else
                return false;


            try
            {

                var write_param = ParamLookupCmds.WriteAll(sensorCard, SensorLookUp, com_interface.GetPacketMaxSize());

                foreach (var p in write_param)
                {
                    byte[] content = new byte[p.Length];
                    Array.Copy(p, 0, content, 0, p.Length);

                    byte[] bytes = null;
                    byte[] bytes_res = null;
                    int retry = 1;
                    do
                    {
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            var packet = linkBasic.MakePacket(opcode, content);
                            com_interface.Send(packet);

                            bytes = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                        }

                        bytes_res = linkBasic.GetPayloadData(bytes);
                        if (bytes_res == null || bytes_res.Length == 0)
                        {
                            if (--retry <= 0)
                                break;
                        }
                        else
                            break;

                    } while (true);

                    // A failed chunk returns before the save command is ever sent.
                    if (retry == 0)
                        return false;

                    ParamLookupCmds.ParseWriteResponse(bytes_res, SensorLookUp);
                }

                // The save request goes out under the same lookup opcode as the parameter writes.
                var save_packet = ParamLookupCmds.Save(sensorCard);

                byte[] save_content = new byte[save_packet.Length];
                Array.Copy(save_packet, 0, save_content, 0, save_packet.Length);

                byte[] bytes2 = null;
                byte[] bytes_res2 = null;
                int retry2 = 1;
                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        var packet = linkBasic.MakePacket(opcode, save_content);
                        com_interface.Send(packet);

                        bytes2 = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                    }

                    bytes_res2 = linkBasic.GetPayloadData(bytes2);
                    if (bytes_res2 == null || bytes_res2.Length == 0)
                    {
                        if (--retry2 <= 0)
                            break;
                    }
                    else
                        break;

                } while (true);

                if (retry2 == 0)
                    return false;

                // The save reply payload is decoded byte-for-char as Windows-1252 text before
                // ParamLookupCmds judges it.
                return ParamLookupCmds.CheckSaveReponse(Encoding.GetEncoding("Windows-1252").GetString(bytes_res2));

            }
            catch
            {
                
            }

            return false;
        }

    }
}
