/*
 * Contract each physical transport implements: closing and reconnecting, sending text or bytes,
 * reading buffered data by position or up to a terminator string within a timeout, and reporting
 * per-transport timeout, packet size and time-per-register values.
 */
using System;
using System.Linq;

namespace EvteRel.Comm.Phy
{
    public interface  ComInterface
    {
        void Close();
        bool Reconnect();

        void Send(String data);
        void Clear();

        void Send(byte[] byte_array, int offset = 0, int count = 0);

        string Read(int from, int length, bool remove = false);
        byte[] ReadBytes(int from, int length, bool remove = false);

        byte[] ReadUntil(string until, int timeout= 10000, bool remove = false);

        long Available();
        bool NeedPeriodicSync();
        int InterfaceTimeout(int timeout);
        int GetPacketMaxSize();
        string GetTimePerRegister(int count);
    }
}
