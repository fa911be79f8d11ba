/*
 * Translates raw device log event codes into data names, and data names into event groups, using
 * three static lookup tables that are filled once when the type is first used. Off and on events
 * are linked through a two-way table, so either half of a pair can be found from the other. A name
 * returned by GetEventDataName or GetOffEventDataName can be passed to GetEventGroups, which sorts
 * it into zero or more groups through a chain of independent switches. A separate table records
 * the few events whose value must be decoded with a specific enum type, read through
 * GetTypeOfEventValues. No method writes to the shared tables after the static constructor has
 * run.
 */
using System;
using ExchangeData.Enums;
using ExchangeData.TLV;
using TaldaLix.AbstractDataTypes;
using System.Collections.Generic;
using System.Reflection;
using log4net;

namespace DeviceLogs.Discontinuous
{
    /// <summary>
    /// Static lookup from raw device log event codes to the data names used downstream. It holds
    /// three tables: off/on pairs, single "normal" events, and the enum type that decodes an
    /// event's value. Everything is filled once in the static constructor and only read afterwards,
    /// so the public methods do no writing.
    /// </summary>
    internal static class NameMapper
    {
        /// <summary>
        /// GetCurrentMethod here runs inside the type's static initialisation, so DeclaringType is
        /// NameMapper itself and the logger is named after this class.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Pairs each switch-off event (first key) with its switch-on event (second key).
        /// IsOffEvent and GetOnEventFromOffEvent look up by first, and IsOnEvent and
        /// GetOffEventFromOnEvent look up by second. Swapping the argument order in an Add would
        /// therefore invert off and on for that pair.
        /// </summary>
        private static readonly BiDictionary<ValuesEvent, ValuesEvent> EventOffOn = new BiDictionary<ValuesEvent, ValuesEvent>();

        /// <summary>
        /// Maps events that are read on their own to a data name. Every "__On" half of a pair is
        /// also listed here. That makes IsNormalEvent true for on events, and GetEventDataName
        /// resolves them through this table, not through the off/on pairs.
        /// </summary>
        private static readonly Dictionary<ValuesEvent, DataName> NormalEvents = new Dictionary<ValuesEvent, DataName>();

        /// <summary>
        /// Names the enum type used to decode the value carried by an event. Only the few events
        /// listed here have one. All others get null from GetTypeOfEventValues.
        /// </summary>
        private static readonly Dictionary<ValuesEvent, Type> LogEntryEnumTypes = new Dictionary<ValuesEvent, Type>();
        /// <summary>
        /// Static field initializers run before this body, so the collections already exist when
        /// Add is called. Dictionary.Add throws on a duplicate key. A repeated event here would
        /// make the type initializer fail, and every later use of NameMapper would then throw
        /// TypeInitializationException. Each event may therefore appear at most once per table.
        /// </summary>
        static NameMapper()
        {
            // Off event first, on event second, for every pair below. Each off event added here
            // should also have a branch in GetOffEventDataName, or GetEventDataName returns null
            // for it.
            EventOffOn.Add(ValuesEvent.ChargingStationNotAccessible__bei_InSCO__Off, ValuesEvent.ChargingStationNotAccessible__bei_InSCO__On);
            // Trace for this pair: IsOffEvent(Nuear_InSOPOmax__Off) is true, and
            // GetOnEventFromOffEvent returns Nuear_InSOPOmax__On. GetEventDataName on the off
            // event takes the pair branch and gives EndPowerSupply. GetEventGroups(EndPowerSupply)
            // returns ManualOperations alone. The on half resolves to PowerSupply through
            // NormalEvents, which falls in the same group.
            EventOffOn.Add(ValuesEvent.Nuear_InSOPOmax__Off, ValuesEvent.Nuear_InSOPOmax__On);
            // For this pair, the off event resolves to EndBackup and the on event to
            // AccountCompleteHistoryData. Both names are in the ManualOperations switch, so both
            // halves of the interval report the same single group.
            EventOffOn.Add(ValuesEvent.P_EpeaktoogrootForWhmax__Off, ValuesEvent.P_EpeaktoogrootForWhmax__On);
            EventOffOn.Add(ValuesEvent.Device_Modificationdetected__Off, ValuesEvent.Device_Modificationdetected__On);
            // Both halves land in AccuInformation. The off event gives EndTWSOpen, and the on
            // event gives PowerDownInterruptTime through NormalEvents.
            EventOffOn.Add(ValuesEvent.CriticalerrorUnknow__Off, ValuesEvent.CriticalerrorUnknow__On);
            // This is the only pair whose off half alone has a value enum
            // (ValuesChargeAccuEndReason, added at the end of the constructor).
            // GetTypeOfEventValues returns null for Imin_HighTemp__On. As names, the off event
            // gives EndBPDrive and the on event PowerDownInterruptTime0, and both are in
            // AccuInformation.
            EventOffOn.Add(ValuesEvent.Imin_HighTemp__Off, ValuesEvent.Imin_HighTemp__On);
            // Trace: GetEventDataName(AKKU_discharged__Off) gives EndBattery, and
            // GetEventDataName(AKKU_discharged__On) gives Battery.
            // GetOffEventDataName(AKKU_discharged__Off, false) also gives Battery. Every one of
            // these names returns only AccuInformation from GetEventGroups.
            EventOffOn.Add(ValuesEvent.AKKU_discharged__Off, ValuesEvent.AKKU_discharged__On);
            // The off event resolves to EndArithmeticUF and the on event to
            // PowerDownInterruptTime2. Both names are in the TherapyAlarm switch.
            EventOffOn.Add(ValuesEvent.SOCalarmsetUSERinformationnecessary__Off, ValuesEvent.SOCalarmsetUSERinformationnecessary__On);
            EventOffOn.Add(ValuesEvent.ErroroccuredonthepatientsPrimarybatteries__Off, ValuesEvent.ErroroccuredonthepatientsPrimarybatteries__On);
            EventOffOn.Add(ValuesEvent.ErroroccuredonthepatientsAkkus__Off, ValuesEvent.ErroroccuredonthepatientsAkkus__On);
            EventOffOn.Add(ValuesEvent.ErroroccuredinthemainmenuareaSensiblePatientendataareaCheck__Off, ValuesEvent.ErroroccuredinthemainmenuareaSensiblePatientendataareaCheck__On);
            EventOffOn.Add(ValuesEvent.DebuggingdataareaCheck__Off, ValuesEvent.DebuggingdataareaCheck__On);
            EventOffOn.Add(ValuesEvent.Devicedatabuscriticalerrorareaaccessbus__Off, ValuesEvent.Devicedatabuscriticalerrorareaaccessbus__On);
            EventOffOn.Add(ValuesEvent.ErroroccuredonthepatientsNetzteil__Off, ValuesEvent.ErroroccuredonthepatientsNetzteil__On);
            EventOffOn.Add(ValuesEvent.aufholbedarfexcessivne__Off, ValuesEvent.aufholbedarfexcessivne__On);
            EventOffOn.Add(ValuesEvent.V_out_max_exeeded__Off, ValuesEvent.V_out_max_exeeded__On);
            // The off event gives EndWTTempErrorTime and the on event gives PolarityTimeMSWBatt.
            // Both fall in TherapyAlarm.
            EventOffOn.Add(ValuesEvent.Fehler__Systemstoerung_____Off, ValuesEvent.Fehler__Systemstoerung_____On);
            EventOffOn.Add(ValuesEvent.TemperaturmessungnichtmoeglichWetterstation1_und_KableguideSensor2__Off, ValuesEvent.TemperaturmessungnichtmoeglichWetterstation1_und_KableguideSensor2__On);
            EventOffOn.Add(ValuesEvent.TemperaturmessungnichtmoeglichWetterstation2_und_KableguideSensor3__Off, ValuesEvent.TemperaturmessungnichtmoeglichWetterstation2_und_KableguideSensor3__On);
            EventOffOn.Add(ValuesEvent.Temperaturstoerung__Off, ValuesEvent.Temperaturstoerung__On);
            EventOffOn.Add(ValuesEvent.StromversorgungunterbrochenRestlaufzeitca2Stunden__Off, ValuesEvent.StromversorgungunterbrochenRestlaufzeitca2Stunden__On);
            EventOffOn.Add(ValuesEvent.StromversorgungunterbrochenRestlaufzeitca30minuten__Off, ValuesEvent.StromversorgungunterbrochenRestlaufzeitca30minuten__On);
            EventOffOn.Add(ValuesEvent.StromversorgungunterbrochenRestlaufzeitca15minuten__Off, ValuesEvent.StromversorgungunterbrochenRestlaufzeitca15minuten__On);
            EventOffOn.Add(ValuesEvent.StromversorgungunterbrochenInBetriebLadebetriebAkku_Control_zu_niedrig__Off, ValuesEvent.StromversorgungunterbrochenInBetriebLadebetriebAkku_Control_zu_niedrig__On);
            EventOffOn.Add(ValuesEvent.MotorstoerungMotorklemmt__Off, ValuesEvent.MotorstoerungMotorklemmt__On);
            EventOffOn.Add(ValuesEvent.MotorTWTbefindetsichnichtinderRuhelage__Off, ValuesEvent.MotorTWTbefindetsichnichtinderRuhelage__On);
            // Both halves fall in TechnicalAlarm. The off event gives EndCompactFlashRemoved and
            // the on event gives NadHep2.
            EventOffOn.Add(ValuesEvent.Dateisystemfehler__Off, ValuesEvent.Dateisystemfehler__On);
            EventOffOn.Add(ValuesEvent.CANCommunicationBuserrorerrordataareaCheck__Off, ValuesEvent.CANCommunicationBuserrorerrordataareaCheck__On);
            EventOffOn.Add(ValuesEvent.DatenimARAMchanged__Off, ValuesEvent.DatenimARAMchanged__On);
            EventOffOn.Add(ValuesEvent.ErroroccuredonthepatientsPruefung__Off, ValuesEvent.ErroroccuredonthepatientsPruefung__On);
            // Both halves carry a ValuesOfErrors payload. Their names are EndPowerCheckSwitch2 for
            // the off event and PumpActivity for the on event. These two names, with
            // PowerCheckSwitch2, make up the whole DeviceError switch.
            EventOffOn.Add(ValuesEvent.ErroroccuredonthepatientsAkkuexperimental__Off, ValuesEvent.ErroroccuredonthepatientsAkkuexperimental__On);
            EventOffOn.Add(ValuesEvent.Thegoodnessfactorverificationorvalueisoutofthespecified__Off, ValuesEvent.Thegoodnessfactorverificationorvalueisoutofthespecified__On);
            // The off event resolves to EndTemperaturFallSystemStop and the on event to Balance.
            // Both are in TherapyAlarm.
            EventOffOn.Add(ValuesEvent.Activeredundantsystemfilecompletelydestroyed__Off, ValuesEvent.Activeredundantsystemfilecompletelydestroyed__On);
            EventOffOn.Add(ValuesEvent.Therapiedatenzerstoertpatientenistzubetreuen__Off, ValuesEvent.Therapiedatenzerstoertpatientenistzubetreuen__On);
            EventOffOn.Add(ValuesEvent.GeraeteparameterzerstoertgeraetstehtnichtzurVerfuegung__Off, ValuesEvent.GeraeteparameterzerstoertgeraetstehtnichtzurVerfuegung__On);
            EventOffOn.Add(ValuesEvent.Therapiedatenzerstoertpatientenistzubetreuen0__Off, ValuesEvent.Therapiedatenzerstoertpatientenistzubetreuen0__On);
            // Each half gets two groups. The off event gives EndBP_ZPIncompabilie and the on event
            // gives WTSpeedSyringe, and GetEventGroups returns TechnicalAlarm followed by
            // AccuInformation for both.
            EventOffOn.Add(ValuesEvent.arithmeticerrorLadefaktor__Off, ValuesEvent.arithmeticerrorLadefaktor__On);
            EventOffOn.Add(ValuesEvent.NichtswiederAkkubereit__Off, ValuesEvent.NichtswiederAkkubereit__On);
            EventOffOn.Add(ValuesEvent.FlagNichtswiederAkkubereitversehentlichgesetzt__Off, ValuesEvent.FlagNichtswiederAkkubereitversehentlichgesetzt__On);
            EventOffOn.Add(ValuesEvent.Str_voeloewrTemperaturbereich__Off, ValuesEvent.Str_voeloewrTemperaturbereich__On);
            EventOffOn.Add(ValuesEvent.MessungenSystemdruckverlustnichtmoeglich__Off, ValuesEvent.MessungenSystemdruckverlustnichtmoeglich__On);
            EventOffOn.Add(ValuesEvent.UngueltigerCRC16imAkkuspeicher__Off, ValuesEvent.UngueltigerCRC16imAkkuspeicher__On);
            EventOffOn.Add(ValuesEvent.Zeitueberschreitung__Off, ValuesEvent.Zeitueberschreitung__On);
            EventOffOn.Add(ValuesEvent.GeraetdurchproprietaerenCompactflashErmittelt__Off, ValuesEvent.GeraetdurchproprietaerenCompactflashErmittelt__On);
            // Each half gets two groups here as well. The off event gives EndCRCErrorHDSysCart and
            // the on event gives C_VPE. Both names are in ManualOperations and Humidifier, in that
            // order in the returned list.
            EventOffOn.Add(ValuesEvent.ArithmeticErroroverflowbeiChargefactorCalculation__Off, ValuesEvent.ArithmeticErroroverflowbeiChargefactorCalculation__On);
            EventOffOn.Add(ValuesEvent.HardwareSystemdruckSBtesthighvacstatisch1Bar_pneu1__Off, ValuesEvent.HardwareSystemdruckSBtesthighvacstatisch1Bar_pneu1__On);
            EventOffOn.Add(ValuesEvent.HardwareSystemdruckSBtestlowvacstatisch50mbar__Off, ValuesEvent.HardwareSystemdruckSBtestlowvacstatisch50mbar__On);
            // This is the last pair. The off event gives EndPoLowRelief and the on event gives
            // SBstartStopInfo6, and both are TherapyAlarm names.
            EventOffOn.Add(ValuesEvent.HardwareSystemdruckSBtestlowvacausgehend__Off, ValuesEvent.HardwareSystemdruckSBtestlowvacausgehend__On);

            // Keys must be unique. Several data names are reached from more than one place.
            // PowerSupply and Battery are returned both for the on event here and for the off
            // event when onlyEndTimeStamp is false, so a consumer cannot tell the two apart by
            // name alone.
            NormalEvents.Add(ValuesEvent.ErtsteTherapiestartaufdatum__Start, DataName.Date1stUsage);
            // This single event resolves to FluidSuspectedUntimelySensor. GetEventGroups returns
            // TechnicalAlarm and then AccuInformation for that name.
            NormalEvents.Add(ValuesEvent.grosserAufholversuchwegenNichtAusheilung, DataName.FluidSuspectedUntimelySensor);
            // ValuesEvent.SuperVac and DataName.SuperVac are members of two different enums that
            // share an identifier. The mapping links them, and the resulting name is grouped as
            // TechnicalAlarm.
            NormalEvents.Add(ValuesEvent.SuperVac, DataName.SuperVac);
            NormalEvents.Add(ValuesEvent.Compact_flash_parameter_file_checksum_ok_2nd_is_better, DataName.SBRapidAdaption);
            NormalEvents.Add(ValuesEvent.Compact_flash_parameter_file_checksum_error_2nd_is_better, DataName.SelfTestCartridgesTemp);
            NormalEvents.Add(ValuesEvent.Compact_flash_parameter_file_checksum_error_normal_file_also_faulty, DataName.SelfTestCartridgesUF);
            NormalEvents.Add(ValuesEvent.SoftwareUpdateStarted, DataName.SelftestSBBatt);
            NormalEvents.Add(ValuesEvent.Compact_flash_parameter_file_checksum_error_ignored, DataName.SelfTestZirkPress);
            NormalEvents.Add(ValuesEvent.Compact_flash_parameter_file_content_error, DataName.SelftestTempSensorZirk);
            NormalEvents.Add(ValuesEvent.VenousPressureIsOutOfLimits, DataName.SelftestCassVacLimits);
            NormalEvents.Add(ValuesEvent.UF_Rate_is_Zero_should_never_happen, DataName.SelftestInTempSensor);
            NormalEvents.Add(ValuesEvent.Patient_weight_is_out_of_valid_range_should_never_appear, DataName.SelftestCassUF);
            NormalEvents.Add(ValuesEvent.MO_occured_while_WTW_was_still_running, DataName.SelftestDesinfMix);
            NormalEvents.Add(ValuesEvent.ThisSoftwareIs_AMT_FUTURE_FEATURE_Only, DataName.SelftestDesinfTemp);
            // AKKU_not_connected, AKKU_not_connected00, AKKU_not_connected0, AKKU_not_connected0_0
            // and AKKU_not_connected_0 are five distinct keys. Each maps to its own data name:
            // SelftestPressureLoss, AKKUdefusedFor, DaysOpenTW, HumidifierNotWorkingCounter and
            // DevStandbyS6.
            NormalEvents.Add(ValuesEvent.AKKU_not_connected, DataName.SelftestPressureLoss);
            NormalEvents.Add(ValuesEvent.AKKU_not_charging, DataName.BatteryOperationOnly);
            NormalEvents.Add(ValuesEvent.AKKU_not_connected00, DataName.AKKUdefusedFor);
            NormalEvents.Add(ValuesEvent.AKKU_not_connected0, DataName.DaysOpenTW);
            NormalEvents.Add(ValuesEvent.no_AKKU_left_on_Battery_Bay, DataName.OpenSBtestReportLeft);
            NormalEvents.Add(ValuesEvent.no_AKKU_left_on_Battery_Bay0, DataName.OpenSBtestReportRight);
            NormalEvents.Add(ValuesEvent.no_AKKU_right_on_Battery_Bay, DataName.NoSBtestDays);
            NormalEvents.Add(ValuesEvent.AKKU_not_connected0_0, DataName.HumidifierNotWorkingCounter);
            NormalEvents.Add(ValuesEvent.Akkupolung, DataName.HeadBoxPressureSensor);
            NormalEvents.Add(ValuesEvent.no_AKKU_right_on_Battery_Bay0, DataName.LowAccumulationTime);
            NormalEvents.Add(ValuesEvent.AKKU_not_connected_0, DataName.DevStandbyS6);
            NormalEvents.Add(ValuesEvent.no_AKKU_right_on_Battery_Bay1, DataName.LoadDefective);
            NormalEvents.Add(ValuesEvent.HighBattery, DataName.DevChecked);
            NormalEvents.Add(ValuesEvent.LowBattery, DataName.LoadEmpty);
            NormalEvents.Add(ValuesEvent.Power_failure, DataName.GoodSOC);
            NormalEvents.Add(ValuesEvent.Power_failure0, DataName.ChargeImbalance);
            NormalEvents.Add(ValuesEvent.NoPowerCharge, DataName.DischargeImbalance);
            NormalEvents.Add(ValuesEvent.NoAKKU, DataName.BatteryOperationTime);
            NormalEvents.Add(ValuesEvent.Power_up, DataName.DrainedForRefresh);
            // Power_up0, Power_failure_10min and Power_up_30min are the only events whose names
            // land in ParameterValue. Those names are DrainedForChecking,
            // InsufficientChargeInitialized and InsufficientChargeIntermittent.
            NormalEvents.Add(ValuesEvent.Power_up0, DataName.DrainedForChecking);
            NormalEvents.Add(ValuesEvent.Power_failure_10min, DataName.InsufficientChargeInitialized);
            NormalEvents.Add(ValuesEvent.Power_up_30min, DataName.InsufficientChargeIntermittent);
            NormalEvents.Add(ValuesEvent.ChargeMode_120, DataName.PowerDownInterrupt);
            // PowerFailureTime, reached from here, is grouped as AccuInformation.
            // PowerFailureTime_0, on the next line, is grouped as ManualOperations, so the two end
            // up in different groups.
            NormalEvents.Add(ValuesEvent.ChargeMode_setpoint_equal_120, DataName.PowerFailureTime);
            NormalEvents.Add(ValuesEvent.power_outage_Timeout_30min, DataName.PowerFailureTime_0);
            // sleep is a single event that also has a value enum, ValuesSourceOfChange.
            // GetEventDataName gives Battery1StartHistoryData, which is grouped as
            // ManualOperations.
            NormalEvents.Add(ValuesEvent.sleep, DataName.Battery1StartHistoryData);
            // power_outage_Timeout_10min shares the ValuesSourceOfChange value type with sleep.
            // Its name, Battery2StartHistoryData, is also grouped as ManualOperations.
            NormalEvents.Add(ValuesEvent.power_outage_Timeout_10min, DataName.Battery2StartHistoryData);
            // From here on the "__On" events of the pairs are mixed with single events. Removing
            // one of these lines makes GetEventDataName return null for that on event, because the
            // off/on lookup there only covers off events.
            NormalEvents.Add(ValuesEvent.ChargingStationNotAccessible__bei_InSCO__On, DataName.BatterySwapHistoryData);
            NormalEvents.Add(ValuesEvent.Nuear_InSOPOmax__On, DataName.PowerSupply);
            NormalEvents.Add(ValuesEvent.P_EpeaktoogrootForWhmax__On, DataName.AccountCompleteHistoryData);
            NormalEvents.Add(ValuesEvent.Device_Modificationdetected__On, DataName.Accounting);
            NormalEvents.Add(ValuesEvent.CriticalerrorUnknow__On, DataName.PowerDownInterruptTime);
            NormalEvents.Add(ValuesEvent.Imin_HighTemp__On, DataName.PowerDownInterruptTime0);
            NormalEvents.Add(ValuesEvent.AKKU_discharged__On, DataName.Battery);
            // VPUTimeout2meter is a single event placed among the on events and is not part of any
            // pair. IsOnEvent returns false for it, while IsNormalEvent returns true. It resolves
            // to PowerDownInterruptTime1, which is grouped as AccuInformation.
            NormalEvents.Add(ValuesEvent.VPUTimeout2meter, DataName.PowerDownInterruptTime1);
            NormalEvents.Add(ValuesEvent.SOCalarmsetUSERinformationnecessary__On, DataName.PowerDownInterruptTime2);
            NormalEvents.Add(ValuesEvent.ErroroccuredonthepatientsPrimarybatteries__On, DataName.PowerDownInterruptTime3);
            NormalEvents.Add(ValuesEvent.ErroroccuredonthepatientsAkkus__On, DataName.PowerDownInterruptTime4);
            NormalEvents.Add(ValuesEvent.ErroroccuredinthemainmenuareaSensiblePatientendataareaCheck__On, DataName.PowerDownInterruptTime5);
            NormalEvents.Add(ValuesEvent.DebuggingdataareaCheck__On, DataName.PowerDownInterruptTime6);
            NormalEvents.Add(ValuesEvent.Devicedatabuscriticalerrorareaaccessbus__On, DataName.PowerDownInterruptTime7);
            NormalEvents.Add(ValuesEvent.ErroroccuredonthepatientsNetzteil__On, DataName.PowerDownInterruptTime8);
            NormalEvents.Add(ValuesEvent.aufholbedarfexcessivne__On, DataName.PowerDownInterruptTime9);
            NormalEvents.Add(ValuesEvent.V_out_max_exeeded__On, DataName.PolarityTimeMSWDC);
            NormalEvents.Add(ValuesEvent.Fehler__Systemstoerung_____On, DataName.PolarityTimeMSWBatt);
            NormalEvents.Add(ValuesEvent.TemperaturmessungnichtmoeglichWetterstation1_und_KableguideSensor2__On, DataName.PolarityTimeMSWNetz);
            NormalEvents.Add(ValuesEvent.TemperaturmessungnichtmoeglichWetterstation2_und_KableguideSensor3__On, DataName.BCSystemLiquid);
            NormalEvents.Add(ValuesEvent.Temperaturstoerung__On, DataName.BCSystemPowder);
            NormalEvents.Add(ValuesEvent.StromversorgungunterbrochenRestlaufzeitca2Stunden__On, DataName.BCModuleBoards);
            NormalEvents.Add(ValuesEvent.StromversorgungunterbrochenRestlaufzeitca30minuten__On, DataName.NormalTherapyTime);
            NormalEvents.Add(ValuesEvent.StromversorgungunterbrochenRestlaufzeitca15minuten__On, DataName.FlowRate_279);
            NormalEvents.Add(ValuesEvent.StromversorgungunterbrochenInBetriebLadebetriebAkku_Control_zu_niedrig__On, DataName.PmdAutoPatientAlarmOffOff);
            NormalEvents.Add(ValuesEvent.MotorstoerungMotorklemmt__On, DataName.CountROLP);
            NormalEvents.Add(ValuesEvent.MotorTWTbefindetsichnichtinderRuhelage__On, DataName.CountROLPL);
            NormalEvents.Add(ValuesEvent.Dateisystemfehler__On, DataName.NadHep2);
            NormalEvents.Add(ValuesEvent.CANCommunicationBuserrorerrordataareaCheck__On, DataName.NadHep4);
            NormalEvents.Add(ValuesEvent.DatenimARAMchanged__On, DataName.NadHep5);
            NormalEvents.Add(ValuesEvent.ErroroccuredonthepatientsPruefung__On, DataName.VEheparinpumpeausgeloesstremoved);
            NormalEvents.Add(ValuesEvent.ErroroccuredonthepatientsAkkuexperimental__On, DataName.PumpActivity);
            NormalEvents.Add(ValuesEvent.Thegoodnessfactorverificationorvalueisoutofthespecified__On, DataName.PumpActivity0);
            NormalEvents.Add(ValuesEvent.Activeredundantsystemfilecompletelydestroyed__On, DataName.Balance);
            NormalEvents.Add(ValuesEvent.Therapiedatenzerstoertpatientenistzubetreuen__On, DataName.PumpActivity1);
            NormalEvents.Add(ValuesEvent.GeraeteparameterzerstoertgeraetstehtnichtzurVerfuegung__On, DataName.PumpActivity2);
            NormalEvents.Add(ValuesEvent.Therapiedatenzerstoertpatientenistzubetreuen0__On, DataName.WTTempSyringe);
            NormalEvents.Add(ValuesEvent.arithmeticerrorLadefaktor__On, DataName.WTSpeedSyringe);
            NormalEvents.Add(ValuesEvent.NichtswiederAkkubereit__On, DataName.WTHumidity);
            // This is another single event among the on events. It resolves to WTPower, a
            // TechnicalAlarm name, and GetOffEventFromOnEvent returns null for it.
            NormalEvents.Add(ValuesEvent.PowerfailureLithiumBatteryWritingdataintoEEPROM, DataName.WTPower);
            NormalEvents.Add(ValuesEvent.FlagNichtswiederAkkubereitversehentlichgesetzt__On, DataName.WTTimeNoDataPending);
            NormalEvents.Add(ValuesEvent.PowerupAKKUu_SOCu_noBatterydefektSetU_SOC07vee, DataName.WTTimeNoDataPending0);
            NormalEvents.Add(ValuesEvent.Str_voeloewrTemperaturbereich__On, DataName.DryCycleEnd);
            NormalEvents.Add(ValuesEvent.ArithmeticErrorAKKaufholBedarfUeberlauf, DataName.HeadBoxPressure);
            NormalEvents.Add(ValuesEvent.MessungenSystemdruckverlustnichtmoeglich__On, DataName.WetCycleEnd);
            NormalEvents.Add(ValuesEvent.ArithmeticErrorAKKauchaufUeberschritten1, DataName.VD_Spulendruck);
            NormalEvents.Add(ValuesEvent.UngueltigerCRC16imAkkuspeicher__On, DataName.WeatherTemp);
            NormalEvents.Add(ValuesEvent.DEPOTYaufbereitungFailed, DataName.TCCTemp);
            NormalEvents.Add(ValuesEvent.Zeitueberschreitung__On, DataName.DryingCycleStart);
            NormalEvents.Add(ValuesEvent.Gradsignalalonealarmlasttoolongandtheunitisswitchedoff, DataName.WetCycleStart);
            NormalEvents.Add(ValuesEvent.GeraetdurchproprietaerenCompactflashErmittelt__On, DataName.SolidsUsedIncreasedFlow);
            // OperatorSessionStarted, Modeofunitismodesetback and StoSalineB map to the three
            // CritOperationManual names. All three are listed under TechnicalAlarm, not under
            // ManualOperations.
            NormalEvents.Add(ValuesEvent.OperatorSessionStarted, DataName.CritOperationManualUF);
            NormalEvents.Add(ValuesEvent.Modeofunitismodesetback, DataName.CritOperationManualBal);
            NormalEvents.Add(ValuesEvent.StoSalineB, DataName.CritOperationManualWTWater);
            NormalEvents.Add(ValuesEvent.StoResetButton, DataName.Clip1InDetached);
            NormalEvents.Add(ValuesEvent.StoConfirmation, DataName.Clip2InDetached);
            NormalEvents.Add(ValuesEvent.Polarsystemneutral, DataName.ResetSilenceDetached);
            NormalEvents.Add(ValuesEvent.Sophonabortedsincebloodpumpstarted, DataName.C_QI);
            NormalEvents.Add(ValuesEvent.Sophonabortedsincebloodpumpstarted0, DataName.C_QB);
            NormalEvents.Add(ValuesEvent.ArithmeticErrorDivoverflowFaktorZielKonzSpezckCalculation, DataName.C_TMP);
            NormalEvents.Add(ValuesEvent.PressureAtTVP, DataName.C_TF);
            NormalEvents.Add(ValuesEvent.AKKAukinAusUeberlast, DataName.C_CMD);
            NormalEvents.Add(ValuesEvent.AKKauKinAufOberTempAusbKm1, DataName.C_CCPON);
            NormalEvents.Add(ValuesEvent.AKKauKinAufOberTempAusbKm2, DataName.C_CCPOF);
            NormalEvents.Add(ValuesEvent.AKKauKinAufOberTempAusbSMD, DataName.C_QD);
            NormalEvents.Add(ValuesEvent.AKKauKimAufAntriebUeberlast, DataName.C_TP);
            NormalEvents.Add(ValuesEvent.ArithmeticErroroverflowbeiChargefactorCalculation__On, DataName.C_VPE);
            NormalEvents.Add(ValuesEvent.ParameterData_Changed_Modul, DataName.C_VPL);
            NormalEvents.Add(ValuesEvent.Akkusensorfehler, DataName.C_VPS);
            NormalEvents.Add(ValuesEvent.A_KA_E_UK_OT_S, DataName.C_VPP);
            // Start_Hydraulicstest gives SBstartStopInfo, the only name in the Service group. The
            // numbered SBstartStopInfo1 to SBstartStopInfo6 further down are all TherapyAlarm
            // names.
            NormalEvents.Add(ValuesEvent.Start_Hydraulicstest, DataName.SBstartStopInfo);
            NormalEvents.Add(ValuesEvent.arithmeticerrorPressurecalculation, DataName.SBstartStopInfo1);
            NormalEvents.Add(ValuesEvent.HardwareSystemdruckSBtesthighvacstatisch1Bar_pneu1__On, DataName.SBstartStopInfo2);
            NormalEvents.Add(ValuesEvent.ruptureoneofthecartridges, DataName.SBstartStopInfo3);
            NormalEvents.Add(ValuesEvent.HardwareSystemdruckSBtestlowvacstatisch50mbar__On, DataName.SBstartStopInfo4);
            NormalEvents.Add(ValuesEvent.SB_SEM_Rueckstellen, DataName.SBstartStopInfo5);
            NormalEvents.Add(ValuesEvent.HardwareSystemdruckSBtestlowvacausgehend__On, DataName.SBstartStopInfo6);
            // The neighbouring SafetyMessage events are grouped differently. Tim goes to
            // ManualOperations, Tis and TSR go to TechnicalAlarm, and Tnd and Tcd go to
            // TherapyAlarm.
            NormalEvents.Add(ValuesEvent.SafetyMessageSofor_active, DataName.Tim);
            NormalEvents.Add(ValuesEvent.SafetyMessage_acknowledged, DataName.Tis);
            NormalEvents.Add(ValuesEvent.SafetyMessageDialyzatweyrecirkulation_active, DataName.TSR);
            NormalEvents.Add(ValuesEvent.SafetyMessage_acknowledged0, DataName.TGSMessage);
            NormalEvents.Add(ValuesEvent.safetyMessagetherapyisinterrupted, DataName.Tnd);
            NormalEvents.Add(ValuesEvent.SafetyMessagecontinuetherapybyUSER, DataName.Tcd);
            NormalEvents.Add(ValuesEvent.SafetyMessage, DataName.DrugMSG);
            NormalEvents.Add(ValuesEvent.bolus_given__bei_InSCO, DataName.realMSG);
            NormalEvents.Add(ValuesEvent.insertconnectDialyzator, DataName.ErrorMSG);
            NormalEvents.Add(ValuesEvent.ConnectTherapyagain, DataName.ErrorMSG0);
            NormalEvents.Add(ValuesEvent.Softwareversionnichtkompatiblezuderhardware, DataName.ErrorMSG1);
            NormalEvents.Add(ValuesEvent.Protokollfehler_Zeitueberschreitung, DataName.ErrorMSG2);
            NormalEvents.Add(ValuesEvent.StrelctorIndukMotorisamLaufeobwohlesbereitsausgeschaltetist, DataName.ErrorMSG3);
            // Failure resolves to ErrorMSG4. That name is listed only in the Humidifier switch, so
            // it is the one ErrorMSG name grouped there.
            NormalEvents.Add(ValuesEvent.Failure, DataName.ErrorMSG4);
            NormalEvents.Add(ValuesEvent.Blutpumpemotorsynchronmode, DataName.ErrorMSG5);
            NormalEvents.Add(ValuesEvent.AlarmModificationsetparameterblockFanalgang, DataName.ErrorMSG6);
            NormalEvents.Add(ValuesEvent.ErrorSupply, DataName.ErrorMSG7);
            // ErrorMSG8 and ErrorMSG9, from this line and the next, are grouped as
            // ManualOperations. The other ErrorMSG names are grouped as TechnicalAlarm,
            // TherapyAlarm or Humidifier.
            NormalEvents.Add(ValuesEvent.ErrornochsamePwithBrakechopper, DataName.ErrorMSG8);
            NormalEvents.Add(ValuesEvent.BP_ZP_Falsche_Richtung, DataName.ErrorMSG9);
            NormalEvents.Add(ValuesEvent.operatorabortequalsemergencystop, DataName.ErrorMSG10);
            NormalEvents.Add(ValuesEvent.brakeshoprefipcaswellbecauselocaltestoftmpendlesstransaktionA01HtoA09H, DataName.ProtocolMSGUF);
            NormalEvents.Add(ValuesEvent.operatorabortequalsemergencystop0, DataName.ProtocolMSGIsNoBolus);
            // This event resolves to ErrorMSG11, which is grouped as TherapyAlarm.
            NormalEvents.Add(ValuesEvent.thereisfailurenochangebutscriptcorrect, DataName.ErrorMSG11);

            // Both halves of this pair share one value type, so either event's payload is decoded
            // the same way.
            LogEntryEnumTypes.Add(ValuesEvent.ErroroccuredonthepatientsAkkuexperimental__On, typeof(ValuesOfErrors));
            // The off half is registered as well. GetTypeOfEventValues therefore returns
            // typeof(ValuesOfErrors) whichever half of the pair is passed.
            LogEntryEnumTypes.Add(ValuesEvent.ErroroccuredonthepatientsAkkuexperimental__Off, typeof(ValuesOfErrors));
            // This table is independent of the other two. An event's value type does not depend on
            // whether it is a normal event or part of a pair.
            LogEntryEnumTypes.Add(ValuesEvent.sleep, typeof(ValuesSourceOfChange));
            LogEntryEnumTypes.Add(ValuesEvent.power_outage_Timeout_10min, typeof(ValuesSourceOfChange));
            // Only the off half of this pair is listed, so the on half returns null from
            // GetTypeOfEventValues.
            LogEntryEnumTypes.Add(ValuesEvent.Imin_HighTemp__Off, typeof(ValuesChargeAccuEndReason));
        }


        /// <summary>
        /// Resolves an off event to a data name. When onlyEndTimeStamp is true the "End..." name is
        /// returned, which stands for the end of the interval. When it is false the name of the
        /// whole interval is returned. Any event without a branch here, including every on event
        /// and every normal event, yields null. The chain is checked top to bottom and each event
        /// occurs once, so the branch order does not change the result.
        /// </summary>
        public static DataName? GetOffEventDataName(ValuesEvent offEvent, bool onlyEndTimeStamp)
        {
            // For example, ChargingStationNotAccessible__bei_InSCO__Off gives EndDetached with
            // true and Detached with false.
            if (offEvent == ValuesEvent.ChargingStationNotAccessible__bei_InSCO__Off)
            {
                return onlyEndTimeStamp ? DataName.EndDetached :  DataName.Detached;

            }
            if (offEvent == ValuesEvent.Nuear_InSOPOmax__Off)
            {
                // The false case returns the same PowerSupply name that NormalEvents gives the
                // paired on event.
                return onlyEndTimeStamp  ? DataName.EndPowerSupply:  DataName.PowerSupply;
            }
            // Backup and EndBackup are both ManualOperations names, so either value of
            // onlyEndTimeStamp leads to the same group.
            if (offEvent == ValuesEvent.P_EpeaktoogrootForWhmax__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndBackup : DataName.Backup ;
            }
            if (offEvent == ValuesEvent.Device_Modificationdetected__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndSussSelfTest : DataName.SussSelfTest;
            }
            if (offEvent == ValuesEvent.CriticalerrorUnknow__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndTWSOpen : DataName.TWSOpen;
            }
            // This off event also has a value enum in LogEntryEnumTypes. The name returned here
            // depends only on onlyEndTimeStamp, not on that value.
            if (offEvent == ValuesEvent.Imin_HighTemp__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndBPDrive : DataName.BPDrive;
            }
            if (offEvent == ValuesEvent.AKKU_discharged__Off)
            {
                // The false case returns Battery, which is also the NormalEvents name of
                // AKKU_discharged__On.
                return onlyEndTimeStamp  ? DataName.EndBattery :  DataName.Battery;
            }
            if (offEvent == ValuesEvent.SOCalarmsetUSERinformationnecessary__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndArithmeticUF: DataName.ArithmeticUF;
            }
            if (offEvent == ValuesEvent.ErroroccuredonthepatientsPrimarybatteries__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndInitHistory: DataName.InitHistory;
            }
            if (offEvent == ValuesEvent.ErroroccuredonthepatientsAkkus__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndDoorOpenThConclusion: DataName.DoorOpenThConclusion;
            }
            if (offEvent == ValuesEvent.ErroroccuredinthemainmenuareaSensiblePatientendataareaCheck__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndCartridgeDefect2: DataName.CartridgeDefect2;
            }
            if (offEvent == ValuesEvent.DebuggingdataareaCheck__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndPressureSensorDefect : DataName.PressureSensorDefect;
            }
            if (offEvent == ValuesEvent.Devicedatabuscriticalerrorareaaccessbus__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndNegPressLoss : DataName.NegPressLoss;
            }
            // Polarity and EndPolarity are both TherapyAlarm names, so the flag changes the name
            // but not its group.
            if (offEvent == ValuesEvent.ErroroccuredonthepatientsNetzteil__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndPolarity: DataName.Polarity;
            }
            if (offEvent == ValuesEvent.aufholbedarfexcessivne__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndIntermissionTime : DataName.IntermissionTime;
            }
            if (offEvent == ValuesEvent.V_out_max_exeeded__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndSpare4 : DataName.Spare4;
            }
            if (offEvent == ValuesEvent.Fehler__Systemstoerung_____Off)
            {
                return onlyEndTimeStamp  ? DataName.EndWTTempErrorTime : DataName.WTTempErrorTime;
            }
            // Both RC_Heidelberg_48 names are grouped as TherapyAlarm. The same holds for the 50
            // and 56 to 59 variants below. The 60, 72 and 85 variants are grouped as
            // TechnicalAlarm instead.
            if (offEvent == ValuesEvent.TemperaturmessungnichtmoeglichWetterstation1_und_KableguideSensor2__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_48 : DataName.RC_Heidelberg_48;
            }
            if (offEvent == ValuesEvent.TemperaturmessungnichtmoeglichWetterstation2_und_KableguideSensor3__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_50 : DataName.RC_Heidelberg_50;
            }
            if (offEvent == ValuesEvent.Temperaturstoerung__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndWTTempTime: DataName.WTTempTime;
            }
            if (offEvent == ValuesEvent.StromversorgungunterbrochenRestlaufzeitca2Stunden__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndPowerFailureEOT: DataName.PowerFailureEOT;
            }
            if (offEvent == ValuesEvent.StromversorgungunterbrochenRestlaufzeitca30minuten__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_56: DataName.RC_Heidelberg_56;
            }
            if (offEvent == ValuesEvent.StromversorgungunterbrochenRestlaufzeitca15minuten__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_57: DataName.RC_Heidelberg_57;
            }
            if (offEvent == ValuesEvent.StromversorgungunterbrochenInBetriebLadebetriebAkku_Control_zu_niedrig__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_58 :  DataName.RC_Heidelberg_58;
            }
            if (offEvent == ValuesEvent.MotorstoerungMotorklemmt__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_59 :  DataName.RC_Heidelberg_59;
            }
            if (offEvent == ValuesEvent.MotorTWTbefindetsichnichtinderRuhelage__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_60 : DataName.RC_Heidelberg_60;
            }
            // CompactFlashRemoved and EndCompactFlashRemoved are both TechnicalAlarm names.
            if (offEvent == ValuesEvent.Dateisystemfehler__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndCompactFlashRemoved: DataName.CompactFlashRemoved;
            }
            if (offEvent == ValuesEvent.CANCommunicationBuserrorerrordataareaCheck__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndCMDCalError: DataName.CMDCalError;
            }
            if (offEvent == ValuesEvent.DatenimARAMchanged__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndUFPressureOverranged: DataName.UFPressureOverranged;
            }
            if (offEvent == ValuesEvent.ErroroccuredonthepatientsPruefung__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndProgrammUpdateSystemStop: DataName.ProgrammUpdateSystemStop;
            }
            // Both names returned here are DeviceError names, the only ones reached from any off
            // event.
            if (offEvent == ValuesEvent.ErroroccuredonthepatientsAkkuexperimental__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndPowerCheckSwitch2: DataName.PowerCheckSwitch2;
            }
            if (offEvent == ValuesEvent.Thegoodnessfactorverificationorvalueisoutofthespecified__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndPowerCheckSwitch3 : DataName.PowerCheckSwitch3;
            }
            if (offEvent == ValuesEvent.Activeredundantsystemfilecompletelydestroyed__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndTemperaturFallSystemStop: DataName.TemperaturFallSystemStop;
            }
            if (offEvent == ValuesEvent.Therapiedatenzerstoertpatientenistzubetreuen__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndCorrectedTreatmentData: DataName.CorrectedTreatmentData;
            }
            if (offEvent == ValuesEvent.GeraeteparameterzerstoertgeraetstehtnichtzurVerfuegung__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndBatDefectOperationStop: DataName.BatDefectOperationStop;
            }
            if (offEvent == ValuesEvent.Therapiedatenzerstoertpatientenistzubetreuen0__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndErroneousTreatmentData: DataName.ErroneousTreatmentData;
            }
            // BP_ZPIncompabilie and its End name each return TechnicalAlarm and AccuInformation
            // from GetEventGroups.
            if (offEvent == ValuesEvent.arithmeticerrorLadefaktor__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndBP_ZPIncompabilie: DataName.BP_ZPIncompabilie;
            }
            if (offEvent == ValuesEvent.NichtswiederAkkubereit__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndUSystem: DataName.USystem;
            }
            if (offEvent == ValuesEvent.FlagNichtswiederAkkubereitversehentlichgesetzt__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_72 : DataName.RC_Heidelberg_72;
            }
            if (offEvent == ValuesEvent.Str_voeloewrTemperaturbereich__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndPressureOutOfLimit : DataName.PressureOutOfLimit;
            }
            if (offEvent == ValuesEvent.MessungenSystemdruckverlustnichtmoeglich__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndDryCycle : DataName.DryCycle;
            }
            if (offEvent == ValuesEvent.UngueltigerCRC16imAkkuspeicher__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndChargeImbalross: DataName.ChargeImbalross;
            }
            if (offEvent == ValuesEvent.Zeitueberschreitung__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndCRCErrorHDaccu :  DataName.CRCErrorHDaccu;
            }
            if (offEvent == ValuesEvent.GeraetdurchproprietaerenCompactflashErmittelt__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndRC_Heidelberg_85: DataName.RC_Heidelberg_85;
            }
            if (offEvent == ValuesEvent.ArithmeticErroroverflowbeiChargefactorCalculation__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndCRCErrorHDSysCart : DataName.CRCErrorHDSysCart;
            }
            if (offEvent == ValuesEvent.HardwareSystemdruckSBtesthighvacstatisch1Bar_pneu1__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndAirFaultySensor : DataName.AirFaultySensor;
            }
            if (offEvent == ValuesEvent.HardwareSystemdruckSBtestlowvacstatisch50mbar__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndVenousClipDisconnected : DataName.VenousClipDisconnected;
            }
            // This is the last branch. Every off event added to EventOffOn in the constructor has
            // a branch above, so only events outside the pair table reach the null below.
            if (offEvent == ValuesEvent.HardwareSystemdruckSBtestlowvacausgehend__Off)
            {
                return onlyEndTimeStamp  ? DataName.EndPoLowRelief: DataName.PoLowRelief;
            }


            // Reached for every event not listed above. Callers must handle null.
            return null;
        }

        /// <summary>
        /// Returns the single data name for any event, or null when the event is in neither table.
        /// The NormalEvents lookup comes first, so an event present in both tables resolves here.
        /// Off events are never keys in NormalEvents. They fall through to the pair table and
        /// always get their "End..." name, because true is passed.
        /// </summary>
        public static DataName? GetEventDataName(ValuesEvent valuesEvent)
        {
            // ContainsKey guards the indexer on the next line, which would otherwise throw
            // KeyNotFoundException for a missing key. Trace: AKKU_discharged__On is found here and
            // returns Battery.
            if (NormalEvents.ContainsKey(valuesEvent))
            {
                return NormalEvents[valuesEvent];
            }
            // An off event that is in the pair table but has no branch in GetOffEventDataName
            // still ends up returning null.
            if (EventOffOn.ContainsKeyFirst(valuesEvent))
            {
                // Trace: AKKU_discharged__Off is not in NormalEvents but is a first key here, so
                // this returns EndBattery. Through this method an off event cannot produce the
                // interval name Battery.
                return GetOffEventDataName(valuesEvent, true);
            }


            // Having a value type in LogEntryEnumTypes plays no part here. Only the NormalEvents
            // and pair tables are consulted.
            return null;
        }

        /// <summary>
        /// Returns null, not a default type, for events without a registered value enum. Callers
        /// must check before using the type for parsing.
        /// </summary>
        public static Type GetTypeOfEventValues(ValuesEvent valuesEvent)
        {
            // Example: sleep returns typeof(ValuesSourceOfChange), and Imin_HighTemp__On returns
            // null because only its off half is registered.
            if (LogEntryEnumTypes.ContainsKey(valuesEvent))
            {
                // The registered Type is returned as it stands. This method does not check or
                // convert it.
                return LogEntryEnumTypes[valuesEvent];
            }
            return null;
        }


        /// <summary>
        /// True only for second keys of the pair table. On events are also normal events, so this
        /// and IsNormalEvent can both be true for one event.
        /// </summary>
        public static bool IsOnEvent(ValuesEvent valuesEvent)
        {
            // Example: Nuear_InSOPOmax__On returns true. VPUTimeout2meter returns false, although
            // IsNormalEvent is true for it.
            return EventOffOn.ContainsKeySecond(valuesEvent);
        }

        /// <summary>
        /// True only for first keys of the pair table. Off events are never normal events in the
        /// tables above.
        /// </summary>
        public static bool IsOffEvent(ValuesEvent valuesEvent)
        {
            // Example: Nuear_InSOPOmax__Off returns true, and the matching on event returns false.
            return EventOffOn.ContainsKeyFirst(valuesEvent);
        }

        /// <summary>
        /// True for keys of NormalEvents. These are the single events plus every on half of a pair,
        /// and no off event is a key. With the current tables, IsNormalEvent and IsOffEvent are
        /// therefore not both true for the same event.
        /// </summary>
        public static bool IsNormalEvent(ValuesEvent valuesEvent)
        {
            return NormalEvents.ContainsKey(valuesEvent);
        }

        /// <summary>
        /// Returns null when the argument is not a registered off event, including when an on event
        /// is passed.
        /// </summary>
        public static ValuesEvent? GetOnEventFromOffEvent(ValuesEvent offEvent)
        {
            // ContainsKeyFirst is checked before GetByFirst, so an unregistered event returns null
            // without doing the lookup. Example: Nuear_InSOPOmax__Off returns Nuear_InSOPOmax__On.
            return EventOffOn.ContainsKeyFirst(offEvent) ? EventOffOn.GetByFirst(offEvent) : (ValuesEvent?)null;
        }

        /// <summary>
        /// Returns null when the argument is not a registered on event.
        /// </summary>
        public static ValuesEvent? GetOffEventFromOnEvent(ValuesEvent onEvent)
        {
            // Example: Nuear_InSOPOmax__On returns Nuear_InSOPOmax__Off. Passing the off event
            // returns null, because off events are only first keys.
            return EventOffOn.ContainsKeySecond(onEvent) ? EventOffOn.GetBySecond(onEvent) : (ValuesEvent?)null;
        }


        /// <summary>
        /// Sorts a data name into zero or more groups. The switches are independent, so one name
        /// can land in several groups. For example, BP_ZPIncompabilie is in TechnicalAlarm and
        /// AccuInformation, and C_VPE is in ManualOperations and Humidifier. Groups are appended in
        /// the order the switches appear, so TechnicalAlarm always comes before TherapyAlarm, and
        /// so on. The returned list is never null. It is empty, with a warning logged, when no
        /// switch matches.
        /// </summary>
        public static IList<EventGroupName> GetEventGroups(DataName dataName)
        {
            // A new list is built on each call, so a caller that changes the result does not
            // affect later calls.
            IList<EventGroupName> result = new List<EventGroupName>();
            // Each switch below adds at most one group, so a name listed twice in the same switch
            // would not compile. A name listed in two switches gets both groups.
            switch (dataName)
            {
                // This group mixes interval names with their End names, such as RC_Heidelberg_60
                // and EndRC_Heidelberg_60. It also holds names reached only from single events,
                // such as SuperVac and C_QI.
                case DataName.CountROLPL:
                case DataName.EndRC_Heidelberg_60:
                case DataName.ProgrammUpdateSystemStop:
                case DataName.UFPressureOverranged:
                case DataName.RC_Heidelberg_60:
                case DataName.CMDCalError:
                case DataName.CompactFlashRemoved:
                case DataName.C_CCPON:
                case DataName.C_CMD:
                case DataName.C_TF:
                case DataName.C_TP:
                case DataName.C_QD:
                case DataName.C_CCPOF:
                case DataName.SuperVac:
                case DataName.EndCompactFlashRemoved:
                case DataName.NadHep2:
                case DataName.SelftestInTempSensor:
                case DataName.SelfTestCartridgesTemp:
                case DataName.EndCMDCalError:
                case DataName.NadHep4:
                case DataName.SBRapidAdaption:
                case DataName.EndUFPressureOverranged:
                case DataName.NadHep5:
                case DataName.DevStandbyS6:
                case DataName.EndProgrammUpdateSystemStop:
                case DataName.VEheparinpumpeausgeloesstremoved:
                case DataName.BP_ZPIncompabilie:
                case DataName.WTSpeedSyringe:
                case DataName.EndBP_ZPIncompabilie:
                case DataName.FluidSuspectedUntimelySensor:
                case DataName.USystem:
                case DataName.WTHumidity:
                case DataName.EndUSystem:
                case DataName.HumidifierNotWorkingCounter:
                case DataName.RC_Heidelberg_72:
                case DataName.WTTimeNoDataPending:
                case DataName.EndRC_Heidelberg_72:
                case DataName.WTPower:
                case DataName.CRCErrorHDaccu:
                case DataName.DryingCycleStart:
                case DataName.EndCRCErrorHDaccu:
                case DataName.TCCTemp:
                case DataName.RC_Heidelberg_85:
                case DataName.SolidsUsedIncreasedFlow:
                case DataName.EndRC_Heidelberg_85:
                case DataName.WetCycleStart:
                case DataName.CRCErrorHDSysCart:
                case DataName.C_VPL:
                case DataName.C_VPS:
                case DataName.C_VPP:
                case DataName.CritOperationManualUF:
                case DataName.CritOperationManualBal:
                case DataName.CritOperationManualWTWater:
                case DataName.Clip1InDetached:
                case DataName.Clip2InDetached:
                case DataName.ResetSilenceDetached:
                case DataName.C_QI:
                case DataName.C_QB:
                case DataName.C_TMP:
                case DataName.Tis:
                case DataName.TSR:
                case DataName.TGSMessage:
                case DataName.ErrorMSG5:
                case DataName.ErrorMSG6:
                case DataName.ErrorMSG7:
                    // Only one TechnicalAlarm entry is added, however many case labels share this
                    // body.
                    result.Add(EventGroupName.TechnicalAlarm);
                    break;
                default:
                    break;
            }
            // Both the interval name and its "End..." name are listed for each pair, so start and
            // end entries of one interval fall into the same group.
            switch (dataName)
            {
                case DataName.BCSystemPowder:
                case DataName.WTTempTime:
                case DataName.PowerFailureEOT:
                case DataName.RC_Heidelberg_50:
                case DataName.RC_Heidelberg_56:
                case DataName.RC_Heidelberg_58:
                case DataName.RC_Heidelberg_59:
                case DataName.ArithmeticUF:
                case DataName.HeadBoxPressureSensor:
                case DataName.EndArithmeticUF:
                // PowerDownInterruptTime2 to PowerDownInterruptTime9 come from on events and are
                // TherapyAlarm names. PowerDownInterruptTime, 0 and 1 are listed under
                // AccuInformation instead.
                case DataName.PowerDownInterruptTime2:
                case DataName.InitHistory:
                case DataName.LowAccumulationTime:
                case DataName.EndInitHistory:
                case DataName.PowerDownInterruptTime3:
                case DataName.DoorOpenThConclusion:
                case DataName.DaysOpenTW:
                case DataName.EndDoorOpenThConclusion:
                case DataName.PowerDownInterruptTime4:
                case DataName.CartridgeDefect2:
                case DataName.OpenSBtestReportLeft:
                case DataName.EndCartridgeDefect2:
                case DataName.PowerDownInterruptTime5:
                case DataName.PressureSensorDefect:
                case DataName.GoodSOC:
                case DataName.EndPressureSensorDefect:
                case DataName.PowerDownInterruptTime6:
                case DataName.NegPressLoss:
                case DataName.ChargeImbalance:
                case DataName.EndNegPressLoss:
                case DataName.PowerDownInterruptTime7:
                case DataName.Polarity:
                case DataName.BatteryOperationOnly:
                case DataName.EndPolarity:
                case DataName.PowerDownInterruptTime8:
                case DataName.IntermissionTime:
                case DataName.AKKUdefusedFor:
                case DataName.EndIntermissionTime:
                case DataName.PowerDownInterruptTime9:
                case DataName.Spare4:
                case DataName.SelfTestCartridgesUF:
                case DataName.EndSpare4:
                case DataName.PolarityTimeMSWDC:
                case DataName.WTTempErrorTime:
                case DataName.SelftestSBBatt:
                case DataName.EndWTTempErrorTime:
                case DataName.PolarityTimeMSWBatt:
                case DataName.RC_Heidelberg_48:
                case DataName.DevChecked:
                case DataName.EndRC_Heidelberg_48:
                case DataName.PolarityTimeMSWNetz:
                case DataName.RC_Heidelberg_57:
                case DataName.SelftestCassVacLimits:
                case DataName.EndRC_Heidelberg_57:
                case DataName.FlowRate_279:
                case DataName.NoSBtestDays:
                case DataName.EndRC_Heidelberg_50:
                case DataName.BCSystemLiquid:
                case DataName.SelfTestZirkPress:
                case DataName.EndWTTempTime:
                case DataName.OpenSBtestReportRight:
                case DataName.EndPowerFailureEOT:
                case DataName.BCModuleBoards:
                case DataName.SelftestTempSensorZirk:
                case DataName.EndRC_Heidelberg_56:
                case DataName.NormalTherapyTime:
                case DataName.LoadEmpty:
                case DataName.EndRC_Heidelberg_58:
                case DataName.PmdAutoPatientAlarmOffOff:
                case DataName.SelftestCassUF:
                case DataName.EndRC_Heidelberg_59:
                case DataName.CountROLP:
                case DataName.PowerCheckSwitch3:
                case DataName.PumpActivity0:
                case DataName.EndPowerCheckSwitch3:
                case DataName.SelftestDesinfMix:
                case DataName.TemperaturFallSystemStop:
                case DataName.Balance:
                case DataName.EndTemperaturFallSystemStop:
                case DataName.SelftestDesinfTemp:
                case DataName.CorrectedTreatmentData:
                case DataName.PumpActivity1:
                case DataName.EndCorrectedTreatmentData:
                case DataName.SelftestPressureLoss:
                case DataName.BatDefectOperationStop:
                case DataName.PumpActivity2:
                case DataName.EndBatDefectOperationStop:
                case DataName.LoadDefective:
                case DataName.ErroneousTreatmentData:
                case DataName.WTTempSyringe:
                case DataName.EndErroneousTreatmentData:
                case DataName.DischargeImbalance:
                case DataName.PressureOutOfLimit:
                case DataName.DryCycleEnd:
                case DataName.EndPressureOutOfLimit:
                case DataName.WTTimeNoDataPending0:
                case DataName.ChargeImbalross:
                case DataName.WeatherTemp:
                case DataName.EndChargeImbalross:
                case DataName.VD_Spulendruck:
                case DataName.DryCycle:
                case DataName.WetCycleEnd:
                case DataName.EndDryCycle:
                case DataName.HeadBoxPressure:
                case DataName.AirFaultySensor:
                case DataName.SBstartStopInfo2:
                case DataName.EndAirFaultySensor:
                case DataName.SBstartStopInfo1:
                case DataName.VenousClipDisconnected:
                case DataName.SBstartStopInfo4:
                case DataName.EndVenousClipDisconnected:
                case DataName.SBstartStopInfo3:
                case DataName.PoLowRelief:
                case DataName.SBstartStopInfo6:
                case DataName.EndPoLowRelief:
                case DataName.SBstartStopInfo5:
                case DataName.Tnd:
                case DataName.Tcd:
                case DataName.DrugMSG:
                case DataName.realMSG:
                case DataName.ErrorMSG:
                case DataName.ErrorMSG0:
                case DataName.ErrorMSG1:
                case DataName.ErrorMSG2:
                case DataName.ErrorMSG3:
                case DataName.ErrorMSG10:
                case DataName.ProtocolMSGUF:
                case DataName.ProtocolMSGIsNoBolus:
                case DataName.ErrorMSG11:
                    // Because TechnicalAlarm is added first, a name listed in both this switch and
                    // the first one would yield TechnicalAlarm followed by TherapyAlarm.
                    result.Add(EventGroupName.TherapyAlarm);
                    break;
                default:
                    break;
            }
            // Only the PowerCheckSwitch2 interval (both ends) and PumpActivity count as device
            // errors. These are the names reached from ErroroccuredonthepatientsAkkuexperimental.
            switch (dataName)
            {
                // Trace: EndPowerCheckSwitch2 matches no earlier switch, so the result holds
                // DeviceError alone.
                case DataName.PowerCheckSwitch2:
                case DataName.PumpActivity:
                case DataName.EndPowerCheckSwitch2:
                    result.Add(EventGroupName.DeviceError);
                    break;
                default:
                    break;
            }


            // Names here come both from normal events (for example BatterySwapHistoryData) and
            // from both ends of off events (Detached, Backup, SussSelfTest, PowerSupply).
            switch (dataName)
            {
                case DataName.SussSelfTest:
                case DataName.Detached:
                case DataName.BatterySwapHistoryData:
                case DataName.EndDetached:
                case DataName.AccountCompleteHistoryData:
                case DataName.EndBackup:
                case DataName.PowerFailureTime_0:
                case DataName.Accounting:
                case DataName.EndSussSelfTest:
                case DataName.PowerSupply:
                case DataName.Backup:
                case DataName.EndPowerSupply:
                // BatteryOperationTime and DrainedForRefresh come from the single events NoAKKU
                // and Power_up. DrainedForChecking, from Power_up0, goes to ParameterValue
                // instead.
                case DataName.BatteryOperationTime:
                case DataName.DrainedForRefresh:
                case DataName.Battery1StartHistoryData:
                case DataName.Battery2StartHistoryData:
                case DataName.C_VPE:
                case DataName.EndCRCErrorHDSysCart:
                case DataName.Tim:
                case DataName.ErrorMSG8:
                case DataName.ErrorMSG9:
                    // For names also in the Humidifier switch, such as C_VPE, ManualOperations
                    // comes first in the list.
                    result.Add(EventGroupName.ManualOperations);
                    break;
                default:
                    break;
            }

            switch (dataName)
            {
                // These three names are the only ones in ParameterValue, and none of them appears
                // in another switch. They always return a one-element list.
                case DataName.InsufficientChargeInitialized:
                case DataName.DrainedForChecking:
                case DataName.InsufficientChargeIntermittent:
                    result.Add(EventGroupName.ParameterValue);
                    break;
                default:
                    break;
            }


            // BP_ZPIncompabilie, WTSpeedSyringe, EndBP_ZPIncompabilie and
            // FluidSuspectedUntimelySensor also appear in the TechnicalAlarm switch, so these four
            // return two groups.
            switch (dataName)
            {
                case DataName.TWSOpen:
                case DataName.EndTWSOpen:
                case DataName.PowerDownInterruptTime:
                case DataName.BPDrive:
                case DataName.EndBPDrive:
                case DataName.PowerDownInterruptTime0:
                // Battery matches both the on event AKKU_discharged__On and the interval name
                // given for AKKU_discharged__Off when onlyEndTimeStamp is false. Either way it
                // yields only AccuInformation.
                case DataName.Battery:
                case DataName.EndBattery:
                case DataName.Date1stUsage:
                case DataName.PowerDownInterrupt:
                case DataName.PowerFailureTime:
                case DataName.BP_ZPIncompabilie:
                case DataName.WTSpeedSyringe:
                case DataName.EndBP_ZPIncompabilie:
                case DataName.FluidSuspectedUntimelySensor:
                case DataName.PowerDownInterruptTime1:
                    result.Add(EventGroupName.AccuInformation);
                    break;
                default:
                    break;
            }


            // CRCErrorHDSysCart, C_VPL, C_VPS and C_VPP also appear under TechnicalAlarm. C_VPE
            // and EndCRCErrorHDSysCart also appear under ManualOperations.
            switch (dataName)
            {
                case DataName.CRCErrorHDSysCart:
                case DataName.C_VPE:
                case DataName.EndCRCErrorHDSysCart:
                case DataName.C_VPL:
                case DataName.C_VPS:
                case DataName.C_VPP:
                case DataName.StateDepotAktiv:
                // ErrorMSG4 matches no other switch, so its result is just Humidifier.
                case DataName.ErrorMSG4:
                    result.Add(EventGroupName.Humidifier);
                    break;
                default:
                    break;
            }
            // No default is needed. A switch with no matching case simply adds nothing.
            switch (dataName)
            {
                // This switch has no default label, which is legal in C#. SBstartStopInfo is its
                // only case.
                case DataName.SBstartStopInfo:
                    result.Add(EventGroupName.Service);
                    break;
            }


            // An empty result is still returned to the caller. The warning is only a log entry,
            // and no exception is thrown. It fires on every call for an unmapped name, so a name
            // missing from all switches logs once per entry processed.
            if (result.Count == 0)
            {
                // String concatenation calls ToString on the enum, so the log text contains the
                // DataName member name. The message is logged at warning level.
                Logger.Warn("Es wurde probiert das Event  " + dataName + " einer Eventgruppe zuzuordnen. Es ist keine Eventgruppe definiert.");
            }
            // A caller can tell "no group" from "grouped" by checking for an empty list, because
            // null is not returned.
            return result;
        }
    }
}
