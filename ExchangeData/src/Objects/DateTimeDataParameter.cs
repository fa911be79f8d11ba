/*
 * Holds an optional date-time parameter together with a pending user value, a device-reported
 * value and optional bounds. Every property is get-only, so SetUserValue and GetSynchUserValue
 * return new objects instead of changing this one. SetUserValue records a user value, the change
 * flags report it, and GetSynchUserValue folds it into Value.
 */
using System;

namespace ExchangeData.Objects
{
    public class DateTimeDataParameter : DateTimeData, IParameterExchangeData
    {
        public DateTime? UserValue { get; }
        public DateTime? DeviceValue { get; }

        /// <summary>
        /// A null UserValue means no change from that side, as for the integer parameters.
        /// </summary>
        public bool UserChange => UserValue != null && UserValue != Value;

        public bool DeviceChange => DeviceValue != null && DeviceValue != Value;

        public DateTime? Min { get; }
        public DateTime? Max { get; }
        public bool Ticks { get; }

        /// <summary>
        /// Wraps UserValue itself, with no fallback to Value, so a parameter without a user value
        /// yields data holding null.
        /// </summary>
        public Data CurrentUserValueAsExchangeData => new DateTimeData(UserValue);

        public bool ValueChange => UserChange || DeviceChange;

        public DateTimeDataParameter(DateTime? value, DateTime? userValue = null, DateTime? deviceValue = null, DateTime? min = null, DateTime? max = null, bool ticks = true) : base(value)
        {
            UserValue = userValue;
            DeviceValue = deviceValue;
            Min = min;
            Max = max;
            Ticks = ticks;
        }

        public override Data DeepCopy() => new DateTimeDataParameter(Value, UserValue, DeviceValue, Min, Max, Ticks);

        /// <summary>
        /// Value becomes UserValue; if UserValue is null, Value is kept.
        /// </summary>
        public Data GetSynchUserValue() => new DateTimeDataParameter(UserValue ?? Value, UserValue, DeviceValue, Min, Max, Ticks);

        /// <summary>
        /// A boxed DateTime or null passes the cast; any other type throws InvalidCastException.
        /// </summary>
        public Data SetUserValue(object value) => new DateTimeDataParameter(Value, (DateTime?)value, DeviceValue, Min, Max, Ticks);
    }
}
