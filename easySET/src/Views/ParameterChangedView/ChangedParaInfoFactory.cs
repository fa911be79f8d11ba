/*
 * Builds lists of parameters whose value changed on the PC side, the device side or both, either
 * grouped for display or only counted. Both public entry points follow the same path. They collect
 * the model's parameters minus an ignore list, turn each changed one into a ChangedParaInfo, add
 * related main parameters and fold on/auto flag entries into them. Then they walk the
 * device-specific arrangement of categories, sets, groups and parameters. Each arranged parameter
 * is removed from the working dictionary as it is visited, so whatever remains afterwards is the
 * changed parameters the arrangement does not mention.
 */
namespace easySET.Views.ParameterChangedView
{
    using System.Collections.Generic;
    using System.Linq;
    using DomainModel;
    using ExchangeData.Enums;
    using ExchangeData.Objects;
    using TaldaLix.AbstractDataTypes;
    using LookupTablesXml;
    using ParameterViews;
    using UserManagement;

    /// <summary>
    /// Holds no state of its own; every call asks the model, the permission check and the
    /// arrangement reader afresh, so results reflect the model at the moment of the call.
    /// </summary>
    internal static class ChangedParaInfoFactory
    {
        /// <summary>
        /// Returns one ChangedParaInfoCategory per parameter set that holds at least one permitted
        /// changed parameter, in arrangement order, plus a leading untitled category for leftovers.
        /// Arrangement categories are not kept as their own level; only sets become entries.
        /// </summary>
        public static List<ChangedParaInfoCategory> GetChangedParasArrangement(IDomainModel deviceModel, UserType userType)
        {
            // Entries the actual user may not see, and the names on the ignore list, are already
            // gone here.
            Dictionary<DataName, Data> allModellParameters = ChangedParaInfoFactory.GetAllRelevantParameters(deviceModel);

            ParameterArrangement parameterArrangement = XmlLookupTableInOut.ReadDeviceSpecificParameterArrangement(deviceModel.DeviceIdentity);

            List<ChangedParaInfoCategory> complete = new List<ChangedParaInfoCategory>();
            // Get returns null for unchanged parameters and those are left out, so this dictionary
            // holds only changed ones, with translated names and formatted values.
            Dictionary<DataName, ChangedParaInfo> paraInfos = ChangedParaInfoFactory.Get(allModellParameters);
            // Must run before the traversal: it adds corresponding main parameters and removes
            // on/auto flag entries after merging their values, which decides both what is listed
            // and which leftovers remain.
            FilterActivationAndAutoValues(deviceModel, paraInfos);

            foreach (ParameterCategory parameterCategory in parameterArrangement.ParameterCategories)
            {
                // One list per category, reused for each of its sets.
                List<ChangedParaInfo> currentParaInfo = new List<ChangedParaInfo>();
                foreach (ParameterSet parameterSet in parameterCategory.ParameterSets)
                {
                    // Clearing is needed because the list is shared by the sets of a category;
                    // AddRange below copies the items into the new category before the next set
                    // clears it.
                    currentParaInfo.Clear();
                    foreach (ParameterGroup parameterGroup in parameterSet.ParameterGroups)
                    {
                        foreach (Parameter parameter in parameterGroup.Parameters)
                        {
                            // Uses the userType argument, while the earlier filtering used the
                            // singleton's actual user, so an entry must pass both checks to be
                            // listed.
                            if (ParameterPermissions.IsParaWithUserTypeValid(parameter.Id, userType, deviceModel))
                            {
                                // A styled parameter yields one entry per style; the style only
                                // changes the result for DateTimeDataParameter, where it selects
                                // which part of the date and time is compared.
                                if (parameter.ParameterStyles.Count > 0)
                                {
                                    foreach (ParameterStyle style in parameter.ParameterStyles)
                                    {
                                        // Built straight from the parameter data with full info
                                        // and no overrides, so the prepared entry in paraInfos and
                                        // its on/auto merging are not used for styled parameters.
                                        // The indexer needs parameter.Id to be present in
                                        // allModellParameters.
                                        ChangedParaInfo paraInfo = ChangedParaInfoFactory.Get(parameter.Id, allModellParameters[parameter.Id], true, style);
                                        if (paraInfo != null)
                                        {
                                            currentParaInfo.Add(paraInfo);
                                        }
                                    }
                                }
                                else if (paraInfos.ContainsKey(parameter.Id))
                                {
                                    // Unstyled parameters reuse the prepared entry; parameters
                                    // that did not change have no entry and are skipped.
                                    currentParaInfo.Add(paraInfos[parameter.Id]);
                                }
                            }

                            // Runs whether or not the permission check passed, so an arranged
                            // parameter this user type may not see is not shown again among the
                            // leftovers. Removing a key that is not present does nothing.
                            paraInfos.Remove(parameter.Id);
                        }
                    }

                    // Sets without any changed, permitted parameter produce no category.
                    if (currentParaInfo.Count > 0)
                    {
                        // The title comes from the set id, not from the enclosing category.
                        ChangedParaInfoCategory newCategory = new ChangedParaInfoCategory(TranslationMapping.GetTranslation(parameterSet.Id));
                        newCategory.ParaInfo.AddRange(currentParaInfo);
                        complete.Add(newCategory);
                    }
                }
            }

            // Anything still in paraInfos was changed but appears nowhere in the arrangement.
            if (paraInfos.Count > 0)
            {
                // Leftovers get an empty title; the category is added even if the permission check
                // below admits none of them.
                ChangedParaInfoCategory category = new ChangedParaInfoCategory(string.Empty);
                foreach (DataName key in paraInfos.Keys)
                {
                    if (ParameterPermissions.IsParaWithUserTypeValid(key, userType, deviceModel))
                    {
                        category.ParaInfo.Add(paraInfos[key]);
                    }
                }

                // Index 0 puts the unarranged parameters ahead of all set categories.
                complete.Insert(0, category);
            }

            return complete;
        }

        /// <summary>
        /// Walks the same traversal as the listing method but only tallies flags. A parameter
        /// changed on both sides adds one to each total, and a styled parameter adds once per style
        /// whose check reports a change. Example: one unstyled parameter changed on both sides and
        /// one changed only on the PC give User 2 and Device 1.
        /// </summary>
        public static ChangedParasCounter GetCounter(IDomainModel deviceModel, UserType userType)
        {
            // user tallies PC-side changes, device tallies device-side changes.
            int user = 0, device = 0;
            Dictionary<DataName, Data> allModellParameters = ChangedParaInfoFactory.GetAllRelevantParameters(deviceModel);

            ParameterArrangement parameterArrangement = XmlLookupTableInOut.ReadDeviceSpecificParameterArrangement(deviceModel.DeviceIdentity);

            // fullInfo false builds entries holding only the enum name and the two flags; the
            // corresponding main parameters added during flag filtering are still built with full
            // info.
            Dictionary<DataName, ChangedParaInfo> paraInfos = ChangedParaInfoFactory.Get(allModellParameters, false);
            FilterActivationAndAutoValues(deviceModel, paraInfos);

            foreach (ParameterCategory parameterCategory in parameterArrangement.ParameterCategories)
            {
                foreach (ParameterSet parameterSet in parameterCategory.ParameterSets)
                {
                    foreach (ParameterGroup parameterGroup in parameterSet.ParameterGroups)
                    {
                        foreach (Parameter parameter in parameterGroup.Parameters)
                        {
                            if (ParameterPermissions.IsParaWithUserTypeValid(parameter.Id, userType, deviceModel))
                            {
                                if (parameter.ParameterStyles.Count > 0)
                                {
                                    foreach (ParameterStyle style in parameter.ParameterStyles)
                                    {
                                        // Same per-style rule as the listing: the entry comes from
                                        // the parameter data, not from paraInfos.
                                        ChangedParaInfo paraInfo = ChangedParaInfoFactory.Get(parameter.Id, allModellParameters[parameter.Id], false, style);
                                        if (paraInfo != null)
                                        {
                                            if (paraInfo.PcChanged) user++;
                                            if (paraInfo.DeviceChanged) device++;
                                        }
                                    }
                                }
                                else if (paraInfos.ContainsKey(parameter.Id))
                                {
                                    if (paraInfos[parameter.Id].PcChanged) user++;
                                    if (paraInfos[parameter.Id].DeviceChanged) device++;
                                }
                            }

                            // Same removal as in the listing, so each leftover is counted once and
                            // hidden arranged parameters not at all.
                            paraInfos.Remove(parameter.Id);
                        }
                    }
                }
            }

            // Leftovers are counted only when permitted for userType.
            if (paraInfos.Count > 0)
            {
                foreach (DataName key in paraInfos.Keys)
                {
                    if (ParameterPermissions.IsParaWithUserTypeValid(key, userType, deviceModel))
                    {
                        if (paraInfos[key].PcChanged) user++;
                        if (paraInfos[key].DeviceChanged) device++;
                    }
                }
            }

            return new ChangedParasCounter(user, device);
        }

        /// <summary>
        /// Returns the dictionary from GetAllParameters with two kinds of names removed: those the
        /// actual user of the UserManagement singleton may not see, and those on the fixed ignore
        /// list.
        /// </summary>
        private static Dictionary<DataName, Data> GetAllRelevantParameters(IDomainModel deviceModel)
        {
            // Names never reported as changed, whatever their state: the key code and container
            // entries and the log and user-setting time, data and exists entries.
            List<DataName> paraToIgnore = new List<DataName>()
            {
                DataName.KeyCodeLevel1,   //= 607, // ///<summary> :(STRING)                     </summary>,
                DataName.KeyCodeLevel2,   //= 608, // ///<summary> :(STRING)                     </summary>,
                DataName.KeyCodeLevel3,   //= 609, // ///<summary> :(STRING)                     </summary>,
                DataName.KeyCodeLevel4,   //= 610, // ///<summary> :(STRING)                     </summary>,
                DataName.KeyCodeLevel5,   //= 611, // ///<summary> :(STRING)                     </summary>,
                DataName.KeyCodeLevel6,   //= 612, // ///<summary> :(STRING)                     </summary>,
                DataName.KeyCodeCreate1,  //= 613, // ///<summary> :(STRING)                     </summary>,
                DataName.KeyCodeCreate2,  //= 614, // ///<summary> :(STRING)                     </summary>,
                DataName.ContainerId,     //= 618, // ///<summary> :(INT), (no) </summary>
                // SD DataNames
                DataName.ManufacturerDataTime,                 //   DataName.ManufacturerDataTime =                                884,
                DataName.ManufacturerDataUserData,             //   DataName.ManufacturerDataUserData =                            885,
                DataName.ManufacturerDataAddInfo,              //   DataName.ManufacturerDataAddInfo =                             886,
                DataName.ErrorLogDataTime,                     //   DataName.ErrorLogDataTime =                                    881,
                DataName.ErrorLogDataUserData,                 //   DataName.ErrorLogDataUserData =                                882,
                DataName.ErrorLogDataAddInfo,                  //   DataName.ErrorLogDataAddInfo =                                 883,
                DataName.CalibrationLogDataTime,               //   DataName.CalibrationLogDataTime =                              878,
                DataName.CalibrationLogDataUserData,           //   DataName.CalibrationLogDataUserData =                          879,
                DataName.CalibrationLogDataAddInfo,            //   DataName.CalibrationLogDataAddInfo =                           880,
                DataName.UserSetting1DataTime,                 //   DataName.UserSetting1DataTime =                                887,
                DataName.UserSetting2DataTime,                 //   DataName.UserSetting2DataTime =                                888,
                DataName.UserSetting3DataTime,                 //   DataName.UserSetting3DataTime =                                889,
                DataName.UserSetting4DataTime,                 //   DataName.UserSetting4DataTime =                                890,
                DataName.UserSetting5DataTime,                 //   DataName.UserSetting5DataTime =                                891,
                DataName.UserSetting6DataTime,                 //   DataName.UserSetting6DataTime =                                892,
                DataName.UserSetting1Exists,                   //   DataName.UserSetting1Exists =                                  893,
                DataName.UserSetting2Exists,                   //   DataName.UserSetting2Exists =                                  894,
                DataName.UserSetting3Exists,                   //   DataName.UserSetting3Exists =                                  896,
                DataName.UserSetting4Exists,                   //   DataName.UserSetting4Exists =                                  895,
                DataName.UserSetting5Exists,                   //   DataName.UserSetting5Exists =                                  897,
                DataName.UserSetting6Exists,                   //   DataName.UserSetting6Exists =                                  898,
                DataName.UserSetting7DataTime,                 //   DataName.UserSetting7DataTime =                                899,
                DataName.UserSetting7Exists,                   //   DataName.UserSetting7Exists =                                  900,
                DataName.UserSetting8DataTime,                 //   DataName.UserSetting8DataTime =                                901,
                DataName.UserSetting8Exists,                   //   DataName.UserSetting8Exists =                                  902,
                DataName.UserSetting9DataTime,                 //   DataName.UserSetting9DataTime =                                903,
                DataName.UserSetting9Exists,                   //   DataName.UserSetting9Exists =                                  904,
                DataName.UserSetting10DataTime,                //   DataName.UserSetting10DataTime =                               905,
                DataName.UserSetting10Exists,                  //   DataName.UserSetting10Exists =                                906,
                DataName.UserSetting11DataTime,                //   DataName.UserSetting11DataTime =                               907,
                DataName.UserSetting11Exists,                  //   DataName.UserSetting11Exists =                                908,
                DataName.UserSetting12DataTime,                //   DataName.UserSetting12DataTime =                               909,
                DataName.UserSetting12Exists,                  //   DataName.UserSetting12Exists =                                 910,
                DataName.UserSetting13DataTime,                //   DataName.UserSetting13DataTime =                               911,
                DataName.UserSetting13Exists,                  //   DataName.UserSetting13Exists =                                 912,
                DataName.UserSetting14DataTime,                //   DataName.UserSetting14DataTime =                               913,
                DataName.UserSetting14Exists,                  //   DataName.UserSetting14Exists =                                 914,
                DataName.UserSetting15DataTime,                //   DataName.UserSetting15DataTime =                               915,
                DataName.UserSetting15Exists,                  //   DataName.UserSetting15Exists =                                 916,
            };
            
            Dictionary<DataName, Data> allModellParameters = deviceModel.GetAllParameters();
            // The keys are copied first because removing from a Dictionary while enumerating its
            // Keys throws InvalidOperationException.
            List<DataName> allParameterNames = new List<DataName>(allModellParameters.Keys);

            foreach (DataName name in allParameterNames)
            {
                // Permission here is checked against the actual user from the singleton, not a
                // passed user type.
                if (!ParameterPermissions.IsParaWithUserTypeValid(name, BaseSingleton<easySET.UserManagement.UserManagement>.Instance.ActualUser, deviceModel)) allModellParameters.Remove(name);
                else if (paraToIgnore.Contains(name)) allModellParameters.Remove(name);
            }

            return allModellParameters;
        }

        /// <summary>
        /// Turns each parameter into its change entry; unchanged parameters give null and are
        /// skipped, so the result holds only changed names.
        /// </summary>
        private static Dictionary<DataName, ChangedParaInfo> Get(Dictionary<DataName, Data> allModellParameters, bool fullInfo = true)
        {
            Dictionary<DataName, ChangedParaInfo> paraInfos = new Dictionary<DataName, ChangedParaInfo>();
            foreach (DataName dataName in allModellParameters.Keys)
            {
                ChangedParaInfo paraInfo = ChangedParaInfoFactory.Get(dataName, allModellParameters[dataName], fullInfo);
                if (paraInfo != null) paraInfos.Add(dataName, paraInfo);
            }

            return paraInfos;
        }

        /// <summary>
        /// Builds the change entry for one parameter, or null when neither side changed or the data
        /// type is not handled. For most types a side counts as changed when its change flag is set
        /// and, for the fixed-point, int and bool types, its side value exists. An override marks
        /// that side as changed regardless and makes it show the current model Value instead of the
        /// side value. With fullInfo false only the enum name and the two flags are kept. The type
        /// checks run in order and the first match wins.
        /// </summary>
        private static ChangedParaInfo Get(DataName dataName, Data dataParameter, bool fullInfo = true, ParameterStyle parameterStyle = ParameterStyle.Default, bool overrideDeviceChange = false, bool overridePcChange = false)
        {
            string pcValue = string.Empty, deviceValue = string.Empty;
            // Overrides only seed the flags; later branches can only raise them to true, except
            // the extended int branch, which replaces them.
            bool pcChanged = overridePcChange, deviceChanged = overrideDeviceChange;

            // Extended ints take their flags directly and ignore both overrides. Their values go
            // through GetCustomStringOf and do not get the unit suffix that GetChangedParaInfo
            // adds.
            if (dataParameter is ExtendedIntDataParameter)
            {
                pcChanged = ((ExtendedIntDataParameter)dataParameter).UserChange;
                deviceChanged = ((ExtendedIntDataParameter)dataParameter).DeviceChange;

                // A parameter with neither flag set produces no entry.
                if (!pcChanged && !deviceChanged) return null;

                if (fullInfo)
                {
                    pcValue = ParameterValueTransformation.GetCustomStringOf(dataName, (ExtendedIntDataParameter)dataParameter, true);
                    deviceValue = ParameterValueTransformation.GetCustomStringOf(dataName, (ExtendedIntDataParameter)dataParameter, false);

                    return new ChangedParaInfo(TranslationMapping.GetTranslation(dataName), pcValue, pcChanged, deviceValue, deviceChanged);
                }
                else return new ChangedParaInfo(dataName.ToString(), pcChanged, deviceChanged);
            }
            else if (dataParameter is RegularDataFixPoint)
            {
                // A set UserChange without a UserValue leaves pcChanged at its override value.
                if (((RegularDataFixPoint)dataParameter).UserChange)
                {
                    if (((RegularDataFixPoint)dataParameter).UserValue.HasValue)
                    {
                        pcChanged = true;
                        if (fullInfo)
                        {
                            pcValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, ((RegularDataFixPoint)dataParameter).UserValue.Value, ((RegularDataFixPoint)dataParameter).DecimalPlace);
                        }
                    }
                }
                if (((RegularDataFixPoint)dataParameter).DeviceChange)
                {
                    if (((RegularDataFixPoint)dataParameter).DeviceValue.HasValue)
                    {
                        deviceChanged = true;
                        if (fullInfo)
                        {
                            deviceValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, ((RegularDataFixPoint)dataParameter).DeviceValue.Value, ((RegularDataFixPoint)dataParameter).DecimalPlace);
                        }
                    }
                }

                // Reached with at least one side changed by flag or by override.
                if (pcChanged || deviceChanged)
                {
                    if (fullInfo)
                    {
                        // A side that did not change, or was forced by override, shows the current
                        // Value. Example: an override on the PC side with no user value gives
                        // pcChanged true and the formatted model Value as pcValue. Formatting uses
                        // the parameter's DecimalPlace.
                        if (!pcChanged || overridePcChange) pcValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, ((RegularDataFixPoint)dataParameter).Value, ((RegularDataFixPoint)dataParameter).DecimalPlace);
                        if (!deviceChanged || overrideDeviceChange) deviceValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, ((RegularDataFixPoint)dataParameter).Value, ((RegularDataFixPoint)dataParameter).DecimalPlace);

                        // The boolean values are false here; only BoolDataParameter supplies real
                        // ones.
                        return ChangedParaInfoFactory.GetChangedParaInfo(dataName, ((RegularDataFixPoint)dataParameter), pcValue, pcChanged, deviceValue, deviceChanged, false, false);
                    }
                    else return new ChangedParaInfo(dataName.ToString(), pcChanged, deviceChanged);
                }
                else return null;
            }
            else if (dataParameter is IntDataParameter)
            {
                // Same rules as the fixed-point branch, with the unit passed to the formatter
                // instead of decimal places.
                IntDataParameter parameter = (IntDataParameter)dataParameter;

                if (parameter.UserChange)
                {
                    if (parameter.UserValue.HasValue)
                    {
                        pcChanged = true;
                        if (fullInfo)
                        {
                            pcValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, parameter.UserValue.Value, parameter.Unit);
                        }
                    }
                }
                if (parameter.DeviceChange)
                {
                    if (parameter.DeviceValue.HasValue)
                    {
                        deviceChanged = true;
                        if (fullInfo)
                        {
                            deviceValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, parameter.DeviceValue.Value, parameter.Unit);
                        }
                    }
                }

                if (pcChanged || deviceChanged)
                {
                    if (fullInfo)
                    {
                        if (!pcChanged || overridePcChange) pcValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, parameter.Value, parameter.Unit);
                        if (!deviceChanged || overrideDeviceChange) deviceValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, parameter.Value, parameter.Unit);

                        return ChangedParaInfoFactory.GetChangedParaInfo(dataName, dataParameter, pcValue, pcChanged, deviceValue, deviceChanged, false, false);
                    }
                    else return new ChangedParaInfo(dataName.ToString(), pcChanged, deviceChanged);
                }
                else return null;
            }
            else if (dataParameter is BoolDataParameter)
            {
                // These record the boolean each side ends up with, so flag filtering can tell
                // whether an on or auto flag is set on that side.
                bool pcBoolValueSetToTrue = false;
                bool deviceBoolValueSetToTrue = false;
                BoolDataParameter parameter = (BoolDataParameter)dataParameter;

                if (parameter.UserChange)
                {
                    if (parameter.UserValue.HasValue)
                    {
                        pcChanged = true;
                        if (fullInfo)
                        {
                            pcValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, parameter.UserValue.Value);
                        }
                        // Recorded even when fullInfo is false, but passed on only in the
                        // full-info result.
                        pcBoolValueSetToTrue = parameter.UserValue.Value;
                    }
                }
                if (parameter.DeviceChange)
                {
                    if (parameter.DeviceValue.HasValue)
                    {
                        deviceChanged = true;
                        if (fullInfo)
                        {
                            deviceValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, parameter.DeviceValue.Value);
                        }
                        deviceBoolValueSetToTrue = parameter.DeviceValue.Value;
                    }
                }

                if (pcChanged || deviceChanged)
                {
                    if (fullInfo)
                    {
                        // The unchanged or overridden side takes both its text and its boolean
                        // from the current Value.
                        if (!pcChanged || overridePcChange)
                        {
                            pcValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, parameter.Value);
                            pcBoolValueSetToTrue = parameter.Value;
                        }
                        if (!deviceChanged || overrideDeviceChange)
                        {
                            deviceValue = ParameterValueTransformation.GetCustomValueStringOf(dataName, parameter.Value);
                            deviceBoolValueSetToTrue = parameter.Value;
                        }

                        return ChangedParaInfoFactory.GetChangedParaInfo(dataName, parameter, pcValue, pcChanged, deviceValue, deviceChanged, pcBoolValueSetToTrue, deviceBoolValueSetToTrue);
                    }
                    else return new ChangedParaInfo(dataName.ToString(), pcChanged, deviceChanged);
                }
                else return null;
            }
            else if (dataParameter is EnumerationData)
            {
                // Enumerations and strings mark a side changed on the flag alone, without checking
                // that a side value exists.
                if (((EnumerationData)dataParameter).UserChange)
                {
                    pcChanged = true;
                    if (fullInfo)
                    {
                        // Enumeration values are formatted from the value itself, without
                        // dataName.
                        pcValue = ParameterValueTransformation.GetCustomValueStringOf(((EnumerationData)dataParameter).UserValue);
                    }
                }
                if (((EnumerationData)dataParameter).DeviceChange)
                {
                    deviceChanged = true;
                    if (fullInfo)
                    {
                        deviceValue = ParameterValueTransformation.GetCustomValueStringOf(((EnumerationData)dataParameter).DeviceValue);
                    }
                }

                if (pcChanged || deviceChanged)
                {
                    if (fullInfo)
                    {
                        if (!pcChanged || overridePcChange) pcValue = ParameterValueTransformation.GetCustomValueStringOf(((EnumerationData)dataParameter).Value);
                        if (!deviceChanged || overrideDeviceChange) deviceValue = ParameterValueTransformation.GetCustomValueStringOf(((EnumerationData)dataParameter).Value);

                        return ChangedParaInfoFactory.GetChangedParaInfo(dataName, dataParameter, pcValue, pcChanged, deviceValue, deviceChanged, false, false);
                    }
                    else return new ChangedParaInfo(dataName.ToString(), pcChanged, deviceChanged);
                }
                else return null;
            }
            else if (dataParameter is StringDataParameter)
            {
                // String values are shown as stored, with no formatting and no unit.
                if (((StringDataParameter)dataParameter).UserChange)
                {
                    pcChanged = true;
                    if (fullInfo)
                    {
                        pcValue = ((StringDataParameter)dataParameter).UserValue;
                    }
                }
                if (((StringDataParameter)dataParameter).DeviceChange)
                {
                    deviceChanged = true;
                    if (fullInfo)
                    {
                        deviceValue = ((StringDataParameter)dataParameter).DeviceValue;
                    }
                }

                if (pcChanged || deviceChanged)
                {
                    if (fullInfo)
                    {
                        if (!pcChanged || overridePcChange) pcValue = ((StringDataParameter)dataParameter).Value;
                        if (!deviceChanged || overrideDeviceChange) deviceValue = ((StringDataParameter)dataParameter).Value;

                        return ChangedParaInfoFactory.GetChangedParaInfo(dataName, dataParameter, pcValue, pcChanged, deviceValue, deviceChanged, false, false);
                    }
                    else return new ChangedParaInfo(dataName.ToString(), pcChanged, deviceChanged);
                }
                else return null;
            }
            else if (dataParameter is DateTimeDataParameter)
            {
                // Date/time parameters ignore the change flags: a side counts as changed when it
                // differs from Value under the given style, or when its override is set.
                DateTimeDataParameter parameter = (DateTimeDataParameter)dataParameter;
                if (ChangedParaInfoFactory.IsDateTimeDifferent(parameterStyle, parameter.UserValue, parameter.Value)) pcChanged = true;
                if (ChangedParaInfoFactory.IsDateTimeDifferent(parameterStyle, parameter.DeviceValue, parameter.Value)) deviceChanged = true;

                if (pcChanged || deviceChanged)
                {
                    // Returns a clock entry even when fullInfo is false; it carries the raw values
                    // and the style rather than formatted strings.
                    return new ChangedParaClockInfo(dataName, parameter.Value, parameter.UserValue, pcChanged, parameter.DeviceValue, deviceChanged, parameterStyle);
                }
            }

            // Unchanged date/time parameters and any type not matched above end here.
            return null;
        }

        /// <summary>
        /// Rewrites the dictionary in place so that a parameter's on and auto flag entries are
        /// folded into the parameter's own entry and disappear from the list. If the on flag has an
        /// entry, each side where it is off shows the flag's text instead of the value. Only when
        /// there is no on-flag entry does the auto flag apply, replacing the text on each side
        /// where it is on. The main entry's changed flags are kept as they are.
        /// </summary>
        private static void FilterActivationAndAutoValues(IDomainModel deviceModel, Dictionary<DataName, ChangedParaInfo> changedParaInfos)
        {
            // Declared once for the whole loop; with a model they are reassigned for each key,
            // without one they stay null and nothing is merged.
            DataName? onFlag = null, autoFlag = null;

            // Runs first so that main parameters whose related entries changed are present before
            // flags are merged into them.
            ChangedParaInfoFactory.FillUpWithLostMainParas(deviceModel, changedParaInfos);

            // Iterates a copy of the keys because the loop removes and re-adds entries.
            foreach (DataName key in new List<DataName>(changedParaInfos.Keys))
            {
                // A key may already have been removed as another parameter's on or auto flag.
                if (changedParaInfos.ContainsKey(key))
                {
                    ChangedParaInfo paraOrigin = changedParaInfos[key];
                    ChangedParaInfo paraOn = null, paraAuto = null;

                    if (deviceModel != null)
                    {
                        // The model gives the names of the parameter's on and auto flags, or null
                        // when it has none.
                        onFlag = deviceModel.GetOnFlagParameter(key);
                        autoFlag = deviceModel.GetAutoFlagParameter(key);
                    }

                    if (onFlag.HasValue)
                    {
                        DataName dataNameOnFlag = onFlag.Value;

                        if (changedParaInfos.Keys.Contains(dataNameOnFlag))
                        {
                            paraOn = changedParaInfos[dataNameOnFlag];
                            // Removed so the flag is no longer listed on its own; the check above
                            // then skips it when its key comes up.
                            changedParaInfos.Remove(dataNameOnFlag);
                        }
                    }

                    if (autoFlag.HasValue)
                    {
                        DataName dataNameAutoFlag = autoFlag.Value;

                        if (changedParaInfos.Keys.Contains(dataNameAutoFlag))
                        {
                            paraAuto = changedParaInfos[dataNameAutoFlag];
                            changedParaInfos.Remove(dataNameAutoFlag);
                        }
                    }

                    // Starts from the main entry's texts and replaces them per side.
                    string pcValue = paraOrigin.PcValue, deviceValue = paraOrigin.DeviceValue;

                    // Example: the main entry shows "5 mm" on the PC, and its on flag has
                    // PcBoolValue false and PcValue "Off"; the PC side then shows "Off" while the
                    // device side keeps its own text unless the flag is off there too.
                    if (paraOn != null)
                    {
                        if (!paraOn.PcBoolValue) pcValue = paraOn.PcValue;
                        if (!paraOn.DeviceBoolValue) deviceValue = paraOn.DeviceValue;
                    }
                    else if (paraAuto != null)
                    {
                        if (paraAuto.PcBoolValue) pcValue = paraAuto.PcValue;
                        if (paraAuto.DeviceBoolValue) deviceValue = paraAuto.DeviceValue;
                    }

                    // Rebuilt only when a flag entry was merged; otherwise the entry stays as
                    // built, including its boolean values.
                    if (paraOn != null || paraAuto != null)
                    {
                        changedParaInfos.Remove(key);
                        // Remove then Add replaces the entry; the new one uses the five-argument
                        // constructor, which takes no boolean values.
                        changedParaInfos.Add(key, new ChangedParaInfo(paraOrigin.ParaName, pcValue, paraOrigin.PcChanged, deviceValue, paraOrigin.DeviceChanged));
                    }
                }
            }
        }

        /// <summary>
        /// Adds an entry for each name the model reports as corresponding to a changed parameter,
        /// when that name has no entry yet. The new entry uses the changed flags of the parameter
        /// that named it as overrides, so it counts as changed on the same sides and shows its
        /// current model value there. These entries are always built with full info and the default
        /// style.
        /// </summary>
        private static void FillUpWithLostMainParas(IDomainModel deviceModel, Dictionary<DataName, ChangedParaInfo> changedParaInfos)
        {
            // With no model or no dictionary there is nothing to add.
            if (deviceModel == null || changedParaInfos == null) return;

            // Keys are snapshotted, so entries added in this loop are not searched for further
            // corresponding names.
            foreach (DataName key in new List<DataName>(changedParaInfos.Keys))
            {
                // A null list means the parameter has no corresponding parameters.
                List<DataName> correspondingDataNames = deviceModel.GetCorrespondigParameter(key);

                if (correspondingDataNames != null)
                {
                    foreach (DataName correspondingDataName in correspondingDataNames)
                    {
                        // A name that already has an entry keeps its own values and flags.
                        if (!changedParaInfos.ContainsKey(correspondingDataName))
                        {
                            ChangedParaInfo paraInfo;
                            // In case of TLV3013 we do not need the data from the device as the PC is lacking this information in any case
                            if (deviceModel.DeviceIdentity.DeviceName == ExchangeData.DeviceIdentity.DeviceName.TLV3013 
                                && !(bool)deviceModel.GetParameterData(DataName.FlashMemorySupported).Value 
                                && (correspondingDataName == DataName.BiasAnalogOffset || correspondingDataName == DataName.BiasAnalogScale || correspondingDataName == DataName.TestPulseMode))
                            {
                                // In this case the entry is built from the data of the parameter
                                // that named it, stored under the corresponding name, and without
                                // overrides.
                                paraInfo = ChangedParaInfoFactory.Get(correspondingDataName, deviceModel.GetParameterData(key));
                            }
                            else
                            {
                                paraInfo = ChangedParaInfoFactory.Get(correspondingDataName, deviceModel.GetParameterData(correspondingDataName), overrideDeviceChange: changedParaInfos[key].DeviceChanged, overridePcChange: changedParaInfos[key].PcChanged);
                            }

                            // Stored under the corresponding name, so the flag step afterwards
                            // treats it like any other main entry.
                            changedParaInfos.Add(correspondingDataName, paraInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a full-info entry with the translated parameter name. When the data has a unit
        /// whose translation is not empty, that unit is appended after a space to both value texts.
        /// Example: pcValue "12" and a unit translated as "mm" give "12 mm".
        /// </summary>
        private static ChangedParaInfo GetChangedParaInfo(DataName dataName, Data dataParameter, string pcValue, bool pcChanged, string deviceValue, bool deviceChanged, bool pcBoolValueSetToTrue, bool deviceBoolValueSetToTrue)
        {
            string translatedValue = TranslationMapping.GetTranslation(dataName);
            IUnit unit = dataParameter as IUnit;
            // Data that does not implement IUnit gets no suffix.
            string translatedUnit = unit != null ? TranslationMapping.GetTranslation(unit.Unit) : string.Empty;

            // The suffix is appended even to an empty side text, so an empty value with unit "mm"
            // becomes " mm".
            return new ChangedParaInfo(translatedValue, pcValue + (!string.IsNullOrEmpty(translatedUnit) ? " " + translatedUnit : string.Empty), pcChanged, deviceValue + (!string.IsNullOrEmpty(translatedUnit) ? " " + translatedUnit : string.Empty), deviceChanged, pcBoolValueSetToTrue, deviceBoolValueSetToTrue);
        }

        /// <summary>
        /// Reports whether two optional date/times differ for the given style. Two nulls are equal,
        /// exactly one null is a difference, and two values are compared only on the part the style
        /// shows.
        /// </summary>
        private static bool IsDateTimeDifferent(ParameterStyle styleName, System.DateTime? leftValue, System.DateTime? rightValue)
        {
            bool isDifferent = false;

            if (!leftValue.HasValue && !rightValue.HasValue) return false;
            // With exactly one value present isDifferent stays false, so the method returns true.
            if (leftValue.HasValue && rightValue.HasValue)
            {
                // In this switch isDifferent is set to true when the compared parts match; the
                // return statement negates it.
                switch (styleName)
                {
                    case ParameterStyle.Date:
                        // Only the calendar day is compared, so two values on the same day at
                        // different hours match.
                        isDifferent = leftValue.Value.Date.Equals(rightValue.Value.Date);
                        break;
                    case ParameterStyle.Time:
                        // TimeOfDay includes seconds and fractions, so 10:15:30 and 10:15:59
                        // differ here.
                        isDifferent = leftValue.Value.TimeOfDay.Equals(rightValue.Value.TimeOfDay);
                        break;
                    case ParameterStyle.TimeWithoutSecond:
                        // Only hour and minute are compared, so 10:15:30 and 10:15:59 match.
                        isDifferent = (leftValue.Value.Hour == rightValue.Value.Hour) && (leftValue.Value.Minute == rightValue.Value.Minute);
                        break;
                    default:
                        // Any other style compares the whole value; DateTime.Equals compares
                        // ticks, so Kind plays no part.
                        isDifferent = leftValue.Value.Equals(rightValue.Value);
                        break;
                }
            }

            return !isDifferent;
        }
    }

    /// <summary>
    /// Immutable pair of totals produced by GetCounter.
    /// </summary>
    public class ChangedParasCounter
    {
        private int _user;
        private int _device;

        /// <summary>
        /// Stores the two totals unchanged; nothing checks their range.
        /// </summary>
        public ChangedParasCounter(int user, int device)
        {
            this._user = user;
            this._device = device;
        }

        /// <summary>
        /// Number of device-side changes counted.
        /// </summary>
        public int Device
        {
            get { return this._device; }
        }

        /// <summary>
        /// Number of PC-side changes counted.
        /// </summary>
        public int User
        {
            get { return this._user; }
        }
    }
}
