/*
 * Carries TLV commands between the program and a device over a BaseTransmission. Each Send creates
 * a Session with a random transmit ID and starts it. It then blocks until the session signals or
 * times out, returns the result as TransportEventArgs, and closes and clears the session. Raw
 * incoming data is parsed into TLVs, and matching device notifications are raised as
 * ReceivedMessageFromDevice. Burst and connection-lost events are passed on from the session and
 * the transmission. Close removes handlers and sessions; Restart does the same but keeps the
 * transmission, reattaches and restarts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using CommunicationLayer.TransmissionLayer;
using ExchangeData.DeviceIdentity;
using TaldaLix;
using log4net;
using TLV;

namespace CommunicationLayer.TlvTransport
{
    internal sealed class TlvTransporter
    {
        #region Attributes

        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Seeded from the current time in the constructor; RandomId draws transmit IDs from it.
        /// </summary>
        private Random _randomId;

        public event EventHandler<TransportEventArgs> ReceivedMessageFromDevice;
        public event EventHandler<EventArgs> BurstSequenceReceived;

        /// <summary>
        /// The in-flight send session. Each Send sets it and clears it again before returning, and
        /// Close clears it too.
        /// </summary>
        private Session _actualOutgoingSession;
        private readonly Object _sendLock = new Object();
        /// <summary>
        /// RandomId consults its keys; Close closes every entry and empties it.
        /// </summary>
        private Dictionary<Int16, BigDataReceiveSession> _receiveSessions;

        #endregion

        #region c'tor

        /// <summary>
        /// Commands up to the largest TLV a transmission carries (32000 bytes) go out in one message.
        /// </summary>
        private const UInt32 DefaultMaxPacketSize = 32000;

        /// <summary>
        /// Timeout of a session when the caller gives none, as the tasks use.
        /// </summary>
        private const Int32 DefaultTimeout = 5000;

        public TlvTransporter(BaseTransmission baseTransmission) : this(baseTransmission, DefaultMaxPacketSize)
        {
        }

        /// <summary>
        /// baseTransmission may be null; then no handlers are attached. TranspProtocolVersion is
        /// set only for an Rs232TlvTransmission and otherwise keeps its default.
        /// </summary>
        public TlvTransporter(BaseTransmission baseTransmission, UInt32 maxPacketSize)
        {
            _randomId = new Random(DateTime.Now.Ticks.ToInt());
            _receiveSessions = new Dictionary<Int16, BigDataReceiveSession>();

            MaxPacketSize = maxPacketSize;
            BaseTransmission = baseTransmission;

            // No session exists yet, so nothing is attached here; each Send calls this again after
            // creating its session.
            RegisterSessionEventhandler();

            Rs232TlvTransmission rsTlv;

            if ((rsTlv = baseTransmission as Rs232TlvTransmission) != null)
            {
                TranspProtocolVersion = rsTlv.Rs232ProtocolVersion;
            }

            if (this.BaseTransmission != null)
            {
                this.BaseTransmission.DataReceived += On_BaseTransmissionDataReceived;
                this.BaseTransmission.ConnectionLost += BaseTransmission_ConnectionLost;
            }
        }

        #endregion

        #region methods

        public TransportEventArgs Send(TlvCommand tlvToSend)
        {
            return Send(tlvToSend, DefaultTimeout);
        }

        public TransportEventArgs Send(TlvCommand tlvToSend, Int32 millisecondsTimeout)
        {
            // Calls of this overload run one at a time under _sendLock, since they share this one
            // field.
            lock (_sendLock)
            {
                // A fresh session per call; the registration right after forwards its burst events
                // through BurstSequenceReceived.
                _actualOutgoingSession = new Session(BaseTransmission, RandomId(), tlvToSend, millisecondsTimeout, MaxPacketSize);
                RegisterSessionEventhandler();

                Log.Debug($"Start Session mit TLV-Tag:{tlvToSend.TlvTag.ToString("X4")} ({millisecondsTimeout} ms Timeout, Transmit ID {_actualOutgoingSession.TransmitId})");

                _actualOutgoingSession.Start();

                // A false result from WaitOne is treated as a timeout: loopRun becomes true and is
                // logged as such.
                Boolean loopRun = !_actualOutgoingSession.WaitOne();

                if (loopRun)
                {
                    Log.Error($"Timeout der aktuellen Sendesession mit TLV-Tag: {tlvToSend.TlvTag:X4} TransmitId:{_actualOutgoingSession?.TransmitId}");
                }
                if (_actualOutgoingSession == null)
                {
                    Log.Warn("Session ist null.");
                }

                Log.Debug($"Session beendet mit TLV-Tag:{tlvToSend.TlvTag.ToString("X4")} ({(DateTime.Now - _actualOutgoingSession?.StartSession)?.TotalMilliseconds} ms Sessionlaufzeit, Transmit ID {_actualOutgoingSession?.TransmitId})");

                // On timeout the session's ReturnValue is ignored, and an error args wrapping a
                // TlvTransporterException with the SendDataTimeout text is returned. Otherwise
                // ReturnValue is passed on, which may still be null.
                var response = loopRun ? (TransportEventArgs)new TransportErrorEventArgs(new TlvTransporterException(Resources.SendDataTimeout)) : _actualOutgoingSession?.ReturnValue;

                if (response == null)
                {
                    Log.Error($"Die Eventargs sind NULL. Session:{_actualOutgoingSession != null}");
                }

                // Closing and clearing inside the lock ends this session before the next caller
                // can create one.
                _actualOutgoingSession?.Close();
                _actualOutgoingSession = null;
                return response;
            }
        }

        /// <summary>
        /// Same flow as the command-only Send, with a data payload. It takes no lock and does not
        /// guard against a null session.
        /// </summary>
        public TransportEventArgs Send(TlvCommand tlvToSend, Byte[] data, Int32 millisecondsTimeout)
        {
            _actualOutgoingSession = new Session(BaseTransmission, RandomId(), tlvToSend, data, millisecondsTimeout, MaxPacketSize);
            RegisterSessionEventhandler();

            _actualOutgoingSession.Start();
            Log.Debug("Start Session " + tlvToSend.TlvTag + " (" + millisecondsTimeout + " ms Timeout, Transmit ID " + _actualOutgoingSession.TransmitId + ")");

            Boolean loopRun = !_actualOutgoingSession.WaitOne();

            Log.Debug("Session beendet " + tlvToSend.TlvTag + " (" + (DateTime.Now - _actualOutgoingSession.StartSession).TotalMilliseconds + " ms Runtime, Transmit ID " + _actualOutgoingSession.TransmitId + ")");

            var response = loopRun ? (TransportEventArgs)new TransportErrorEventArgs(new TlvTransporterException(Resources.SendDataTimeout)) : _actualOutgoingSession.ReturnValue;
            _actualOutgoingSession.Close();
            _actualOutgoingSession = null;

            return response;
        }

        private void On_GotMessageFromDevice(object sender, TransportEventArgs transportEventArgs)
        {
            ReceivedMessageFromDevice?.Raise(sender, transportEventArgs);
        }

        private void On_BaseTransmissionDataReceived(object sender, ReadDataEventArgs e)
        {
            // A chunk that yields no TLVs raises nothing.
            List<ITlvObject> tlvs = TlvInterpreter.InterpretTlvStream(e.Data).ToList();
            if (tlvs.Count > 0)
            {
                // Reversing and then looping from the last index visits the TLVs in arrival order.
                // For example, [A,B,C] becomes [C,B,A], and q = 2, 1, 0 yields A, B, C.
                tlvs.Reverse();

                for (int q = tlvs.Count - 1; q >= 0; q--)
                {
                    if (tlvs[q] is TlvCommand tlvCommand)
                    {
                        // Only command TLVs that pass the check are raised; other TLVs in the
                        // chunk are not raised by this handler.
                        if (CheckIfMessageIsParaChangeNotifiy(tlvCommand))
                        {
                            Log.Warn($"ParameterChangeNotify vom Gerät empfangen.");
                            On_GotMessageFromDevice(this, new TlvTransportEventArgs(tlvCommand));
                        }
                    }
                }
            }
        }

        private void On_DataSendSession_BurstSequenceReceived(object sender, EventArgs e)
        {
            BurstSequenceReceived?.Invoke(sender, e);
        }

        /// <summary>
        /// Re-raises through this class's ConnectionLost and keeps the transmission as sender.
        /// </summary>
        private void BaseTransmission_ConnectionLost(object sender, EventArgs e)
        {
            ConnectionLost?.Invoke(sender, e);
        }

        #endregion

        #region properties

        public BaseTransmission BaseTransmission { get; private set; }
        public ProtocolVersion TranspProtocolVersion { get; private set; }

        /// <summary>
        /// Each Session takes the value when it is constructed, so a change affects only later
        /// sends.
        /// </summary>
        public UInt32 MaxPacketSize { get; set; }

        #endregion

        #region metods

        public event EventHandler ConnectionLost;

        /// <summary>
        /// BaseTransmission must still be set; a Close with isRestartDue false clears it. Returns
        /// the transmission's own restart result.
        /// </summary>
        public Boolean Restart()
        {
            // Detaching first keeps the reattachment below from subscribing each handler twice,
            // which would raise every event twice.
            Close(true);

            RegisterSessionEventhandler();
            this.BaseTransmission.DataReceived += On_BaseTransmissionDataReceived;
            this.BaseTransmission.ConnectionLost += BaseTransmission_ConnectionLost;

            return this.BaseTransmission.Restart();
        }

        /// <summary>
        /// With the default false the transmission is also closed and released; with true only
        /// handlers and sessions are dropped.
        /// </summary>
        public void Close(Boolean isRestartDue = false)
        {
            // Handlers are detached first, while BaseTransmission is still set, because the
            // unregister step skips a null transmission.
            UnRegisterSessionEventhandler();

            if (this.BaseTransmission != null && !isRestartDue)
            {
                this.BaseTransmission.Close();
                this.BaseTransmission = null;
            }

            if (this._actualOutgoingSession != null)
            {
                this._actualOutgoingSession.Close();
                this._actualOutgoingSession = null;
            }

            // Loops over a copy of the keys because each entry is overwritten inside the loop.
            foreach (Int16 receiveSessionKey in this._receiveSessions.Keys.ToList())
            {
                this._receiveSessions[receiveSessionKey].Close();
                this._receiveSessions[receiveSessionKey] = null;
            }

            this._receiveSessions.Clear();
        }

        private void RegisterSessionEventhandler()
        {
            if (this._actualOutgoingSession != null)
            {
                this._actualOutgoingSession.BurstSequenceReceived += On_DataSendSession_BurstSequenceReceived;
            }
        }

        private void UnRegisterSessionEventhandler()
        {
            if (this._actualOutgoingSession != null)
            {
                this._actualOutgoingSession.BurstSequenceReceived -= On_DataSendSession_BurstSequenceReceived;
            }
            if (this.BaseTransmission != null)
            {
                this.BaseTransmission.DataReceived -= On_BaseTransmissionDataReceived;
                this.BaseTransmission.ConnectionLost -= BaseTransmission_ConnectionLost;
            }
        }

        /// <summary>
        /// Draws IDs from 1 to 3999, since the upper bound of Next is exclusive, so they fit in
        /// Int16. A draw is repeated while it is a key in _receiveSessions and an outgoing session
        /// exists with a different TransmitId. With no outgoing session the first draw is returned
        /// as it is.
        /// </summary>
        private Int16 RandomId()
        {
            Int16 randomId = (Int16)_randomId.Next(1, 4000);
            while (_receiveSessions.ContainsKey(randomId) &&
                  (_actualOutgoingSession != null && _actualOutgoingSession.TransmitId != randomId))
                randomId = (Int16)_randomId.Next(1, 4000);
            return randomId;
        }

        /// <summary>
        /// True only for tag 0xC00C, and only when the interpreter classes it as a command tag and
        /// not an answer tag.
        /// </summary>
        private Boolean CheckIfMessageIsParaChangeNotifiy(TlvCommand tlvCommand)
        {
            return TlvInterpreter.IsCommandTag(tlvCommand.TlvTag) &&
                 !TlvInterpreter.IsAnswerCommandTag(tlvCommand.TlvTag) &&
                   tlvCommand.TlvTag == 0xC00C;
        }

        #endregion
    }
}
