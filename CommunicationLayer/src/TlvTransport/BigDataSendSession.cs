/*
 * Sends a payload too large for one packet as a burst. It asks the device to accept a burst, and
 * once the device answers OK with a request handle, it sends every chunk under a sequence number,
 * followed by a finish message carrying a CRC16 of all chunks. Start begins the exchange,
 * GetAnswer feeds device answers back in, and GetReceipt reacts to receipts for the finish message
 * by arming a timeout or repeating the message. The steps share a retry budget in _resends, the
 * device's handle in TransmitId, and _lastSequenceNo, which keeps the chunk run from being sent
 * twice.
 */
namespace CommunicationLayer.TlvTransport
{
    using Exceptions;
    using ExchangeData.Objects;
    using ExchangeData.TLV;
    using TaldaLix;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Timers;
    using TLV;

    /// <summary>
    /// Not thread safe.
    /// </summary>
    internal sealed class BigDataSendSession : BaseDataSendSession
    {
        /// <summary>
        /// Attempt budget shared by all send steps: each send decrements it, success paths reset it
        /// to 2, and finding it at 0 cancels the session with a no-receipt error.
        /// </summary>
        private short _resends = 2;
        private List<ushort> _expectedDeviceAnswers = new List<ushort>();
        private readonly int _millisecondsTimeout;
        private readonly object _lockExpectedDeviceAnswers = new object();
        /// <summary>
        /// Bytes reserved per chunk for the TransferBurst wrapper, which holds the sequence number,
        /// request handle and data tags; subtracting them from a packet limit of 1024 leaves a
        /// split limit of 1006.
        /// </summary>
        private const int BurstSequenceOverhead = 18;
        private System.Timers.Timer _timer = new System.Timers.Timer();
        /// <summary>
        /// Sequence number the last chunk run started from. The initial -1 lets the first OK answer
        /// start the run; afterwards it equals SequenceNo, so later OK answers do not repeat the
        /// run.
        /// </summary>
        private int _lastSequenceNo = -1;

        internal BigDataSendSession(ISession transportSession, TlvComplex tlvDataToSend, uint maxPacketLength, int millisecondsTimeout) : base(transportSession, tlvDataToSend)
        {
            // Each piece of the split TLV object is serialized to bytes, so both constructors
            // leave SplitData as byte arrays indexed from 0, while sequence numbers start at 1.
            SplitData = TlvInterpreter.SplitTlvObject(tlvDataToSend, maxPacketLength - BurstSequenceOverhead)
                .Select(c => c.ToByteStream()).ToList();
            SequenceNo = 1;
            TransportSessionType = TransportSessionType.Tlv;
            _millisecondsTimeout = millisecondsTimeout;
            InitializeTimeOutTimer();
        }

        internal BigDataSendSession(ISession transportSession, TlvComplex tlvDataToSend, byte[] data, uint maxPacketSize, int millisecondsTimeout) : base(transportSession, tlvDataToSend)
        {
            SplitData = data.Split(maxPacketSize - BurstSequenceOverhead);
            SequenceNo = 1;
            TransportSessionType = TransportSessionType.Data;
            _millisecondsTimeout = millisecondsTimeout;
            InitializeTimeOutTimer();
        }

        internal int SequenceNo { get; set; }

        internal TransportSessionType TransportSessionType { get; set; }

        /// <summary>
        /// The lock covers only reading and swapping the list reference; code that changes the
        /// returned list does so without holding it.
        /// </summary>
        internal List<ushort> ExpectedDeviceAnswers
        {
            get
            {
                lock (_lockExpectedDeviceAnswers)
                {
                    return _expectedDeviceAnswers;
                }
            }

            set
            {
                lock (_lockExpectedDeviceAnswers)
                {
                    _expectedDeviceAnswers = value;
                }
            }
        }

        /// <summary>
        /// Request handle taken from the device's OK answer and sent with every chunk and with the
        /// finish message.
        /// </summary>
        internal int TransmitId { get; set; }

        internal List<byte[]> SplitData { get; }

        internal override void Start()
        {
            StartBurstTransfer();
        }

        internal override void Close()
        {
            StopTimer();
        }

        internal void StartTimer()
        {
            if (_timer != null)
            {
                _timer.Interval = _millisecondsTimeout;
                _timer.Start();
            }
        }

        internal void StopTimer()
        {
            _timer?.Stop();
        }

        /// <summary>
        /// A positive receipt arms the timeout and narrows the expected answers to the close
        /// confirmation. A missing receipt repeats the finish message, which spends another attempt
        /// from _resends and cancels once none remain.
        /// </summary>
        internal override void GetReceipt(bool success)
        {
            if (success)
            {
                ExpectedDeviceAnswers = new List<ushort>
                {
                    (ushort)TlvTag.CommandCloseTransferBurstOk
                };
                StartTimer();
                return;
            }

            Log.Debug("Abschlussnachricht muss nochmal gesendet werden, da keine Empfangsbestätigung ankam.");
            SendFinishBurstTransfer();
        }

        internal void GetAnswer(TlvComplex tlvComplex)
        {
            GetDeviceAnswerBurst(tlvComplex);
        }

        /// <summary>
        /// Replaces the field's first timer. Elapsed only stops the timer, so the repeating
        /// System.Timers.Timer does not keep firing after it elapses; Elapsed runs on a thread-pool
        /// thread.
        /// </summary>
        private void InitializeTimeOutTimer()
        {
            _timer = new System.Timers.Timer
            {
                Interval = _millisecondsTimeout
            };
            _timer.Elapsed += TimerElapsed;
        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            StopTimer();
        }

        private void GetDeviceAnswer(TlvComplex tlvComplex)
        {
            var requestHandle = TlvDataDeserializer.DeserializeIntValue(TlvTag.RequestHandle, TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.RequestHandle, tlvComplex));

            if (requestHandle == TransmitId)
            {
                if (TlvDataDeserializer.GetDataObject((ushort)TlvTag.ReturnCode, TlvInterpreter.GetTlvPrimitiveValue((ushort) TlvTag.ReturnCode, tlvComplex), false) is StringData returnCode)
                {
                    if (returnCode.Value.ToString() == ApplicationReturnCode.Ok.ToString())
                    {
                        StopTimer();
                        _resends = 2;
                        SendFinishBurstTransfer();
                    }
                    else
                    {
                        CancelSendSession(new TlvTransporterException(Properties.Resources.TlvReturnCodeNotOk));
                    }
                }
                else
                {
                    CancelSendSession(new TlvTransporterException(Properties.Resources.TlvTagInvalidOrMissing + " (" + TlvTag.ReturnCode.ToString() + ")"));
                }
            }
            else
            {
                CancelSendSession(new TlvTransporterException(Properties.Resources.TlvTagInvalidOrMissing + " (" + TlvTag.RequestHandle.ToString() + ")"));
            }
        }

        /// <summary>
        /// A call with resend false first resets the budget to 2. With 3 chunks and SequenceNo 1,
        /// sequence numbers 1, 2 and 3 go out with SplitData[0], [1] and [2], and the finish
        /// message follows with a fresh budget of 2.
        /// </summary>
        private void SendTransferSequence(bool resend = false)
        {
            if (!resend)
            {
                _resends = 2;
            }

            // Sends the chunks from SequenceNo on, then the finish message, while attempts remain;
            // otherwise the transfer is cancelled with a no-receipt error.
            if (SequenceNo > _lastSequenceNo && _resends > 0)
            {
                // Clears the expected answers so no control command is handed to this session
                // while the chunks are in flight.
                ExpectedDeviceAnswers = new List<ushort>();
                _lastSequenceNo = SequenceNo;
                // One attempt is charged for the whole chunk run, not for each chunk.
                _resends--;
                for (var sequenceNo = SequenceNo; sequenceNo <= SplitData.Count; sequenceNo++)
                {
                    Send(new TlvComplex((ushort) TlvTag.TransferBurst, new List<ITlvObject>
                    {
                        new TlvPrimitive((ushort) TlvTag.TransferSequenceNum, TlvDataSerializer.SerializeIntValue(sequenceNo)),
                        new TlvPrimitive((ushort) TlvTag.RequestHandle, TlvDataSerializer.SerializeIntValue(TransmitId)),
                        new TlvPrimitive((ushort) TlvTag.TransferData, SplitData[sequenceNo - 1])
                    }));
                }
                _resends = 2;
                SendFinishBurstTransfer();
            }
            else
            {
                _resends = 2;
                CancelSendSession(new TlvTransporterException(Properties.Resources.TlvNoReceipt));
            }
        }

        /// <summary>
        /// A present request handle counts as a device reply even before its return code is
        /// checked, so the timer stops and the budget resets to 2.
        /// </summary>
        private void GetDeviceAnswerBurst(TlvComplex tlvComplex)
        {
            var requestHandle = TlvDataDeserializer.DeserializeIntValue(TlvTag.RequestHandle, TlvInterpreter.GetTlvPrimitiveValue((ushort) TlvTag.RequestHandle, tlvComplex));

            if (requestHandle != null)
            {
                StopTimer();
                _resends = 2;

                if (TlvDataDeserializer.DeserializeIntValue(TlvTag.ReturnCode, TlvInterpreter.GetTlvPrimitiveValue((ushort) TlvTag.ReturnCode, tlvComplex)) == (int) ApplicationReturnCode.Ok)
                {
                    TransmitId = requestHandle.Value;
                    // The first OK accepts the burst; the OK after the finish message only closes it.
                    if (_lastSequenceNo < SequenceNo)
                    {
                        SendTransferSequence();
                    }
                }
                else
                {
                    CancelSendSession(new TlvTransporterException(Properties.Resources.TlvTagInvalidOrMissing + " (" + TlvTag.ReturnCode + ")"));
                }
            }
            else
            {
                CancelSendSession(new TlvTransporterException(Properties.Resources.TlvTagInvalidOrMissing + " (" + TlvTag.RequestHandle + ")"));
            }
        }

        /// <summary>
        /// Opens the burst by asking the device to accept it. For TLV payloads the request carries
        /// SendCommand as bytes from BitConverter, in machine byte order; for raw data it wraps
        /// TlvDataToSend. The device's answer then arrives through GetAnswer.
        /// </summary>
        private void StartBurstTransfer()
        {
            if (_resends > 0)
            {
                if (TransportSessionType == TransportSessionType.Tlv)
                {
                    var data = BitConverter.GetBytes(SendCommand);
                    _resends--;
                    var tlv = new TlvCommand((ushort)TlvTag.BeginRequestTransferBurst, new List<ITlvObject>
                {
                    new TlvComplex((ushort)TlvTag.RequestSendAppLevelTlv, new List<ITlvObject>
                    {
                        new TlvPrimitive((ushort)TlvTag.CommandTag, data),
                    }),
                });
                    Send(tlv);
                }
                else if (TransportSessionType == TransportSessionType.Data)
                {
                    var data = TlvDataToSend;
                    _resends--;
                    var tlv = new TlvCommand((ushort)TlvTag.BeginRequestTransferBurst, new List<ITlvObject>
                {
                    new TlvComplex((ushort)TlvTag.RequestSendAppLevelData, data)
                });
                    Send(tlv);
                }
                else
                {
                    CancelSendSession(new TlvTransporterException(Properties.Resources.UnknownType));
                }
            }
            else
            {
                _resends = 2;
                CancelSendSession(new TlvTransporterException(Properties.Resources.TlvNoReceipt));
            }
        }

        /// <summary>
        /// Clearing the expected answers first keeps device commands from this session until
        /// GetReceipt sets the close confirmation again. The CRC16-CCITT is computed over all
        /// chunks joined in order, not over their TLV wrappers.
        /// </summary>
        private void SendFinishBurstTransfer()
        {
            ExpectedDeviceAnswers = new List<ushort>();

            if (_resends > 0)
            {
                _resends--;
                Send(new TlvComplex((ushort) TlvTag.FinishTransferBurst, new List<ITlvObject>
                {
                    new TlvPrimitive((ushort) TlvTag.RequestHandle, TlvDataSerializer.SerializeIntValue(TransmitId)),
                    new TlvPrimitive((ushort) TlvTag.Crc16, TlvDataSerializer.SerializeUIntValue((uint) Crc16Ccitt.CalculateCcitt(SplitData.SelectMany(b => b).ToArray())))
                }));
            }
            else
            {
                _resends = 2;
                CancelSendSession(new TlvTransporterException(Properties.Resources.TlvNoReceipt));
            }
        }
    }
}
