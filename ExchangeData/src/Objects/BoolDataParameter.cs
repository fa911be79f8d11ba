/*
 * Holds a bool parameter as a base value plus an optional user value and device value, where null
 * means none was set. A change counts only when a set value differs from the base value. Every
 * method that changes a value builds a new object and leaves this one as it was.
 */
namespace ExchangeData.Objects
{
    /// <summary>
    /// A bool parameter with the value the user set and the value the device reported, as
    /// <see cref="StringDataParameter"/> holds them for texts.
    /// </summary>
    public class BoolDataParameter : BoolData, IParameterExchangeData
    {
        public bool? UserValue { get; }
        public bool? DeviceValue { get; }

        public bool UserChange => UserValue != null && UserValue != Value;
        public bool DeviceChange => DeviceValue != null && DeviceValue != Value;

        public bool CurrentUserValue => UserValue ?? Value;
        public bool CurrentDeviceValue => DeviceValue ?? Value;

        public Data CurrentUserValueAsExchangeData => new BoolData(CurrentUserValue);

        public bool ValueChange => UserChange || DeviceChange;

        public BoolDataParameter(bool value, bool? userValue = null, bool? deviceValue = null)
            : base(value)
        {
            UserValue = userValue;
            DeviceValue = deviceValue;
        }

        public override Data DeepCopy() => new BoolDataParameter(Value, UserValue, DeviceValue);

        /// <summary>
        /// Makes the current user value the new base value and keeps both optional values, so the
        /// result reports no user change.
        /// </summary>
        public Data GetSynchUserValue() => new BoolDataParameter(CurrentUserValue, UserValue, DeviceValue);

        public Data SetUserValue(object value) => new BoolDataParameter(Value, (bool?)value, DeviceValue);
    }
}
