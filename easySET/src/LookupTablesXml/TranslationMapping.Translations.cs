/*
 * Turns enum values and parameter identifiers into display text for the current language. Most
 * overloads look their argument up in a dictionary held by the singleton Instance and pass the
 * entry id found there to TranslationProvider. When no entry exists they fall back to the enum
 * name, an empty string, null or a marker text, and any exception inside is rethrown as an
 * ArgumentException that names the value. ChangeDeviceDependentTranslations rewrites some
 * parameter and event-type entries for the current device group and firmware, so those lookups
 * depend on when it last ran.
 */
using System;
using System.Linq;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.TLV;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using DeviceLogs.Compliance;
using DeviceLogs.Discontinuous;
using easySET.Printings;
using easySET.UserManagement;

namespace easySET.LookupTablesXml
{
    internal partial class TranslationMapping : BaseSingleton<TranslationMapping>
    {
        /// <summary>
        /// Rewrites a fixed set of parameter and event-type keys for the current device. Each call
        /// first writes the defaults and then overwrites some of them for AutoSV and
        /// AutoSV_Advanced, so switching from an AutoSV_Advanced device to another group brings the
        /// defaults back instead of keeping the old labels. Example: for AutoSV, Unimportant1 ends
        /// as AuslaufphaseDauer and Unimportant7 as AuslaufphaseDauerMitMaske; for AutoSV_Advanced,
        /// Unimportant1 is also AuslaufphaseDauer but Unimportant7 keeps PausephaseDauerMitMaske.
        /// </summary>
        private void ChangeDeviceDependentTranslations()
        {
            // Nothing is changed until the parameter dictionary has been built.
            if (_dictParaToTranslation == null) return;
            // Without a device identity the group and firmware checks below cannot be made, so the
            // current entries stay as they are.
            if (_currentDeviceIdentity == null) return;

            // The defaults must be written before the group branches, because those branches
            // overwrite some of these keys; reversing the order would make the defaults win.
            _dictParaToTranslation[DataName.Parameter_FME1_TrmTurnOff_Dek1] = TranslationEntryId.Phase1TurningOffTherapie;
            _dictParaToTranslation[DataName.Parameter_FME1_Unimportant1] = TranslationEntryId.Phase2TherapieEndet;
            _dictParaToTranslation[DataName.Parameter_FME1_Unimportant3] = TranslationEntryId.Phase1AuslaufphaseBeendet;
            _dictParaToTranslation[DataName.Parameter_FME1_Unimportant7] = TranslationEntryId.PausephaseDauerMitMaske;
            _dictParaToTranslation[DataName.Parameter_FME1_Unimportant9] = TranslationEntryId.PausephaseDauerOhneMaske;
            _dictParaToTranslation[DataName.Parameter_FME1_Unimportant90] = TranslationEntryId.AhiUebernachtungZurechenbar;
            // The Navi threshold has no default label; only AutoSV_Advanced sets one below.
            _dictParaToTranslation.Remove(DataName.Parameter_DB1_unImportant_1);
            // These event-type defaults are replaced only in the AutoSV_Advanced branch.
            _dictEntryTypeToTranslation[EventGroupName.RampTherapieAnderungsmotivLeakErkennung] = TranslationEntryId.RamptherapieAnderungsmotivLeakErkennung;
            _dictEntryTypeToTranslation[EventGroupName.RampOhneManuelleTherapieVorgabe] = TranslationEntryId.RampOhneManuelleTherapieVorgabe;
            // Both AutoSV groups share these two overrides; the later branches then add overrides
            // for one group each.
            if (_currentDeviceIdentity.GroupName == DeviceGroupName.AutoSV || _currentDeviceIdentity.GroupName == DeviceGroupName.AutoSV_Advanced)
            {
                _dictParaToTranslation[DataName.Parameter_FME1_Unimportant1] = TranslationEntryId.AuslaufphaseDauer;
                _dictParaToTranslation[DataName.Parameter_FME1_Unimportant90] = TranslationEntryId.Tgl90;
            }
            // Applies only to plain AutoSV; for AutoSV_Advanced, Unimportant7 and Unimportant9
            // keep their default pause-phase labels.
            if (_currentDeviceIdentity.GroupName == DeviceGroupName.AutoSV)
            {
                _dictParaToTranslation[DataName.Parameter_FME1_Unimportant7] = TranslationEntryId.AuslaufphaseDauerMitMaske;
                _dictParaToTranslation[DataName.Parameter_FME1_Unimportant9] = TranslationEntryId.AuslaufphaseDauerOhneMaske;
            }
            // This branch is the only place where Parameter_DB1_unImportant_1 gets an entry again
            // after the removal above.
            if (_currentDeviceIdentity.GroupName == DeviceGroupName.AutoSV_Advanced)
            {
                //Druckshprozent
                _dictParaToTranslation[DataName.Parameter_FME1_TrmTurnOff_Dek1] = TranslationEntryId.Druckshprozent;
                //WhPeakMit-OhneMask
                _dictParaToTranslation[DataName.Parameter_FME1_Unimportant3] = TranslationEntryId.WhPeakMitOhneMask;
                //Navi-Schwellwert
                _dictParaToTranslation[DataName.Parameter_DB1_unImportant_1] = TranslationEntryId.NaviSchwellwert;
                // Firmware 1700 or higher replaces the label set just above. For example, 1699
                // keeps NaviSchwellwert and 1700 gets NaviSchwellwertAb1700.
                if (_currentDeviceIdentity.FirmwareVersion >= 1700)
                {
                    _dictParaToTranslation[DataName.Parameter_DB1_unImportant_1] = TranslationEntryId.NaviSchwellwertAb1700;
                }
                _dictEntryTypeToTranslation[EventGroupName.RampTherapieAnderungsmotivLeakErkennung] = TranslationEntryId.RamptherapieAndrungsmotivLeakErkennungSerie;
                _dictEntryTypeToTranslation[EventGroupName.RampOhneManuelleTherapieVorgabe] = TranslationEntryId.RampOhneManuelleTherapieVorgabeSerie;
            }
        }


        #region GetTranslations
        /// <summary>
        /// Searches the neutral cultures for the one whose three-letter ISO language name equals
        /// the enum member's name in lower case, and returns that culture's DisplayName. It returns
        /// an empty string when no culture matches. This overload does not use the singleton's
        /// dictionaries.
        /// </summary>
        public static string GetTranslation(ThreeLetterIsoId curTranslationIsoId)
        {
            try
            {
                // The match is exact after lower-casing, so it only succeeds if the enum member's
                // name is the three-letter language code itself.
                var culture = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.NeutralCultures).FirstOrDefault(c => c.ThreeLetterISOLanguageName == curTranslationIsoId.ToString().ToLower());
                return culture != null ? culture.DisplayName : string.Empty;
            }
            catch (Exception)
            {
                // The caught exception is not attached as an inner exception; only the value
                // appears in the message.
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene aktuelle TranslationIsoID: " + curTranslationIsoId + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Übersetzungsmethode für Einheiten
        /// </summary>
        public static string GetTranslation(Unit? curUnitId)
        {
            try
            {
                // A null unit gives an empty string, and a unit without a dictionary entry gives
                // its enum name.
                if (curUnitId.HasValue)
                {
                    return Instance._dictParaUnitToTranslation.ContainsKey(curUnitId.Value) ? TranslationProvider.GetTranslation(Instance._dictParaUnitToTranslation[curUnitId.Value]) 
                        : curUnitId.Value.ToString();
                }
                return String.Empty;
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene UnitId: " + curUnitId + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Übersetzungsmethode für ParameterKategorien
        /// </summary>
        public static string GetTranslation(ParameterCategoryName curParaCategoryId)
        {
            try
            {
                // An unmapped category returns null rather than its name, so callers must handle
                // null here.
                return Instance._dictParaCategoryToTranslation.ContainsKey(curParaCategoryId) ? TranslationProvider.GetTranslation(Instance._dictParaCategoryToTranslation[curParaCategoryId])
                    : null;
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene ParameterKategorieID: " + curParaCategoryId + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        public static string GetTranslation(PrintSelection curPrintSelection)
        {
            try
            {
                // As with categories, an unmapped print selection returns null.
                return Instance._dictPrintSelectionToTranslation.ContainsKey(curPrintSelection) ? TranslationProvider.GetTranslation(Instance._dictPrintSelectionToTranslation[curPrintSelection])
                    : null;
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene PrintSelection: " + curPrintSelection + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Übersetzungsmethode für Parametergruppen
        /// </summary>
        public static string GetTranslation(ParameterGroupName curParaGroupId)
        {
            try
            {
                // An unmapped group returns an empty string, so it shows no label at all.
                return Instance._dictParaGroupToTranslation.ContainsKey(curParaGroupId) ? TranslationProvider.GetTranslation(Instance._dictParaGroupToTranslation[curParaGroupId])
                    : String.Empty;
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene ParameterGruppenID: " + curParaGroupId + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Übersetzungsmethode für Parametersets
        /// </summary>
        public static string GetTranslation(ParameterSetName curParaSetId)
        {
            try
            {
                // An unmapped set falls back to its enum name.
                return Instance._dictParaSetToTranslation.ContainsKey(curParaSetId) ? TranslationProvider.GetTranslation(Instance._dictParaSetToTranslation[curParaSetId])
                    : curParaSetId.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene ParameterSetID: " + curParaSetId + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Übersetzungsmethode für ParameterDispayStyleNamen
        /// </summary>
        public static string GetTranslation(ParameterStyle curStyleName)
        {
            try
            {
                return Instance._dictParaStyleToTranslation.ContainsKey(curStyleName) ? TranslationProvider.GetTranslation(Instance._dictParaStyleToTranslation[curStyleName])
                    : curStyleName.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Der übergebene ParameterAnzeigeStilName: " + curStyleName + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Übersetzungsmethode für Eventtypen
        /// </summary>
        public static string GetTranslation(EventGroupName entryType)
        {
            try
            {
                // Two event types in this dictionary may carry device-specific labels that
                // ChangeDeviceDependentTranslations set on its last run.
                return Instance._dictEntryTypeToTranslation.ContainsKey(entryType) ? TranslationProvider.GetTranslation(Instance._dictEntryTypeToTranslation[entryType])
                    : entryType.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene EntryTyp: " + entryType + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        public static string GetTranslation(ValuesSourceOfChange sourceOfChange)
        {
            try
            {
                return Instance._dictSourceOfChange.ContainsKey(sourceOfChange) ? TranslationProvider.GetTranslation(Instance._dictSourceOfChange[sourceOfChange])
                    : sourceOfChange.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene ValuesSourceOfChange: " + sourceOfChange + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }
        public static string GetTranslation(ValuesHumidifierStatus humidifierStatus)
        {
            try
            {
                return Instance._dictHumidifierStatus.ContainsKey(humidifierStatus) ? TranslationProvider.GetTranslation(Instance._dictHumidifierStatus[humidifierStatus])
                    : humidifierStatus.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene ValuesHumidifierStatus: " + humidifierStatus + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }
        public static string GetTranslation(ValuesOfErrors error)
        {
            try
            {
                return Instance._dictErrorValues.ContainsKey(error) ? TranslationProvider.GetTranslation(Instance._dictErrorValues[error])
                    : error.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene ValuesOfErrors: " + error + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }
        public static string GetTranslation(ValuesChargeAccuEndReason chargeEndReason)
        {
            try
            {
                return Instance._dictChargeEndReason.ContainsKey(chargeEndReason) ? TranslationProvider.GetTranslation(Instance._dictChargeEndReason[chargeEndReason])
                    : chargeEndReason.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene ValuesChargeAccuEndReason: " + chargeEndReason + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }
        public static string GetTranslation(ValuesActualStatusAccuData accuData)
        {
            try
            {
                return Instance._dictAccuStatus.ContainsKey(accuData) ? TranslationProvider.GetTranslation(Instance._dictAccuStatus[accuData])
                    : accuData.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene AccuStatus: " + accuData + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Converts through the value's string form, so obj may be the enum value itself, its
        /// member name or a numeric string. Enum.Parse throws for a name that does not exist in T.
        /// </summary>
        public static T ParseObjectEnum<T>(object o)
        {
            return (T)Enum.Parse(typeof(T), o.ToString());
        }

        /// <summary>
        /// Dispatches a boxed value to the typed overload that matches type. Only five value enums
        /// are supported, and any other type throws an ArgumentException. Parse errors from
        /// ParseObjectEnum are not wrapped here, although the typed overloads do wrap their own
        /// errors.
        /// </summary>
        public static string GetTranslation(Type type, object obj)
        {
            if (type == typeof(ValuesActualStatusAccuData))
            {
                return GetTranslation(ParseObjectEnum<ValuesActualStatusAccuData>(obj));
            }
            if (type == typeof(ValuesChargeAccuEndReason))
            {
                return GetTranslation(ParseObjectEnum<ValuesChargeAccuEndReason>(obj));
            }
            if (type == typeof(ValuesSourceOfChange))
            {
                return GetTranslation(ParseObjectEnum<ValuesSourceOfChange>(obj));
            }
            if (type == typeof(ValuesOfErrors))
            {
                return GetTranslation(ParseObjectEnum<ValuesOfErrors>(obj));
            }
            if (type == typeof(ValuesHumidifierStatus))
            {
                return GetTranslation(ParseObjectEnum<ValuesHumidifierStatus>(obj));
            }
            throw new ArgumentException("Fehler in der Übersetzung: Der übergebene Typ " + type.Name + " ist nicht definiert und kann somit nicht für die Übersetzung herangezogen werden.");
        }

        /// <summary>
        /// Übersetzungsmethode für Events
        /// </summary>
        public static string GetTranslation(DataName curDataName)
        {
            try
            {
                // The event dictionary is checked first, so a DataName that appears in both
                // dictionaries gets the event text.
                if (Instance._dictEventToTranslation.ContainsKey(curDataName))
                {
                    //Parameter is an event
                    var res = string.Empty;
                    // Joins the translations of every entry id with single spaces. For example,
                    // two ids translating to "A" and "B" give "A B". An empty list gives an empty
                    // string. A space is added only once some text has been collected, so an empty
                    // first translation adds no leading space.
                    foreach (var curEventTranlationEntryId in Instance._dictEventToTranslation[curDataName])
                    {
                        if (res != string.Empty)
                            res += " ";

                        res += TranslationProvider.GetTranslation(curEventTranlationEntryId);
                    }
                    return res;
                }
                // This entry may be a device-specific label. If the name is found in neither
                // dictionary, the method returns "[Translation missing!] " followed by the enum
                // name instead of throwing.
                if (Instance._dictParaToTranslation.ContainsKey(curDataName))
                {
                    //Parameter is a simple parameter
                    return TranslationProvider.GetTranslation(Instance._dictParaToTranslation[curDataName]);
                }
                //Every parameter should be translated but if it's not possible, return a message

                return "[Translation missing!] " + curDataName;
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene ParameterID: " + curDataName + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Übersetzungsmethode für Monate
        /// </summary>
        public static string GetTranslation(EnumMonth curMonth)
        {
            try
            {
                // Full month names; ShortMonth below uses its own dictionary for the short forms.
                return Instance._dictMonthToTranslation.ContainsKey(curMonth) ? TranslationProvider.GetTranslation(Instance._dictMonthToTranslation[curMonth])
                    : curMonth.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene MonatsID: " + curMonth + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        public static string GetTranslation(ShortMonth curMonth)
        {
            try
            {
                return Instance._dictShortMonthToTranslation.ContainsKey(curMonth) ? TranslationProvider.GetTranslation(Instance._dictShortMonthToTranslation[curMonth])
                    : curMonth.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene MonatsID: " + curMonth + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Short day names follow the same lookup and fallback to the enum name.
        /// </summary>
        public static string GetTranslation(ShortDay curDay)
        {
            try
            {
                return Instance._dictShortDayToTranslation.ContainsKey(curDay) ? TranslationProvider.GetTranslation(Instance._dictShortDayToTranslation[curDay])
                    : curDay.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene TagesID: " + curDay + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// An unmapped user type falls back to its enum name.
        /// </summary>
        public static string GetTranslation(UserType userType)
        {
            try
            {
                return Instance._dictUserTypeToTranslation.ContainsKey(userType) ? TranslationProvider.GetTranslation(Instance._dictUserTypeToTranslation[userType])
                    : userType.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Die übergebene UserType: " + userType + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// The device group name used by ChangeDeviceDependentTranslations can be shown through
        /// this overload.
        /// </summary>
        public static string GetTranslation(DeviceGroupName deviceGroupName)
        {
            try
            {
                return Instance._dictDeviceGroupToTranslation.ContainsKey(deviceGroupName) ? TranslationProvider.GetTranslation(Instance._dictDeviceGroupToTranslation[deviceGroupName])
                    : deviceGroupName.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Der übergebene DeviceGroupName: " + deviceGroupName + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        internal static string GetTranslation(ScoringId scoringIdEnum)
        {
            try
            {
                // Nichts gives an empty string before any dictionary lookup, so it never falls
                // back to its enum name.
                if (scoringIdEnum == ScoringId.Nichts)
                    return string.Empty;
                return Instance._dictScoringIdToTranslation.ContainsKey(scoringIdEnum) ? TranslationProvider.GetTranslation(Instance._dictScoringIdToTranslation[scoringIdEnum])
                    : scoringIdEnum.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Der übergebene DeviceGroupName: " + scoringIdEnum + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// An unmapped gender value falls back to its enum name.
        /// </summary>
        public static string GetTranslation(GenderTypes genderType)
        {
            try
            {
                return Instance._dictGenderTypes.ContainsKey(genderType) ? TranslationProvider.GetTranslation(Instance._dictGenderTypes[genderType])
                    : genderType.ToString();
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Der übergebene Geschlechtstyp: " + genderType + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }
        #endregion
    }

}
