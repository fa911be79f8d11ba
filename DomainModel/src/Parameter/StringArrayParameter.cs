/*
 * Holds a string array as a domain value, with an optional pending device value. User values are
 * not supported: SetUserValue throws, and the user queries always report no change. A device value
 * is kept only while it differs from the domain value, and null in _deviceValue means nothing is
 * pending. TakeDeviceChangeToDomain commits the pending array and UndoDeviceChange drops it.
 * Equality checks throughout go through IdenticalStringArrays, which compares element by element.
 */
using System;
using DomainModel.Properties;
using ExchangeData.Objects;

namespace DomainModel.Parameter
{
    internal class StringArrayParameter : BaseParameter
    {
        protected string[] _value;
        protected string[] _deviceValue;
        protected string[] _default;

        internal StringArrayParameter(string[] value, string[] defaultValue = null)
        {
            // A null value becomes a one-element array holding the empty string, so _value is not
            // null afterwards. When no default is given, _default refers to the same array as
            // _value.
            _value = value ?? new string[] { "" };
            _default = defaultValue ?? _value;
            _deviceValue = null;
        }

        internal override SetDomainResult SetDomainValue(object newValue)
        {
            if (newValue != null && newValue is string[])
            {
                var newStrings = (string[])newValue;
                // Arrays of different lengths count as changed without a loop. Arrays of equal
                // length are compared element by element with ordinal string equality.
                if (newStrings.Length == _value.Length)
                {
                    var nothingChanged = true;
                    for (var i = 0; i < _value.Length; i++)
                    {
                        if (_value[i] != newStrings[i])
                        {
                            nothingChanged = false;
                            break;
                        }
                    }
                    if (nothingChanged)
                        return SetDomainResult.NoChange;
                }
                // The passed array itself is stored, not a copy.
                _value = newStrings;
                // If the new domain value now matches the pending device value, that device value
                // has nothing left to apply and is dropped. Example: with device value {a, b}
                // pending, SetDomainValue({a, b}) clears it and returns ValueChangedDeviceUndone.
                if (_deviceValue != null && _deviceValue.Length == _value.Length)
                {
                    var deviceIsUpdated = true;
                    for (var i = 0; i < _value.Length; i++)
                    {
                        if (_value[i] != _deviceValue[i])
                        {
                            deviceIsUpdated = false;
                            break;
                        }
                    }
                    if (deviceIsUpdated)
                    {
                        _deviceValue = null;
                        return SetDomainResult.ValueChangedDeviceUndone;
                    }
                }

                return SetDomainResult.ValueChanged;
            }
            // Both null and wrong-type input throw here, unlike SetDeviceValue, where null clears
            // the pending value.
            if (newValue == null)
                throw new ArgumentNullException();
            throw new InvalidCastException("Erwarteter Typ: " + typeof(string[]) + "\tÜbergebener Typ: " + newValue.GetType());
        }

        internal override SetDomainResult SetDomainValuesFromOtherDomainValues(BaseParameter copyObject)
        {
            if (copyObject != null && copyObject is StringArrayParameter)
                return SetDomainValue((copyObject as StringArrayParameter)._value);
            if (copyObject == null)
                throw new ArgumentNullException();
            throw new InvalidCastException(Resources.ParameterCastFailed + typeof(StringArrayParameter) + ", " + copyObject.GetType());
        }

        internal override SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false)
        {
            throw new InvalidOperationException(Resources.ParameterInvalidOperation);
        }

        internal override SetValuesResult SetDeviceValue(object newValue)
        {
            if (newValue != null && newValue is string[])
            {
                var compareStrings = (string[])newValue;
                // An empty array is treated like null: it clears any pending device value instead
                // of being stored.
                if (compareStrings.Length == 0)
                {
                    if (_deviceValue != null)
                    {
                        _deviceValue = null;
                        return SetValuesResult.ValuesChangeUndone;
                    }
                    return SetValuesResult.NoChange;
                }

                // A device value equal to the domain value is not kept as a pending change; any
                // existing pending value is withdrawn instead.
                if (IdenticalStringArrays(_value, compareStrings))
                {
                    if (_deviceValue != null)
                    {
                        _deviceValue = null;
                        return SetValuesResult.ValuesChangeUndone;
                    }
                    return SetValuesResult.NoChange;
                }

                // Sending the same pending array again reports NoChange, so callers see
                // ValuesChanged only when the pending value really changes.
                if (_deviceValue != null)
                {
                    if (IdenticalStringArrays(_deviceValue, compareStrings))
                        return SetValuesResult.NoChange;
                }
                _deviceValue = compareStrings;
                return SetValuesResult.ValuesChanged;
            }
            if (newValue == null)
            {
                if (_deviceValue != null)
                {
                    _deviceValue = null;
                    return SetValuesResult.ValuesChangeUndone;
                }
                return SetValuesResult.NoChange;
            }
            throw new InvalidCastException("Erwarteter Typ: " + typeof(string[]) + "\tÜbergebener Typ: " + newValue.GetType());
        }

        internal override bool Equals(BaseParameter compare)
        {
            // All three arrays must match; two null device values count as equal.
            return compare != null && compare is StringArrayParameter 
                && IdenticalStringArrays(_value, (compare as StringArrayParameter)._value)
                && IdenticalStringArrays(_deviceValue, (compare as StringArrayParameter)._deviceValue)
                && IdenticalStringArrays(_default, (compare as StringArrayParameter)._default);
        }

        internal override bool EqualsCurrentValue(object compare)
        {
            return compare != null && compare is string[] && IdenticalStringArrays(_value, compare as string[]);
        }

        internal override TakeUserChangeToDomainResult TakeUserChangeToDomain()
        {
            return TakeUserChangeToDomainResult.NoChange;
        }

        /// <summary>
        /// Moves the pending array into the domain value and clears the pending slot, so
        /// HasDeviceValueChange returns false afterwards.
        /// </summary>
        internal override TakeDeviceChangeToDomainResult TakeDeviceChangeToDomain()
        {
            var returnValue = TakeDeviceChangeToDomainResult.NoChange;
            if (_deviceValue != null)
            {
                returnValue = TakeDeviceChangeToDomainResult.DeviceValueToDomain;
                _value = _deviceValue;
                _deviceValue = null;
            }
            return returnValue;
        }

        internal override BaseParameter GetShadowCopy()
        {
            // The copy shares the same array instances as this object. The setters shown replace
            // whole arrays rather than writing into them.
            var temp = new StringArrayParameter(_value, _default) {_deviceValue= _deviceValue};
            return temp;
        }

        internal override Data GetParameterAsExchangeData()
        {
            // The user slot is passed as null because this parameter has no user value.
            return new StringArrayDataParameter(_value, null, _deviceValue);
        }

        internal override bool HasUserChange()
        {
            return false;
        }

        internal override bool HasUserValueChange()
        {
            return false;
        }

        internal override bool HasDeviceValueChange()
        {
            return _deviceValue != null;
        }

        internal override void UndoUserChange()
        {
        }

        internal override void UndoDeviceChange()
        {
            _deviceValue = null;
        }

        internal override void ResetDomainValueToDefault()
        {
            // After this, _value and _default refer to the same array.
            _value = _default;
        }

        internal override bool HasDomainDiffersDefault()
        {
            return !IdenticalStringArrays(_value, _default);
        }

        internal override Data GetCurrentValueAsExchangeData()
        {
            return new StringArrayData(_value);
        }

        internal override Data GetDefaultValueAsExchangeData()
        {
            return new StringArrayData(_default);
        }

        /// <summary>
        /// Two nulls match and a single null does not. Otherwise the lengths must agree and every
        /// element must be equal by ordinal string comparison. Example: {a} against {a, b} returns
        /// false without looping.
        /// </summary>
        private bool IdenticalStringArrays(string[] a, string[] b)
        {
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            var identical = false;
            if (a.Length == b.Length)
            {
                identical = true;
                for (var i = 0; i < a.Length; i++)
                {
                    if (a[i] != b[i])
                    {
                        identical = false;
                        break;
                    }
                }
            }
            return identical;
        }
    }
}
