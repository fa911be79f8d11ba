/*
 * Runs the TLV transporter and Session against a peer that the test plays on a loopback TCP
 * listener. StartPeer accepts one connection on a background thread, reads exactly one framed
 * request, passes the stream to the test's answer action, and then holds the socket open for a
 * while. Meanwhile the test thread connects a transporter to the listener's port and sends. xUnit
 * creates a new instance for each test, so every test gets its own listener, and Dispose closes
 * the transporter and stops the listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CommunicationLayer.Connection.TcpIp;
using CommunicationLayer.Exceptions;
using CommunicationLayer.TlvTransport;
using CommunicationLayer.TransmissionLayer;
using ExchangeData.TLV;
using TLV;
using Xunit;

namespace Tests.CommunicationLayer
{
    /// <summary>
    /// A TLV session over a loopback TCP connection to a peer made by the test.
    /// </summary>
    public class TlvSessionTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; the tests read it back from LocalEndpoint.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Set by StartPeer or by a test and closed by Dispose. A test that closes it itself sets
        /// it to null.
        /// </summary>
        private TlvTransporter _transporter;

        public TlvSessionTests()
        {
            _listener.Start();
        }

        public void Dispose()
        {
            _transporter?.Close();
            _listener.Stop();
        }

        /// <summary>
        /// Connects a transporter to the listener; the peer reads the request and runs answer on it.
        /// </summary>
        private Thread StartPeer(Action<NetworkStream, TlvCommand> answer)
        {
            var peer = new Thread(() =>
            {
                using (var client = _listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    // The four-byte header carries the body length in bytes 2 and 3, read with
                    // BitConverter in the host's byte order.
                    var header = ReadExactly(stream, 4);
                    var body = ReadExactly(stream, BitConverter.ToUInt16(header, 2));
                    // Single requires the header and body together to hold exactly one TLV object.
                    var request = (TlvCommand)TlvInterpreter.InterpretTlvStream(header.Concat(body).ToArray()).Single();
                    answer(stream, request);
                    // Keeps the socket open after the answer, so the client does not see the
                    // connection close before it has read the answer or timed out.
                    Thread.Sleep(1500);
                }
            }) { IsBackground = true };
            peer.Start();
            var port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            // The listener was started in the constructor, so this connection waits in its queue
            // until the peer thread accepts it.
            _transporter = new TlvTransporter(new TlvTransmission(new TcpIpConnection("127.0.0.1", port)));
            return peer;
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                // Read can return fewer bytes than requested, so it is called again until the
                // count is reached.
                read += stream.Read(buffer, read, count - read);
            }
            return buffer;
        }

        private static void Write(NetworkStream stream, TlvCommand command)
        {
            var bytes = command.ToByteStream();
            stream.Write(bytes, 0, bytes.Length);
        }

        private static TlvCommand IdentityAnswer(ApplicationReturnCode returnCode)
        {
            return new TlvCommand((ushort)TlvTag.AnswerGetDeviceIdentification, new List<ITlvObject>
            {
                new TlvPrimitive((ushort)TlvTag.ReturnCode, new[] { (byte)returnCode }),
                new TlvPrimitive((ushort)TlvTag.SerialNumber, System.Text.Encoding.ASCII.GetBytes("DDA1234567")),
            });
        }

        [Fact]
        public void RequestGetsItsAnswer()
        {
            TlvCommand received = null;
            StartPeer((stream, request) =>
            {
                received = request;
                Write(stream, IdentityAnswer(ApplicationReturnCode.Ok));
            });

            // received is set on the peer thread before the answer is written, so it is filled in
            // by the time Send returns.
            var result = _transporter.Send(new TlvCommand((ushort)TlvTag.GetDeviceIdentification), 3000);

            Assert.Equal((ushort)TlvTag.GetDeviceIdentification, received.TlvTag);
            var answer = Assert.IsType<TlvTransportEventArgs>(result).Value as TlvCommand;
            Assert.Equal((ushort)TlvTag.AnswerGetDeviceIdentification, answer.TlvTag);
            Assert.Equal("DDA1234567", System.Text.Encoding.ASCII.GetString(TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.SerialNumber, answer)));
        }

        [Fact]
        public void PendingReturnCodeKeepsTheSessionWaiting()
        {
            StartPeer((stream, request) =>
            {
                Write(stream, IdentityAnswer(ApplicationReturnCode.Pending));
                Thread.Sleep(700);
                Write(stream, IdentityAnswer(ApplicationReturnCode.Ok));
            });

            // The Ok answer comes 700 ms after Pending, later than the 500 ms timeout. Getting Ok
            // back shows that a Pending answer extends the wait.
            var result = _transporter.Send(new TlvCommand((ushort)TlvTag.GetDeviceIdentification), 500);

            var answer = Assert.IsType<TlvTransportEventArgs>(result).Value as TlvCommand;
            Assert.Equal((byte)ApplicationReturnCode.Ok, TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.ReturnCode, answer)[0]);
        }

        [Fact]
        public void AnswerSlowerThanFiveSecondsIsAwaitedWithoutSendingTheRequestAgain()
        {
            // Starts as true so the assertion fails if the peer never reaches the check.
            var sentAgain = true;
            StartPeer((stream, request) =>
            {
                Thread.Sleep(6000);
                // Bytes still waiting after six seconds would be a repeated request.
                sentAgain = stream.DataAvailable;
                Write(stream, IdentityAnswer(ApplicationReturnCode.Ok));
            });

            var result = _transporter.Send(new TlvCommand((ushort)TlvTag.GetDeviceIdentification), 8000);

            Assert.IsType<TlvTransportEventArgs>(result);
            Assert.False(sentAgain);
        }

        [Fact]
        public void BurstMessageBeforeAnyBeginBurstIsPassedOverAndTheAnswerStillArrives()
        {
            StartPeer((stream, request) =>
            {
                // Carries request handle 7, the same handle that the session below is given.
                var burst = new TlvCommand((ushort)TlvTag.TransferBurst, new List<ITlvObject>
                {
                    new TlvPrimitive((ushort)TlvTag.RequestHandle, BitConverter.GetBytes((short)7)),
                });
                // One write, so both come in one read.
                var bytes = burst.ToByteStream().Concat(IdentityAnswer(ApplicationReturnCode.Ok).ToByteStream()).ToArray();
                stream.Write(bytes, 0, bytes.Length);
            });
            // The session is run directly with handle 7 and a 1000 ms timeout.
            var session = new Session(_transporter.BaseTransmission, 7, new TlvCommand((ushort)TlvTag.GetDeviceIdentification), 1000, 32000);

            session.Start();

            Assert.True(session.WaitOne());
            var answer = Assert.IsType<TlvTransportEventArgs>(session.ReturnValue).Value as TlvCommand;
            Assert.Equal((ushort)TlvTag.AnswerGetDeviceIdentification, answer.TlvTag);
            session.Close();
        }

        [Fact]
        public void NoAnswerGivesTheTimeoutError()
        {
            // The peer reads the request but never writes, and holds the socket for 1.5 s, longer
            // than the 500 ms wait.
            StartPeer((stream, request) => { });

            var result = _transporter.Send(new TlvCommand((ushort)TlvTag.GetDeviceIdentification), 500);

            var error = Assert.IsType<TlvTransporterException>(Assert.IsType<TransportErrorEventArgs>(result).Value);
            Assert.Equal("It takes too long time to send the data.", error.Message);
        }

        [Fact]
        public void CommandWithoutAnswerTagGivesTheUnknownAnswerTagError()
        {
            // An answer tag given as the command (e.g. in debug data) has no answer tag of its own.
            var transmission = new TlvTransmission(new TcpIpConnection("127.0.0.1", ((IPEndPoint)_listener.LocalEndpoint).Port));
            // No peer thread accepts this connection; the error is expected without any answer
            // arriving.
            var session = new Session(transmission, 7, new TlvCommand((ushort)TlvTag.AnswerGetDeviceIdentification), 500, 32000);

            session.Start();

            Assert.True(session.WaitOne());
            var error = Assert.IsType<TlvTransporterException>(Assert.IsType<TransportErrorEventArgs>(session.ReturnValue).Value);
            Assert.Equal("Answer contains unknown Tlv-Tag, maybe device works not correctly.", error.Message);
        }

        [Fact]
        public void SendOfACommandWithoutAnswerTagReturnsTheUnknownAnswerTagError()
        {
            // The same case through Send, which must return the error as its result.
            _transporter = new TlvTransporter(new TlvTransmission(new TcpIpConnection("127.0.0.1", ((IPEndPoint)_listener.LocalEndpoint).Port)));

            var result = _transporter.Send(new TlvCommand((ushort)TlvTag.AnswerGetDeviceIdentification), 500);

            var error = Assert.IsType<TlvTransporterException>(Assert.IsType<TransportErrorEventArgs>(result).Value);
            Assert.Equal("Answer contains unknown Tlv-Tag, maybe device works not correctly.", error.Message);
        }

        [Fact]
        public void ConnectionClosedByThePeerIsOpenedAgain()
        {
            var connection = new TcpIpConnection("127.0.0.1", ((IPEndPoint)_listener.LocalEndpoint).Port);
            TcpClient second = null;
            try
            {
                // After Open, the test acts as the peer: it accepts the first connection and
                // closes it.
                connection.Open();
                // The peer ends the first connection in order; reading it gives no more bytes.
                _listener.AcceptTcpClient().Close();

                // A second accept can only come from the connection opening itself again, since
                // the test makes no further call on it.
                var accepted = _listener.AcceptTcpClientAsync();
                Assert.True(accepted.Wait(5000));
                second = accepted.Result;
            }
            finally
            {
                connection.Close();
                second?.Close();
            }
        }

        [Fact]
        public void ParameterChangeNoticeIsPassedOnAfterARestart()
        {
            var port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _transporter = new TlvTransporter(new TlvTransmission(new TcpIpConnection("127.0.0.1", port)));
            var noticed = new ManualResetEventSlim(false);
            _transporter.ReceivedMessageFromDevice += (sender, e) => noticed.Set();

            // Restart opens the connection, which stays queued at the listener until it is
            // accepted below.
            Assert.True(_transporter.Restart());
            using (var client = _listener.AcceptTcpClient())
            {
                // A notice the client did not request must still be raised through
                // ReceivedMessageFromDevice.
                Write(client.GetStream(), new TlvCommand((ushort)TlvTag.ParameterChangeNotify));

                Assert.True(noticed.Wait(3000));
                // Closed while the peer's end still stands: a peer that closes first sets off a reconnect.
                _transporter.Close();
                // Set to null so that Dispose does not close the transporter a second time.
                _transporter = null;
            }
        }
    }
}
