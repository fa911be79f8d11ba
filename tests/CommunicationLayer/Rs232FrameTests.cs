/*
 * Tests RS232 framing and serial device detection over a connection that the test drives by hand.
 * FedConnection records every frame sent to it, can answer each one at once through a function,
 * and can push bytes in as if the port had read them. Feed builds a transmission over such a
 * connection and waits for one message. The Answer functions imitate a device's replies to
 * identity reads and update commands. Each reply is code, sequence number, status, length, data
 * and a CRC made with the same Crc16Ccitt helper, so a checksum mismatch on either side shows up
 * as a refused frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using CommunicationLayer;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Connection;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.DeviceSearch;
using CommunicationLayer.TransmissionLayer;
using ExchangeData.DeviceIdentity;
using ExchangeData.DeviceUpdate;
using Xunit;

namespace Tests.CommunicationLayer
{
    /// <summary>
    /// RS232 frames read through the part's own transmission, and RCI devices found by the serial
    /// search, over a connection the test feeds.
    /// </summary>
    public class Rs232FrameTests
    {
        /// <summary>
        /// A short TLV payload used as the frame content. The tests only check that these bytes
        /// come back unchanged.
        /// </summary>
        private static readonly byte[] Tlv = { 0x04, 0xE0, 0x03, 0x00, 0x01, 0x01, 0x00 };

        /// <summary>
        /// Always reports itself open and of RS232 type, and its Open, Close and Reset do nothing.
        /// This lets the transmission and detection code run without hardware.
        /// </summary>
        private sealed class FedConnection : BaseConnection
        {
            internal readonly List<byte[]> Sent = new List<byte[]>();

            /// <summary>The device's answer to what was sent, or null for none.</summary>
            internal Func<byte[], byte[]> Answer = data => null;

            internal FedConnection() : base("COM-test") { }

            internal override bool IsOpen => true;

            internal override ConnectionType Type => ConnectionType.Rs232;

            internal override void Open() { }

            internal override void Close() { }

            internal override void Reset() { }

            internal override void Send(byte[] data)
            {
                // Locked because the transmission sends receipts from its own queue while the test
                // thread reads the list.
                lock (Sent)
                {
                    Sent.Add(data);
                }
                // The answer is produced synchronously and fed back through OnDataRead, so a reply
                // arrives within the same Send call.
                var answer = Answer(data);
                if (answer != null)
                {
                    OnDataRead(answer);
                }
            }

            /// <summary>
            /// Pushes bytes in that were not asked for; a single call may carry several frames.
            /// </summary>
            internal void Receive(byte[] data)
            {
                OnDataRead(data);
            }
        }

        /// <summary>
        /// Returns the payload of the first message passed on, or null if none arrives within one
        /// second, together with the frames sent in the meantime.
        /// </summary>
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

            // The checks expect three sync bytes, then a length stored low byte first in bytes 3
            // and 4, equal to 7 payload bytes + 1 + 2 + 2 + 2 = 14. The CRC over everything before
            // it comes last, high byte first.
            Assert.Equal(new byte[] { 0xAA, 0x55, 0xAA }, new[] { frame[0], frame[1], frame[2] });
            Assert.Equal(Tlv.Length + 1 + 2 + 2 + 2, frame[3] | frame[4] << 8);
            var crc = Crc16Ccitt.CalculateCcitt(new List<byte>(frame).GetRange(0, frame.Length - 2));
            Assert.Equal(new[] { (byte)(crc >> 8), (byte)crc }, new[] { frame[frame.Length - 2], frame[frame.Length - 1] });

            // A good frame gives back the payload and exactly one sent frame, which is its
            // receipt.
            var (data, sent) = Feed(frame);

            Assert.Equal(Tlv, data);
            Assert.Single(sent);
        }

        [Fact]
        public void VersionOneFrameWithMessageIdIsReadBack()
        {
            // A version 1 frame also carries a message id, here 4711; reading it back must still
            // give the same payload.
            var frame = Rs232TransmissionHelper.CreateMessageForRs232Transmission(Rs232MessageType.SendProtVersion1, Tlv, TransmitterId.TlvDevices, TransmitterId.Pc, 4711);

            var (data, _) = Feed(frame);

            Assert.Equal(Tlv, data);
        }

        [Fact]
        public void FrameWithBadCrcIsRefused()
        {
            var frame = Rs232TransmissionHelper.CreateMessageForRs232Transmission(Rs232MessageType.SendProtVersion0, Tlv, TransmitterId.TlvDevices, TransmitterId.Pc);
            // XOR with 0xFF flips every bit of the CRC's low byte, so the checksum can no longer
            // match.
            frame[frame.Length - 1] ^= 0xFF;

            var (data, sent) = Feed(frame);

            Assert.Null(data);
            // The device is told of the checksum error.
            Assert.Single(sent);
        }

        [Fact]
        public void FramesOfReadsInQuickSuccessionArePassedOnInTheirOrder()
        {
            var connection = new FedConnection();
            var transmission = new Rs232TlvTransmission(connection);
            var received = new List<byte>();
            // The countdown reaches zero only after the handler has run for all six messages.
            var done = new CountdownEvent(6);
            transmission.DataReceived += (s, e) =>
            {
                // The last payload byte is the frame's number, so the list records the order of
                // delivery.
                received.Add(e.Data[e.Data.Length - 1]);
                // The program's handlers take a while with each message.
                Thread.Sleep(50);
                done.Signal();
            };
            // Frame n is the payload with its last byte replaced by n, giving six frames that
            // differ only in that byte.
            Func<byte, byte[]> frame = n => Rs232TransmissionHelper.CreateMessageForRs232Transmission(Rs232MessageType.SendProtVersion0,
                Tlv.Take(Tlv.Length - 1).Concat(new[] { n }).ToArray(), TransmitterId.TlvDevices, TransmitterId.Pc);

            // The first read brings five frames, the next one the sixth.
            connection.Receive(Enumerable.Range(1, 5).SelectMany(n => frame((byte)n)).ToArray());
            // This read arrives while the handler is still sleeping through earlier messages, 5 ×
            // 50 ms. The expected list 1 to 6 requires that messages are not reordered across
            // separate reads.
            connection.Receive(frame(6));

            Assert.True(done.Wait(5000));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, received);
        }

        /// <summary>
        /// A POINT2 that answers the 16 bit identity read (code 0x50) with its 64 bytes: id at 0,
        /// firmware (3 bytes) at 29, serial number at 32.
        /// </summary>
        private static byte[] AnswerIdentity(byte[] request)
        {
            // Returns null for any other code, so a caller can chain another answer function after
            // it with ??.
            if (request[0] != 0x50 && request[0] != 0x51)
            {
                return null;
            }
            var identity = new byte[64];
            Encoding.ASCII.GetBytes("POINT2S20").CopyTo(identity, 0);
            // The low three bytes of 5260 in the host's byte order; on a little-endian machine
            // these are 0x8C, 0x14, 0x00.
            BitConverter.GetBytes(5260).Take(3).ToArray().CopyTo(identity, 29);
            Encoding.ASCII.GetBytes("P2000042").CopyTo(identity, 32);
            // Code and sequence as asked, status OK, data length, data, CRC.
            var answer = new List<byte> { request[0], request[1], request[2], 0x00, (byte)identity.Length };
            answer.AddRange(identity);
            // The CRC is computed over the header and data already in the list and appended after
            // them.
            answer.AddRange(Crc16Ccitt.CalculateCcittAsBytes(answer));
            return answer.ToArray();
        }

        [Fact]
        public void RciIdentityAnswerIsDecodedIntoTheIdentityOfAKnownDevice()
        {
            var connection = new FedConnection { Answer = AnswerIdentity };

            // Detection runs synchronously over the fed connection. The identity it returns owns a
            // communication, which is closed in finally.
            var identity = new RciDetectDevice().DetectDevice(connection);
            try
            {
                Assert.Equal("POINT2S20", identity.Id);
                Assert.Equal(5260, identity.FirmwareVersion);
                Assert.Equal("P2000042", identity.SerialNumber);

                // Looking the identity up among the known devices must accept it and put it in its
                // device group.
                DeviceIdentityDefinitions.VerifyDeviceIdentity(identity);
                Assert.True(identity.CommunicationIsAllowed);
                Assert.Equal(DeviceGroupName.Point2, identity.GroupName);

                // The device's own communication reads the identity again through its RCI task.
                DeviceIdentityEventArgs read = null;
                var done = new ManualResetEvent(false);
                identity.Communication.CommunicationEvents.DeviceIdentityRead += (s, e) => { read = e; done.Set(); };
                // A second read, answered by the same function, shows that the communication built
                // by detection works on that connection.
                identity.Communication.ReadDeviceIdentity();
                Assert.True(done.WaitOne(5000));
                Assert.Equal("P2000042", read.DeviceIdentity.SerialNumber);
            }
            finally
            {
                identity?.Communication.Close();
            }
        }

        /// <summary>
        /// The same POINT2 in its updater: offset 0 names the UPDATER (version 1005), offsets 1 and 2
        /// carry the device's id, firmware and serial number, 131 bytes in all.
        /// </summary>
        private static byte[] AnswerUpdaterIdentity(byte[] request)
        {
            if (request[0] != 0x50 && request[0] != 0x51)
            {
                return null;
            }
            // The 131 bytes are read in 64-byte blocks: block 0 is bytes 0–63, block 1 is bytes
            // 64–127, and block 2 holds only the last three. The length bytes are therefore 64, 64
            // and 3.
            var identity = new byte[131];
            Encoding.ASCII.GetBytes("UPDATER").CopyTo(identity, 0);
            BitConverter.GetBytes(1005).Take(3).ToArray().CopyTo(identity, 29);
            // 64, 93 and 96 are the first block's offsets 0, 29 and 32 shifted by one block.
            Encoding.ASCII.GetBytes("POINT2S20").CopyTo(identity, 64);
            BitConverter.GetBytes(5260).Take(3).ToArray().CopyTo(identity, 93);
            Encoding.ASCII.GetBytes("P2000042").CopyTo(identity, 96);
            // The sequence number in request bytes 1 and 2, low byte first, selects the block;
            // sequence 1 gives Skip(64).
            var block = identity.Skip(64 * (request[1] | request[2] << 8)).Take(64).ToArray();
            var answer = new List<byte> { request[0], request[1], request[2], 0x00, (byte)block.Length };
            answer.AddRange(block);
            answer.AddRange(Crc16Ccitt.CalculateCcittAsBytes(answer));
            return answer.ToArray();
        }

        [Fact]
        public void UpdaterIsDetectedOnlyWhenAskedForWithTheIdentityItCarries()
        {
            // Without the second argument, an updater answer is refused and no identity is
            // returned.
            Assert.Null(new RciDetectDevice().DetectDevice(new FedConnection { Answer = AnswerUpdaterIdentity }));

            // With true, the identity is read from the device data after the updater's block, not
            // from block 0.
            var identity = new RciDetectDevice().DetectDevice(new FedConnection { Answer = AnswerUpdaterIdentity }, true);
            try
            {
                Assert.NotNull(identity);
                Assert.Equal("POINT2S20", identity.Id);
                Assert.Equal(5260, identity.FirmwareVersion);
                Assert.Equal("P2000042", identity.SerialNumber);
            }
            finally
            {
                identity?.Communication.Close();
            }
        }

        [Fact]
        public void FirmwareIsSentToTheDeviceAndItsUpdateFinishes()
        {
            // 600 bytes where byte i is i × 7 cut to a byte. A block written at the wrong place
            // shows up as a difference.
            var firmware = Enumerable.Range(0, 600).Select(i => (byte)(i * 7)).ToArray();
            var flash = new byte[firmware.Length];
            // The device answers each command sequence with its code and sequence number, status OK and no data;
            // the flash write sequences (code 0xF4, or 0xF5 repeated) carry 128 bytes of the image each.
            var connection = new FedConnection
            {
                Answer = request => AnswerIdentity(request) ?? AnswerCommand(request, (sequence, data) => data.CopyTo(flash, sequence * 128))
            };
            // Identity reads get the identity reply; every other request falls through to
            // AnswerCommand.
            var identity = new RciDetectDevice().DetectDevice(connection);
            try
            {
                DeviceIdentityDefinitions.VerifyDeviceIdentity(identity);
                var updated = new List<DeviceUpdatedEventArgs>();
                var done = new ManualResetEvent(false);
                identity.Communication.CommunicationEvents.DeviceUpdated += (s, e) => { updated.Add(e); done.Set(); };

                identity.Communication.UpdateDevice(new DeviceUpdatePack("POINT2", 5261, DeviceGroupName.Point2, new List<string> { identity.Id },
                    new List<int> { 5260 }, new List<DeviceUpdateFile> { new DeviceUpdateFile(DeviceUpdateType.Flash, firmware) }));

                // The flash can only equal the image if the writes use sequences 0 to 4: four of
                // 128 bytes and a last one of 88. Exactly one DeviceUpdated event must report
                // success.
                Assert.True(done.WaitOne(10000));
                Assert.True(Assert.Single(updated).DeviceUpdated);
                Assert.Equal(firmware, flash);
            }
            finally
            {
                identity?.Communication.Close();
            }
        }

        private static byte[] AnswerCommand(byte[] request, Action<int, byte[]> flashWritten)
        {
            // The sequence number is stored low byte first, as in the answer headers.
            var sequence = request[1] | request[2] << 8;
            if (request[0] == 0xF4 || request[0] == 0xF5)
            {
                // Byte 4 holds the data length, so the data starts at byte 5; Take leaves out the
                // trailing CRC.
                flashWritten(sequence, request.Skip(5).Take(request[4]).ToArray());
            }
            // Status OK and data length 0, followed by the CRC over those five bytes.
            var answer = new List<byte> { request[0], request[1], request[2], 0x00, 0x00 };
            answer.AddRange(Crc16Ccitt.CalculateCcittAsBytes(answer));
            return answer.ToArray();
        }

        [Fact]
        public void SerialSearchWithItsDefaultTypesStartsWithTheApmProbe()
        {
            // No port of that name exists: the first probe the search creates fails to open it.
            const string port = "/dev/easyset-test-port";
            var search = new Rs232DeviceSearch(port, DeviceSearcher.GetInstance().SearchProtocolTypes, 200);

            // DeviceSearch is private and is looked up by name through reflection. Renaming it
            // makes GetMethod return null, so the test fails on the Invoke call instead of at
            // compile time.
            var result = (DeviceSearchResult)typeof(Rs232DeviceSearch).GetMethod("DeviceSearch", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(search, new object[] { port });

            Assert.Equal(DeviceSearchState.Exception, result.DeviceSearchState);
            // The probe's class name in the stack trace shows which probe was created first.
            Assert.Contains(nameof(DetectApmDevice), result.Exception.StackTrace);
        }
    }
}
