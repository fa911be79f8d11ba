/*
 * Fills the lookup tables that turn enum values into TranslationEntryId values. The enums cover
 * device parameters, units, parameter categories, groups and sets, date parts, log event groups,
 * status and error codes, user roles, device groups, print options, compliance scores and genders.
 * CreateTranslationMapping assigns a new Dictionary to each table field, so the fields hold
 * nothing until it runs, and a second call replaces them. DataName values get two tables: one with
 * a single entry per name, and one with an ordered list of entries, built by an initializer and
 * then extended by Add calls. Many keys share one entry, so no table can be read backwards to a
 * unique key.
 */
using System.Collections.Generic;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.TLV;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;

namespace easySET.LookupTablesXml
{
    partial class TranslationMapping : BaseSingleton<TranslationMapping>
    {
        #region ---------------- Methods ----------------------

        /// <summary>
        /// Builds each table by direct assignment, so existing dictionaries are replaced, never
        /// merged. Collection initializers call Dictionary.Add. A key written twice in one
        /// initializer, or passed again to a later _dictEventToTranslation.Add, therefore throws
        /// ArgumentException. The method then stops, leaving the tables assigned so far new and the
        /// rest unchanged. Order matters only for _dictEventToTranslation, whose trailing Add calls
        /// need the instance its initializer created. Keys left out of a table are absent from it;
        /// for example DataName.ApplicationType has an event entry but no entry in
        /// _dictParaToTranslation.
        /// </summary>
        private void CreateTranslationMapping()
        {
            // ------------------------
            _dictParaToTranslation = new Dictionary<DataName, TranslationEntryId>
            {
                #region ---------------------------------------------- Others -----------------------------------------------
                { DataName.AddresDeviceSpecificData, TranslationEntryId.Address },
                { DataName.BahmtaOperationHoursCounter, TranslationEntryId.BahmtaOperationHoursCounter},
                { DataName.BlowAwayCounter, TranslationEntryId.VentilatorCyclesCounter },
                { DataName.CaratCustomerAlarmPressureMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmPressureMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmTidalVolumeMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmTidalVolumeMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmRespirationRateMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmRespirationRateMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmOnState, TranslationEntryId.Status },
                { DataName.CaratCustomerAlarmLeakageVolumeMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmLeakageVolumeMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmMinuteVentilationMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmMinuteVentilationMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmEtc02MaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmEtc02MinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmCo2HighMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmCo2HighMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmCo2LowMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmCo2LowMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmO2HighMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmO2HighMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmO2LowMaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmO2LowMinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratCustomerAlarmRespirationRatio1MaxLimit, TranslationEntryId.MaxLimit },
                { DataName.CaratCustomerAlarmRespirationRatio1MinLimit, TranslationEntryId.MinLimit },
                { DataName.CaratMeasurementMode, TranslationEntryId.MeasurementMode },
                { DataName.CaratSamplingFlow, TranslationEntryId.SamplingFlow },
                { DataName.CaratWindowsOfCalculations, TranslationEntryId.WindowsOfCalculationsInS },
                { DataName.CurveSegmentControl, TranslationEntryId.CurveRecording },
                { DataName.CurveSegmentControl2, TranslationEntryId.CurveRecording },
                { DataName.ErrorCounter, TranslationEntryId.ErrorCounter },
                { DataName.ErrorValue, TranslationEntryId.ErrorValue },
                { DataName.GasSupply, TranslationEntryId.GasSupply },
                { DataName.Humidifier, TranslationEntryId.Humidifier },
                { DataName.HumidifierCleaningInstructionCounter, TranslationEntryId.HumidifierCleaningInstructionCounter },
                { DataName.IdentificationDeviceSpecificData, TranslationEntryId.IdentificationDeviceSpecificData },
                { DataName.NoNameString, TranslationEntryId.ST_NameOfPersonCreatingData },
                { DataName.OnStateCarat1, TranslationEntryId.OnStatusCarat1 },
                { DataName.OnStateCarat2, TranslationEntryId.OnStatusCarat2 },
                { DataName.PatientId, TranslationEntryId.PatientId },
                { DataName.PhoneDeviceSpecificData, TranslationEntryId.PhoneDeviceSpecificData },
                { DataName.PulseCarat1, TranslationEntryId.Pulse },
                { DataName.PulseCarat2, TranslationEntryId.Pulse },
                { DataName.RestartedHoursCounter, TranslationEntryId.VentilatorRunningHoursCounter },
                { DataName.RestartedStartsCounter, TranslationEntryId.VentilatorStartsCounter },
                { DataName.SamplingFlowCarat1, TranslationEntryId.SamplingFlow },
                { DataName.SamplingFlowCarat2, TranslationEntryId.SamplingFlow },
                { DataName.SpontaneousMandatoryControl, TranslationEntryId.SpontaneousMandatoryControl },
                { DataName.TherapyPressure, TranslationEntryId.Therapy },
                { DataName.UnitPumpCyclesCounter, TranslationEntryId.PumpCyclesCounter },
                { DataName.VentilationMode, TranslationEntryId.VentilationMode },
                { DataName.VentilationModeDescriptive, TranslationEntryId.VentilationMode },
                #endregion
                #region ---------------------------------------------- Alarm ------------------------------------------------
                { DataName.AlarmPhysicalConnectionLeakageVolumeHighLimit, TranslationEntryId.AlarmLimitNotReachedLeakage },
                { DataName.AlarmPressureLowNominalHigh, TranslationEntryId.AlarmLimitNotReachedPressure },
                { DataName.AlarmPressureLowNominalLow, TranslationEntryId.AlarmLimitNotReachedPressure },
                { DataName.AlarmPressureNominalHighHigh, TranslationEntryId.AlarmLimitReachedPressure },
                { DataName.AlarmPressureNominalLowLow, TranslationEntryId.AlarmLimitReachedPressure },
                { DataName.AlarmRestartStopEvent, TranslationEntryId.AlarmRestartStopEvent },
                { DataName.AlarmTidalVolumeHighNominalHigh, TranslationEntryId.AlarmLimitReachedTidalVolume },
                { DataName.AlarmTidalVolumeHighNominalLow, TranslationEntryId.AlarmLimitNotReachedTidalVolume },
                { DataName.AlarmTidalVolumeLowNominalHigh, TranslationEntryId.AlarmLimitReachedTidalVolume },
                { DataName.AlarmTidalVolumeLowNominalLow, TranslationEntryId.AlarmLimitNotReachedTidalVolume },
                { DataName.AlarmVentilationRateHighNominalHigh, TranslationEntryId.AlarmLimitReachedBackUpBreathRateProbe },
                { DataName.AlarmVentilationRateHighNominalLow, TranslationEntryId.AlarmLimitNotReachedBackUpBreathRateProbe },
                { DataName.AlarmVentilationRateLowNominalHigh, TranslationEntryId.AlarmLimitReachedBackUpBreathRateProbe },
                { DataName.AlarmVentilationRateLowNominalLow, TranslationEntryId.AlarmLimitNotReachedBackUpBreathRateProbe },
                { DataName.AlarmMinuteVentilationHighNominalHigh, TranslationEntryId.AlarmLimitReachedMinuteVolume },
                { DataName.AlarmMinuteVentilationHighNominalLow, TranslationEntryId.AlarmLimitNotReachedMinuteVolume },
                { DataName.AlarmMinuteVentilationLowNominalHigh, TranslationEntryId.AlarmLimitReachedMinuteVolume },
                { DataName.AlarmMinuteVentilationLowNominalLow, TranslationEntryId.AlarmLimitNotReachedMinuteVolume },
                { DataName.AlarmEtco2HighNominalHigh, TranslationEntryId.AlarmLimitReachedECo2 },
                { DataName.AlarmEtco2HighNominalLow, TranslationEntryId.AlarmLimitNotReachecdECo2 },
                { DataName.AlarmEtco2LowNominalHigh, TranslationEntryId.AlarmLimitReachedECo2 },
                { DataName.AlarmEtco2LowNominalLow, TranslationEntryId.AlarmLimitNotReachecdECo2 },
                { DataName.AlarmCo2HighNominalHigh, TranslationEntryId.AlarmLimitReachedInspiratoryCo2 },
                { DataName.AlarmCo2HighNominalLow, TranslationEntryId.AlarmLimitNotReachedInspiratoryCo2 },
                { DataName.AlarmCo2LowNominalHigh, TranslationEntryId.AlarmLimitReachedInspiratoryCo2 },
                { DataName.AlarmCo2LowNominalLow, TranslationEntryId.AlarmLimitNotReachedInspiratoryCo2 },
                { DataName.AlarmO2HighNominalHigh, TranslationEntryId.AlarmLimitReachedEOx },
                { DataName.AlarmO2HighNominalLow, TranslationEntryId.AlarmLimitNotReachedEOx },
                { DataName.AlarmO2LowNominalHigh, TranslationEntryId.AlarmLimitReachedEOx },
                { DataName.AlarmO2LowNominalLow, TranslationEntryId.AlarmLimitNotReachedEOx },
                { DataName.AlarmCaratRespirationRatioHighNominalHigh, TranslationEntryId.AlarmLimitReachedRecipiratoryQuotient },
                { DataName.AlarmCaratRespirationRatioHighNominalLow, TranslationEntryId.AlarmLimitNotReachedRecipiratoryQuotient },
                { DataName.AlarmCaratRespirationRatioLowNominalHigh, TranslationEntryId.AlarmLimitReachedRecipiratoryQuotient },
                { DataName.AlarmCaratRespirationRatioLowNominalLow, TranslationEntryId.AlarmLimitNotReachedRecipiratoryQuotient },
                #endregion
                #region ---------------------------------------------- Notification ------------------------------------------------
                { DataName.NotificationAccuReminderThreshold, TranslationEntryId.AccuReminderThreshold },
                { DataName.NotificationAccuReminderThresholdMinutes, TranslationEntryId.AccuReminderThreshold },
                { DataName.NotificationAccuReminderActive, TranslationEntryId.AccuReminderActive },
                { DataName.NotificationAccuReminderActiveModeIsAlways, TranslationEntryId.AccuReminderActive },
                { DataName.NotificationHumidifierReminderActive, TranslationEntryId.HumidifierCleaningReminderOnState },
                { DataName.NotificationHumidifierReminderActiveModeIsAlways, TranslationEntryId.HumidifierCleaningReminderOnState },
                { DataName.NotificationHumidifierReminderActiveHumidifierOn, TranslationEntryId.HumidifierCleaningReminderOnState },
                { DataName.NotificationSelectableButtonActive, TranslationEntryId.NotificationSelectableButtonActive },
                #endregion
                #region ---------------------------------------------- SpO2 or Sat O2------------------------------------------------
                { DataName.AlarmOnStateSpO2, TranslationEntryId.AlarmOnStatusSpO2 },
                { DataName.AlarmOnStateSat02, TranslationEntryId.AlarmOnStatusSat02 },
                { DataName.AlarmOxygenSaturationSpO2HighMax, TranslationEntryId.AlarmLimitReachedSpo2 },
                { DataName.AlarmOxygenSaturationSat02HighMax, TranslationEntryId.AlarmLimitReachedSat02 },
                { DataName.AlarmOxygenSaturationSpO2HighMin, TranslationEntryId.AlarmLimitNotReachedSpo2 },
                { DataName.AlarmOxygenSaturationSat02HighMin, TranslationEntryId.AlarmLimitNotReachedSat02 },
                { DataName.AlarmOxygenSaturationSpO2LowMax, TranslationEntryId.AlarmLimitReachedSpo2 },
                { DataName.AlarmOxygenSaturationSat02LowMax, TranslationEntryId.AlarmLimitReachedSat02 },
                { DataName.AlarmOxygenSaturationSpO2LowMin, TranslationEntryId.AlarmLimitNotReachedSpo2 },
                { DataName.AlarmOxygenSaturationSat02LowMin, TranslationEntryId.AlarmLimitNotReachedSat02 },
                #endregion

            };

            // --------------------- Unterparas ---------------------------

            _dictParaUnitToTranslation = new Dictionary<Unit, TranslationEntryId>
            {
                { Unit.Cm_H20, TranslationEntryId.UnitCM_H2O },
                { Unit.Cm_H20_s, TranslationEntryId.UnitCM_H2Os },
                { Unit.hPa, TranslationEntryId.UnitHPa },
                { Unit.hPa_s, TranslationEntryId.UnitHPas },
                { Unit.Mm_H20, TranslationEntryId.UnitMM_H2O },
                { Unit.Mm_H20_s, TranslationEntryId.UnitMM_H2Os },
                { Unit.A, TranslationEntryId.UnitA },
                { Unit.b_min, TranslationEntryId.Unitb_p_min },
                { Unit.bar, TranslationEntryId.Unitbar },
                { Unit.bar_s, TranslationEntryId.Unitbars },
                { Unit.degC, TranslationEntryId.UnitdegC },
                { Unit.kPa, TranslationEntryId.UnitkPa },
                { Unit.kPa_s, TranslationEntryId.UnitkPas },
                { Unit.l, TranslationEntryId.Unitl },
                { Unit.l_min, TranslationEntryId.Unitl_p_min },
                { Unit.ms, TranslationEntryId.Unitms },
                { Unit.mbar, TranslationEntryId.Unitmbar },
                { Unit.mbar_s, TranslationEntryId.Unitmbars },
                { Unit.ml, TranslationEntryId.Unitml },
                { Unit.ml_min, TranslationEntryId.Unitml_p_min },
                { Unit.mmHg, TranslationEntryId.UnitmmHg },
                { Unit.mmHg_s, TranslationEntryId.UnitmmHgs },
                { Unit.min, TranslationEntryId.Unitmin },
                { Unit.mins, TranslationEntryId.UnitmigibleMinutesSinceInceptionInP },
                { Unit.percent, TranslationEntryId.Unit__p },
                { Unit.s, TranslationEntryId.Units },
                { Unit.empty, TranslationEntryId.Unit_undefinied },
            };
            // ActiveTherapyParameterSet and AllTherapyParameterSets both resolve to
            // TherapyDataActivePatient, so a caption taken from this table cannot tell the two
            // categories apart. OtherParameter and ParameterPatient get distinct entries,
            // DataPatient and Patient. A ParameterCategoryName value not listed here has no entry.
            _dictParaCategoryToTranslation = new Dictionary<ParameterCategoryName, TranslationEntryId>
            {
                { ParameterCategoryName.ActiveTherapyParameterSet, TranslationEntryId.TherapyDataActivePatient },
                { ParameterCategoryName.AllTherapyParameterSets, TranslationEntryId.TherapyDataActivePatient },
                { ParameterCategoryName.OtherParameter, TranslationEntryId.DataPatient },
                { ParameterCategoryName.ParameterPatient, TranslationEntryId.Patient }
            };
            // Most groups map to an entry spelled like the group name. ComfortGroup resolves to
            // ComfortSettings, and the two Carat groups resolve to entries spelled CARAT in
            // capitals. When tracing which text a group gets, search for the entry ID on the
            // right, not the group name. Each group has its own entry, so no two groups share a
            // caption here.
            _dictParaGroupToTranslation = new Dictionary<ParameterGroupName, TranslationEntryId>
            {
                { ParameterGroupName.CaratRespirationParameter, TranslationEntryId.CARATRespirationParameter },
                { ParameterGroupName.CaratAlarmParameter, TranslationEntryId.CARATAlarmParameter },
                { ParameterGroupName.TimesCountersGroup, TranslationEntryId.TimesCountersGroup },
                { ParameterGroupName.AccuGroup, TranslationEntryId.AccuGroup },
                { ParameterGroupName.TherapyGroup, TranslationEntryId.TherapyGroup },
                { ParameterGroupName.NotificationGroup, TranslationEntryId.NotificationGroup },
                { ParameterGroupName.ComfortGroup, TranslationEntryId.ComfortSettings },
                { ParameterGroupName.CommonGroup, TranslationEntryId.CommonGroup },
            };
            // Each parameter set has its own entry; no entry ID appears twice in this table.
            // Several names differ from their keys: TherapySet_1 to TherapySet_3 map to
            // TherapySetOne, TherapySetTwo and TherapySetThree, DeviceSet to DevicesParameterSet,
            // ServiceSet to ServiceParameterSet and AccuSet to DataOfMainsOperation. The plain
            // TherapySet is a separate key from the numbered ones and resolves to
            // TherapyParameterSet.
            _dictParaSetToTranslation = new Dictionary<ParameterSetName, TranslationEntryId>
            {
                { ParameterSetName.PCV, TranslationEntryId.PCV },
                { ParameterSetName.PSV, TranslationEntryId.PSV },
                { ParameterSetName.SIMVP, TranslationEntryId.SIMVP },
                { ParameterSetName.SIMVV, TranslationEntryId.SIMVV },
                { ParameterSetName.VCV, TranslationEntryId.VCV },
                { ParameterSetName.SIMV, TranslationEntryId.SIMV },
                { ParameterSetName.ServiceSet, TranslationEntryId.ServiceParameterSet },
                { ParameterSetName.TherapySet_1, TranslationEntryId.TherapySetOne },
                { ParameterSetName.TherapySet_2, TranslationEntryId.TherapySetTwo },
                { ParameterSetName.TherapySet_3, TranslationEntryId.TherapySetThree },
                { ParameterSetName.CommonSet, TranslationEntryId.CommonParameterSet },
                { ParameterSetName.CounterSet, TranslationEntryId.CounterParameterSet },
                { ParameterSetName.DeviceSet, TranslationEntryId.DevicesParameterSet },
                { ParameterSetName.AccuSet, TranslationEntryId.DataOfMainsOperation },
                { ParameterSetName.ComfortSet, TranslationEntryId.ComfortSettingSet },
                { ParameterSetName.TherapySet, TranslationEntryId.TherapyParameterSet  },
                { ParameterSetName.HumidifierSet, TranslationEntryId.HumidifierSet  },
                { ParameterSetName.AlarmClockSet, TranslationEntryId.AlarmClockSet  },
                { ParameterSetName.NotificationSet, TranslationEntryId.NotificationSet },
            };
            // Only three display styles have an entry. Time and TimeWithoutSecond both resolve to
            // ST_Time, so this table gives the same caption whether or not seconds are part of the
            // style. Date has its own entry. Any other ParameterStyle value has no entry here.
            _dictParaStyleToTranslation = new Dictionary<ParameterStyle, TranslationEntryId>
            {
                { ParameterStyle.Date, TranslationEntryId.Date },
                { ParameterStyle.TimeWithoutSecond, TranslationEntryId.ST_Time },
                { ParameterStyle.Time, TranslationEntryId.ST_Time },
            };
            // EnumMonth.January maps to LongNameMonth1 and so on in calendar order, so the digit
            // in the entry name equals the month number; for example October maps to
            // LongNameMonth10. Each pair is written out explicitly, so the order of these lines
            // does not matter. Swapping two entry IDs would swap the month names shown.
            _dictMonthToTranslation = new Dictionary<EnumMonth, TranslationEntryId>
            {
                { EnumMonth.January, TranslationEntryId.LongNameMonth1 },
                { EnumMonth.February, TranslationEntryId.LongNameMonth2 },
                { EnumMonth.March, TranslationEntryId.LongNameMonth3 },
                { EnumMonth.April, TranslationEntryId.LongNameMonth4 },
                { EnumMonth.May, TranslationEntryId.LongNameMonth5 },
                { EnumMonth.June, TranslationEntryId.LongNameMonth6 },
                { EnumMonth.July, TranslationEntryId.LongNameMonth7 },
                { EnumMonth.August, TranslationEntryId.LongNameMonth8 },
                { EnumMonth.September, TranslationEntryId.LongNameMonth9 },
                { EnumMonth.October, TranslationEntryId.LongNameMonth10 },
                { EnumMonth.November, TranslationEntryId.LongNameMonth11 },
                { EnumMonth.December, TranslationEntryId.LongNameMonth12 },
            };
            // Same pattern as the long month table, but keyed by the separate ShortMonth enum and
            // pointing at ShortNameMonth1 to ShortNameMonth12; for example March maps to
            // ShortNameMonth3. The key type is ShortMonth, so an EnumMonth value will not compile
            // as a key here without first being converted.
            _dictShortMonthToTranslation = new Dictionary<ShortMonth, TranslationEntryId>
            {
                { ShortMonth.January, TranslationEntryId.ShortNameMonth1 },
                { ShortMonth.February, TranslationEntryId.ShortNameMonth2 },
                { ShortMonth.March, TranslationEntryId.ShortNameMonth3 },
                { ShortMonth.April, TranslationEntryId.ShortNameMonth4 },
                { ShortMonth.May, TranslationEntryId.ShortNameMonth5 },
                { ShortMonth.June, TranslationEntryId.ShortNameMonth6 },
                { ShortMonth.July, TranslationEntryId.ShortNameMonth7 },
                { ShortMonth.August, TranslationEntryId.ShortNameMonth8 },
                { ShortMonth.September, TranslationEntryId.ShortNameMonth9 },
                { ShortMonth.October, TranslationEntryId.ShortNameMonth10 },
                { ShortMonth.November, TranslationEntryId.ShortNameMonth11 },
                { ShortMonth.December, TranslationEntryId.ShortNameMonth12 },
            };
            // Seven weekday keys, Monday through Sunday, each map to its own ST_ entry. Although
            // the key type is ShortDay, the entry IDs carry no Short prefix, unlike the
            // ShortNameMonth entries above. The table is keyed by day name, not by a number, so
            // the week's starting day plays no part in the lookup.
            _dictShortDayToTranslation = new Dictionary<ShortDay, TranslationEntryId>
            {
                { ShortDay.Monday, TranslationEntryId.ST_Monday },
                { ShortDay.Tuesday, TranslationEntryId.ST_Tuesday },
                { ShortDay.Wednesday, TranslationEntryId.ST_Wednesday },
                { ShortDay.Thursday, TranslationEntryId.ST_Thursday },
                { ShortDay.Friday, TranslationEntryId.ST_Friday },
                { ShortDay.Saturday, TranslationEntryId.ST_Saturday },
                { ShortDay.Sunday, TranslationEntryId.ST_Sunday },
            };
            // Several pairs differ in name: SetModification shows Change, LastEntry shows
            // TransferFinished, LastSuccessfullyTransferedSeriesStarted shows
            // DataOfLastSuccessfulSeries, and Abbruch shows SeriesCanceled. The key type is the
            // nested DeviceLogs.Discontinuous.EventGroupName, fully qualified on every line. Each
            // event group in the table has its own distinct entry.
            _dictEntryTypeToTranslation = new Dictionary<DeviceLogs.Discontinuous.EventGroupName, TranslationEntryId>
            {
                { DeviceLogs.Discontinuous.EventGroupName.Alarm, TranslationEntryId.Alarm },
                { DeviceLogs.Discontinuous.EventGroupName.CustomerAlarm, TranslationEntryId.CustomerAlarm },
                { DeviceLogs.Discontinuous.EventGroupName.SetModification, TranslationEntryId.Change },
                { DeviceLogs.Discontinuous.EventGroupName.CarTriggered, TranslationEntryId.CarTriggered },
                { DeviceLogs.Discontinuous.EventGroupName.CybTriggered, TranslationEntryId.CybTriggered },
                { DeviceLogs.Discontinuous.EventGroupName.StartedDevice, TranslationEntryId.StartedDevice },
                { DeviceLogs.Discontinuous.EventGroupName.StoppedDevice, TranslationEntryId.StoppedDevice },
                { DeviceLogs.Discontinuous.EventGroupName.Serial, TranslationEntryId.Serial },
                { DeviceLogs.Discontinuous.EventGroupName.Error, TranslationEntryId.Error },
                { DeviceLogs.Discontinuous.EventGroupName.Abbruch,TranslationEntryId.SeriesCanceled },
                { DeviceLogs.Discontinuous.EventGroupName.LastEntry,TranslationEntryId.TransferFinished },
                { DeviceLogs.Discontinuous.EventGroupName.LastSuccessfullyTransferedSeriesStarted,TranslationEntryId.DataOfLastSuccessfulSeries },
                { DeviceLogs.Discontinuous.EventGroupName.TakenOverFromPreviousVentSeries, TranslationEntryId.TakenOverFromPreviousVentilationSeries },

            };
            // Covers the three charging voltage states of ValuesActualStatusAccuData: unknown, off
            // and on. Each maps to an entry named exactly like its enum member. Any other value of
            // that enum has no entry here.
            _dictAccuStatus = new Dictionary<ValuesActualStatusAccuData, TranslationEntryId>
            {
                { ValuesActualStatusAccuData.ChargingVoltageStatusUnknown, TranslationEntryId.ChargingVoltageStatusUnknown },
                { ValuesActualStatusAccuData.ChargingVoltageStatusOff, TranslationEntryId.ChargingVoltageStatusOff },
                { ValuesActualStatusAccuData.ChargingVoltageStatusOn, TranslationEntryId.ChargingVoltageStatusOn }
            };
            // Each change source, Device, RemoteControl or ManufacturingInformation, maps one to
            // one to an entry of the same name, so three different sources give three different
            // captions.
            _dictSourceOfChange = new Dictionary<ValuesSourceOfChange, TranslationEntryId>
            {
                { ValuesSourceOfChange.Device, TranslationEntryId.Device },
                { ValuesSourceOfChange.RemoteControl, TranslationEntryId.RemoteControl },
                { ValuesSourceOfChange.ManufacturingInformation, TranslationEntryId.ManufacturingInformation }
            };
            // The humidifier states collapse. The plain HumidifierDisabled and its four suffixed
            // variants (ReleaseMode, StandbyDevice, NoTherapy, ServiceMode) all resolve to
            // HumidifierDisabled, so the caption does not show why the humidifier is disabled.
            // Unknown maps to the general Undefined entry, not to a humidifier-specific one.
            // CommunicationError and OptionNotAvailable keep same-named entries.
            _dictHumidifierStatus = new Dictionary<ValuesHumidifierStatus, TranslationEntryId>
            {
                { ValuesHumidifierStatus.Unknown, TranslationEntryId.Undefined },
                { ValuesHumidifierStatus.CommunicationError, TranslationEntryId.CommunicationError },
                { ValuesHumidifierStatus.HumidifierConnectedBayconRaceway, TranslationEntryId.HumidifierConnectedBayconRaceway },
                { ValuesHumidifierStatus.OptionNotAvailable, TranslationEntryId.OptionNotAvailable },
                { ValuesHumidifierStatus.HumidifierDisabled, TranslationEntryId.HumidifierDisabled },
                { ValuesHumidifierStatus.HumidifierDisabledReleaseMode, TranslationEntryId.HumidifierDisabled },
                { ValuesHumidifierStatus.HumidifierDisabledStandbyDevice, TranslationEntryId.HumidifierDisabled },
                { ValuesHumidifierStatus.HumidifierDisabledNoTherapy, TranslationEntryId.HumidifierDisabled },
                { ValuesHumidifierStatus.HumidifierDisabledServiceMode, TranslationEntryId.HumidifierDisabled }
            };
            // Maps error and stop codes to captions one to one, with each entry ID spelled exactly
            // like its enum member. That makes a missing pair easy to spot by comparing names.
            // Nothing checks that every ValuesOfErrors member is covered, and an error value left
            // out here has no caption entry.
            _dictErrorValues = new Dictionary<ValuesOfErrors, TranslationEntryId>
            {
                { ValuesOfErrors.UnknownReasonForStop, TranslationEntryId.UnknownReasonForStop },
                { ValuesOfErrors.StopsOvertemperatureError, TranslationEntryId.StopsOvertemperatureError },
                { ValuesOfErrors.StopsPressureDifferenceTooSmall, TranslationEntryId.StopsPressureDifferenceTooSmall },
                { ValuesOfErrors.StopsPressureDifferenceTooBig, TranslationEntryId.StopsPressureDifferenceTooBig },
                { ValuesOfErrors.StopsLoadTimeToShort, TranslationEntryId.StopsLoadTimeToShort },
                { ValuesOfErrors.StopsActivationCountInThatTimeToLarge, TranslationEntryId.StopsActivationCountInThatTimeToLarge },
                { ValuesOfErrors.StopsErrorInParameterRange, TranslationEntryId.StopsErrorInParameterRange },
                { ValuesOfErrors.StopsTimingError, TranslationEntryId.StopsTimingError },
                { ValuesOfErrors.StopsMissingSegment, TranslationEntryId.StopsMissingSegment },
                { ValuesOfErrors.StopsToShortActiveCountInThatTime, TranslationEntryId.StopsToShortActiveCountInThatTime },
                { ValuesOfErrors.StopsToLongActiveCountInThatTime, TranslationEntryId.StopsToLongActiveCountInThatTime },
                { ValuesOfErrors.NoMeasurementsFound, TranslationEntryId.NoMeasurementsFound },
                { ValuesOfErrors.EndOfLastCycleMissedStopped, TranslationEntryId.EndOfLastCycleMissedStopped },
                { ValuesOfErrors.StopsSwitchOff, TranslationEntryId.StopsSwitchOff },
                { ValuesOfErrors.StopsAveragePressureHasNotBeenReachedWithinTheMaxCycleTimeDuringLearnMode, TranslationEntryId.StopsAveragePressureHasNotBeenReachedWithinTheMaxCycleTimeDuringLearnMode },
                { ValuesOfErrors.StopsForPressureWasBelongTheIntervalAdmittedBecauseOfTimeOver, TranslationEntryId.StopsForPressureWasBelongTheIntervalAdmittedBecauseOfTimeOver },
                { ValuesOfErrors.StartLoadingIsNotPossible, TranslationEntryId.StartLoadingIsNotPossible },
                { ValuesOfErrors.StopBecauseVentilatorSwitchingTimeIsTooSmall, TranslationEntryId.StopBecauseVentilatorSwitchingTimeIsTooSmall },
                { ValuesOfErrors.StopBecauseVentilatorSwitchingTimeIsTooBig, TranslationEntryId.StopBecauseVentilatorSwitchingTimeIsTooBig },
                { ValuesOfErrors.StopBecauseOvertemperature, TranslationEntryId.StopBecauseOvertemperature },
                { ValuesOfErrors.StopBecauseVentilatorLoadTimeIsTooSmall, TranslationEntryId.StopBecauseVentilatorLoadTimeIsTooSmall },
                { ValuesOfErrors.StopBecauseToMuchLoading, TranslationEntryId.StopBecauseToMuchLoading },
                { ValuesOfErrors.BecauseChargingWasStoppedForPresetCapacity, TranslationEntryId.BecauseChargingWasStoppedForPresetCapacity },
                { ValuesOfErrors.DueToIncreasedAccuCurrentConsumptionTheBackupTimeIsReducedByAboutTenMinutes, TranslationEntryId.DueToIncreasedAccuCurrentConsumptionTheBackupTimeIsReducedByAboutTenMinutes },
                { ValuesOfErrors.BecauseOfTooHighTemperatureIncreaseDuringChargingTheMaximumPossibleChargingCapacityIsLimited, TranslationEntryId.BecauseOfTooHighTemperatureIncreaseDuringChargingTheMaximumPossibleChargingCapacityIsLimited }
            };
            // Charge end reasons to captions. The time-over case is renamed: StopBecauseTimeIsOver
            // resolves to BecauseTimeIsOver, while the capacity-reached and user-stopped cases
            // keep their full names as entry IDs.
            _dictChargeEndReason = new Dictionary<ValuesChargeAccuEndReason, TranslationEntryId>
            {
                { ValuesChargeAccuEndReason.StopBecauseTimeIsOver, TranslationEntryId.BecauseTimeIsOver },
                { ValuesChargeAccuEndReason.StopBecauseChargeCapacityIsReached, TranslationEntryId.StopBecauseChargeCapacityIsReached },
                { ValuesChargeAccuEndReason.StopBecauseUserHasStoppedCharging, TranslationEntryId.StopBecauseUserHasStoppedCharging }
            };
            // User roles are shown under role captions whose names do not match the enum names,
            // for example MedicalStaff maps to RoleHospital. Changing one of these entries changes the
            // role text the user sees.
            _dictUserTypeToTranslation = new Dictionary<easySET.UserManagement.UserType, TranslationEntryId>
            {
                { easySET.UserManagement.UserType.Normal, TranslationEntryId.RoleCustomer},
                { easySET.UserManagement.UserType.Intern, TranslationEntryId.RoleHomecare},
                { easySET.UserManagement.UserType.MedicalStaff, TranslationEntryId.RoleHospital},
                { easySET.UserManagement.UserType.ServiceIntern, TranslationEntryId.RoleSupport},
                { easySET.UserManagement.UserType.Service, TranslationEntryId.RoleDistributor}
            };
            // CarAry maps to an entry of the same name, CARATFACELIFT to CarOne and CARATDuo to
            // CarDuo. DeviceGroupName.Unknown has its own UnknownDevice entry, so a group reported
            // as Unknown still gets a caption. Other DeviceGroupName values have no entry.
            _dictDeviceGroupToTranslation = new Dictionary<DeviceGroupName, TranslationEntryId>
            {
                { DeviceGroupName.CarAry, TranslationEntryId.CarAry},
                { DeviceGroupName.CARATFACELIFT, TranslationEntryId.CarOne},
                { DeviceGroupName.CARATDuo, TranslationEntryId.CarDuo },
                { DeviceGroupName.Unknown, TranslationEntryId.UnknownDevice }
            };
            // Print selection options to captions. Logo resolves to TherapyCenterLogo and
            // Compliance to ComplianceInformation. The two AlertsEvents options get distinct
            // entries, one for the selected period and one for the selected events, so they stay
            // apart in the captions. The key type is fully qualified as
            // easySET.Printings.PrintSelection on every line.
            _dictPrintSelectionToTranslation = new Dictionary<easySET.Printings.PrintSelection, TranslationEntryId>
            {
                { easySET.Printings.PrintSelection.Logo, TranslationEntryId.TherapyCenterLogo },
                { easySET.Printings.PrintSelection.AlertsEventsSelectedPeriod, TranslationEntryId.AlertsAndEventsSelectedPeriod },
                { easySET.Printings.PrintSelection.AlertsEventsSelectedEvents, TranslationEntryId.AlertsAndEventsSelectedEvents },
                { easySET.Printings.PrintSelection.DetailCurves, TranslationEntryId.DetailCurves },
                { easySET.Printings.PrintSelection.Percentile, TranslationEntryId.Percentile },
                { easySET.Printings.PrintSelection.PatientData, TranslationEntryId.PatientData },
                { easySET.Printings.PrintSelection.Compliance, TranslationEntryId.ComplianceInformation },
                { easySET.Printings.PrintSelection.Evaluation, TranslationEntryId.Evaluation }
            };

            // The three results other than ComplianceGoalNotReached map to entries with a Scoring
            // prefix added to the enum name, for example ComplianceGoalReached to
            // ScoringComplianceGoalReached. ComplianceGoalNotReached maps to an entry with no such
            // prefix. The 4h and night parts of the UseTimeBelow names are carried unchanged into
            // their entry IDs.
            _dictScoringIdToTranslation = new Dictionary<DeviceLogs.Compliance.ScoringId, TranslationEntryId>
            {
                { DeviceLogs.Compliance.ScoringId.ComplianceGoalNotReached, TranslationEntryId.ComplianceGoalNotReached },
                { DeviceLogs.Compliance.ScoringId.UseTimeBelow_4h_max1Night, TranslationEntryId.ScoringUseTimeBelow_4h_max1Night },
                { DeviceLogs.Compliance.ScoringId.UseTimeBelow_4h_last7Nights, TranslationEntryId.ScoringUseTimeBelow_4h_last7Nights },
                { DeviceLogs.Compliance.ScoringId.ComplianceGoalReached, TranslationEntryId.ScoringComplianceGoalReached }
            };

            // Undefined resolves to SP_Unknown, an entry from the SP_ prefix family. The two known
            // genders use ST_Female and ST_Male. Each of the three values has its own entry.
            _dictGenderTypes = new Dictionary<GenderTypes, TranslationEntryId>
            {
                { GenderTypes.Undefined, TranslationEntryId.SP_Unknown },
                { GenderTypes.Female, TranslationEntryId.ST_Female },
                { GenderTypes.Male, TranslationEntryId.ST_Male }
            };

            // ------------------------
            _dictEventToTranslation = new Dictionary<DataName, List<TranslationEntryId>>
            {
                #region ---------------------------------------------- Others -----------------------------------------------
                { DataName.AddresDeviceSpecificData, new List<TranslationEntryId> { TranslationEntryId.Address } },
                { DataName.ApplicationType, new List<TranslationEntryId> { TranslationEntryId.SP_ApplicationType } },
                { DataName.BahmtaOperationHoursCounter, new List<TranslationEntryId> { TranslationEntryId.BahmtaOperationHoursCounter} },
                { DataName.BlowAwayCounter,new List<TranslationEntryId> {  TranslationEntryId.VentilatorCyclesCounter } },
                { DataName.CaratAlarmPressureMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighPressure, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmPressureMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowPressure, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmTidalVolumeMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighTidalVolume, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmTidalVolumeMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowTidalVolume, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmRespirationRateMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighRespirationRate, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmRespirationRateMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowRespirationRate, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmLeakageVolumeMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighLeakage, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmLeakageVolumeMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowLeakage, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmMinuteVentilationMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighMinuteVentilation, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmMinuteVentilationMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowMinuteVentilation, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmEtc02MaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighEtc02, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmEtc02MinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowEtc02, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmCo2HighMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighCO2, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmCo2HighMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowCO2, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmCo2LowMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighCO2, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmCo2LowMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowCO2, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmO2HighMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighO2, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmO2HighMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowO2, TranslationEntryId.MinLimit } },
                { DataName.CaratAlarmO2LowMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighO2, TranslationEntryId.MaxLimit } },
                { DataName.CaratAlarmO2LowMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowO2, TranslationEntryId.MinLimit } },
                { DataName.CaratMeasurementMode, new List<TranslationEntryId> { TranslationEntryId.SP_SetCaratRespirationParameterMeasurement } },
                { DataName.CaratSamplingFlow, new List<TranslationEntryId> { TranslationEntryId.SamplingFlow } },
                { DataName.CaratWindowsOfCalculations, new List<TranslationEntryId> { TranslationEntryId.WindowsOfCalculationsInS } },
                { DataName.CurveSegmentControl, new List<TranslationEntryId> { TranslationEntryId.CurveRecording } },
                { DataName.CurveSegmentControl2, new List<TranslationEntryId> { TranslationEntryId.CurveRecording } },
                { DataName.ErrorCounter, new List<TranslationEntryId> { TranslationEntryId.ErrorCounter } },
                { DataName.ErrorValue, new List<TranslationEntryId> { TranslationEntryId.ErrorValue } },
                { DataName.GasSupply, new List<TranslationEntryId> { TranslationEntryId.GasSupply } },
                { DataName.Humidifier, new List<TranslationEntryId> { TranslationEntryId.Humidifier } },
                { DataName.HumidifierCleaningInstructionCounter, new List<TranslationEntryId> { TranslationEntryId.HumidifierCleaningInstructionCounter } },
                { DataName.IdentificationDeviceSpecificData, new List<TranslationEntryId> { TranslationEntryId.IdentificationDeviceSpecificData } },
                { DataName.NoNameString, new List<TranslationEntryId> { TranslationEntryId.ST_NameOfPersonCreatingData } },
                { DataName.OnStateCarat1, new List<TranslationEntryId> { TranslationEntryId.OnStatusCarat1 } },
                { DataName.OnStateCarat2, new List<TranslationEntryId> { TranslationEntryId.OnStatusCarat2 } },
                { DataName.PatientId, new List<TranslationEntryId> { TranslationEntryId.PatientId } },
                { DataName.PhoneDeviceSpecificData, new List<TranslationEntryId> { TranslationEntryId.PhoneDeviceSpecificData } },
                { DataName.PulseCarat1, new List<TranslationEntryId> { TranslationEntryId.Pulse } },
                { DataName.PulseCarat2, new List<TranslationEntryId> { TranslationEntryId.Pulse } },
                { DataName.RestartedHoursCounter, new List<TranslationEntryId> { TranslationEntryId.VentilatorRunningHoursCounter } },
                { DataName.RestartedStartsCounter, new List<TranslationEntryId> { TranslationEntryId.VentilatorStartsCounter } },
                { DataName.SamplingFlowCarat1, new List<TranslationEntryId> { TranslationEntryId.SamplingFlow } },
                { DataName.SamplingFlowCarat2, new List<TranslationEntryId> { TranslationEntryId.SamplingFlow } },
                { DataName.SpontaneousMandatoryControl, new List<TranslationEntryId> { TranslationEntryId.SpontaneousMandatoryControl } },
                { DataName.TherapyPressure, new List<TranslationEntryId> { TranslationEntryId.TherapyPressure } },
                { DataName.UnitPumpCyclesCounter, new List<TranslationEntryId> { TranslationEntryId.PumpCyclesCounter } },
                { DataName.VentilationMode, new List<TranslationEntryId> { TranslationEntryId.VentilationMode } },
                { DataName.VentilationModeDescriptive, new List<TranslationEntryId> { TranslationEntryId.VentilationMode } },
				{ DataName.VoltagePowerSupplyReading, new List<TranslationEntryId> { TranslationEntryId.VoltagePowerSupplyReading } },
                { DataName.PressureMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighPressure, TranslationEntryId.MaxLimit } },
                { DataName.PressureMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowPressure, TranslationEntryId.MinLimit } },
                { DataName.TidalVolumeMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighTidalVolume, TranslationEntryId.MaxLimit } },
                { DataName.TidalVolumeMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowTidalVolume, TranslationEntryId.MinLimit } },
                { DataName.RespirationRateMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighRespirationRate, TranslationEntryId.MaxLimit } },
                { DataName.RespirationRateMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowRespirationRate, TranslationEntryId.MinLimit } },
                { DataName.MinuteVentilationMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighMinuteVentilation, TranslationEntryId.MaxLimit } },
                { DataName.MinuteVentilationMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowMinuteVentilation, TranslationEntryId.MinLimit } },
                { DataName.Etc02MaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighEtc02, TranslationEntryId.MaxLimit } },
                { DataName.Etc02MinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowEtc02, TranslationEntryId.MinLimit } },
                { DataName.Co2HighMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighCO2, TranslationEntryId.MaxLimit } },
                { DataName.Co2HighMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowCO2, TranslationEntryId.MinLimit } },
                { DataName.Co2LowMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighCO2, TranslationEntryId.MaxLimit } },
                { DataName.Co2LowMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowCO2, TranslationEntryId.MinLimit } },
                { DataName.O2HighMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighO2, TranslationEntryId.MaxLimit } },
                { DataName.O2HighMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowO2, TranslationEntryId.MinLimit } },
                { DataName.O2LowMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighO2, TranslationEntryId.MaxLimit } },
                { DataName.O2LowMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowO2, TranslationEntryId.MinLimit } },
                { DataName.RespirationRatio1MaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighRecipiratoryQuotient, TranslationEntryId.MaxLimit } },
                { DataName.RespirationRatio1MinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowRecipiratoryQuotient, TranslationEntryId.MinLimit } },
                { DataName.MeasurementMode, new List<TranslationEntryId> { TranslationEntryId.SP_SetCaratRespirationParameterMeasurement } },
                
                #endregion
                #region ---------------------------------------------- Alarm ------------------------------------------------
                { DataName.AlarmPhysicalConnectionLeakageVolumeHighLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedLeakage } },
                { DataName.AlarmPressureLowNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedPressure } },
                { DataName.AlarmPressureLowNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedPressure } },
                { DataName.AlarmPressureNominalHighHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedPressure } },
                { DataName.AlarmPressureNominalLowLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedPressure } },
                { DataName.AlarmRestartStopEvent, new List<TranslationEntryId> { TranslationEntryId.AlarmRestartStopEvent } },
                { DataName.AlarmTidalVolumeHighNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedTidalVolume } },
                { DataName.AlarmTidalVolumeHighNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedTidalVolume } },
                { DataName.AlarmTidalVolumeLowNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedTidalVolume } },
                { DataName.AlarmTidalVolumeLowNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedTidalVolume } },
                { DataName.AlarmVentilationRateHighNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedBackUpBreathRateProbe } },
                { DataName.AlarmVentilationRateHighNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedBackUpBreathRateProbe } },
                { DataName.AlarmVentilationRateLowNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedBackUpBreathRateProbe } },
                { DataName.AlarmVentilationRateLowNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedBackUpBreathRateProbe } },
                { DataName.AlarmMinuteVentilationHighNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedMinuteVolume } },
                { DataName.AlarmMinuteVentilationHighNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedMinuteVolume } },
                { DataName.AlarmMinuteVentilationLowNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedMinuteVolume } },
                { DataName.AlarmMinuteVentilationLowNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedMinuteVolume } },
                { DataName.AlarmEtco2HighNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedECo2 } },
                { DataName.AlarmEtco2HighNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachecdECo2 } },
                { DataName.AlarmEtco2LowNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedECo2 } },
                { DataName.AlarmEtco2LowNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachecdECo2 } },
                { DataName.AlarmCo2HighNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedInspiratoryCo2 } },
                { DataName.AlarmCo2HighNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedInspiratoryCo2 } },
                { DataName.AlarmCo2LowNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedInspiratoryCo2 } },
                { DataName.AlarmCo2LowNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedInspiratoryCo2 } },
                { DataName.AlarmO2HighNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedEOx } },
                { DataName.AlarmO2HighNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedEOx } },
                { DataName.AlarmO2LowNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedEOx } },
                { DataName.AlarmO2LowNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedEOx } },
                { DataName.AlarmCaratRespirationRatioHighNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedRecipiratoryQuotient } },
                { DataName.AlarmCaratRespirationRatioHighNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedRecipiratoryQuotient } },
                { DataName.AlarmCaratRespirationRatioLowNominalHigh, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedRecipiratoryQuotient } },
                { DataName.AlarmCaratRespirationRatioLowNominalLow, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedRecipiratoryQuotient } },
                { DataName.PhysicalConnectionLeakageVolumeHighLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedLeakage } },
                { DataName.RestartStopEvent , new List<TranslationEntryId> { TranslationEntryId.AlarmRestartStopEvent } },
                #endregion
                #region ---------------------------------------------- Customer Alarm ----------------------------------------
                { DataName.CaratCustomerAlarmPressureMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighPressure, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmPressureMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowPressure, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmTidalVolumeMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighTidalVolume, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmTidalVolumeMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowTidalVolume, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmRespirationRateMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighRespirationRate, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmRespirationRateMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowRespirationRate, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmOnState, new List<TranslationEntryId> { TranslationEntryId.Status } },
                { DataName.CaratCustomerAlarmLeakageVolumeMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighLeakage, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmLeakageVolumeMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowLeakage, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmMinuteVentilationMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighMinuteVentilation, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmMinuteVentilationMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowMinuteVentilation, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmEtc02MaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighEtc02, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmEtc02MinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowEtc02, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmCo2HighMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighCO2, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmCo2HighMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowCO2, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmCo2LowMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighCO2, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmCo2LowMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowCO2, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmO2HighMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighO2, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmO2HighMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowO2, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmO2LowMaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighO2, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmO2LowMinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowO2, TranslationEntryId.MinLimit } },
                { DataName.CaratCustomerAlarmRespirationRatio1MaxLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitHighRecipiratoryQuotient, TranslationEntryId.MaxLimit } },
                { DataName.CaratCustomerAlarmRespirationRatio1MinLimit, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitLowRecipiratoryQuotient, TranslationEntryId.MinLimit } }
                #endregion
            };

            #region ------------ PP-Service ---------------
            // From here on _dictEventToTranslation is extended with Add calls instead of
            // initializer entries. These calls act on the instance assigned above, so they must
            // stay after that assignment. Each one throws ArgumentException if its key is already
            // present, including keys written in the initializer, so none of these keys may repeat
            // one listed there.
            _dictEventToTranslation.Add(DataName.RampTime, new List<TranslationEntryId> { TranslationEntryId.ST_AccessCode });
            // TaskImplementedByDevice gets a one-element list holding the entry of the same name.
            // Like every key in this table, it has no counterpart in _dictParaToTranslation unless
            // added there separately.
            _dictEventToTranslation.Add(DataName.TaskImplementedByDevice, new List<TranslationEntryId> { TranslationEntryId.TaskImplementedByDevice });
            
            #endregion ---------- PP-Service ---------------
            #region --------------------------------------------- Accu -----------------------------------------------
            // In the accu block a list holds one entry for a plain reading and two for a derived
            // one: the base entry first, then a qualifier. AccuChargingCycle here is the single
            // base entry that the next two keys build on.
            _dictEventToTranslation.Add(DataName.AccuChargingCycle, new List<TranslationEntryId> { TranslationEntryId.AccuChargingCycle });
            // The plural AccuChargingCycles key uses the same single AccuChargingCycle entry, so
            // both keys yield lists with equal content. Each list is still its own List instance,
            // created separately for each key.
            _dictEventToTranslation.Add(DataName.AccuChargingCycles, new List<TranslationEntryId> { TranslationEntryId.AccuChargingCycle });
            // AccuChargingCyclesLongTermAverage yields [AccuChargingCycle, TM_LongTermAverage]:
            // the base caption first, then the long-term qualifier. The order inside the list is
            // kept as written.
            _dictEventToTranslation.Add(DataName.AccuChargingCyclesLongTermAverage, new List<TranslationEntryId> { TranslationEntryId.AccuChargingCycle, TranslationEntryId.TM_LongTermAverage });
            // AccuChargingState and its log-entry twin on the next line share one entry. The two
            // are told apart only by their DataName key, not by the caption list.
            _dictEventToTranslation.Add(DataName.AccuChargingState, new List<TranslationEntryId> { TranslationEntryId.AccuChargingState });
            // Same list content as AccuChargingState, built as a separate List object.
            _dictEventToTranslation.Add(DataName.AccuChargingStateLogEntry, new List<TranslationEntryId> { TranslationEntryId.AccuChargingState });
            // The entry is AccuChargingVoltage, without the Status suffix of the key. The
            // individual voltage states have their own table, _dictAccuStatus, keyed by
            // ValuesActualStatusAccuData rather than DataName.
            _dictEventToTranslation.Add(DataName.AccuChargingVoltageStatus, new List<TranslationEntryId> { TranslationEntryId.AccuChargingVoltage });
            // Log-entry variant of the voltage status key, with the same one-element list as the
            // line above.
            _dictEventToTranslation.Add(DataName.AccuChargingVoltageStatusLogEntry, new List<TranslationEntryId> { TranslationEntryId.AccuChargingVoltage });
            // AccuConditionLastMonth yields [AccuCondition, ST_LastMonth]: the base entry first,
            // then the last-month qualifier.
            _dictEventToTranslation.Add(DataName.AccuConditionLastMonth, new List<TranslationEntryId> { TranslationEntryId.AccuCondition, TranslationEntryId.ST_LastMonth });
            // Uses the same base entry, AccuCondition, as the line above, but pairs it with
            // TM_LongTermAverage instead of ST_LastMonth. The two condition keys differ only in
            // their second entry.
            _dictEventToTranslation.Add(DataName.AccuConditionLongTermAverage, new List<TranslationEntryId> { TranslationEntryId.AccuCondition, TranslationEntryId.TM_LongTermAverage });
            // AccuErrorState and AccuErrorStateLogEntry on the next line share the single
            // AccuErrorState entry.
            _dictEventToTranslation.Add(DataName.AccuErrorState, new List<TranslationEntryId> { TranslationEntryId.AccuErrorState });
            // Log-entry form of the error state, with the same single entry as the plain key.
            _dictEventToTranslation.Add(DataName.AccuErrorStateLogEntry, new List<TranslationEntryId> { TranslationEntryId.AccuErrorState });
            // The AccuRemainingChargeCapacity base is qualified by Normed, the only key in this
            // block that uses that qualifier.
            _dictEventToTranslation.Add(DataName.AccuRemainingChargeCapacity, new List<TranslationEntryId> { TranslationEntryId.AccuRemainingChargeCapacity, TranslationEntryId.Normed });
            // Plain remaining runtime: one entry, which is also the base of the Worst variant on
            // the next line.
            _dictEventToTranslation.Add(DataName.AccuRemainingRuntime, new List<TranslationEntryId> { TranslationEntryId.AccuRemainingRuntime });
            // AccuRemainingRuntimeWorst yields [AccuRemainingRuntime, Worst]. It shares the base
            // entry with the plain key and adds Worst as the qualifier.
            _dictEventToTranslation.Add(DataName.AccuRemainingRuntimeWorst, new List<TranslationEntryId> { TranslationEntryId.AccuRemainingRuntime, TranslationEntryId.Worst });
            // The temperature pair mirrors the condition pair: [AccuTemperature, ST_LastMonth]
            // here and [AccuTemperature, TM_LongTermAverage] on the next line.
            _dictEventToTranslation.Add(DataName.AccuTemperatureLastMonth, new List<TranslationEntryId> { TranslationEntryId.AccuTemperature, TranslationEntryId.ST_LastMonth });
            // Long-term temperature average. With AccuChargingCyclesLongTermAverage and
            // AccuConditionLongTermAverage, it is one of three keys in this block qualified by
            // TM_LongTermAverage.
            _dictEventToTranslation.Add(DataName.AccuTemperatureLongTermAverage, new List<TranslationEntryId> { TranslationEntryId.AccuTemperature, TranslationEntryId.TM_LongTermAverage });

            #endregion ------------------------------------

            #region ---------------------------------------------- Notification ------------------------------------------------
            // The notification keys repeat the pairs in _dictParaToTranslation with the same
            // entry, here wrapped in a one-element list. The two tables are separate dictionaries,
            // so changing a caption in one leaves the other unchanged.
            _dictEventToTranslation.Add(DataName.NotificationAccuReminderThreshold, new List<TranslationEntryId> { TranslationEntryId.AccuReminderThreshold });
            // The minutes variant of the reminder threshold shares AccuReminderThreshold with the
            // plain threshold key, so both keys yield the same caption list.
            _dictEventToTranslation.Add(DataName.NotificationAccuReminderThresholdMinutes, new List<TranslationEntryId> { TranslationEntryId.AccuReminderThreshold });
            // AccuReminderActive serves this key and the ModeIsAlways variant on the next line.
            _dictEventToTranslation.Add(DataName.NotificationAccuReminderActive, new List<TranslationEntryId> { TranslationEntryId.AccuReminderActive });
            // Mode variant of the accu reminder switch, with the same entry as the key above.
            _dictEventToTranslation.Add(DataName.NotificationAccuReminderActiveModeIsAlways, new List<TranslationEntryId> { TranslationEntryId.AccuReminderActive });
            // This key and the two below all resolve to HumidifierCleaningReminderOnState, so the
            // caption does not show which reminder mode applies.
            _dictEventToTranslation.Add(DataName.NotificationHumidifierReminderActive, new List<TranslationEntryId> { TranslationEntryId.HumidifierCleaningReminderOnState });
            // Always-mode variant, sharing the humidifier reminder entry with the key above.
            _dictEventToTranslation.Add(DataName.NotificationHumidifierReminderActiveModeIsAlways, new List<TranslationEntryId> { TranslationEntryId.HumidifierCleaningReminderOnState });
            // Variant for when the humidifier is on, again sharing
            // HumidifierCleaningReminderOnState.
            _dictEventToTranslation.Add(DataName.NotificationHumidifierReminderActiveHumidifierOn, new List<TranslationEntryId> { TranslationEntryId.HumidifierCleaningReminderOnState });
            // The selectable button switch maps one to one to an entry of the same name, in a
            // one-element list.
            _dictEventToTranslation.Add(DataName.NotificationSelectableButtonActive, new List<TranslationEntryId> { TranslationEntryId.NotificationSelectableButtonActive });

            #endregion
            #region ---------------------------------------------- SpO2 or Sat O2------------------------------------------------
            // SpO2 and Sat02 keys run in parallel, each with its own entries. AlarmOnStateSpO2
            // maps to AlarmOnStatusSpO2, and the Sat02 key on the next line maps to
            // AlarmOnStatusSat02. The spelling of each family's suffix differs between keys and
            // entry IDs, so copy names exactly.
            _dictEventToTranslation.Add(DataName.AlarmOnStateSpO2, new List<TranslationEntryId> { TranslationEntryId.AlarmOnStatusSpO2 });
            // Sat02 counterpart of the on-state key above.
            _dictEventToTranslation.Add(DataName.AlarmOnStateSat02, new List<TranslationEntryId> { TranslationEntryId.AlarmOnStatusSat02 });
            // _dictParaToTranslation maps this key to AlarmLimitReachedSpo2 alone. This list adds
            // MaxLimit after it, giving [AlarmLimitReachedSpo2, MaxLimit].
            _dictEventToTranslation.Add(DataName.AlarmOxygenSaturationSpO2HighMax, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedSpo2, TranslationEntryId.MaxLimit });
            // Sat02 twin of the SpO2 HighMax entry, with the same two-part shape: the reached
            // entry, then MaxLimit.
            _dictEventToTranslation.Add(DataName.AlarmOxygenSaturationSat02HighMax, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedSat02, TranslationEntryId.MaxLimit });
            // Min keys pair the NotReached entry with MinLimit; HighMin here yields
            // [AlarmLimitNotReachedSpo2, MinLimit].
            _dictEventToTranslation.Add(DataName.AlarmOxygenSaturationSpO2HighMin, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedSpo2, TranslationEntryId.MinLimit });
            // Sat02 form of HighMin: [AlarmLimitNotReachedSat02, MinLimit].
            _dictEventToTranslation.Add(DataName.AlarmOxygenSaturationSat02HighMin, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedSat02, TranslationEntryId.MinLimit });
            // LowMax yields exactly what HighMax yields, [AlarmLimitReachedSpo2, MaxLimit], so the
            // High and Low keys cannot be told apart by their caption lists.
            _dictEventToTranslation.Add(DataName.AlarmOxygenSaturationSpO2LowMax, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedSpo2, TranslationEntryId.MaxLimit });
            // Sat02 LowMax has the same content as Sat02 HighMax.
            _dictEventToTranslation.Add(DataName.AlarmOxygenSaturationSat02LowMax, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitReachedSat02, TranslationEntryId.MaxLimit });
            // LowMin matches HighMin: [AlarmLimitNotReachedSpo2, MinLimit].
            _dictEventToTranslation.Add(DataName.AlarmOxygenSaturationSpO2LowMin, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedSpo2, TranslationEntryId.MinLimit });
            // Sat02 LowMin has the same content as Sat02 HighMin.
            _dictEventToTranslation.Add(DataName.AlarmOxygenSaturationSat02LowMin, new List<TranslationEntryId> { TranslationEntryId.AlarmLimitNotReachedSat02, TranslationEntryId.MinLimit });
            // These four per-device on-state keys appear only in this table, not in
            // _dictParaToTranslation. The digit 1 or 2 and the Sat02 or Spo2 suffix of each key
            // carry over into its entry name.
            _dictEventToTranslation.Add(DataName.OnStateCarat1Sat02, new List<TranslationEntryId> { TranslationEntryId.OnStatusCarat1Sat02 });
            // Second-device Sat02 on-state, one entry.
            _dictEventToTranslation.Add(DataName.OnStateCarat2Sat02, new List<TranslationEntryId> { TranslationEntryId.OnStatusCarat2Sat02 });
            // First-device Spo2 on-state. Its entry is spelled Spo2, unlike the SpO2 spelling in
            // AlarmOnStatusSpO2 above.
            _dictEventToTranslation.Add(DataName.OnStateCarat1Spo2, new List<TranslationEntryId> { TranslationEntryId.OnStatusCarat1Spo2 });
            // Second-device Spo2 on-state. It is the last Add, after which the table holds the
            // initializer entries plus every key added from the PP-Service block onward.
            _dictEventToTranslation.Add(DataName.OnStateCarat2Spo2, new List<TranslationEntryId> { TranslationEntryId.OnStatusCarat2Spo2 });

            #endregion
        }

        #endregion
    }
}
