/*
 * Maps ventilation, device and user parameter identifiers to the physical unit each value is
 * expressed in, so a raw number can be labelled or interpreted. The whole table is filled once in
 * the constructor, and no public member changes it afterwards. The only read path is
 * GetParameterUnit, which falls back to ParameterUnit.none for any identifier that is not listed.
 * The three therapy blocks carry the same parameters with the same units, so a setting has one
 * unit whichever therapy slot holds it. Entries go in through Dictionary.Add, so listing the same
 * identifier twice makes construction throw an ArgumentException.
 */
using System.Collections.Generic;
using DravaRen.Types;

namespace DravaRen.CARATpro1001
{
    /// <summary>
    /// This provides functions for accessing the simulated database. More functions akin to a real database could be implemented.
    /// </summary>
    internal class DbUnits
    {
        // members

        private readonly Dictionary<PID, ParameterUnit> _parameterUnits;

        /// <summary>
        /// Constructor that adds the various defined parameter units.
        /// </summary>
        public DbUnits()
        {
            // Keying by PID turns each unit query into a hash lookup rather than a scan. Each
            // identifier may appear at most once, because a second Add with the same key throws.
            _parameterUnits = new Dictionary<PID, ParameterUnit>();

            // Therapy slot 1 uses these units: pressures in hPa; respiration frequency and
            // heart-rate alarms per minute; breath timings in milliseconds; apnoe wait times in
            // seconds; volumes in millilitres; leakage in litres per minute; FiO2, SpO2 and the
            // expiration trigger in percent.
            _parameterUnits.Add(PID.Therapy1_InspirationPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy1_ExpirationPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy1_CPAPPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy1_SafetyVolumeAddPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy1_RespirationFrequency, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy1_InspirationTime, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy1_ExpirationTriggerPercentage, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy1_TidalVolume, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy1_AlarmTidalVolumeMax, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy1_AlarmTidalVolumeMin, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy1_PressureSupport, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy1_InspirationTimeMax, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy1_InspirationTimeMin, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy1_AlarmLeakage, ParameterUnit.LiterPerMinute);
            _parameterUnits.Add(PID.Therapy1_MaxPressureVolume, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy1_MinPressureVolume, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy1_AlarmPressureAberrationPositive, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy1_AlarmPressureAberrationNegative, ParameterUnit.HectoPascal);
            // Apnoe wait times are in seconds while the inspiration times above are in
            // milliseconds, so the same duration differs by a factor of 1000 between these fields;
            // for example, 2 s is 2 here but 2000 for an inspiration time.
            _parameterUnits.Add(PID.Therapy1_AlarmApnoeWaitTime, ParameterUnit.Second);
            _parameterUnits.Add(PID.Therapy1_ApnoeWaitTime, ParameterUnit.Second);
            _parameterUnits.Add(PID.Therapy1_AlarmRespirationFrequencyMax, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy1_AlarmRespirationFrequencyMin, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy1_AlarmFiO2Max, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy1_AlarmFiO2Min, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy1_AlarmMinuteVolumeMax, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy1_AlarmMinuteVolumeMin, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy1_InspirationTriggerIgnoreTime, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy1_SafetyVolume, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy1_AlarmSpO2Min, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy1_AlarmSpO2Max, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy1_AlarmHeartRateMin, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy1_AlarmHeartRateMax, ParameterUnit.PerMinute);

            // Therapy slot 2 repeats slot 1 entry for entry with identical units. A new therapy
            // parameter has to be added to all three slots, or lookups for the slot that lacks it
            // return ParameterUnit.none.
            _parameterUnits.Add(PID.Therapy2_InspirationPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_ExpirationPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_CPAPPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_SafetyVolumeAddPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_RespirationFrequency, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy2_InspirationTime, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy2_ExpirationTriggerPercentage, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy2_TidalVolume, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy2_AlarmTidalVolumeMax, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy2_AlarmTidalVolumeMin, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy2_PressureSupport, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_InspirationTimeMax, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy2_InspirationTimeMin, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy2_AlarmLeakage, ParameterUnit.LiterPerMinute);
            _parameterUnits.Add(PID.Therapy2_MaxPressureVolume, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_MinPressureVolume, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_AlarmPressureAberrationPositive, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_AlarmPressureAberrationNegative, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy2_AlarmApnoeWaitTime, ParameterUnit.Second);
            _parameterUnits.Add(PID.Therapy2_ApnoeWaitTime, ParameterUnit.Second);
            _parameterUnits.Add(PID.Therapy2_AlarmRespirationFrequencyMax, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy2_AlarmRespirationFrequencyMin, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy2_AlarmFiO2Max, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy2_AlarmFiO2Min, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy2_AlarmMinuteVolumeMax, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy2_AlarmMinuteVolumeMin, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy2_InspirationTriggerIgnoreTime, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy2_SafetyVolume, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy2_AlarmSpO2Min, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy2_AlarmSpO2Max, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy2_AlarmHeartRateMin, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy2_AlarmHeartRateMax, ParameterUnit.PerMinute);

            // Therapy slot 3 uses the same layout and units as the first two slots.
            _parameterUnits.Add(PID.Therapy3_InspirationPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_ExpirationPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_CPAPPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_SafetyVolumeAddPressure, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_RespirationFrequency, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy3_InspirationTime, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy3_ExpirationTriggerPercentage, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy3_TidalVolume, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy3_AlarmTidalVolumeMax, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy3_AlarmTidalVolumeMin, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy3_PressureSupport, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_InspirationTimeMax, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy3_InspirationTimeMin, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy3_AlarmLeakage, ParameterUnit.LiterPerMinute);
            _parameterUnits.Add(PID.Therapy3_MaxPressureVolume, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_MinPressureVolume, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_AlarmPressureAberrationPositive, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_AlarmPressureAberrationNegative, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.Therapy3_AlarmApnoeWaitTime, ParameterUnit.Second);
            _parameterUnits.Add(PID.Therapy3_ApnoeWaitTime, ParameterUnit.Second);
            _parameterUnits.Add(PID.Therapy3_AlarmRespirationFrequencyMax, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy3_AlarmRespirationFrequencyMin, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy3_AlarmFiO2Max, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy3_AlarmFiO2Min, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy3_AlarmMinuteVolumeMax, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy3_AlarmMinuteVolumeMin, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy3_InspirationTriggerIgnoreTime, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.Therapy3_SafetyVolume, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.Therapy3_AlarmSpO2Min, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy3_AlarmSpO2Max, ParameterUnit.Percent);
            _parameterUnits.Add(PID.Therapy3_AlarmHeartRateMin, ParameterUnit.PerMinute);
            _parameterUnits.Add(PID.Therapy3_AlarmHeartRateMax, ParameterUnit.PerMinute);

            // Device and user display settings keep standby and key-lock times in seconds and all
            // brightness levels in percent.
            _parameterUnits.Add(PID.Device_StandbyTime, ParameterUnit.Second);
            _parameterUnits.Add(PID.User_BrightnessDisplay, ParameterUnit.Percent);
            _parameterUnits.Add(PID.User_BrightnessDisplayStandby, ParameterUnit.Percent);
            _parameterUnits.Add(PID.User_BrightnessTurningKnob, ParameterUnit.Percent);
            _parameterUnits.Add(PID.User_BrightnessLED, ParameterUnit.Percent);
            _parameterUnits.Add(PID.User_KeyLockTime, ParameterUnit.Second);
            // The time-plot range is in milliseconds, unlike the second-based standby and key-lock
            // times, so a 10 s range corresponds to 10000.
            _parameterUnits.Add(PID.User_TimePlot1TimeRange, ParameterUnit.Millisecond);
            _parameterUnits.Add(PID.User_TimePlotPressureLimitMin, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.User_TimePlotPressureLimitMax, ParameterUnit.HectoPascal);
            // Plot flow limits use litres per second, while the therapy leakage alarms use litres
            // per minute, so moving a value between them needs a factor of 60.
            _parameterUnits.Add(PID.User_TimePlotFlowLimitMin, ParameterUnit.LiterPerSecond);
            _parameterUnits.Add(PID.User_TimePlotFlowLimitMax, ParameterUnit.LiterPerSecond);
            _parameterUnits.Add(PID.User_TimePlotVolumeLimitMin, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.User_TimePlotVolumeLimitMax, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.User_TimePlotFiO2LimitMin, ParameterUnit.Percent);
            _parameterUnits.Add(PID.User_TimePlotFiO2LimitMax, ParameterUnit.Percent);
            _parameterUnits.Add(PID.User_XYPlotPressureLimitMin, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.User_XYPlotPressureLimitMax, ParameterUnit.HectoPascal);
            _parameterUnits.Add(PID.User_XYPlotFlowLimitMin, ParameterUnit.LiterPerSecond);
            _parameterUnits.Add(PID.User_XYPlotFlowLimitMax, ParameterUnit.LiterPerSecond);
            _parameterUnits.Add(PID.User_XYPlotVolumeLimitMin, ParameterUnit.Milliliter);
            _parameterUnits.Add(PID.User_XYPlotVolumeLimitMax, ParameterUnit.Milliliter);

            // Every operating, therapy and turbine counter is kept in seconds, so one hour of
            // operation corresponds to 3600.
            _parameterUnits.Add(PID.Counter_CounterOperation, ParameterUnit.Second);
            _parameterUnits.Add(PID.Counter_CounterTherapyService, ParameterUnit.Second);
            _parameterUnits.Add(PID.Counter_CounterTherapy, ParameterUnit.Second);
            _parameterUnits.Add(PID.Counter_CounterTurbine, ParameterUnit.Second);
            _parameterUnits.Add(PID.Counter_CounterOperationFix, ParameterUnit.Second);
            _parameterUnits.Add(PID.Counter_CounterTherapyFix, ParameterUnit.Second);

            // Only the relative battery capacity gets a unit here, in percent. Other battery
            // values, such as the remaining runtimes, have no entry and resolve to
            // ParameterUnit.none.
            _parameterUnits.Add(PID.Accu_ActualBatteryCapacityRelative, ParameterUnit.Percent);
        }

        /// <summary>
        /// Returns the unit of the parameter, or ParameterUnit.none if it has no entry.
        /// </summary>
        public ParameterUnit GetParameterUnit(PID parameterId)
        {
            // An unknown identifier is not an error: the ContainsKey check keeps the indexer from
            // throwing KeyNotFoundException and yields ParameterUnit.none instead. For example,
            // PID.Identity_SerialNumber has no entry and returns none, while
            // PID.Therapy2_TidalVolume returns Milliliter.
            return _parameterUnits.ContainsKey(parameterId) ? _parameterUnits[parameterId] : ParameterUnit.none;
        }

        /// <summary>
        /// Adds parameter units to the list of parameter units
        /// </summary>
        /// <param name="parameterId">parameter id</param>
        /// <param name="unit">unit of the parameter</param>
        private void Add(PID parameterId, ParameterUnit unit)
        {
            // Dictionary.Add rejects an identifier that is already present with an
            // ArgumentException, so each parameter can be given a unit only once. To change a
            // unit, edit the existing entry rather than adding a second one.
            _parameterUnits.Add(parameterId, unit);
        }

    }
}
