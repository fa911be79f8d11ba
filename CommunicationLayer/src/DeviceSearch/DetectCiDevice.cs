/*
 * Opens an RS-232 port at 9600 baud, sends one byte to prompt a reply and collects Read event data
 * for 1000 ms. It reports a device when the snapshot holds any of three two-letter markers.
 */
using System.Collections.Generic;
using CommunicationLayer.Connection.Rs232;

namespace CommunicationLayer.DeviceSearch
{
    internal sealed class DetectCiDevice
    {
        private const uint Timeout = 1000;
        private readonly List<byte> _buffer = new List<byte>();
        private static readonly object LockBuffer = new object();

        internal bool DetectDevice(Rs232Connection rs232Connection)
        {
            rs232Connection.Open();
            rs232Connection.SetBaudrate9600();
            rs232Connection.Read += Rs232ConnectionRead;
            // The handler is attached before sending so that a fast reply is not missed.
            rs232Connection.Send(new byte[] { 0x0D });
            System.Threading.Thread.Sleep(unchecked((int)Timeout));

            var ciData = new List<byte>();
            lock (LockBuffer)
            {
                ciData.AddRange(_buffer);
            }

            rs232Connection.Read -= Rs232ConnectionRead;

            return FoundCiDeviceCharacteristics(ciData.ToArray());
        }

        private void Rs232ConnectionRead(object sender, ReadDataEventArgs e)
        {
            lock (LockBuffer)
            {
                _buffer.AddRange(e.Data);
            }
        }

        private static bool FoundCiDeviceCharacteristics(byte[] ciData)
        {
            for (var position = 0; position < ciData.Length; position++)
            {
                // Any adjacent pair "ST", "ML" or "BL" anywhere in the data matches; for example,
                // "xxML" matches at position 2. The length check keeps position+1 in range, so the
                // last byte alone never matches.
                if ((ciData.Length - position >= 2) &&
                    (((ciData[position] == 'S') && (ciData[position + 1] == 'T')) ||
                     (ciData[position] == 'M') && (ciData[position + 1] == 'L') || (ciData[position] == 'B') && (ciData[position + 1] == 'L')))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
