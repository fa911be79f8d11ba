/*
 * Reads a complete device log over the RCI 8-bit WiFi protocol and hands it back as one byte
 * array. ExecuteTask checks the log and the protocol type. The first ReadRci8BitLog then looks up
 * the log's layout for the device group and firmware, and the second reads the log in chunks of at
 * most 50 blocks, making up to two attempts per chunk. The result goes out through OnTaskFinished,
 * while any failure is logged and raised through the communication events instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommunicationLayer.Exceptions;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.RciProtocolMapper;
using CommunicationLayer.TaskRunner;
using ExchangeData;
using ExchangeData.Logs;
using ExchangeData.Objects;
using log4net;
using CommunicationLayer.Properties;
using CommunicationLayer.CommunicationInterface;
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Diese Klasse ist für den Logauslesevorgang eines Rci-Geraets zuständig
    /// </summary>
    internal sealed class RciLogReadTask : BaseAsyncTask
    {
        /// <summary>
        /// Receives the exception event when reading fails, since ReadRci8BitLog catches every
        /// exception.
        /// </summary>
        private readonly CommunicationEvents _communicationEvents;

        private readonly BaseLog _log;

        #region whole log

        internal RciLogReadTask(BaseTaskRunner baseTaskRunner,
            BaseLog log,
            CommunicationEvents communicationEvents) : base(baseTaskRunner)
        {
            _taskName = TaskName.ReadLog;
            _taskKind = TaskKind.OneTime;

            _communicationEvents = communicationEvents;
            _log = log;
        }

        internal override void ExecuteTask()
        {
            if (_log == null)
                throw new LogReadException(Resources.ArgumentTypeWrongOrNull);

            // Only the Rci8BitWifi protocol is handled; any other throws LogReadException.
            if (_baseTaskRunner.DeviceIdentity.ProtocolType == ProtocolType.Rci8BitWifi)
                ReadRci8BitLog(_log);
            else
                throw new LogReadException(Resources.NotSupportedProtocolType);
        }

        private void ReadRci8BitLog(BaseLog log)
        {
            try
            {
                Log.Debug("RciLoginfos zum LogType " + log.LogType + " ermitteln.");
                RciLog rciLog = LoadLogs.GetRciLog(_baseTaskRunner.DeviceIdentity.GroupName,
                    (uint)_baseTaskRunner.DeviceIdentity.FirmwareVersion, log.LogType);

                byte[] fullLog = ReadRci8BitLog(rciLog);

                OnTaskFinished(
                    new ReadLogEventArgs(
                        log.LogType, fullLog));
            }
            catch (Exception e)
            {
                // On failure no OnTaskFinished is raised, so the caller learns of it only through
                // this event.
                Log.Error("Fehler beim lesen des Speichers \"" + log.LogType + "\". " + e.Message);
                _communicationEvents.OnExceptionOccurred(new ExceptionEventArgs(new LogReadException(Resources.ReadLogFailed + " Log " +
                                                                                    log.LogType +
                                                                                    " konnte nicht ausgelesen werden.")));
            }
        }

        private byte[] ReadRci8BitLog(RciLog rciLog)
        {
            var fullLog = new List<DataBlock>();
            
            var commandByte = new[] { (byte)rciLog.ReadCommand };
            // Positions and lengths are counted in blocks, rounded up. Example: StartPosition 128
            // and Length 1000 with 64 bytes per block give start block 2 and 16 blocks, so reading
            // runs while the position is below 18.
            uint initialPosition = GetCeilingShortDividedByNumber(rciLog.StartPosition, rciLog.BytesPerBlock);
            var currentReadPosition = initialPosition;
            uint maxSequencesOnLog = GetCeilingShortDividedByNumber(rciLog.Length, rciLog.BytesPerBlock);
            bool noResponseOnFirstRead = false, allZeroXFf = false;
            

            // Stops after a chunk that stays incomplete, when the last block is all 0xFF, or once
            // every block is read.
            while (!noResponseOnFirstRead && !allZeroXFf && currentReadPosition < maxSequencesOnLog + initialPosition)
            {
                //normal int wuerden an dieser Stelle ausreichen, aber es duerfen niemals negative Zahlen im Spiel sein
                uint tmpMaxSequencePerQuery = GetTmpMaxSequencePerQuery(initialPosition, currentReadPosition,
                    maxSequencesOnLog, 50);
                // The chunk size is clipped to the blocks left, 16 in the example above, and the
                // request carries the start block as its data.
                List<DataBlock> dataBlock = GenerateRowDataPackageForInteract(currentReadPosition);

                // Versuch 50 Datablocks auf einmal zu lesen
                // wenn das nicht funktioniert -> versuch ab der erreichten Position erneut zu lesen
                // Fehlerbehandlungsroutine wenn das auch nicht funktioniert
                int retry = 2;
                // At most two attempts. On the second, the position moves past blocks already
                // received: if the first attempt returned 30 of 50 blocks from block 0, the next
                // request starts at block 30.
                do
                {
                    // Versucht den Datablock ab der derzeitigen Position zu lesen.
                    if (retry < 2)
                    {
                        uint deltaFromReadPosition = Convert.ToUInt32(fullLog.Count) -
                                                     (currentReadPosition - initialPosition);
                        if (deltaFromReadPosition > 0)
                        {
                            currentReadPosition = currentReadPosition + deltaFromReadPosition;
                            Log.Warn("Es wird versucht ab Adresse " + currentReadPosition + " neu zu lesen.");
                            dataBlock = GenerateRowDataPackageForInteract(currentReadPosition);
                        }
                    }

                    RciCommand rciCommand;

                    if (rciLog.ReadSubcommand != null)
                        rciCommand = new RciSubcommand(CommandName.LogRead, commandByte, (byte)rciLog.ReadSubcommand.Value,
                            _baseTaskRunner.DeviceIdentity.ProtocolType, tmpMaxSequencePerQuery);
                    else
                        rciCommand = new RciCommand(CommandName.LogRead, commandByte,
                            _baseTaskRunner.DeviceIdentity.ProtocolType, tmpMaxSequencePerQuery);

                    // Received blocks are appended whether or not the chunk is complete.
                    fullLog.AddRange(((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(dataBlock, rciCommand, 0, null, 500));
                    retry--;
                } while (retry > 0 && CheckIfResponseIsNotComplete(initialPosition, currentReadPosition, fullLog,
                             tmpMaxSequencePerQuery));

                // Still incomplete after both attempts: reading stops and the blocks gathered so
                // far are returned.
                if (retry == 0 && CheckIfResponseIsNotComplete(initialPosition, currentReadPosition, fullLog,
                         tmpMaxSequencePerQuery))
                {
                    Log.Error("Fehler beim Lesen von " + rciLog.LogType + " bei Adresse " + currentReadPosition + ".");
                    noResponseOnFirstRead = true;
                }
                else
                {
                    // Advances by the full chunk size; a shorter chunk only occurs at the end,
                    // after which the loop condition ends the read.
                    currentReadPosition += 50;
                    allZeroXFf = CheckSequenceIfAllIs0XFf(fullLog);
                    if (allZeroXFf)
                        Log.Debug("Auslese von " + rciLog.LogType +
                                  " vorzeitig beendet, da nur noch 0xFF's vorhanden.");
                }
            }
            
            Log.Debug("Logauslese für " + rciLog.LogType +  " beendet.");
            // All blocks are joined into one array via ToByteArray.
            return fullLog.ToByteArray();
        }


        private static List<DataBlock> GenerateRowDataPackageForInteract(uint currentReadPosition)
        {
            // The start block travels as a 2-byte ushort from BitConverter in the machine's byte
            // order, so positions above 65535 are rejected.
            if (currentReadPosition > ushort.MaxValue)
                throw new LogReadException(Resources.ReadLogReadPositionTooHigh);

            return new List<DataBlock>
            {
                new DataBlock(BitConverter.GetBytes((ushort)currentReadPosition).ToList())
            };
        }

        private static bool CheckIfResponseIsNotComplete(uint initialStartPosition, uint currentReadPosition,
            List<DataBlock> dataBlocks, uint tmpMaxSequencePerQuery)
        {
            if (dataBlocks == null)
                return true;

            // Complete means the total block count equals the blocks from the start through the
            // end of this chunk. Example: start 0, position 50 and chunk 50 expect 100 blocks.
            return ((currentReadPosition - initialStartPosition + tmpMaxSequencePerQuery) != dataBlocks.Count);
        }

        private static ushort GetCeilingShortDividedByNumber(uint number, uint deviceNumber)
        {
            // Convert.ToUInt16 throws OverflowException when the rounded result exceeds 65535.
            return Convert.ToUInt16(Math.Ceiling((double)number / deviceNumber));
        }

        private static uint GetTmpMaxSequencePerQuery(uint initialStartPosition, uint currentReadPosition,
            uint maxSequences, uint maxSequencePerQuery)
        {
            // Remaining blocks are maxSequences + initial - current; with 16, 2 and 2 that is 16,
            // below the limit of 50.
            if (maxSequences + initialStartPosition - currentReadPosition < maxSequencePerQuery)
                return maxSequences + initialStartPosition - currentReadPosition;

            return maxSequencePerQuery;
        }

        private static bool CheckSequenceIfAllIs0XFf(List<DataBlock> dataBlocks)
        {
            if (dataBlocks == null)
                return false;

            if (dataBlocks.Count == 0)
                return false;

            // Only the last block is checked, and only when it has at least 64 bytes.
            if (dataBlocks[dataBlocks.Count - 1].Count < 64)
                return false;

            return dataBlocks[dataBlocks.Count - 1].All(b => b == 0xFF);
        }

        #endregion
        #region logger configuration

        private static readonly ILog Log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
