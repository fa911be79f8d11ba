/*
 * A fixed-point parameter with absolute and current limits, a staged user value and a
 * device-reported value. Get-only members mean SetUserValue and GetSynchUserValue build new
 * instances; the latter commits CurrentValue into Value and keeps the limits and decimal count.
 */
using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    public class FixPointDataParameter : FixPointData, IParameterExchangeData
    {
        public int Min { get; }
        public int Max { get; }

        // Current Value = UserValue || Value
        public int CurrentMin { get; }
        public int CurrentMax { get; }

        // UserValue is not null, when the user mode changed a value, otherwise null
        public int? UserValue { get; }
        public int? UserCurrentMin { get; }
        public int? UserCurrentMax { get; }

        public int? DeviceValue { get; }

        public int CurrentValue => UserValue ?? Value;
        /// <summary>
        /// Example: Value 50 with UserValue 50 gives false, with 55 gives true; a null UserValue
        /// never counts.
        /// </summary>
        public bool UserChange => UserValue != null && UserValue != Value;
        public bool DeviceChange => DeviceValue != null && DeviceValue != Value;

        /// <summary>
        /// Returns a plain IntData, so the decimal count is not carried.
        /// </summary>
        public Data CurrentUserValueAsExchangeData => new IntData(CurrentValue, Unit);

        /// <summary>
        /// A null clears UserValue, a boxed int sets it; other types throw InvalidCastException.
        /// </summary>
        public Data SetUserValue(object value) => new FixPointDataParameter(Value, this.NumberOfDecimals, Min, Max, CurrentMin, CurrentMax, Unit, (int?)value, UserCurrentMin, UserCurrentMax, DeviceValue);

        public Data GetSynchUserValue() => new FixPointDataParameter(CurrentValue, NumberOfDecimals, Min, Max, CurrentMin, CurrentMax, Unit, UserValue, UserCurrentMin, UserCurrentMax, DeviceValue);

        public bool ValueChange => UserChange || DeviceChange;

        /// <summary>
        /// The decimalPoint argument becomes NumberOfDecimals in the base.
        /// </summary>
        public FixPointDataParameter(int value, int decimalPoint, int min, int max, int currentMin,
            int currentMax, Unit? unit, int? userValue = null, int? userCurrentMin = null, int? userCurrentMax = null,
            int? deviceValue = null) : base(value, decimalPoint, unit)
        {
            Min = min;
            Max = max;
            CurrentMin = currentMin;
            CurrentMax = currentMax;
            UserValue = userValue;
            UserCurrentMin = userCurrentMin;
            UserCurrentMax = userCurrentMax;
            DeviceValue = deviceValue;
        }
    }
}
