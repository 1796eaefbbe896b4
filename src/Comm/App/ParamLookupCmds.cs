/*
 * Builds newline-terminated text commands for a device parameter protocol and parses the device's
 * text replies. Every command is encoded as Windows-1252, which has one byte per character, so a
 * string's length equals its byte count. The read and write builders turn each lookup entry into a
 * "get" or "set" line, optionally with a sensor card number, and pack the lines into chunks of at
 * most size characters. The parsers split a reply into lines, match each line to an entry by its
 * keyword, and pass the value to that entry's SetHandler. An exception makes a builder return
 * null, while a parser swallows it and keeps any values it has already applied.
 */
using EvteRel.DeviceLookup;
using EvteRel.Sensors;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EvteRel.Comm.App
{
    public static class ParamLookupCmds
    {
        // Removes characters that would end the quoted value or start a new command line
        private static string SanitizeValue(string value)
        {
            // A null value is returned unchanged, and string concatenation then treats it as
            // empty, so the command ends up with an empty pair of quotes.
            if (value == null)
                return null;

            // Example: the value ab"c followed by a newline becomes abc, so the value can neither
            // close its quotes early nor start a second command line.
            return value.Replace("\"", "").Replace("\r", "").Replace("\n", "");
        }

        // Function
        public static List<byte[]> ReadAll(DeviceLookupSet[] lookup_table, int size)
        {
            // Stays null only when an exception is thrown, so callers can tell a failure apart
            // from an empty list.
            List<byte[]> cmds;

            try
            {
                cmds = new List<byte[]>();
                var content = String.Empty;

                foreach (DeviceLookupSet item in lookup_table)
                {
                    string line = "get " + item.keyword + "\n";

                    // Example with size 20: "get alpha\n" (10 chars) is appended; "get beta\n" (9)
                    // makes 19 and is appended; "get gamma\n" would make 29, so the 19-char chunk
                    // is flushed and a new one starts. The Length > 0 check sends a single line
                    // longer than size as its own chunk instead of emitting an empty one.
                    if (content.Length > 0 && content.Length + line.Length > size)
                    {
                        cmds.Add(Encoding.GetEncoding("Windows-1252").GetBytes(content));
                        content = String.Empty;
                    }
                    content += line;
                }

                // Flushes the last partial chunk; an empty table gives an empty list rather than
                // null.
                if (content.Length > 0)
                    cmds.Add(Encoding.GetEncoding("Windows-1252").GetBytes(content));


            }
            catch
            {
                // Also reached when the Windows-1252 encoding cannot be obtained on the running
                // platform.
                cmds = null;
            }

            return cmds;
        }

        // Function
        public static List<byte[]> WriteAll(DeviceLookupSetGet[] lookup_table, int size)
        {
            List<byte[]> cmds;

            try
            {
                cmds = new List<byte[]>();
                var content = String.Empty;

                foreach (DeviceLookupSetGet item in lookup_table)
                {
                    // Produces the line set keyword "value", with the value read from the entry's
                    // GetHandler and passed through SanitizeValue.
                    string line = "set " + item.keyword + " \"" + SanitizeValue(item.GetHandler()) + "\"\n";

                    if (content.Length > 0 && content.Length + line.Length > size)
                    {
                        cmds.Add(Encoding.GetEncoding("Windows-1252").GetBytes(content));
                        content = String.Empty;
                    }
                    content += line;
                }

                if (content.Length > 0)
                    cmds.Add(Encoding.GetEncoding("Windows-1252").GetBytes(content));

            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        public static List<byte[]> ReadAll(SensorCard sensorCard, DeviceLookupSet[] lookup_table, int size)
        {
            List<byte[]> cmds;

            try
            {
                cmds = new List<byte[]>();
                var content = String.Empty;

                foreach (DeviceLookupSet item in lookup_table)
                {
                    // Same chunking as the keyword-only overload, but each line has the form get
                    // <card> <keyword>, with the card number from Sensor.SensorCardToInt.
                    string line = "get " + Sensor.SensorCardToInt(sensorCard) + " " + item.keyword + "\n";

                    if (content.Length > 0 && content.Length + line.Length > size)
                    {
                        cmds.Add(Encoding.GetEncoding("Windows-1252").GetBytes(content));
                        content = String.Empty;
                    }
                    content += line;
                }

                if (content.Length > 0)
                    cmds.Add(Encoding.GetEncoding("Windows-1252").GetBytes(content));


            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        // Function
        public static List<byte[]> WriteAll(SensorCard sensorCard, DeviceLookupSetGet[] lookup_table, int size)
        {
            List<byte[]> cmds;

            try
            {
                cmds = new List<byte[]>();
                var content = String.Empty;

                foreach (DeviceLookupSetGet item in lookup_table)
                {
                    // Line form is set <card> <keyword> "<value>"; chunk sizes are counted in
                    // characters, including the quotes and the newline.
                    string line = "set " + Sensor.SensorCardToInt(sensorCard) + " " + item.keyword + " \"" + SanitizeValue(item.GetHandler()) + "\"\n";

                    if (content.Length > 0 && content.Length + line.Length > size)
                    {
                        cmds.Add(Encoding.GetEncoding("Windows-1252").GetBytes(content));
                        content = String.Empty;
                    }
                    content += line;
                }

                if (content.Length > 0)
                    cmds.Add(Encoding.GetEncoding("Windows-1252").GetBytes(content));
            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        // Function
        public static byte[] Strobe(SensorCard sensorCard, DeviceLookupSetGet lookup_table, int size)
        {
            byte[] cmds;

            try
            {
                string content = String.Empty;

                // Builds a single stb line for one entry, with the same card, keyword and
                // quoted-value layout as a card-specific set line.
                content += "stb " + Sensor.SensorCardToInt(sensorCard) + " " + lookup_table.keyword + " \"" + SanitizeValue(lookup_table.GetHandler()) + "\"\n";

                cmds = Encoding.GetEncoding("Windows-1252").GetBytes(content);
            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        // Function
        public static byte[] Save()
        {
            byte[] cmds;

            try
            {
                string content = String.Empty;

                // Without a card number, the save command is sent as a bare word.
                content += "save\n";

                cmds = Encoding.GetEncoding("Windows-1252").GetBytes(content);
            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        public static byte[] Save(SensorCard sensorCard)
        {
            byte[] cmds;

            try
            {
                string content = String.Empty;

                // Adds the card number so the save applies to that card.
                content += "save " + Sensor.SensorCardToInt(sensorCard) + "\n";

                cmds = Encoding.GetEncoding("Windows-1252").GetBytes(content);
            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }
        // Function
        public static Boolean CheckSaveReponse(String value)
        {
            try
            {
                // String.Compare with two strings is culture-sensitive; the reply must be exactly
                // saved plus a newline, so a missing newline, an extra carriage return or a null
                // value gives false.
                if (String.Compare("saved\n", value) == 0)
                    return true;
            }
            catch
            {
            }

            return false;
        }

        public static byte[] WriteDateTime(string datetime)
        {
            byte[] cmds = null;

            try
            {
                string content = String.Empty;

                // The date/time text is sent as given, without reformatting, apart from removing
                // quotes and line breaks.
                content += "set datetime \"" + SanitizeValue(datetime) + "\"\n";

                cmds = Encoding.GetEncoding("Windows-1252").GetBytes(content);
            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        public static byte[] ForceRegister()
        {
            byte[] cmds;

            try
            {
                // A fixed command that takes no arguments.
                string content = "force_acquisition\n";

                cmds = Encoding.GetEncoding("Windows-1252").GetBytes(content);
            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        public static byte[] Reboot()
        {
            byte[] cmds;

            try
            {
                // A fixed command with no arguments; the device's reply is not parsed here.
                string content = "reboot\n";

                cmds = Encoding.GetEncoding("Windows-1252").GetBytes(content);
            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        public static byte[] EraseCustomRegister()
        {
            byte[] cmds;

            try
            {
                // The erase is requested with the device's format register command.
                string content = "format register\n";

                cmds = Encoding.GetEncoding("Windows-1252").GetBytes(content);
            }
            catch
            {
                cmds = null;
            }

            return cmds;
        }

        // Function
        public static void ParseReadResponse(byte[] file, DeviceLookupSet[] lookup_table)
        {
            try
            {
                // Decodes with the same single-byte encoding the commands use.
                string file_str = Encoding.GetEncoding("Windows-1252").GetString(file);
                // Splits on the newline only, so a carriage return before it stays at the end of
                // the last word.
                string[] lines = Regex.Split(file_str, "\n");

                foreach (string line in lines)
                {
                    // Limiting the split to three parts keeps a value with spaces whole. Example:
                    // speed get: "12 rpm" gives speed, get:, "12 rpm", and the handler receives 12
                    // rpm.
                    string[] words = line.Split(new char[] { ' ' }, 3);
                    if (words.Length < 2) continue;
                    // Only lines whose second word is get: are applied; echoes and other lines are
                    // skipped.
                    if (words[1] == "get:")
                    {
                        // Keywords not found in the table are ignored, and entries without a
                        // SetHandler are left unchanged.
                        DeviceLookupSet element = DeviceLookupSet.FindElement(lookup_table, words[0]);

                        if (element != null)
                        {
                            if (element.SetHandler != null)
                                element.SetHandler(words[2].Replace("\"", ""));
                        }

                    }

                }
            }
            catch
            {

            }
        }

        // Function
        public static void ParseWriteResponse(byte[] file, DeviceLookupSet[] lookup_table)
        {
            
            try
            {
                string file_str = Encoding.GetEncoding("Windows-1252").GetString(file);
                string[] lines = Regex.Split(file_str, "\n");

                foreach (string line in lines)
                {
                    // Expected form is <keyword> set: <value>; the value is whatever follows the
                    // second space.
                    string[] words = line.Split(new char[] { ' ' }, 3);

                    if (words.Length < 2) continue;

                    if (words[1] == "set:")
                    {
                        // A reply of invalid means the device rejected the value, so the entry
                        // keeps its current value.
                        if(words[2] != "invalid") { 
                            DeviceLookupSet element = DeviceLookupSet.FindElement(lookup_table, words[0]);

                            if (element != null)
                            {
                                if (element.SetHandler != null)
                                    element.SetHandler(words[2].Replace("\"", ""));

                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        public static void ParseStrobeResponse(byte[] file, DeviceLookupSet lookupSetGet)
        {

            try
            {
                string file_str = Encoding.GetEncoding("Windows-1252").GetString(file);
                string[] lines = Regex.Split(file_str, "\n");

                foreach (string line in lines)
                {
                    // Unlike the read and write parsers, this splits on every space, so only a
                    // two-word line of the form stb: <value> matches; a value containing spaces is
                    // ignored.
                    string[] words = Regex.Split(line, " ");

                    if (words.Length != 2) continue;

                    // The reply carries no keyword, so any matching line is applied to the single
                    // entry passed in, and a later matching line overwrites an earlier one.
                    if (words[0] == "stb:")
                    {
                        lookupSetGet.SetHandler(words[1].Replace("\"", ""));
                    }
                }
            }
            catch
            {

            }
        }
    }
}
