/*
 * Builds and checks the frames of a DLE-framed link protocol. Every outgoing frame comes from
 * MakePacket: a 16-bit packet id, an opcode byte, a 16-bit length, the payload and a CRC-16 over
 * those. Every DLE byte is then followed by 0x00, and the whole is wrapped in DLE 0x02 and DLE
 * ETX. Received frames are first collapsed by UnscapePacket, after which fixed offsets hold: id at
 * 2-3, opcode at 4, length at 5-6, payload from 7, and CRC plus DLE ETX in the last four bytes.
 * The packet id is the only state and advances with each frame built.
 */
using System;
using System.Text;
using System.Windows.Forms;
using EvteRel.Utils;

namespace EvteRel.Comm.Link
{
    class LinkBasic
    {
        Crc16 crc_manager;
        /// <summary>
        /// Starts at 1 and is incremented after each successful MakePacket; only the first two
        /// bytes BitConverter produces are sent, so on the wire the id repeats every 65536 frames.
        /// </summary>
        int pid;
        public LinkBasic()
        {
            pid = 1;
            crc_manager = new Crc16();
        }

        /// <summary>
        /// Request frame whose one-byte payload holds the link type; the reply is checked by
        /// CheckSync.
        /// </summary>
        public byte[] Sync(LINK_TYPE type)
        {
            byte[] data = new byte[1];

            data[0] = (byte)type;

            return MakePacket(LinkOpcode.OPCODE_SYNC, data);
        }

        public byte[] Reset()
        {
            return MakePacket(LinkOpcode.OPCODE_RESET, null);
        }

        public byte[] ResetBluetooth()
        {
            return MakePacket(LinkOpcode.OPCODE_LINK_RESET, null);
        }

        /// <summary>
        /// Matches a 12-byte sync reply: DLE 0x02, the sync opcode at offset 4, a length field of
        /// 01 00, then one payload byte, the CRC, and DLE ETX at offsets 10 and 11. The payload and
        /// CRC values are not compared.
        /// </summary>
        public bool CheckSync(byte[] data)
        {
            try
            {
                if (data != null && data.Length >= 11)
                    if (data[0] == ProtocolConstants.ASCII_DLE &&
                        data[1] == 0x02 &&
                        data[4] == (byte)LinkOpcode.OPCODE_SYNC && data[5] == 0x01 && data[6] == 0x00 &&
                        data[10] == ProtocolConstants.ASCII_DLE &&
                        data[11] == ProtocolConstants.ASCII_ETX)
                        return true;
            }
            catch
            {

            }

            return false;
        }

        public byte[] GetDeviceID()
        {
            return MakePacket(LinkOpcode.OPCODE_DEVICE_INFO, null);
        }

        public byte[] GetAppID()
        {
            return MakePacket(LinkOpcode.OPCODE_APP_INFO, null);
        }


        /// <summary>
        /// Parses the device-info reply by fixed string offsets after the 7-byte header.
        /// Manufacturer, product and serial take 16 chars each, hardware version 8, bootloader
        /// version 9 and manufacturing date 10, followed by two 16-char signatures. The fields
        /// total 107 chars, ending at index 114, and NUL padding is removed from each.
        /// </summary>
        public bool CheckDeviceID(byte[] data, out Data.DeviceID get_id)
        {
            get_id = null;

            try
            {
                if (data != null && data.Length >= 11)
                    if (data[0] == ProtocolConstants.ASCII_DLE &&
                        data[1] == 0x02 &&
                        data[4] == (byte)LinkOpcode.OPCODE_DEVICE_INFO)
                    {
                        // Windows-1252 turns each byte into one char, so string indexes equal byte
                        // offsets in the frame.
                        string log = Converter.GetString(data);

                        // get_id is set before the fields are read, so a frame too short for a
                        // later Substring ends in the catch with false while get_id is already
                        // partly filled.
                        get_id = new Data.DeviceID();
                        int i = 7;

                        get_id.manufacturer = log.Substring(7, 16).Replace("\0", string.Empty);
                        i += 16;
                        get_id.product = log.Substring(i, 16).Replace("\0", string.Empty);
                        i += 16;
                        get_id.serial_number = log.Substring(i, 16).Replace("\0", string.Empty);
                        i += 16;
                        get_id.hardware_version = log.Substring(i, 8).Replace("\0", string.Empty);
                        i += 8;
                        get_id.bootloader_version = log.Substring(i, 9).Replace("\0", string.Empty);
                        i += 9;
                        get_id.fab_date = log.Substring(i, 10).Replace("\0", string.Empty);
                        i += 10;
                        get_id.fw_signature = log.Substring(i, 16).Replace("\0", string.Empty);
                        i += 16;
                        get_id.app_signature = log.Substring(i, 16).Replace("\0", string.Empty);

                        return true;
                    }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Builds a newline-separated summary of five fields with Portuguese labels; a null get_id
        /// ends in the catch and yields an empty string.
        /// </summary>
        public string PrintDeviceID(Data.DeviceID get_id)
        {
            string text = string.Empty;

            try
            {
                text = "Fabricante: " + get_id.manufacturer + "\n";
                text += "Produto: " + get_id.product + "\n";
                text += "Serial: " + get_id.serial_number + "\n";
                text += "Hardware: " + get_id.hardware_version + "\n";
                text += "Data de fabricação: " + get_id.fab_date + "\n";
            }
            catch
            {

            }

            return text;
        }

        /// <summary>
        /// Reads a 9-char firmware version starting right after the header at offset 7; a frame too
        /// short for it returns false with get_id already created.
        /// </summary>
        public bool CheckAppID(byte[] data, out Data.AppID get_id)
        {
            get_id = null;

            try
            {
                if (data != null && data.Length >= 11)
                    if (data[0] == ProtocolConstants.ASCII_DLE &&
                        data[1] == 0x02 &&
                        data[4] == (byte)LinkOpcode.OPCODE_APP_INFO)
                    {
                        string log = Converter.GetString(data);

                        get_id = new Data.AppID();
                        get_id.FirmwareVersion = log.Substring(7, 9).Replace("\0", string.Empty);

                        return true;
                    }
            }
            catch
            {

            }

            return false;
        }

        public string PrintAppID(Data.AppID get_id)
        {
            string text = string.Empty;

            try
            {
                text = "Firmware: " + get_id.FirmwareVersion + "\n";
            }
            catch
            {

            }

            return text;
        }

        /// <summary>
        /// The payload is 8 bytes: the CRC-16 of the whole file with seed 0xFFFF in bytes 0-1,
        /// bytes 2-3 left zero, and the file length as a 4-byte int in bytes 4-7. A null file
        /// returns null.
        /// </summary>
        public byte[] FWUPRequest(byte[] file)
        {
            try
            {
                byte[] data = new byte[8];
                byte[] crc_data = BitConverter.GetBytes(crc_manager.ComputeChecksum(file, 0, file.Length, 0xffff));

                Array.Copy(crc_data, 0, data, 0, 2);
                Array.Copy(BitConverter.GetBytes(file.Length), 0, data, 4, 4);

                return MakePacket(LinkOpcode.OPCODE_FW_UPDATE_REQUEST, data);
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Accepts only a reply with a zero length field and DLE ETX at offsets 9 and 10, that is,
        /// an 11-byte frame with no payload.
        /// </summary>
        public bool CheckFWUPRequest(byte[] data)
        {
            try
            {
                if (data != null && data.Length >= 11)
                    if (data[0] == ProtocolConstants.ASCII_DLE &&
                        data[1] == 0x02 &&
                        data[4] == (byte)LinkOpcode.OPCODE_FW_UPDATE_REQUEST && data[5] == 0x00 && data[6] == 0x00 &&
                        data[9] == ProtocolConstants.ASCII_DLE &&
                        data[10] == ProtocolConstants.ASCII_ETX)
                        return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Builds the update frame for the chunk starting at pos: a 4-byte packet number, then up
        /// to size file bytes, cut at the file end and shortened by LengthCheck. length_sending
        /// reports how many file bytes went in, so the caller can advance pos by it. Once pos
        /// reaches the file length it returns false with packet null; exceptions are shown in a
        /// message box.
        /// </summary>
        public bool FWUPPacket(byte[] file, int packet_number, int pos, int size, out byte[] packet, out int length_sending)
        {
            packet = null;
            length_sending = 0;
            try
            {
                if (pos < file.Length)
                {
                    // Example: a 1000-byte file with pos 900 and size 200 gives a length of 100
                    // before the DLE adjustment.
                    int length = size;
                    if ((pos + length) > file.Length)
                        length = file.Length - pos;

                    length = LengthCheck(file, pos, length);

                    length_sending = length;

                    byte[] data = new byte[length + 4];

                    Array.Copy(BitConverter.GetBytes(packet_number), 0, data, 0, 4);
                    Array.Copy(file, pos, data, 4, length);

                    packet = MakePacket(LinkOpcode.OPCODE_FW_UPDATE_PACKET, data);

                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Walks forward from pos and subtracts one for each DLE it meets, so the scanned window
        /// shrinks as it goes. Example: bytes 10 AA BB CC with length 4 meet the DLE first, so only
        /// 3 bytes are scanned and 3 is returned; after escaping, those 3 bytes occupy 4.
        /// </summary>
        public int LengthCheck(byte[] data, int pos, int length)
        {
            int real_length = length;
            for (int i = pos; i < pos + real_length; i++)
            {
                if (data[i] == ProtocolConstants.ASCII_DLE)
                    real_length--;
            }

            return real_length;
        }

        /// <summary>
        /// Returns true when the first payload byte, at offset 7, is 0x01. Otherwise it fills
        /// resp_pkt_num and current_size from the little-endian ints at offsets 8-11 and 12-15 and
        /// returns false; for example, bytes 05 01 00 00 give 261. A frame failing the header test
        /// also gives false, with the outputs left at -1 and 0.
        /// </summary>
        public bool FWUPPacketCheck(byte[] data, out int resp_pkt_num, out int current_size)
        {
            resp_pkt_num = -1;
            current_size = 0;

            try
            {
                if (data != null && data.Length >= 11)
                    if (data[0] == ProtocolConstants.ASCII_DLE &&
                        data[1] == 0x02 &&
                        data[4] == (byte)LinkOpcode.OPCODE_FW_UPDATE_PACKET)
                    {
                        if (data[7] == 0x01)
                            return true;

                        resp_pkt_num = data[8] + data[9] * 256 + data[10] * 65536 + data[11] * 16777216;
                        current_size = data[12] + data[13] * 256 + data[14] * 65536 + data[15] * 16777216;

                        return false;
                    }
            }
            catch
            {

            }

            return false;
        }

        public byte[] FWUPConfirm()
        {
            try
            {
                return MakePacket(LinkOpcode.OPCODE_FW_UPDATE_CONFIRM, null);
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Returns true only when the confirm reply carries a zero length field at offsets 5-6.
        /// </summary>
        public bool FWUPConfirmCheck(byte[] data)
        {
            try
            {
                if (data != null && data.Length >= 11)
                    if (data[0] == ProtocolConstants.ASCII_DLE &&
                        data[1] == 0x02 &&
                        data[4] == (byte)LinkOpcode.OPCODE_FW_UPDATE_CONFIRM)
                    {
                        if (data[5] == 0x00 && data[6] == 0x00)
                            return true;

                        return false;
                    }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Strips the 7-byte header (DLE, 0x02, id, opcode, length) and the 4-byte trailer (CRC,
        /// DLE ETX) from an unescaped frame. A null input or one under 11 bytes ends in the catch
        /// and gives null. An 11-byte frame gives an empty array, which the App classes treat as no
        /// reply.
        /// </summary>
        public byte[] GetPayloadData(byte[] packet)
        {
            try
            {
                byte[] data = new byte[packet.Length - 4 - 7];

                Array.Copy(packet, 7, data, 0, packet.Length - 4 - 7);

                return data;
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Same 7-byte header and 4-byte trailer cut as GetPayloadData.
        /// </summary>
        public byte[] GetLookupPayload(byte[] packet)
        {
            try
            {
                byte[] data = new byte[packet.Length - 11];

                Array.Copy(packet, 7, data, 0, packet.Length - 11);

                return data;
            }
            catch
            {

            }

            return null;
        }

        public byte[] GetLogPayload(byte[] packet)
        {
            try
            {
                byte[] data = new byte[packet.Length - 11];

                Array.Copy(packet, 7, data, 0, packet.Length - 11);

                return data;
            }
            catch
            {

            }

            return null;
        }


        /// <summary>
        /// The layout before escaping is id (2), opcode (1), length (2), payload, CRC (2); a null
        /// payload sends a zero length. Example: a 3-byte payload with no DLE anywhere gives 10
        /// inner bytes and a 14-byte frame. The CRC covers id through payload and is escaped along
        /// with them. The outer DLE 0x02 and DLE ETX are added afterwards, unescaped, so they
        /// remain the only DLEs not followed by 0x00.
        /// </summary>
        public byte[] MakePacket(LinkOpcode op, byte[] data)
        {
            try
            {
                byte[] pid_bytes = BitConverter.GetBytes(pid);

                int length = 0;
                if (data != null)
                    length = data.Length;

                byte[] length_bytes = BitConverter.GetBytes(length);
                byte[] packet = new byte[length + 7];

                Array.Copy(pid_bytes, 0, packet, 0, 2);
                packet[2] = (byte)op;
                // Only the first two bytes of the int length are kept, so the length field holds
                // 16 bits.
                Array.Copy(length_bytes, 0, packet, 3, 2);

                if (data != null)
                {
                    Array.Copy(data, 0, packet, 5, data.Length);
                }

                byte[] crc_data = crc_manager.ComputeChecksumBytes(packet, 0, 5 + length, 0xffff);
                Array.Copy(crc_data, 0, packet, 5 + length, 2);

                packet = ScapePacket(packet, ProtocolConstants.ASCII_DLE, 0x00);

                byte[] complete_packet = new byte[4 + packet.Length];
                Array.Copy(new byte[] { ProtocolConstants.ASCII_DLE, 0x02 }, complete_packet, 2);
                Array.Copy(packet, 0, complete_packet, 2, packet.Length);
                Array.Copy(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }, 0, complete_packet, 2 + packet.Length, 2);


                // The id advances only after a frame is fully built; an exception leaves it
                // unchanged and returns null.
                pid += 1;

                return complete_packet;
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Inserts use_byte after every occurrence of scape_byte. Example: 10 02 with scape 0x10
        /// and use 0x00 becomes 10 00 02. A null input returns null.
        /// </summary>
        public byte[] ScapePacket(byte[] data, byte scape_byte, byte use_byte)
        {
            int scape_number = 0;
            byte[] scaped_data = null;
            try
            {

                foreach (byte b in data)
                {
                    if (b == scape_byte)
                        scape_number += 1;
                }

                scaped_data = new byte[data.Length + scape_number];

                int i = 0;

                foreach (byte b in data)
                {
                    scaped_data[i] = b;

                    if (b == scape_byte)
                    {
                        i += 1;
                        scaped_data[i] = use_byte;
                    }
                    i += 1;
                }
            }
            catch
            {

            }

            return scaped_data;
        }

        /// <summary>
        /// Reverses ScapePacket on a received frame. The first two and last two bytes are copied
        /// unchanged; between them each scape_byte is kept and the byte after it is skipped.
        /// Example: 10 02 AA 10 00 BB 10 03 becomes 10 02 AA 10 BB 10 03. Null or empty input gives
        /// null.
        /// </summary>
        public byte[] UnscapePacket(byte[] data, byte scape_byte)
        {
            try
            {
                if (data != null && data.Length != 0)
                {
                    byte[] buffer = new byte[data.Length];
                    int i;
                    for (i = 0; i < 2; i++)
                    {
                        buffer[i] = data[i];
                    }
                    int j = 2;
                    for (; i < data.Length - 2; i++)
                    {
                        buffer[j] = data[i];
                        j++;
                        if (data[i] == scape_byte)
                            i++;
                    }
                    buffer[j++] = data[i++];
                    buffer[j++] = data[i++];



                    byte[] output = new byte[j];

                    Array.Copy(buffer, output, j);
                    return output;

                }
            }
            catch
            {
            }
            return null;
        }
    }
}
