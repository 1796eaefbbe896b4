// Stand-in for the EvteRel data logger, joined at ComInterface in place of SerialCom.
// Mono's SerialPort cannot reach a device on these machines, so this class plays the logger's side
// of the serial link: it unframes what the configurator sends, answers each opcode from its own state
// and leaves the answer frames in the buffer that ReadUntil reads, as SerialCom does with the port.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using EvteRel.Comm.Link;
using EvteRel.Comm.Phy;
using EvteRel.Sensors;
using EvteRel.Utils;
using Newtonsoft.Json;

namespace EvteRel.Stubs
{
    public class DeviceStub : ComInterface
    {
        static readonly Encoding encoding = Encoding.GetEncoding("Windows-1252");
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        static readonly CultureInfo clockCulture = new CultureInfo("") { DateTimeFormat = { Calendar = { TwoDigitYearMax = 2099 } } };
        const string ClockFormat = "dd/MM/yy:HH:mm:ss";

        readonly Crc16 crc = new Crc16();
        readonly List<byte> incoming = new List<byte>();
        string received = string.Empty;

        // Identification
        public string Manufacturer = "Renmetor", Product = "EvteRel", SerialNumber = "ER0001", HardwareVersion = "HW1.0";
        public string BootloaderVersion = "BL1.0.0", FabDate = "01/02/2024", FirmwareVersion = "1.3.0";

        // Parameter tables: device, calibration, and each card's settings by lookup opcode
        public readonly Dictionary<string, string> Device = new Dictionary<string, string>()
        {
            { "label", "LOGGER01" }, { "xmit", "lora" }, { "sensor1", "vw" }, { "sensor2", "420" }, { "sensor3", "digit" }, { "sensor4", "none" }
        };
        public readonly Dictionary<string, string> Calibration = new Dictionary<string, string>() { { "vbat_slope", "1" }, { "vbat_offset", "0" } };
        public readonly Dictionary<LinkOpcode, Dictionary<string, string>>[] Cards = new Dictionary<LinkOpcode, Dictionary<string, string>>[4];
        public readonly Dictionary<LinkOpcode, Dictionary<string, string>> Xmits = new Dictionary<LinkOpcode, Dictionary<string, string>>()
        {
            { LinkOpcode.OPCODE_LORA_LOOKUP, Table("network_key application_key device_id", "2B7E151628AED2A6ABF7158809CF4F3C", "000102030405060708090A0B0C0D0E0F", "evterel-01") },
            { LinkOpcode.OPCODE_WIFI_LOOKUP, new Dictionary<string, string>() }
        };
        public int SaveCount;

        // What the sensors and the battery measure, before the settings are applied
        public double RawBattery = 3.6, Current = 0.012, VWDigits = 2500, Temperature = 21.5, Pressure = 101.3, ModbusRegister = 1234;
        public string DiverSerial = "DV-7788";
        public readonly int[,] Counters = new int[4, 3];
        public readonly int[] InputStates = new int[4];

        // Clock, registers, error log, firmware image
        TimeSpan clockOffset = TimeSpan.Zero;
        public readonly List<string> Registers = new List<string>();
        public int RegisterCapacity = 10000;
        public readonly List<string> ErrorLog = new List<string>();
        int syncIndex, logLine;
        List<string> syncSnapshot = new List<string>();
        ushort fwCrc;
        int fwLength, fwNextPacket;
        public readonly List<byte> FirmwareImage = new List<byte>();
        public bool FirmwareConfirmed, ResetReceived;

        public DeviceStub()
        {
            for (int i = 0; i < Cards.Length; i++)
            {
                Cards[i] = new Dictionary<LinkOpcode, Dictionary<string, string>>()
                {
                    { LinkOpcode.OPCODE_VW_LOOKUP, Table("label method a b c g k r0 t0 s_s0", "VW" + (i + 1), "1", "0", "1", "0", "1", "0", "0", "0", "0") },
                    { LinkOpcode.OPCODE_ANALOG_LOOKUP, Table("label unit extv voltage warmup slope offset", "AN" + (i + 1), "mA", "0", "12", "1", "1", "0") },
                    { LinkOpcode.OPCODE_DIGITAL_LOOKUP, Table("input1_enable input2_enable input3_enable", "1", "1", "0") },
                    { LinkOpcode.OPCODE_MODBUS_LOOKUP, new Dictionary<string, string>() }
                };
            }
        }

        static Dictionary<string, string> Table(string keys, params string[] values)
        {
            string[] k = keys.Split(' ');
            return Enumerable.Range(0, k.Length).ToDictionary(i => k[i], i => values[i]);
        }

        public DateTime Clock { get { return DateTime.Now + clockOffset; } }
        public double Battery { get { return RawBattery * Number(Calibration["vbat_slope"]) + Number(Calibration["vbat_offset"]); } }

        static double Number(string value)
        {
            double d;
            return double.TryParse(value, NumberStyles.Float, inv, out d) ? d : 0;
        }

        static string Format(double value)
        {
            return value.ToString("0.000", inv);
        }

        void Refuse(string what)
        {
            ErrorLog.Add(Clock.ToString(ClockFormat) + " \x1b[1;41mERRO\x1b[0m " + what + "\n");
        }

        #region ComInterface

        public void Close() { }
        public bool Reconnect() { return true; }
        public void Send(string data) { Send(encoding.GetBytes(data)); }

        public void Clear()
        {
            lock (this)
                received = string.Empty;
        }

        public void Send(byte[] byte_array, int offset = 0, int count = 0)
        {
            lock (this)
            {
                incoming.AddRange(byte_array.Skip(offset).Take(count == 0 ? byte_array.Length - offset : count));
                byte[] frame;
                while ((frame = NextFrame()) != null)
                    Receive(frame);
            }
        }

        public string Read(int from, int length, bool remove = false)
        {
            lock (this)
            {
                if (from + length > received.Length)
                    return string.Empty;
                string value = received.Substring(from, length);
                if (remove)
                    received = received.Remove(from, length);
                return value;
            }
        }

        public byte[] ReadBytes(int from, int length, bool remove = false)
        {
            return encoding.GetBytes(Read(from, length, remove));
        }

        public byte[] ReadUntil(string until, int timeout = 10000, bool remove = false)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            do
            {
                lock (this)
                {
                    int index = received.IndexOf(until, StringComparison.Ordinal);
                    if (index >= 0)
                        return ReadBytes(0, index + until.Length, remove);
                }
                Thread.Sleep(1);
            } while (DateTime.Now < end);

            return new byte[0];
        }

        public long Available() { return received.Length; }
        public bool NeedPeriodicSync() { return true; }
        public int InterfaceTimeout(int timeout) { return timeout; }
        public int GetPacketMaxSize() { return 200; }
        public string GetTimePerRegister(int count) { return (60 / 1000.0 * count).ToString(); }

        #endregion

        #region Framing

        // Takes the next complete DLE STX ... DLE ETX frame out of what was sent, unescaped
        byte[] NextFrame()
        {
            int start = -1;
            for (int i = 0; i + 1 < incoming.Count; i++)
            {
                if (incoming[i] != 0x10)
                    continue;
                if (incoming[i + 1] == 0x02 && start < 0)
                    start = i;
                else if (incoming[i + 1] == 0x03 && start >= 0)
                {
                    List<byte> frame = new List<byte>();
                    for (int j = start + 2; j < i; j++)
                    {
                        frame.Add(incoming[j]);
                        if (incoming[j] == 0x10)
                            j++;
                    }
                    incoming.RemoveRange(0, i + 2);
                    return frame.ToArray();
                }
                else if (incoming[i + 1] == 0x00)
                    i++;
            }
            return null;
        }

        // Frame: pid (2), opcode, length (2), data, CRC-16 of all of those (2)
        void Receive(byte[] frame)
        {
            if (frame.Length < 7)
            {
                Refuse("pacote curto");
                return;
            }

            int length = frame[3] | (frame[4] << 8);
            if (frame.Length != length + 7 || crc.ComputeChecksum(frame, 0, 5 + length, 0xffff) != (frame[5 + length] | (frame[6 + length] << 8)))
            {
                Refuse("pacote com CRC inválido");
                return;
            }

            byte[] data = new byte[length];
            Array.Copy(frame, 5, data, 0, length);
            Answer(frame[0], frame[1], (LinkOpcode)frame[2], data);
        }

        void Reply(byte pid0, byte pid1, LinkOpcode op, byte[] data)
        {
            byte[] packet = new byte[data.Length + 7];
            packet[0] = pid0;
            packet[1] = pid1;
            packet[2] = (byte)op;
            packet[3] = (byte)data.Length;
            packet[4] = (byte)(data.Length >> 8);
            Array.Copy(data, 0, packet, 5, data.Length);
            Array.Copy(BitConverter.GetBytes(crc.ComputeChecksum(packet, 0, 5 + data.Length, 0xffff)), 0, packet, 5 + data.Length, 2);

            List<byte> framed = new List<byte>() { 0x10, 0x02 };
            foreach (byte b in packet)
            {
                framed.Add(b);
                if (b == 0x10)
                    framed.Add(0x00);
            }
            framed.Add(0x10);
            framed.Add(0x03);
            received += encoding.GetString(framed.ToArray());
        }

        #endregion

        #region Answers

        void Answer(byte pid0, byte pid1, LinkOpcode op, byte[] data)
        {
            Action<LinkOpcode, byte[]> reply = (o, d) => Reply(pid0, pid1, o, d);
            string text = encoding.GetString(data);

            switch (op)
            {
                case LinkOpcode.OPCODE_SYNC:
                    reply(op, new byte[] { data.Length > 0 ? data[0] : (byte)0 });
                    break;
                case LinkOpcode.OPCODE_DEVICE_INFO:
                    reply(op, Fixed(Manufacturer, 16).Concat(Fixed(Product, 16)).Concat(Fixed(SerialNumber, 16)).Concat(Fixed(HardwareVersion, 8))
                        .Concat(Fixed(BootloaderVersion, 9)).Concat(Fixed(FabDate, 10)).Concat(Fixed("FWSIG0001", 16)).Concat(Fixed("APPSIG0001", 16)).ToArray());
                    break;
                case LinkOpcode.OPCODE_APP_INFO:
                    reply(op, Fixed(FirmwareVersion, 9));
                    break;
                case LinkOpcode.OPCODE_APP_LOOKUP:
                    reply(op, encoding.GetBytes(AppLookup(text)));
                    break;
                case LinkOpcode.OPCODE_CALIB_LOOKUP:
                    reply(op, encoding.GetBytes(Lookup(text, Calibration, false)));
                    break;
                case LinkOpcode.OPCODE_VW_LOOKUP:
                case LinkOpcode.OPCODE_ANALOG_LOOKUP:
                case LinkOpcode.OPCODE_DIGITAL_LOOKUP:
                case LinkOpcode.OPCODE_MODBUS_LOOKUP:
                    reply(op, encoding.GetBytes(SensorLookup(op, text)));
                    break;
                case LinkOpcode.OPCODE_WIFI_LOOKUP:
                case LinkOpcode.OPCODE_LORA_LOOKUP:
                    reply(op, encoding.GetBytes(Lookup(text, Xmits[op], true)));
                    break;
                case LinkOpcode.OPCODE_SYNC_READ:
                    syncSnapshot = Registers.Take(BitConverter.ToInt32(data, 0)).ToList();
                    syncIndex = 0;
                    SyncNext(reply);
                    break;
                case LinkOpcode.OPCODE_SYNC_PACKET:
                    syncIndex++;
                    SyncNext(reply);
                    break;
                case LinkOpcode.OPCODE_READ_FILE:
                    if (text != "nl")
                        logLine = (text == "/mnt/err.txt") ? 0 : int.MaxValue;
                    else
                        logLine++;
                    reply(op, logLine < ErrorLog.Count ? encoding.GetBytes(ErrorLog[logLine]) : new byte[0]);
                    break;
                case LinkOpcode.OPCODE_DEL_FILE:
                    if (text == "/mnt/err.txt")
                        ErrorLog.Clear();
                    reply(op, new byte[0]);
                    break;
                case LinkOpcode.OPCODE_SET_SERIAL:
                    SerialNumber = text.TrimEnd('\0');
                    reply(op, new byte[0]);
                    break;
                case LinkOpcode.OPCODE_SET_FABDATE:
                    FabDate = text.TrimEnd('\0');
                    reply(op, new byte[0]);
                    break;
                case LinkOpcode.OPCODE_FW_UPDATE_REQUEST:
                    fwCrc = BitConverter.ToUInt16(data, 0);
                    fwLength = BitConverter.ToInt32(data, 4);
                    fwNextPacket = 0;
                    FirmwareImage.Clear();
                    FirmwareConfirmed = false;
                    reply(op, new byte[0]);
                    break;
                case LinkOpcode.OPCODE_FW_UPDATE_PACKET:
                    if (BitConverter.ToInt32(data, 0) == fwNextPacket)
                    {
                        FirmwareImage.AddRange(data.Skip(4));
                        fwNextPacket++;
                        reply(op, new byte[] { 0x01 });
                    }
                    else
                        reply(op, new byte[] { 0x00 }.Concat(BitConverter.GetBytes(fwNextPacket)).Concat(BitConverter.GetBytes(FirmwareImage.Count)).ToArray());
                    break;
                case LinkOpcode.OPCODE_FW_UPDATE_CONFIRM:
                    byte[] image = FirmwareImage.ToArray();
                    FirmwareConfirmed = image.Length == fwLength && crc.ComputeChecksum(image, 0, image.Length, 0xffff) == fwCrc;
                    if (!FirmwareConfirmed)
                        Refuse("firmware com CRC ou tamanho inválido");
                    reply(op, FirmwareConfirmed ? new byte[0] : new byte[] { 0x01 });
                    break;
                case LinkOpcode.OPCODE_RESET:
                    ResetReceived = true;
                    break;
                case LinkOpcode.OPCODE_LINK_RESET:
                    break;
                default:
                    Refuse("opcode " + (int)op + " desconhecido");
                    reply(LinkOpcode.OPCODE_ERROR, new byte[0]);
                    break;
            }
        }

        static byte[] Fixed(string value, int length)
        {
            byte[] bytes = new byte[length];
            byte[] text = encoding.GetBytes(value);
            Array.Copy(text, bytes, Math.Min(length, text.Length));
            return bytes;
        }

        void SyncNext(Action<LinkOpcode, byte[]> reply)
        {
            if (syncIndex < syncSnapshot.Count)
                reply(LinkOpcode.OPCODE_SYNC_PACKET, Encoding.UTF8.GetBytes(syncSnapshot[syncIndex]));
            else
                reply(LinkOpcode.OPCODE_SYNC_FINISH, new byte[0]);
        }

        // Text lines: get <kw>, set <kw> "<value>", save, each answered on its own line
        string Lookup(string text, Dictionary<string, string> table, bool writable, string prefix = "")
        {
            string answer = string.Empty;
            foreach (string line in text.Split('\n').Where(l => l.Length > 0))
            {
                Match m = Regex.Match(line, "^(get|set) " + prefix + "(\\S+)(?: \"(.*)\")?$");
                if (line == ("save " + prefix).Trim())
                {
                    SaveCount++;
                    answer += "saved\n";
                }
                else if (m.Success && m.Groups[1].Value == "get")
                {
                    string value;
                    if (table.TryGetValue(m.Groups[2].Value, out value))
                        answer += m.Groups[2].Value + " get: \"" + value + "\"\n";
                    else
                        answer += m.Groups[2].Value + " get: invalid\n";
                }
                else if (m.Success && writable && table.ContainsKey(m.Groups[2].Value) && m.Groups[3].Success && Accepts(m.Groups[2].Value, m.Groups[3].Value))
                {
                    table[m.Groups[2].Value] = m.Groups[3].Value;
                    answer += m.Groups[2].Value + " set: \"" + m.Groups[3].Value + "\"\n";
                }
                else
                {
                    Refuse(line);
                    answer += (m.Success ? m.Groups[2].Value : line.Split(' ')[0]) + " " + (m.Success ? m.Groups[1].Value : "cmd") + ": invalid\n";
                }
            }
            return answer;
        }

        // Values the firmware accepts for the keywords that hold codes, numbers or keys
        static bool Accepts(string keyword, string value)
        {
            if (keyword.StartsWith("sensor"))
                return Sensor.sensors.Any(s => s.code == value);
            if (keyword == "xmit")
                return EvteRel.Xmits.Xmit.xmits.Any(x => x.code == value);
            if (keyword.EndsWith("_key"))
                return Regex.IsMatch(value, "^[0-9A-Fa-f]+$");
            if (keyword.StartsWith("vbat_") || keyword == "slope" || keyword == "offset")
                return double.TryParse(value, NumberStyles.Float, inv, out double d);
            return true;
        }

        string AppLookup(string text)
        {
            string line = text.TrimEnd('\n');

            if (line == "force_acquisition")
            {
                Registers.Add(Acquire());
                return "force_acquisition: ok\n";
            }
            if (line == "format register")
            {
                Registers.Clear();
                return "format: ok\n";
            }
            if (line == "reboot")
                return "reboot: ok\n";

            Match probe = Regex.Match(line, "^probe ([1-4]) (\\S+) (\\d+)$");
            if (probe.Success)
                return Probe(int.Parse(probe.Groups[1].Value) - 1, probe.Groups[2].Value, int.Parse(probe.Groups[3].Value));

            Match datetime = Regex.Match(line, "^set datetime \"(.*)\"$");
            if (datetime.Success)
            {
                DateTime set;
                if (DateTime.TryParseExact(datetime.Groups[1].Value, ClockFormat, clockCulture, DateTimeStyles.None, out set))
                {
                    clockOffset = set - DateTime.Now;
                    return "datetime set: \"" + datetime.Groups[1].Value + "\"\n";
                }
                Refuse(line);
                return "datetime set: invalid\n";
            }

            // Status keywords are read only; the rest goes to the calibration or the device table
            string answer = string.Empty;
            foreach (string l in text.Split('\n').Where(l => l.Length > 0))
            {
                string[] words = l.Split(' ');
                if (words.Length == 2 && words[0] == "get" && Regex.IsMatch(words[1], "^(datetime|vbat|reg_count|reg_capacity)$"))
                    answer += words[1] + " get: \"" + Status(words[1]) + "\"\n";
                else
                    answer += Lookup(l, (words.Length > 1 && Calibration.ContainsKey(words[1])) ? Calibration : Device, true);
            }
            return answer;
        }

        string Status(string keyword)
        {
            switch (keyword)
            {
                case "datetime": return Clock.ToString(ClockFormat, inv);
                case "vbat": return Battery.ToString("0.00", inv);
                case "reg_count": return Registers.Count.ToString();
                default: return RegisterCapacity.ToString();
            }
        }

        string SensorLookup(LinkOpcode op, string text)
        {
            Match card = Regex.Match(text, "^(?:get|set|save|stb) ([1-4])");
            if (!card.Success)
            {
                Refuse(text.TrimEnd('\n'));
                return "cmd: invalid\n";
            }

            int n = int.Parse(card.Groups[1].Value) - 1;
            Match strobe = Regex.Match(text, "^stb [1-4] input([1-3])_counter \"(.*)\"\n?$");
            if (text.StartsWith("stb"))
                return "stb: \"" + (strobe.Success && Strobe(op, n, int.Parse(strobe.Groups[1].Value) - 1, strobe.Groups[2].Value) ? "ok" : "error") + "\"\n";

            return Lookup(text, Cards[n][op], true, (n + 1) + " ");
        }

        // Sets a digital counter: the card must hold a digital sensor with that input enabled
        bool Strobe(LinkOpcode op, int card, int input, string value)
        {
            int counter;
            if (op != LinkOpcode.OPCODE_DIGITAL_LOOKUP || Device["sensor" + (card + 1)] != Sensor.sens_type_digital_code
                || Cards[card][op]["input" + (input + 1) + "_enable"] != "1" || !int.TryParse(value, out counter) || counter < 0 || counter > 1000000)
            {
                Refuse("stb " + (card + 1) + " input" + (input + 1) + "_counter");
                return false;
            }
            Counters[card, input] = counter;
            return true;
        }

        #endregion

        #region Measures

        // A probe answers the card's reading, or nothing when the card holds another sensor type
        string Probe(int card, string code, int operation)
        {
            if (Device["sensor" + (card + 1)] != code)
            {
                Refuse("probe " + (card + 1) + " " + code);
                return string.Empty;
            }

            string[] reading = Reading(card, operation);
            return JsonConvert.SerializeObject(new Dictionary<string, string>()
            {
                { "sensor1_d1", reading[0] }, { "sensor1_d2", reading[1] }, { "sensor1_d3", reading[2] }, { "sensor1_d4", reading[3] }
            });
        }

        // Reading of a card from its sensor type and settings: d1..d4
        public string[] Reading(int card, int operation = 1)
        {
            string code = Device["sensor" + (card + 1)];
            Dictionary<LinkOpcode, Dictionary<string, string>> cfg = Cards[card];

            if (code == Sensor.sens_type_vw_code)
            {
                Dictionary<string, string> vw = cfg[LinkOpcode.OPCODE_VW_LOOKUP];
                double value = Number(vw["g"]) * (VWDigits - Number(vw["r0"])) + Number(vw["k"]) * (Temperature - Number(vw["t0"]));
                return new[] { Format(value), Format(Temperature), null, null };
            }
            if (code == Sensor.sens_type_420_code)
            {
                Dictionary<string, string> analog = cfg[LinkOpcode.OPCODE_ANALOG_LOOKUP];
                return new[] { Format(Number(analog["slope"]) * Current + Number(analog["offset"])), null, null, null };
            }
            if (code == Sensor.sens_type_diver_code)
                return operation == 2 ? new[] { DiverSerial, null, null, null } : new[] { Format(Pressure), Format(Temperature), null, null };
            if (code == Sensor.sens_type_digital_code)
            {
                Dictionary<string, string> digital = cfg[LinkOpcode.OPCODE_DIGITAL_LOOKUP];
                int state = 0;
                for (int i = 0; i < 3; i++)
                    if (digital["input" + (i + 1) + "_enable"] == "1")
                        state |= InputStates[card] & (1 << i);
                return new[] { Counters[card, 0].ToString(), Counters[card, 1].ToString(), Counters[card, 2].ToString(), state.ToString() };
            }
            if (code == Sensor.sens_type_pressure_code)
                return new[] { Format(Pressure), null, null, null };
            if (code == Sensor.sens_type_modbus_code)
                return new[] { ModbusRegister.ToString(inv), null, null, null };
            return new string[4];
        }

        string Acquire()
        {
            Dictionary<string, object> measure = new Dictionary<string, object>()
            {
                { "timestamp", (long)(Clock - new DateTime(1970, 1, 1)).TotalSeconds },
                { "vbat", Battery.ToString("0.00", inv) },
                { "lbat", Battery < 3.3 ? 1 : 0 }
            };
            for (int card = 0; card < 4; card++)
            {
                string[] reading = Reading(card);
                measure["sensor" + (card + 1) + "_d1"] = reading[0];
                measure["sensor" + (card + 1) + "_d2"] = reading[1];
            }
            return JsonConvert.SerializeObject(measure);
        }

        #endregion
    }
}
