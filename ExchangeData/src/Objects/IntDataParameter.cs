/*
 * An integer parameter with absolute and current limits, a staged user value, a device-reported
 * value and an alarm flag. Members are get-only, so SetUserValue stages a value in a new instance
 * and GetSynchUserValue returns another with Value replaced by CurrentUserValue; ValueChange
 * reports whether either side differs from Value.
 */
using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    public class IntDataParameter : IntData, IParameterExchangeData, IAlarmParameter
    {
        public int Min { get; }
        public int Max { get; }

        public int CurrentMin { get; }
        public int CurrentMax { get; }

        // UserValue is not null, when the user mode changed a value, otherwise null
        public int? UserValue { get; }
        public int? UserCurrentMin { get; }
        public int? UserCurrentMax { get; }


        public int? DeviceValue { get; }

        /// <summary>
        /// Example: Value 20 with UserValue 25 gives true; UserValue null or 20 gives false.
        /// </summary>
        public bool UserChange => UserValue != null && UserValue != Value;
        public bool DeviceChange => DeviceValue != null && DeviceValue != Value;
        public int CurrentUserValue => UserValue ?? Value;
        public int CurrentDeviceValue => DeviceValue ?? Value;

        public Data CurrentUserValueAsExchangeData => new IntData(CurrentUserValue, Unit);

        /// <summary>
        /// The cast is to int, so value must be a boxed int; null throws NullReferenceException on
        /// unboxing and cannot clear UserValue here.
        /// </summary>
        public Data SetUserValue(object value) => new IntDataParameter(Value, Min, Max, CurrentMin, CurrentMax, Unit, (int)value, UserCurrentMin, UserCurrentMax, DeviceValue,AlarmParameter);

        /// <summary>
        /// AlarmParameter is passed here, so the synchronised copy keeps it.
        /// </summary>
        public Data GetSynchUserValue() => new IntDataParameter(CurrentUserValue, Min, Max, CurrentMin, CurrentMax, Unit, UserValue, UserCurrentMin, UserCurrentMax, DeviceValue, AlarmParameter);

        public bool ValueChange => UserChange || DeviceChange;

        public bool AlarmParameter { get; }

        /// <summary>
        /// The isAlarm argument is stored as AlarmParameter; both rebuild methods pass it back in
        /// last position.
        /// </summary>
        public IntDataParameter(int value, int min, int max, int currentMin, int currentMax, Unit? unit, int? userValue = null, int? userCurrentMin = null, int? userCurrentMax = null, int? deviceValue = null, bool isAlarm = false) : base(value, unit)
        {
            Min = min;
            Max = max;
            CurrentMin = currentMin;
            CurrentMax = currentMax;
            UserValue = userValue;
            UserCurrentMin = userCurrentMin;
            UserCurrentMax = userCurrentMax;
            DeviceValue = deviceValue;
            AlarmParameter = isAlarm;
        }
    }
}
