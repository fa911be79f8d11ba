/*
 * Reads one device log over the RCI 8-bit protocol and passes its raw bytes to listeners.
 * ExecuteTask checks the log and the protocol. ReadCaratFaceliftLogs then loads the log's layout
 * for the device's group, firmware version and log type. ReadCaratFaceliftLog requests that many
 * blocks, with the count computed by GetCeilingShortDividedByNumber. Any failure inside this read
 * path is logged and reported twice, through OnTaskFailed and through the shared
 * CommunicationEvents, while the checks in ExecuteTask throw straight out of the task.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Exceptions;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.TaskRunner;
using ExchangeData.Logs;
using ExchangeData.Objects;
using log4net;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Ließt die Logs aus
    /// </summary>
    internal sealed class RciCaratLogReadTask : BaseAsyncTask
    {
        #region Private fields

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private CommunicationEvents _communicationEvents;
        /// <summary>
        /// Its LogType picks the log layout to load and labels both the finished event and any
        /// error text.
        /// </summary>
        private BaseLog _log;

        #endregion

        #region Concstructor

        /// <summary>
        /// The task is registered as a one-time ReadLog task, so a single successful or failed read
        /// ends it.
        /// </summary>
        internal RciCaratLogReadTask(BaseTaskRunner baseTaskRunner, BaseLog log, CommunicationEvents communicationEvents)
            : base(baseTaskRunner)
        {
            _taskName = TaskName.ReadLog;
            _taskKind = TaskKind.OneTime;
            _communicationEvents = communicationEvents;
            _log = log;
        }

        #endregion

        #region Method

        internal override void ExecuteTask()
        {
            // This check runs before the protocol check, so a null log gives this message even on
            // an unsupported protocol.
            if (_log == null)
            {
                throw new LogReadException(Properties.Resources.ArgumentTypeWrongOrNull);
            }

            if (_baseTaskRunner.DeviceIdentity.ProtocolType == ExchangeData.DeviceIdentity.ProtocolType.RCI_8Bit)
            {
                ReadCaratFaceliftLogs(_log);
                return;
            }

            throw new LogReadException(Properties.Resources.NotSupportedProtocolType);
        }

        private void ReadCaratFaceliftLogs(BaseLog log)
        {
            try
            {
                // The layout comes from the device's group and firmware version, so the same log
                // type can have a different length or command on other firmware.
                RciLog rciLog = LoadLogs.GetRciLog(_baseTaskRunner.DeviceIdentity.GroupName, (uint)_baseTaskRunner.DeviceIdentity.FirmwareVersion, log.LogType);
                byte[] bytes = ReadCaratFaceliftLog(rciLog);

                OnTaskFinished(new ReadLogEventArgs(log.LogType, bytes));
            }
            catch (Exception exception)
            {
                Log.Error("Fehler beim lesen des Logs \"" + log.LogType + "\". " + exception.Message);
                OnTaskFailed(new ExceptionEventArgs(new LogReadException(Properties.Resources.ReadLogFailed + " Log " + log.LogType + " konnte nicht ausgelesen werden.")));
                // Each notification gets its own exception instance carrying the same text.
                _communicationEvents.OnExceptionOccurred(new ExceptionEventArgs(new LogReadException(Properties.Resources.ReadLogFailed + " Log " + log.LogType + " konnte nicht ausgelesen werden.")));
            }
        }

        private byte[] ReadCaratFaceliftLog(RciLog rciLog)
        {
            List<DataBlock> resultDataBlock = new List<DataBlock>();
            byte[] b = { (byte)rciLog.ReadCommand };
            // The block count is the log length rounded up to whole blocks. For example, a length
            // of 1000 with 128 bytes per block gives 7.8125, which rounds up to 8.
            ushort deviceCollection = GetCeilingShortDividedByNumber(rciLog.Length, rciLog.BytesPerBlock);
            //Send Log
            resultDataBlock.AddRange(((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(null, new RciCommand(CommandName.LogRead, b, _baseTaskRunner.DeviceIdentity.ProtocolType, deviceCollection, rciLog.BytesPerBlock), 0, null, 1000));

            // A reply with fewer or more blocks than requested throws here, and the catch in
            // ReadCaratFaceliftLogs turns it into the failure notifications.
            if (resultDataBlock.Count != deviceCollection)
            {
                throw new LogReadException(Properties.Resources.ReadLogIncomplete);
            }

            Log.Debug("Logauslese für " + rciLog.LogType + " beendet.");

            return resultDataBlock.ToByteArray();
        }

        private static ushort GetCeilingShortDividedByNumber(uint number, uint deviceNumber)
        {
            // Dividing as double keeps the fraction so that Math.Ceiling can round up. A quotient
            // above 65535 makes Convert.ToUInt16 throw an OverflowException.
            return Convert.ToUInt16(Math.Ceiling((double)number / deviceNumber));
        }

        #endregion
    }
}
