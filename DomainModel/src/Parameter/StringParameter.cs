/*
 * Keeps a string parameter in three layers: the domain value, a pending user value and a pending
 * device value. Null in a pending slot means no change is pending. The setters store a pending
 * value only while it differs from the domain value, clear it once it matches, and report through
 * the result enums which layers changed. TakeUserChangeToDomain and TakeDeviceChangeToDomain
 * commit a pending value to the domain and drop the other pending value if it holds the same
 * string. CurrentValue and EqualsCurrentValue let a pending user value win over the domain value;
 * the device value takes no part.
 */
using System;
using DomainModel.Properties;
using ExchangeData.Objects;

namespace DomainModel.Parameter
{
    internal class StringParameter : BaseParameter
    {
        #region Members
        protected string Value;
        protected string Default;
        protected string UserValue;
        protected string DeviceValue;

        /// <summary>
        /// Example: Value a with UserValue b gives b; with UserValue null it gives a.
        /// </summary>
        internal string CurrentValue
        {
            get
            {
                var temp = Value;
                if (UserValue != null)
                    temp = UserValue;
                return temp;
            }

        }
        #endregion

        #region Constructors
        internal StringParameter(string value, string defaultValue = null)
        {
            // Null is turned into the empty string, and the default falls back to this value, so
            // both start non-null.
            Value = value ?? string.Empty;
            Default = defaultValue ?? Value;
            UserValue = null;
            DeviceValue = null;
        }
        #endregion

        #region Methods
        internal override SetDomainResult SetDomainValue(object newValue)
        {
            if (newValue != null && newValue is string)
            {
                var stringValue = (string)newValue;
                var userUndone = false;
                var deviceUndone = false;
                if (Value == stringValue)
                    return SetDomainResult.NoChange;
                Value = stringValue;

                // Pending values that now equal the new domain value have nothing left to apply
                // and are cleared. Example: with Value a, UserValue b and DeviceValue b,
                // SetDomainValue(b) clears both and returns ValueChangedOtherUndone.
                if (UserValue != null && UserValue == Value)
                {
                    UserValue = null;
                    userUndone = true;
                }
                if (DeviceValue != null && DeviceValue == Value)
                {
                    DeviceValue = null;
                    deviceUndone = true;
                }
                if (deviceUndone && userUndone)
                    return SetDomainResult.ValueChangedOtherUndone;
                if (deviceUndone)
                    return SetDomainResult.ValueChangedDeviceUndone;
                return userUndone ? SetDomainResult.ValueChangedUserUndone : SetDomainResult.ValueChanged;
            }
            if (newValue == null)
                throw new ArgumentNullException();
            throw new InvalidCastException("Erwarteter Typ: " + typeof(string) + "\tÜbergebener Typ: " + newValue.GetType());
        }

        internal override SetDomainResult SetDomainValuesFromOtherDomainValues(BaseParameter copyObject)
        {
            // Copies only the domain value; the pending user and device values of copyObject are
            // not taken over.
            if (copyObject != null && copyObject is StringParameter)
                return SetDomainValue((copyObject as StringParameter).Value);
            if (copyObject == null)
                throw new ArgumentNullException();
            throw new InvalidCastException(Resources.ParameterCastFailed + typeof(StringParameter) + ", " + copyObject.GetType());
        }
        internal override SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false)
        {
            if (newValue != null && newValue is string)
            {
                var stringValue = (string)newValue;
                var result = SetValuesResult.NoChange;
                // Setting the domain value as the user value withdraws a pending one. A different
                // string replaces the pending one, unless that string is already pending, in which
                // case NoChange is returned. ignoreConstraints has no effect here.
                if (Value == stringValue)
                {
                    if (UserValue != null)
                    {
                        UserValue = null;
                        result = SetValuesResult.ValuesChangeUndone;
                    }
                }
                else if (UserValue != stringValue)
                {
                    UserValue = stringValue;
                    result = SetValuesResult.ValuesChanged;
                }
                return result;
            }
            // Null clears the pending user value instead of throwing, unlike SetDomainValue.
            if (newValue == null)
            {
                if (UserValue != null)
                {
                    UserValue = null;
                    return SetValuesResult.ValuesChangeUndone;
                }
                return SetValuesResult.NoChange;
            }
            throw new InvalidCastException(Resources.ParameterCastFailed + typeof(string) + ", " + newValue.GetType());
        }
        internal override SetValuesResult SetDeviceValue(object newValue)
        {
            if (newValue != null && newValue is string)
            {
                var stringValue = (string)newValue;
                var result = SetValuesResult.NoChange;
                // Follows the same rules as SetUserValue, applied to the device slot.
                if (Value == stringValue)
                {
                    if (DeviceValue != null)
                    {
                        DeviceValue = null;
                        result = SetValuesResult.ValuesChangeUndone;
                    }
                }
                else if (DeviceValue != stringValue)
                {
                    DeviceValue = stringValue;
                    result = SetValuesResult.ValuesChanged;
                }                    
                return result;
            }
            if (newValue == null)
            {
                if (DeviceValue != null)
                {
                    DeviceValue = null;
                    return SetValuesResult.ValuesChangeUndone;
                }
                return SetValuesResult.NoChange;
            }

            throw new InvalidCastException("Erwarteter Typ: " + typeof(string) + "\tÜbergebener Typ: " + newValue.GetType());
        }
        internal override bool Equals(BaseParameter compare)
        {
            // All four strings must match, so two parameters with the same value but different
            // pending changes are not equal.
            return compare != null && compare is StringParameter && DeviceValue == (compare as StringParameter).DeviceValue && Default == (compare as StringParameter).Default && UserValue == (compare as StringParameter).UserValue && Value == (compare as StringParameter).Value;
        }

        internal override bool EqualsCurrentValue(object compare)
        {
            if (compare != null && compare is string)
                return UserValue != null ? (compare as string) == UserValue : (compare as string) == Value;
            return false;
        }

        internal override TakeUserChangeToDomainResult TakeUserChangeToDomain()
        {
            var result = TakeUserChangeToDomainResult.NoChange;
            if (UserValue != null)
            {
                // If the device reported the same string, that device value is dropped too, since
                // the domain already holds it.
                if (DeviceValue == UserValue)
                {
                    DeviceValue = null;
                    result = TakeUserChangeToDomainResult.UserValueToDomainDeviceUndone;
                }
                else
                    result = TakeUserChangeToDomainResult.UserValueToDomain;
                Value = UserValue;
                UserValue = null;
            }
            return result;
        }
        internal override TakeDeviceChangeToDomainResult TakeDeviceChangeToDomain()
        {
            var result = TakeDeviceChangeToDomainResult.NoChange;
            if (DeviceValue != null)
            {
                // Mirror of TakeUserChangeToDomain: a pending user value equal to the device value
                // is dropped along with it.
                if (UserValue == DeviceValue)
                {
                    UserValue = null;
                    result = TakeDeviceChangeToDomainResult.DeviceValueToDomainUserUndone;
                }
                else
                    result = TakeDeviceChangeToDomainResult.DeviceValueToDomain;
                Value = DeviceValue;
                DeviceValue = null;
            }
            return result;
        }

        internal override BaseParameter GetShadowCopy()
        {
            // Strings are immutable, so sharing them between source and copy keeps the two
            // independent.
            var temp = new StringParameter(Value, Default) { DeviceValue = DeviceValue, UserValue = UserValue };
            return temp;
        }
        internal override Data GetParameterAsExchangeData()
        {
            return new StringDataParameter(Value, UserValue, DeviceValue);
        }

        internal override Data GetCurrentValueAsExchangeData()
        {
            return new StringData(CurrentValue);
        }

        internal override Data GetDefaultValueAsExchangeData()
        {
            return new StringData(Default);
        }

        internal override bool HasUserValueChange()
        {
            return UserValue != null;
        }

        internal override bool HasDeviceValueChange()
        {
            return DeviceValue != null;
        }

        internal override void UndoUserChange()
        {
            UserValue = null;
        }

        internal override void UndoDeviceChange()
        {
            DeviceValue = null;
        }

        internal override void ResetDomainValueToDefault()
        {
            // Pending user and device values are left as they are.
            Value = Default;
        }

        internal override bool HasDomainDiffersDefault()
        {
            // Value and Default stay non-null here: the constructor replaces null, and the setters
            // shown never store null.
            return !Value.Equals(Default);
        }
        #endregion
    }
}
