/*
 * Drives command and response exchanges with a device over a ComInterface. LinkBasic builds the
 * frames, undoes DLE escaping in replies and pulls out payloads. Most exchanges follow one
 * pattern: lock the interface object, clear it, send a frame, then read up to the DLE ETX pair
 * with a timeout passed through InterfaceTimeout, repeating on a null or empty result while a
 * tries counter lasts. Bulk reads and writes come from ParamLookupCmds, split to the interface's
 * packet size. The streaming downloads hand each received payload to a caller's callback and
 * report progress, and every method except TrySync catches all exceptions and reports false.
 */
using EvteRel.Comm.Link;
using EvteRel.Comm.Phy;
using EvteRel.Data;
using EvteRel.DeviceLookup;
using EvteRel.Helpers;
using EvteRel.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EvteRel.Comm.App
{
    /// <summary>
    /// Receives a progress percentage: the sync download keeps it within 0 to 100, while
    /// DownloadRegisters and SyncDownloadLogError only ever report 25.
    /// </summary>
    public delegate void SetProgressCB(int progress);
    public delegate void SetStringCB(string status);
    /// <summary>
    /// Receives one payload taken from a downloaded frame, together with the ID string the download
    /// method was given, passed on unchanged.
    /// </summary>
    public delegate void ProcessRegPacketCB(byte[] packet, string ID);

    /// <summary>
    /// Holds no state besides the LinkBasic it was built with. The ComInterface is passed to each
    /// call and also serves as the lock object, so any other code that locks the same interface
    /// object is serialised with these exchanges.
    /// </summary>
    class AppBasic
    {
        private LinkBasic linkBasic = null;

        /// <summary>
        /// How CheckSyncPacket classifies a received frame; NONE covers any other opcode and any
        /// frame too short to hold one.
        /// </summary>
        public enum SYNC_READ_PACKET
        {
            NONE = 0,
            READ_PACKET = 1,
            READ_FINISH = 2
        }

        public AppBasic(LinkBasic linkBasic)
        {
            this.linkBasic = linkBasic;
        }
        /// <summary>
        /// Sends the device-ID request until a reply is non-empty after unescaping and
        /// CheckDeviceID accepts it, which also fills deviceID. deviceID starts as a fresh DeviceID
        /// so the out parameter is set on every path, including an exception.
        /// </summary>
        public bool ReadID(ComInterface com_interface, out DeviceID deviceID)
        {
            deviceID = new DeviceID();

            try
            {
                byte[] Get_ID = linkBasic.GetDeviceID();
                byte[] received_buffer = null;

                // Four attempts at most: because of short-circuiting a good reply skips the
                // decrement, so success on the fourth attempt exits with 1, while four failures
                // count it down 3, 2, 1, 0 and return false.
                int triesLeft = 4;

                do
                {
                    lock(com_interface) {
                        com_interface.Clear();
                        com_interface.Send(Get_ID);
                        // ReadUntil collects bytes up to the DLE ETX pair, and UnscapePacket then
                        // removes the DLE escaping; the 2000 ms figure is passed through
                        // InterfaceTimeout, which returns the value actually used.
                        received_buffer = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                    }
                } while ((received_buffer == null || received_buffer.Length == 0 ||
                    !linkBasic.CheckDeviceID(received_buffer, out deviceID)) && --triesLeft > 0);

                if(triesLeft == 0)
                    return false;

                return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Writes the configuration lookups and then commits them with a save command. WriteAll
        /// splits DeviceCFGLookUp into commands no larger than the interface's packet size, and
        /// each goes out once as an APP_LOOKUP frame. The first command that yields no payload ends
        /// the method with false; commands before it have already been sent, and the save is never
        /// issued.
        /// </summary>
        public bool WriteConfig(ComInterface com_interface, DeviceLookupSetGet[] DeviceCFGLookUp)
        {
            try
            {
                List<byte[]> lookupCmds = ParamLookupCmds.WriteAll(DeviceCFGLookUp, com_interface.GetPacketMaxSize());

                foreach (byte[] cmd in lookupCmds)
                {
                    byte[] cmd_orig = new byte[cmd.Length];
                    Array.Copy(cmd, 0, cmd_orig, 0, cmd.Length);

                    byte[] received_buffer = null;

                    // A count of 1 means a single attempt: a failed read decrements it to 0 and
                    // leaves the loop, while a good one leaves it at 1.
                    int triesLeft = 1;

                    do
                    {
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, cmd_orig);
                            com_interface.Send(packet);
                            received_buffer = linkBasic.UnscapePacket(
                                com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                        }
                        // The retry test looks at the payload extracted from the frame, not at the
                        // raw unescaped frame.
                        received_buffer = linkBasic.GetPayloadData(received_buffer);
                    } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                    if (triesLeft == 0)
                        return false;

                    // Each reply goes to ParseWriteResponse with the same lookup array before the
                    // next command is sent.
                    ParamLookupCmds.ParseWriteResponse(received_buffer, DeviceCFGLookUp);
                }

                //save
                byte[] cmds_save = ParamLookupCmds.Save();
                byte[] cmd_save_orig = new byte[cmds_save.Length];
                Array.Copy(cmds_save, 0, cmd_save_orig, 0, cmds_save.Length);

                byte[] received_buffer_save = null;

                int triesLeftSave = 1;

                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packet_save = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, cmd_save_orig);
                        com_interface.Send(packet_save);
                        received_buffer_save = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                    }
                    received_buffer_save = linkBasic.GetPayloadData(received_buffer_save);
                } while ((received_buffer_save == null || received_buffer_save.Length == 0) && --triesLeftSave > 0);

                if (triesLeftSave == 0)
                    return false;

                // The save reply payload is decoded as Windows-1252 text, and CheckSaveReponse
                // alone decides the result; an empty save reply has already returned false above.
                string resp_save = Encoding.GetEncoding("Windows-1252").GetString(received_buffer_save);

                return ParamLookupCmds.CheckSaveReponse(resp_save);
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Sends the date-time command built from date_time_now in a single attempt with a 5000 ms
        /// base timeout. Any non-empty payload counts as success, and its content is not inspected.
        /// </summary>
        public bool WriteDateTime(ComInterface com_interface, string date_time_now)
        {
            try
            {
                byte[] cmds = ParamLookupCmds.WriteDateTime(date_time_now);

                byte[] cmd_orig = new byte[cmds.Length];
                Array.Copy(cmds, 0, cmd_orig, 0, cmds.Length);

                byte[] received_buffer = null;

                int triesLeft = 1;

                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, cmd_orig);
                        com_interface.Send(packet);
                        received_buffer = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);
                    }
                    received_buffer = linkBasic.GetPayloadData(received_buffer);
                } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                if (triesLeft == 0)
                    return false;

                return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Sends the Bluetooth reset frame twice, one second apart, clearing the interface before
        /// each send, and reads no reply. The lock is held across the one-second sleep, so other
        /// exchanges on the same interface wait at least that long. It returns true unless sending
        /// throws.
        /// </summary>
        public bool SendReconnect(ComInterface com_interface)
        {
            try
            {
                byte[] bt_reconnect = linkBasic.ResetBluetooth();

                lock(com_interface) {
                    com_interface.Clear();
                    com_interface.Send(bt_reconnect);
                    Thread.Sleep(1000);
                    com_interface.Clear();
                    com_interface.Send(bt_reconnect);
                }

                return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Sends the force-register command up to four times with a 2000 ms base timeout and
        /// succeeds on the first non-empty payload. Testing triesLeft &gt; 0 gives the same outcome
        /// as the triesLeft == 0 test used elsewhere, since the counter reaches 0 only after the
        /// fourth failure.
        /// </summary>
        public bool ForceRegister(ComInterface com_interface)
        {
            try
            {
                byte[] cmds = ParamLookupCmds.ForceRegister();

                byte[] cmd_orig = new byte[cmds.Length];
                Array.Copy(cmds, 0, cmd_orig, 0, cmds.Length);

                byte[] received_buffer = null;

                int triesLeft = 4;

                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, cmd_orig);
                        com_interface.Send(packet);
                        received_buffer = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                    }
                    received_buffer = linkBasic.GetPayloadData(received_buffer);
                } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                if (triesLeft > 0)
                    return true;
            }
            catch
            {

            }

            return false;
        }
        /// <summary>
        /// Sends the reboot command up to four times with a 5000 ms base timeout and succeeds on
        /// the first non-empty payload; what that payload holds is not checked.
        /// </summary>
        public bool Reset(ComInterface com_interface)
        {
            try
            {
                byte[] cmds = ParamLookupCmds.Reboot();

                byte[] cmd_orig = new byte[cmds.Length];
                Array.Copy(cmds, 0, cmd_orig, 0, cmds.Length);

                byte[] received_buffer = null;

                int triesLeft = 4;

                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, cmd_orig);
                        com_interface.Send(packet);
                        received_buffer = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);
                    }
                    received_buffer = linkBasic.GetPayloadData(received_buffer);
                } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                if (triesLeft == 0)
                    return false;

                return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Starts a register download with the two-byte APP_LOOKUP request {1, 0} and then drains
        /// every frame that follows. The first reply only has to be non-empty: it is neither
        /// examined nor passed to the callback. After progress 25, each later frame's lookup
        /// payload goes to process_packet_cb. The lock is held for the whole download, and nothing
        /// is retried.
        /// </summary>
        public bool DownloadRegisters(ComInterface com_interface, SetProgressCB progress_cb, ProcessRegPacketCB process_packet_cb, string ID)
        {
            try
            {
                byte[] cmds;

                // initial frame

                cmds = new byte[2];
                cmds[0] = 1;
                cmds[1] = 0;

                byte[] received_buffer = null;

                lock (com_interface)
                {
                    com_interface.Clear();
                    byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, cmds);
                    com_interface.Send(packet);

                    received_buffer = linkBasic.UnscapePacket(
                        com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);

                    if (received_buffer == null || received_buffer.Length == 0)
                        return false;

                    progress_cb(25);

                    // Only a read that returns null or empty ends this loop, and that end counts
                    // as success, so the download runs for as long as frames keep arriving within
                    // the timeout.
                    do
                    {
                        received_buffer = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);

                        if (received_buffer != null && received_buffer.Length > 0)
                        {
                            byte[] lookUp = linkBasic.GetLookupPayload(received_buffer);

                            process_packet_cb(lookUp, ID);
                        }
                    } while (received_buffer != null && received_buffer.Length > 0);

                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Downloads count register records by handshake. A SYNC_READ frame carries count, and each
        /// record frame, once processed, is answered with a payload-less SYNC_PACKET frame.
        /// Timeouts and frames with other opcodes get the same answer but use up a retry; a data
        /// frame refills the retries, and a SYNC_FINISH frame ends with true. Updates to
        /// object_suspend are suspended for the transfer, and ControlUpdate.Resume is called on
        /// every exit, including an exception.
        /// </summary>
        public bool SyncDownloadRegisters(ComInterface com_interface, int count, SetProgressCB progress_cb, ProcessRegPacketCB process_packet_cb, string ID, Control object_suspend)
        {
            try
            {
                byte[] received_buffer = null;

                lock (com_interface)
                {
                    com_interface.Clear();

                    // BitConverter gives the four bytes of count in the machine's byte order,
                    // which is little-endian on common platforms.
                    byte[] bts = BitConverter.GetBytes(count);

                    byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_SYNC_READ, bts);
                    com_interface.Send(packet);

                    // The loop test triesLeft-- > 0 runs after each round. From the start, three
                    // rounds without a data frame end the loop (the checks see 2, 1, 0). After a
                    // data frame resets the counter to 2, the check that follows it uses one, so
                    // only two more misses are allowed.
                    int triesLeft = 2;
                    int counter = 0;

                    ControlUpdate.Suspend(object_suspend);

                    do
                    {
                        received_buffer = linkBasic.UnscapePacket(
                        com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);

                        if (received_buffer != null && received_buffer.Length > 0)
                        {
                            if(CheckSyncPacket(received_buffer) == SYNC_READ_PACKET.READ_PACKET)
                            {
                                byte[] lookUp = linkBasic.GetLookupPayload(received_buffer);

                                process_packet_cb(lookUp, ID);
                                counter++;

                                // Convert.ToInt32 rounds halves to even: with count 8, the third
                                // record gives 0.375, then 37.5, then 38. The cap holds progress
                                // at 100 if more records arrive than count announced.
                                float perc = (Convert.ToSingle(counter)/count);

                                int progress = Convert.ToInt32(100f * perc);

                                if (progress > 100)
                                    progress = 100;

                                progress_cb(progress);

                                packet = linkBasic.MakePacket(LinkOpcode.OPCODE_SYNC_PACKET, null);
                                com_interface.Send(packet);

                                triesLeft = 2;
                            }
                            else if (CheckSyncPacket(received_buffer) == SYNC_READ_PACKET.READ_FINISH)
                            {
                                ControlUpdate.Resume(object_suspend);
                                return true;
                            }
                            else
                            {
                                // A frame with any other opcode is not processed but is still
                                // answered with SYNC_PACKET, and it uses up a retry just as a
                                // timeout does.
                                packet = linkBasic.MakePacket(LinkOpcode.OPCODE_SYNC_PACKET, null);
                                com_interface.Send(packet);
                            }
                        }
                        else
                        {
                            packet = linkBasic.MakePacket(LinkOpcode.OPCODE_SYNC_PACKET, null);
                            com_interface.Send(packet);
                        }
                    } while (triesLeft-- > 0);

                    ControlUpdate.Resume(object_suspend);
                    return false;
                }
            }
            catch
            {
            }
            ControlUpdate.Resume(object_suspend);
            return false;
        }

        /// <summary>
        /// Reads /mnt/err.txt from the device in chunks using READ_FILE frames. The first request
        /// carries the file name and each later one the bytes "nl". A reply without the READ_FILE
        /// opcode returns false, and an empty lookup payload marks the end and returns true.
        /// Non-empty payloads go to process_packet_cb in arrival order. Retries follow the same
        /// counting as SyncDownloadRegisters, and progress is reported once, at 25.
        /// </summary>
        public bool SyncDownloadLogError(ComInterface com_interface, SetProgressCB progress_cb, ProcessRegPacketCB process_packet_cb, string ID)
        {
            try
            {
                byte[] record_packet = null;

                lock (com_interface)
                {
                    com_interface.Clear();

                    byte[] fileName = Encoding.GetEncoding("Windows-1252").GetBytes("/mnt/err.txt");
                    byte[] next = Encoding.GetEncoding("Windows-1252").GetBytes("nl");

                    byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_READ_FILE, fileName);
                    com_interface.Send(packet);

                    progress_cb(25);

                    int triesLeft = 2;

                    do
                    {
                        record_packet = linkBasic.UnscapePacket(
                        com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);

                        if (record_packet != null && record_packet.Length > 0)
                        {
                            // Byte index 4 of the unescaped frame is compared with the opcode, the
                            // same position CheckSyncPacket reads; a frame shorter than five bytes
                            // throws here, and the catch turns that into false.
                            if (record_packet[4] != (byte)LinkOpcode.OPCODE_READ_FILE)
                            {
                                return false;
                            }
                            else
                            {
                                byte[] lines = linkBasic.GetLookupPayload(record_packet);

                                // No more lines

                                if (lines.Length == 0)
                                {
                                    return true;
                                }

                                process_packet_cb(lines, ID);

                                packet = linkBasic.MakePacket(LinkOpcode.OPCODE_READ_FILE, next);
                                com_interface.Send(packet);

                                triesLeft = 2;
                            }
                        }
                        else
                        {
                            // After a timeout the "nl" request is sent again, even when the
                            // missing reply belonged to the first, file-name request.
                            packet = linkBasic.MakePacket(LinkOpcode.OPCODE_READ_FILE, next);
                            com_interface.Send(packet);
                        }
                    } while (triesLeft-- > 0);

                    return false;
                }
            }
            catch
            {
            }

            return false;
        }



        /// <summary>
        /// Classifies an unescaped frame by comparing byte index 4 with the SYNC_PACKET and
        /// SYNC_FINISH opcodes. A null array or one shorter than five bytes throws inside the try
        /// and yields NONE, as does any other opcode.
        /// </summary>
        public SYNC_READ_PACKET CheckSyncPacket(byte[] data_received)
        {
            try 
            {
                if (data_received[4] == (byte)LinkOpcode.OPCODE_SYNC_PACKET)
                    return SYNC_READ_PACKET.READ_PACKET;

                if (data_received[4] == (byte)LinkOpcode.OPCODE_SYNC_FINISH)
                    return SYNC_READ_PACKET.READ_FINISH;

            }
            catch
            {

            }

            return SYNC_READ_PACKET.NONE;
        }

        /// <summary>
        /// Sends the erase-custom-register command in a single attempt with a 5000 ms base timeout;
        /// true only means that a non-empty payload came back.
        /// </summary>
        public bool EraseRegisters(ComInterface com_interface)
        {
            try
            {
                byte[] cmds = ParamLookupCmds.EraseCustomRegister();

                byte[] cmd_orig = new byte[cmds.Length];
                Array.Copy(cmds, 0, cmd_orig, 0, cmds.Length);

                byte[] received_buffer = null;

                int triesLeft = 1;

                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, cmd_orig);
                        com_interface.Send(packet);
                        received_buffer = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);
                    }
                    received_buffer = linkBasic.GetPayloadData(received_buffer);
                } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                if (triesLeft > 0)
                    return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Sends serial_number as Windows-1252 bytes plus a zero terminator in a SET_SERIAL frame,
        /// so "AB12" becomes five bytes ending in 0. Each of up to four attempts waits with a 60000
        /// ms base timeout. Success only needs a non-empty unescaped reply: unlike the lookup
        /// commands, no payload is extracted or checked.
        /// </summary>
        public bool WriteSerialNumber(ComInterface com_interface, string serial_number)
        {
            try
            {
                byte[] cmds = Encoding.GetEncoding("Windows-1252").GetBytes(serial_number);

                byte[] cmd_orig = new byte[cmds.Length + 1];
                Array.Copy(cmds, 0, cmd_orig, 0, cmds.Length);

                // Add a 0 at the end as NULL character

                cmd_orig[cmds.Length] = 0;

                byte[] received_buffer = null;

                int triesLeft = 4;

                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_SET_SERIAL, cmd_orig);
                        com_interface.Send(packet);
                        received_buffer = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(60000), true), ProtocolConstants.ASCII_DLE);
                    }
                } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                if (triesLeft > 0)
                    return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Works like WriteSerialNumber but sends fab_date in a SET_FABDATE frame: zero-terminated
        /// Windows-1252 bytes, four attempts, a 60000 ms base timeout, and any non-empty reply
        /// counts.
        /// </summary>
        public bool WriteFabDate(ComInterface com_interface, string fab_date)
        {
            try
            {
                byte[] cmds = Encoding.GetEncoding("Windows-1252").GetBytes(fab_date);

                byte[] cmd_orig = new byte[cmds.Length + 1];
                Array.Copy(cmds, 0, cmd_orig, 0, cmds.Length);

                // Add a 0 at the end as NULL character

                cmd_orig[cmds.Length] = 0;

                byte[] received_buffer = null;

                int triesLeft = 4;

                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_SET_FABDATE, cmd_orig);
                        com_interface.Send(packet);
                        received_buffer = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(60000), true), ProtocolConstants.ASCII_DLE);
                    }
                } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                if (triesLeft > 0)
                    return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Reads status lookups. ReadAll splits DeviceStatusLookUp into commands sized by
        /// GetPacketMaxSize, and each goes out once as an APP_LOOKUP frame with a 3000 ms base
        /// timeout, its payload going to ParseReadResponse with the same array. A null frame
        /// returns false at once, and an empty payload fails the single attempt; either way later
        /// commands are not sent, though earlier replies have already been parsed.
        /// </summary>
        public bool Read(ComInterface com_interface, DeviceLookupSet[] DeviceStatusLookUp)
        {
            try
            {
                List<byte[]> lookupCmds = ParamLookupCmds.ReadAll(DeviceStatusLookUp, com_interface.GetPacketMaxSize());

                foreach (byte[] cmd in lookupCmds)
                {
                    byte[] cmd_orig = new byte[cmd.Length];
                    Array.Copy(cmd, 0, cmd_orig, 0, cmd.Length);

                    byte[] received_buffer = null;
                    byte[] received_buffer_orig = null;

                    int triesLeft = 1;

                    do
                    {
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, cmd_orig);
                            com_interface.Send(packet);
                            received_buffer_orig = linkBasic.UnscapePacket(
                                com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(3000), true), ProtocolConstants.ASCII_DLE);
                        }

                        if (received_buffer_orig == null)
                            return false;

                        received_buffer = linkBasic.GetPayloadData(received_buffer_orig);
                    } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                    if (triesLeft == 0)
                        return false;

                    ParamLookupCmds.ParseReadResponse(received_buffer, DeviceStatusLookUp);
                }

                return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Requests the log with a payload-less READ_LOG frame, making up to four attempts at a
        /// 5000 ms base timeout, and returns what GetLogPayload extracts through config_bytes. On
        /// failure config_bytes keeps whatever the last attempt produced, so only the return value
        /// tells success.
        /// </summary>
        public bool ReadLog(ComInterface com_interface, out byte[] config_bytes)
        {
            config_bytes = null;
            try
            {
                byte[] config_received = null;

                int triesLeft = 4;

                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();
                        byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_READ_LOG, null);
                        com_interface.Send(packet);

                        config_received = linkBasic.UnscapePacket(
                            com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);
                    }

                    config_bytes = linkBasic.GetLogPayload(config_received);
                } while ((config_bytes == null || config_bytes.Length == 0) && --triesLeft > 0);

                if (triesLeft == 0)
                    return false;

                return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Deletes /mnt/err.txt with a DEL_FILE frame in a single attempt. Only a null read counts
        /// as failure: an empty unescaped reply leaves triesLeft at 1 and returns true, and the
        /// reply's content is never checked.
        /// </summary>
        public bool EraseLog(ComInterface com_interface)
        {
            try
            {
                byte[] received_packet = null;
                int triesLeft = 1;
                do
                {
                    lock (com_interface)
                    {
                        com_interface.Clear();

                        byte[] fileName = Encoding.GetEncoding("Windows-1252").GetBytes("/mnt/err.txt");

                        byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_DEL_FILE, fileName);
                        com_interface.Send(packet);

                        received_packet = linkBasic.UnscapePacket(
                        com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(5000), true), ProtocolConstants.ASCII_DLE);
                    }
                } while (received_packet == null && --triesLeft > 0);

                if (triesLeft > 0)
                    return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Sends a SYNC_NORMALCFG sync frame, makes one read with a 1000 ms base timeout, and lets
        /// CheckSync judge the reply. With no try/catch here, exceptions from the interface or
        /// LinkBasic reach the caller, and whatever UnscapePacket returns after a timeout goes
        /// straight to CheckSync.
        /// </summary>
        public bool TrySync(ComInterface set_interface)
        {
            byte[] received_packet;

            lock (set_interface)
            {
                set_interface.Clear();
                byte[] outcmds = linkBasic.Sync(LINK_TYPE.SYNC_NORMALCFG);
                set_interface.Send(outcmds);

                received_packet = linkBasic.UnscapePacket(set_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }),
                    set_interface.InterfaceTimeout(1000), true), ProtocolConstants.ASCII_DLE);
            }

            if (linkBasic.CheckSync(received_packet))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Follows the same flow as Read for calibration lookups, but with CALIB_LOOKUP frames, a
        /// 500 ms base timeout per command, and replies parsed into DeviceCalibLookUp.
        /// </summary>
        public bool ReadCalib(ComInterface com_interface, DeviceLookupSet[] DeviceCalibLookUp)
        {
            try
            {
                List<byte[]> lookupCmds = ParamLookupCmds.ReadAll(DeviceCalibLookUp, com_interface.GetPacketMaxSize());

                foreach (byte[] cmd in lookupCmds)
                {
                    byte[] cmd_orig = new byte[cmd.Length];
                    Array.Copy(cmd, 0, cmd_orig, 0, cmd.Length);

                    byte[] received_buffer = null;
                    byte[] received_buffer_orig = null;

                    int triesLeft = 1;

                    do
                    {
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            byte[] packet = linkBasic.MakePacket(LinkOpcode.OPCODE_CALIB_LOOKUP, cmd_orig);
                            com_interface.Send(packet);
                            received_buffer_orig = linkBasic.UnscapePacket(
                                com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(500), true), ProtocolConstants.ASCII_DLE);
                        }

                        if (received_buffer_orig == null)
                            return false;

                        received_buffer = linkBasic.GetPayloadData(received_buffer_orig);
                    } while ((received_buffer == null || received_buffer.Length == 0) && --triesLeft > 0);

                    if (triesLeft == 0)
                        return false;

                    ParamLookupCmds.ParseReadResponse(received_buffer, DeviceCalibLookUp);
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
