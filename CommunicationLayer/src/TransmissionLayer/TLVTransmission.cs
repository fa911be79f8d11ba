/*
 * Carries TLV byte streams over a BaseConnection and serializes outgoing messages. Outgoing
 * messages are queued in _datasToSend. On non-TCP connections only one is in flight at a time, and
 * the next is dequeued once a single-byte receipt or the timeout ends the current one, with
 * FinishSent reporting the outcome. On TCP/IP each Send dequeues a message at once, no timeout
 * runs and single-byte receipts are ignored. Incoming TCP/IP data is split into whole TLV packets
 * by ScanReceivedTcpBuffer, keeping partial bytes for the next read. Other connections treat each
 * read as one message, and multi-byte messages raise DataReceived and can be answered with a 0x00
 * receipt.
 */
using CommunicationLayer.Connection;
using CommunicationLayer.Connection.TcpIp;
using TaldaLix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CommunicationLayer.TransmissionLayer
{
	internal sealed class TlvTransmission : BaseTransmission
    {
        #region Variables
        /// <summary>
        /// Bytes of a packet whose end has not arrived yet. They are put back in front of the
        /// receive buffer on the next scan.
        /// </summary>
        private List<byte> _incompleteBytes = new List<byte>();
        /// <summary>
        /// These lock objects are static, so every TlvTransmission instance shares them.
        /// </summary>
        private static readonly object _lockTimeoutTimer = new object();
        private static readonly object _lockWaitingForReceipt = new object();
        private static readonly object _lockCountdownForResends = new object();
        private static readonly object _lockReceiveBuffer = new object();
        private static readonly object _lockSynchronSend = new object();
        private static readonly object _lockTryReset = new object();
        private readonly bool _sendReceiptToDevice;
        private readonly bool _receiveReceiptToDevice;
        private readonly ThreadSafeQueue<DataToSendObject> _datasToSend = new ThreadSafeQueue<DataToSendObject>();
        private bool _waitingForReceipt;
        /// <summary>
        /// Sends left for the message in flight. A first attempt sets it to 3, and every send,
        /// including resends after a timeout or a busy code, decrements it.
        /// </summary>
        private uint _countdownForResends;
        private List<byte> _receiveBuffer = new List<byte>();
        private System.Timers.Timer _timeoutTimer = new System.Timers.Timer();
        /// <summary>
        /// The message currently in flight. Its ReceiptId is what FinishSent reports, so it must be
        /// read before the next message replaces it.
        /// </summary>
        private DataToSendObject _dataToSend;
        /// <summary>
        /// Allows one connection reset per message once the resend countdown is used up. Each first
        /// attempt sets it to true again.
        /// </summary>
        private bool _tryReset = true;
        #endregion Variables

        #region Events

        internal override event EventHandler<ReadDataEventArgs> DataReceived;
        internal override event EventHandler<TransmissionResultEventArgs> FinishSent;

        #endregion Events

        #region Properties
        private uint CountdownForResends
        {
            get { lock(_lockCountdownForResends) { return _countdownForResends; } }
            set { lock(_lockCountdownForResends) { _countdownForResends = value; } }
        }

        private bool TryReset
        {
            get { lock(_lockTryReset) { return _tryReset; } }
            set { lock(_lockTryReset) { _tryReset = value; } }
        }

        private bool WaitingForReceipt
        {
            get { lock(_lockWaitingForReceipt) { return _waitingForReceipt; } }
            set { lock(_lockWaitingForReceipt) { _waitingForReceipt = value; } }
        }
        #endregion

        #region Construtor

        /// <summary>
        /// Without receipts in either direction (TCP/IP).
        /// </summary>
        internal TlvTransmission(BaseConnection baseConnection) : this(baseConnection, false, false)
        {
        }

        /// <summary>
        /// RegisterEventHandler attaches the timeout handler here; the receipt flags are only
        /// stored and do not affect registration.
        /// </summary>
        internal TlvTransmission(BaseConnection baseConnection, bool sendReceiptToDevice, bool receiveReceiptToDevice) : base(baseConnection)
        {
            RegisterEventHandler();
            _sendReceiptToDevice = sendReceiptToDevice;
            _receiveReceiptToDevice = receiveReceiptToDevice;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Handlers are removed before the timer is stopped and closed, so a late Elapsed cannot
        /// trigger a resend on a closing connection.
        /// </summary>
        internal override void Close(bool isRestartDue = false)
        {
            UnregisterEventHandler();
            lock(_lockTimeoutTimer)
            {
                if(_timeoutTimer != null)
                {
					_timeoutTimer.Stop();
                    _timeoutTimer.Close();
                }
            }

            base.Close(isRestartDue);
        }
		#endregion

		#region Private and protected Methods

		protected override void BaseConnection_Read(object sender, ReadDataEventArgs e)
        {
            Log.Debug("<- " + BaseConnection.Source + ": " + e.Data.ToHexString(true));

            //Wenn TCP/IP, dann sollten pro Puffer die Packete abgearbeitet werden.
            if(BaseConnection is TcpIpConnection)
            {
                _receiveBuffer.AddRange(e.Data);
                var newdata = ScanReceivedTcpBuffer();

                foreach(var b in newdata)
                {
                    InterpretReceivedData(b);
                }
            }
            //Wenn alles andere, dann sollten alle Daten sofort abgearbeitet werden.
            else
            {
                InterpretReceivedData(e.Data);
            }
        }
     

        /// <summary>
        /// On TCP/IP the bytes are copied into a new array before queuing, so later changes the
        /// caller makes to data do not reach the queued message.
        /// </summary>
        internal override void Send(byte[] data, short id)
        {
            if(BaseConnection is TcpIpConnection)
            {
                var dataAsList = new List<byte>(data);
                _datasToSend.Enqueue(new DataToSendObject(id, dataAsList.ToArray()));
            }
            else
            {
                _datasToSend.Enqueue(new DataToSendObject(id, data));
            }
            CheckIfYouCanSendNowSomething();
        }

        protected override void RegisterEventHandler()
        {
            base.RegisterEventHandler();

            // The flag keeps the timeout handler from being attached twice when registration runs
            // again.
            if(!IsEventHandlerRegistered)
            {
                lock(_lockTimeoutTimer)
                {
					if(_timeoutTimer != null)
					{
						_timeoutTimer.Elapsed += TimeoutTimerElapsed;
					}
                }

                IsEventHandlerRegistered = true;
            }
        }

        protected override void UnregisterEventHandler()
        {
            base.UnregisterEventHandler();

            if(IsEventHandlerRegistered)
            {
                lock(_lockTimeoutTimer)
                {
					if(_timeoutTimer != null)
					{
						_timeoutTimer.Elapsed -= TimeoutTimerElapsed;
					}
                }

                Log.Debug(BaseConnection.Source + "EventHandler deregistriert.");
                IsEventHandlerRegistered = false;
            }
        }
       
        #region Data Methods
        /// <summary>
        /// Each packet is a 2-byte tag and a 2-byte length read by BitConverter in machine byte
        /// order, followed by that many bytes. Example: a length field of 5 gives a 9-byte packet.
        /// With 12 bytes buffered, 9 are returned, and the remaining 3 are too short for a header,
        /// so they wait in _incompleteBytes.
        /// </summary>
        private IEnumerable<byte[]> ScanReceivedTcpBuffer()
        {
            const int offsetDataLength = 4;
            var taglen = default(bool);
            var data = new List<byte[]>();
            // Putting the leftover first rejoins a packet that was split across two reads.
            if(_incompleteBytes?.Any() == true)
            {
                _receiveBuffer.InsertRange(0, _incompleteBytes);
                _incompleteBytes = new List<byte>();
            }

            // The loop runs again only after a whole packet was taken, so it ends on an empty
            // buffer, a partial packet or an invalid header.
            do
            {
                taglen = false;
                if(_receiveBuffer?.Any() == true)
                {
                    // Fewer than 4 bytes cannot hold the tag and length, so they are kept until
                    // more data arrives.
                    if(_receiveBuffer.Count < 4)
                    {
                        _incompleteBytes = _receiveBuffer.GetRange(0, _receiveBuffer.Count);
                        _receiveBuffer.Clear();
                        break;
                    }

                    // The length field counts only the value bytes, so the 4 header bytes are
                    // added to get the packet size.
                    var datalen = BitConverter.ToInt16(_receiveBuffer.GetRange(2, 2).ToArray(), 0) + offsetDataLength;
                    var tag = (ushort)BitConverter.ToInt16(_receiveBuffer.GetRange(0, 2).ToArray(), 0);
                    var hasTag = TLV.TlvInterpreter.IsCommandTag(tag) || TLV.TlvInterpreter.IsAnswerCommandTag(tag) || TLV.TlvInterpreter.IsComplexTag(tag) || TLV.TlvInterpreter.IsPrimitiveTag(tag);
                    // These checks only log; the branch below decides whether the bytes are taken,
                    // kept or dropped.
                    if(datalen < 1)
                    {
                        Log.Error("Fehler in den Empfangsbuffer-Daten. Die Empfangene Datenlänge ist 0 oder kleiner.");
                    }

                    if(!hasTag)
                    {
                        Log.Error("Fehler im Emfpangsbuffer. Es ist kein gültiger TlvTag vorhanden.");
                    }

                    // A packet is only taken when it has a known tag, a positive length and is
                    // fully present. A valid but partial packet is stored as incomplete, a buffer
                    // with an invalid header is dropped, and the loop stops.
                    if(datalen > 0 && _receiveBuffer.Count >= datalen && hasTag)
                    {
                        data.Add(_receiveBuffer.GetRange(0, datalen).ToArray());
                        _receiveBuffer.RemoveRange(0, datalen);
                        taglen = true;
                    }
                    else if(datalen > 0 && hasTag)
                    {
                        _incompleteBytes = _receiveBuffer.GetRange(0, _receiveBuffer.Count);
                        _receiveBuffer.Clear();
                        break;
                    }
                    else
                    {
                        _receiveBuffer.Clear();
                        break;
                    }
                }
            }
            while(taglen);
            return data;
        }
        #endregion

        #region Send Data

        /// <summary>
        /// Sets up the timeout before the bytes leave, so a fast receipt cannot arrive while the
        /// timer is still stopped. A first attempt allows 3 sends and one connection reset. On
        /// TCP/IP no receipt comes, so no timeout is set up there.
        /// </summary>
        private void SendDataMessage(bool firstAttempt)
        {
            if(Closed == false && BaseConnection != null)
            {
                // Stopping first keeps a timeout from the previous attempt from firing while this
                // one is set up.
                StopTimeoutTimer();
                
                WaitingForReceipt = true;

                if (firstAttempt)
                {
                    CountdownForResends = 3;
                    TryReset = true;
                }

                // On a first attempt this leaves 2, so up to two more sends follow before a reset
                // is needed.
                CountdownForResends--;

                Log.Debug("-> " + BaseConnection.Source + ": " + _dataToSend.Buffer.ToHexString(true));
                if(!(BaseConnection is TcpIpConnection))
                {
                    StartTimeoutTimer();
                }
                BaseConnection.Send(_dataToSend.Buffer);
            }
            else
            {
                Log.Error(BaseConnection != null ? BaseConnection.Source + ": " : GetType().Name + " bzw. Verbindung wurde geschlossen.");
            }
        }

        /// <summary>
        /// At most one message is dequeued per call. On non-TCP links a queued message waits until
        /// a receipt or the timeout path calls this again.
        /// </summary>
        private void CheckIfYouCanSendNowSomething()
        {
            //Entweder keine Bedingungen abwarten oder auf TCP/IP gesendet werden soll. Dort wird am Puffer bereits ein TLV-Object abgelegt und der ErrorCode wird über TCP/IP nicht zurückgesendet.
            if(!WaitingForReceipt || BaseConnection is TcpIpConnection)
            {
                if(_datasToSend.Dequeue(out var datatoSend))
                {
                    _dataToSend = datatoSend;
                    SendDataMessage(true);
                    return;
                }
            }

            //Falls nicht auf TCP/IP gesendet wird, der Text ausgeben, dass es nicht gesendet wurde.
            if(!(BaseConnection is TcpIpConnection) && WaitingForReceipt)
            {
                Log.Debug("Auf dem Port: " + (BaseConnection != null ? BaseConnection.Source : GetType().Name) + " kann noch nicht gesendet werden. Warte auf eine Empfangsbestätigung.");
            }
        }

        /// <summary>
        /// A single byte is treated as a receipt code for the message in flight, and longer input
        /// as data. The lock keeps these updates from running for two reads at once.
        /// </summary>
        private void InterpretReceivedData(byte[] bytes)
        {
            lock(_lockReceiveBuffer)
            {
                if(bytes?.Length > 0)
                {
                    // Any incoming bytes stop the receipt timeout, not only receipt codes.
                    StopTimeoutTimer();

                    if(bytes.Length == 1)
                    {
                        //Falls die Verbindung TCP/IP ist, den Receipt ignorieren.
                        if (BaseConnection is TcpIpConnection)
                        {
                            return;
                        }
                        
                        //ErrorCode Ok
                        if(bytes[0] == 0x00)
                        {
                            // The waiting flag is cleared and the id taken before the next message
                            // is started, because CheckIfYouCanSendNowSomething replaces
                            // _dataToSend. FinishSent is raised after the next send has begun.
                            WaitingForReceipt = false;
                            var id = _dataToSend.ReceiptId;
                            CheckIfYouCanSendNowSomething();
                            OnFinishDataSend(new TransmissionResultEventArgs(TransmissionErrorCode.Ok, id));
                        }
                        //ErrorCode Busy
                        else if(bytes[0] == 0x05)
                        {
                            // Busy resends use only the countdown, not the reset. Trace: after the
                            // first send it is 2, so two more sends are made, each one second
                            // later on the receiving thread, before the message fails with Error.
                            if(CountdownForResends > 0)
                            {
                                Log.Warn(BaseConnection.Source + ": Gerät ist ausgelastet. Sende nach Wartezeit nochmal.");
                                Thread.Sleep(1000);
                                SendDataMessage(false);
                            }
                            else
                            {
                                Log.Error(BaseConnection.Source + ": Gerät ist immer noch ausgelastet. Gebe auf.");
                                WaitingForReceipt = false;
                                // The id is taken before the next message replaces _dataToSend.
                                var id = _dataToSend.ReceiptId;
                                CheckIfYouCanSendNowSomething();
                                OnFinishDataSend(new TransmissionResultEventArgs(TransmissionErrorCode.Error, id));
                            }
                        }
                        //Incorrect Length
                        else if(bytes[0] == 0x06)
                        {
                            Log.Error(BaseConnection.Source + ": Gesendetes Paket zu groß! Es kann nicht mehr sinnvoll mit dem Gerät kommuniziert werden.");
                            WaitingForReceipt = false;
                            // The id is taken before the next message replaces _dataToSend.
                            var id = _dataToSend.ReceiptId;
                            CheckIfYouCanSendNowSomething();
                            OnFinishDataSend(new TransmissionResultEventArgs(TransmissionErrorCode.Error, id));
                        }
                    }
                    else
                    {
                        //Empfangsbestätigung senden:
                        if(Closed == false && BaseConnection != null)
                        {
                            if(_sendReceiptToDevice)
                            {
                                // A one-byte array holds 0x00, the same ok code this class accepts
                                // as a receipt.
                                BaseConnection.Send(new byte[1]);
                                Log.Debug("-> " + BaseConnection.Source + "ErrorCode:  Ok (no error)");
                            }
                        }
                        else
                        {
                            Log.Error(BaseConnection != null ? BaseConnection.Source + ": " : GetType().Name + " bzw. Verbindung wurde geschlossen.");
                        }                        
                        // DataReceived is raised even when the connection is closed and no receipt
                        // could be sent.
                        OnDataReceived(new ReadDataEventArgs(bytes));
                    }
                }
            }
        }
        #endregion Send Data

        #region Timer
        private void StartTimeoutTimer()
        {
            lock(_lockTimeoutTimer)
            {
                // The receipt timeout is fixed at 5000 ms for every attempt.
                _timeoutTimer.Interval = 5000;
                _timeoutTimer.Start();
            }
        }

        private void StopTimeoutTimer()
        {
            lock(_lockTimeoutTimer)
            {
                _timeoutTimer.Stop();
            }
        }

        private void TimeoutTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed can still fire after a receipt has cleared the flag; then nothing is resent.
            if(WaitingForReceipt)
            {
                StopTimeoutTimer();
                
                // Trace per message: three sends use up the countdown, then one reset sets it to 3
                // again and three more sends follow. The seventh timeout reports TimeOut, about
                // six 5-second waits after the first send.
                if(CountdownForResends > 0 || TryReset)
                {
                    //Falls kein Countdown mehr vorhanden ist, aber es erlaubt wird, nochmal einen Verbindungsreset durchzuführen, diesen durchführen und weiter den Verbindungsreset bis zu den im Countdown enthaltenen Werten wieder wiederholen.
                    if (CountdownForResends < 1)
                    {
                        Log.Debug("Es sind keine Daten angekommen. Führe Verbindungsreset durch und wiederhole " + 3 + " mal.");
                        BaseConnection.Reset();
                        TryReset = false;
                        CountdownForResends = 3;
                    }
                    else
                    {
                        Log.Debug("Es sind keine Daten angekommen. Wiederhole die Anfrage noch " + CountdownForResends + " mal.");
                    }

                    SendDataMessage(false);
                }
                else
                {
                    // The id is taken before the next message replaces _dataToSend.
                    var id = _dataToSend.ReceiptId;
                    WaitingForReceipt = false;
                    CheckIfYouCanSendNowSomething();
                    OnFinishDataSend(new TransmissionResultEventArgs(TransmissionErrorCode.TimeOut, id));
                }
            }
        }
        #endregion Timer

        /// <summary>
        /// Both events are raised under the same static lock, so DataReceived and FinishSent
        /// handlers never run at the same time, even across instances.
        /// </summary>
        private void OnDataReceived(ReadDataEventArgs readDataEventArgs)
        {
            lock(_lockSynchronSend)
            {
                DataReceived.Raise(this, readDataEventArgs);
            }
        }

        private void OnFinishDataSend(TransmissionResultEventArgs transmissionResultEventArgs)
        {
            lock(_lockSynchronSend)
            {
                FinishSent.Raise(this, transmissionResultEventArgs);
            }
        }
        #endregion
    }
}
