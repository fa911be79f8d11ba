/*
 * Integer parameters built on this base keep three layers of state. A domain record holds the
 * committed value, the absolute Min/Max, the adjustable CurrentMin/CurrentMax, a default and a
 * unit. A user record holds nullable overrides for the value and both current bounds, and a device
 * record holds a nullable value. The setters check ints against the absolute range, keep a user or
 * device value only while it differs from the domain value, clear it once it matches, and report
 * the outcome as an enum. TakeUserChangeToDomain and TakeDeviceChangeToDomain commit pending
 * layers into the domain record; the protected constructor assigns none of the three records.
 */
using DomainModel.Exceptions;
using DomainModel.Properties;
using ExchangeData.Objects;
using System;

namespace DomainModel.Parameter
{
    internal abstract class BaseNumber : BaseParameter
    {
        internal int AbsolutMax { get { return _domain.Max; } }
        internal int AbsolutMin { get { return _domain.Min; } }
        /// <summary>
        /// Effective value: the pending user value if one is set, otherwise the committed domain
        /// value. A pending device value is not considered here.
        /// </summary>
        internal int CurrentValue
        {
            get
            {
                int returnValue = _domain.Value;
                if (_user.Value.HasValue)
                {
                    returnValue = _user.Value.Value;
                }
                return returnValue;
            }
        }
        /// <summary>
        /// Same precedence as CurrentValue: a user CurrentMin override wins over the domain
        /// CurrentMin, and CurrentMax below works the same way.
        /// </summary>
        internal int CurrentMin
        {
            get
            {
                int returnValue = _domain.CurrentMin;
                if (_user.CurrentMin.HasValue)
                {
                    returnValue = _user.CurrentMin.Value;
                }
                return returnValue;
            }
        }
        internal int CurrentMax
        {
            get
            {
                int returnValue = _domain.CurrentMax;
                if (_user.CurrentMax.HasValue)
                {
                    returnValue = _user.CurrentMax.Value;
                }
                return returnValue;
            }
        }
        internal int DefaultValue { get { return _domain.DefaultValue; } }
        /// <summary>
        /// Set only by derived code; within this class they are read only by Equals.
        /// </summary>
        public int? OffValue { get; protected set; }
        public int? AutoValue { get; protected set; }
        /// <summary>
        /// Committed state and constraints. SetDomainValuesFromOtherDomainValues replaces this
        /// record as a whole.
        /// </summary>
        protected NrDomain _domain;
        /// <summary>
        /// Only its Value field is used here; null means no pending device value.
        /// </summary>
        protected NrDevice _device;
        /// <summary>
        /// Pending user overrides, where each null field means no override for that field.
        /// SetUserValues replaces this record as a whole.
        /// </summary>
        protected NrUser _user;

        protected BaseNumber() { }

        /// <summary>
        /// Nothing happens unless _user.HasValidValues() is true. Then each set override is copied
        /// into the domain record, and the result becomes UserValueToDomain if at least one was
        /// copied.
        /// </summary>
        internal override TakeUserChangeToDomainResult TakeUserChangeToDomain()
        {
            TakeUserChangeToDomainResult retValue = TakeUserChangeToDomainResult.NoChange;
            if (_user.HasValidValues())
            {
                if (_user.Value.HasValue)
                {
                    _domain.Value = _user.Value.Value;
                    retValue = TakeUserChangeToDomainResult.UserValueToDomain;
                }
                if (_user.CurrentMax.HasValue)
                {
                    _domain.CurrentMax = _user.CurrentMax.Value;
                    retValue = TakeUserChangeToDomainResult.UserValueToDomain;
                }
                if (_user.CurrentMin.HasValue)
                {
                    _domain.CurrentMin = _user.CurrentMin.Value;
                    retValue = TakeUserChangeToDomainResult.UserValueToDomain;
                }

                // All three user fields are cleared after the copy, so the user layer is empty
                // once a commit has run.
                _user.Value = _user.CurrentMax = _user.CurrentMin = null;
                // When a pending device value equals the newly committed value, the result reports
                // it; the device value itself is not cleared in this method.
                if (_device.Value.HasValue && _device.Value.Value == _domain.Value)
                {
                    retValue = TakeUserChangeToDomainResult.UserValueToDomainDeviceUndone;
                }
            }
            return retValue;
        }


        /// <summary>
        /// Example: domain 20, device 50, user 50 gives domain 50, with both user and device
        /// cleared, and returns DeviceValueToDomainUserUndone. With user null or 30, the user value
        /// is kept and DeviceValueToDomain is returned.
        /// </summary>
        internal override TakeDeviceChangeToDomainResult TakeDeviceChangeToDomain()
        {
            TakeDeviceChangeToDomainResult retValue = TakeDeviceChangeToDomainResult.NoChange;
            if (_device.Value.HasValue)
            {
                if (_user.Value == _device.Value.Value)
                {
                    _user.Value = null;
                    retValue = TakeDeviceChangeToDomainResult.DeviceValueToDomainUserUndone;
                }
                else
                {
                    retValue = TakeDeviceChangeToDomainResult.DeviceValueToDomain;
                }
                _domain.Value = _device.Value.Value;
                _device.Value = null;
            }
            return retValue;
        }


        /// <summary>
        /// The three records are compared with ==, so the result depends on how their types define
        /// equality.
        /// </summary>
        internal override bool Equals(BaseParameter compare)
        {
            BaseNumber compareAsBaseNumber = compare as BaseNumber;
            if (compareAsBaseNumber != null
                && _domain == compareAsBaseNumber._domain
                && _device == compareAsBaseNumber._device
                && _user == compareAsBaseNumber._user
                && OffValue == compareAsBaseNumber.OffValue
                && AutoValue == compareAsBaseNumber.AutoValue)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Anything that is not a boxed int, including other numeric types, yields false. Otherwise
        /// the user value wins over the domain value, as in CurrentValue.
        /// </summary>
        internal override bool EqualsCurrentValue(object compare)
        {
            if (compare != null && compare is int)
            {
                if (_user.Value.HasValue)
                {
                    return ((int)compare == _user.Value.Value);
                }
                else
                {
                    return ((int)compare == _domain.Value);
                }
            }
            return false;
        }


        /// <summary>
        /// Example with Min 0, Max 100 and domain 20: 50 stores device 50 and returns
        /// ValuesChanged, and 50 again returns NoChange. Passing 20 clears the device value and
        /// returns ValuesChangeUndone, and null clears it in the same way. Passing 150 throws
        /// ParameterValueNotAllowedException, and a boxed long or a string throws
        /// InvalidCastException.
        /// </summary>
        internal override SetValuesResult SetDeviceValue(object newValue)
        {
            if (newValue != null && newValue is int)
            {
                int test = (int)newValue;
                //Check first if values are allowed
                if (test < _domain.Min || test > _domain.Max)
                {
                    throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed, test, _domain.Min, _domain.Max);
                }

                //only compare domain device
                if (_domain.Value != test)
                {
                    // _device.Value is nullable, so an empty device value compares as different
                    // from test.
                    if (_device.Value != test)
                    {
                        _device.Value = test;
                        return SetValuesResult.ValuesChanged;
                    }
                    return SetValuesResult.NoChange;
                }
                else
                {
                    if (_device.Value.HasValue)
                    {
                        _device.Value = null;
                        return SetValuesResult.ValuesChangeUndone;
                    }
                    return SetValuesResult.NoChange;
                }
            }
            else if (newValue == null)
            {
                if (_device.Value.HasValue)
                {
                    _device.Value = null;
                    return SetValuesResult.ValuesChangeUndone;
                }
                else
                {
                    return SetValuesResult.NoChange;
                }
            }
            throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof(int) + ", " + newValue.GetType());
        }


        /// <summary>
        /// Works like SetDeviceValue but on the user layer; ignoreConstraints skips only the
        /// absolute range check.
        /// </summary>
        internal override SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false)
        {
            if (newValue != null && newValue is int)
            {
                int test = (int)newValue;

                //Check first if values are allowed
                if (!ignoreConstraints)
                {
                    if (test < _domain.Min || test > _domain.Max)
                    {
                        throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed, test, _domain.Min, _domain.Max);
                    }
                }

                //only compare domain device
                if (_domain.Value != test)
                {
                    if (_user.Value != test)
                    {
                        _user.Value = test;
                        return SetValuesResult.ValuesChanged;
                    }
                    return SetValuesResult.NoChange;
                }
                else
                {
                    // When the user value is cleared but a user CurrentMin or CurrentMax override
                    // remains, the user layer still holds changes, so ValuesChanged is returned
                    // instead of ValuesChangeUndone.
                    if (_user.Value.HasValue)
                    {
                        _user.Value = null;
                        if (!_user.CurrentMax.HasValue && !_user.CurrentMin.HasValue)
                        {
                            return SetValuesResult.ValuesChangeUndone;
                        }
                        else
                        {
                            return SetValuesResult.ValuesChanged;
                        }

                    }
                    return SetValuesResult.NoChange;
                }
            }
            else if (newValue == null)
            {
                // A null request clears the user value under the same rule about remaining bound
                // overrides.
                if (_user.Value.HasValue)
                {
                    _user.Value = null;
                    if (!_user.CurrentMax.HasValue && !_user.CurrentMin.HasValue)
                    {
                        return SetValuesResult.ValuesChangeUndone;
                    }
                    else
                    {
                        return SetValuesResult.ValuesChanged;
                    }
                }
                else
                {
                    return SetValuesResult.NoChange;
                }
            }
            throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof(int) + ", " + newValue.GetType());
        }


        /// <summary>
        /// Commits a new domain value after the absolute range check, then drops any device or user
        /// value that now equals it. The combination of what was dropped selects the result.
        /// </summary>
        internal override SetDomainResult SetDomainValue(object newValue)
        {
            if (newValue != null && newValue is int)
            {
                int test = (int)newValue;
                //Check first if value is allowed
                if (test < _domain.Min || test > _domain.Max)
                {
                    throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed, test, _domain.Min, _domain.Max);
                }

                if (_domain.Value != test)
                {
                    bool userValueUndone = false;
                    bool deviceValueUndone = false;
                    bool valueTakingUpToExternalInputs = false;
                    _domain.Value = test;
                    if (_device.Value == _domain.Value)
                    {
                        _device.Value = null;
                        deviceValueUndone = true;
                    }
                    // After dropping the user value, any remaining bound override means the user
                    // layer still holds changes.
                    if (_user.Value == _domain.Value)
                    {
                        _user.Value = null;
                        if (!_user.CurrentMin.HasValue && !_user.CurrentMax.HasValue)
                        {
                            valueTakingUpToExternalInputs = true;
                        }
                        else
                        {
                            userValueUndone = true;
                        }
                    }
                    // Example: domain 20, device 50, user 50 with no bound overrides; setting 50
                    // clears both and returns ValueChangedOtherUndone. If a user CurrentMax
                    // override had remained, the result would be
                    // ValueChangedUserChangedDeviceUndone.
                    if (valueTakingUpToExternalInputs)
                    {
                        if (deviceValueUndone)
                        {
                            return SetDomainResult.ValueChangedOtherUndone;
                        }
                        return SetDomainResult.ValueChangedUserUndone;
                    }
                    else if (userValueUndone)
                    {
                        if (deviceValueUndone)
                        {
                            return SetDomainResult.ValueChangedUserChangedDeviceUndone;
                        }
                        else
                        {
                            return SetDomainResult.ValueChangedUserChanged;
                        }
                    }
                    else if (deviceValueUndone)
                    {
                        return SetDomainResult.ValueChangedDeviceUndone;
                    }
                    return SetDomainResult.ValueChanged;
                }
                return SetDomainResult.NoChange;
            }
            else if (newValue == null)
            {
                // Unlike the user and device setters, where null clears a pending value, a null
                // domain value is rejected.
                throw new ArgumentNullException();
            }
            throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof(int) + ", " + newValue.GetType());
        }


        /// <summary>
        /// Adopts the other number's domain record; if that record is already this one's by ==,
        /// nothing changes.
        /// </summary>
        internal override SetDomainResult SetDomainValuesFromOtherDomainValues(BaseParameter copyObject)
        {
            if (copyObject != null && copyObject is BaseNumber)
            {
                BaseNumber copyAsBaseNumber = copyObject as BaseNumber;
                if (_domain == copyAsBaseNumber._domain)
                {
                    return SetDomainResult.NoChange;
                }
                // These flags are captured before the swap, so the result can be derived from how
                // they differ afterwards.
                bool userValueChanged = HasUserChange();
                bool deviceValueChanged = HasDeviceValueChange();
                bool userValueUndone = false;
                _domain = copyAsBaseNumber._domain;
                // User and device overrides that equal the adopted domain values are now redundant
                // and are cleared; userValueUndone records that at least one user field was
                // cleared.
                if (_user.CurrentMax == _domain.CurrentMax)
                {
                    _user.CurrentMax = null;
                    userValueUndone = true;
                }
                if (_user.CurrentMin == _domain.CurrentMin)
                {
                    _user.CurrentMin = null;
                    userValueUndone = true;
                }
                if (_user.Value == _domain.Value)
                {
                    _user.Value = null;
                    userValueUndone = true;
                }
                if (_device.Value == _domain.Value)
                {
                    _device.Value = null;
                }

                bool userValueAfterConvert = HasUserChange();
                bool deviceValueAfterConvert = HasDeviceValueChange();
                // Example: before, user value 50 with no bounds and device 30; the adopted domain
                // value is 50. The user value is cleared and the device value is kept, so this
                // test fails and the ValueChangedUserUndone test matches.
                if (!userValueAfterConvert && userValueChanged && !deviceValueAfterConvert && deviceValueChanged)
                {
                    return SetDomainResult.ValueChangedOtherUndone;
                }
                if ((userValueAfterConvert == userValueChanged) && !deviceValueAfterConvert && deviceValueChanged)
                {
                    return SetDomainResult.ValueChangedDeviceUndone;
                }
                if (!userValueAfterConvert && userValueChanged && (deviceValueAfterConvert == deviceValueChanged))
                {
                    return SetDomainResult.ValueChangedUserUndone;
                }
                // Matches when some user fields were cleared but at least one other user override
                // remains.
                if (userValueAfterConvert && userValueUndone && (deviceValueAfterConvert == deviceValueChanged))
                {
                    return SetDomainResult.ValueChangedUserChanged;
                }
                if (userValueAfterConvert && userValueUndone && !deviceValueAfterConvert && deviceValueChanged)
                {
                    return SetDomainResult.ValueChangedUserChangedDeviceUndone;
                }

                return SetDomainResult.ValueChanged;
            }
            else if (copyObject == null)
            {
                throw new ArgumentNullException();
            }
            throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof(BaseNumber) + ", " + copyObject.GetType());
        }

        /// <summary>
        /// Exports all three layers together; the final argument is always false here.
        /// </summary>
        internal override Data GetParameterAsExchangeData()
        {
            return new IntDataParameter(_domain.Value, _domain.Min, _domain.Max, _domain.CurrentMin, _domain.CurrentMax, _domain.Unit, _user.Value, _user.CurrentMin, _user.CurrentMax, _device.Value, false);
        }


        /// <summary>
        /// Uses CurrentValue, so a pending user value is exported in place of the domain value.
        /// </summary>
        internal override Data GetCurrentValueAsExchangeData()
        {
            return new IntData(CurrentValue, _domain.Unit);
        }

        internal override Data GetDefaultValueAsExchangeData()
        {
            return new IntData(DefaultValue, _domain.Unit);
        }


        /// <summary>
        /// Replaces the whole user record. Fields equal to the domain values are first nulled so
        /// they do not count as overrides.
        /// </summary>
        internal override SetValuesResult SetUserValues(NrUser structWithUserValues)
        {
            //Adjust to legal Values
            if (_domain.Value == structWithUserValues.Value) { structWithUserValues.Value = null; }
            if (_domain.CurrentMax == structWithUserValues.CurrentMax) { structWithUserValues.CurrentMax = null; }
            if (_domain.CurrentMin == structWithUserValues.CurrentMin) { structWithUserValues.CurrentMin = null; }

            //Check if absolut Values are plausible
            if (structWithUserValues.Value < _domain.Min || structWithUserValues.Value > _domain.Max)
            {
                throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed, structWithUserValues.Value.Value, _domain.Min, _domain.Max);
            }
            if (structWithUserValues.CurrentMin < _domain.Min || structWithUserValues.CurrentMin > _domain.Max)
            {
                throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed + " Parameter der fehlschlägt: CurrentMin", structWithUserValues.CurrentMin.Value, _domain.Min, _domain.Max);
            }
            if (structWithUserValues.CurrentMax < _domain.Min || structWithUserValues.CurrentMax > _domain.Max)
            {
                throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed + " Parameter der fehlschlägt: CurrentMax", structWithUserValues.CurrentMax.Value, _domain.Min, _domain.Max);
            }

            // Can only fail when both bounds are set.
            if (structWithUserValues.CurrentMin > structWithUserValues.CurrentMax)
            {
                throw new ParameterValueNotAllowedException(Resources.ParameterConstrainsUnplausible, structWithUserValues.CurrentMin.Value, structWithUserValues.CurrentMin.Value, structWithUserValues.CurrentMax.Value);
            }

            // The user value is checked only against user bounds that are set, and a value equal
            // to the absolute Min is exempt. The exception reports the domain current bound
            // wherever a user bound is missing.
            if ((structWithUserValues.Value < structWithUserValues.CurrentMin || structWithUserValues.Value > structWithUserValues.CurrentMax)
                && structWithUserValues.Value != _domain.Min)
            {
                throw new ParameterValueNotAllowedException(Resources.CurrentParameterConstrainsFailed, structWithUserValues.Value.Value, structWithUserValues.CurrentMin ?? _domain.CurrentMin, structWithUserValues.CurrentMax ?? _domain.CurrentMax);
            }

            //compare each value and change if necessary
            if (_user != structWithUserValues)
            {
                // The replacement is stored even when it fails HasValidValues; in that case
                // ValuesChangeUndone is returned.
                _user = structWithUserValues;
                if (_user.HasValidValues())
                {
                    return SetValuesResult.ValuesChanged;
                }
                return SetValuesResult.ValuesChangeUndone;
            }
            return SetValuesResult.NoChange;
        }


        /// <summary>
        /// Only the value override counts here; HasUserChange also counts the bound overrides.
        /// </summary>
        internal override bool HasUserValueChange()
        {
            return _user.Value.HasValue;
        }

        internal override bool HasUserChange()
        {
            return _user.Value.HasValue || _user.CurrentMin.HasValue || _user.CurrentMax.HasValue;
        }

        internal override bool HasDeviceValueChange()
        {
            return _device.Value.HasValue;
        }


        internal override void UndoUserChange()
        {
            _user.CurrentMax = null;
            _user.CurrentMin = null;
            _user.Value = null;
        }


        internal override void UndoDeviceChange()
        {
            _device.Value = null;
        }


        /// <summary>
        /// Restores the default value and widens the current bounds to the full absolute range.
        /// Pending user and device values are left untouched.
        /// </summary>
        internal override void ResetDomainValueToDefault()
        {
            _domain.Value = _domain.DefaultValue;
            _domain.CurrentMin = _domain.Min;
            _domain.CurrentMax = _domain.Max;
        }

        internal override bool HasDomainDiffersDefault()
        {
            return _domain.DefaultValue != _domain.Value;
        }
    }
}
