/*
 * Reads a requested set of device parameters and reports the decoded values and the per-parameter
 * failures together in one finished event. GetRciParameterGroups sorts the requested names into
 * parameter groups for the device's firmware, so that each group is read from the device only
 * once. The ventilation-mode parameter SDLFGC04 is read first, and its reply bytes are reused as
 * the data of the group named by the mode it reports. Each group's bytes are then decoded name by
 * name through ExtractParameter, which sends every failure into the shared failure dictionary
 * instead of stopping the task.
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
using CommunicationLayer.TaskRunner;
using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.Objects;
using TaldaLix;
using log4net;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Ließt Parameter aus
    /// </summary>
    internal sealed class RciCaratParameterReadTask : BaseAsyncTask
    {
        #region Private fields

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The requested names. A null list is rejected in ExecuteTask, so GetParameters never
        /// receives null.
        /// </summary>
        private readonly List<DataName> _listReadDatas;
        /// <summary>
        /// Taken from the runner when the task is built. Its firmware version selects the group and
        /// decoding layouts.
        /// </summary>
        private readonly IDeviceIdentityOnline _rciDeviceIdentity;

        #endregion

        #region Concstructor

        /// <summary>
        /// Ließt spezifische Parameter
        /// </summary>
        /// <param name="baseTaskRunner"></param>
        /// <param name="parameterList"></param>
        internal RciCaratParameterReadTask(BaseTaskRunner baseTaskRunner, List<DataName> parameterList)
            : base(baseTaskRunner)
        {
            _taskName = TaskName.ReadParameter;
            _taskKind = TaskKind.OneTime;
            _listReadDatas = parameterList;
            _rciDeviceIdentity = baseTaskRunner.DeviceIdentity;
        }

        #endregion

        #region Method

        internal override void ExecuteTask()
        {
            if (_listReadDatas == null)
            {
                throw new ParameterReadException(Properties.Resources.ArgumentTypeWrongOrNull);
            }

            GetParameters(_listReadDatas);
        }

        private void GetParameters(List<DataName> dataNames)
        {
            Dictionary<DataName, Exception> notReadParameter = new Dictionary<DataName, Exception>();
            // Names that have no group are already recorded as failures here, except SDLFGC04.
            Dictionary<RciParameterGroup, List<DataName>> rciParameterGroups = GetRciParameterGroups(_rciDeviceIdentity.FirmwareVersion, notReadParameter, dataNames);
            Dictionary<DataName, Data> dictionary = new Dictionary<DataName, Data>();
            // The bytes read for each group. It is shared by the mode read and the group loop, so
            // a group filled by the mode read is not read again.
            Dictionary<RciParameterGroup, byte[]> readParameterResult = new Dictionary<RciParameterGroup, byte[]>();

            if (dataNames.Contains(DataName.SDLFGC04))
            {
                // The mode read sits outside any try block, so an interaction error here leaves
                // GetParameters before any finished event is raised.
                List<DataBlock> protocolModeResponse = ReadParameters(new RciCommand(CommandName.ParameterRead, new byte[] { 0x40 }, _baseTaskRunner.DeviceIdentity.ProtocolType, 1, 0x81));
                ExtractParameter(protocolModeResponse.ToByteArray(), DataName.SDLFGC04, dictionary, notReadParameter);
                if (dictionary.ContainsKey(DataName.SDLFGC04))
                {
                    // The cast assumes that SDLFGC04 decodes to StringData. A mode string that
                    // matches none of the four comparisons below stores no group bytes.
                    string ventilationModeTypeString = ((StringData)dictionary[DataName.SDLFGC04]).Value;
                    if (ventilationModeTypeString == "PCV")
                    {
                        // The reply is stored under the mode group as returned by the mapper. It
                        // takes effect only if that key equals the group the mapper gave for the
                        // requested names, otherwise the group is read again and this entry is
                        // skipped by the extraction loop.
                        readParameterResult[RciCaratFaceliftDataNameMapper.GetRciParameterGroup(RciCaratFaceliftParameterGroupName.PCV)] = protocolModeResponse.ToByteArray();
                    }
                    else if (ventilationModeTypeString == "PSV")
                    {
                        readParameterResult[RciCaratFaceliftDataNameMapper.GetRciParameterGroup(RciCaratFaceliftParameterGroupName.PSV)] = protocolModeResponse.ToByteArray();
                    }
                    else if (ventilationModeTypeString == "SIMV")
                    {
                        readParameterResult[RciCaratFaceliftDataNameMapper.GetRciParameterGroup(RciCaratFaceliftParameterGroupName.SIMV)] = protocolModeResponse.ToByteArray();
                    }
                    else if (ventilationModeTypeString == "VCV")
                    {
                        readParameterResult[RciCaratFaceliftDataNameMapper.GetRciParameterGroup(RciCaratFaceliftParameterGroupName.VCV)] = protocolModeResponse.ToByteArray();
                    }
                }
            }

            foreach (RciParameterGroup rciParameterGroup in rciParameterGroups.Keys)
            {
                // Groups already filled from the SDLFGC04 reply are skipped so that the same data
                // is not requested twice.
                if (!readParameterResult.ContainsKey(rciParameterGroup))
                {
                    // A group with no read command is not requested from the device, so its names
                    // are never decoded.
                    if (rciParameterGroup.ReadCommand != null)
                    {
                        byte[] data = { (byte)rciParameterGroup.ReadCommand };

                        try
                        {
                            List<DataBlock> resultDataBlocks = ReadParameters(new RciCommand(CommandName.ParameterRead, data, _baseTaskRunner.DeviceIdentity.ProtocolType, 1, 0x81));
                            readParameterResult.Add(rciParameterGroup, resultDataBlocks.ToByteArray());
                        }
                        catch (Exception exception)
                        {
                            // A failed group read marks every requested name in that group as
                            // failed with the same exception.
                            foreach (DataName dataName in rciParameterGroups[rciParameterGroup])
                            {
                                notReadParameter.Add(dataName, exception);
                            }
                        }
                    }
                }
            }

            // A mode group stored above that is not a key of rciParameterGroups has no requested
            // parameters and is skipped.
            foreach (RciParameterGroup rciParameterGroup in readParameterResult.Keys)
            {
                if (!rciParameterGroups.ContainsKey(rciParameterGroup))
                {
                    continue;
                }

                foreach (DataName dataName in rciParameterGroups[rciParameterGroup])
                {
                    // Every name in the group is decoded from the same byte array. A failure for
                    // one name does not stop the others.
                    ExtractParameter(readParameterResult[rciParameterGroup], dataName, dictionary, notReadParameter);
                }
            }

            // Values that decoded and names that failed arrive together, so listeners can handle a
            // partly successful read.
            OnTaskFinished(new ReadParameterEventArgs(dictionary, notReadParameter));
        }

        private List<DataBlock> ReadParameters(RciCommand rciCommand)
        {
            // The interaction is wrapped in the TaldaLix RetryAction helper keyed on
            // RciProtocolHeaderException, so retries and the final failure follow that helper's
            // rules.
            return ExtensionMethods.RetryAction<RciProtocolHeaderException, List<DataBlock>>(() => { return ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(null, rciCommand, 0, null, 1000); }, 3, 10);
        }

        private void ExtractParameter(byte[] bytes, DataName dataName, Dictionary<DataName, Data> dataDictionary, Dictionary<DataName, Exception> notReadParameter)
        {
            try
            {
                // Decoding needs a parameter layout for the firmware version. A name without one
                // is recorded as failed rather than thrown.
                BaseRciParameterInfo rciParameterInfo = RciCaratFaceliftDataNameMapper.GetRciParameterInfo(_rciDeviceIdentity.FirmwareVersion, dataName);
                if (rciParameterInfo != null)
                {
                    Data dataObject = RciParameterDeserializer.GetDataObject(rciParameterInfo, bytes);
                    // Assigning by indexer lets a value decoded earlier, such as SDLFGC04, be
                    // written again without an error.
                    dataDictionary[dataName] = dataObject;
                }
                else
                {
                    notReadParameter.Add(dataName, new ParameterReadException(Properties.Resources.RciParameterInfoNull));
                }
            }
            catch (Exception exception)
            {
                Log.Error("Fehler beim lesen des Parameters \"" + dataName + "\". " + exception.Message);
                // Any exception from the lookup or from deserialising is logged and stored against
                // the name, so one bad parameter never ends the task.
                notReadParameter.Add(dataName, exception);
            }
        }

        /// <summary>
        /// Builds a map from group to requested names. For example, if names A and B map to group G
        /// and C has no group, the result is {G: [A, B]} and C is added to notReadParameter.
        /// </summary>
        private static Dictionary<RciParameterGroup, List<DataName>> GetRciParameterGroups(int firmwareVersion, Dictionary<DataName, Exception> notReadParameter, IEnumerable<DataName> datas)
        {
            if (datas == null)
            {
                return null;
            }

            Dictionary<RciParameterGroup, List<DataName>> parameterGroups = new Dictionary<RciParameterGroup, List<DataName>>();

            foreach (DataName dataName in datas)
            {
                RciParameterGroup rciParameterGroup = RciCaratFaceliftDataNameMapper.GetRciParameterGroup(firmwareVersion, dataName);

                if (rciParameterGroup != null)
                {
                    // The list is created on the first name for a group, and later names that map
                    // to an equal group are appended to it.
                    if (!parameterGroups.ContainsKey(rciParameterGroup))
                    {
                        parameterGroups.Add(rciParameterGroup, new List<DataName>());
                    }

                    parameterGroups[rciParameterGroup].Add(dataName);
                }
                else
                {
                    //PSV, PCV, ... gibt es nicht.. calculatedData und durch SDLFGC04 gelesen werden
                    if (dataName != DataName.SDLFGC04)
                    {
                        notReadParameter.Add(dataName, new ParameterReadException(Properties.Resources.RciParameterGroupNull));
                        Log.Warn("Keine korrespondierende Parametergruppe für " + dataName + " gefunden.");
                    }
                }
            }

            return parameterGroups;
        }

        #endregion
    }
}
