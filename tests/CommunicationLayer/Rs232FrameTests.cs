using System.Collections.Generic;
using System.Threading;
using CommunicationLayer;
using CommunicationLayer.Connection;
using CommunicationLayer.TransmissionLayer;
using ExchangeData.DeviceIdentity;
using Xunit;

namespace Tests.CommunicationLayer
{
    /// <summary>
    /// RS232 frames read through the part's own transmission, over a connection the test feeds.
    /// </summary>
    public class Rs232FrameTests
    {
        private static readonly byte[] Tlv = { 0x04, 0xE0, 0x03, 0x00, 0x01, 0x01, 0x00 };

        private sealed class FedConnection : BaseConnection
        {
            internal readonly List<byte[]> Sent = new List<byte[]>();

            internal FedConnection() : base("COM-test") { }

            internal override bool IsOpen => true;

            internal override ConnectionType Type => ConnectionType.Rs232;

            internal override void Open() { }

            internal override void Close() { }

            internal override void Reset() { }

            internal override void Send(byte[] data)
            {
                lock (Sent)
                {
                    Sent.Add(data);
                }
            }

            internal void Receive(byte[] data)
            {
                OnDataRead(data);
            }
        }

        private static (byte[] data, List<byte[]> sent) Feed(byte[] frame)
        {
            var connection = new FedConnection();
            var transmission = new Rs232TlvTransmission(connection);
            byte[] received = null;
            var done = new ManualResetEvent(false);
            transmission.DataReceived += (s, e) => { received = e.Data; done.Set(); };
            connection.Receive(frame);
            done.WaitOne(1000);
            // The receipt goes out on the same queue before the data is handed on.
            Thread.Sleep(100);
            return (received, connection.Sent);
        }

        [Fact]
        public void FrameIsBuiltWithItsCrcAndReadBack()
        {
            var frame = Rs232TransmissionHelper.CreateMessageForRs232Transmission(Rs232MessageType.SendProtVersion0, Tlv, TransmitterId.TlvDevices, TransmitterId.Pc);

            Assert.Equal(new byte[] { 0xAA, 0x55, 0xAA }, new[] { frame[0], frame[1], frame[2] });
            Assert.Equal(Tlv.Length + 1 + 2 + 2 + 2, frame[3] | frame[4] << 8);
            var crc = Crc16Ccitt.CalculateCcitt(new List<byte>(frame).GetRange(0, frame.Length - 2));
            Assert.Equal(new[] { (byte)(crc >> 8), (byte)crc }, new[] { frame[frame.Length - 2], frame[frame.Length - 1] });

            var (data, sent) = Feed(frame);

            Assert.Equal(Tlv, data);
            Assert.Single(sent);
        }

        [Fact]
        public void VersionOneFrameWithMessageIdIsReadBack()
        {
            var frame = Rs232TransmissionHelper.CreateMessageForRs232Transmission(Rs232MessageType.SendProtVersion1, Tlv, TransmitterId.TlvDevices, TransmitterId.Pc, 4711);

            var (data, _) = Feed(frame);

            Assert.Equal(Tlv, data);
        }

        [Fact]
        public void FrameWithBadCrcIsRefused()
        {
            var frame = Rs232TransmissionHelper.CreateMessageForRs232Transmission(Rs232MessageType.SendProtVersion0, Tlv, TransmitterId.TlvDevices, TransmitterId.Pc);
            frame[frame.Length - 1] ^= 0xFF;

            var (data, sent) = Feed(frame);

            Assert.Null(data);
            // The device is told of the checksum error.
            Assert.Single(sent);
        }
    }
}
