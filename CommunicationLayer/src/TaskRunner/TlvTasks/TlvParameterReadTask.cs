namespace CommunicationLayer.TaskRunner.TlvTasks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ExchangeData.TLV;
    using TLV;
    using CommunicationInterface;
    using log4net;
    using Properties;

    /// <summary>
    /// Reads a set of parameters once and reports which were read and which were not.
    /// TLV_AllowedLanguages is read with its own command, not through the parameter groups.
    /// </summary>
    internal sealed class TlvParameterReadTask : BaseAsyncTask
    {
        /// <summary>The _dataNames for setting the Parameter</summary>
        private List<ExchangeData.Enums.DataName> _dataNames;

        /// <summary>
        /// Read Parameter-Task for a TlvBasedt
        /// </summary>
        /// <param name="baseTaskRunner"></param>
        /// <param name="dataNames"></param>
        internal TlvParameterReadTask(TlvTaskRunner baseTaskRunner, IEnumerable<ExchangeData.Enums.DataName> dataNames) : base(baseTaskRunner)
        {
            this._taskName = TaskName.ReadParameter;
            this._taskKind = TaskKind.OneTime;
            // The names are copied here, so a null sequence throws ArgumentNullException from
            // ToList before the null check in GetParameter can run.
            this._dataNames = dataNames.ToList();
        }

        /// <summary>
        /// The task execution
        /// </summary>
        internal override void ExecuteTask()
        {
            this.GetParameter(_dataNames);

        }

        /// <summary>Gets all parameter, which are contained in the <paramref name="dataNames"/>.</summary>
        /// <param name="dataNames">The data names.</param>
        /// <exception cref="ParameterReadException">Argument must not be null</exception>
        private void GetParameter(IEnumerable<ExchangeData.Enums.DataName> dataNames)
        {
            if (dataNames == null)
            {
                throw new Exceptions.ParameterReadException(Resources.ArgumentTypeWrongOrNull);
            }

            var list = new List<ExchangeData.Enums.DataName>(dataNames);
            var languagesRequested = false;
            // Only the first occurrence is removed. If the name appears twice, the second copy is
            // still mapped as an ordinary parameter.
            if (list.Contains(ExchangeData.Enums.DataName.TLV_AllowedLanguages))
            {
                list.Remove(ExchangeData.Enums.DataName.TLV_AllowedLanguages);
                languagesRequested = true;
            }

            // Create a response
            var dataPair = new TlvProtocolMapper.ReadAndNotReadData();

            // Creating TLV-Objectsummarys from the device to read
            var parameter = TlvDataMapper.ConvertDataToTlv(list.ToDictionary(c => c, c => default(ExchangeData.Objects.Data)), false, false, dataPair.NotReadParameter, null);

            // The task must be created with a TlvTaskRunner. A different runner makes this cast
            // throw.
            var taskRunner = (TlvTaskRunner)_baseTaskRunner;

            var transportDictionary = new Dictionary<ExchangeData.TLV.TlvParameterGroup, CommunicationLayer.TlvTransport.TransportEventArgs>();

            // All groups are sent before any answer is checked. Every group gets a request even if
            // an earlier group fails.
            foreach (var tlvParameterGroup in parameter.Keys)
            {
                var tlvGC = TlvDataNameMapping.GetTlvCommandFromTlvParameterGroup(tlvParameterGroup, false);
                if (tlvGC != null)
                {
                    Log.Debug("# # # Lese Parameter der Gruppe:  " + tlvParameterGroup + " vom Gerät. Mit TLV-Command-Tag: " + tlvGC + " " + ((ushort)tlvGC).ToString("X4") + " # # #");
                }

                transportDictionary[tlvParameterGroup] = taskRunner.Transporter.Send(parameter[tlvParameterGroup], 5000);

            }

            foreach (var tlvParameterGroup in transportDictionary.Keys)
            {
                Exception ex;
                // Groups listed in the values-set map are checked as nested get answers. All other
                // groups are checked as flat answers against the answer tag derived from the
                // request tag.
                if (TlvDataNameMapping.TlvParameterGroupToValuesSetName.ContainsKey(tlvParameterGroup))
                {
                    ex = TlvExpectedAnswerStructure.CheckGetParameter(transportDictionary[tlvParameterGroup]);
                }
                else
                {
                    // Flat hierarchie parameter!
                    ex = TlvExpectedAnswerStructure.CheckFlatHierarchyParameter(transportDictionary[tlvParameterGroup], true, (ExchangeData.TLV.TlvTag)TlvInterpreter.GetAnswerCommandTag(((TlvComplex)parameter[tlvParameterGroup]).TlvTag).Value, tlvParameterGroup);
                }

                // When a group fails, its names stay in the list and are reported as not read
                // further down.
                if (ex != null)
                {
                    Log.Error("Fehler beim Lesen der Parameter!", ex);
                }
                else
                {
                    var answer = ((CommunicationLayer.TlvTransport.TlvTransportEventArgs)transportDictionary[tlvParameterGroup]).Value as TlvCommand;

                    var interpretedAnswer = TlvDataMapper.ConvertComplexesTlvToData(new List<TlvComplex> { answer }, dataPair.NotReadParameter);
                    foreach (var parameterName in interpretedAnswer.Keys)
                    {
                        dataPair.ReadParameter[parameterName] = interpretedAnswer[parameterName];
                    }

                    // Only the names the device actually answered are removed. Whatever remains in
                    // the list counts as not read.
                    list = list.Except(interpretedAnswer.Keys).ToList();
                }
            }

            // Some parameters have not to be read automatically or cannot be read.
            // They need to be added to the notRead dictionary.
            foreach (var dataName in list)
            {
                // An exception recorded here replaces any exception the mapper stored earlier for
                // the same name.
                dataPair.NotReadParameter[dataName] = new Exceptions.ParameterReadException(Resources.AnswerTlvTagForDataNameMissing);
            }
            // Languages are read only after every group has finished. A failure here is recorded
            // only for this name and does not stop the other results.
            if (languagesRequested)
            {
                try
                {
                    var languages = this.ReadAvailableLanguages();
                    // The earlier result is kept if the name already has a value, so a languages
                    // value from a group answer wins.
                    if (!dataPair.ReadParameter.ContainsKey(ExchangeData.Enums.DataName.TLV_AllowedLanguages))
                    {
                        dataPair.ReadParameter.Add(ExchangeData.Enums.DataName.TLV_AllowedLanguages, languages);
                    }
                }
                catch (Exception ex)
                {
                    if (!dataPair.NotReadParameter.ContainsKey(ExchangeData.Enums.DataName.TLV_AllowedLanguages))
                    {
                        dataPair.NotReadParameter.Add(ExchangeData.Enums.DataName.TLV_AllowedLanguages, ex);
                    }
                }
            }

            // Read and not-read results are reported in one event, even when every group failed.
            this.OnTaskFinished(new ReadParameterEventArgs(dataPair.ReadParameter, dataPair.NotReadParameter));
        }

        /// <summary>
        /// Reads the available languages.  
        /// </summary>
        /// <returns></returns>
        private ExchangeData.Objects.StringArrayData ReadAvailableLanguages()
        {

            // Tlv repsonse with all languages
            //
            // The device sends some ReadAnswerCommand objects, containing the supported languages within the DataArray.


            var sendCommand = new TlvCommand((ushort)ExchangeData.TLV.TlvTag.GetAvailableLanguages);


            var taskRunner = (TlvTaskRunner)_baseTaskRunner;

            // The tag is logged both by name and as a four-digit hex value.
            Log.Debug("# # # Lese alle verfügbaren Sprachen vom Gerät. TLV-Command-Tag: " + ExchangeData.TLV.TlvTag.GetAvailableLanguages + " " + ((ushort)ExchangeData.TLV.TlvTag.GetAvailableLanguages).ToString("X4") + " # # #");
            var repsonseDataPackage = taskRunner.Transporter.Send(sendCommand, 5000);

            // A structural error is thrown, and the caller records it as the not-read reason for
            // the languages.
            var ex = TlvExpectedAnswerStructure.CheckGetAvailableLanguages(repsonseDataPackage);
            if (ex != null)
            {
                throw ex;
            }

            var answer = ((CommunicationLayer.TlvTransport.TlvTransportEventArgs)repsonseDataPackage).Value as TlvCommand;

            var availableLanguages = new List<string>();
            // If the answer is not a TlvCommand, the result is an empty array rather than an
            // error.
            if (answer != null)
            {
                foreach (var tlvPrimitive in answer.OfType<TlvPrimitive>())
                {
                    // The count is not checked against the number of names. The list is built only
                    // from LanguageName entries.
                    if (tlvPrimitive.TlvTag == (ushort)ExchangeData.TLV.TlvTag.LanguageCount)
                    {
                        // If LanguageCount is given in reponse telegram and the login was successful the length of the data array is equal to the LanguageCount.
                        continue;
                    }
                    if (tlvPrimitive.TlvTag == (ushort)ExchangeData.TLV.TlvTag.LanguageName)
                    {
                        // Entries that do not deserialize to StringData are dropped without any
                        // message.
                        if (TlvDataDeserializer.GetDataObject(tlvPrimitive.TlvTag, tlvPrimitive.Value, false) is ExchangeData.Objects.StringData data) availableLanguages.Add(data.Value);
                    }
                }
            }
            return new ExchangeData.Objects.StringArrayData(availableLanguages.ToArray());
        }

        /// <summary>The log</summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }

}
