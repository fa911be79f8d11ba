/*
 * Receives a TLV or binary payload that arrives in numbered chunks over a BaseTransmission, joins
 * the chunks, checks a CRC-16 CCITT and reports the outcome through BurstFinished or BurstFailed.
 * Start sends a start-receive request carrying the transmit id and starts a response timer. Each
 * incoming message goes to GetAnswer, which stops the timer, resets the trial counter and stores
 * data-sequence chunks by sequence id until an end message triggers the CRC check. The end is
 * acknowledged with the CRC result, and GetMessageSuccessful then either finishes the session or
 * repeats the acknowledgement. BaseDataSendSession is a separate abstract base that forwards sends
 * and cancellations to an ISession.
 */
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using CommunicationLayer.TransmissionLayer;
using ExchangeData.TLV;
using TaldaLix;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;
using TLV;
using Timer = System.Timers.Timer;

namespace CommunicationLayer.TlvTransport
{
	/// <summary>
	/// Abstract base for send sessions: subclasses supply Start, Close and GetReceipt, while
	/// sending, cancelling and the request and answer tags come from the wrapped ISession.
	/// </summary>
	internal abstract class BaseDataSendSession
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        protected ISession TransportSession;
        protected const short MaxTrialsPerState = 2;

        internal abstract void Start();

        internal abstract void Close();

        internal abstract void GetReceipt(bool success);

        internal ushort AnswerCommand
        {
            get { return TransportSession.AnswerCommandTag; }
        }

        internal ushort SendCommand
        {
            get { return TransportSession.RequestCommandTag; }
        }

        internal TlvComplex TlvDataToSend { get; }

        protected BaseDataSendSession(ISession transportSession, TlvComplex tlvDataToSend)
        {
            TransportSession = transportSession;
            TlvDataToSend = tlvDataToSend;
        }

        internal void Send(TlvComplex tlvComplex)
        {
            TransportSession.Send(tlvComplex);
        }

        internal void CancelSendSession(Exception exception)
        {
            TransportSession.InterruptSession(exception);
        }
    }

	public class BigDataReceiveSession
	{
		#region Variables
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		internal const short MaxTrialsPerState = 2;

		/// <summary>
		/// Chosen by the constructor: Tlv for the one without metadata, Data for the one taking
		/// binaryMetaData. FinishReceiveSession uses it to pick how the payload is delivered.
		/// </summary>
		private readonly TransportSessionType _transportSessionType;
		private readonly TlvComplex _binaryMetaData;
		private readonly CommunicationLayer.TransmissionLayer.BaseTransmission _transmission;
		private readonly int _millisecondsTimeout;
        private readonly short _transmitId;

		/// <summary>
		/// Remaining trials for the current step. The timeout path and SendAnswerFinishTransfer
		/// both draw on it, and GetAnswer resets it to MaxTrialsPerState on every incoming message.
		/// </summary>
		private short _timeouts;
		/// <summary>
		/// This initial timer is replaced in both constructors by InitializeTimeOutTimer, which
		/// also attaches the Elapsed handler.
		/// </summary>
		private Timer _timer = new Timer();
		#endregion

		#region PublicVariables
		/// <summary>
		/// Set by FinishBurstTransfer before the acknowledgement is built, so both the
		/// acknowledgement byte and the Data delivery flag reflect the latest check.
		/// </summary>
		internal bool CrcCorrect { get; set; }
		internal ushort AnswerCommandTag { get; }
        internal int TransmitId
        {
            get { return _transmitId; }
        }

        #endregion

        #region Events
        public event EventHandler<EventArgs> BurstFinished;
        public event EventHandler<EventArgs> BurstFailed;
        #endregion

        #region Properties
        /// <summary>
        /// Chunks keyed by sequence id. Assigning through the indexer means a repeated id replaces
        /// the earlier chunk instead of adding a second one.
        /// </summary>
        internal SortedList<int, byte[]> SplitData { get; } = new SortedList<int, byte[]>();
        #endregion

        #region Construtor

        internal BigDataReceiveSession(CommunicationLayer.TransmissionLayer.BaseTransmission transmission, short transmitId, ushort answerCommandTag, int millisecondsTimeout)
		{
            // Must be assigned before InitializeTimeOutTimer, which copies it into Timer.Interval;
            // System.Timers.Timer rejects an interval of zero or less.
            _millisecondsTimeout = millisecondsTimeout;
            InitializeTimeOutTimer();
            _transmitId = transmitId;
			Log.Warn($"BigSession erstellt TransmitId:{_transmitId}");
			AnswerCommandTag = answerCommandTag;
			_transportSessionType = TransportSessionType.Tlv;
            _transmission = transmission;
        }

        internal BigDataReceiveSession(CommunicationLayer.TransmissionLayer.BaseTransmission transmission, short transmitId, ushort answerCommandTag, TlvComplex binaryMetaData, int millisecondsTimeout)
        {
            _transmission = transmission;
            _millisecondsTimeout = millisecondsTimeout;
            InitializeTimeOutTimer();
            _transmitId = transmitId;
			Log.Warn($"1 BigSession erstellt TransmitId:{_transmitId}");
			AnswerCommandTag = answerCommandTag;
			_binaryMetaData = binaryMetaData;
			_transportSessionType = TransportSessionType.Data;
		}

		#endregion
		#region Public SendMethods

		/// <summary>
		/// Trace with MaxTrialsPerState 2: _timeouts becomes 1 before the request goes out. The
		/// following timeout then leaves one further wait before the session is cancelled.
		/// </summary>
		internal void Start()
		{
		    _timeouts = MaxTrialsPerState;

			_timeouts--;
            var tlvComplex = new TlvComplex((ushort)TlvTag.FileCallStartReceiveTransmission, new List<ITlvObject>
            {
                new TlvPrimitive((ushort)TlvTag.TransmissionTimeout, BitConverter.GetBytes((ushort) 0)),
                new TlvPrimitive((ushort)TlvTag.TransmitId, TlvDataSerializer.SerializeIntValue(TransmitId))
			});

			Send(tlvComplex);
			StartTimer();

			if (_timeouts == 0)
			{
				Log.Debug("Keine Empfangsbestätigung erhalten.");
				CancelReceiveSession(new TlvTransporterException(Resources.TlvNoReceipt));
			}
		}

		internal void Close()
		{
			StopTimer();
		}

		internal void GetMessageSuccessful(bool success)
		{
			GetReceipt(success);
		}

		/// <summary>
		/// The timer is stopped and the trial count restored for any incoming message. Only
		/// data-sequence and end-of-transmission tags are acted on; other tags are ignored.
		/// </summary>
		internal void GetAnswer(TlvComplex tlvComplex)
		{
			StopTimer();
			_timeouts = MaxTrialsPerState;
			if (tlvComplex.TlvTag == (ushort)TlvTag.FileCallDataSequence)
			{
				var fileCallSequenceId = TlvDataDeserializer.DeserializeIntValue(TlvTag.FileCallSequenceId,
					TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.FileCallSequenceId, tlvComplex));
				if (fileCallSequenceId != null)
				{
				    var data = TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.FileCallData, tlvComplex);
					// Null or empty chunks are not stored, so they add nothing to the joined data
					// or the CRC.
					if(data != null && data.Length > 0)
						SplitData[fileCallSequenceId.Value] = data;
				}
				else
				{
					Log.Warn("In der Sequenz sind keine Daten vorhanden.");
				}
			}
			else if (tlvComplex.TlvTag == (ushort)TlvTag.FileCallEndReceiveTransmission)
			{
				FinishBurstTransfer(tlvComplex);
			}
		}

		internal void Send(TlvComplex tlvComplex)
		{
            // The transmit id is passed as the send id, so the transmission can report the send
            // result against this session.
            _transmission.Send(tlvComplex.ToByteStream(), _transmitId);
		}

	    internal void FinishBurstTransfer(TlvComplex tlvComplex)
		{
			// The end message must carry a CrcSequence value; without one the session is cancelled
			// instead of acknowledged.
			var tlvReceivedCrcValue = TlvDataDeserializer.DeserializeIntValue(TlvTag.CrcSequence, TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.CrcSequence, tlvComplex));

			if (tlvReceivedCrcValue != null)
			{
				// Chunks are joined in ascending sequence id order, so gaps in the ids are simply
				// skipped.
				var data = SplitData.OrderBy(c => c.Key).SelectMany(c => c.Value).ToArray();
				var calculatedCrcValue = Crc16Ccitt.CalculateCcitt(data);
                // The received value is cast to ushort, keeping only its low 16 bits for the
                // comparison with the computed CRC.
                CrcCorrect = calculatedCrcValue == (ushort)(int)tlvReceivedCrcValue;

				if (!CrcCorrect)
				{
					Log.Error("Checksumme nicht korrekt (" + calculatedCrcValue + " != " + tlvReceivedCrcValue + ")! " + data.ToHexString(true));
				}

				// The acknowledgement goes out before the payload is delivered, and it goes out
				// whether the CRC matched or not.
				SendAnswerFinishTransfer();
				FinishReceiveSession();
			}
			else
			{
				CancelReceiveSession(new TlvTransporterException(Resources.TlvTagInvalidOrMissing + " (" + TlvTag.CrcSequence + ")"));
			}
		}
		#endregion

		#region Private Methods
		private void InitializeTimeOutTimer()
		{
			_timer = new Timer { Interval = _millisecondsTimeout };
			_timer.Elapsed += TimerElapsed;
		}

		private void TimerElapsed(object sender, ElapsedEventArgs e)
		{
			// A null check guards against the timer being cleared; the timer is stopped before
			// handling, and DeviceAnswerTimeout decides whether to restart it.
			if (_timer != null)
			{
                StopTimer();
				DeviceAnswerTimeout();
			}
		}

		/// <summary>
		/// A failed receipt for the end acknowledgement sends it again, consuming one trial from
		/// _timeouts. A successful receipt delivers the payload.
		/// </summary>
		private void GetReceipt(bool success)
		{
			if (success)
			{
				FinishReceiveSession();
			}
			else
			{
				Log.Debug("Keine Empfangsbestätigung erhalten.");
                SendAnswerFinishTransfer();
			}
		}

		/// <summary>
		/// Nothing is resent here; the session only waits once more. Trace from Start: _timeouts 1
		/// becomes 0 and the timer restarts. The next elapse finds 0, restores 2 and cancels with a
		/// timeout.
		/// </summary>
		private void DeviceAnswerTimeout()
		{
			if (_timeouts > 0)
			{
				_timeouts--;
				Log.Warn("Gerät antwortet nicht. Eine kurze Zeit warten.");
				StartTimer();
			}
			else
			{
				_timeouts = MaxTrialsPerState;
				CancelReceiveSession(new CommunicationTimeOutException());
			}
		}

		private void CancelReceiveSession(Exception exception)
		{
			Log.Error("Burstnachrichten empfangen wurde abgebrochen.");
            // The peer is told to stop sending for this transmit id before listeners receive
            // BurstFailed with the exception wrapped in TransportErrorEventArgs.
            Send(new TlvComplex((ushort)TlvTag.FileCallCancelReceiveTransmission, new List<ITlvObject>{new TlvPrimitive((ushort)TlvTag.TransmitId, TlvDataSerializer.SerializeIntValue(TransmitId)) }));

            BurstFailed?.Invoke(this, new TransportErrorEventArgs(exception));
        }

        private void SendAnswerFinishTransfer()
		{
			// Trace after GetAnswer restores 2: the first acknowledgement leaves 1 and a repeat
			// after a failed receipt leaves 0. Another failed receipt then cancels the session.
			if (_timeouts > 0)
			{
                _timeouts--;
                var tlvTagAnswer = (ushort)TlvTag.FileCallEndReceiveTransmissionAnswer;
                var itlvObjects = new List<ITlvObject>();
                itlvObjects.Add(new TlvPrimitive((ushort)TlvTag.TransmitId, TlvDataSerializer.SerializeIntValue(TransmitId)));
                // The byte is 0x00 when the CRC matched and a different code otherwise.
                itlvObjects.Add(new TlvPrimitive((ushort)TlvTag.IsCrcCorrect, CrcCorrect ? new byte[] { 0x00 } : new byte[] { 0x16 }));
                var tlvComplex = new TlvComplex(tlvTagAnswer, itlvObjects);

                Send(tlvComplex);
            }
            else
            {
                _timeouts = MaxTrialsPerState;
                CancelReceiveSession(new TlvTransporterException(Resources.TlvNoReceipt));
            }
		}

		private void FinishReceiveSession()
		{
			if (_transportSessionType == TransportSessionType.Tlv)
			{
				var data = SplitData.OrderBy(c => c.Key).SelectMany(c => c.Value).ToArray();
				var tlvObjects = TlvInterpreter.InterpretTlvStream(data).ToList();
			    // Collects every top-level object that is not a TlvComplex; a single primitive at
			    // that level cancels the session.
			    var errorTlvs = tlvObjects.Select(tlvObject => tlvObject as TlvComplex).Where(curTlvObject => curTlvObject == null).ToList();

                if(errorTlvs.Any())
				{
					Log.Error("Fehler bei der Überprüfung der Received FileCall TransportSession Datas. Es sind nicht alle TlvObjekte komplexe Objekte.");
					CancelReceiveSession(new TlvTransporterException(Resources.UnexpectedPrimitiveTagInAnswer));
				}
				else
				{
					// All top-level complex objects are merged into one TlvComplex, which is
					// delivered as the result.
					var tlvComplex = TlvInterpreter.MergeTlvObjects(TlvInterpreter.InterpretTlvStream(data).Cast<TlvComplex>().ToList());

					BurstFinished?.Invoke(this, new TlvTransportEventArgs(tlvComplex));
                }
			}
			else if(_transportSessionType == TransportSessionType.Data)
			{
				var data = SplitData.OrderBy(c => c.Key).SelectMany(c => c.Value).ToArray();
                // The last argument is true when the CRC did not match, so binary data is
                // delivered either way and flagged.
                BurstFinished?.Invoke(this, new DataTransportEventArgs(data.ToArray(), _binaryMetaData, !CrcCorrect));
			}
			else
			{
				CancelReceiveSession(new TlvTransporterException(Resources.UnknownType));
			}
		}
		#endregion

		#region Timer

		private void StartTimer()
		{
		    // Without a timer no timeout is scheduled, and the session then relies on incoming
		    // messages alone.
		    if (_timer == null) return;
            _timer.Interval = _millisecondsTimeout;
			_timer.Start();
		}

		private void StopTimer()
		{
            _timer?.Stop();
        }
		#endregion
	}
}
