/*
 * Wraps the device plug-in for the domain model and translates between DataName/Data pairs and the
 * plug-in's int ids and raw values. The id translation runs through GroupOfIdPrefix and the TLV
 * name mapping, and ids or names without a counterpart are dropped. Enumerations cross as value
 * names on the model side and as numbers on the plug-in side, found by a round trip through the
 * TLV serializer. Time stamps cross as DateTime on the model side and as seconds since the Unix
 * epoch on the plug-in side. The constructor picks the plug-in, and every later call forwards to
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DravaRen.CARATpro1001;
using DravaRen.Types;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;

namespace DravaRen
{
    /// <summary>
    /// Gives the domain model the device code (plug-in) of a device in DataName and Data terms.
    /// A parameter id of the plug-in holds the TLV parameter group in its upper and the TLV tag
    /// in its lower 16 bits.
    /// </summary>
    public class DravaRen : IDisposable
    {
        /// <summary>
        /// Maps the upper 16 bits of an id to a TLV group, so 0x210005 becomes DeviceParameter with
        /// tag 0x0005. GetParameterId searches this table by value, which works because each group
        /// appears once.
        /// </summary>
        private static readonly Dictionary<int, TlvParameterGroup> GroupOfIdPrefix = new Dictionary<int, TlvParameterGroup>
        {
            { 0x1, TlvParameterGroup.Set1TherapyParameter },
            { 0x2, TlvParameterGroup.Set2TherapyParameter },
            { 0x3, TlvParameterGroup.Set3TherapyParameter },
            { 0x21, TlvParameterGroup.DeviceParameter },
            { 0x31, TlvParameterGroup.UserParameter },
            { 0x1FF, TlvParameterGroup.DeviceIdentity },
            { 0x2FF, TlvParameterGroup.RealTimeClock },
            { 0x3FF, TlvParameterGroup.Counter },
            { 0x4FF, TlvParameterGroup.Language },
            { 0x5FF, TlvParameterGroup.BatteryTest },
            { 0x6FF, TlvParameterGroup.DeviceState },
        };

        /// <summary>
        /// Time stamps are whole seconds counted from this UTC instant.
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Set once in the constructor, and the target of every call that follows.
        /// </summary>
        private readonly InterfaceDravaRen _plugIn;

        /// <summary>
        /// Loads the plug-in of the device.
        /// </summary>
        /// <exception cref="NotSupportedException">No plug-in for this device.</exception>
        public DravaRen(IDeviceIdentity deviceIdentity, bool disableDependencyChecks)
        {
            // Only this one device id with parameter version 1001 has a plug-in.
            if (deviceIdentity.Id == "CARATpro" && deviceIdentity.ParameterVersion == 1001)
            {
                _plugIn = new DravaRenCaratPro1001();
            }
            else
            {
                // Any other identity fails here, before a plug-in exists.
                throw new NotSupportedException("Kein Gerätecode für " + deviceIdentity.Id + " " + deviceIdentity.ParameterVersion);
            }

            // When disabled, the plug-in skips its ordered pair checks in SetParameters but still
            // checks each value's range, step and type.
            if (disableDependencyChecks)
            {
                _plugIn.DisableChecks();
            }
        }

        public void Dispose()
        {
            // Disposing clears the plug-in's parameter table.
            _plugIn.Dispose();
        }

        /// <summary>
        /// All parameters of the device code with their current values, limits and defaults.
        /// </summary>
        public void GetAllParameters(out Dictionary<DataName, Data> dataNames, out Dictionary<DataName, Data> defaultValues)
        {
            dataNames = new Dictionary<DataName, Data>();
            defaultValues = new Dictionary<DataName, Data>();

            // Runs in the plug-in's id order. Both out dictionaries are filled in that order, one
            // entry per mapped id.
            foreach (int id in _plugIn.GetAllParameterIds())
            {
                DataName? name = GetDataName(id);
                // An id with no DataName appears in neither dictionary.
                if (name == null)
                {
                    continue;
                }

                // Not null, because the id came from the plug-in's own list.
                Parameter parameter = _plugIn.GetParameter(id);
                // Each case adds to both dictionaries, so they keep the same keys.
                switch (parameter.Type)
                {
                    case ParameterDataType.Int:
                        // Never null here, because the plug-in fills in a default DisplayInfo for
                        // parameters without one.
                        DisplayInfo display = parameter.DisplaySpecifics;
                        dataNames.Add(name.Value, new RegularDataScaled((int)parameter.Value, parameter.AbsMin, parameter.AbsMax, parameter.ActMin, parameter.ActMax,
                            GetUnit(parameter.Unit), parameter.Step, display.Step, decimalPlace: display.DecimalPlaces, displayUnit: GetUnit(display.Unit),
                            scalingDivisor: display.ScalingDivisor, isAlarm: parameter.IsAlarm, switchOnDisabled: parameter.SwitchOnDisabled));
                        // The default carries only the number and the unit, without limits or
                        // display data.
                        defaultValues.Add(name.Value, new IntData((int)parameter.Default, GetUnit(parameter.Unit)));
                        break;
                    case ParameterDataType.Enum:
                        // Both the current value and the allowed values become value names, in the
                        // plug-in's order.
                        dataNames.Add(name.Value, new EnumerationData(GetValueName(id, (int)parameter.Value), parameter.AllowedValues.Select(value => GetValueName(id, value)).ToArray()));
                        defaultValues.Add(name.Value, new StringData(GetValueName(id, (int)parameter.Default)));
                        break;
                    case ParameterDataType.Bool:
                        dataNames.Add(name.Value, new BoolData((bool)parameter.Value));
                        defaultValues.Add(name.Value, new BoolData((bool)parameter.Default));
                        break;
                    case ParameterDataType.String:
                        dataNames.Add(name.Value, new StringData((string)parameter.Value));
                        defaultValues.Add(name.Value, new StringData((string)parameter.Default));
                        break;
                    case ParameterDataType.TimeStamp:
                        // the limits are split into two ints each (see Parameter)
                        long min = ((long)parameter.ActMin << 32) | (uint)parameter.AbsMin;
                        // The (uint) cast stops a negative low half from sign-extending over the
                        // high half. Without it, an AbsMin of -1 would set all 64 bits.
                        long max = ((long)parameter.ActMax << 32) | (uint)parameter.AbsMax;
                        // ticks is set only when the step is 1.
                        dataNames.Add(name.Value, new DateTimeDataParameter(ToDateTime((long)parameter.Value), min: ToDateTime(min), max: ToDateTime(max), ticks: parameter.Step == 1));
                        defaultValues.Add(name.Value, new DateTimeData(ToDateTime((long)parameter.Default)));
                        break;
                    case ParameterDataType.ArrayInt:
                        // Each number of the array becomes the value name of its tag.
                        dataNames.Add(name.Value, new StringArrayData(((int[])parameter.Value).Select(value => GetValueName(id, value)).ToArray()));
                        defaultValues.Add(name.Value, new StringArrayData(((int[])parameter.Default).Select(value => GetValueName(id, value)).ToArray()));
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the values in the device code, which checks them and applies the dependencies.
        /// </summary>
        /// <returns>null on success, else the name of the refused parameter.</returns>
        public DataName? SetParameters(Dictionary<DataName, Data> newParameters)
        {
            Dictionary<int, object> newValues = new Dictionary<int, object>();
            foreach (KeyValuePair<DataName, Data> entry in newParameters)
            {
                // Names without an id, or unknown to the plug-in, are skipped silently instead of
                // refused.
                int? id = GetParameterId(entry.Key);
                if (id != null && _plugIn.GetParameter(id.Value) != null)
                {
                    // A value that cannot be converted throws out of ToPlugInValue. Unlike
                    // Convert, this method does not catch it.
                    newValues[id.Value] = ToPlugInValue(id.Value, _plugIn.GetParameter(id.Value), entry.Value.Value);
                }
            }

            // The plug-in returns 0 on success, else the id it refused, and it writes values only
            // on success.
            int result = _plugIn.SetParameters(newValues);
            // A refused id with no DataName is reported as NullPara, so a failure never returns
            // null.
            return result == 0 ? (DataName?)null : GetDataName(result) ?? DataName.NullPara;
        }

        /// <summary>
        /// Prepares data read from the device for the model: drops what the device code does not
        /// manage and gives enumerations their value names.
        /// </summary>
        public bool ConvertDeviceDataForModel(Dictionary<DataName, Data> incoming)
        {
            // Enumerations become StringData value names, and time stamps become DateTimeData.
            return Convert(incoming, true);
        }

        /// <summary>
        /// Prepares model data for the device: enumerations as numbers.
        /// </summary>
        public bool ConvertModelDataForDevice(Dictionary<DataName, Data> outgoing)
        {
            // Enumerations become IntData numbers without a unit.
            return Convert(outgoing, false);
        }

        public List<DataName> GetTherapyModeDataNames(DataName therapyModeParameter)
        {
            int? id = GetParameterId(therapyModeParameter);
            // The plug-in gives an empty list for any id that is not a therapy mode parameter.
            return id == null ? new List<DataName>() : ToDataNames(_plugIn.GetTherapyModeParameters(id.Value));
        }

        public DataName? GetAutoFlagParameter(DataName parameter)
        {
            int? id = GetParameterId(parameter);
            Parameter values = id == null ? null : _plugIn.GetParameter(id.Value);
            // A link of 0 means the parameter has no auto switch.
            return values == null || values.ParamIdAuto == 0 ? null : GetDataName(values.ParamIdAuto);
        }

        public DataName? GetOnFlagParameter(DataName parameter)
        {
            int? id = GetParameterId(parameter);
            Parameter values = id == null ? null : _plugIn.GetParameter(id.Value);
            // A link of 0 means the parameter has no on switch.
            return values == null || values.ParamIdOn == 0 ? null : GetDataName(values.ParamIdOn);
        }

        public List<DataName> GetCorrespondingParameters(DataName boolParameter)
        {
            int? id = GetParameterId(boolParameter);
            // An unknown name gives null here, not an empty list.
            return id == null ? null : ToDataNames(_plugIn.GetCorrespondingParameters(id.Value));
        }

        /// <summary>
        /// The access rights of the user group as flags, or null if the device code does not know
        /// the parameter.
        /// </summary>
        public EnumParaAccessRights? GetAccessRights(ParameterUserGroup userGroup, DataName parameter)
        {
            int? id = GetParameterId(parameter);
            // A name the plug-in does not know gives null rather than Invisible.
            if (id == null || _plugIn.GetParameter(id.Value) == null)
            {
                return null;
            }

            // The user group is mapped by its numeric value.
            switch (_plugIn.GetAccessRights((UserGroup)(int)userGroup, id.Value))
            {
                case AccessRights.Read:
                    return EnumParaAccessRights.Read;
                case AccessRights.Reset:
                    return EnumParaAccessRights.Reset;
                case AccessRights.Write:
                    return EnumParaAccessRights.Write;
                case AccessRights.ReadReset:
                    return EnumParaAccessRights.Read | EnumParaAccessRights.Reset;
                case AccessRights.ReadWrite:
                    return EnumParaAccessRights.Read | EnumParaAccessRights.Write;
                case AccessRights.ReadResetWrite:
                    return EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write;
                case AccessRights.ResetWrite:
                    return EnumParaAccessRights.Reset | EnumParaAccessRights.Write;
                default:
                    // Invisible and any other value not listed above become Invisible. The plug-in
                    // has already resolved Dynamic to a concrete right or to Invisible.
                    return EnumParaAccessRights.Invisible;
            }
        }

        /// <summary>
        /// Converts the values to plug-in form, lets the plug-in filter, convert and sort them,
        /// then writes the results back into data: kept entries are rewritten, dropped entries are
        /// removed.
        /// </summary>
        private bool Convert(Dictionary<DataName, Data> data, bool forModel)
        {
            // Any exception gives false. Entries written back before the exception stay changed.
            try
            {
                Dictionary<int, object> values = new Dictionary<int, object>();
                Dictionary<int, DataName> names = new Dictionary<int, DataName>();
                foreach (KeyValuePair<DataName, Data> entry in data)
                {
                    // Names without an id are left in data untouched.
                    int? id = GetParameterId(entry.Key);
                    if (id != null)
                    {
                        // Remembers which DataName each id came from, for the write-back.
                        names[id.Value] = entry.Key;
                        Parameter parameter = _plugIn.GetParameter(id.Value);
                        // Values of unknown ids stay raw, because the filter below removes them
                        // anyway.
                        values[id.Value] = parameter == null ? entry.Value.Value : ToPlugInValue(id.Value, parameter, entry.Value.Value);
                    }
                }

                // Filtering comes first, so ModifyModelData and SortModelData only see parameters
                // the plug-in manages and does not ignore.
                _plugIn.FilterModelData(values);
                _plugIn.ModifyModelData(values);
                _plugIn.SortModelData(values);

                // Iterates the remembered names, so every entry with an id is either removed or
                // checked.
                foreach (KeyValuePair<int, DataName> entry in names)
                {
                    if (!values.ContainsKey(entry.Key))
                    {
                        data.Remove(entry.Value);
                        continue;
                    }

                    // Not null, because the filter only keeps ids the plug-in knows.
                    Parameter parameter = _plugIn.GetParameter(entry.Key);
                    object value = values[entry.Key];
                    if (parameter.Type == ParameterDataType.Enum)
                    {
                        // Toward the model an enumeration becomes its value name, and toward the
                        // device it becomes the number.
                        data[entry.Value] = forModel ? (Data)new StringData(GetValueName(entry.Key, (int)value)) : new IntData((int)value, null);
                    }
                    else if (parameter.Type == ParameterDataType.TimeStamp)
                    {
                        // Time stamps come back as DateTimeData from their seconds, in both
                        // directions. Other types keep their original Data.
                        data[entry.Value] = new DateTimeData(ToDateTime((long)value));
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static object ToPlugInValue(int id, Parameter parameter, object value)
        {
            switch (parameter.Type)
            {
                case ParameterDataType.Enum:
                    // A value name becomes its number for the tag. Any other value goes through
                    // Convert.ToInt32, which throws if it cannot convert.
                    return value is string text ? GetValueNumber(id, text) : System.Convert.ToInt32(value);
                case ParameterDataType.TimeStamp:
                    // The DateTime is taken to UTC and measured from the epoch. The cast to long
                    // drops fractions of a second.
                    return value is DateTime time ? (long)(time.ToUniversalTime() - UnixEpoch).TotalSeconds : System.Convert.ToInt64(value);
                case ParameterDataType.ArrayInt:
                    // Only a string array is turned into numbers, and any other value passes
                    // unchanged.
                    return value is string[] texts ? texts.Select(text => GetValueNumber(id, text)).ToArray() : value;
                case ParameterDataType.Int:
                    return System.Convert.ToInt32(value);
                default:
                    // Bool and string values pass unchanged.
                    return value;
            }
        }

        /// <summary>
        /// The name of a value as the TLV mapping gives it for the tag of the parameter (the member of
        /// the tag's Values enum, e.g. TherapyMode_PSV); a number that names no member stays a number.
        /// </summary>
        private static string GetValueName(int id, int value)
        {
            // Serializes the number as an int and reads it back with the tag of the id's lower 16
            // bits. If the mapping returns StringData, its text is the name.
            Data data = TlvDataDeserializer.GetDataObject((ushort)(id & 0xFFFF), TlvDataSerializer.SerializeIntValue(value));
            return data is StringData name ? name.Value : value.ToString();
        }

        /// <summary>
        /// The number of a value name (or of a number in text form) of the tag of the parameter.
        /// </summary>
        private static int GetValueNumber(int id, string name)
        {
            // Serializes the name as StringData under the tag and reads the result back as an int.
            return TlvDataSerializer.SerializeData((ushort)(id & 0xFFFF), new StringData(name)).DeserializeIntValue();
        }

        private static DateTime ToDateTime(long seconds)
        {
            // The result is a UTC DateTime, because the epoch carries DateTimeKind.Utc.
            return UnixEpoch.AddSeconds(seconds);
        }

        private List<DataName> ToDataNames(IEnumerable<int> ids)
        {
            // Ids without a DataName are left out, so the list may be shorter than the input.
            return ids.Select(GetDataName).Where(name => name != null).Select(name => name.Value).ToList();
        }

        /// <summary>
        /// The device's languages (the Language group, which no group command reads) go by the name
        /// the program reads them under, with their own command.
        /// </summary>
        private static DataName? GetDataName(int id)
        {
            TlvParameterGroup group;
            // Ids whose upper 16 bits are not in the table give null.
            DataName? name = GroupOfIdPrefix.TryGetValue(id >> 16, out group) ? TlvDataNameMapping.GetDataNameFromTlvTag((ushort)(id & 0xFFFF), group) : null;
            return name == DataName.AvailableLanguages ? DataName.TLV_AllowedLanguages : name;
        }

        private static int? GetParameterId(DataName name)
        {
            // Reverses the swap made in GetDataName, so both names map to the same id.
            name = name == DataName.TLV_AllowedLanguages ? DataName.AvailableLanguages : name;
            TlvParameterGroup? group = TlvDataNameMapping.GetTlvParameterGroupFromDataName(name);
            ushort? tag = TlvDataNameMapping.GetTlvTagFromDataName(name);
            // The group must also be one of the table's groups, or the name has no id.
            if (group == null || tag == null || !GroupOfIdPrefix.ContainsValue(group.Value))
            {
                return null;
            }

            // The group's prefix becomes the upper 16 bits, with the tag in the lower 16.
            return (GroupOfIdPrefix.First(entry => entry.Value == group.Value).Key << 16) | tag.Value;
        }

        private static Unit? GetUnit(ParameterUnit unit)
        {
            switch (unit)
            {
                case ParameterUnit.Pa: return Unit.PressureUnit_Pa;
                case ParameterUnit.hPa: return Unit.PressureUnit_hPa;
                case ParameterUnit.mbar: return Unit.PressureUnit_mBar;
                case ParameterUnit.cmH2O: return Unit.PressureUnit_cmH2O;
                case ParameterUnit.ml: return Unit.MilliLiter;
                case ParameterUnit.l: return Unit.Liter;
                case ParameterUnit.ml_min: return Unit.MilliLiterPerMinute;
                case ParameterUnit.l_min: return Unit.LiterPerMinute;
                case ParameterUnit.bpm: return Unit.BeatsPerMinute;
                case ParameterUnit.ms: return Unit.MilliSecond;
                case ParameterUnit.s: return Unit.Second;
                case ParameterUnit.h: return Unit.Hour;
                case ParameterUnit.percent: return Unit.Percent;
                // Units without a counterpart, and ParameterUnit values not listed, give null.
                default: return null;
            }
        }
    }
}
