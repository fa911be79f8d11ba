using System;
using System.Reflection;
using System.Threading;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using CommunicationLayer.TlvTransport;
using ExchangeData.Logs;
using ExchangeData.TLV;
using TaldaLix.AbstractDataTypes;
using log4net;
using TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    /// <summary>
    /// Reads log files of one type from the device, one file per request. It stops when the device
    /// signals the end or, without AutoNext, after the first file.
    /// </summary>
    internal sealed class TlvLogReadTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const int MaxRepeatCount = 6;
        private const int ReadTimeout = 3000;
        private const int StabilizationDelay = 50;

        /// <summary>
        /// Values sent in FILE_CALL_MODE.
        /// </summary>
        private const int FirstCall = 1;
        private const int NextCall = 2;
        private const int NumberCall = 3;
        private const int TimeStampCall = 4;

        private readonly CommunicationEvents _communicationEvents;
        private readonly BaseLog _log;
        private readonly BiDictionary<LogType, ValuesSourceID> _logTypeMapping;

        internal TlvLogReadTask(TlvTaskRunner baseTaskRunner, BaseLog log, CommunicationEvents communicationEvents)
            : base(baseTaskRunner)
        {
            // The mapping is used in both directions: log type to source ID for every request, and
            // the source ID in each answer back to the log type it must match.
            _logTypeMapping = new BiDictionary<LogType, ValuesSourceID>();
            _logTypeMapping.Add(LogType.TlvAlarmLog, ValuesSourceID.AlarmLog);
            _logTypeMapping.Add(LogType.TlvEventLog, ValuesSourceID.EventLog);
            _logTypeMapping.Add(LogType.TlvTherapyLog, ValuesSourceID.TherapyLog);
            _logTypeMapping.Add(LogType.TlvStatisticLog, ValuesSourceID.StatisticLog);
            _logTypeMapping.Add(LogType.TlvServiceLog, ValuesSourceID.ServiceLog);
            _logTypeMapping.Add(LogType.TlvErrorLog, ValuesSourceID.ErrorLog);

            _taskName = TaskName.ReadLog;
            _taskKind = TaskKind.OneTime;
            _log = log;
            _communicationEvents = communicationEvents;
        }

        internal override void ExecuteTask()
        {
            // A log that is not a TlvLog arrives as null and ends the task with a
            // LogReadException.
            ReadLog(_log as TlvLog);
        }

        /// <summary>
        /// Liest die Logdateien des angegebenen Typs vom Gerät.
        /// </summary>
        private void ReadLog(TlvLog tlvLog)
        {
            if (tlvLog == null)
                throw new LogReadException(Resources.ArgumentTypeWrongOrNull);

            // An unmapped log type is reported as finished with LogTypeNotSupported before
            // anything is sent. Later steps index the mapping with this type and rely on this
            // check.
            if (!_logTypeMapping.ContainsKeyFirst(tlvLog.LogType))
            {
                OnTaskFinished(new TlvReadLogEventArgs(tlvLog.LogType, null, tlvLog.Mode,
                    TlvFileCallReturnCode.LogTypeNotSupported));
                return;
            }

            var taskRunner = (TlvTaskRunner) _baseTaskRunner;
            bool isFirstCall = true;
            int firstFileNumber = -1;
            bool repeatRequired = false;
            int repeatFileNumber = -1;
            int repeatCount = 0;

            while (true)
            {
                TlvCommand command;
                bool isRepeatCall = false;
                if (isFirstCall)
                {
                    command = GenerateFileCallCommand(tlvLog);
                }
                else
                {
                    // After a CRC error the same file is requested again by number, at most
                    // MaxRepeatCount times in a row. Example: a file that keeps failing is read
                    // once plus six repeats. After that a next call moves on and the count starts
                    // at zero again.
                    if (repeatRequired && repeatCount < MaxRepeatCount)
                    {
                        repeatCount++;
                        isRepeatCall = true;
                        command = GenerateRepeatCallCommand(tlvLog, repeatFileNumber);
                    }
                    else
                    {
                        repeatCount = 0;
                        command = GenerateNextCallCommand(tlvLog);
                    }
                    // Cleared on every call after the first; only a new CRC error in this answer
                    // sets it again.
                    repeatRequired = false;
                }

                Log.Debug("# # # Lese Logs vom Typ: " + tlvLog.LogType + " vom Gerät. TLV-Command-Tag: " +
                          (TlvTag) CMDTag.TLV_CMD_TAG_READ_LOG + " " +
                          ((ushort) CMDTag.TLV_CMD_TAG_READ_LOG).ToString("X4") + " # # #");
                Log.Debug("Warte vor dem Lesen einer Logdatei 50ms zwecks Stabilisierung der Kommunikation via TCP/IP.");
                // The delay applies before every request, repeats included, so reading 100 files
                // spends at least 5 s sleeping.
                Thread.Sleep(StabilizationDelay);

                // Burst progress is forwarded only while this request is in flight.
                taskRunner.Transporter.BurstSequenceReceived += On_BurstSequenceReceived;
                TransportEventArgs baseAnswer = taskRunner.Transporter.Send(command, ReadTimeout);
                taskRunner.Transporter.BurstSequenceReceived -= On_BurstSequenceReceived;

                var transportErrorEventArgs = baseAnswer as TransportErrorEventArgs;
                if (transportErrorEventArgs != null)
                    throw transportErrorEventArgs.Value;

                var tlvAnswer = baseAnswer as TlvTransportEventArgs;
                // A TLV answer carrying a direct-call return code always ends the task.
                // NoMoreFiles and FileNotFound finish normally, and any other defined code throws.
                // Without that code the answer falls through to the data check below.
                if (tlvAnswer != null)
                {
                    byte[] returnCodeValue = TlvInterpreter.GetTlvPrimitiveValue(
                        (ushort) TlvTag.DIRECT_CALL_RETURN_CODE, (TlvComplex) tlvAnswer.Value);
                    if (returnCodeValue != null)
                    {
                        int returnCode = TlvDataDeserializer.DeserializeIntValue(returnCodeValue);
                        if (!Enum.IsDefined(typeof(ApplicationReturnCode), returnCode))
                            throw new LogReadException(Resources.ValueOutOfValidRange + ": " +
                                                       TlvTag.DIRECT_CALL_RETURN_CODE + " " + returnCode);

                        var applicationReturnCode = (ApplicationReturnCode) returnCode;
                        if (applicationReturnCode == ApplicationReturnCode.NoMoreFiles)
                        {
                            OnTaskFinished(new TlvReadLogEventArgs(tlvLog.LogType, null, tlvLog.Mode,
                                TlvFileCallReturnCode.NoMoreFiles));
                            return;
                        }
                        if (applicationReturnCode == ApplicationReturnCode.FileNotFound)
                        {
                            OnTaskFinished(new TlvReadLogEventArgs(tlvLog.LogType, null, tlvLog.Mode,
                                TlvFileCallReturnCode.FileNotFound));
                            return;
                        }
                        throw new LogReadException(Resources.TlvReturnCodeNotOk + " " + applicationReturnCode);
                    }
                }

                var dataAnswer = baseAnswer as DataTransportEventArgs;
                if (dataAnswer == null)
                    throw new LogReadException("Fehler beim Cast  auf DataTransportEventArgs: " + baseAnswer);
                if (dataAnswer.BinaryMetaData == null)
                    throw new LogReadException("Fehler in den Transportdaten. BinaryMetaData ist null: " + baseAnswer);

                // Guarantees FILE_NUMBER is present exactly once before it is read below.
                CheckBinaryMetaDataStructure(tlvLog, dataAnswer);

                int fileNumber = TlvDataDeserializer.DeserializeIntValue(
                    TlvInterpreter.GetTlvPrimitiveValue((ushort) TlvTag.FILE_NUMBER, dataAnswer.BinaryMetaData));

                // The device wraps around once every file has been delivered, so meeting the first
                // file number again means the log is complete. A repeat request for that same file
                // is exempt; otherwise a CRC error on the first file would end the read early.
                // During the first call firstFileNumber is still -1.
                if (firstFileNumber == fileNumber && !(isRepeatCall && repeatFileNumber == fileNumber))
                {
                    Log.Warn("Log Ende");
                    OnTaskFinished(new TlvReadLogEventArgs(tlvLog.LogType, null, tlvLog.Mode,
                        TlvFileCallReturnCode.LogEnd));
                    return;
                }

                // Only the first delivered file fixes the end marker.
                if (isFirstCall)
                {
                    isFirstCall = false;
                    firstFileNumber = fileNumber;
                }

                TlvFileCallReturnCode fileCallReturnCode;
                // A file with a CRC error is still delivered, flagged CrcError, and queued for a
                // repeat on the next pass.
                if (dataAnswer.CrcError)
                {
                    fileCallReturnCode = TlvFileCallReturnCode.CrcError;
                    repeatRequired = true;
                    repeatFileNumber = fileNumber;
                }
                else
                {
                    fileCallReturnCode = TlvFileCallReturnCode.Ok;
                }

                // Without AutoNext exactly one file is delivered through OnTaskFinished, and no
                // repeat is attempted even after a CRC error.
                if (!tlvLog.Mode.AutoNext)
                {
                    Log.Warn("Task wurde beendet. Log Lesen.");
                    OnTaskFinished(new TlvReadLogEventArgs(tlvLog.LogType, dataAnswer.Value, tlvLog.Mode, fileNumber,
                        fileCallReturnCode));
                    return;
                }

                // With AutoNext each file goes out through OnLogRead and the loop continues. Only
                // NoMoreFiles, FileNotFound, LogEnd or an exception end it.
                _communicationEvents.OnLogRead(new TlvReadLogEventArgs(tlvLog.LogType, dataAnswer.Value, tlvLog.Mode,
                    fileNumber, fileCallReturnCode));
            }
        }

        /// <summary>
        /// Prüft die Metadaten einer empfangenen Logdatei.
        /// </summary>
        private void CheckBinaryMetaDataStructure(TlvLog tlvLog, DataTransportEventArgs dataTransportEventArgs)
        {
            if (dataTransportEventArgs == null)
                throw new LogReadException(Resources.UnknownType);

            TlvComplex metaData = dataTransportEventArgs.BinaryMetaData;

            // Each required tag must occur exactly once; a missing or duplicated tag throws.
            if (TlvInterpreter.CountTlvTag((ushort) TlvTag.DATA_NAME, metaData) != 1)
                throw new LogReadException(Resources.AnswerTlvTagForDataNameMissing);

            if (TlvDataDeserializer.DeserializeUIntValue(
                    TlvInterpreter.GetTlvPrimitiveValue((ushort) TlvTag.DATA_NAME, metaData)) !=
                (ushort) CMDTag.TLV_CMD_TAG_LOG_DATA)
                throw new LogReadException(Resources.TlvWrongAnswerTag);

            if (TlvInterpreter.CountTlvTag((ushort) TlvTag.DATA_LENGTH, metaData) != 1)
                throw new LogReadException(Resources.TlvTagInvalidOrMissing + ": " + TlvTag.DATA_LENGTH);

            if (TlvInterpreter.CountTlvTag((ushort) TlvTag.VALUES_SOURCE_ID, metaData) != 1)
                throw new LogReadException(Resources.TlvTagInvalidOrMissing + ": " + TlvTag.VALUES_SOURCE_ID);

            if (TlvInterpreter.CountTlvTag((ushort) TlvTag.FILE_NUMBER, metaData) != 1)
                throw new LogReadException(Resources.TlvTagInvalidOrMissing + ": " + TlvTag.FILE_NUMBER);

            int valuesSourceId = TlvDataDeserializer.DeserializeIntValue(
                TlvInterpreter.GetTlvPrimitiveValue((ushort) TlvTag.VALUES_SOURCE_ID, metaData));

            if (!Enum.IsDefined(typeof(ValuesSourceID), valuesSourceId))
                throw new LogReadException(Resources.ValueOutOfValidRange + ": " + TlvTag.VALUES_SOURCE_ID + " " +
                                           valuesSourceId);

            // The answer must belong to the requested log type; a defined source ID of another log
            // type throws.
            if (tlvLog.LogType != _logTypeMapping[(ValuesSourceID) valuesSourceId])
                throw new LogReadException(Resources.ArgumentTypeWrongOrNull + ": " + typeof(LogType).Name + " " +
                                           tlvLog.LogType + " != " + _logTypeMapping[(ValuesSourceID) valuesSourceId]);
        }

        /// <summary>
        /// The first request follows the caller's mode; NumberCall adds the file number and
        /// TimeStampCall adds the timestamp.
        /// </summary>
        private TlvCommand GenerateFileCallCommand(TlvLog tlvLog)
        {
            var command = new TlvCommand((ushort) CMDTag.TLV_CMD_TAG_READ_LOG);
            command.Add(CreateValuesSourcePrimitive(tlvLog));

            if (tlvLog.Mode is FirstCallMode)
            {
                command.Add(CreateCallModePrimitive(FirstCall));
            }
            else if (tlvLog.Mode is NextCallMode)
            {
                command.Add(CreateCallModePrimitive(NextCall));
            }
            else if (tlvLog.Mode is NumberCallMode)
            {
                command.Add(CreateCallModePrimitive(NumberCall));
                command.Add(new TlvPrimitive((ushort) TlvTag.FILE_NUMBER,
                    TlvDataSerializer.SerializeIntValue(((NumberCallMode) tlvLog.Mode).Number)));
            }
            else if (tlvLog.Mode is TimeStampCallMode)
            {
                command.Add(CreateCallModePrimitive(TimeStampCall));
                command.Add(new TlvPrimitive((ushort) TlvTag.TIMESTAMP,
                    TlvDataSerializer.SerializeDateTimeValue(((TimeStampCallMode) tlvLog.Mode).TimeStamp)));
            }

            return command;
        }

        /// <summary>
        /// Repeats always address the failed file by number, whatever mode the first request used.
        /// </summary>
        private TlvCommand GenerateRepeatCallCommand(TlvLog tlvLog, int repeatFileNumber)
        {
            var command = new TlvCommand((ushort) CMDTag.TLV_CMD_TAG_READ_LOG);
            command.Add(CreateValuesSourcePrimitive(tlvLog));
            command.Add(CreateCallModePrimitive(NumberCall));
            command.Add(new TlvPrimitive((ushort) TlvTag.FILE_NUMBER, TlvDataSerializer.SerializeIntValue(repeatFileNumber)));
            return command;
        }

        private TlvCommand GenerateNextCallCommand(TlvLog tlvLog)
        {
            var command = new TlvCommand((ushort) CMDTag.TLV_CMD_TAG_READ_LOG);
            command.Add(CreateValuesSourcePrimitive(tlvLog));
            command.Add(CreateCallModePrimitive(NextCall));
            return command;
        }

        private TlvPrimitive CreateValuesSourcePrimitive(TlvLog tlvLog)
        {
            return new TlvPrimitive((ushort) TlvTag.VALUES_SOURCE_ID,
                TlvDataSerializer.SerializeIntValue((int) _logTypeMapping[tlvLog.LogType]));
        }

        private static TlvPrimitive CreateCallModePrimitive(int callMode)
        {
            return new TlvPrimitive((ushort) TlvTag.FILE_CALL_MODE, TlvDataSerializer.SerializeIntValue(callMode));
        }

        /// <summary>
        /// Raised for each burst packet of the file being transferred, as progress for the log
        /// type.
        /// </summary>
        private void On_BurstSequenceReceived(object sender, EventArgs e)
        {
            _communicationEvents.OnLogSequenceRead(new LogEventArgs(_log.LogType));
        }
    }
}
