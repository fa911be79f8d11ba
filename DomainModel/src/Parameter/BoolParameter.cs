/*
 * A boolean parameter holds a committed Value and a Default, plus an optional pending UserValue
 * and DeviceValue, with no range constraints. A user or device value is kept only while it differs
 * from Value and is cleared once it matches. Setting or copying the domain value clears any
 * pending value that now matches it, and each Take method commits one pending value into Value and
 * drops the other if it ends up equal.
 */
using DomainModel.Properties;
using ExchangeData.Objects;
using System;

namespace DomainModel.Parameter
{
    internal class BoolParameter : BaseParameter
    {
        /// <summary>
        /// A pending user value wins over the committed Value; a pending device value is ignored.
        /// </summary>
        public bool CurrentValue
        {
            get
            {
                if (UserValue.HasValue)
                {
                    return UserValue.Value;
                }
                return Value;
            }
        }

        protected bool Value;

        protected bool Default;

        protected Nullable<bool> UserValue = null;

        protected Nullable<bool> DeviceValue = null;


        /// <summary>
        /// Default follows value unless one is given: new BoolParameter(true) has Default true,
        /// while new BoolParameter(true, false) has Default false.
        /// </summary>
        internal BoolParameter(bool value, Nullable<bool> defaultValue = null)
        {
            Value = value;
            Default = value;
            if (defaultValue.HasValue)
            {
                Default = defaultValue.Value;
            }
        }


        /// <summary>
        /// Example: Value false, UserValue true, DeviceValue true; setting true clears both and
        /// returns ValueChangedOtherUndone. Setting the current Value returns NoChange and leaves
        /// pending values alone; null throws ArgumentNullException.
        /// </summary>
        internal override SetDomainResult SetDomainValue(object newValue)
        {
            if (newValue != null && newValue is bool)
            {
                var test = (bool)newValue;

                bool userValueUndone = false;
                bool deviceValueUndone = false;

                if (Value == test)
                {
                    return SetDomainResult.NoChange;
                }
                else
                {
                    Value = test;
                    if (UserValue.HasValue && UserValue.Value == Value)
                    {
                        UserValue = null;
                        userValueUndone = true;
                    }
                    if (DeviceValue.HasValue && DeviceValue.Value == Value)
                    {
                        DeviceValue = null;
                        deviceValueUndone = true;
                    }
                    if (deviceValueUndone && userValueUndone)
                    {
                        return SetDomainResult.ValueChangedOtherUndone;
                    }
                    if (deviceValueUndone)
                    {
                        return SetDomainResult.ValueChangedDeviceUndone;
                    }
                    if (userValueUndone)
                    {
                        return SetDomainResult.ValueChangedUserUndone;
                    }
                    return SetDomainResult.ValueChanged;
                }
            }
            else if (newValue == null)
            {
                throw new ArgumentNullException();
            }
            throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof(bool) + ", " + newValue.GetType());
        }


        /// <summary>
        /// Only the source's Value is taken, through SetDomainValue, so its Default and pending
        /// values are not copied and the result is the same as for SetDomainValue.
        /// </summary>
        internal override SetDomainResult SetDomainValuesFromOtherDomainValues(BaseParameter copyObject)
        {
            if (copyObject != null && copyObject is BoolParameter)
            {
                return SetDomainValue((copyObject as BoolParameter).Value);
            }
            else if (copyObject == null)
            {
                throw new ArgumentNullException();
            }
            throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof(BoolParameter) + ", " + copyObject.GetType());
        }


        /// <summary>
        /// ignoreConstraints has no effect, since booleans have no constraints. Example with Value
        /// false: true stores UserValue and returns ValuesChanged, while false or null clears it
        /// and returns ValuesChangeUndone.
        /// </summary>
        internal override SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false)
        {
            if (newValue != null && newValue is bool)
            {
                var test = (bool)newValue;

                //only compare domain device
                if (Value != test)
                {
                    if (UserValue != test)
                    {
                        UserValue = test;
                        return SetValuesResult.ValuesChanged;
                    }
                    return SetValuesResult.NoChange;
                }
                else
                {
                    if (UserValue.HasValue)
                    {
                        UserValue = null;
                        return SetValuesResult.ValuesChangeUndone;
                    }
                    return SetValuesResult.NoChange;
                }
            }
            else if (newValue == null)
            {
                if (UserValue.HasValue)
                {
                    UserValue = null;
                    return SetValuesResult.ValuesChangeUndone;
                }
                else
                {
                    return SetValuesResult.NoChange;
                }

            }
            throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof(bool) + ", " + newValue.GetType());
        }


        /// <summary>
        /// Same rules as SetUserValue, applied to the device layer.
        /// </summary>
        internal override SetValuesResult SetDeviceValue(object newValue)
        {
            if (newValue != null && newValue is bool)
            {
                var test = (bool)newValue;

                //only compare domain device
                if (Value != test)
                {
                    if (DeviceValue != test)
                    {
                        DeviceValue = test;
                        return SetValuesResult.ValuesChanged;
                    }
                    return SetValuesResult.NoChange;
                }
                else
                {
                    if (DeviceValue.HasValue)
                    {
                        DeviceValue = null;
                        return SetValuesResult.ValuesChangeUndone;
                    }
                    return SetValuesResult.NoChange;
                }
            }
            else if (newValue == null)
            {
                if (DeviceValue.HasValue)
                {
                    DeviceValue = null;
                    return SetValuesResult.ValuesChangeUndone;
                }
                else
                {
                    return SetValuesResult.NoChange;
                }
            }
            throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof(bool) + ", " + newValue.GetType());
        }


        /// <summary>
        /// All four fields must match; null or any other parameter type yields false.
        /// </summary>
        internal override bool Equals(BaseParameter compare)
        {
            if (compare != null && compare is BoolParameter)
            {
                if (DeviceValue == (compare as BoolParameter).DeviceValue
                    && Default == (compare as BoolParameter).Default
                    && UserValue == (compare as BoolParameter).UserValue
                    && Value == (compare as BoolParameter).Value)
                {
                    return true;
                }
                return false;
            }
            return false;
        }


        /// <summary>
        /// Anything other than a boxed bool yields false; otherwise the pending user value wins
        /// over Value.
        /// </summary>
        internal override bool EqualsCurrentValue(object compare)
        {
            if (compare != null && compare is bool)
            {
                if (UserValue.HasValue)
                {
                    return ((bool)compare == UserValue);
                }
                else
                {
                    return ((bool)compare == Value);
                }
            }
            return false;
        }


        /// <summary>
        /// Example: Value false, UserValue true, DeviceValue true becomes Value true with both
        /// pending values cleared, and returns UserValueToDomainDeviceUndone.
        /// </summary>
        internal override TakeUserChangeToDomainResult TakeUserChangeToDomain()
        {
            TakeUserChangeToDomainResult retValue = TakeUserChangeToDomainResult.NoChange;
            if (UserValue.HasValue)
            {
                Value = UserValue.Value;
                UserValue = null;
                retValue = TakeUserChangeToDomainResult.UserValueToDomain;
                if (DeviceValue == Value)
                {
                    DeviceValue = null;
                    retValue = TakeUserChangeToDomainResult.UserValueToDomainDeviceUndone;
                }
            }
            return retValue;
        }


        /// <summary>
        /// Mirror of TakeUserChangeToDomain: commits DeviceValue and clears UserValue if it now
        /// equals Value.
        /// </summary>
        internal override TakeDeviceChangeToDomainResult TakeDeviceChangeToDomain()
        {
            TakeDeviceChangeToDomainResult retValue = TakeDeviceChangeToDomainResult.NoChange;
            if (DeviceValue.HasValue)
            {
                Value = DeviceValue.Value;
                DeviceValue = null;
                retValue = TakeDeviceChangeToDomainResult.DeviceValueToDomain;
                if (UserValue == Value)
                {
                    UserValue = null;
                    retValue = TakeDeviceChangeToDomainResult.DeviceValueToDomainUserUndone;
                }
            }
            return retValue;
        }


        /// <summary>
        /// Default is passed explicitly so the copy keeps it even when it differs from Value; both
        /// pending values are carried over.
        /// </summary>
        internal override BaseParameter GetShadowCopy()
        {
            BoolParameter returnValue = new BoolParameter(Value, Default);
            returnValue.DeviceValue = DeviceValue;
            returnValue.UserValue = UserValue;
            return returnValue;
        }


        /// <summary>
        /// Exports Value and both pending values; Default is not included.
        /// </summary>
        internal override Data GetParameterAsExchangeData()
        {
            return new BoolDataParameter(Value, UserValue, DeviceValue);
        }


        internal override Data GetCurrentValueAsExchangeData()
        {
            return new BoolData(CurrentValue);
        }


        internal override Data GetDefaultValueAsExchangeData()
        {
            return new BoolData(Default);
        }


        internal override bool HasUserValueChange()
        {
            return UserValue.HasValue;
        }


        internal override bool HasDeviceValueChange()
        {
            return DeviceValue.HasValue;
        }

        internal override bool HasDomainDiffersDefault()
        {
            return Value != Default;
        }

        internal override void UndoUserChange()
        {
            UserValue = null;
        }


        internal override void UndoDeviceChange()
        {
            DeviceValue = null;
        }


        /// <summary>
        /// Pending values are not cleared, even one that now equals the restored default.
        /// </summary>
        internal override void ResetDomainValueToDefault()
        {
            Value = Default;
        }
    }
}
