using System;
using System.Collections.Generic;
using System.Linq;
using DravaRen.Types;

namespace DravaRen.CARATpro1001
{
    /// <summary>
    /// Device rules of the CARATpro with parameter version 1001, built on the tables of this
    /// folder: managed and unmanaged parameters, units, display info, access rights and the
    /// parameters to ignore.
    /// </summary>
    public class DravaRenCaratPro1001 : InterfaceDravaRen
    {
        private readonly Dictionary<PID, Parameter> _parameters = new Dictionary<PID, Parameter>();
        private readonly List<KeyValuePair<PID[], int>> _orderedPairs;
        private readonly List<PID> _ignored;
        private readonly DbAccessRights _accessRights;
        private bool _checksDisabled;

        public DravaRenCaratPro1001()
        {
            DbManaged managed = new DbManaged();
            DbUnits units = new DbUnits();
            DbDisplayInfo displayInfo = new DbDisplayInfo();
            _ignored = new DbIgnored().GetIgnoredParameterIds();
            _orderedPairs = managed.GetOrderedPairs();

            foreach (KeyValuePair<PID, Parameter> entry in managed.GetManagedParameters())
            {
                _parameters.Add(entry.Key, entry.Value);
            }

            foreach (UnmanagedParameter unmanaged in new DbUnmanaged().GetUnmanagedParameters())
            {
                _parameters[(PID)unmanaged.GetParameterId()] = unmanaged.GetValues();
            }

            foreach (PID ignored in _ignored)
            {
                _parameters.Remove(ignored);
            }

            foreach (KeyValuePair<PID, Parameter> entry in _parameters)
            {
                ParameterUnit unit = units.GetParameterUnit(entry.Key);
                entry.Value.Unit = unit;
                entry.Value.DisplaySpecifics = displayInfo.GetDisplayInfo(entry.Key) ?? new DisplayInfo(unit, entry.Value.Step, 1, 0);
            }

            _accessRights = new DbAccessRights(GetAllParameterIds());
        }

        public void Dispose()
        {
            _parameters.Clear();
        }

        /// <summary>
        /// Checks the new values against the limits and allowed values, then applies the
        /// dependencies between parameters: a pair whose distance is broken by one changed value
        /// moves the other value along. Returns 0 on success, else the id of the refused parameter.
        /// </summary>
        public int SetParameters(Dictionary<int, object> newValues)
        {
            Dictionary<PID, object> values = _parameters.ToDictionary(entry => entry.Key, entry => entry.Value.Value);
            List<PID> changed = new List<PID>();

            foreach (KeyValuePair<int, object> entry in newValues)
            {
                PID id = (PID)entry.Key;
                if (!_parameters.ContainsKey(id) || !IsAllowed(_parameters[id], entry.Value))
                {
                    return entry.Key;
                }

                if (!Equals(values[id], entry.Value))
                {
                    changed.Add(id);
                }
                values[id] = entry.Value;
            }

            if (!_checksDisabled)
            {
                foreach (KeyValuePair<PID[], int> pair in _orderedPairs)
                {
                    PID lower = pair.Key[0];
                    PID upper = pair.Key[1];
                    if ((int)values[lower] + pair.Value <= (int)values[upper])
                    {
                        continue;
                    }

                    if (changed.Contains(lower) && !changed.Contains(upper))
                    {
                        values[upper] = (int)values[lower] + pair.Value;
                        if ((int)values[upper] > _parameters[upper].AbsMax)
                        {
                            return (int)lower;
                        }
                    }
                    else if (changed.Contains(upper) && !changed.Contains(lower))
                    {
                        values[lower] = (int)values[upper] - pair.Value;
                        if ((int)values[lower] < _parameters[lower].AbsMin)
                        {
                            return (int)upper;
                        }
                    }
                    else
                    {
                        return (int)upper;
                    }
                }
            }

            foreach (KeyValuePair<PID, object> entry in values)
            {
                _parameters[entry.Key].Value = entry.Value;
            }

            return 0;
        }

        public Parameter GetParameter(int parameterID)
        {
            Parameter parameter;
            return _parameters.TryGetValue((PID)parameterID, out parameter) ? parameter : null;
        }

        public List<int> GetAllParameterIds()
        {
            return _parameters.Keys.Select(id => (int)id).ToList();
        }

        /// <summary>
        /// For the therapy mode parameter of a set: all parameters of that set.
        /// </summary>
        public List<int> GetTherapyModeParameters(int parameterId)
        {
            if (((PID)(parameterId & 0xFFFF | 0x10000)) != PID.Therapy1_TherapyMode)
            {
                return new List<int>();
            }

            return GetAllParameterIds().Where(id => id >> 16 == parameterId >> 16 && id != parameterId).ToList();
        }

        /// <summary>
        /// Dynamic rights are resolved here: the parameter is shown with its group's rights
        /// while its controlling parameter is on (off for inverted ones), else it is invisible.
        /// </summary>
        public AccessRights GetAccessRights(UserGroup userGroup, int parameterId)
        {
            PID id = (PID)parameterId;
            AccessRights rights = _accessRights.GetAccessRights(userGroup, id);
            if (rights != AccessRights.Dynamic)
            {
                return rights;
            }

            Parameter control = GetParameter((int)_accessRights.GetDependentParameterId(id));
            bool shown = control != null && (bool)control.Value != _accessRights.IsDependencyInverted(id);
            return shown ? _accessRights.GetAccessRightsPrivate(userGroup, id) : AccessRights.Invisible;
        }

        public string GetParameterIdName(int parameterId)
        {
            return ((PID)parameterId).ToString();
        }

        /// <summary>
        /// Removes the parameters this device code does not manage or ignores.
        /// </summary>
        public void FilterModelData(Dictionary<int, object> modelData)
        {
            foreach (int id in modelData.Keys.ToList())
            {
                if (!_parameters.ContainsKey((PID)id) || _ignored.Contains((PID)id))
                {
                    modelData.Remove(id);
                }
            }
        }

        /// <summary>
        /// Brings each value to the type of its parameter (numbers as int, time stamps as long).
        /// </summary>
        public void ModifyModelData(Dictionary<int, object> modelData)
        {
            foreach (int id in modelData.Keys.ToList())
            {
                Parameter parameter = GetParameter(id);
                if (parameter == null || modelData[id] == null)
                {
                    continue;
                }

                switch (parameter.Type)
                {
                    case ParameterDataType.Int:
                    case ParameterDataType.Enum:
                        modelData[id] = Convert.ToInt32(modelData[id]);
                        break;
                    case ParameterDataType.Bool:
                        modelData[id] = Convert.ToBoolean(modelData[id]);
                        break;
                    case ParameterDataType.TimeStamp:
                        modelData[id] = Convert.ToInt64(modelData[id]);
                        break;
                }
            }
        }

        /// <summary>
        /// Orders the entries like GetAllParameterIds.
        /// </summary>
        public void SortModelData(Dictionary<int, object> modelData)
        {
            List<KeyValuePair<int, object>> sorted = modelData.OrderBy(entry => GetAllParameterIds().IndexOf(entry.Key)).ToList();
            modelData.Clear();
            foreach (KeyValuePair<int, object> entry in sorted)
            {
                modelData.Add(entry.Key, entry.Value);
            }
        }

        /// <summary>
        /// The parameters switched on by the bool parameter: those naming it as their on switch
        /// and those whose visibility depends on it.
        /// </summary>
        public List<int> GetCorrespondingParameters(int boolParameterId)
        {
            return _parameters.Where(entry => entry.Value.ParamIdOn == boolParameterId
                                              || (int)_accessRights.GetDependentParameterId(entry.Key) == boolParameterId)
                              .Select(entry => (int)entry.Key).ToList();
        }

        public void DisableChecks()
        {
            _checksDisabled = true;
        }

        private static bool IsAllowed(Parameter parameter, object value)
        {
            // unmanaged parameters are kept without range check
            if (parameter is UnmanagedParameter)
            {
                return true;
            }

            switch (parameter.Type)
            {
                case ParameterDataType.Int:
                    return value is int number && number >= parameter.AbsMin && number <= parameter.AbsMax
                           && (parameter.Step <= 1 || (number - parameter.AbsMin) % parameter.Step == 0);
                case ParameterDataType.Enum:
                    return value is int enumValue && parameter.AllowedValues.Contains(enumValue);
                case ParameterDataType.Bool:
                    return value is bool;
                case ParameterDataType.String:
                    return value is string;
                case ParameterDataType.TimeStamp:
                    return value is long;
                default:
                    return value is int[];
            }
        }
    }
}
