/*
 * Writes a set of parameter values to a TLV device in one pass and reports which values were
 * written and which were not. SendParameter converts copies of the values into one TLV command per
 * parameter group, sends every group, and then checks each answer. Values that the device echoes
 * back are collected as changed parameters. Any requested name that gets no echo, or that could
 * not be converted, ends up in the not-written set. The result is raised through OnTaskFinished
 * with an overall success flag and the message of the last failing group.
 */
namespace CommunicationLayer.TaskRunner.TlvTasks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ExchangeData.Enums;
    using ExchangeData.Objects;
    using ExchangeData.TLV;
    using TLV;
    using CommunicationInterface;
    using log4net;
    using TlvTransport;

    /// <summary>
    /// One-time write task; an optional fixed TLV command tag overrides the tag mapped from the
    /// parameter group and selects the flat answer check.
    /// </summary>
    internal sealed class TlvParameterSendTask : BaseAsyncTask
    {
        /// <summary>The Tlv command, if null the command will be evaluated via ExchangeData.TLV.TlvDataNameMapping.GetTlvCommandFromTlvParameterGroup() </summary>
        private readonly TlvTag? _tlvCommand;

        /// <summary>The _parameterDictionary for setting the Parameter</summary>
        private readonly Dictionary<DataName, Data> _parameterDictionary;

        /// <summary>
        /// Send-Task for a TlvBased-CommunicationLayer
        /// </summary>
        /// <param name="baseTaskRunner"></param>
        /// <param name="parameterDictionary"></param>
        internal TlvParameterSendTask(TlvTaskRunner baseTaskRunner, Dictionary<DataName, Data> parameterDictionary, TlvTag? tlvCommand = null) : base(baseTaskRunner)
        {
            this._taskName = TaskName.WriteParameter;
            this._taskKind = TaskKind.OneTime;
            this._parameterDictionary = parameterDictionary;
            this._tlvCommand = tlvCommand;
        }

        /// <summary>
        /// The task execution
        /// </summary>
        internal override void ExecuteTask()
        {
            // A null dictionary fails the task before anything is sent; an empty one sends nothing
            // and finishes with allParameterReSet true.
            if (this._parameterDictionary == null)
            {
                throw new Exceptions.ParameterWriteException(Properties.Resources.ArgumentTypeWrongOrNull);
            }
            this.SendParameter(_parameterDictionary, this._tlvCommand);
        }

        /// <summary>
        /// Function to send parameter, which are given in a dictionary.
        /// </summary>
        /// <param name="tmpDictionary">The tmp dictionary.</param>
        private void SendParameter(Dictionary<DataName, Data> tmpDictionary, TlvTag? commandTag)
        {
            var errorMessage = string.Empty;
            var copyDataNameToDataPair = new Dictionary<DataName, Data>();
            // The conversion below receives the DeepCopy results, not the caller's Data objects.
            foreach (var dataName in tmpDictionary.Keys) copyDataNameToDataPair.Add(dataName, tmpDictionary[dataName].DeepCopy());
            
            var changedAndNotWriteParameter = new TlvProtocolMapper.ChangedAndNotWrittenData();
            // Parameters that cannot be converted are recorded in NotWriteParameter and are left
            // out of tlvParameter.
            var tlvParameter = TlvDataMapper.ConvertDataToTlv(copyDataNameToDataPair, true, false, changedAndNotWriteParameter.NotWriteParameter, _tlvCommand);

            foreach (var dataName in changedAndNotWriteParameter.NotWriteParameter)
            {
                Log.Error($"Der Parameter {dataName.Key} kann nicht an das Geräte gesendet werden. Exception: {dataName.Value.Message}");
            }

            var taskRunner = (TlvTaskRunner)_baseTaskRunner;


            var transportDictionary = new Dictionary<TlvParameterGroup, CommunicationLayer.TlvTransport.TransportEventArgs>();

            foreach (var tlvParameterGroup in tlvParameter.Keys)
            {
                
                // The tag resolved here is used only for the debug log; the sent command comes
                // from tlvParameter.
                var tlvGC = commandTag ?? TlvDataNameMapping.GetTlvCommandFromTlvParameterGroup(tlvParameterGroup, true);
                

                if (tlvGC != null)
                {
                    Log.Debug("# # # Sende Parameter der Gruppe:  " + tlvParameterGroup + " zum Gerät. Mit TLV-Command-Tag: " + tlvGC + " " + ((ushort)tlvGC).ToString("X4") + " # # #");
                }

                // Every group is sent before any answer is checked, and the results are kept per
                // group so that each group is checked once below.
                transportDictionary[tlvParameterGroup] = taskRunner.Transporter.Send(tlvParameter[tlvParameterGroup], 5000);
                

            }

            var allParameterReSet = true;
            foreach (var tlvParameterGroup in transportDictionary.Keys)
            {
                Exception ex;
                // The values-set answer check is used only for mapped groups when no explicit
                // command was given; otherwise the flat check compares against the answer tag
                // derived from the sent command's tag.
                if (TlvDataNameMapping.TlvParameterGroupToValuesSetName.ContainsKey(tlvParameterGroup) && !_tlvCommand.HasValue)
                {
                    ex = TlvExpectedAnswerStructure.CheckSetParameter(transportDictionary[tlvParameterGroup]);
                }
                else
                {
                    // Flat hierarchie parameter!
                    ex = TlvExpectedAnswerStructure.CheckFlatHierarchyParameter(transportDictionary[tlvParameterGroup], false, (TlvTag)TlvInterpreter.GetAnswerCommandTag(((TlvComplex)tlvParameter[tlvParameterGroup]).TlvTag).Value, tlvParameterGroup);
                }
                // One failed group clears the success flag for the whole task, and errorMessage
                // keeps only the last failure's message.
                if (ex != null)
                {
                    allParameterReSet = false;
                    Log.Error("Fehler beim Schreiben der Parameter!", ex);
                    errorMessage = ex.Message;
                    try
                    {
                        // Even for a failed group, values in a non-error answer are still taken as
                        // changed by the device; any failure while interpreting it is only logged.
                        if (!(transportDictionary[tlvParameterGroup] is CommunicationLayer.TlvTransport.TransportErrorEventArgs))
                        {
                            var answer = ((TlvTransportEventArgs)transportDictionary[tlvParameterGroup]).Value as TlvCommand;

                            var answerParameter = TlvDataMapper.ConvertComplexesTlvToData(new List<TlvComplex> { answer }, changedAndNotWriteParameter.NotWriteParameter);

                            foreach (var parameterName in answerParameter.Keys)
                            {
                                changedAndNotWriteParameter.ChangedParameterByDevice[parameterName] = answerParameter[parameterName];
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        Log.Error("Fehler beim Interpretieren der Geräteantwort!", e);
                    }
                }
                else
                {
                    // On a successful check, every parameter in the answer is stored as changed,
                    // overwriting an earlier entry for the same name.
                    var answer = ((TlvTransportEventArgs)transportDictionary[tlvParameterGroup]).Value as TlvCommand;

                    {
                        var answerParameter = TlvDataMapper.ConvertComplexesTlvToData(new List<TlvComplex> { answer }, changedAndNotWriteParameter.NotWriteParameter);
                        foreach (var parameterName in answerParameter.Keys)
                        {
                            changedAndNotWriteParameter.ChangedParameterByDevice[parameterName] = answerParameter[parameterName];
                        }
                    }
                }
            }
            // Example: if A and B were sent and only A came back, B is marked as not written,
            // replacing any conversion exception recorded for B earlier.
            foreach (var dataName in tmpDictionary.Keys.Except(changedAndNotWriteParameter.ChangedParameterByDevice.Keys).ToList())
            {
                changedAndNotWriteParameter.NotWriteParameter[dataName] = new Exceptions.ParameterWriteException("Parameter konnte nicht geschrieben werden.");
            }

            // The success flag only reflects the answer checks, so it can be true while some
            // parameters are still in the not-written set.
            this.OnTaskFinished(new SentParameterEventArgs(allParameterReSet, changedAndNotWriteParameter.ChangedParameterByDevice, changedAndNotWriteParameter.NotWriteParameter, errorMessage));
        }


        /// <summary>The log</summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
