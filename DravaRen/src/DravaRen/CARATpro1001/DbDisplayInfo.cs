/*
 * Builds a fixed lookup table, filled once in the constructor, that maps parameter IDs to their
 * display settings: a unit plus three integers that the private Add helper calls display step,
 * scaling divisor and decimal places. Callers read it through GetDisplayInfo, which returns the
 * stored DisplayInfo or null for any ID not listed here. Dictionary.Add throws ArgumentException
 * on a repeated key, so listing any PID twice makes the constructor throw; each ID may appear only
 * once.
 */
using System.Collections.Generic;
using DravaRen.Types;

namespace DravaRen.CARATpro1001
{
    /// <summary>
    /// Nothing here changes the table after construction, so one instance gives the same answer for
    /// a given ID every time it is asked.
    /// </summary>
    class DbDisplayInfo
    {
        /// <summary>
        /// Keyed by PID. GetDisplayInfo returns the stored object itself, so every caller asking
        /// for the same ID gets the same DisplayInfo instance.
        /// </summary>
        private Dictionary<PID, DisplayInfo> _displayInfo;

        public DbDisplayInfo()
        {
            // The dictionary must exist before the Add calls below. Every entry passes unit,
            // display step, scaling divisor and decimal places in that order, the same order as
            // the parameters of the Add helper.
            _displayInfo = new Dictionary<PID, DisplayInfo>();

            // therapy1
            _displayInfo.Add(PID.Therapy1_InspirationPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            // Each pressure entry in this block uses cmH2O, step 5, divisor 10 and one decimal
            // place. Each time entry in ms uses step 1, divisor 100 and one decimal place.
            _displayInfo.Add(PID.Therapy1_ExpirationPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy1_CPAPPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy1_SafetyVolumeAddPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy1_InspirationTime, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            // The expiration ratio is the only therapy entry with unit Counts and divisor 1, yet
            // it still asks for two decimal places, unlike any other therapy entry.
            _displayInfo.Add(PID.Therapy1_ExpirationRatio, new DisplayInfo(ParameterUnit.Counts, 5, 1, 2));
            // Tidal-volume and safety-volume entries share mlBTPS, step 1, divisor 10 and two
            // decimal places.
            _displayInfo.Add(PID.Therapy1_TidalVolume, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy1_AlarmTidalVolumeMax, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy1_AlarmTidalVolumeMin, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy1_PressureSupport, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy1_InspirationTimeMax, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy1_InspirationTimeMin, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy1_MaxPressureVolume, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy1_MinPressureVolume, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy1_AlarmPressureAberrationPositive, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy1_AlarmPressureAberrationNegative, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            // The minute-volume alarms match the tidal-volume entries except for their step, which
            // is 10 instead of 1.
            _displayInfo.Add(PID.Therapy1_AlarmMinuteVolumeMax, new DisplayInfo(ParameterUnit.mlBTPS, 10, 10, 2));
            _displayInfo.Add(PID.Therapy1_AlarmMinuteVolumeMin, new DisplayInfo(ParameterUnit.mlBTPS, 10, 10, 2));
            _displayInfo.Add(PID.Therapy1_InspirationTriggerIgnoreTime, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy1_SafetyVolume, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));

            // therapy2
            _displayInfo.Add(PID.Therapy2_InspirationPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            // The therapy2 block repeats therapy1 value for value under its own IDs. Settings are
            // not shared between blocks, so a change meant for every therapy set must be made in
            // all three.
            _displayInfo.Add(PID.Therapy2_ExpirationPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy2_CPAPPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy2_SafetyVolumeAddPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy2_InspirationTime, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy2_ExpirationRatio, new DisplayInfo(ParameterUnit.Counts, 5, 1, 2));
            _displayInfo.Add(PID.Therapy2_TidalVolume, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy2_AlarmTidalVolumeMax, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy2_AlarmTidalVolumeMin, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy2_PressureSupport, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy2_InspirationTimeMax, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy2_InspirationTimeMin, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy2_MaxPressureVolume, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy2_MinPressureVolume, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy2_AlarmPressureAberrationPositive, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy2_AlarmPressureAberrationNegative, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy2_AlarmMinuteVolumeMax, new DisplayInfo(ParameterUnit.mlBTPS, 10, 10, 2));
            _displayInfo.Add(PID.Therapy2_AlarmMinuteVolumeMin, new DisplayInfo(ParameterUnit.mlBTPS, 10, 10, 2));
            _displayInfo.Add(PID.Therapy2_InspirationTriggerIgnoreTime, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy2_SafetyVolume, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));

            // therapy3
            _displayInfo.Add(PID.Therapy3_InspirationPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            // Same values again for the therapy3 IDs; keep this block in line with the two above
            // when editing.
            _displayInfo.Add(PID.Therapy3_ExpirationPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy3_CPAPPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy3_SafetyVolumeAddPressure, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy3_InspirationTime, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy3_ExpirationRatio, new DisplayInfo(ParameterUnit.Counts, 5, 1, 2));
            _displayInfo.Add(PID.Therapy3_TidalVolume, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy3_AlarmTidalVolumeMax, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy3_AlarmTidalVolumeMin, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));
            _displayInfo.Add(PID.Therapy3_PressureSupport, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy3_InspirationTimeMax, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy3_InspirationTimeMin, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy3_MaxPressureVolume, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy3_MinPressureVolume, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy3_AlarmPressureAberrationPositive, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy3_AlarmPressureAberrationNegative, new DisplayInfo(ParameterUnit.cmH2O, 5, 10, 1));
            _displayInfo.Add(PID.Therapy3_AlarmMinuteVolumeMax, new DisplayInfo(ParameterUnit.mlBTPS, 10, 10, 2));
            _displayInfo.Add(PID.Therapy3_AlarmMinuteVolumeMin, new DisplayInfo(ParameterUnit.mlBTPS, 10, 10, 2));
            _displayInfo.Add(PID.Therapy3_InspirationTriggerIgnoreTime, new DisplayInfo(ParameterUnit.ms, 1, 100, 1));
            _displayInfo.Add(PID.Therapy3_SafetyVolume, new DisplayInfo(ParameterUnit.mlBTPS, 1, 10, 2));

            // user
            _displayInfo.Add(PID.User_TimePlot1TimeRange, new DisplayInfo(ParameterUnit.ms, 5, 1000, 0));
            // Each Min and Max pair below carries identical settings, so both limits of one
            // quantity show with the same unit, step and precision. Pressure limits here step by
            // 100, not by 5 as in the therapy blocks.
            _displayInfo.Add(PID.User_TimePlotPressureLimitMin, new DisplayInfo(ParameterUnit.cmH2O, 100, 10, 1));
            _displayInfo.Add(PID.User_TimePlotPressureLimitMax, new DisplayInfo(ParameterUnit.cmH2O, 100, 10, 1));
            // Flow limits use lpmBTPS, step 10, divisor 1000 and zero decimal places.
            _displayInfo.Add(PID.User_TimePlotFlowLimitMin, new DisplayInfo(ParameterUnit.lpmBTPS, 10, 1000, 0));
            _displayInfo.Add(PID.User_TimePlotFlowLimitMax, new DisplayInfo(ParameterUnit.lpmBTPS, 10, 1000, 0));
            // Volume limits use divisor 1 with three decimal places, while the therapy volume
            // entries use divisor 10 with two.
            _displayInfo.Add(PID.User_TimePlotVolumeLimitMin, new DisplayInfo(ParameterUnit.mlBTPS, 100, 1, 3));
            _displayInfo.Add(PID.User_TimePlotVolumeLimitMax, new DisplayInfo(ParameterUnit.mlBTPS, 100, 1, 3));
            _displayInfo.Add(PID.User_XYPlotPressureLimitMin, new DisplayInfo(ParameterUnit.cmH2O, 100, 10, 1));
            _displayInfo.Add(PID.User_XYPlotPressureLimitMax, new DisplayInfo(ParameterUnit.cmH2O, 100, 10, 1));
            _displayInfo.Add(PID.User_XYPlotFlowLimitMin, new DisplayInfo(ParameterUnit.lpmBTPS, 10, 1000, 0));
            _displayInfo.Add(PID.User_XYPlotFlowLimitMax, new DisplayInfo(ParameterUnit.lpmBTPS, 10, 1000, 0));
            _displayInfo.Add(PID.User_XYPlotVolumeLimitMin, new DisplayInfo(ParameterUnit.mlBTPS, 100, 1, 3));
            _displayInfo.Add(PID.User_XYPlotVolumeLimitMax, new DisplayInfo(ParameterUnit.mlBTPS, 100, 1, 3));

            // device
            _displayInfo.Add(PID.Device_StandbyTime, new DisplayInfo(ParameterUnit.ms, 20, 1, 0));

            // counter
            _displayInfo.Add(PID.Counter_CounterOperation, new DisplayInfo(ParameterUnit.Seconds, 1, 3600, 0));
            // Every counter entry, including the Fix variants, uses Seconds, step 1, divisor 3600
            // and zero decimal places; a new counter added with other values would be the only one
            // that differs.
            _displayInfo.Add(PID.Counter_CounterTherapyService, new DisplayInfo(ParameterUnit.Seconds, 1, 3600, 0));
            _displayInfo.Add(PID.Counter_CounterTherapy, new DisplayInfo(ParameterUnit.Seconds, 1, 3600, 0));
            _displayInfo.Add(PID.Counter_CounterTurbine, new DisplayInfo(ParameterUnit.Seconds, 1, 3600, 0));
            _displayInfo.Add(PID.Counter_CounterOperationFix, new DisplayInfo(ParameterUnit.Seconds, 1, 3600, 0));
            _displayInfo.Add(PID.Counter_CounterTherapyFix, new DisplayInfo(ParameterUnit.Seconds, 1, 3600, 0));

        }

        /// <summary>
        /// Checks the key before indexing because the Dictionary indexer throws
        /// KeyNotFoundException for a missing key. An ID without an entry therefore yields null
        /// rather than an exception.
        /// </summary>
        public DisplayInfo GetDisplayInfo(PID parameterId)
        {
            if (_displayInfo.ContainsKey(parameterId))
            {
                return _displayInfo[parameterId];
            }
            else
            {
                // Callers must test the result for null before using it, since any PID not added
                // in the constructor lands here.
                return null;
            }
        }

        /// <summary>
        /// Takes the same four settings in the same order as the inline DisplayInfo constructor
        /// calls and, like them, throws ArgumentException if parameterId is already in the table.
        /// </summary>
        private void Add(PID parameterId, ParameterUnit displayUnit, int displayStep, int scalingDivisor, int decimalPlaces)
        {
            _displayInfo.Add(parameterId, new DisplayInfo(displayUnit, displayStep, scalingDivisor, decimalPlaces));
        }
    }
}
