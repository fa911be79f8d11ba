/*
 * An integer parameter that adds display scaling, off and auto switches, and separate user and
 * device layers on top of the stored Value and flags. The Current properties merge these layers,
 * with user fields winning where set, and ToString renders that merged view. All members are
 * get-only, so SetUserValue, GetSynchUserValue and DeepCopy each rebuild the object through the
 * long constructor. SetUserValue stages a value, ValueChange reports it, and GetSynchUserValue
 * commits it into Value.
 */
using ExchangeData.Enums;
using System;

namespace ExchangeData.Objects
{
    public class ExtendedIntDataParameter : IntData, IParameterExchangeData, IAlarmParameter
    {

        /// <summary>
        /// Min, Max, CurrentMin and CurrentMax are only stored and copied; no member here checks
        /// Value against them.
        /// </summary>
        public int Min { get; }

        public int Max { get; }
        public int CurrentMin { get; }

        public int CurrentMax { get; }

        public bool HasOffSwitch { get; }

        public bool HasAutoSwitch { get; }
        /// <summary>
        /// One flag serves both switches: with HasOffSwitch and HasAutoSwitch both true and this
        /// set, CurrentSwitchedOff and CurrentSwitchedAuto are both true, and ToString shows "Off".
        /// </summary>
        public bool SwitchActive { get; }

        public bool AlarmParameter { get; }

        public int Decimals { get; }
        public int Divisor { get; }

        public int PrimaryStep { get; }
        public int? SecondaryStep { get; }

        public int? SecStepThreshold { get; }
        public int? SecDivisor { get; }

        public Unit? SecUnit { get; }

        public int? UserValue { get; }
        public int? UserCurrentMin { get; }
        public int? UserCurrentMax { get; }
        public bool? UserHasOffSwitch { get; }
        public bool? UserHasAutoSwitch { get; }
        public bool? UserSwitchActive { get; }

        public int? DeviceValue { get; }
        public bool? DeviceHasOffSwitch { get; }
        public bool? DeviceHasAutoSwitch { get; }
        public bool? DeviceSwitchActive { get; }

        /// <summary>
        /// While a switch is active, a user value alone is not a change unless UserSwitchActive is
        /// also set. Example: SwitchActive true, UserValue 5, Value 3 and UserSwitchActive null
        /// give false.
        /// </summary>
        public bool UserChange => UserValue != null && UserValue != this.Value && (UserSwitchActive.HasValue || !SwitchActive);
        public bool DeviceChange => DeviceValue != null && DeviceValue != this.Value && (DeviceSwitchActive.HasValue || !SwitchActive);
        public int CurrentUserValue => UserValue ?? Value;
        public int CurrentUserMin => UserCurrentMin ?? CurrentMin;
        public int CurrentUserMax => UserCurrentMax ?? CurrentMax;

        public bool CurrentHasOffSwitch => UserHasOffSwitch ?? HasOffSwitch;

        /// <summary>
        /// The user pair wins only when both UserHasOffSwitch and UserSwitchActive are set; with
        /// just one of them set, the stored HasOffSwitch &amp;&amp; SwitchActive decides. Example:
        /// UserHasOffSwitch false with UserSwitchActive true gives false.
        /// </summary>
        public bool CurrentSwitchedOff
            => UserHasOffSwitch != null && UserSwitchActive != null ? UserHasOffSwitch.Value ? UserSwitchActive.Value : false : HasOffSwitch && SwitchActive;

        public bool CurrentHasAutoSwitch => UserHasAutoSwitch ?? HasAutoSwitch;

        public bool CurrentSwitchedAuto
            => UserHasAutoSwitch != null && UserSwitchActive != null ? UserHasAutoSwitch.Value ? UserSwitchActive.Value : false : HasAutoSwitch && SwitchActive;

        public int CurrentDeviceValue => DeviceValue ?? Value;

        public Data CurrentUserValueAsExchangeData => new IntData(CurrentUserValue, Unit);

        /// <summary>
        /// A null clears UserValue, a boxed int sets it, and any other type throws
        /// InvalidCastException.
        /// </summary>
        public Data SetUserValue(object value) => new ExtendedIntDataParameter(Value, Min, Max, CurrentMin, CurrentMax, Decimals, Divisor, PrimaryStep, Unit, AlarmParameter, HasOffSwitch, HasAutoSwitch,SwitchActive, SecondaryStep, SecStepThreshold, SecDivisor, SecUnit, (int?)value, UserCurrentMin, UserCurrentMax, UserHasOffSwitch, UserHasAutoSwitch, UserSwitchActive, DeviceValue, DeviceHasOffSwitch, DeviceHasAutoSwitch, DeviceSwitchActive);

        /// <summary>
        /// Only the value is committed: Value becomes UserValue ?? Value, while the stored switch
        /// flags, limits and all user and device fields pass on unchanged.
        /// </summary>
        public Data GetSynchUserValue() => new ExtendedIntDataParameter(CurrentUserValue, Min, Max, CurrentMin, CurrentMax, Decimals, Divisor, PrimaryStep, Unit, AlarmParameter, HasOffSwitch, HasAutoSwitch, SwitchActive, SecondaryStep, SecStepThreshold, SecDivisor, SecUnit, UserValue, UserCurrentMin, UserCurrentMax, UserHasOffSwitch, UserHasAutoSwitch, UserSwitchActive, DeviceValue, DeviceHasOffSwitch, DeviceHasAutoSwitch, DeviceSwitchActive);

        public bool ValueChange => UserChange || DeviceChange;

        /// <summary>
        /// The rebuild methods call this positionally, so adding or reordering a parameter means
        /// updating SetUserValue, GetSynchUserValue and DeepCopy to match.
        /// </summary>
        public ExtendedIntDataParameter(int value, int min, int max, int currentMin, int currentMax, int decimals, int divisor, int primaryStep, Unit? unit = null, bool alarmParameter = false, bool hasOffSwitch = false, bool hasAutoSwitch = false, bool switchActive = false, int? secondaryStep = null, int? secStepThreshold = null, int? secDivisor = null, Unit? secUnit = null, int? userValue = null, int? userCurrentMin = null, int? userCurrentMax = null, bool? userHasOffSwitch = null, bool? userHasAutoSwitch = null,bool? userSwitchActive =null, int? deviceValue = null, bool? deviceHasOffSwitch = null, bool? deviceHasAutoSwitch = null, bool? deviceSwitchActive = null) : base(value, unit)
        {
            Min = min;
            Max = max;
            CurrentMin = currentMin;
            CurrentMax = currentMax;
            Decimals = decimals;
            Divisor = divisor;
            PrimaryStep = primaryStep;
            AlarmParameter = alarmParameter;

            HasOffSwitch = hasOffSwitch;
            HasAutoSwitch = hasAutoSwitch;

            SwitchActive = switchActive;

            SecondaryStep = secondaryStep;
            SecStepThreshold = secStepThreshold;
            SecDivisor = secDivisor;
            SecUnit = secUnit;

            UserValue = userValue;
            UserCurrentMin = userCurrentMin;
            UserCurrentMax = userCurrentMax;

            UserHasOffSwitch = userHasOffSwitch;
            UserHasAutoSwitch = userHasAutoSwitch;
            UserSwitchActive = userSwitchActive;

            DeviceValue = deviceValue;

            DeviceHasOffSwitch = deviceHasOffSwitch;
            DeviceHasAutoSwitch = deviceHasAutoSwitch;
            DeviceSwitchActive = deviceSwitchActive;
        }

        public override Data DeepCopy() => new ExtendedIntDataParameter(Value, Min, Max, CurrentMin, CurrentMax, Decimals, Divisor, PrimaryStep, Unit, AlarmParameter, HasOffSwitch, HasAutoSwitch, SwitchActive, SecondaryStep, SecStepThreshold, SecDivisor, SecUnit, UserValue, UserCurrentMin, UserCurrentMax,UserHasOffSwitch, UserHasAutoSwitch, UserSwitchActive, DeviceValue, DeviceHasOffSwitch, DeviceHasAutoSwitch, DeviceSwitchActive);

        /// <summary>
        /// Off is tested before Auto. Otherwise the staged user value is scaled by Divisor and by
        /// ten to the power Decimals: 2350 with Divisor 10 and Decimals 1 gives 23.5. The division
        /// is in double, so Divisor 0 gives Infinity or NaN text rather than an exception.
        /// </summary>
        public override string ToString()
            => (CurrentSwitchedOff
                ? "Off"
                : (CurrentSwitchedAuto
                    ? "Auto"
                    : ((double)CurrentUserValue / Divisor / Math.Pow(10, Decimals) + (Unit.HasValue ? " " + Unit : string.Empty)))
            );
    }
}
