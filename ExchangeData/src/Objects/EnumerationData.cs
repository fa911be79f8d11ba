/*
 * A string parameter with a list of allowed values; each rebuild method passes AllowedValues along
 * so the list survives SetUserValue, GetSynchUserValue and DeepCopy.
 */
using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    public class EnumerationData : StringDataParameter, IParameterExchangeData
    {
        public string[] AllowedValues { get; }

        public EnumerationData(string value, string[] allowedValues, string userValue = null, string deviceValue = null) : base(value, userValue, deviceValue)
        {
            AllowedValues = allowedValues;
        }

        /// <summary>
        /// The same AllowedValues array instance is handed over, so the copy and the original share
        /// it.
        /// </summary>
        public override Data DeepCopy() => new EnumerationData(Value, AllowedValues, UserValue, DeviceValue);

        /// <summary>
        /// Sets Value to UserValue; if UserValue is null, Value is kept.
        /// </summary>
        public Data GetSynchUserValue() => new EnumerationData(CurrentUserValue, AllowedValues, UserValue, DeviceValue);

        public Data SetUserValue(object value) => new EnumerationData(Value, AllowedValues, (string)value, DeviceValue);
    }
}
