/*
 * A string-array parameter with a staged user array and a device array; SetUserValue and
 * GetSynchUserValue return new instances rather than changing this one.
 */
namespace ExchangeData.Objects
{
    public class StringArrayDataParameter : StringArrayData, IParameterExchangeData
    {
        public string[] DeviceValue { get; }
        public string[] UserValue { get; private set; }

        public string[] CurrentValue => UserValue ?? Value;
        /// <summary>
        /// Compares array references, not contents, so a new array with the same strings still
        /// counts as a change.
        /// </summary>
        public bool UserChange => UserValue != null && UserValue != Value;
        public bool DeviceChange => DeviceValue != null && DeviceValue != Value;

        /// <summary>
        /// Gives null only when both UserValue and Value are null.
        /// </summary>
        public Data CurrentUserValueAsExchangeData => CurrentValue == null ? null : new StringArrayData(CurrentValue);

        /// <summary>
        /// A null clears UserValue; a non-array value throws InvalidCastException.
        /// </summary>
        public Data SetUserValue(object value) => new StringArrayDataParameter(Value, (string[])value, DeviceValue);

        /// <summary>
        /// Value becomes UserValue; if UserValue is null, Value is kept.
        /// </summary>
        public Data GetSynchUserValue() => new StringArrayDataParameter(CurrentValue, UserValue, DeviceValue);

        public bool ValueChange => UserChange || DeviceChange;

        public StringArrayDataParameter(string[] value, string[] userValue, string[] deviceValue) : base(value)
        {
            UserValue = userValue;
            DeviceValue = deviceValue;
        }
    }
}
