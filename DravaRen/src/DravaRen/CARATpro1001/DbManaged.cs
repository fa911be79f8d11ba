/*
 * Builds the managed parameter rules once, in the constructor, and hands them out through two
 * getters. The first is a dictionary from parameter id to Parameter, holding the type, default,
 * limits, step or allowed values, and the links to on and auto switches. The second is a list of
 * ordered pairs, each with the least distance between its two values. One loop fills the three
 * therapy sets by rebasing each Therapy1 id onto the set with T, so each set gets its own ids. The
 * Add overloads pick the parameter type from their argument types, and DravaRenCaratPro1001 reads
 * both results to check new values and move paired ones.
 */
using System.Collections.Generic;
using DravaRen.Types;

namespace DravaRen.CARATpro1001
{
    /// <summary>
    /// Parameters managed by the device code: type, default, limits and step per parameter id,
    /// and the pairs of parameters whose values depend on each other. Values are in the device's
    /// internal units (pressures in 0.01 cmH2O, times in ms, volumes in ml) and steps of the display
    /// tables; enumerations take the numbers the device sends for their tag.
    /// </summary>
    internal class DbManaged
    {
        /// <summary>
        /// Keyed by the full id, with the group prefix in the upper and the tag in the lower 16
        /// bits. Dictionary.Add throws on a second entry for the same id, so every id may be added
        /// only once.
        /// </summary>
        private readonly Dictionary<PID, Parameter> _parameters = new Dictionary<PID, Parameter>();

        /// <summary>
        /// Lower parameter, upper parameter and the least distance between their values.
        /// </summary>
        private readonly List<KeyValuePair<PID[], int>> _orderedPairs = new List<KeyValuePair<PID[], int>>();

        public DbManaged()
        {
            // therapy sets 1 to 3; the sets only differ in the default therapy mode
            for (int set = 1; set <= 3; set++)
            {
                // The default is the set number itself, so set 1 starts in mode 1 and set 3 in
                // mode 3. Each of these defaults lies within the allowed values 1 to 5.
                Add(T(set, PID.Therapy1_TherapyMode), set, new[] { 1, 2, 3, 4, 5 });
                // The int overload's arguments are default, min, max and step. A value passes only
                // if it lies in range and (value - min) is a multiple of the step: with min 400
                // and step 50, 1550 is accepted and 1525 is refused.
                Add(T(set, PID.Therapy1_InspirationPressure), 1500, 400, 4000, 50);
                Add(T(set, PID.Therapy1_ExpirationPressure), 500, 0, 2500, 50);
                Add(T(set, PID.Therapy1_CPAPPressure), 800, 400, 2000, 50);
                Add(T(set, PID.Therapy1_PressureSupport), 1000, 0, 3600, 50);
                Add(T(set, PID.Therapy1_MaxPressureVolume), 3000, 400, 4000, 50);
                Add(T(set, PID.Therapy1_MinPressureVolume), 800, 400, 4000, 50);
                // A step of 1 skips the step check, so every whole number from 4 to 50 is
                // accepted.
                Add(T(set, PID.Therapy1_RespirationFrequency), 12, 4, 50, 1);
                Add(T(set, PID.Therapy1_InspirationTimeAutoOn), false);
                // The 0 leaves out an on switch and the last argument links the auto switch.
                // DravaRen reads a link id of 0 as no switch.
                Add(T(set, PID.Therapy1_InspirationTime), 1500, 300, 5000, 100, 0, T(set, PID.Therapy1_InspirationTimeAutoOn));
                Add(T(set, PID.Therapy1_InspirationTimeMax), 2000, 300, 5000, 100);
                Add(T(set, PID.Therapy1_InspirationTimeMinOn), false);
                // This is the reverse of InspirationTime: the MinOn flag becomes the on switch and
                // the auto link is 0.
                Add(T(set, PID.Therapy1_InspirationTimeMin), 500, 300, 5000, 100, T(set, PID.Therapy1_InspirationTimeMinOn), 0);
                Add(T(set, PID.Therapy1_ExpirationRatio), 200, 100, 400, 5);
                Add(T(set, PID.Therapy1_ApnoeWaitTime), 20, 5, 60, 1);
                Add(T(set, PID.Therapy1_TidalVolume), 500, 50, 2000, 10);
                Add(T(set, PID.Therapy1_SafetyVolumeOn), false);
                Add(T(set, PID.Therapy1_SafetyVolume), 300, 50, 2000, 10, T(set, PID.Therapy1_SafetyVolumeOn), 0);
                Add(T(set, PID.Therapy1_SafetyVolumeAddPressure), 500, 0, 2000, 50, T(set, PID.Therapy1_SafetyVolumeOn), 0);
                Add(T(set, PID.Therapy1_PressureSlopePattern), 3, new[] { 1, 2, 3, 4, 5 });
                Add(T(set, PID.Therapy1_FlowPattern), 1, new[] { 1, 2, 3, 4, 5 });
                Add(T(set, PID.Therapy1_SighMode), 0, new[] { 0, 1 });
                // For enumerations only membership counts, so any of the twelve listed numbers
                // passes and order plays no part in the check.
                Add(T(set, PID.Therapy1_InspirationTriggerSensitivity), 3, new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 });
                Add(T(set, PID.Therapy1_InspirationTriggerSilentOn), false);
                Add(T(set, PID.Therapy1_ExpirationTriggerPercentage), 25, 5, 90, 5);
                Add(T(set, PID.Therapy1_InspirationTriggerIgnoreTimeOn), false);
                Add(T(set, PID.Therapy1_InspirationTriggerIgnoreTime), 300, 0, 2000, 100, T(set, PID.Therapy1_InspirationTriggerIgnoreTimeOn), 0);
                Add(T(set, PID.Therapy1_AlarmPressureAberrationPositive), 500, 100, 2000, 50);
                Add(T(set, PID.Therapy1_AlarmPressureAberrationNegative), 500, 100, 2000, 50);
                // Adds the off switch, the alarm limit linked to that switch, and the alarm flag,
                // all under set-specific ids.
                AddAlarm(set, PID.Therapy1_AlarmApnoeWaitTime, PID.Therapy1_ApnoeWaitTimeAlarmOn, 20, 5, 60, 1);
                AddAlarm(set, PID.Therapy1_AlarmLeakage, PID.Therapy1_LeakageAlarmOn, 40, 5, 120, 1);
                AddAlarm(set, PID.Therapy1_AlarmTidalVolumeMax, PID.Therapy1_TidalVolumeMaxAlarmOn, 1000, 50, 2500, 10);
                AddAlarm(set, PID.Therapy1_AlarmTidalVolumeMin, PID.Therapy1_TidalVolumeMinAlarmOn, 200, 0, 2000, 10);
                AddAlarm(set, PID.Therapy1_AlarmRespirationFrequencyMax, PID.Therapy1_RespirationFrequencyMaxAlarmOn, 40, 10, 80, 1);
                AddAlarm(set, PID.Therapy1_AlarmRespirationFrequencyMin, PID.Therapy1_RespirationFrequencyMinAlarmOn, 5, 0, 50, 1);
                AddAlarm(set, PID.Therapy1_AlarmMinuteVolumeMax, PID.Therapy1_MinuteVolumeMaxAlarmOn, 15000, 1000, 40000, 100);
                AddAlarm(set, PID.Therapy1_AlarmMinuteVolumeMin, PID.Therapy1_MinuteVolumeMinAlarmOn, 2000, 0, 30000, 100);
                AddAlarm(set, PID.Therapy1_AlarmFiO2Max, PID.Therapy1_FiO2MaxAlarmOn, 60, 22, 100, 1);
                AddAlarm(set, PID.Therapy1_AlarmFiO2Min, PID.Therapy1_FiO2MinAlarmOn, 21, 18, 99, 1);
                AddAlarm(set, PID.Therapy1_AlarmSpO2Max, PID.Therapy1_SpO2MaxAlarmOn, 99, 51, 100, 1);
                AddAlarm(set, PID.Therapy1_AlarmSpO2Min, PID.Therapy1_SpO2MinAlarmOn, 85, 50, 99, 1);
                AddAlarm(set, PID.Therapy1_AlarmHeartRateMax, PID.Therapy1_HeartRateMaxAlarmOn, 120, 40, 250, 1);
                AddAlarm(set, PID.Therapy1_AlarmHeartRateMin, PID.Therapy1_HeartRateMinAlarmOn, 50, 30, 200, 1);

                // the expiration pressure stays at least 2 cmH2O below the inspiration pressure
                AddPair(T(set, PID.Therapy1_ExpirationPressure), T(set, PID.Therapy1_InspirationPressure), 200);
                // For example, with min 500, max 2000 and distance 100, setting only the max to
                // 400 breaks 500 + 100 <= 400. The min is then pulled to 300, which equals its
                // AbsMin and is accepted. Setting the max to 300 would need a min of 200, so the
                // set would be refused with the max's id.
                AddPair(T(set, PID.Therapy1_InspirationTimeMin), T(set, PID.Therapy1_InspirationTimeMax), 100);
                // Alarm limit pairs use the step of their parameters as the distance, so the min
                // alarm stays at least one step below the max.
                AddPair(T(set, PID.Therapy1_AlarmTidalVolumeMin), T(set, PID.Therapy1_AlarmTidalVolumeMax), 10);
                AddPair(T(set, PID.Therapy1_AlarmRespirationFrequencyMin), T(set, PID.Therapy1_AlarmRespirationFrequencyMax), 1);
                AddPair(T(set, PID.Therapy1_AlarmMinuteVolumeMin), T(set, PID.Therapy1_AlarmMinuteVolumeMax), 100);
                AddPair(T(set, PID.Therapy1_AlarmFiO2Min), T(set, PID.Therapy1_AlarmFiO2Max), 1);
                AddPair(T(set, PID.Therapy1_AlarmSpO2Min), T(set, PID.Therapy1_AlarmSpO2Max), 1);
                AddPair(T(set, PID.Therapy1_AlarmHeartRateMin), T(set, PID.Therapy1_AlarmHeartRateMax), 1);
            }

            // device
            Add(PID.Device_DebugLevel_SDCart, 0, new[] { 0, 1, 5, 9 });
            Add(PID.Device_DebugLevel_Device, 0, new[] { 0, 1, 5, 9 });
            Add(PID.Device_UserMode, 0, new[] { 0, 1 });
            Add(PID.Device_FiO2Monitoring, 0, new[] { 0, 1 });
            // The range 1 to 3 matches the three sets the loop above creates.
            Add(PID.Device_NumberOfTherapySet, 3, 1, 3, 1);
            Add(PID.Device_ActivTherapyParameterSet, 1, new[] { 1, 2, 3 });
            Add(PID.Device_ServicePin, 0, 0, 9999, 1);
            // The six touch coefficients accept the full signed 16-bit range.
            Add(PID.Device_TouchCoefficient_A, 0, -32768, 32767, 1);
            Add(PID.Device_TouchCoefficient_B, 0, -32768, 32767, 1);
            Add(PID.Device_TouchCoefficient_C, 0, -32768, 32767, 1);
            Add(PID.Device_TouchCoefficient_D, 0, -32768, 32767, 1);
            Add(PID.Device_TouchCoefficient_E, 0, -32768, 32767, 1);
            Add(PID.Device_TouchCoefficient_F, 0, -32768, 32767, 1);
            Add(PID.Device_SpecialScreenMode, 0, new[] { 0, 1, 2 });
            Add(PID.Device_StandbyTimeOn, false);
            // The step is counted from the min, so the allowed values are 60, 80, 100 and so on up
            // to 3600, since (3600 - 60) % 20 is 0.
            Add(PID.Device_StandbyTime, 300, 60, 3600, 20, PID.Device_StandbyTimeOn, 0);

            // user
            int[] percentilePlots = { 0, 0x800c, 0x800d, 0x800e, 0x800f, 0x8010, 0x8011, 0x8012 };
            // The defaults of both plots come from the shared list, which also allows 0.
            Add(PID.User_PecentilePlot1Type, 0x800c, percentilePlots);
            Add(PID.User_PecentilePlot2Type, 0x800d, percentilePlots);
            Add(PID.User_BrightnessDisplay, 80, 10, 100, 10);
            Add(PID.User_BrightnessDisplayStandby, 20, 10, 100, 10);
            // The enumeration values are the language ids of PID cast to int, with the English id
            // as the default.
            Add(PID.User_ActivLanguageID, (int)PID.Language_EN, new[] { (int)PID.Language_DE, (int)PID.Language_EL, (int)PID.Language_EN, (int)PID.Language_IT, (int)PID.Language_PL, (int)PID.Language_ES, (int)PID.Language_TR, (int)PID.Language_ZH });
            // The order of the allowed values is kept, so the value names DravaRen builds from
            // them are listed 3, 1, 2.
            Add(PID.User_PressureUnit, 3, new[] { 3, 1, 2 });
            Add(PID.User_VolumeUnit, 0, new[] { 0, 1 });
            Add(PID.User_SoundVolume, 50, 10, 100, 10);
            Add(PID.User_KeyLockOn, false);
            Add(PID.User_KeyLockTime, 60, 10, 600, 10, PID.User_KeyLockOn, 0);
            Add(PID.User_TherapySwitchOffMode, 0, new[] { 0, 1 });
            int[] timePlots = { 0, 109, 110, 159, 156 };
            // The three time plots share one list of allowed values and differ only in their
            // defaults.
            Add(PID.User_TimePlot1YAxisCategory, 109, timePlots);
            Add(PID.User_TimePlot2YAxisCategory, 110, timePlots);
            Add(PID.User_TimePlot3YAxisCategory, 159, timePlots);
            Add(PID.User_TimePlot1TimeRange, 10000, 5000, 60000, 5000);
            Add(PID.User_TimePlot1AutoScale, true);
            Add(PID.User_TimePlot2AutoScale, true);
            Add(PID.User_TimePlot3AutoScale, true);
            Add(PID.User_XYPlot1Type, 0, new[] { 0, 1 });
            Add(PID.User_XYPlot1Autoscale, true);
            // The min and max of this plot limit are kept 1000 apart by the pair added at the end
            // of the constructor.
            Add(PID.User_TimePlotPressureLimitMin, 0, 0, 5000, 1000);
            Add(PID.User_TimePlotPressureLimitMax, 4000, 1000, 6000, 1000);
            // The step check stays non-negative here because value - min is at least 0 inside the
            // range. For example, -200000 - (-300000) = 100000, which is a multiple of 10000.
            Add(PID.User_TimePlotFlowLimitMin, -200000, -300000, 0, 10000);
            Add(PID.User_TimePlotFlowLimitMax, 200000, 0, 300000, 10000);
            Add(PID.User_TimePlotVolumeLimitMin, 0, 0, 2900, 100);
            Add(PID.User_TimePlotVolumeLimitMax, 1000, 100, 3000, 100);
            Add(PID.User_TimePlotFiO2LimitMin, 20, 0, 90, 10);
            Add(PID.User_TimePlotFiO2LimitMax, 100, 30, 100, 10);
            Add(PID.User_XYPlotPressureLimitMin, 0, 0, 5000, 1000);
            Add(PID.User_XYPlotPressureLimitMax, 4000, 1000, 6000, 1000);
            Add(PID.User_XYPlotFlowLimitMin, -200000, -300000, 0, 10000);
            Add(PID.User_XYPlotFlowLimitMax, 200000, 0, 300000, 10000);
            Add(PID.User_XYPlotVolumeLimitMin, 0, 0, 2900, 100);
            Add(PID.User_XYPlotVolumeLimitMax, 1000, 100, 3000, 100);
            Add(PID.User_ShowInspirationstimeAsRatio, false);
            Add(PID.User_BrightnessTurningKnob, 50, 10, 100, 10);
            Add(PID.User_BrightnessLED, 50, 10, 100, 10);
            // Increments the enum value, so every id numerically between Measurebox1 and
            // Measurebox12 gets an entry with the same eleven allowed values.
            for (PID box = PID.User_Measurebox1; box <= PID.User_Measurebox12; box++)
            {
                Add(box, 0, new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
            }

            // identity, clock, counters, accu
            Add(PID.Identity_FirmwareVersion, 1000, 0, 9999, 1);
            // Min, max and default are all 1001, so only that value passes the range check.
            Add(PID.Identity_ParameterVersion, 1001, 1001, 1001, 1);
            Add(PID.Identity_HardwareVersionA, 1000, 1000, 9999, 1);
            Add(PID.Identity_HardwareVersionB, 1000, 1000, 9999, 1);
            Add(PID.Identity_HardwareVersionC, 1000, 1000, 9999, 1);
            // The long overload makes a time stamp parameter with no step.
            Add(PID.RTC_DeviceClock, 946684800L, 946684800L, 4102444799L);
            // The counters accept every non-negative int.
            Add(PID.Counter_CounterOperation, 0, 0, int.MaxValue, 1);
            Add(PID.Counter_CounterOperationFix, 0, 0, int.MaxValue, 1);
            Add(PID.Counter_CounterTherapyService, 0, 0, int.MaxValue, 1);
            Add(PID.Counter_CounterTherapyFix, 0, 0, int.MaxValue, 1);
            Add(PID.Counter_CounterTherapy, 0, 0, int.MaxValue, 1);
            Add(PID.Counter_CounterTurbine, 0, 0, int.MaxValue, 1);
            Add(PID.Accu_ActualBatteryCapacityRelative, 100, 0, 100, 1);
            Add(PID.Accu_ActualBatteryTimeStamp, 946684800L, 946684800L, 4102444799L);
            Add(PID.Accu_ActualStatusAccuData, 0, new[] { 0, 1, 2 });
            // Only the two pressure plot limit pairs are ordered, and they are added once, outside
            // the set loop. The flow, volume and FiO2 plot limits get no pair.
            _orderedPairs.Add(new KeyValuePair<PID[], int>(new[] { PID.User_TimePlotPressureLimitMin, PID.User_TimePlotPressureLimitMax }, 1000));
            _orderedPairs.Add(new KeyValuePair<PID[], int>(new[] { PID.User_XYPlotPressureLimitMin, PID.User_XYPlotPressureLimitMax }, 1000));
        }

        /// <summary>
        /// Returns the field itself, so entries a caller adds or removes change this table.
        /// </summary>
        public Dictionary<PID, Parameter> GetManagedParameters()
        {
            return _parameters;
        }

        /// <summary>
        /// Pairs of parameters (lower, upper) with the least distance between their values.
        /// </summary>
        public List<KeyValuePair<PID[], int>> GetOrderedPairs()
        {
            return _orderedPairs;
        }

        /// <summary>
        /// Keeps the tag in the lower 16 bits and puts the set number in the upper 16 bits. For
        /// example, set 3 with a tag of 0x0105 gives 0x30105.
        /// </summary>
        private static PID T(int set, PID therapy1Parameter)
        {
            return (PID)(((int)therapy1Parameter & 0xFFFF) | (set << 16));
        }

        private void AddAlarm(int set, PID alarm, PID alarmOn, int defaultValue, int min, int max, int step)
        {
            // The switch starts off, so the alarm begins disabled.
            Add(T(set, alarmOn), false);
            // The alarm is linked to its switch as its on parameter, with no auto link.
            Add(T(set, alarm), defaultValue, min, max, step, T(set, alarmOn), 0);
            // Looks the entry up again after Add to mark the stored Parameter as an alarm.
            // DravaRen passes this flag on as isAlarm.
            _parameters[T(set, alarm)].IsAlarm = true;
        }

        /// <summary>
        /// Stores the pair as a two-element array, lower first. SetParameters reads index 0 as the
        /// lower and index 1 as the upper.
        /// </summary>
        private void AddPair(PID lower, PID upper, int distance)
        {
            _orderedPairs.Add(new KeyValuePair<PID[], int>(new[] { lower, upper }, distance));
        }

        /// <summary>
        /// The actual limits start equal to the absolute ones, and the current value starts at the
        /// default.
        /// </summary>
        private void Add(PID parameterId, int defaultValue, int min, int max, int step, PID paramIdOn = PID.InvalidPID, PID paramIdAuto = PID.InvalidPID)
        {
            _parameters.Add(parameterId, new Parameter(defaultValue, defaultValue, min, max, min, max, step, (int)paramIdOn, (int)paramIdAuto));
        }

        /// <summary>
        /// An enumeration keeps only its allowed numbers, without range or step.
        /// </summary>
        private void Add(PID parameterId, int defaultValue, int[] allowedValues)
        {
            _parameters.Add(parameterId, new Parameter(defaultValue, defaultValue, allowedValues));
        }

        /// <summary>
        /// A bool gets its default as both its current and its default value.
        /// </summary>
        private void Add(PID parameterId, bool defaultValue)
        {
            _parameters.Add(parameterId, new Parameter(defaultValue, defaultValue));
        }

        /// <summary>
        /// A string gets its default as both its current and its default value.
        /// </summary>
        private void Add(PID parameterId, string defaultValue)
        {
            _parameters.Add(parameterId, new Parameter(defaultValue, defaultValue));
        }

        /// <summary>
        /// DravaRen rebuilds each 64-bit limit of a time stamp from its ActMin/AbsMin and
        /// ActMax/AbsMax halves.
        /// </summary>
        private void Add(PID parameterId, long defaultValue, long min, long max)
        {
            _parameters.Add(parameterId, new Parameter(defaultValue, defaultValue, min, max, true));
        }
    }
}
