/*
 * Opens an RS-232 port at 9600 baud and collects bytes raised by its Read event during a 750 ms
 * wait. It then reports whether a snapshot of those bytes holds a known line ending. Nothing is
 * sent.
 */
using System.Collections.Generic;
using CommunicationLayer.Connection.Rs232;

namespace CommunicationLayer.DeviceSearch
{
    internal sealed class DetectApmDevice
    {
        private const uint Timeout = 750;
        private readonly List<byte> _buffer = new List<byte>();
        /// <summary>
        /// Static, so one lock is shared by all instances, while each instance has its own buffer.
        /// </summary>
        private static readonly object LockBuffer = new object();

        internal bool DetectDevice(Rs232Connection rs232Connection)
        {
            rs232Connection.Open();
            rs232Connection.SetBaudrate9600();
            rs232Connection.Read += Rs232ConnectionRead;
            // Bytes arrive through the handler on another thread during this wait; bytes arriving
            // later are not examined.
            System.Threading.Thread.Sleep(unchecked((int)Timeout));

            var apmData = new List<byte>();
            lock (LockBuffer)
            {
                apmData.AddRange(_buffer);
            }

            rs232Connection.Read -= Rs232ConnectionRead;

            return FoundApmDeviceCharacteristics(apmData.ToArray());
        }

        private void Rs232ConnectionRead(object sender, ReadDataEventArgs e)
        {
            lock (LockBuffer)
            {
                _buffer.AddRange(e.Data);
            }
        }

        private static bool FoundApmDeviceCharacteristics(byte[] apmData)
        {
            for (var i = 0; i < apmData.Length; i++)
            {
                // && binds tighter than ||, so the '.' check applies only to the first pattern,
                // and the byte at i+1 is never checked. For example, ".5   pa  \r\n" matches at
                // i=0 with 11 bytes, and "12 l/min\r\n" matches at i=0 with 10 bytes.
                if ((apmData[i] == '.') && (apmData.Length - i >= 11) &&
                    (apmData[i + 2] == ' ') && (apmData[i + 3] == ' ') && (apmData[i + 4] == ' ') &&
                    (apmData[i + 5] == 'p') && (apmData[i + 6] == 'a') && (apmData[i + 7] == ' ') && (apmData[i + 8] == ' ') && (apmData[i + 9] == '\r') && (apmData[i + 10] == '\n') ||
                    ((apmData.Length - i >= 10) &&
                     ((apmData[i + 2] == ' ') && (apmData[i + 3] == 'l') &&
                      (apmData[i + 4] == '/') && (apmData[i + 5] == 'm') && (apmData[i + 6] == 'i') && (apmData[i + 7] == 'n') && (apmData[i + 8] == '\r') && (apmData[i + 9] == '\n'))))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
