using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DomainModel.Exceptions;
using DomainModel.Parameter;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using log4net;
using DravaRen;

namespace DomainModel
{
    /// <summary>
    /// Diese Klasse stellt einen offline-Gerätecode zur Verfügung.
    /// </summary>
    public sealed class DravaRenModel : BaseDeviceModel
    {
        #region Attribute

        /// <summary>
        ///     Derzeit gültige Logger-Instanz für Logging-Operationen.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Referenz auf das Gerätecode-Objekt
        /// </summary>
        private readonly DravaRen.DravaRen _dravaRen;

        #endregion Attribute

        internal DravaRenModel(IDeviceIdentity deviceIdentity, bool disableDependencyChecks = false)
            : base(deviceIdentity, disableDependencyChecks)
        {
            // Must exist before CreateParameterDictionary, which reads all parameters from it.
            _dravaRen = new DravaRen.DravaRen(deviceIdentity, disableDependencyChecks);

            Parameter = CreateParameterDictionary();

            // Null if CreateParameterDictionary returned null; in that case this line throws.
            NamesOfAllParameters = Parameter.Keys.ToList();

            List<DataName> parametersWhichHasChanged;
            Dictionary<DataName, BaseParameter> parameters = GenerateShadowCopyOfParameters();

            DataName? invalidParameter;
            // Runs the loaded defaults through the device rules once. If any parameter is
            // rejected, construction fails.
            if (!CheckDependenciesOnShadowCopy(parameters, out parametersWhichHasChanged, out invalidParameter))
            {
                throw new ArgumentException(Properties.Resources.InvalidParameter);
            }

            // The shadow copy may be changed by the dependency check, while the model dictionary
            // keeps the state loaded before it. Each parameter the rules adjusted is copied back
            // into the model and its user change is made the domain value. After construction
            // these adjusted values are no longer pending changes.
            foreach (DataName name in parametersWhichHasChanged)
            {
                // A user change here means the device defaults break a rule, so the defaults
                // should be fixed. The adjusted value is still adopted.
                if (parameters[name].HasUserValueChange())
                {
                    Logger.Warn("Der Parameter " + name + " muss in den Defaultwerten angepasst werden, damit alle Abhängigkeiten aufgelöst werden können.");
                }

                Parameter[name] = parameters[name];

                Parameter[name].TakeUserChangeToDomain();
            }
        }

        /// <summary>
        ///     Gibt alle benutzten Ressourcen frei und räumt auf
        /// </summary>
        public override void Dispose()
        {
            Logger.Debug("Lösche Geräte-Code-Modell.");
            // The dravaren is released before the base class, in reverse order of construction.
            _dravaRen.Dispose();

            base.Dispose();
        }

        /// <summary>
        ///     Prüfen der Parameter auf Abhängigkeiten (Dependencies).
        ///     Die Parameter werden an den DravaRen übergeben (Device-Strukturen).
        /// </summary>
        /// <param name="shadowCopy">Neue Werte der Parameter</param>
        /// <param name="listOfChangedParameters">Liste der Parameter, die für die Abhängigkeiten geändert wurden</param>
        /// <param name="parameterWhichDependencyFailed">Param,  liefert bei einem Fehler den DataName der fehlerhaften Werte</param>
        /// <returns>true, bei Erfolg</returns>
        internal override bool CheckDependenciesOnShadowCopy(Dictionary<DataName, BaseParameter> shadowCopy, out List<DataName> listOfChangedParameters, out DataName? parameterWhichDependencyFailed)
        {
            // Stays null when SetParametersInDravaRen reports a failure, so callers must check
            // the return value before using the list.
            listOfChangedParameters = null;

            // Forwarde die neuen Werte an DravaRen
            parameterWhichDependencyFailed = SetParametersInDravaRen(shadowCopy);
            if (parameterWhichDependencyFailed != null)
            {
                return false;
            }

            // Ziehe alle Parameter aus DravaRen und übernehme die Werte als "von Außen" gesetzt
            // Merke alle Namen der Paramter, die in DravaRen geändert wurden
            listOfChangedParameters = SetDravaRenValuesAsUserValues(shadowCopy);

            // der Angepasste Parameter wird als Änderung durch Benutzer, also von Außen, gesetzt!
            // A device code without the TherapyMode switch (e.g. CARATpro1001) has none of the ramp
            // parameters either; for it only the else branch's list checks run.
            if (shadowCopy.ContainsKey(DataName.TherapyMode) && (bool)shadowCopy[DataName.TherapyMode].GetCurrentValueAsExchangeData().Value)
            {
                // Only the ramp parameters for the active mode are taken into the domain at once.
                // The TherapyMode value chooses between the Step and the ST set.
                if (listOfChangedParameters.Contains(DataName.RampStartPressStep))
                {
                    shadowCopy[DataName.RampStartPressStep].TakeUserChangeToDomain();
                }

                if (listOfChangedParameters.Contains(DataName.RampEndPressStep))
                {
                    shadowCopy[DataName.RampEndPressStep].TakeUserChangeToDomain();
                }

                if (listOfChangedParameters.Contains(DataName.RampTraceTimeStep))
                {
                    shadowCopy[DataName.RampTraceTimeStep].TakeUserChangeToDomain();
                }
            }
            else
            {
                if (listOfChangedParameters.Contains(DataName.RampStartPressST))
                {
                    shadowCopy[DataName.RampStartPressST].TakeUserChangeToDomain();
                }

                if (listOfChangedParameters.Contains(DataName.RampEndPressST))
                {
                    shadowCopy[DataName.RampEndPressST].TakeUserChangeToDomain();
                }

                if (listOfChangedParameters.Contains(DataName.RampTraceTimeST))
                {
                    shadowCopy[DataName.RampTraceTimeST].TakeUserChangeToDomain();
                }
            }

            // Alle Werte, die im Gerätecode geändert wurden, aber identisch mit dem Model sind, entfernen
            List<DataName> parametersWhichChangedButIdentical = listOfChangedParameters.Where(name => shadowCopy[name].Equals(Parameter[name])).ToList();
            listOfChangedParameters = listOfChangedParameters.Except(parametersWhichChangedButIdentical).ToList();

            // Succes
            return true;
        }

        private Dictionary<DataName, BaseParameter> CreateParameterDictionary()
        {
            Dictionary<DataName, Data> dataNames;
            Dictionary<DataName, Data> defaultValues;
            _dravaRen.GetAllParameters(out dataNames, out defaultValues);

            // Needs one default per parameter. If either dictionary is missing or the counts
            // differ, null is returned instead of an empty dictionary.
            if ((null == dataNames) || (null == defaultValues) || (dataNames.Count != defaultValues.Count))
            {
                return null;
            }

            Dictionary<DataName, BaseParameter> parameters = new Dictionary<DataName, BaseParameter>();

            // alle Daten des Gerätecode-Objekts in Parameter umwandeln
            foreach (KeyValuePair<DataName, Data> entry in dataNames)
            {
                if (entry.Value is RegularDataScaled)
                {
                    RegularDataScaled regularDataScaled = (RegularDataScaled)entry.Value;
                    // The default of a scaled number is read as IntData; a default of another type
                    // throws an InvalidCastException.
                    int defaultValue = ((IntData)defaultValues[entry.Key]).Value;

                    // User-set current limits take precedence over the device current limits.
                    parameters.Add(entry.Key, new NumberScaled(regularDataScaled.Value, regularDataScaled.Min, regularDataScaled.Max,
                                regularDataScaled.UserCurrentMin ?? regularDataScaled.CurrentMin, regularDataScaled.UserCurrentMax ?? regularDataScaled.CurrentMax, regularDataScaled.Unit,
                                regularDataScaled.InternStepWidth, regularDataScaled.ExternStepWidth,
                                regularDataScaled.SecondStepWidth, regularDataScaled.LevelOfSecondStepWidth, defaultValue,
                                regularDataScaled.ScalingDivisor, regularDataScaled.DisplayUnit,
                                regularDataScaled.DecimalPlace, regularDataScaled.SwitchOnDisabled, regularDataScaled.AlarmParameter));
                }
                else if (entry.Value is EnumerationData)
                {
                    string value = ((EnumerationData)entry.Value).Value;
                    string[] allowedValues = ((EnumerationData)entry.Value).AllowedValues;
                    string defaultValue = ((StringData)defaultValues[entry.Key]).Value;

                    parameters.Add(entry.Key, new StringEnumParameter(value, allowedValues, defaultValue));
                }
                else if (entry.Value is BoolData)
                {
                    bool value = ((BoolData)entry.Value).Value;
                    bool defaultValue = ((BoolData)defaultValues[entry.Key]).Value;

                    parameters.Add(entry.Key, new BoolParameter(value, defaultValue));
                }
                else if (entry.Value is StringData)
                {
                    string value = ((StringData)entry.Value).Value;
                    string defaultValue = ((StringData)defaultValues[entry.Key]).Value;

                    parameters.Add(entry.Key, new StringParameter(value, defaultValue));
                }
                else if (entry.Value is DateTimeDataParameter)
                {
                    DateTimeDataParameter dateTimeDataParameter = (DateTimeDataParameter)entry.Value;
                    DateTime? defaultValue = ((DateTimeData)defaultValues[entry.Key]).Value;

                    // The current value is unwrapped with .Value, so a null date here throws an
                    // InvalidOperationException.
                    parameters.Add(entry.Key, new DateTimeParameter(dateTimeDataParameter.Value.Value,
                        defaultValue, dateTimeDataParameter.Ticks,dateTimeDataParameter.Min, dateTimeDataParameter.Max));
                }
                else if (entry.Value is StringArrayData)
                {
                    string[] value = ((StringArrayData)entry.Value).Value;
                    string[] defaultValue = ((StringArrayData)defaultValues[entry.Key]).Value;

                    parameters.Add(entry.Key, new StringArrayParameter(value, defaultValue));
                }
                else if (entry.Value != null)
                {
                    // Unknown data types are only logged. The resulting dictionary then has fewer
                    // entries than the device reports.
                    Logger.Warn(entry.Value.GetType() + ": Ein nicht implementierter Datentyp wurde übersprungen.");
                }
                else
                {
                    Logger.Error(entry.Key + ": Der Parameter enthält keine Daten.");
                }
            }

            return parameters;
        }

        /// <summary>
        /// Setzt die Parameter im Gerätecode. Prüft dabei die Abhängigkeiten im Gerätecode.
        /// Es müssen alle von der aktuellen Umgebung (z.B. Usergruppe) zugreifbaren Parameter beinhalten.
        /// </summary>
        /// <param name="parameters">Neue Werte der Parameter</param>
        /// <returns>null, wenn keine Abhängigkeiten verletzt wurden, sonst der Name des fehlerhaften Parameters.</returns>
        private DataName? SetParametersInDravaRen(Dictionary<DataName, BaseParameter> parameters)
        {
            // holt die aktuellen Datenwerte aus den Domain-Parametern
            foreach (KeyValuePair<DataName, BaseParameter> entry in parameters.Where(entry => entry.Value is NumberScaled))   //alle Zahlen
            { 
                ((NumberScaled)entry.Value).FetchInternalValues = true;  //setzt das Flag, so daß zur Konvertierung die internen Werte benutzt werden   
            }

            // erstellt ein Dictionary<DataName, Data> anhand der Domain-Parameter
            Dictionary<DataName, Data> newParameters = parameters.ToDictionary(entry => entry.Key, entry => entry.Value.GetCurrentValueAsExchangeData());

            // The dravaren checks the rules on the full set of values. The result names the
            // first parameter that failed, or is null on success.
            return _dravaRen.SetParameters(newParameters);
        }

        /// <summary>
        /// Zieht alle Werte aus dem DravaRen und setzt sie im Model so, als wenn die Werte von Außen (Benutzer) geändert wurden.
        /// Es wird eine Liste aller Werte, die sich geändert haben, zurückgegeben.
        /// </summary>
        /// <param name="modelParameters">Tabelle der Parameter im Model</param>
        /// <returns>Liste der Names, zu denen sich Werte geändert hatten</returns>
        private List<DataName> SetDravaRenValuesAsUserValues(Dictionary<DataName, BaseParameter> modelParameters)
        {
            List<DataName> listOfChanged = new List<DataName>();

            // With no dravaren there is nothing to compare, so nothing is reported as changed.
            if (null == _dravaRen)
            {
                return listOfChanged;
            }

            // holt alle Device-Parameter
            foreach (KeyValuePair<DataName, BaseParameter> entry in CreateParameterDictionary())
            {
                try
                {
                    // Die Modellnummer wird nicht übernommen
                    if (entry.Key == DataName.ModelNumber)
                    {
                        // The model number is never taken from the dravaren, so it cannot show
                        // up in the list of changed parameters.
                        continue;
                    }

                    // Prüft, ob ein NumberScaled-Zahlenwert aus dem Gerätecode vorliegt.
                    if (entry.Value is NumberScaled doNumDevice)
                    {
                        // Both shadow copies are taken before the model entry is replaced below.
                        // The replacement is the device parameter object itself, and later steps
                        // set user, domain and device values on that same object.
                        var shadowCopyNumberModel = modelParameters[entry.Key].GetShadowCopy() as NumberScaled;
                        var shadowCopyNumberDevice = doNumDevice.GetShadowCopy() as NumberScaled;

                        // A parameter whose model or device copy is not a NumberScaled is skipped
                        // and never reported as changed.
                        if ((null == shadowCopyNumberModel) || (null == shadowCopyNumberDevice))
                        {
                            continue;
                        }

                        // der Domainwert übernimmt den Parameter aus dem Gerätecode,
                        // enthält alle Device-Grenzwerte!
                        modelParameters[entry.Key] = entry.Value;

                        // First writes the old model value and limits into the device parameter.
                        // That way the domain values copied in the next step start from the state
                        // the model had before this check.
                        NrUser newModelValue = new NrUser(shadowCopyNumberModel.CurrentValue, shadowCopyNumberModel.CurrentMin, shadowCopyNumberModel.CurrentMax);
                        modelParameters[entry.Key].SetUserValues(newModelValue);

                        // Die Domain-Werte werden aus dem bisherigen Model-Parameter übernommen
                        modelParameters[entry.Key].SetDomainValuesFromOtherDomainValues(shadowCopyNumberModel);

                        // Benutzeränderung am alten Model-Parameter verwerfen und den Gerätewert in die Domain übernehmen
                        shadowCopyNumberModel.UndoUserChange();
                        // The old model copy drops its user change and takes its device value as
                        // its domain value. The value read from it next is therefore the model's
                        // previous device-side value.
                        shadowCopyNumberModel.TakeDeviceChangeToDomain();

                        // alten Domainwert als Gerätewert setzen
                        modelParameters[entry.Key].SetDeviceValue(shadowCopyNumberModel.CurrentValue);

                        // setzen des Wertes aus dem Gerätecode als Änderung von Außen
                        NrUser newModelValueAgain = new NrUser(shadowCopyNumberDevice.CurrentValue, shadowCopyNumberDevice.CurrentMin, shadowCopyNumberDevice.CurrentMax);
                        // Counts as adopted only when the device value is accepted as a user value
                        // and the device left every display-relevant property alone. If any of
                        // them differs, the parameter is reported as changed even when the value
                        // itself matches.
                        if ((
                            modelParameters[entry.Key].SetUserValues(newModelValueAgain) == SetValuesResult.NoChange)

                            && (shadowCopyNumberDevice.SwitchOnDisabled == shadowCopyNumberModel.SwitchOnDisabled)   //aktivieren des Reglers?
                            && (shadowCopyNumberDevice.DisplayUnit == shadowCopyNumberModel.DisplayUnit)
                            && (shadowCopyNumberDevice.ExternStepWidth == shadowCopyNumberModel.ExternStepWidth)
                            && (shadowCopyNumberDevice.ScalingDivisor == shadowCopyNumberModel.ScalingDivisor)
                            && (shadowCopyNumberDevice.DecimalPlace == shadowCopyNumberModel.DecimalPlace)
                          )
                        {
                        }
                        else
                        {
                            listOfChanged.Add(entry.Key);
                        }
                    }
                    else
                    {
                        // For non-numeric parameters only the current value is adopted. The model
                        // keeps its own parameter object unless the enum list check further down
                        // replaces it.
                        Data changedValue = entry.Value.GetCurrentValueAsExchangeData();
                        
                        // Bei String-Array-Parametern wird die gesamte Liste übernommen und nicht nur einzelne Werte an einem bestimmten Arrayindex.
                        // SetDravaRenParameter gibt bei StringArrayParameters false zurück, weil in diesem Fall einzelne Values innerhalb der Paramter befüllt werden,
                        // obwohl die Parameterinstanz selber über den User befüllt wird.
                        if (!(changedValue is StringArrayData) &&
                            modelParameters[entry.Key].SetUserValue(changedValue.Value) != SetValuesResult.NoChange)
                        {
                            listOfChanged.Add(entry.Key);
                        }

                        // Falls der Parameter vom Typ StringEnumParameter ist, müssen erlaubte Enum-Werte synchronisiert werden (z.B. Liste der Flexstufen bei ViVe)
                        if (entry.Value is StringEnumParameter)
                        {
                            bool listOfEnumValuesChanged = false;
                            EnumerationData enumFromDriver = entry.Value.GetParameterAsExchangeData() as EnumerationData;
                            EnumerationData enumFromModel = modelParameters[entry.Key].GetParameterAsExchangeData() as EnumerationData;

                            // If either side is not enumeration data, the allowed values are not
                            // compared.
                            if ((null == enumFromDriver) || (null == enumFromModel))
                            {
                                continue;
                            }

                            // Any difference in length or in order of the allowed values counts as
                            // a change. The loop does not stop at the first difference, which does
                            // not change the result.
                            if (enumFromDriver.AllowedValues.Length != enumFromModel.AllowedValues.Length)
                            {
                                listOfEnumValuesChanged = true;
                            }
                            else
                            {
                                for (int index = 0; index < enumFromDriver.AllowedValues.Length; index++)
                                {
                                    if (enumFromDriver.AllowedValues[index] != enumFromModel.AllowedValues[index])
                                    {
                                        listOfEnumValuesChanged = true;
                                    }
                                }
                            }

                            if (listOfEnumValuesChanged)
                            {
                                // Builds a new enum parameter from the model's value, the device's
                                // allowed values and the device default. The device value is then
                                // set as a user change on it.
                                StringEnumParameter stringEnumParameter = new StringEnumParameter(enumFromModel.Value, enumFromDriver.AllowedValues, (string)entry.Value.GetDefaultValueAsExchangeData().Value);

                                stringEnumParameter.SetUserValue(changedValue.Value);

                                modelParameters[entry.Key] = stringEnumParameter;
                                
                                // The entry may already be listed if setting the value above
                                // failed, so this check keeps it from being added twice.
                                if (!listOfChanged.Contains(entry.Key))
                                {
                                    listOfChanged.Add(entry.Key);
                                }
                            }
                        }
                    }
                }

                catch (ParameterValueNotAllowedException e)
                {
                    // Wraps the error with the parameter name, so callers learn which parameter
                    // the device rules rejected.
                    throw new ParameterException(entry.Key, e);
                }
            }

            return listOfChanged;
        }

        /// <summary>
        /// Konvertiert incoming in das vom Model erwartete Format.
        /// Diese Methode wird von der Basis-Klasse (z.B. ModelFromDriver oder ModelFromLog) bei Empfang
        /// von eingehenden Telegrammen aufgerufen.
        /// </summary>
        /// <param name="incoming">Empfangene Daten</param>
        internal override void ConvertAllIncomingData(Dictionary<DataName, Data> incoming)
        {
            if (!_dravaRen.ConvertDeviceDataForModel(incoming))
            {
                // Errors in the conversion are reported by a false return, which is raised here as
                // a ParameterChangeException.
                throw new ParameterChangeException("Fehler: Bei der Aufbereitung der Gerätedaten für das Gerätemodell ist ein Fehler aufgetreten.");
            }
        }

        /// <summary>
        /// Konvertiert outgoing ins Format des Geräts.
        /// Diese Methode wird von der Basis-Klasse (z.B. ModelFromDriver oder ModelFromLog) vor dem Senden eines
        /// Telegramms aufgerufen.
        /// </summary>
        /// <param name="outgoing">In das Geräteformat zu konvertierende Daten</param>
        internal override void ConvertAllOutgoingData(Dictionary<DataName, Data> outgoing)
        {
            if (!_dravaRen.ConvertModelDataForDevice(outgoing))
            {
                // The same failure handling applies to outgoing data, so no unconverted data is
                // sent to the device.
                throw new ParameterChangeException("Fehler: Bei der Aufbereitung der Modelldaten für die Kommunikation zum Gerät ist ein Fehler aufgetreten.");
            }
        }

        /// <summary>
        /// Gibt zum übergebenen Parameter, der die aktuelle Therapiemode anzeigt,
        /// die abhängigen Datanames zurück.
        /// </summary>
        /// <param name="therapyModeParameter">Name des Parameters, der die aktuelle Therapiemode anzeigt</param>
        /// <returns>Liste mit den Namen der abhängigen Parameter</returns>
        public override List<DataName> GetTherapyModeDataNames(DataName therapyModeParameter)
        {
            return _dravaRen.GetTherapyModeDataNames(therapyModeParameter);
        }

        /// <summary>
        /// Gibt den AutoFlag-Parameter zu dem übergebenen Parameter zurück.
        /// </summary>
        /// <param name="parameter">Name des Parameters, zu dem der AutoFlag-Parameter gesucht wird</param>
        /// <returns>Der Name des AutoFlag-Parameter oder null.</returns>
        public override DataName? GetAutoFlagParameter(DataName parameter)
        {
            return _dravaRen.GetAutoFlagParameter(parameter);
        }

        /// <summary>
        /// Gibt den OnFlag-Parameter zu dem übergebenen Parameter zurück.
        /// </summary>
        /// <param name="parameter">Name des Parameters, zu dem der OnFlag-Parameter gesucht wird</param>
        /// <returns>Der Name des OnFlag-Parameter oder null.</returns>
        public override DataName? GetOnFlagParameter(DataName parameter)
        {
            return _dravaRen.GetOnFlagParameter(parameter);
        }

        /// <summary>
        /// Gibt die zu einem Boolean-Parameter gehörenden RampParameter zurück
        /// </summary>
        /// <param name="boolParameter">Boolean Parameter zu dem die zugeordneten Parameter gesucht sind</param>
        /// <returns>Liste der den Boolean-Parameter zugeordneteten Parameter bzw. null wenn nichts zu finden ist</returns>
        public override List<DataName> GetCorrespondigParameter(DataName boolParameter)
        {
            return _dravaRen.GetCorrespondingParameters(boolParameter);
        }

        /// <summary>
        /// Gibt die Zugriffsrechte für einen Parameter abhängig von der Usergruppe zurück.
        /// </summary>
        /// <param name="userGroup">Die Usergruppe, dessen Zugriffsrechte benötigt werden</param>
        /// <param name="parameter">Der zu prüfende Parameter</param>
        /// <returns>Die nicht-verschlüsselten Zugriffsrechte (z.B. EnumParaAccessRights.Write)</returns>
        public override EnumParaAccessRights? GetAccessRights(ParameterUserGroup userGroup, DataName parameter)
        {
            return _dravaRen.GetAccessRights(userGroup, parameter);
        }

        /// <summary>
        /// Gibt die Zugriffsrechte für mehrere Parameter abhängig von der Usergruppe zurück.
        /// </summary>
        /// <param name="userGroup">Die Usergruppe, dessen Zugriffsrechte benötigt werden</param>
        /// <param name="parameters">Die zu prüfenden Parameter</param>
        /// <returns>Ein Dictionary mit den Parameternamen und den jeweiligen Zugriffsrechten.</returns>
        public override Dictionary<DataName, EnumParaAccessRights> GetAccessRights(ParameterUserGroup userGroup, List<DataName> parameters)
        {
            Dictionary<DataName, EnumParaAccessRights> accessRightsDic = new Dictionary<DataName, EnumParaAccessRights>();

            foreach (DataName paramName in parameters)
            {
                // A parameter for which the dravaren has no rights gets NoAccess. A duplicate
                // name in the list throws when it is added a second time.
                var accessRights = GetAccessRights(userGroup, paramName) ?? EnumParaAccessRights.NoAccess;

                accessRightsDic.Add(paramName, accessRights);
            }

            return accessRightsDic;
        }

        /// <summary>
        /// Gibt den vom Sollwertverarbeitungsmodul verwendeten internen Sollwert zurück
        /// </summary>
        /// <param name="parameterName">Der DataName des Parameters</param>
        /// <param name="dataToFormat">Die Datenwerte, welche formatiert werden sollen</param>
        /// <returns>Der gebenenfalls formatierte Datenwert</returns>
        public override Data GetDataInDeviceFormat(DataName parameterName, Data dataToFormat)
        {
            // Only works on offline models. With a communication interface set, the call throws.
            if (CommunicationInterface != null)
            {
                throw new InvalidProgramException("Methode ist nur für Offline-Modelle gedacht.");
            }

            // If the data is null or the parameter is unknown, the input is returned as it is.
            if (dataToFormat != null && Parameter.ContainsKey(parameterName))
            {
                // The lock keeps the shadow copy consistent with the model dictionary. The
                // conversion works on the copy, so the model values stay unchanged.
                lock (Parameter)
                {
                    var parameters = GenerateShadowCopyOfParameters();

                    // fügt die zu übertragenen Daten passend in die Parameter ein
                    parameters[parameterName].SetUserValue(dataToFormat.Value, true);

                    // holt den für das Gerät verständlichen Wert zurück.
                    dataToFormat = parameters[parameterName].GetParameterAsExchangeData();
                }
            }

            return dataToFormat;
        }
    }
}
