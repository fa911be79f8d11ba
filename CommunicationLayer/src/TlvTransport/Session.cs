/*
 * Carries one TLV request over a shared transmission and turns the device's reply into a single
 * result for a blocked caller. The constructor looks up the answer tag expected for the request,
 * picks a normal or burst send session and subscribes to the transmission's received-data and
 * send-finished events. Start sends, and WaitOne blocks until ReturnValue or InterruptSession
 * signals the reset event. Each incoming read is split into TLV messages: burst control messages
 * drive a receive session whose outcome becomes the result, the matching answer becomes the result
 * directly, and other device commands are raised as notifications. Close releases both
 * sub-sessions and unsubscribes from the transmission.
 */
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using CommunicationLayer.TransmissionLayer;
using log4net;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using ExchangeData.DeviceIdentity;
using ExchangeData.TLV;
using TLV;

namespace CommunicationLayer.TlvTransport
{
    /// <summary>
    /// Not thread safe.
    /// </summary>
    internal sealed class Session : ISession
    {
        /// <summary>
        /// One session per request: it sends the command, collects the matching answer and signals
        /// a waiting caller.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared with other sessions; messages for other requests arrive here too and are filtered
        /// by TransmitId and AnswerCommandTag.
        /// </summary>
        private readonly BaseTransmission _transmission;
        /// <summary>
        /// Normal or burst sender for the request; the send results from BaseTransmissionFinishSent
        /// are passed to it through AcknowledgeOk.
        /// </summary>
        private BaseDataSendSession _dataSendSession;
        /// <summary>
        /// Created only when the device announces a burst carrying this session's answer tag.
        /// </summary>
        private BigDataReceiveSession _receiveSession;
        private TransportEventArgs _returnValue;
        /// <summary>
        /// The RS232 protocol version seen at construction; BaseTransmissionFinishSent compares it
        /// with the transmission's current version after each successful send.
        /// </summary>
        private ProtocolVersion _transpProtocolVersion;
        /// <summary>
        /// Set by any relevant traffic so WaitOne keeps waiting for another timeout period instead
        /// of failing.
        /// </summary>
        private bool _receivedSomething;

        /// <summary>
        /// Stays DateTime.MinValue until Start is called.
        /// </summary>
        public DateTime StartSession { get; private set; } = DateTime.MinValue;

        /// <summary>
        /// Stays -1 when the answer tag is unknown; a -1 wait on the reset event blocks without a
        /// timeout.
        /// </summary>
        public int SessionTimeout { get; } = -1;
        /// <summary>
        /// A manual reset event stays signalled once set, and this class never resets it, so after
        /// a result any later WaitOne returns at once.
        /// </summary>
        private ManualResetEvent _manualResetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Builds a session whose send mode depends on the command size compared with
        /// maxPacketSize.
        /// </summary>
        public Session(BaseTransmission transmission, short id, TlvCommand tlvDataToSend, int sessionTimeout, uint maxPacketSize)
        {
            var answerCommandTag = TlvInterpreter.GetAnswerCommandTag(tlvDataToSend.TlvTag);
            Log.Debug($"Session erstellt.{id}");

            // Only RS232 transmissions report a protocol version; on other transmissions the field
            // keeps its default value.
            if (transmission is Rs232TlvTransmission rs232Transmission)
            {
                _transpProtocolVersion = rs232Transmission.Rs232ProtocolVersion;

            }

            if (answerCommandTag != null)
            {
                SessionTimeout = sessionTimeout;
                TransmitId = id;
                AnswerCommandTag = (ushort) answerCommandTag;
                RequestCommandTag = tlvDataToSend.TlvTag;
                _transmission = transmission;

                // Commands larger than one packet go out as a burst transfer; the rest are sent in
                // a single message.
                if (tlvDataToSend.ObjectLength > maxPacketSize)
                {
                    // Example: with maxPacketSize 256, a 300-byte command goes out as a burst,
                    // while one of exactly 256 bytes is sent as a normal message.
                    _dataSendSession = new BigDataSendSession(this, tlvDataToSend, maxPacketSize, sessionTimeout);
                }
                else
                {
                    _dataSendSession = new NormalDataSendSession(this, tlvDataToSend);
                }

                RegisterEventhandler();
            }
            else
            {
                // With no known answer tag nothing is registered or sent and the error is
                // delivered to the next wait.
                InterruptSession(new TlvTransporterException(Resources.TlvUnknownAnswerTag));
            }
        }

        /// <summary>
        /// Variant for a command with a separate payload: the data is always sent through a burst
        /// session, whatever its size.
        /// </summary>
        public Session(BaseTransmission transmission, short id, TlvCommand tlvDataToSend, byte[] data, int sessionTimeout, uint maxPacketSize)
        {
            var answerCommandTag = TlvInterpreter.GetAnswerCommandTag(tlvDataToSend.TlvTag);

            if (transmission is Rs232TlvTransmission rs232Transmission)
            {
                _transpProtocolVersion = rs232Transmission.Rs232ProtocolVersion;

            }

            if (answerCommandTag != null)
            {
                SessionTimeout = sessionTimeout;
                TransmitId = id;
                AnswerCommandTag = (ushort)answerCommandTag;
                RequestCommandTag = tlvDataToSend.TlvTag;
                _transmission = transmission;
                _dataSendSession = new BigDataSendSession(this, tlvDataToSend, data, maxPacketSize, sessionTimeout);
                RegisterEventhandler();
            }
            else
            {
                InterruptSession(new TlvTransporterException(Resources.TlvUnknownAnswerTag));
            }
        }

        /// <summary>
        /// Matched against the DataPackageId of send results and against the RequestHandle of
        /// incoming burst messages.
        /// </summary>
        public short TransmitId { get; }

        /// <summary>
        /// The tag a reply must carry to count as the answer to this request.
        /// </summary>
        public ushort AnswerCommandTag { get; }

        public ushort RequestCommandTag { get; }

        internal TransportEventArgs ReturnValue
        {
            get => _returnValue;
            set
            {
                // Null results are dropped so a failed cast in a burst handler cannot wake the
                // waiter without a value.
                if (value is null)
                {
                    return;
                }
                Log.Debug($"Geräteantwort erhalten. ReturnArgumentTyp: {value.GetType().FullName}");
                // A later non-null value replaces an earlier one, and the last value written is
                // what the waiter reads.
                _returnValue = value;
                _manualResetEvent.Set();
            }
        }

        public event EventHandler<EventArgs> BurstSequenceReceived;

        public event EventHandler<EventArgs> GotMessageFromDevice;

        public void Start()
        {
            // Recorded before sending, so it marks the moment the request was started.
            StartSession = DateTime.Now;
            // Null when the answer tag is unknown: the constructor has already set the error.
            _dataSendSession?.Start();
        }

        /// <summary>
        /// Waits in SessionTimeout steps and restarts the wait while traffic keeps arriving, so a
        /// slow but active device is not timed out.
        /// </summary>
        public bool WaitOne()
        {
            bool returnValue;

            do
            {
                _receivedSomething = false;
                // Example: with a 5000 ms timeout and burst traffic arriving at 3 s, the first
                // wait times out with the flag set and a new 5000 ms wait starts; a period with no
                // traffic ends the loop and returns false.
                returnValue = _manualResetEvent.WaitOne(SessionTimeout);

            } while (_receivedSomething && !returnValue);

            return returnValue;
        }

        public void Close()
        {
            Log.Warn($"Session geschlossen. TransmitId:{TransmitId}");
            // Both sub-sessions are closed and cleared, so calling Close twice only logs and
            // unsubscribes again.
            _dataSendSession?.Close();
            _dataSendSession = null;
            _receiveSession?.Close();
            _receiveSession = null;
            // Unsubscribes from the transmission; without this the shared transmission would keep
            // routing traffic to a closed session. Unset (and nothing registered) when the answer
            // tag is unknown.
            if (_transmission != null)
            {
                _transmission.DataReceived -= BaseTransmissionDataReceived;
                _transmission.FinishSent -= BaseTransmissionFinishSent;
            }
        }

        public void ReceiveControlCommand(TlvCommand controlCommand)
        {
            if (controlCommand != null)
            {
                // Only burst sends wait for control answers, and only tags the send session
                // currently expects are passed on.
                if (_dataSendSession as BigDataSendSession is BigDataSendSession bds)
                {
                    if (bds.ExpectedDeviceAnswers.Contains(controlCommand.TlvTag))
                    {
                        // The burst send session is given the close-burst answer so it can finish
                        // or fail its transfer.
                        bds.GetAnswer(controlCommand);
                    }
                }
            }
        }

        public void AcknowledgeOk(bool success)
        {
            // Passes the send result on to the send session, which decides whether to send more,
            // finish or fail.
            _dataSendSession.GetReceipt(success);
        }

        public void Send(TlvComplex tlvComplex)
        {
            // Each piece is tagged with TransmitId so its send result is routed back to this
            // session.
            _transmission.Send(tlvComplex.ToByteStream(), TransmitId);
        }

        /// <summary>
        /// Writes the field directly, without going through ReturnValue, so the waiter wakes with a
        /// TransportErrorEventArgs holding the exception.
        /// </summary>
        public void InterruptSession(Exception exception)
        {
            _returnValue = new TransportErrorEventArgs(exception);
            _manualResetEvent.Set();
        }

        private void RegisterEventhandler()
        {
            _transmission.DataReceived += BaseTransmissionDataReceived;
            _transmission.FinishSent += BaseTransmissionFinishSent;
        }

        private void BaseTransmissionDataReceived(object sender, ReadDataEventArgs e)
        {
            if (e?.Data is null)
            {
                return;
            }

            var readData = e.Data;
            // Parsing starts at the beginning of the received buffer.
            var firstIndex = 0;
            // One read may hold several messages; each is handled in turn and answers to this
            // request end processing.
            var tlvComplexCommands = TlvInterpreter.InterpretTlvStream(readData, firstIndex).ToList();
            if (tlvComplexCommands.Count == 0)
            {
                return;
            }

            // Reversing and then walking from the end handles messages in their original order and
            // lets entries be removed while looping.
            tlvComplexCommands.Reverse();

            // Every message of this read that is not a final answer is removed at the end of its
            // iteration, so the list shrinks as the loop runs.
            for (var i = tlvComplexCommands.Count - 1; i >= 0; i--)
            {
                if (!(tlvComplexCommands[i] is TlvCommand))
                {
                    continue;
                }

                var tlvCommmand = (TlvCommand)tlvComplexCommands[i];
                if (CheckIfMessageIsControlCommand(tlvCommmand))
                {
                    // Any burst control message counts as traffic, even one meant for another
                    // request, and so extends WaitOne.
                    _receivedSomething = true;
                    if (tlvCommmand.TlvTag == (ushort)TlvTag.CommandCloseTransferBurstOk ||
                        tlvCommmand.TlvTag == (ushort)TlvTag.CommandCloseTransferBurstFailed)
                    {
                        ReceiveControlCommand(tlvCommmand);
                    }
                    else if (tlvCommmand.TlvTag == (ushort)TlvTag.BeginRequestTransferBurst)
                    {
                        // The announcement names the answer tag it carries either inside a
                        // RequestSendAppLevelTlv or inside a RequestSendAppLevelData element, and
                        // each must appear exactly once.
                        if (TlvInterpreter.CountTlvTag((ushort)TlvTag.RequestSendAppLevelTlv, tlvCommmand) == 1)
                        {
                            var requestSendAppLevelTlv = TlvInterpreter.GetTlvComplexObjects(
                                (ushort)TlvTag.RequestSendAppLevelTlv, tlvCommmand).First();

                            var commandAnswerByteArray = TlvInterpreter.GetTlvPrimitiveValue(
                                (ushort)TlvTag.CommandTag, requestSendAppLevelTlv);

                            if (commandAnswerByteArray != null)
                            {
                                var commandAnswerValue = (ushort)TlvDataDeserializer.DeserializeIntValue(commandAnswerByteArray);
                                if (Enum.IsDefined(typeof(TlvTag), commandAnswerValue))
                                {
                                    if (commandAnswerValue == AnswerCommandTag)
                                    {
                                        // Only the first begin-burst announcement starts a receive
                                        // session; repeats are ignored.
                                        if (_receiveSession == null)
                                        {
                                            _receiveSession = new BigDataReceiveSession(_transmission, TransmitId, commandAnswerValue, SessionTimeout);
                                            // The outcome of the burst becomes the session's
                                            // result, which wakes WaitOne.
                                            _receiveSession.BurstFinished += (s, args) => ReturnValue = (TransportEventArgs)args;
                                            _receiveSession.BurstFailed += (s, args) => ReturnValue = (TransportErrorEventArgs)args;
                                            _receiveSession.Start();
                                        }
                                    }
                                }
                            }
                        }
                        else if (TlvInterpreter.CountTlvTag((ushort)TlvTag.RequestSendAppLevelData, tlvCommmand) == 1)
                        {
                            var appLevelData = TlvInterpreter.GetTlvComplexObjects(
                                (ushort)TlvTag.RequestSendAppLevelData, tlvCommmand).First();

                            var commandAnswerByteArray = TlvInterpreter.GetTlvPrimitiveValue(
                                (ushort)TlvTag.CommandTag, appLevelData);

                            if (commandAnswerByteArray != null)
                            {
                                var commandAnswerValue = (ushort)TlvDataDeserializer.DeserializeIntValue(commandAnswerByteArray);
                                if (Enum.IsDefined(typeof(TlvTag), commandAnswerValue))
                                {
                                    if (commandAnswerValue == AnswerCommandTag)
                                    {
                                        if (_receiveSession == null)
                                        {
                                            // This variant passes the announcement's app-level
                                            // data element to the receive session.
                                            _receiveSession = new BigDataReceiveSession(_transmission, TransmitId, commandAnswerValue, appLevelData, SessionTimeout);
                                            _receiveSession.BurstFinished += (s, args) => ReturnValue = (TransportEventArgs)args;
                                            _receiveSession.BurstFailed += (s, args) => ReturnValue = (TransportErrorEventArgs)args;
                                            _receiveSession.Start();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (tlvCommmand.TlvTag == (ushort)TlvTag.FinishTransferBurst ||
                             tlvCommmand.TlvTag == (ushort)TlvTag.TransferBurst)
                    {
                        // The request handle inside the burst message identifies the session it
                        // belongs to; a missing handle leaves requestHandle null and the message
                        // is skipped.
                        var requestHandle = TlvDataDeserializer.DeserializeIntValue(TlvTag.RequestHandle, TlvInterpreter.GetTlvPrimitiveValue((ushort) TlvTag.RequestHandle, tlvCommmand));
                        if (requestHandle != null && TransmitId == requestHandle)
                        {
                            // Raised before the message is forwarded to the receive session, so
                            // listeners see each burst sequence of this request.
                            BurstSequenceReceived?.Invoke(this, new EventArgs());
                            // A burst or finish message with this handle before a begin-burst, or
                            // after Close, has no receive session and is passed over.
                            _receiveSession?.GetAnswer(tlvCommmand);
                        }
                    }
                }
                else if (CheckAcknowledgeForLastRequest(tlvCommmand))
                {
                    _receivedSomething = true;
                    // The answer's return code decides whether it is final or only an interim
                    // reply.
                    var byteArray = TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.ReturnCode, tlvCommmand);

                    if (byteArray != null)
                    {
                        var value = TlvDataDeserializer.DeserializeIntValue(byteArray);
                        if (Enum.IsDefined(typeof(ApplicationReturnCode), value))
                        {
                            // A pending return code is only an interim reply; the session keeps
                            // waiting for the final answer.
                            if (value == (int)ApplicationReturnCode.Pending)
                            {
                                tlvComplexCommands.RemoveAt(i);
                                continue;
                            }
                        }
                    }

                    // A final answer ends processing of this read: any messages after it in the
                    // same buffer are not handled by this session.
                    tlvComplexCommands.RemoveAt(i);
                    ReturnValue = new TlvTransportEventArgs(tlvCommmand);
                    return;
                }
                else if (CheckIfMessageIsDeviceInfo(tlvCommmand))
                {
                    _receivedSomething = true;
                    // Device commands that are not answers are raised as notifications and never
                    // become the result of the request.
                    GotMessageFromDevice?.Invoke(this, new TlvTransportEventArgs(tlvCommmand));
                }

                tlvComplexCommands.RemoveAt(i);
            }
        }

        private void BaseTransmissionFinishSent(object sender, TransmissionResultEventArgs e)
        {
            // Only send results for this session's id are handled, so the else branches calling
            // the receive session never run.
            if (e != null && TransmitId == e.DataPackageId)
            {
                _receivedSomething = true;
                // After a successful send the RS232 protocol version is checked, because the
                // transmission may have switched versions during the exchange.
                if(e.TransmissionErrorCode == TransmissionErrorCode.Ok)
                {
                    AcknowledgeOk(true);
                    if (_transmission is Rs232TlvTransmission rs232Trans)
                    {
                        var newVersion = rs232Trans.Rs232ProtocolVersion;
                        if (_transpProtocolVersion != newVersion)
                        {
                            // Only a switch to version 1 is reported; other changes leave the
                            // stored version unchanged.
                            if (newVersion == ProtocolVersion.Version1)
                            {
                                _transpProtocolVersion = newVersion;
                                // The protocol change becomes the session's result and wakes the
                                // waiter instead of a device answer.
                                ReturnValue = new TlvTransportProtocolChangedEventArgs(newVersion);
                            }
                        }
                    }
                }
                else if (e.TransmissionErrorCode == TransmissionErrorCode.Error)
                {
                    Log.Debug("Fehler beim Versenden einer Nachricht aufgetreten.");
                    if (TransmitId == e.DataPackageId)
                    {
                        AcknowledgeOk(false);
                    }
                    else
                    {
                        _receiveSession.GetMessageSuccessful(false);
                    }
                }
                else if (e.TransmissionErrorCode == TransmissionErrorCode.TimeOut)
                {
                    Log.Debug("TimeOut beim Versenden einer Nachricht aufgetreten.");
                    if (TransmitId == e.DataPackageId)
                    {
                        AcknowledgeOk(false);
                    }
                    else
                    {
                        _receiveSession.GetMessageSuccessful(false);
                    }
                }
            }
        }

        private bool CheckIfMessageIsControlCommand(TlvCommand tlvMessage)
        {
            if (tlvMessage != null)
            {
                // These five tags make up the burst protocol; each is handled above in
                // BaseTransmissionDataReceived.
                if (tlvMessage.TlvTag == (ushort)TlvTag.CommandCloseTransferBurstOk ||
                    tlvMessage.TlvTag == (ushort)TlvTag.FinishTransferBurst ||
                    tlvMessage.TlvTag == (ushort)TlvTag.CommandCloseTransferBurstFailed ||
                    tlvMessage.TlvTag == (ushort)TlvTag.BeginRequestTransferBurst ||
                    tlvMessage.TlvTag == (ushort)TlvTag.TransferBurst)
                {
                    return true;
                }
            }

            return false;
        }

        private bool CheckAcknowledgeForLastRequest(TlvCommand tlvMessage)
        {
            // A message counts as the reply only if its tag is an answer tag and is the exact one
            // expected for this request.
            return CheckIfMessageIsAnswerCommand(tlvMessage) && AnswerCommandTag == tlvMessage.TlvTag;
        }

        private bool CheckIfMessageIsAnswerCommand(TlvCommand tlvMessage)
        {
            if (tlvMessage != null && TlvInterpreter.IsAnswerCommandTag(tlvMessage.TlvTag))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Device-initiated commands that are not answers are forwarded as notifications, not as
        /// the request's result.
        /// </summary>
        private bool CheckIfMessageIsDeviceInfo(TlvCommand tlvCommand)
        {
            // The caller has already cast the message from a non-null list entry, so no null check
            // is done here.
            return TlvInterpreter.IsCommandTag(tlvCommand.TlvTag) && !TlvInterpreter.IsAnswerCommandTag(tlvCommand.TlvTag);
        }
    }
}
