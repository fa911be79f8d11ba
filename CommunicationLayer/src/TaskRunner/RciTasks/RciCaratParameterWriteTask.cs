/*
 * Writes a set of named parameters to an RCI device. It reads each affected parameter group's
 * current byte image, overlays the new values at the positions the firmware-specific mapper gives,
 * and writes each image back. Requested names are first grouped per parameter group. The therapy
 * mode group comes from a requested SetTherapySetMode value or, if only therapy parameters are
 * given, is read from the device. All group images live in one dictionary that the overlay steps
 * change in place before the write loop sends them, with the mode group sent last, and
 * OnTaskFinished reports which names were sent and which were not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.Exceptions;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.RciProtocolMapper;
using ExchangeData.Enums;
using ExchangeData.Objects;
using TaldaLix;
using log4net;
using CommunicationLayer.Properties;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Diese Klasse ist für den Parameterschreibvorgang eines Rci-Geraets zuständig
    /// </summary>
    internal sealed class RciCaratParameterWriteTask : BaseAsyncTask
    {
        /// <summary>
        /// Dictionary mit der jeweilig zu zeiger-nameden Datenpunktaufzählung und dem zu übergebenden Wert
        /// </summary>
        private readonly Dictionary<DataName, Data> _parameterDictionary;

        /// <summary>
        /// Source of the firmware version used for every mapper lookup in this task.
        /// </summary>
        private readonly IDeviceIdentityOnline _rciDeviceIdentity;

        /// <summary>
        /// Der Konstruktor übernimmt das Dictionary mit der jeweilig zu zeiger-nameden Datenpunktaufzählung,
        /// die später am Gerät geschrieben werden soll.
        /// </summary>
        /// <param name="baseTaskRunner"></param>
        /// <param name="parameterDictionary">Dictionary mit der jeweilig zu zeiger-nameden Datenpunktaufzählung und dem
        /// zu übergebenden Wert</param>
        internal RciCaratParameterWriteTask(BaseTaskRunner baseTaskRunner,
            Dictionary<DataName, Data> parameterDictionary)
            : base(baseTaskRunner)
        {
            // Runs once as the write-parameter task.
            _taskName = TaskName.WriteParameter;
            _taskKind = TaskKind.OneTime;

            _parameterDictionary = parameterDictionary;
            _rciDeviceIdentity = baseTaskRunner.DeviceIdentity;
        }

        internal override void ExecuteTask()
        {
            // A null dictionary fails before any device traffic.
            if (_parameterDictionary == null)
                throw new ParameterWriteException(Resources.ArgumentTypeWrongOrNull);

            SendParameters(_parameterDictionary);
        }

        private void SendParameters(Dictionary<DataName, Data> dictionary)
        {
            // Current byte image per parameter group as read from the device; values are overlaid
            // into these arrays in place and the same arrays are written back.
            var rciCommandBytes = new Dictionary<RciCaratFaceliftParameterGroupName, byte[]>();

            // Names for which the mapper returns no group are dropped here, so they never reach
            // the sent collection and the final success flag becomes false.
            Dictionary<RciCaratFaceliftParameterGroupName, List<DataName>> groupedParameters =
                GetRciParameterGroupNames(_rciDeviceIdentity.FirmwareVersion, dictionary.Keys);

            // A requested SetTherapySetMode makes the whole mode group a target; its value maps to
            // PCV, PSV, SIMV or VCV, or to null for anything else.
            bool writeWholeSet = dictionary.Keys.Contains(DataName.SetTherapySetMode);
            RciCaratFaceliftParameterGroupName? modusResult = writeWholeSet
                ? GetTherapyMode(dictionary[DataName.SetTherapySetMode])
                : null;

            // Therapy parameters without a requested mode go into the mode currently active on the
            // device: the 0x40 read returns bytes that are decoded as SetTherapySetMode and then
            // stored unchanged as that mode group's image.
            if (!writeWholeSet && dictionary.Keys.Any(
                    name => RciCaratFaceliftDataNameMapper.IsTherapyParameter(_rciDeviceIdentity.FirmwareVersion, name)))
            {
                List<DataBlock> dataBlocks =
                    ReadParameters(new RciCommand(CommandName.ParameterRead, new byte[] { 0x40 },
                        _baseTaskRunner.DeviceIdentity.ProtocolType, 1, 129));

                BaseRciParameterInfo rciInfo =
                    RciCaratFaceliftDataNameMapper.GetRciParameterInfo(_rciDeviceIdentity.FirmwareVersion, DataName.SetTherapySetMode);

                if (rciInfo != null)
                {
                    Data data = RciParameterDeserializer.GetDataObject(rciInfo, dataBlocks.ToByteArray());
                    modusResult = GetTherapyMode(data);

                    if (modusResult != null)
                        rciCommandBytes[modusResult.Value] = dataBlocks.ToByteArray();
                }
            }
            else if (writeWholeSet && modusResult != null)
            {
                var rciParameterGroup = RciCaratFaceliftDataNameMapper.GetRciParameterGroup(modusResult.Value);

                if (rciParameterGroup.ReadCommand != null)
                {
                    var rciCommand = new[] { (byte)rciParameterGroup.ReadCommand.Value };

                    List<DataBlock> reedDataBlocks = ReadParameters(
                        new RciCommand(
                            CommandName.ParameterRead, rciCommand,
                            _baseTaskRunner.DeviceIdentity.ProtocolType, 1, 129));

                    rciCommandBytes[modusResult.Value] = reedDataBlocks.ToByteArray();
                }
            }

            // Every other affected group is read once, and groups already filled above are skipped
            // so the mode group is not read twice. A group without a read command gets no image,
            // which later makes its overlay fail inside the try so its names go to not-sent.
            foreach (RciCaratFaceliftParameterGroupName groupName in groupedParameters.Keys)
            {
                RciParameterGroup rciParameterGroup =
                    RciCaratFaceliftDataNameMapper.GetRciParameterGroup(groupName);

                if (!rciCommandBytes.ContainsKey(groupName))
                {
                    if (rciParameterGroup.ReadCommand != null)
                    {
                        var rciCommand = new[] { (byte)rciParameterGroup.ReadCommand.Value };

                        List<DataBlock> reedDataBlocks = ReadParameters(
                            new RciCommand(
                                CommandName.ParameterRead, rciCommand,
                                _baseTaskRunner.DeviceIdentity.ProtocolType, 1, 129));

                        rciCommandBytes[groupName] = reedDataBlocks.ToByteArray();
                    }
                }
            }

            var notSentParameter = new Dictionary<DataName, Exception>();
            var sentParameter = new Dictionary<DataName, Data>();

            // The extended group is rebuilt differently: every byte not covered by a successfully
            // overlaid parameter is set to 0xFF. Example: a 6-byte image with one parameter at
            // Index 2, Length 2 keeps the new value in bytes 2 and 3 and gets 0xFF in bytes 0, 1,
            // 4 and 5.
            if (groupedParameters.ContainsKey(RciCaratFaceliftParameterGroupName.Extented))
            {
                List<DataName> extendedParameters = groupedParameters[RciCaratFaceliftParameterGroupName.Extented];
                var unusedPositions = new List<uint>();

                for (uint position = 0; position < rciCommandBytes[RciCaratFaceliftParameterGroupName.Extented].Length; position++)
                    unusedPositions.Add(position);

                foreach (DataName dataName in extendedParameters)
                {
                    BaseRciParameterInfo rciInfo =
                        RciCaratFaceliftDataNameMapper.GetRciParameterInfo(_rciDeviceIdentity.FirmwareVersion, dataName);

                    if (rciInfo == null)
                    {
                        AddNotSentParameter(notSentParameter, dataName,
                            new ParameterWriteException(Resources.RciParameterInfoNull));
                        continue;
                    }

                    try
                    {
                        IncludeParameterValueInBytestream(dictionary[dataName], rciInfo,
                            rciCommandBytes[RciCaratFaceliftParameterGroupName.Extented]);
                        sentParameter.Add(dataName, dictionary[dataName]);

                        // Positions are released only after a successful overlay, so the bytes of
                        // a failing parameter also end up as 0xFF.
                        for (uint position = rciInfo.Index; position < rciInfo.Index + rciInfo.Length; position++)
                            unusedPositions.Remove(position);
                    }
                    catch (Exception e)
                    {
                        AddNotSentParameter(notSentParameter, dataName, e);
                    }
                }

                foreach (uint position in unusedPositions)
                    rciCommandBytes[RciCaratFaceliftParameterGroupName.Extented][(int)position] = 0xFF;
            }

            // For all other groups the bytes not touched by a requested parameter keep the values
            // just read from the device.
            foreach (RciCaratFaceliftParameterGroupName groupName in groupedParameters.Keys.Where(
                         c => c != RciCaratFaceliftParameterGroupName.Extented))
            {
                foreach (DataName dataName in groupedParameters[groupName])
                {
                    BaseRciParameterInfo rciInfo =
                        RciCaratFaceliftDataNameMapper.GetRciParameterInfo(_rciDeviceIdentity.FirmwareVersion, dataName);

                    if (rciInfo == null)
                    {
                        AddNotSentParameter(notSentParameter, dataName,
                            new ParameterWriteException(Resources.RciParameterInfoNull));
                        continue;
                    }

                    try
                    {
                        IncludeParameterValueInBytestream(dictionary[dataName], rciInfo, rciCommandBytes[groupName]);
                        sentParameter.Add(dataName, dictionary[dataName]);
                    }
                    catch (Exception e)
                    {
                        AddNotSentParameter(notSentParameter, dataName, e);
                    }
                }

                // These timing settings are overlaid again into the group being processed when it
                // is one of the four mode groups, using the same index and length from the mapper,
                // so a value requested once lands in each affected mode group image.
                var commonTherapyParameters = new List<DataName>
                {
                    DataName.SetBackupFrequency,
                    DataName.SetInspirationTime,
                    DataName.SetRiseTime,
                    DataName.SetFallTime,
                    DataName.SetInspiratoryTrigger,
                    DataName.SetExpiratoryTrigger,
                    DataName.SetApneaTime
                };

                foreach (DataName dataName in commonTherapyParameters)
                {
                    // Names not requested, or already recorded as failed, are left out.
                    if (!dictionary.ContainsKey(dataName) || notSentParameter.ContainsKey(dataName))
                        continue;

                    if (groupName != RciCaratFaceliftParameterGroupName.PCV &&
                        groupName != RciCaratFaceliftParameterGroupName.PSV &&
                        groupName != RciCaratFaceliftParameterGroupName.SIMV &&
                        groupName != RciCaratFaceliftParameterGroupName.VCV)
                        continue;

                    BaseRciParameterInfo rciInfo =
                        RciCaratFaceliftDataNameMapper.GetRciParameterInfo(_rciDeviceIdentity.FirmwareVersion, dataName);

                    if (rciInfo == null)
                    {
                        AddNotSentParameter(notSentParameter, dataName,
                            new ParameterWriteException(Resources.RciParameterInfoNull));
                        continue;
                    }

                    try
                    {
                        IncludeParameterValueInBytestream(dictionary[dataName], rciInfo, rciCommandBytes[groupName]);
                        // A common setting already added through its own group stays recorded
                        // once as sent.
                        sentParameter[dataName] = dictionary[dataName];
                    }
                    catch (Exception e)
                    {
                        AddNotSentParameter(notSentParameter, dataName, e);
                    }
                }
            }

            // Write order is every imaged group except the mode group, in dictionary order, then
            // the mode group last. Example: images for Extented and PCV with mode PCV give 0 ->
            // Extented, 1 -> PCV.
            int index = 0;
            var parameterMessages = new Dictionary<int, RciCaratFaceliftParameterGroupName>();

            foreach (RciCaratFaceliftParameterGroupName groupName in rciCommandBytes.Keys)
            {
                if (modusResult != null && groupName == modusResult.Value)
                    continue;

                parameterMessages.Add(index, groupName);
                index++;
            }

            if (modusResult != null)
            {
                parameterMessages.Add(parameterMessages.Count, modusResult.Value);
            }

            for (int i = 0; i < parameterMessages.Count; i++)
            {
                RciCaratFaceliftParameterGroupName groupName = parameterMessages[i];
                RciParameterGroup rciParameterGroup =
                    RciCaratFaceliftDataNameMapper.GetRciParameterGroup(groupName);

                // A missing group or write command skips the write and marks the group's names as
                // not sent.
                if (rciParameterGroup != null && rciParameterGroup.WriteCommand != null)
                {
                    var rciCommand = new[] { (byte)rciParameterGroup.WriteCommand.Value };

                    try
                    {
                        // The whole group image goes out as one data block with the group's write
                        // command.
                        WriteParameters(new List<DataBlock> { new DataBlock(rciCommandBytes[groupName].ToList()) },
                            new RciCommand(CommandName.ParameterWrite, rciCommand, RciCommandType.Write,
                                _baseTaskRunner.DeviceIdentity.ProtocolType, 129));

                        // SetTherapySetMode counts as sent only after the last message, the mode
                        // group, was written and the mode had been requested; it is recorded as
                        // the mode's enum name.
                        if (i == parameterMessages.Count - 1 && writeWholeSet && groupName == modusResult)
                        {
                            sentParameter.Add(DataName.SetTherapySetMode, new StringData(modusResult.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed write moves every name of that group from sent to not-sent; the
                        // mode group may have no names of its own, hence the empty list.
                        foreach (DataName dataName in groupedParameters.ContainsKey(groupName)
                                     ? groupedParameters[groupName]
                                     : new List<DataName>())
                        {
                            AddNotSentParameter(notSentParameter, dataName, e);
                            sentParameter.Remove(dataName);
                        }

                        if (i == parameterMessages.Count - 1 && writeWholeSet && groupName == modusResult)
                        {
                            AddNotSentParameter(notSentParameter, DataName.SetTherapySetMode, e);
                        }
                    }
                }

                else
                {
                    foreach (DataName dataName in groupedParameters[groupName])
                    {
                        AddNotSentParameter(notSentParameter, dataName,
                    new ParameterWriteException(Resources.RciParameterGroupNull));
                        sentParameter.Remove(dataName);
                    }

                    if (i == parameterMessages.Count - 1 && writeWholeSet && groupName == modusResult)
                    {
                        AddNotSentParameter(notSentParameter, DataName.SetTherapySetMode,
                    new ParameterWriteException(Resources.RciParameterGroupNull));
                    }
                }
            }

            // Success is true only when every requested key, including SetTherapySetMode, ended up
            // in the sent collection.
            OnTaskFinished(
                    new SentParameterEventArgs(
                        dictionary.Count == sentParameter.Count, sentParameter,
                        notSentParameter, string.Empty));

        }

        /// <summary>
        /// Sends one data block through the protocol header, wrapped in RetryAction for
        /// RciProtocolHeaderException; the Interact result is not used.
        /// </summary>
        private void WriteParameters(List<DataBlock> dataBlock, RciCommand rciCommand)
        {
            ExtensionMethods.RetryAction<RciProtocolHeaderException>(() =>
            {
                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(dataBlock, rciCommand, 0, null, 1000);
            }, 3, 10);
        }

        /// <summary>
        /// Read counterpart of WriteParameters: passes no data blocks and returns the blocks the
        /// device answers with.
        /// </summary>
        private List<DataBlock> ReadParameters(RciCommand rciCommand)
        {
            return ExtensionMethods.RetryAction<RciProtocolHeaderException, List<DataBlock>>(
                () =>
                {
                    return ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(null, rciCommand, 0, null, 1000);
                }, 3, 10);
        }
        
        /// <summary>
        /// Helfer Methode um parameter die nicht versendet werden konnten zu erfassen.
        /// </summary>
        private void AddNotSentParameter(Dictionary<DataName, Exception> notSentParameter, DataName dataName,
            Exception exception)
        {
            // Dictionary.Add allows one entry per name; recording the same name twice throws
            // ArgumentException.
            notSentParameter.Add(dataName, exception);
            Log.Error(exception.Message);
        }


        /// <summary>
        /// Matches the four mode names exactly and case-sensitively; any other string or a
        /// non-StringData value yields null, so no mode group is chosen.
        /// </summary>
        private static RciCaratFaceliftParameterGroupName? GetTherapyMode(Data data)
        {           
            if (data is StringData t)
            {
                if (t.Value == "PCV")
                    return RciCaratFaceliftParameterGroupName.PCV;
                if (t.Value == "PSV")
                    return RciCaratFaceliftParameterGroupName.PSV;
                if (t.Value == "SIMV")
                    return RciCaratFaceliftParameterGroupName.SIMV;
                if (t.Value == "VCV")
                    return RciCaratFaceliftParameterGroupName.VCV;
            }
            return null;
        }

        /// <summary>
        /// Serializes the value and writes it into the shared image from Index through Index +
        /// Length - 1, for example bytes 10 and 11 for Index 10, Length 2. With a bitmask each byte
        /// is merged into the existing one through SuperimposeValue; without one the byte is
        /// replaced. An index past the array end throws, which every caller records as not sent.
        /// </summary>
        private static void IncludeParameterValueInBytestream(Data data, BaseRciParameterInfo baseRciParameterInfo, byte[] byteStream)
        {
            List<byte> parameterValueBytes =
                RciParameterSerializer.SerializeParameterValue(data, baseRciParameterInfo);

            byte[] parameterBitmask = new byte[0];
            if (baseRciParameterInfo.Bitmask != null)
                parameterBitmask = baseRciParameterInfo.Bitmask.Value.GetByteBitmask();

            for (int i = 0; i < baseRciParameterInfo.Length; i++)
            {
                if (baseRciParameterInfo.Bitmask != null)
                {
                    byteStream[baseRciParameterInfo.Index + i] =
                        byteStream[baseRciParameterInfo.Index + i].SuperimposeValue(
                            parameterValueBytes[i], parameterBitmask[i]);
                }
                else
                    byteStream[baseRciParameterInfo.Index + i] = parameterValueBytes[i];
            }
        }

        /// <summary>
        /// Groups the names by their mapped parameter group, keeping input order inside each list;
        /// names without a group are skipped and a null input returns null.
        /// </summary>
        private static Dictionary<RciCaratFaceliftParameterGroupName, List<DataName>> GetRciParameterGroupNames(
            int firmwareVersion, IEnumerable<DataName> datas)
        {
            if (datas == null)
                return null;

            Dictionary<RciCaratFaceliftParameterGroupName, List<DataName>> groupedParameters = new Dictionary<RciCaratFaceliftParameterGroupName, List<DataName>>();
            foreach (var data in datas)
            {
                var groupName =
                    RciCaratFaceliftDataNameMapper.GetRciParameterGroupName(firmwareVersion, data);
                if (groupName != null)
                {
                    if (!groupedParameters.ContainsKey(groupName.Value))
                    {
                        groupedParameters.Add(groupName.Value,
                            new List<DataName>());
                    }
                    groupedParameters[groupName.Value].Add(data);
                }
            }

            return groupedParameters;
        }

        #region logger configuration

        /// <summary>
        /// Class logger, used by AddNotSentParameter to record each failure message.
        /// </summary>
        private static readonly ILog Log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        #endregion
    }
}
