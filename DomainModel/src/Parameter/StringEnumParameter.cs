/*
 * Restricts a string parameter to a fixed list of allowed values. Each of the three setters
 * rejects a string outside that list with ParameterValueNotAllowedException and otherwise hands
 * over to StringParameter. StringParameter also deals with null and non-string input. Copies,
 * equality checks and exchange data carry the list along.
 */
using System;
using System.Linq;
using DomainModel.Exceptions;
using DomainModel.Properties;
using ExchangeData.Objects;

namespace DomainModel.Parameter
{
    internal class StringEnumParameter : StringParameter
    {
        protected string[] AllowedValues;
        
        internal StringEnumParameter(string value, string[] allowedValues, string defaultValue = null)
            : base(value, defaultValue)
        {
            AllowedValues = allowedValues;
        }

        internal override bool Equals(BaseParameter compare)
        {
            // The allowed lists must have the same length and the same entries in the same order;
            // the same values in another order count as different.
            if (compare != null && compare is StringEnumParameter && AllowedValues.Length == (compare as StringEnumParameter).AllowedValues.Length)
            {
                var baseEqual = base.Equals(compare);
                var allowedValuesEqual = true;
                for (var i = 0; i < AllowedValues.Length; i++)
                {
                    if (AllowedValues[i] != (compare as StringEnumParameter).AllowedValues[i])
                        allowedValuesEqual = false;
                }

                return baseEqual && allowedValuesEqual;
            }
            return false;
        }

        internal override Data GetParameterAsExchangeData()
        {
            return new EnumerationData(Value, AllowedValues, UserValue, DeviceValue);
        }

        internal override BaseParameter GetShadowCopy()
        {
            // The copy shares the same allowed-values array as this instance.
            var temp = new StringEnumParameter(Value, AllowedValues, Default)
            {
                DeviceValue = DeviceValue,
                UserValue = UserValue,
                AllowedValues = AllowedValues
            };
            return temp;
        }

        internal override SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false)
        {
            // The list check runs even when ignoreConstraints is true; the flag only reaches the
            // base call.
            if (newValue != null && newValue is string)
            {
                // Membership uses exact, case-sensitive ordinal string equality.
                if (AllowedValues.Any(i => (newValue as string) == i))
                    return base.SetUserValue(newValue, ignoreConstraints);
                throw new ParameterValueNotAllowedException(Resources.AllowedValuesConstrainsFailed, (string)newValue, AllowedValues);
            }
            return base.SetUserValue(newValue, ignoreConstraints);
        }

        internal override SetDomainResult SetDomainValue(object newValue)
        {
            if (newValue != null && newValue is string)
            {
                if (AllowedValues.Any(i => (newValue as string) == i))
                    return base.SetDomainValue(newValue);
                throw new ParameterValueNotAllowedException( Resources.AllowedValuesConstrainsFailed, (string)newValue, AllowedValues);
            }
            return base.SetDomainValue(newValue);
        }

        internal override SetValuesResult SetDeviceValue(object newValue)
        {
            if (newValue != null && newValue is string)
            {
                if (AllowedValues.Any(i => (newValue as string) == i))
                    return base.SetDeviceValue(newValue);
                throw new ParameterValueNotAllowedException(Resources.AllowedValuesConstrainsFailed, (string)newValue, AllowedValues);
            }
            return base.SetDeviceValue(newValue);
        }
    }
}
