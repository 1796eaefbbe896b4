/*
 * Static helpers that turn bytes and text into hex strings and numbers, and back. GetBytes and
 * GetString use Windows-1252, so each byte maps to exactly one char. The link and serial code rely
 * on this to index frames as strings.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace EvteRel.Utils
{
    public static class Converter
    {
        /// <summary>
        /// Reads two hex digits every three characters, the "XX " layout that TextToHex and
        /// BytesToHex produce, so "41 42" gives "AB". At the first pair that fails to parse, it
        /// returns what was decoded so far.
        /// </summary>
        public static string HexToText(string hex_text)
        {
            string text = string.Empty;

            for (int i = 0; i < hex_text.Length; i += 3)
            {
                try
                {
                    string hexchar = hex_text.Substring(i, 2);
                    text += (Convert.ToChar(Convert.ToUInt32(hexchar, 16))).ToString();
                }
                catch
                {
                    return text;
                }
            }

            return text;
        }

        /// <summary>
        /// "AB" gives "41 42 " with a trailing space.
        /// </summary>
        public static string TextToHex(string text)
        {
            string hex = string.Empty;

            try
            {
                foreach (char c in text)
                {
                    hex += ((int)c).ToString("X2") + " ";
                }
            }
            catch 
            {
            }
            return hex;
        }

        public static string BytesToHex(byte[] bytes)
        {
            string hex = string.Empty;
            try
            {
                foreach (byte b in bytes)
                {
                    hex += b.ToString("X2") + " ";
                }
            }
            catch
            {
            }
            return hex;
        }

        /// <summary>
        /// Little-endian: bytes 01 02 give "513"; a null array gives "0".
        /// </summary>
        public static string BytesToNumber(byte[] bytes)
        {
            long length = 0;
            try
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    length += (long)bytes[i] << (8 * i);
                }
            }
            catch
            {
            }
            return length.ToString();
        }

        /// <summary>
        /// Interprets the first four bytes in BitConverter order; a null or too-short array formats
        /// 0. Output uses the invariant culture.
        /// </summary>
        public static string BytesToFloat(byte[] bytes, string format)
        {
            float value = 0;
            try
            {
                value = BitConverter.ToSingle(bytes, 0);
            }
            catch
            {

            }
            return value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static byte[] GetBytes(string str)
        {
            //Esse encode pega os bytes de maior valor com o valor sem sinal do byte, para que depois possa ser convertido corretamente em string
            return Encoding.GetEncoding("Windows-1252").GetBytes(str);
        }

        public static string GetString(byte[] bytes)
        {
            return Encoding.GetEncoding("Windows-1252").GetString(bytes);
        }

        /// <summary>
        /// Cuts the array into count-sized chunks, and the last chunk is always count long with
        /// zero padding. Example: 10 bytes with count 4 give chunks of 4 and 4 bytes, then 2 data
        /// bytes plus 2 zeros. An empty array gives an empty list.
        /// </summary>
        public static List<byte[]> ByteArraySplit(byte[] byte_array, int count)
        {
            List<byte[]> list = new List<byte[]>();

            try
            {
                int i;


                for (i = 0; i < byte_array.Length - count;)
                {
                    byte[] aux = new byte[count];
                    Array.Copy(byte_array, i, aux, 0, count);
                    list.Add(aux);
                    i += count;
                }


                if ((i) < byte_array.Length)
                {
                    byte[] aux = new byte[count];
                    Array.Copy(byte_array, i, aux, 0, byte_array.Length - i);
                    list.Add(aux);
                }

            }
            catch
            {
            }
            return list;
        }
    }
}
