/*
 * Table-driven reflected CRC-16 with polynomial 0xA001. Seeded with 0xFFFF, as LinkBasic does, it
 * gives the same value as CRC-16/MODBUS. The constructor fills the 256-entry table once, and every
 * checksum reuses it.
 */
using System;

namespace EvteRel.Utils
{
    public class Crc16
    {
        const ushort polynomial = 0xA001;
        ushort[] table = new ushort[256];



        public Crc16()
        {
            ushort value;
            ushort temp;
            for (ushort i = 0; i < table.Length; ++i)
            {
                value = 0;
                temp = i;
                for (byte j = 0; j < 8; ++j)
                {
                    if (((value ^ temp) & 0x0001) != 0)
                    {
                        value = (ushort)((value >> 1) ^ polynomial);
                    }
                    else
                    {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                table[i] = value;
            }
        }

        /// <summary>
        /// Processes bytes low bit first: each byte is XORed into the low byte of the CRC to pick a
        /// table entry. A span outside the array ends in the catch and returns 0.
        /// </summary>
        public ushort ComputeChecksum(byte[] bytes, int i_index, int length, ushort i_value)
        {
            try
            {
                ushort crc = i_value;
                for (int i = i_index; i < i_index + length; ++i)
                {
                    byte index = (byte)(crc ^ bytes[i]);
                    crc = (ushort)((crc >> 8) ^ table[index]);
                }
                return crc;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns two bytes in BitConverter order, low byte first on little-endian machines, which
        /// is the order MakePacket writes after the data.
        /// </summary>
        public byte[] ComputeChecksumBytes(byte[] bytes, int i_index, int length, ushort i_value)
        {
            ushort crc = ComputeChecksum(bytes, i_index, length, i_value);
            return BitConverter.GetBytes(crc);
        }
    }
}
