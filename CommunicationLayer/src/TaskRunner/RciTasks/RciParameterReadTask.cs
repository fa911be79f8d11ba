/*
 * Reads a set of device parameters over the RCI protocol as a one-time task. The requested data
 * names are mapped to RCI names, which are then grouped by the parameter group that holds them.
 * Each group that has a read command is sent once through the runner's protocol header, and its
 * raw reply bytes are kept. Every RCI name in a group is then deserialized from that group's reply
 * and mapped back to a data name, with failures collected per parameter rather than ending the
 * loop. Values and failures are reported together in one finish event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Exceptions;
using CommunicationLayer.ProtocolHeader;
using ExchangeData.Enums;
using ExchangeData.Objects;
using log4net;
using CommunicationLayer.Properties;
using CommunicationLayer.RciProtocolMapper;
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    internal sealed class RciParameterReadTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The requested data names; a null list is accepted here and only rejected when the task
        /// executes.
        /// </summary>
        private readonly List<DataName> _listReadDatas;

        internal RciParameterReadTask(BaseTaskRunner baseTaskRunner, List<DataName> parameterList) :base(baseTaskRunner)
        {
            _taskName = TaskName.ReadParameter;
            _taskKind = TaskKind.OneTime;
            _listReadDatas = parameterList;
        }

        internal override void ExecuteTask()
        {
            if (_listReadDatas == null)
                throw new ParameterReadException(Resources.ArgumentTypeWrongOrNull);

            GetParameter(_listReadDatas);
        }

        private void GetParameter(IEnumerable<DataName> list)
        {
            var dataNameToRciParaGroup = GetRciParameterGroups(list);
            if (dataNameToRciParaGroup == null)
                throw new ParameterReadException(Resources.ArgumentTypeWrongOrNull);

            var dataNameToValue = new Dictionary<DataName, Data>();
            var rciParaGroupsToResult = new Dictionary<RciParameterGroup, byte[]>();
            // Groups without a read command are skipped, so their parameters appear in neither the
            // values nor the exceptions.
            foreach (var group in dataNameToRciParaGroup.Keys)
            {
                if (group.ReadCommand != null)
                {
                    byte[] commandBytes;
                    // Non-XmlRpc protocols take the command's full BitConverter encoding in
                    // machine byte order, while XmlRpc keeps only the command's low-order byte.
                    if (_baseTaskRunner.DeviceIdentity.ProtocolType != ProtocolType.XmlRpc)
                    {
                        commandBytes = BitConverter.GetBytes(group.ReadCommand.Value);
                    }
                    else
                    {
                        commandBytes = new byte[1];
                        commandBytes[0] = (byte)group.ReadCommand.Value;
                    }

                    RciCommand command;
                    if (group.ReadSubcommand != null)
                    {
                        RciSubcommand rciSubcommand;
                        // A group's sequence limit selects the constructor: without one the
                        // command is a plain read, and with one the limit is passed as a uint.
                        if (group.MaxReadSequences == null)
                            rciSubcommand = new RciSubcommand(CommandName.ParameterRead, commandBytes,
                                (byte)group.ReadSubcommand.Value, RciCommandType.Read, _baseTaskRunner.DeviceIdentity.ProtocolType);
                        else
                            rciSubcommand = new RciSubcommand(CommandName.ParameterRead, commandBytes,
                                (byte)group.ReadSubcommand.Value, _baseTaskRunner.DeviceIdentity.ProtocolType, (uint)group.MaxReadSequences.Value);

                        command = rciSubcommand;
                    }
                    else
                    {
                        RciCommand rciCommand;
                        if (group.MaxReadSequences == null)
                            rciCommand = new RciCommand(CommandName.ParameterRead, commandBytes, RciCommandType.Read, _baseTaskRunner.DeviceIdentity.ProtocolType);
                        else
                            rciCommand = new RciCommand(CommandName.ParameterRead, commandBytes,
                                _baseTaskRunner.DeviceIdentity.ProtocolType, (uint)group.MaxReadSequences.Value);

                        command = rciCommand;
                    }

                    List<DataBlock> dataBlocksToSend;
                    // A null or empty optional payload sends no data blocks; otherwise the whole
                    // payload goes as a single block.
                    if (group.OptionalReadData == null || group.OptionalReadData.Length == 0)
                    {
                        dataBlocksToSend = null;
                    }
                    else
                    {
                        dataBlocksToSend = new List<DataBlock>();
                        dataBlocksToSend.Add(new DataBlock(group.OptionalReadData));
                    }
                    // An exception from this exchange is not caught, so it leaves the method
                    // before the finish event is raised and any replies already received are lost.
                    var result = ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(dataBlocksToSend, command, 0, null, 500u);

                    rciParaGroupsToResult.Add(group, result.ToByteArray());
                }
            }

            var dataNameToException = new Dictionary<DataName, Exception>();
            foreach (var paraGroup in rciParaGroupsToResult.Keys)
            {
                foreach (var rciName in dataNameToRciParaGroup[paraGroup])
                {
                    try
                    {
                        // The mapped name's Value throws when the RCI name has no data name; that
                        // failure is caught below like a deserialization error.
                        var dataName = RciDataNameMapper.GetDataName(_baseTaskRunner.DeviceIdentity, rciName).Value;
                        var dataObject = RciParameterDeserializer.GetDataObject(_baseTaskRunner.DeviceIdentity, rciName, rciParaGroupsToResult[paraGroup]);
                        // If two RCI names map to the same data name, this Add throws and the
                        // second one is recorded as an exception.
                        dataNameToValue.Add(dataName, dataObject);
                    }
                    catch (Exception e)
                    {
                        Log.Error("Fehler beim lesen des Parameters \"" + rciName + "\". " + e.Message);
                        // Unmapped names fall back to MaintenanceData, so several such failures
                        // share one key and only the last exception is kept.
                        dataNameToException[RciDataNameMapper.GetDataName(_baseTaskRunner.DeviceIdentity, rciName) ?? DataName.MaintenanceData] = e;
                    }
                }
            }

            OnTaskFinished(new ReadParameterEventArgs(dataNameToValue, dataNameToException));
        }

        /// <summary>
        /// Returns null only for null input; requested names without an RCI mapping are dropped
        /// without any record.
        /// </summary>
        private Dictionary<RciParameterGroup, List<string>> GetRciParameterGroups(IEnumerable<DataName> datas)
        {
            if (datas == null)
                return null;

            var paraGroupToRciNames = new Dictionary<RciParameterGroup, List<string>>();
            var rciNameList = datas.Select(dataName => new { dataName, rciName = RciDataNameMapper.GetRciName(_baseTaskRunner.DeviceIdentity, dataName) })
                                   .Where(a => !string.IsNullOrEmpty(a.rciName)).Select(a => a.rciName).ToList();

            // Each pass takes the first pending name and looks up its group. It moves every
            // pending name that belongs to that group into the group's list and removes them from
            // the pending list. For example, pending [a, b, c] with group G holding a and c gives
            // G the list [a, c] and leaves [b]. Except also removes duplicates from the pending
            // list.
            while (rciNameList.Count > 0)
            {
                var rciName = rciNameList[0];
                var paraGroup = LoadRciGroups.GetRciParaGroupByParaName(_baseTaskRunner.DeviceIdentity, rciName);
                if (paraGroup != null)
                {
                    if (!paraGroupToRciNames.ContainsKey(paraGroup))
                        paraGroupToRciNames.Add(paraGroup, new List<string>());

                    var paraNames = LoadRciGroups.GetRciParameters(_baseTaskRunner.DeviceIdentity, paraGroup);
                    if (paraNames != null)
                    {
                        paraGroupToRciNames[paraGroup].AddRange(rciNameList.Intersect(paraNames).ToList());
                        rciNameList = rciNameList.Except(paraNames).ToList();
                    }
                }
                // The first name is removed even when its group is unknown, which ensures that
                // each pass shortens the list and the loop ends.
                rciNameList.Remove(rciName);
            }

            return paraGroupToRciNames;
        }
    }
}
