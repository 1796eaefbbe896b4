/*
 * Serial-port ComInterface that keeps incoming bytes as a growing text buffer. The port's
 * DataReceived event appends each chunk, decoded as Windows-1252 so one byte becomes one char, to
 * the received string under received_lock. Reads take substrings of that buffer and re-encode them
 * to bytes. ReadUntil polls until a terminator appears or a one-shot timer fires, which is how the
 * link layer waits for a frame's DLE ETX. Clear and Remove trim the buffer so each exchange sees
 * only its own reply.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EvteRel.Comm.Phy
{
    public class SerialCom : ComInterface
    {
        private SerialPort serial_port;
        /// <summary>
        /// Everything received and not yet removed. DataReceiveCB appends to it, and Clear, Remove
        /// and RemoveUntil replace it, all while holding received_lock.
        /// </summary>
        string received;
        readonly object received_lock = new object();

        public SerialCom()
        {
            serial_port = new SerialPort();
            received = string.Empty;
            // SerialPort raises DataReceived on a thread other than the UI thread; the handler
            // only appends to the buffer.
            serial_port.DataReceived += new SerialDataReceivedEventHandler((sender, e) => DataReceiveCB(sender, e, this));
        }

        /// <summary>
        /// Closes a port left open, applies the settings and opens it. Returns true only if the
        /// port then reports open; any exception is shown in a message box and false is returned.
        /// </summary>
        public bool Open(string port_name, int baud = 9600, Handshake use_hs = Handshake.None)
        {
            try
            {
                if (serial_port.IsOpen)
                {
                    serial_port.Close();
                }

                serial_port.PortName = port_name;
                serial_port.BaudRate = baud;
                serial_port.Handshake = use_hs;
                // Makes ReadExisting yield one char per byte, matching the Windows-1252 GetBytes
                // used to turn buffer text back into bytes.
                serial_port.Encoding = Encoding.GetEncoding("Windows-1252");
                serial_port.NewLine = "\n";
                serial_port.ReadTimeout = 200;
                serial_port.Open();

                if (serial_port.IsOpen)
                {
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
        /// Reopens with whatever name, baud rate and handshake were last set.
        /// </summary>
        public bool Reconnect()
        {
            try
            {
                if (serial_port.IsOpen)
                {
                    serial_port.Close();
                }

                serial_port.Open();

                if (serial_port.IsOpen)
                    return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return false;
        }

        public void Close()
        {
            try
            {
                if (serial_port.IsOpen)
                {
                    serial_port.Close();
                }

            }
            catch
            {
            }
        }

        public void Send(string data)
        {
            try
            {
                if (serial_port.IsOpen)
                    serial_port.Write(data);

            }
            catch
            {
            }
        }

        public void Clear()
        {
            lock (received_lock)
                received = string.Empty;
        }

        /// <summary>
        /// A count of 0 sends byte_array.Length bytes starting at offset. Nothing is sent while the
        /// port is closed, and write errors are swallowed.
        /// </summary>
        public void Send(byte[] byte_array, int offset = 0, int count = 0)
        {
            try
            {
                if (serial_port.IsOpen)
                {

                    if (count == 0)
                        serial_port.Write(byte_array, offset, byte_array.Length);
                    else
                        serial_port.Write(byte_array, offset, count);

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns an empty string when from and length fall outside the buffer.
        /// </summary>
        public string Read(int from, int length, bool remove = false)
        {
            try
            {
                string val = received.Substring(from, length);

                if (remove)
                    Remove(from, length);

                return val;
            }
            catch
            {
                return string.Empty;
            }
        }

        public byte[] ReadBytes(int from, int length, bool remove = false)
        {
            try
            {
                string val = received.Substring(from, length);

                if (remove)
                    Remove(from, length);

                return Encoding.GetEncoding("Windows-1252").GetBytes(val);
            }
            catch
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Set by the timer callback on a pool thread and polled by ReadUntil; it is one field
        /// shared by every ReadUntil call on this instance.
        /// </summary>
        bool g_timeout;
        void Timeout(object o)
        {
            g_timeout = true;
        }

        /// <summary>
        /// Returns the bytes up to and including the first occurrence of until, checking the buffer
        /// every millisecond. Returns an empty array once timeout milliseconds pass without a
        /// match. With remove set, the returned bytes leave the buffer, so the next call starts
        /// after this frame.
        /// </summary>
        public byte[] ReadUntil(string until, int timeout = 10000, bool remove = false)
        {
            try
            {
                g_timeout = false;

                System.Threading.Timer timer = new System.Threading.Timer(Timeout, null, timeout, 0);

                while (!g_timeout)
                {
                    Thread.Sleep(1);
                    if (received.Contains(until))
                    {
                        string val = received.Substring(0, received.IndexOf(until) + until.Length);

                        if (remove)
                        {
                            Remove(0, received.IndexOf(until) + until.Length);
                        }
                        timer.Dispose();
                        return Encoding.GetEncoding("Windows-1252").GetBytes(val);
                    }
                }

                timer.Dispose();
            }
            catch
            {
            }

            return new byte[0];
        }
        private static void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {

        }

        public void Remove(int from, int length)
        {
            {
                try
                {
                    lock (received_lock)
                        received = received.Remove(from, length);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Drops everything before the first terminator char and keeps the terminator itself; the
        /// buffer is unchanged when the terminator is absent.
        /// </summary>
        public void RemoveUntil(byte terminator)
        {
            {
                try
                {
                    lock (received_lock)
                        if (received.Contains((char)terminator))
                            received = received.Substring(received.IndexOf((char)terminator));
                }
                catch
                {
                }
            }
        }

        public long Available()
        {
            return received.Length;
        }

        static void DataReceiveCB(object sender, SerialDataReceivedEventArgs e, SerialCom serial_interface)
        {
            try
            {
                SerialPort sp = (SerialPort)sender;
                string data = sp.ReadExisting();
                lock (serial_interface.received_lock)
                    serial_interface.received += data;
            }
            catch
            {

            }
        }

        public static string[] SerialPortList()
        {
            return SerialPort.GetPortNames();

        }

        public bool NeedPeriodicSync()
        {
            return true;
        }

        public int InterfaceTimeout(int timeout)
        {
            return timeout;
        }

        /// <summary>
        /// Upper bound that the App classes pass to ParamLookupCmds when splitting lookup requests.
        /// </summary>
        public int GetPacketMaxSize()
        {
            return 200;
        }

        /// <summary>
        /// Estimate of 60 ms per register, formatted in the current culture; 100 registers give 6.
        /// </summary>
        public string GetTimePerRegister(int count)
        {
            return (60 / 1000.0 * count).ToString();
        }
    }
}
