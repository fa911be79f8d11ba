using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using CommunicationLayer.Connection;
using CommunicationLayer.Connection.Rs232;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using ExchangeData.Objects;
using log4net;
using TaldaLix;

namespace CommunicationLayer.ProtocolHeader
{
    /// <summary>
    /// Specifies command type for RCI.
    /// </summary>
    internal enum RciCommandType
    {
        /// <summary>
        /// Command has attribute write.
        /// </summary>
        Write = 0x00,
        /// <summary>
        /// Command has attribute read.
        /// </summary>
        Read = 0x01,
    }


    /// <summary>
    /// <p>Specifies error code of header for response.</p>
    /// <p>For using strongly typed enums as bit fields</p>
    /// <p>http://msdn.microsoft.com/en-us/library/system.flagsattribute.aspx.</p> 
    /// </summary>
    [FlagsAttribute]
    internal enum RciDeviceError
    {
        /// <summary>
        /// Response with error free.
        /// </summary>
        Ok = 0x00,
        /// <summary>
        /// Command is invalid or unknown.
        /// </summary>
        CommandInvalidOrUnknown = 0x01,
        /// <summary>
        /// Sequence is invalid or repeated.
        /// </summary>
        SequenceInvalid = 0x02,
        /// <summary>
        /// Checksum is invalid.
        /// </summary>
        ChecksumInvalid = 0x04,
        /// <summary>
        /// Timeout between consecutive messages too long.
        /// </summary>
        TimeOut = 0x08,
        /// <summary>
        /// Data count wrong, doesn't match command.
        /// </summary>
        DataCountError = 0x10,
        /// <summary>
        /// Data wrong or invalid, value is out of range or invalid.
        /// </summary>
        DataError = 0x20,
        /// <summary>
        /// Execution not possible at the moment.
        /// </summary>
        DeviceBusy = 0x30,
        /// <summary>
        /// Answer is from a different device. Should never happen unless cable is switched or manipulated.
        /// </summary>
        FalseProtocol = 0x40,
         /// <summary>
        /// Wakeup character loss (indicates this is repeated message for wakeup).
        /// </summary>
        LastSequence = 0x50,
        /// <summary>
        /// Data change invalid, e.g. Contrast Change is not allowed when an unlocked is device.
        /// </summary>
        DataChangeInvalid = 0x60,
    }

    /// <summary>
    /// <p>Specifies error code of header for response.</p>
    /// <p>For using strongly typed enums as bit fields</p>
    /// <p>http://msdn.microsoft.com/en-us/library/system.flagsattribute.aspx.</p> 
    /// </summary>
    [FlagsAttribute]
    internal enum RciDeviceErrorCode16Bit
    {
        /// <summary>
        /// Response with error free.
        /// </summary>
        Ok = 0x00,

        /// <summary>
        /// Command is invalid or unknown.
        /// </summary>
        CommandInvalidOrUnknown = 0x01,

        /// <summary>
        /// Sequence is invalid or repeated.
        /// </summary>
        SequenceInvalid = 0x02,

        /// <summary>
        /// Checksum is invalid.
        /// </summary>
        ChecksumInvalid = 0x04,

        /// <summary>
        /// Timeout between consecutive messages too long.
        /// </summary>
        TimeOut = 0x08,

        /// <summary>
        /// Execution not possible at the moment.
        /// </summary>
        DeviceBusy = 0x80,

        /// <summary>
        /// Answer is from a different device. Should never happen unless cable is switched or manipulated.
        /// </summary>
        FalseProtocol = 0x90,

        /// <summary>
        /// Data wrong or invalid, value is out of range or invalid.
        /// </summary>
        DataError = 0xA0,

        /// <summary>
        /// Data count wrong, doesn't match command.
        /// </summary>
        DataCountError = 0xB0,

        /// <summary>
        /// Wakeup character loss (indicates this is repeated message for wakeup).
        /// </summary>
        LastSequence = 0xC0,

    }

    /// <summary>
    /// <p>Specifies error code of header for response.</p>
    /// <p>For using strongly typed enums as bit fields</p>
    /// <p>http://msdn.microsoft.com/en-us/library/system.flagsattribute.aspx.</p> 
    /// </summary>
    [FlagsAttribute]
    internal enum RciDeviceErrorCode8Bit
    {
        /// <summary>
        /// Response with error free.
        /// </summary>
        Ok = 0x00,

        /// <summary>
        /// Sequence is invalid or repeated.
        /// </summary>
        SequenceInvalid = 0x01,

        /// <summary>
        /// Checksum is invalid.
        /// </summary>
        ChecksumInvalid = 0x02,

        /// <summary>
        /// Data count wrong, doesn't match command.
        /// </summary>
        DataCountError = 0x04,

        /// <summary>
        /// Data wrong or invalid, value is out of range or invalid.
        /// </summary>
        DataError = 0x08,

        /// <summary>
        /// Data change invalid, e.g. Contrast Change is not allowed when an unlocked is device
        /// </summary>
        DataChangeError = 0x10,


        /// <summary>
        /// 8 bit command (not subcommand) of command id in Protocol is unknown.
        /// </summary>
        UnknownSubcommand = 0x20,

        /// <summary>
        /// Command is not allowed currently, e.g. August or ... mode is active.
        /// </summary>
        CommandNotAllowed = 0x40,

        /// <summary>
        /// Answer is from a different device. Should never happen unless cable is switched or manipulated.
        /// </summary>
        FalseProtocol = 0x90,
    }

    /// <summary>
    /// Result of waiting for the answer to one sequence.
    /// </summary>
    internal sealed class RciTimeoutEventArgs : EventArgs
    {
        internal RciTimeoutEventArgs(bool timeout)
        {
            Timeout = timeout;
        }

        internal bool Timeout { get; }
    }

    /// <summary>
    /// Sends RCI commands sequence by sequence over a connection and collects the device's
    /// answers. Each answer repeats the command code (or its repeat code) and the sequence number,
    /// carries the device's error code and is checked by its CRC.
    /// </summary>
    internal sealed class RciProtocolHeader
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int DefaultTries = 3;

        private readonly object _lockReceiveBuffer = new object();
        private readonly List<byte> _receiveBuffer = new List<byte>();
        private readonly AutoResetEvent _dataReceived = new AutoResetEvent(false);
        private readonly TimeSpan _timeout;
        private readonly Rci8BitBaudrateNegotiator _baudrateNegotiator;
        private BaseConnection _baseConnection;

        /// <param name="baseConnection">Connection to the device.</param>
        /// <param name="timeout">How long to wait for an answer when the caller gives no wait time.</param>
        /// <param name="negotiateBaudrate">On a serial connection, find the device's baud rate before the first command.</param>
        internal RciProtocolHeader(BaseConnection baseConnection, TimeSpan timeout, bool negotiateBaudrate)
        {
            _baseConnection = baseConnection;
            _timeout = timeout;
            if (negotiateBaudrate && baseConnection is Rs232Connection rs232Connection)
            {
                _baudrateNegotiator = new Rci8BitBaudrateNegotiator(this, rs232Connection);
            }
            _baseConnection.Read += BaseConnection_Read;
        }

        /// <summary>
        /// Command whose answer is awaited.
        /// </summary>
        internal RciCommand SearchThisCommand { get; set; }

        /// <summary>
        /// Sequence whose answer is awaited.
        /// </summary>
        internal int SearchThisSequence { get; set; }

        /// <summary>
        /// Sends the command sequence by sequence (data spread over the sequences, or
        /// SequenceMaxCount sequences read from sequence on) and returns the data of all answers.
        /// A sequence without an answer is sent again with the repeat code, up to tries times.
        /// </summary>
        internal List<DataBlock> Interact(List<DataBlock> dataBlocks, RciCommand command, int sequence = 0, int? tries = null, uint waitTime = 0)
        {
            if (_baudrateNegotiator != null && _baudrateNegotiator.FirstRun)
            {
                OpenConnection();
                _baudrateNegotiator.Negotiate();
            }

            var answers = new List<DataBlock>();
            foreach (var rciSequence in Sequences.CreateSequences(command, sequence, dataBlocks))
            {
                SearchThisCommand = command;
                SearchThisSequence = rciSequence.SequenceIndex;
                var answered = false;
                for (var attempt = 0; attempt < (tries ?? DefaultTries) && !answered; attempt++)
                {
                    Send(Sequences.GetSequenceBytePackage(rciSequence.SequenceIndex, command, rciSequence, attempt > 0));
                    answered = !CheckForSequenceAnswer(rciSequence.SequenceIndex, answers, true, waitTime).Timeout;
                }
                if (!answered)
                {
                    throw new CommunicationTimeOutException();
                }
            }
            return answers;
        }

        /// <summary>
        /// Waits for sequences the device sends on its own (e.g. realtime data) without sending
        /// anything. Returns what arrived within the wait time.
        /// </summary>
        internal List<DataBlock> Listen(RciCommand command, uint waitTime, int sequence)
        {
            SearchThisCommand = command;
            SearchThisSequence = sequence;
            var answers = new List<DataBlock>();
            CheckForSequenceAnswer(sequence, answers, true, waitTime);
            return answers;
        }

        /// <summary>
        /// Sends the command without waiting for an answer (e.g. a command that restarts the device).
        /// </summary>
        internal void SendData(List<DataBlock> dataBlocks, RciCommand command, int sequence)
        {
            foreach (var rciSequence in Sequences.CreateSequences(command, sequence, dataBlocks))
            {
                Send(rciSequence.SequenceByteArray());
            }
        }

        internal void ClearBuffer()
        {
            lock (_lockReceiveBuffer)
            {
                _receiveBuffer.Clear();
            }
        }

        internal void Close()
        {
            if (_baseConnection != null)
            {
                _baseConnection.Read -= BaseConnection_Read;
                _baseConnection.Close();
                _baseConnection = null;
            }
        }

        /// <summary>
        /// Waits for the answer to SearchThisCommand and the given sequence and adds its data to
        /// answers. With evaluateErrorCode an error reported by the device is thrown.
        /// </summary>
        internal RciTimeoutEventArgs CheckForSequenceAnswer(int sequence, List<DataBlock> answers, bool evaluateErrorCode, uint waitTime = 0)
        {
            var end = DateTime.Now + (waitTime > 0 ? TimeSpan.FromMilliseconds(waitTime) : _timeout);
            do
            {
                RciSequenceAnswer answer;
                lock (_lockReceiveBuffer)
                {
                    answer = TakeAnswer(SearchThisCommand, sequence);
                }
                if (answer != null)
                {
                    if (answer.ChecksumError)
                    {
                        Log.Warn("RCI-Antwort mit Prüfsummenfehler (Sequenz " + sequence + ").");
                        return new RciTimeoutEventArgs(true);
                    }
                    if (answer.ErrorCode != RciDeviceError.Ok && evaluateErrorCode)
                    {
                        throw new RciProtocolHeaderException(GetErrorText(answer.ErrorCode));
                    }
                    answers.Add(answer.DataBlock);
                    return new RciTimeoutEventArgs(false);
                }
            }
            while (_dataReceived.WaitOne(Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)) || DateTime.Now < end);

            return new RciTimeoutEventArgs(true);
        }

        private void OpenConnection()
        {
            if (!_baseConnection.IsOpen)
            {
                _baseConnection.Open();
            }
        }

        private void Send(byte[] bytes)
        {
            OpenConnection();
            Log.Debug(_baseConnection.Source + ": sendet Daten -> " + bytes.ToHexString(true));
            _baseConnection.Send(bytes);
        }

        private void BaseConnection_Read(object sender, ReadDataEventArgs e)
        {
            lock (_lockReceiveBuffer)
            {
                _receiveBuffer.AddRange(e.Data);
            }
            _dataReceived.Set();
        }

        /// <summary>
        /// Looks for a complete answer to the command and sequence in the receive buffer; bytes in
        /// front of it are dropped. Returns null while none is complete.
        /// </summary>
        private RciSequenceAnswer TakeAnswer(RciCommand command, int sequence)
        {
            if (command == null)
            {
                return null;
            }
            var info = command.HeaderInfo;
            var subcommandLength = (command as RciSubcommand)?.SubCommandEcho == true ? 1 : 0;
            var headerLength = command.Code.Length + info.SequenceLength + info.StatusLength + info.DataLengthLength + subcommandLength;
            var sequenceBytes = Sequences.GetSequenceBytes(sequence, info);

            for (var start = 0; start + headerLength + info.ChecksumLength <= _receiveBuffer.Count; start++)
            {
                if (!StartsWith(start, command.Code) && !StartsWith(start, command.RepeatCode))
                {
                    continue;
                }
                if (!StartsWith(start + command.Code.Length, sequenceBytes))
                {
                    continue;
                }

                var statusIndex = start + command.Code.Length + info.SequenceLength;
                int dataLength = _receiveBuffer[statusIndex + info.StatusLength];
                var frameLength = headerLength + dataLength + info.ChecksumLength;
                if (start + frameLength > _receiveBuffer.Count)
                {
                    return null;
                }

                var frame = _receiveBuffer.GetRange(start, frameLength - info.ChecksumLength);
                var checksum = _receiveBuffer.GetRange(start + frameLength - info.ChecksumLength, info.ChecksumLength);
                _receiveBuffer.RemoveRange(0, start + frameLength);

                return new RciSequenceAnswer(command, sequence)
                {
                    ErrorCode = (RciDeviceError)frame[statusIndex - start],
                    DataBlock = new DataBlock(frame.Skip(headerLength)),
                    ChecksumError = !Crc16Ccitt.CheckDataIntegrity(frame, checksum.ToArray())
                };
            }
            return null;
        }

        private bool StartsWith(int index, byte[] bytes)
        {
            if (index + bytes.Length > _receiveBuffer.Count)
            {
                return false;
            }
            for (var i = 0; i < bytes.Length; i++)
            {
                if (_receiveBuffer[index + i] != bytes[i])
                {
                    return false;
                }
            }
            return true;
        }

        private static string GetErrorText(RciDeviceError errorCode)
        {
            switch (errorCode)
            {
                case RciDeviceError.CommandInvalidOrUnknown:
                    return Resources.DeviceReportErrorCommandInvalidOrUnknown;
                case RciDeviceError.ChecksumInvalid:
                    return Resources.DeviceReportErrorChecksumInvalid;
                case RciDeviceError.TimeOut:
                    return Resources.DeviceReportErrorTimeout;
                case RciDeviceError.DataCountError:
                    return Resources.DeviceReportErrorDataCountInvalid;
                case RciDeviceError.DataError:
                    return Resources.DeviceReportErrorDataInvalid;
                case RciDeviceError.DeviceBusy:
                    return Resources.DeviceReportErrorDeviceBusy;
                case RciDeviceError.DataChangeInvalid:
                    return Resources.DeviceReportErrorDataChangeInvalid;
                default:
                    return Resources.ValueOutOfValidRange + ": " + errorCode;
            }
        }
    }
}
