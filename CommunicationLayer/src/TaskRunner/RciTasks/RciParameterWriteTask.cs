/*
 * Writes parameter values to an RCI device as a one-time task, by reading or building each
 * affected parameter group's whole buffer, changing it and writing it back. SetParameter maps each
 * DataName to an RCI name, sorts the names by group, and fills one list of data blocks per group,
 * read from the device or zero-filled for virtual groups. In FillWithFf groups, unused bytes and
 * untouched non-overlapping parameters are set to a fill pattern. The requested values are then
 * serialized into the blocks, and each group is sent with its write command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TaldaLix;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.RciProtocolMapper;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using log4net;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Representation of a asynchronous RCI/VarioLink write parameter operation.
    /// </summary>
    /// <seealso cref="BaseAsyncTask" />
    internal sealed class RciParameterWriteTask : BaseAsyncTask
    {
        #region Members

        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Dictionary<DataName, Data> _parameterDictionary;
        /// <summary>
        /// Identity captured at construction and passed to the name, group and parameter-info
        /// lookups. The protocol-type checks read the runner's DeviceIdentity directly instead.
        /// </summary>
        private readonly IDeviceIdentityOnline _rciDeviceIdentity;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RciParameterWriteTask"/> class.
        /// </summary>
        /// <param name="baseTaskRunner">The related <see cref="BaseTaskRunner"/>.</param>
        /// <param name="parameterDictionary">The dictionary with parameter names as key and sending values as value.</param>
        internal RciParameterWriteTask(BaseTaskRunner baseTaskRunner, Dictionary<DataName, Data> parameterDictionary)
            : base(baseTaskRunner)
        {
            _taskName = TaskName.WriteParameter;
            _taskKind = TaskKind.OneTime;

            _parameterDictionary = parameterDictionary;
            _rciDeviceIdentity = baseTaskRunner.DeviceIdentity;
        }

        #endregion
        #region Methodes

        /// <summary>
        /// Executes the task.
        /// </summary>
        /// <exception cref="ParameterWriteException"></exception>
        internal override void ExecuteTask()
        {
            // A null dictionary fails the task with ParameterWriteException before any mapping or
            // device traffic takes place.
            if (_parameterDictionary == null)
            {
                throw new ParameterWriteException(Resources.ArgumentTypeWrongOrNull);
            }

            SetParameter(_parameterDictionary);
        }

        /// <summary>
        /// Writes the parameter value.
        /// </summary>
        /// <param name="dictionary">The parameter and value dictionary for writing.</param>
        /// <exception cref="ParameterWriteException">
        /// </exception>
        private void SetParameter(Dictionary<DataName, Data> dictionary)
        {
            // Get rci names from data names
            List<String> rciNamesList = dictionary.Keys.Select(dataName => RciDataNameMapper.GetRciName(_rciDeviceIdentity, dataName)).ToList();

            // Get rci parameter group and rci parameter infos
            Dictionary<RciParameterGroup, Dictionary<String, BaseRciParameterInfo>> requestedParameterGroupInfos = new Dictionary<RciParameterGroup, Dictionary<string, BaseRciParameterInfo>>();
            // Sorts the requested RCI names into groups. Each pass takes the first pending name,
            // looks up its group and claims all pending names of that group.
            while (rciNamesList.Count > 0)
            {
                String rciParamName = rciNamesList[0];
                RciParameterGroup rciParameterGroup = LoadRciGroups.GetRciParaGroupByParaName(_rciDeviceIdentity, rciParamName);

                if (!requestedParameterGroupInfos.ContainsKey(rciParameterGroup))
                {
                    requestedParameterGroupInfos.Add(rciParameterGroup, new Dictionary<string, BaseRciParameterInfo>());
                }

                List<String> rciParaNamesPerGroup = LoadRciGroups.GetRciParameters(_rciDeviceIdentity, rciParameterGroup);

                // Intersect yields distinct names, so ToDictionary gets no duplicate key. Each
                // group's entry holds only the requested parameters of that group, with their
                // parameter infos.
                requestedParameterGroupInfos[rciParameterGroup] = rciNamesList
                    .Intersect(rciParaNamesPerGroup)
                    .ToDictionary(
                        key => key,
                        item => LoadRciParameterInfos.GetRciParamaterInfo(_rciDeviceIdentity, item)
                    );

                // Drops every name of this group from the pending list, so the next pass starts
                // from another group. For requested [A, B, C], with A and C in G1 and B in G2, the
                // first pass gives G1 {A, C} and leaves [B]; the second gives G2 {B}.
                rciNamesList = rciNamesList.Except(rciParaNamesPerGroup).ToList();
            }

            // Create datablocks from parameter group lists
            Dictionary<RciParameterGroup, List<DataBlock>> requestedDataBlocks = new Dictionary<RciParameterGroup, List<DataBlock>>();
            foreach (RciParameterGroup paraGroup in requestedParameterGroupInfos.Keys)
            {
                // A real group with a read command fetches its current contents, so the later
                // write resends the whole group with only the requested bytes changed. A group
                // with neither a read command nor the virtual flag gets no blocks here.
                if (paraGroup.ReadCommand.HasValue && !paraGroup.VirtualGroup)
                {
                    // Under RCI the command value is cast to a single byte. Other protocol types
                    // send BitConverter's bytes of the value, in the machine's byte order.
                    Byte[] commandNameBytes = _baseTaskRunner.DeviceIdentity.ProtocolType != ProtocolType.RCIProtocol 
                        ? BitConverter.GetBytes(paraGroup.ReadCommand.Value) 
                        : new [] { (Byte)paraGroup.ReadCommand.Value };

                    RciCommand rciCommand;
                    if (paraGroup.ReadSubcommand.HasValue)
                    {
                        // A set MaxReadSequences selects the constructor that takes a sequence
                        // limit. Without it, the explicit Read command type is passed instead.
                        rciCommand = paraGroup.MaxReadSequences == null 
                            ? new RciSubcommand(CommandName.ParameterRead, commandNameBytes, (Byte)paraGroup.ReadSubcommand.Value, RciCommandType.Read, _baseTaskRunner.DeviceIdentity.ProtocolType) 
                            : new RciSubcommand(CommandName.ParameterRead, commandNameBytes, (Byte)paraGroup.ReadSubcommand.Value, _baseTaskRunner.DeviceIdentity.ProtocolType, (UInt32)paraGroup.MaxReadSequences.Value);
                    }
                    else
                    {
                        rciCommand = paraGroup.MaxReadSequences == null 
                            ? new RciCommand(CommandName.ParameterRead, commandNameBytes, RciCommandType.Read, _baseTaskRunner.DeviceIdentity.ProtocolType)
                            : new RciCommand(CommandName.ParameterRead, commandNameBytes, _baseTaskRunner.DeviceIdentity.ProtocolType, (UInt32)paraGroup.MaxReadSequences.Value);
                    }

                    // Optional read data, when configured and non-empty, goes with the read
                    // request as a single block. Otherwise no payload is sent.
                    List<DataBlock> optionalReadData = paraGroup.OptionalReadData == null || paraGroup.OptionalReadData.Length == 0 
                        ? null 
                        : new List<DataBlock> { new DataBlock(paraGroup.OptionalReadData) };

                    // The reply blocks become the group's working buffer, which the fills and
                    // value inserts below change in place.
                    List<DataBlock> dataBlocks = ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(optionalReadData, rciCommand);

                    requestedDataBlocks.Add(paraGroup, dataBlocks);
                }
                else if (paraGroup.VirtualGroup)
                {
                    List<String> parameterList = LoadRciGroups.GetRciParameters(_rciDeviceIdentity, paraGroup);

                    // A virtual group is not read from the device. Its buffer is one zero-filled
                    // block sized to the furthest parameter end: parameters at index 0 length 2
                    // and at index 4 length 1 give 5 bytes.
                    uint maximumDataLength = 0;
                    foreach (string parameterName in parameterList)
                    {
                        BaseRciParameterInfo parameterInfo = LoadRciParameterInfos.GetRciParamaterInfo(_rciDeviceIdentity, parameterName);
                        if (parameterInfo.Index + parameterInfo.Length > maximumDataLength)
                        {
                            maximumDataLength = parameterInfo.Index + parameterInfo.Length;
                        }
                    }

                    // A group whose parameters all end at 0 gets no blocks, so its requested
                    // values later fail on the missing key and land in the exception dictionary.
                    if (maximumDataLength > 0)
                    {
                        requestedDataBlocks[paraGroup] = new List<DataBlock>() { new DataBlock(new byte[maximumDataLength]) };
                    }
                }
            }

            // Get existing parameter groups and the existing parameters
            Dictionary<RciParameterGroup, Dictionary<String, BaseRciParameterInfo>> existingParameterGroupInfos =
                requestedParameterGroupInfos.Keys.ToDictionary(key => key,
                    c => LoadRciGroups.GetRciParameters(_rciDeviceIdentity, c)
                        .ToDictionary(key => key,
                            item => LoadRciParameterInfos.GetRciParamaterInfo(_rciDeviceIdentity, item))
                );

            // Prepare indices lists for parameters filled with 0xFF by default
            Dictionary<RciParameterGroup, List<uint>> defaultIndices = new Dictionary<RciParameterGroup, List<uint>>();
            // For each FillWithFf group, first lists every byte position of its blocks, numbered
            // across blocks from 0. Blocks of 10 and 8 bytes give positions 0 to 17.
            foreach (RciParameterGroup paraGroup in
                requestedDataBlocks.Keys.Where(paraGroup =>
                    paraGroup.FillWithFf.HasValue && paraGroup.FillWithFf.Value))
            {
                defaultIndices.Add(paraGroup, new List<uint>());

                uint indexCounter = 0;
                foreach (DataBlock dataBlock in requestedDataBlocks[paraGroup])
                {
                    for (int index = 0; index < dataBlock.Count; index++)
                    {
                        defaultIndices[paraGroup].Add(indexCounter);
                        indexCounter++;
                    }
                }
            }
            // Removes every position covered by any of the group's defined parameters, requested
            // or not, since existingParameterGroupInfos lists all parameters of each requested
            // group. Only gap bytes that belong to no parameter remain and become 0xFF. With 6
            // bytes and parameters covering 0 to 1 and 4, positions 2, 3 and 5 are filled.
            foreach (RciParameterGroup paraGroup in
                requestedDataBlocks.Keys.Where(paraGroup =>
                    paraGroup.FillWithFf.HasValue && paraGroup.FillWithFf.Value))
            {
                foreach (String paraName in existingParameterGroupInfos[paraGroup].Keys)
                {
                    BaseRciParameterInfo paraInfo = existingParameterGroupInfos[paraGroup][paraName];
                    for (uint index = paraInfo.Index;
                        index < paraInfo.Index + paraInfo.Length;
                        index++)
                    {
                        if (defaultIndices[paraGroup].Contains(index))
                        {
                            defaultIndices[paraGroup].Remove(index);
                        }
                    }
                }

                foreach (uint defaultIndex in defaultIndices[paraGroup])
                {
                    IncludeFfOnIndex(requestedDataBlocks[paraGroup], defaultIndex);
                }
            }

            // Find out parameters filled with 0xFF by default which are not overwritten directly by the given parameter.
            // Those parameters must filled because the device adjusts the parameters on it own when parameter values are received.
            foreach (RciParameterGroup paraGroup in
                requestedDataBlocks.Keys.Where(paraGroup =>
                    paraGroup.FillWithFf.HasValue && paraGroup.FillWithFf.Value))
            {
                // Requested parameters are skipped, because their values are written into the
                // buffer further down.
                foreach (String paraName in existingParameterGroupInfos[paraGroup].Keys)
                {
                    if (requestedParameterGroupInfos[paraGroup].ContainsKey(paraName))
                    {
                        continue;
                    }

                    BaseRciParameterInfo overlappingPara = existingParameterGroupInfos[paraGroup][paraName];
                    Boolean valid = true;

                    // Check if paraInfo parameter overlappes with any parameter included in pos
                    foreach (BaseRciParameterInfo changeParaInfo in requestedParameterGroupInfos[paraGroup].Values)
                    {
                        // A parameter sharing any byte with a requested one keeps the bytes as
                        // read. Only parameters fully apart from every requested one get the fill
                        // pattern.
                        if (!(valid = CheckIfParaPosNotOverlap(changeParaInfo, overlappingPara)))
                        {
                            break;
                        }
                    }

                    if (valid)
                    {
                        IncludeFfParameterInDataBlock(requestedDataBlocks[paraGroup], overlappingPara);
                    }
                }
            }

            // Insert requested values into the data blocks and build new commands
            Dictionary<DataName, Exception> exceptionDictionary = new Dictionary<DataName, Exception>();
            Dictionary<DataName, Data> sentParameterDictionary = new Dictionary<DataName, Data>();
            // Each value is inserted on its own. A failure in mapping, lookup, serialization or
            // insertion is logged and recorded for that DataName, and the remaining values are
            // still processed.
            foreach (DataName dataName in dictionary.Keys)
            {
                try
                {
                    String rciParaName = RciDataNameMapper.GetRciName(_baseTaskRunner.DeviceIdentity, dataName);
                    BaseRciParameterInfo paraInfo = LoadRciParameterInfos.GetRciParamaterInfo(_rciDeviceIdentity, rciParaName);

                    // First throws when no requested group holds the name, and the catch turns
                    // that into a failure for this parameter only.
                    var paraGroup = requestedParameterGroupInfos.First(d => d.Value.ContainsKey(rciParaName)).Key;

                    List<Byte> parameterValueBytes = RciParameterSerializer.SerializeParameterValue(dictionary[dataName], paraInfo);

                    IncludeParameterValueInDataBlock(requestedDataBlocks[paraGroup], paraInfo, parameterValueBytes);

                    // Counted as sent once its bytes are in the buffer, since the device write
                    // happens afterwards. The success flag passed to OnTaskFinished is true only
                    // when every requested value reaches this dictionary.
                    sentParameterDictionary.Add(dataName, dictionary[dataName]);
                }
                catch (Exception ex)
                {
                    Log.Error("Fehler beim schreiben des Parameters \"" + dataName + "\". " + ex.Message);
                    exceptionDictionary.Add(dataName, ex);
                }
            }

            // Send requests to device
            foreach (RciParameterGroup paraGroup in requestedDataBlocks.Keys)
            {
                // Every group holding blocks is written, even if none of its requested values
                // could be inserted. The command bytes are encoded as for the read command.
                // WriteCommand.Value throws when the group has no write command, and nothing here
                // catches it.
                Byte[] writeCommandBytes = _baseTaskRunner.DeviceIdentity.ProtocolType != ProtocolType.RCIProtocol
                    ? BitConverter.GetBytes(paraGroup.WriteCommand.Value)
                    : new [] { (Byte)paraGroup.WriteCommand.Value };

                var rciCommand = paraGroup.WriteSubcommand == null
                    ? new RciCommand(CommandName.ParameterWrite, writeCommandBytes, RciCommandType.Write, _baseTaskRunner.DeviceIdentity.ProtocolType)
                    : new RciSubcommand(CommandName.ParameterWrite, writeCommandBytes, (byte)paraGroup.WriteSubcommand.Value, RciCommandType.Write, _baseTaskRunner.DeviceIdentity.ProtocolType);

                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(requestedDataBlocks[paraGroup], rciCommand);
            }

            // Inform BaseTaskRunner that task has finished
            OnTaskFinished(new SentParameterEventArgs(dictionary.Count == sentParameterDictionary.Count, sentParameterDictionary, exceptionDictionary));
        }

        /// <summary>
        /// Includes the factory default values (0xFF) on the specified index. (e.g. boolean does not support the value 0xFF and this can causes a rejection to set a new parameter value)
        /// </summary>
        /// <param name="dataBlocks">The data block array where the default value should be inseted.</param>
        /// <param name="paraIndex">Index of the parameter.</param>
        private static void IncludeFfOnIndex(List<DataBlock> dataBlocks, UInt32 paraIndex)
        {
            // Finds the block that contains the absolute position, then converts it to a position
            // inside that block. For blocks of 10 and 8 bytes, position 13 falls in block 1 at
            // offset 10, so byte 3 of that block is set.
            UInt32 dataBlockIndex = GetDataBlockIndex(dataBlocks, paraIndex);

            // GetDataBlockByteCount counts its index inclusively, so passing the previous block's
            // index gives the number of bytes before the found block.
            var offset = dataBlockIndex > 0 ? GetDataBlockByteCount(dataBlocks, dataBlockIndex - 1) : 0;

            var paraPosIndex = paraIndex - offset;

            dataBlocks[(Int32)dataBlockIndex][(Int32)paraPosIndex] = 0xFF;
        }

        /// <summary>
        /// Checks if the two positions of the parameter overlaps.
        /// </summary>
        /// <param name="changeParaInfo">First position of parameter</param>
        /// <param name="parameterInfo">Second position of parameter</param>
        /// <returns>false if there is an overlap and true if there is no overlap</returns>
        private static Boolean CheckIfParaPosNotOverlap(BaseRciParameterInfo changeParaInfo,
            BaseRciParameterInfo parameterInfo)
        {
            // Ranges are half-open, [Index, Index + Length). The three tests catch a start inside
            // the other range, an end inside it, or a range that encloses it. For [4,6) against
            // [5,7) the second test hits, giving false. For [4,6) against [6,8) all three miss, so
            // adjacent ranges count as not overlapping.
            if ((changeParaInfo.Index >= parameterInfo.Index &&
                    changeParaInfo.Index < parameterInfo.Index + parameterInfo.Length) ||
                (changeParaInfo.Index + changeParaInfo.Length <=
                    parameterInfo.Index + parameterInfo.Length &&
                    changeParaInfo.Index + changeParaInfo.Length >
                    parameterInfo.Index) ||
                (changeParaInfo.Index < parameterInfo.Index &&
                    changeParaInfo.Index + changeParaInfo.Length >
                    parameterInfo.Index + parameterInfo.Length))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Includes the FF flags for parameters where it is not allowed to touch (e.g. boolean does not accept FF).
        /// </summary>
        /// <param name="dataBlocks">The data blocks, where the parameter should be inseted.</param>
        /// <param name="parameterInfo">The parameter information.</param>
        /// <exception cref="ParameterWriteException"></exception>
        private static void IncludeFfParameterInDataBlock(List<DataBlock> dataBlocks, BaseRciParameterInfo parameterInfo)
        {
            // Writes Length fill bytes from the parameter's start, carrying on into the next block
            // when the current one ends. Running past the last block throws
            // ParameterWriteException.
            UInt32 dataBlockIndex = GetDataBlockIndex(dataBlocks, parameterInfo);

            var offset = dataBlockIndex > 0 ? GetDataBlockByteCount(dataBlocks, dataBlockIndex - 1) : 0;

            var paraPosIndex = parameterInfo.Index - offset;

            for (int length = 0; length < parameterInfo.Length; length++)
            {
                if (paraPosIndex >= dataBlocks[(Int32)dataBlockIndex].Count)
                {
                    if (++dataBlockIndex >= dataBlocks.Count)
                    {
                        throw new ParameterWriteException(Resources.ParameterWriteIncludeValueFailed);
                    }

                    paraPosIndex = 0;
                }
                // The last byte of a 4-byte IntRciParameterInfo is 0x7F, so such a parameter
                // becomes FF FF FF 7F. Every other byte is 0xFF.
                var overlappingValue = parameterInfo is IntRciParameterInfo
                                       && parameterInfo.Length == 4
                                       && length + 1 == parameterInfo.Length
                                            ? (Byte)0x7F
                                            : (Byte)0xFF;

                dataBlocks[(Int32)dataBlockIndex][(Int32)paraPosIndex] = overlappingValue;

                paraPosIndex++;
            }
        }

        /// <summary>
        /// Includes the parameter value in the data block.
        /// </summary>
        /// <param name="dataBlocks">The data blocks.</param>
        /// <param name="parameterInfo">The parameter information.</param>
        /// <param name="bytes">The bytes which should be included to the data blocks.</param>
        /// <exception cref="ParameterWriteException"></exception>
        private static void IncludeParameterValueInDataBlock(List<DataBlock> dataBlocks, BaseRciParameterInfo parameterInfo, List<Byte> bytes)
        {
            // Start block and in-block offset are found the same way as in IncludeFfOnIndex.
            UInt32 dataBlockIndex = GetDataBlockIndex(dataBlocks, parameterInfo);

            var offset = dataBlockIndex > 0 ? GetDataBlockByteCount(dataBlocks, dataBlockIndex - 1) : 0;

            // The loop takes a mask byte for each value position, so the bitmask must be at least
            // as long as both the serialized value and the parameter.
            if (parameterInfo.Bitmask != null)
            {
                Byte[] bitmaskBytes = parameterInfo.Bitmask.Value.GetByteBitmask();
                if (bitmaskBytes.Length < bytes.Count || bitmaskBytes.Length < parameterInfo.Length)
                {
                    throw new ParameterWriteException(Resources.BitmaskTooSmall);
                }
            }

            var paraPosIndex = parameterInfo.Index - offset;
            // Copies at most Length bytes, and any extra serialized bytes are ignored. With fewer
            // bytes, the rest of the parameter keeps what the buffer already holds.
            for (int index = 0; index < bytes.Count && index < parameterInfo.Length; index++)
            {
                var value = bytes[index];

                // At a block boundary the write moves to position 0 of the next block, so a value
                // may span blocks. Running past the last block throws.
                if (paraPosIndex >= dataBlocks[(Int32)dataBlockIndex].Count)
                {
                    if (++dataBlockIndex >= dataBlocks.Count)
                    {
                        throw new ParameterWriteException(Resources.ParameterWriteIncludeValueFailed);
                    }

                    paraPosIndex = 0;
                }

                if (parameterInfo.Bitmask != null)
                {
                    var bitmaskBytes = parameterInfo.Bitmask.Value.GetByteBitmask();
                    // With a bitmask, the existing byte is combined with the value through
                    // SuperimposeValue, using the mask byte at the same position, instead of being
                    // replaced.
                    dataBlocks[(Int32)dataBlockIndex][(Int32)paraPosIndex] = dataBlocks[(Int32)dataBlockIndex][(Int32)paraPosIndex].SuperimposeValue(value, bitmaskBytes[index]);
                }
                else
                {
                    dataBlocks[(Int32)dataBlockIndex][(Int32)paraPosIndex] = value;
                }

                paraPosIndex++;
            }
        }

        /// <summary>
        /// Gets the count byte bytes form the data blocks from beginning until the data block with the data block index.
        /// </summary>
        /// <param name="dataBlocks">The data blocks.</param>
        /// <param name="dataBlockIndex">Index of the data block.</param>
        /// <exception cref="ParameterWriteException"></exception>
        private static Int32 GetDataBlockByteCount(List<DataBlock> dataBlocks, UInt32 dataBlockIndex)
        {
            // Sums the sizes of blocks 0 through dataBlockIndex, inclusive. For blocks of 10, 8
            // and 5 bytes, index 1 gives 18. A null or empty list, or an index past the end,
            // throws.
            if (dataBlocks == null || dataBlocks.Count == 0)
            {
                throw new ParameterWriteException(Resources.ParameterWriteDataBlockNull);
            }

            if (dataBlocks.Count <= dataBlockIndex)
            {
                throw new ParameterWriteException(Resources.ParameterWriteDataBlockTooSmall);
            }

            Int32 count = 0;
            Int32 index = (Int32)dataBlockIndex;

            while (index > -1)
            {
                count += dataBlocks[index--].Count;
            }

            return count;
        }

        /// <summary>
        /// Gets the index of the data block where the specified parameter can be found.
        /// </summary>
        /// <param name="dataBlocks">The data blocks.</param>
        /// <param name="parameterInfo">The parameter information.</param>
        /// <exception cref="ParameterWriteException"></exception>
        private static UInt32 GetDataBlockIndex(List<DataBlock> dataBlocks, BaseRciParameterInfo parameterInfo)
        {
            // A missing parameter info throws ParameterWriteException rather than a null
            // reference.
            if (parameterInfo == null)
            {
                throw new ParameterWriteException(Resources.RciParameterInfoNull);
            }

            return GetDataBlockIndex(dataBlocks, parameterInfo.Index);
        }

        /// <summary>
        /// Gets the index of the data block where the specified parameter index can be found.
        /// </summary>
        /// <param name="dataBlocks">The data blocks.</param>
        /// <param name="parameterIndex">Index of the parameter.</param>
        private static UInt32 GetDataBlockIndex(List<DataBlock> dataBlocks, UInt32 parameterIndex)
        {
            // A null or empty block list has no position to find, so it throws.
            if (dataBlocks == null || dataBlocks.Count == 0)
            {
                throw new ParameterWriteException(Resources.ParameterWriteDataBlockNull);
            }

            UInt32 dataBlockIndex = 0;
            Int32 offset = 0;

            // Walks the blocks, adding up their sizes until the current block reaches past
            // parameterIndex. For blocks of 10 and 8 bytes, index 13 gives block 1. Index 18 or
            // more runs off the end and throws ParameterWriteDataBlockTooSmall. Empty blocks are
            // stepped over.
            while ((offset + dataBlocks[(Int32)dataBlockIndex].Count) <= parameterIndex)
            {
                offset += dataBlocks[(Int32)dataBlockIndex].Count;
                dataBlockIndex += 1;

                if (dataBlocks.Count <= dataBlockIndex)
                {
                    throw new ParameterWriteException(Resources.ParameterWriteDataBlockTooSmall);
                }
            }

            return dataBlockIndex;
        } 
        #endregion
    }
}
