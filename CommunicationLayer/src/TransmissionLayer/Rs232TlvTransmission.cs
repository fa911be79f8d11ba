/*
 * Runs a stop-and-wait framed protocol over an RS-232 connection. Outgoing payloads are queued,
 * and only one is sent at a time until the device answers with a receipt or a timer expires.
 * Incoming bytes collect in a buffer and are cut into frames: three header bytes, a two-byte
 * length, type, sender, recipient, an optional four-byte message id, payload and a two-byte CRC.
 * Each frame is checked and turned into an answer object, and a serial task queue interprets these
 * in arrival order. Data frames are acknowledged and passed on through DataReceived, while
 * receipts and timeouts end the current send, start the next queued one and report through
 * FinishSent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using CommunicationLayer.Connection;
using CommunicationLayer.Connection.Rs232;
using ExchangeData.DeviceIdentity;
using ExchangeData.TaskScheduler;
using TaldaLix;

namespace CommunicationLayer.TransmissionLayer
{
    /// <summary>
    /// Frame transmission for TLV devices. StartTimeoutTimer casts BaseConnection to
    /// Rs232Connection, so any other connection type fails on the first send.
    /// </summary>
    internal sealed class Rs232TlvTransmission : BaseTransmission
    {
        /// <summary>
        /// Static, so this lock, the timer lock and the event lock are shared by every instance of
        /// the class, not held per instance.
        /// </summary>
        private static readonly object LockWaitingForReceipt = new object();
        /// <summary>
        /// Runs interpretation tasks one after another so received frames are handled in the order
        /// they were parsed.
        /// </summary>
        private readonly SerialTaskQueue _serialTaskQueue = new SerialTaskQueue();
        private static readonly object LockTimeoutTimer = new object();
        private static readonly object LockSynchronSend = new object();
        /// <summary>
        /// Per-instance lock that makes ending the current wait and taking the next queued message
        /// one atomic step.
        /// </summary>
        private readonly object _lockSendNext = new object();
        /// <summary>
        /// One timer reused for every send; its Elapsed handler ends a pending wait as a timeout.
        /// </summary>
        private Timer _timeoutTimer = new Timer();
        /// <summary>
        /// Messages waiting to be sent; Send adds to it and CheckIfYouCanSendNowSomething takes one
        /// at a time.
        /// </summary>
        private readonly ThreadSafeQueue<DataToSendObject> _datasToSend = new ThreadSafeQueue<DataToSendObject>();
        private const TransmitterId PcId = TransmitterId.Pc;
        /// <summary>
        /// Bytes read but not yet consumed; an incomplete frame at the end stays here until later
        /// reads complete it.
        /// </summary>
        private readonly List<byte> _receiveBuffer = new List<byte>();
        /// <summary>
        /// Next V1 message id; starts at 1 and is only used and advanced while the protocol is V1.
        /// </summary>
        private int _currentSendMessageId = 1;
        /// <summary>
        /// Source of the random numbers that tie together the log lines of one received frame.
        /// </summary>
        private readonly Random _random = new Random();
        /// <summary>
        /// Message currently awaiting a receipt; replaced on each send and compared by reference in
        /// SolveWaitForReceiptFault.
        /// </summary>
        private DataToSendObject _dataToSend;

        #region Properties

        private bool _waitingForReceipt;
        /// <summary>
        /// True from the moment a data message is sent until a receipt or timeout ends it; while
        /// true, queued messages are held back.
        /// </summary>
        private bool WaitingForReceipt
        {
            get { lock (LockWaitingForReceipt) { return _waitingForReceipt; } }
            set { lock (LockWaitingForReceipt) { _waitingForReceipt = value; } }
        }

        /// <summary>
        /// Expected sender of accepted frames and recipient of sent ones; frames from any other
        /// sender are dropped during scanning.
        /// </summary>
        internal TransmitterId DeviceId { get; set; }

        /// <summary>
        /// Starts as given to the constructor and switches from Rs232None to Rs232V1 once a V1
        /// frame arrives; no code here switches it back.
        /// </summary>
        internal ProtocolVersion Rs232ProtocolVersion { get; private set; }

        #endregion Properties

        #region Constructors

        internal Rs232TlvTransmission(BaseConnection baseConnection, ProtocolVersion curRs232ProtocolVersion = ProtocolVersion.Rs232None)
            : base(baseConnection)
        {
            DeviceId = TransmitterId.TlvDevices;
            Rs232ProtocolVersion = curRs232ProtocolVersion;
            // Attaches the timeout handler so a timeout is noticed from the first send on.
            RegisterEventHandler();
        }

        #endregion Constructors

        #region Methods

        internal override void Send(byte[] data, short id)
        {
            _datasToSend.Enqueue(new DataToSendObject(id, data));
            // Sends at once only if no receipt is pending; otherwise the message waits until the
            // current one is finished.
            CheckIfYouCanSendNowSomething();
        }

        internal override void Close(bool isRestartDue = false)
        {
            UnregisterEventHandler();

            lock (LockTimeoutTimer)
            {
                if (_timeoutTimer != null)
                {
                    _timeoutTimer.Stop();
                    _timeoutTimer.Close();
                }
            }

            base.Close(isRestartDue);
        }

        protected override void BaseConnection_Read(object sender, ReadDataEventArgs e)
        {
            // Frames may arrive split over several reads, so new bytes are appended and the whole
            // buffer is rescanned.
            _receiveBuffer.AddRange(e.Data);

            var tlvRs232DataObjects = ScanReceiveBuffer();

            // Parsing happens on the thread raising the read event; interpretation is queued, so
            // replies and events keep the frame order.
            _serialTaskQueue.Enqueue(new System.Threading.Tasks.Task(
                () => { InterpretReceivedDataObjects(tlvRs232DataObjects); }));
        }

        /// <summary>
        /// Walks the buffer, turns each complete frame sent from DeviceId to the PC into an answer
        /// object and marks consumed and stray bytes for removal. It stops at the first incomplete
        /// frame, leaving it and everything after it in the buffer. Example in V0: a length field
        /// of 10 means a frame of 3 + 2 + 10 = 15 bytes, of which 7 are type, ids and CRC, leaving
        /// 3 payload bytes.
        /// </summary>
        private Rs232BaseAnswer[] ScanReceiveBuffer()
        {
            var newTlvDataObjects = new Rs232BaseAnswer[0];

            if (_receiveBuffer != null && _receiveBuffer.Count > 0)
            {
                var remIndexes = new List<int>();

                for (var i = 0; i < _receiveBuffer.Count; i++)
                {
                    // Suche den Header einer Nachricht
                    if (_receiveBuffer[i] == Rs232TransmissionHelper.HeaderSequence[0])
                    {
                        // Only the first header byte is present; scanning stops and the byte stays
                        // for the next read.
                        if (i + 1 >= _receiveBuffer.Count)
                        {
                            // Die Gesamtnachricht ist noch nicht ganz da.
                            break;
                        }

                        if (_receiveBuffer[i + 1] == Rs232TransmissionHelper.HeaderSequence[1])
                        {
                            if (i + 2 >= _receiveBuffer.Count)
                            {
                                // Die Gesamtnachricht ist noch nicht ganz da.
                                break;
                            }

                            if (_receiveBuffer[i + 2] == Rs232TransmissionHelper.HeaderSequence[2])
                            {
                                // Header and length field together need five bytes starting at i.
                                if (i + 3 + 2 > _receiveBuffer.Count)
                                {
                                    // Die Gesamtnachricht ist noch nicht ganz da.
                                    break;
                                }

                                // The length counts every byte after the length field and is read
                                // in the machine's byte order by BitConverter.
                                var messageLength = BitConverter.ToUInt16(
                                    _receiveBuffer.GetRange(i + 3, 2).ToArray(),
                                    0);

                                // A whole frame is header (3) + length field (2) + messageLength
                                // bytes.
                                if (i + 3 + 2 + messageLength
                                    > _receiveBuffer.Count)
                                {
                                    // Die Gesamtnachricht ist noch nicht ganz da.
                                    break;
                                }

                                // MessageType, SenderId, RecipientId und ChecksumBytes
                                var minMessageLength = 1 + 2 + 2 + 2;

                                // Shorter frames produce no object, but their bytes are still
                                // removed below.
                                if (messageLength >= minMessageLength)
                                {
                                    var recipient = BitConverter.ToUInt16(
                                        _receiveBuffer.GetRange(i + 8, 2).ToArray(), 0);

                                    var sender = BitConverter.ToUInt16(
                                        _receiveBuffer.GetRange(i + 6, 2).ToArray(), 0);

                                    // Frames not from DeviceId to the PC, or with ids outside
                                    // TransmitterId, are skipped but still consumed.
                                    if (VerifyTransmitterId(recipient, TransmitterId.Pc) && VerifyTransmitterId(sender, DeviceId))
                                    {
                                        // Erzeuge das Answer-Objekt
                                        Rs232MessageType? messageType =
                                            Enum.IsDefined(typeof(Rs232MessageType), _receiveBuffer[i + 5])
                                                ? (Rs232MessageType?)_receiveBuffer[i + 5]
                                                : null;

                                        int? messageId = null;
                                        if (messageType == Rs232MessageType.SendProtVersion1 ||
                                            messageType == Rs232MessageType.ReceiptProtVersion1)
                                        {
                                            // wenn man die Neuere Version empfängt, können wir weiter darauf schließen
                                            if (Rs232ProtocolVersion == ProtocolVersion.Rs232None)
                                            {
                                                // From the first V1 frame on, this instance parses
                                                // every frame with the four-byte id and sends with
                                                // message ids.
                                                Rs232ProtocolVersion = ProtocolVersion.Rs232V1;
                                            }
                                        }

                                        // Seven bytes without an id, eleven with the V1 id; a
                                        // frame shorter than that yields no object.
                                        var headerLength = minMessageLength + (Rs232ProtocolVersion == ProtocolVersion.Rs232V1 ? 4 : 0);

                                        if (messageLength >= headerLength)
                                        {
                                            if (Rs232ProtocolVersion == ProtocolVersion.Rs232V1)
                                            {
                                                // The V1 message id follows the recipient id as four
                                                // bytes at offset 10.
                                                messageId = BitConverter.ToInt32(
                                                    _receiveBuffer.GetRange(i + 10, 4).ToArray(), 0);
                                            }

                                            var rs232DataObject = Rs232TransmissionHelper.GetTlvRs232DataObject(messageType,
                                                (TransmitterId)sender, (TransmitterId)recipient, messageId);

                                            // MessageType, RecipientId, SenderId und alle ChecksumBytes müssen gezogen werden
                                            var dataLength = messageLength - 1 - 2 - 2 - (Rs232ProtocolVersion == ProtocolVersion.Rs232V1 ? 4 : 0) - 2;

                                            // The CRC covers the frame from the first header byte
                                            // to the end of the payload, and the two bytes after
                                            // that are the transmitted checksum; with 3 payload
                                            // bytes that is DataIndex + 3 bytes, then 2 CRC bytes.
                                            var crcBytesMsg = _receiveBuffer.GetRange(i, (int)(Rs232TransmissionHelper.DataIndex(Rs232ProtocolVersion) + dataLength));
                                            var crcBytesCalc = _receiveBuffer.GetRange((int)(i + Rs232TransmissionHelper.DataIndex(Rs232ProtocolVersion) + dataLength),
                                                2).ToArray();
                                            // A bad checksum does not drop the frame; the flag
                                            // lets interpretation answer with a ChecksumError
                                            // receipt or end a wait.
                                            rs232DataObject.ChecksumError = !Crc16Ccitt.CheckDataIntegrity(crcBytesMsg, crcBytesCalc);

                                            // Unknown objects get no payload or error code; they
                                            // only lead to an UnknownDataType receipt later.
                                            if (!(rs232DataObject is Rs232UnknownObject))
                                            {
                                                if (rs232DataObject is Rs232DataSendObject)
                                                {
                                                    ((Rs232DataSendObject)rs232DataObject).Data =
                                                        _receiveBuffer.GetRange(i + Rs232TransmissionHelper.DataIndex(Rs232ProtocolVersion),
                                                            (int)dataLength).ToArray();
                                                }

                                                else if (rs232DataObject is Rs232ReceiptObject)
                                                {
                                                    // A receipt's first payload byte is its error code;
                                                    // a byte outside Rs232ErrorCode leaves ErrorCode
                                                    // null.
                                                    var errorCodeVal = _receiveBuffer[i + Rs232TransmissionHelper.DataIndex(Rs232ProtocolVersion)];
                                                    ((Rs232ReceiptObject)rs232DataObject).ErrorCode = Enum.IsDefined(typeof(Rs232ErrorCode), errorCodeVal)
                                                      ? (Rs232ErrorCode?)errorCodeVal
                                                      : null;
                                                }
                                            }

                                            // The result array grows by one per accepted frame.
                                            Array.Resize(ref newTlvDataObjects, newTlvDataObjects.Length + 1);
                                            newTlvDataObjects[newTlvDataObjects.Length - 1] = rs232DataObject;
                                        }
                                    }
                                }

                                // Every byte of the frame is marked, including frames skipped
                                // above, so none of them is scanned again.
                                for (var j = i; j < i + 3 + 2 + messageLength; j++)
                                {
                                    remIndexes.Add(j);
                                }
                                // minus 1, da nach dem "break" i wieder hochgezählt wird!
                                i = i + 3 + 2 + messageLength - 1;
                            }
                            else
                            {
                                // The first two header bytes matched but not the third, so all
                                // three are discarded and scanning resumes after them.
                                remIndexes.Add(i);
                                remIndexes.Add(i + 1);
                                remIndexes.Add(i + 2);
                                // minus 1, da nach dem "break" i wieder hochgezählt wird!
                                i = i + 2;
                            }
                        }
                        else
                        {
                            // The second byte did not match, so both bytes are discarded.
                            remIndexes.Add(i);
                            remIndexes.Add(i + 1);
                            // minus 1, da nach dem "break" i wieder hochgezählt wird!
                            i++;
                        }
                    }
                    else
                    {
                        // Any byte that cannot start a header is discarded.
                        remIndexes.Add(i);
                    }
                }

                if (remIndexes.Count > 0)
                {
                    // Indexes were collected in ascending order; removing from the highest down
                    // keeps the lower indexes valid.
                    remIndexes.Reverse();

                    foreach (var remIndex in remIndexes)
                    {
                        _receiveBuffer.RemoveAt(remIndex);
                    }
                }
            }

            return newTlvDataObjects;
        }

        protected override void RegisterEventHandler()
        {
            base.RegisterEventHandler();

            // Guards against attaching Elapsed twice, which would run the timeout handler twice
            // per tick.
            if (IsEventHandlerRegistered)
            {// Falls der EventHandler bereits angemeldet ist, kann man diesen nicht nochmals anmelden.
                return;
            }

            lock (LockTimeoutTimer)
            {
                if (_timeoutTimer != null)
                {
                    _timeoutTimer.Elapsed += TimeoutTimerElapsed;
                }
            }

            IsEventHandlerRegistered = true;
        }

        protected override void UnregisterEventHandler()
        {
            base.UnregisterEventHandler();

            if (!IsEventHandlerRegistered)
            {// Falls der EventHandler nicht angemeldet ist, kann man auch keinen EventHandler abmelden.
                return;
            }

            lock (LockTimeoutTimer)
            {
                if (_timeoutTimer != null)
                {
                    _timeoutTimer.Elapsed -= TimeoutTimerElapsed;
                }
            }

            IsEventHandlerRegistered = false;
        }

        /// <summary>
        /// Starts the next send if nothing is pending. Called from Send and, with the lock already
        /// held, from SolveWaitForReceiptFault; Monitor locks are reentrant, so the nested lock
        /// does not block.
        /// </summary>
        private void CheckIfYouCanSendNowSomething()
        {
            lock (_lockSendNext)
            {
                if (WaitingForReceipt || !_datasToSend.Dequeue(out var nextDataToSend))
                {
                    return;
                }

                _dataToSend = nextDataToSend;
                int? messageId = null;
                if (Rs232ProtocolVersion == ProtocolVersion.Rs232V1)
                {
                    // int.MaxValue itself is never sent: at that value the counter restarts at 1,
                    // so ids run from 1 to int.MaxValue - 1.
                    if (_currentSendMessageId == int.MaxValue)
                    {
                        _currentSendMessageId = 1;
                    }
                    messageId = _currentSendMessageId;
                }

                SendDataMessage(messageId);
                if (Rs232ProtocolVersion == ProtocolVersion.Rs232V1)
                {
                    // inkrementiere die messageId nach dem Senden
                    _currentSendMessageId++;
                }
            }
        }

        /// <summary>
        /// Sends _dataToSend as a data frame and arms the timeout. The pending flag and timer are
        /// set before the bytes go out, so a fast receipt already finds WaitingForReceipt true.
        /// </summary>
        private void SendDataMessage(int? messageId = null)
        {
            if (Closed || BaseConnection == null)
            {
                Log.Error(string.Format("Es konnte keine Nachricht an das Gerät gesendet werden. Closed:{0} BaseConnection {1}", Closed, BaseConnection));
                return;
            }

            // Stopping first restarts the full interval for this message.
            StopTimeoutTimer();

            WaitingForReceipt = true;

            var messageType = Rs232ProtocolVersion == ProtocolVersion.Rs232V1
                ? Rs232MessageType.SendProtVersion1
                : Rs232MessageType.SendProtVersion0;
            var dataMessage = Rs232TransmissionHelper.CreateMessageForRs232Transmission(
                messageType, _dataToSend.Buffer, TransmitterId.Pc, DeviceId, messageId);

            StartTimeoutTimer();

            Log.Info(string.Format("DataMessage ans Gerät senden. Type: {0} Messageid:{1}", messageType, messageId));
            Log.Debug(string.Concat("-> ", BaseConnection.Source,
                ": ", dataMessage.ToHexString(true),
                " Payload: ", _dataToSend.Buffer.ToHexString(true),
                " MessageId: ", messageId));
            BaseConnection.Send(dataMessage);
        }

        /// <summary>
        /// Acknowledges a received frame with a one-byte error code as payload; for V1 data frames
        /// the caller passes back the received message id. It leaves the pending-send state
        /// untouched.
        /// </summary>
        private void SendReceiptMessage(Rs232ErrorCode errorCode, int? messageId = null)
        {
            if (Closed || BaseConnection == null)
            {
                Log.Error(string.Format("Es konnte keine Nachricht an das Gerät gesendet werden. Closed:{0} BaseConnection {1}", Closed, BaseConnection));
                return;
            }

            var messageType = Rs232ProtocolVersion == ProtocolVersion.Rs232V1
                ? Rs232MessageType.ReceiptProtVersion1
                : Rs232MessageType.ReceiptProtVersion0;
            var dataMessage = Rs232TransmissionHelper.CreateMessageForRs232Transmission(
                messageType, new[] { (byte)errorCode }, TransmitterId.Pc, DeviceId, messageId);

            if (Closed || BaseConnection == null)
            {
                return;
            }

            Log.Debug(string.Concat("-> ", BaseConnection.Source, ": Acknowledge to device: ", dataMessage.ToHexString(true), " Payload-Errorcode: ", errorCode));
            BaseConnection.Send(dataMessage);
        }

        private void StartTimeoutTimer()
        {
            lock (LockTimeoutTimer)
            {
                if (_timeoutTimer == null)
                {
                    _timeoutTimer = new Timer();
                }

                // Throws InvalidCastException if BaseConnection is not an Rs232Connection.
                var timeOut = ((Rs232Connection)BaseConnection).Rs232TimeOut;

                // Falls das Timeout falsch konfiguriert ist, wird hier ein bestehendes Timeout verwendet.
                _timeoutTimer.Interval = timeOut > 0 ? timeOut : 3000;
                // The timer keeps its default auto-reset, so ticks after the wait has ended are
                // ignored through the WaitingForReceipt check in TimeoutTimerElapsed.
                _timeoutTimer.Start();
            }
        }

        private void StopTimeoutTimer()
        {
            lock (LockTimeoutTimer)
            {
                _timeoutTimer?.Stop();
            }
        }

        #region Received Data Interpretation

        /// <summary>
        /// Runs on the serial task queue and handles the objects in the order the scan produced
        /// them.
        /// </summary>
        private void InterpretReceivedDataObjects(IEnumerable<Rs232BaseAnswer> tlvRs232DataObjects)
        {
            foreach (var rs232DataObject in tlvRs232DataObjects)
            {
                InterpretReceivedDataObject(rs232DataObject);
            }
        }

        private void InterpretReceivedDataObject(Rs232BaseAnswer baseAnswer)
        {
            // in dieser zufälligen Zahl merken wir uns, welche Empfangen, Verarbeitet, Bestätigt- Segmente zusammen gehören
            var tmp = _random.Next();

            // Unknown types are answered with UnknownDataType and no message id, and nothing else
            // happens.
            if (baseAnswer is Rs232UnknownObject invalidObject)
            {
                Log.Debug(string.Format("<- MessageType:{0} Recipient:{1} Sender:{2} MessageId:{3} Zuordnung:{4}",
                                        baseAnswer.Rs232MessageType.ToString(), baseAnswer.Recipient.ToString(),
                                        baseAnswer.Sender.ToString(), invalidObject.MessageId, tmp));
                Log.Info(string.Format("Empfangene Nachricht: Sender:{0} Empfänger:{1} Type:{2} Zuordnung:{3}",
                                        baseAnswer.Sender.ToString(), baseAnswer.Recipient.ToString(),
                                        baseAnswer.Rs232MessageType.ToString(), tmp));
                Log.Info(string.Format("Empfangsbestätigung mit Fehlercode \"UnknownDataType\" senden. Type: {0} Messageid:{1} Zuordnung:{2}",
                                        baseAnswer.Rs232MessageType.ToString(), invalidObject.MessageId, tmp));
                SendReceiptMessage(Rs232ErrorCode.UnknownDataType);
            }

            else if (baseAnswer is Rs232ReceiptObject receiptObject)
            {
                // A receipt arriving after the wait has ended, by timeout or an earlier receipt,
                // is dropped.
                if (!WaitingForReceipt)
                {
                    // Hier läuft das Zeitfenster ab um zu antworten.
                    return;
                }

                // Any receipt with a known code, Ok included, ends the wait, and
                // SolveWaitForReceiptFault maps Ok to a successful FinishSent. A receipt whose
                // code byte was undefined has ErrorCode null and no checksum error, so nothing
                // happens and that send ends by timeout.
                if (receiptObject.ChecksumError || receiptObject.ErrorCode != null)
                {
                    var errorCodeString = receiptObject.ChecksumError
                        ? " Checksummenfehler"
                        : receiptObject.ErrorCode.ToString();
                    var source = BaseConnection == null ? string.Empty : BaseConnection.Source;
                    Log.Debug("<- " + source + ": " + baseAnswer.Rs232MessageType + " " + errorCodeString);
                    Log.Info(string.Format("Empfangene Nachricht: Sender:{0} Empfänger:{1} Type:{2} Zuordnung:{3}",
                                            baseAnswer.Sender.ToString(), baseAnswer.Recipient.ToString(),
                                            baseAnswer.Rs232MessageType.ToString(), tmp));
                    // A checksum error takes precedence over the transmitted code.
                    if (receiptObject.ChecksumError)
                    {
                        SolveWaitForReceiptFault(Rs232ErrorCode.ChecksumError);
                    }
                    else if (receiptObject.ErrorCode != null)
                    {
                        SolveWaitForReceiptFault(receiptObject.ErrorCode.Value);
                    }
                }
            }

            else if (baseAnswer is Rs232DataSendObject dataSendObject)
            {
                // Only V1 data frames carry an id to echo in the receipt; V0 frames get null.
                var messageId = dataSendObject.Rs232MessageType == Rs232MessageType.SendProtVersion1
                    ? ((Rs232DataSendV1Object)dataSendObject).MessageId
                    : (int?)null;

                // A corrupt payload is rejected with a ChecksumError receipt and not passed on.
                if (dataSendObject.ChecksumError)
                {
                    Log.Info(string.Format("Empfangsbestätigung mit Fehlercode Checksumme senden. Type: {0} Messageid:{1} Zuordnung:{2}",
                                            baseAnswer.Rs232MessageType.ToString(), messageId, tmp));
                    SendReceiptMessage(Rs232ErrorCode.ChecksumError, messageId);
                }
                else
                {
                    var source = BaseConnection == null ? string.Empty : BaseConnection.Source;
                    Log.Debug("<- " + source + " : " + dataSendObject.Data.ToHexString(true));
                    Log.Info(string.Format("Empfangene Nachricht: Sender:{0} Empfänger:{1} Type:{2} Zuordnung:{3}",
                                            baseAnswer.Sender.ToString(), baseAnswer.Recipient.ToString(),
                                            baseAnswer.Rs232MessageType.ToString(), tmp));
                    Log.Info(string.Format("Empfangsbestätigung mit \"OK\" senden.Type: {0} Messageid:{1} Zuordnung:{2}",
                                            baseAnswer.Rs232MessageType.ToString(), messageId, tmp));
                    // The receipt goes out before DataReceived is raised, so the device gets its
                    // acknowledgement whatever the handlers do.
                    SendReceiptMessage(Rs232ErrorCode.Ok, messageId);
                    OnDataReceived(new ReadDataEventArgs(dataSendObject.Data));
                }
            }
            else
            {
                // Reached for an answer type that none of the branches above handles.
                Log.Error(string.Format("Fehler: Hier wurde etwas nicht beachtet! Sender:{0} Receipient:{1} Type:{2}",
                          baseAnswer.Sender.ToString(), baseAnswer.Recipient.ToString(), baseAnswer.Rs232MessageType.ToString()));
            }
        }

        #endregion Received Data Interpretation

        #region Event Handling

        internal override event EventHandler<ReadDataEventArgs> DataReceived;

        private void OnDataReceived(ReadDataEventArgs readDataEventArgs)
        {
            // LockSynchronSend is static, so DataReceived and FinishSent handlers of all instances
            // run one at a time.
            lock (LockSynchronSend)
            {
                DataReceived.Raise(this, readDataEventArgs);
            }
        }

        internal override event EventHandler<TransmissionResultEventArgs> FinishSent;

        private void OnFinishDataSend(TransmissionResultEventArgs transmissionResultEventArgs)
        {
            lock (LockSynchronSend)
            {
                FinishSent.Raise(this, transmissionResultEventArgs);
            }
        }

        /// <summary>
        /// Runs on a timer thread; a tick after the wait has already ended does nothing.
        /// </summary>
        private void TimeoutTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (!WaitingForReceipt)
            {
                return;
            }

            SolveWaitForReceiptFault(Rs232ErrorCode.TimeOut);
        }

        #endregion Event Handling

        /// <summary>
        /// Ends the current wait with the given result and sends the next queued message. The timer
        /// thread and the serial queue both call it, so the lock and the reference check let only
        /// the first caller for a given message finish it. FinishSent is raised outside
        /// _lockSendNext, after the next message is already on its way.
        /// </summary>
        private void SolveWaitForReceiptFault(Rs232ErrorCode errorCode)
        {
            // The message is kept before the next one is sent, because sending replaces
            // _dataToSend.
            var finished = _dataToSend;

            lock (_lockSendNext)
            {
                // If the wait for this message has already been ended elsewhere, nothing is done.
                if (!WaitingForReceipt || !ReferenceEquals(finished, _dataToSend))
                {
                    return;
                }

                StopTimeoutTimer();

                WaitingForReceipt = false;

                CheckIfYouCanSendNowSomething();
            }

            // The ReceiptId of the captured message names the send this result belongs to, even
            // though _dataToSend now holds the next one.
            var sentId = finished.ReceiptId;

            // Ok and TimeOut map directly; ChecksumError, UnknownDataType and every other code
            // become Error.
            switch (errorCode)
            {
                case Rs232ErrorCode.Ok:
                    OnFinishDataSend(new TransmissionResultEventArgs(TransmissionErrorCode.Ok, sentId));
                    break;
                case Rs232ErrorCode.TimeOut:
                    OnFinishDataSend(new TransmissionResultEventArgs(TransmissionErrorCode.TimeOut, sentId));
                    break;
                default:
                    OnFinishDataSend(new TransmissionResultEventArgs(TransmissionErrorCode.Error, sentId));
                    break;
            }
        }

        /// <summary>
        /// Accepts only values that are defined TransmitterId members and equal the expected one.
        /// </summary>
        private static bool VerifyTransmitterId(ushort actualTransmitterId, TransmitterId expectedTransmitterId)
        {
            return Enum.IsDefined(typeof(TransmitterId), actualTransmitterId)
                   && actualTransmitterId == (ushort)expectedTransmitterId;
        }
        #endregion Methods
    }
}
