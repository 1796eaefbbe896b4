/*
 * Reads and writes parameter sets for the Wifi and Lora XmitType through lookup packets. Each call
 * maps the type to a lookup opcode and lets ParamLookupCmds split the set into payloads that fit
 * GetPacketMaxSize. The chunks are sent one at a time, and each reply payload goes back to
 * ParamLookupCmds for parsing against the same array. A write ends with a save command, and the
 * save reply decides the result.
 */
using EvteRel.Comm.Phy;
using EvteRel.DeviceLookup;
using EvteRel.Xmits;
using System;
using System.Collections.Generic;
using System.Text;
using EvteRel.Comm.Link;
using EvteRel.Utils;

namespace EvteRel.Comm.App
{
    class AppXmitConfig
    {
        /// <summary>
        /// Builds, unescapes and opens every packet exchanged here; supplied at construction.
        /// </summary>
        private LinkBasic linkBasic;

        // +-----------------+
        // | Public Methods  |
        // +-----------------+
        #region Public Methods

        #region constructor/destructor

        public AppXmitConfig(LinkBasic linkBasic)
        {
            this.linkBasic = linkBasic;
        }

        #endregion

        #endregion

        #region Private methods
        /// <summary>
        /// Only Wifi and Lora map to a lookup opcode; any other type gives OPCODE_NONE, so Read and
        /// Write return false before sending anything.
        /// </summary>
        LinkOpcode LinkOpcodeFromXmitType(XmitType xmitType)
        {
            if (xmitType == XmitType.Wifi)
                return LinkOpcode.OPCODE_WIFI_LOOKUP;
            else if (xmitType == XmitType.Lora)
                return LinkOpcode.OPCODE_LORA_LOOKUP;

            return LinkOpcode.OPCODE_NONE;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Fills XmitLookUp chunk by chunk. It returns false at the first chunk whose payload is
        /// empty, or on any exception, and chunks parsed before that point stay in the array.
        /// </summary>
        public bool Read(ComInterface com_interface, XmitType xmitType, DeviceLookupSet[] XmitLookUp)
        {
            LinkOpcode linkOpcode = LinkOpcodeFromXmitType(xmitType);

            if (linkOpcode == LinkOpcode.OPCODE_NONE)
                return false;

            try
            {
                List<byte[]> data = ParamLookupCmds.ReadAll(XmitLookUp, com_interface.GetPacketMaxSize());

                foreach (byte[] d in data)
                {
                    byte[] content = new byte[d.Length];
                    Array.Copy(d, 0, content, 0, d.Length);

                    byte[] response = null;
                    byte[] payload = null;

                    // At 1 the loop sends once: an empty payload drops retries to 0, which ends
                    // the loop and the read.
                    int retries = 1;

                    do
                    {
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            byte[] packetMessage = linkBasic.MakePacket(linkOpcode, content);
                            com_interface.Send(packetMessage);
                            // Read waits on InterfaceTimeout(5000) per chunk, while Write and the
                            // save command use 2000.
                            response = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);
                        }
                        payload = linkBasic.GetPayloadData(response);

                    } while ((payload == null || payload.Length == 0) && (retries = retries - 1) > 0);
                    
                    if (retries == 0)
                        return false;
                    
                    // Each reply is parsed as it arrives, so XmitLookUp is updated before the next
                    // chunk is sent.
                    ParamLookupCmds.ParseReadResponse(payload, XmitLookUp);
                }

                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Sends every write chunk and then a save command. It returns true only when each chunk
        /// gets a non-empty payload and CheckSaveReponse accepts the save reply; the save is never
        /// sent once a chunk fails.
        /// </summary>
        public bool Write(ComInterface com_interface, XmitType xmitType, DeviceLookupSetGet[] XmitLookUp)
        {
            LinkOpcode linkOpcode = LinkOpcodeFromXmitType(xmitType);

            if (linkOpcode == LinkOpcode.OPCODE_NONE)
                return false;

            try
            {
                List<byte[]> data = ParamLookupCmds.WriteAll(XmitLookUp, com_interface.GetPacketMaxSize());

                foreach (byte[] d in data)
                {
                    byte[] content = new byte[d.Length];
                    Array.Copy(d, 0, content, 0, d.Length);

                    byte[] response = null;

                    // At 1 the loop sends once; an empty payload drops retries to 0 and the write
                    // returns false.
                    int retries = 1;

                    do
                    {
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            byte[] packetMessage = linkBasic.MakePacket(linkOpcode, content);
                            com_interface.Send(packetMessage);
                            response = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                        }
                        response = linkBasic.GetPayloadData(response);

                    } while ((response == null || response.Length == 0) && (retries = retries - 1) > 0);
                    
                    if (retries == 0)
                        return false;

                    ParamLookupCmds.ParseWriteResponse(response, XmitLookUp);
                }

                // Send SAVE command
                {
                    // The save command uses the same opcode, timeout and single-attempt rule as
                    // the chunks.
                    byte[] dataSave = ParamLookupCmds.Save();
                    byte[] content = new byte[dataSave.Length];
                    Array.Copy(dataSave, 0, content, 0, dataSave.Length);

                    byte[] response = null;

                    int retries = 1;

                    do
                    {
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            byte[] packetMessage = linkBasic.MakePacket(linkOpcode, content);
                            com_interface.Send(packetMessage);
                            response = linkBasic.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                        }
                        response = linkBasic.GetPayloadData(response);

                    } while ((response == null || response.Length == 0) && (retries = retries - 1) > 0);
                    
                    if (retries == 0)
                        return false;
                    
                    // The save reply payload is decoded as Windows-1252 text, and CheckSaveReponse
                    // on that text gives the method's result.
                    return ParamLookupCmds.CheckSaveReponse(Encoding.GetEncoding("Windows-1252").GetString(response));
                }

            }
            catch
            {
            }

            return false;
        }

        #endregion
    }
}
