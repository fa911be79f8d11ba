/*
 * Lists named choice values grouped by prefixes such as TriggerSensitivity_, TherapyMode_ or
 * MeasureBox_, with trailing comments giving the text or preset key each member stands for. No
 * member has an explicit number, so each value is its position counted from Yes = 0, and inserting
 * a member anywhere shifts every later value. The same text can belong to several members, e.g.
 * "1" or "OFF", so text alone does not pick a member without knowing its group.
 */
using System;

namespace ExchangeData.Enums
{
    public enum ParaValueName
    {
        /// <summary>
        /// Yes is 0, so default(ParaValueName) and any unset field read as Yes, not as UnKnown.
        /// </summary>
        Yes,                            // "YES"
        No,                             // "NO"
        /// <summary>
        /// TriggerSensitivity_Off to _Auto run from 2 to 13, so TriggerSensitivity_N has value N +
        /// 2, e.g. TriggerSensitivity_5 is 7.
        /// </summary>
        TriggerSensitivity_Off,         // "OFF"
        TriggerSensitivity_1,           // "1"
        TriggerSensitivity_2,           // "2"
        TriggerSensitivity_3,           // "3"
        TriggerSensitivity_4,           // "4"
        TriggerSensitivity_5,           // "5"
        TriggerSensitivity_6,           // "6"
        TriggerSensitivity_7,           // "7"
        TriggerSensitivity_8,           // "8"
        TriggerSensitivity_9,           // "9"
        TriggerSensitivity_10,          // "10"
        TriggerSensitivity_Auto,        // "AUTO"
        /// <summary>
        /// male, female and NA are 14, 15 and 16, while GenderTypes has Na = 0, Male = 1 and Female
        /// = 2, so a plain cast between the two enums gives the wrong member.
        /// </summary>
        male,                           // "male"
        female,                         // "female"
        NA,                             // "NA"
        /// <summary>
        /// TherapyMode_PCV is 17 and TherapyMode_MPVV is 33; the plain PCV further down is 74 and
        /// differs from TherapyMode_PCV although both stand for "PCV".
        /// </summary>
        TherapyMode_PCV,                // "PCV"
        TherapyMode_APCV,               // "APCV"
        TherapyMode_PSV,                // "PSV"
        TherapyMode_PSVS,               // "PSVS"
        TherapyMode_VCV,                // "VCV"
        TherapyMode_AVCV,               // "AVCV"
        TherapyMode_PSIMV,              // "PSIMV"
        TherapyMode_VSIMV,              // "VSIMV"
        TherapyMode_CPAP,               // "CPAP"
        TherapyMode_BILEVEL_S,          // "BILEVEL S"
        TherapyMode_BILEVEL_ST,         // "BILEVEL ST"
        TherapyMode_BILEVEL_T,          // "BILEVEL T"
        TherapyMode_AUTO_BILEVEL_S,     // "AUTO BILEVEL S (AutoSV)"
        TherapyMode_APAP,               // "APAP"
        TherapyMode_CPF,                // "CPF"
        TherapyMode_MPVP,               // "MPV P"
        TherapyMode_MPVV,               // "MPV V"
        /// <summary>
        /// FlowPattern_1 to _5 are 34 to 38 and PressureSlopePattern_1 to _5 are 39 to 43; Ramp_1
        /// to _5 further down are 69 to 73, all sharing the texts "1" to "5".
        /// </summary>
        FlowPattern_1,                  // "1"
        FlowPattern_2,                  // "2"
        FlowPattern_3,                  // "3"
        FlowPattern_4,                  // "4"
        FlowPattern_5,                  // "5"
        PressureSlopePattern_1,         // "1"
        PressureSlopePattern_2,         // "2"
        PressureSlopePattern_3,         // "3"
        PressureSlopePattern_4,         // "4"
        PressureSlopePattern_5,         // "5"
        Sigh_Off,                       // "OFF"
        Sigh_Inspiration,               // "INSPIRATION"
        /// <summary>
        /// PressureUnit_hPa, _mBar and _cmH2O are 46 to 48, separate from hPa, mbar and cmH2O at 66
        /// to 68, and the texts differ in case between "mBar" and "mbar".
        /// </summary>
        PressureUnit_hPa,               // "hPa"
        PressureUnit_mBar,              // "mBar"
        PressureUnit_cmH2O,             // "cmH2O"
        VolumeUnit_l,                   // "l"
        VolumeUnit_ml,                  // "ml"
        TherapySwitchOffModeOff,        // "OFF"
        TherapySwitchOffModeTimeout,    // "TIMEOUT"
        TherapySwitchOffModeConfirmation,   // "CONFIRMATION"
        TherapySet_1,                   // "1"
        TherapySet_2,                   // "2"
        TherapySet_3,                   // "3"
        ABH_Default,                    // "DEFAULT"
        ABH_Special,                    // "SPECIAL"
        Standard,                       // "STANDARD"
        Advanced,                       // "ADVANCED"
        User_Patient,                   // "PATIENT"
        User_Doctor,                    // "DOCTOR"
        User_Service,                   // "SERVICE"
        User_NursingStaff,              // "NURSING STAFF"
        User_Nurse,                     // "NURSE"
        hPa,                            // "hPa"
        mbar,                           // "mbar"
        cmH2O,                          // "cmH2O"
        Ramp_1,                         // "1"
        Ramp_2,                         // "2"
        Ramp_3,                         // "3"
        Ramp_4,                         // "4"
        Ramp_5,                         // "5"
        PCV,                            // "PCV"
        PSV,                            // "PSV"
        SIMV,                           // "SIMV"
        VCV,                            // "VCV"
        FiO2_Internal,                  // "Internal"
        FiO2_External,                  // "External"
        /// <summary>
        /// UnKnown is 80; it is neither the default nor the last member, so it cannot serve as an
        /// upper bound.
        /// </summary>
        UnKnown,                        // UnKnown

        // ab hier die Wochentage

        Monday,
        /// <summary>
        /// Together with Monday = 81 above, the weekdays run Monday-first to Sunday = 87, unlike
        /// Day and ShortDay where Sunday is 0, so a cast to those enums does not convert a day.
        /// </summary>
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday,

        // ab hier die Standby Modus

        StandbyScreen_ON,
        NightScreen_ON_with_Moon,
        NightScreen_ON,
        NightScreen_ON_with_Measurements,
        StandbyScreenOff,
        StandbyScreenClock,
        StandbyScreenBlack,
        /// <summary>
        /// English to Portuguese occupy 95 to 106; the Lang-prefixed members from LangBG01 = 219 to
        /// LangTUR = 235 are a separate set with different values.
        /// </summary>
        English,
        German,
        Italian,
        Polish,
        Spanish,
        Greek,
        Turkish,
        Chinese,
        Slovak,
        French,
        Vietnamese,
        Portuguese,

        // ab hier die 'Presets'wieder

        // CurvePresetNames
        PressureEdgeFlatest,            // "Preset.PressureFlanke.Value.Raw.Flattest";
        /// <summary>
        /// With PressureEdgeFlatest = 107 above, the five pressure-edge presets take 107 to 111 in
        /// the order of their keys, from Flattest to Steepest.
        /// </summary>
        PressureEdgeFlattened,          // "Preset.PressureFlanke.Value.Raw.Flattened";
        PressureEdgeNormal,             // "Preset.PressureFlanke.Value.Raw.Normal";
        PressureEdgeSteepened,          // "Preset.PressureFlanke.Value.Raw.Steepened";
        PressureEdgeSteepest,           // "Preset.PressureFlanke.Value.Raw.Steepest";

        // DiagramCurvePresetNames
        TimePlotActualPressureAtMask,   // "Preset.TimePlotCurve1.Values";
        /// <summary>
        /// With TimePlotActualPressureAtMask = 112 above, the time plot presets take 112 to 115 and
        /// the percentile histogram presets take 116 to 120.
        /// </summary>
        TimePlotActualFlow,             // "Preset.TimePlotCurve2.Values";
        TimePlotActualVolume,           // "Preset.TimePlotCurve3.Values";
        TimePlotActualFiO2,             // "Preset.TimePlotCurve4.Values";
        PercentilePlotHistogramAMV,     // "Preset.PercentilePlot.Curve.HistogramAMV";
        PercentilePlotHistogramFrequency,   // "Preset.PercentilePlot.Curve.HistogramFrequency";
        PercentilePlotHistogramInspVol,     // "Preset.PercentilePlot.Curve.HistogramInspVol";
        PercentilePlotHistogramItoE,        // "Preset.PercentilePlot.Curve.HistogramItoE";
        PercentilePlotHistogramLeakage, // "Preset.PercentilePlot.Curve.HistogramLeakage";

        // LabelNames
        MeasureBoxNoData,               // "Preset.MeasureBox.Id.Nodata";
        /// <summary>
        /// With MeasureBoxNoData = 121 above, the run ends at MeasureBoxFiO2 = 128, but
        /// MeasureBoxPressureMin (305), MeasureBoxPressureMAP (306), MeasureBoxExspVolume (312) and
        /// MeasureBoxFlow (338) lie further down, so a check on 121..128 misses them.
        /// </summary>
        MeasureBoxPressureAtMask,       // "Preset.MeasureBox.Id.PressureAtMask";
        MeasureBoxFrequency,            // "Preset.MeasureBox.Id.Frequency";
        MeasureBoxItoE,                 // "Preset.MeasureBox.Id.ItoE";
        MeasureBoxInspVolume,           // "Preset.MeasureBox.Id.InspVolume";
        MeasureBoxMinuteVolume,         // "Preset.MeasureBox.Id.MinuteVolume";
        MeasureBoxLeakage,              // "Preset.MeasureBox.Id.Leakage";
        MeasureBoxFiO2,                 // "Preset.MeasureBox.Id.FiO2";

        /// <summary>
        /// The three start-stop choices are 129 to 131; StartStopAutomaticStop lies apart at 304.
        /// </summary>
        StartStopAutomaticOff,          // "OFF"
        StartStopAutomaticStartStop,    // "START_STOP"
        StartStopAutomaticStart,        // "START"

        /// <summary>
        /// FlexLevelOff to FlexLevelHigh are 132 to 135, while FlexLevelCustom is 339, the last
        /// member.
        /// </summary>
        FlexLevelOff,                   // "OFF"
        FlexLevelLow,                   // "1" ... "16"
        FlexLevelNormal,
        FlexLevelHigh,

        /// <summary>
        /// StartLevel_ (136 to 138) and ObstructionDetectSensitivity_ (139 to 141) share the texts
        /// LOW, MID and HIGH, so the group decides which member a text maps to.
        /// </summary>
        StartLevel_Low,                 // "LOW"
        StartLevel_Mid,                 // "MID"
        StartLevel_High,                // "HIGH"

        ObstructionDetectSensitivity_Low,   // "LOW"
        ObstructionDetectSensitivity_Mid,   // "MID"
        ObstructionDetectSensitivity_High,  // "HIGH"

        MaskLeakageType1,               // "Mask_TypeX.Type.1"
        MaskLeakageType2,               // "Mask_TypeX.Type.2"
        MaskLeakageType3,               // "Mask_TypeX.Type.3"

        /// <summary>
        /// VDF_ members are 145 to 147 and VDD_ members are 148 to 150; unlike most members above,
        /// they carry no text comment.
        /// </summary>
        VDF_YearMonthDay,
        VDF_DayMonthYear,
        VDF_MonthDayYear,
        VDD_Dash,
        VDD_Dot,
        VDD_Slash,

        // Value names that easySET's parameter views show (appended, so no earlier value moves).
        AccuDataNotReadNotWritten,
        /// <summary>
        /// With AccuDataNotReadNotWritten = 151 above, this block is in ordinal name order
        /// (capitals before lower case, e.g. EPAPAuto before Ecg1) up to Warming = 302.
        /// </summary>
        AccuDataOnlyRead,
        AccuDataReadAndWritten,
        AutoOff,
        BreathOrienting,
        CableTypeLockable,
        CableTypeNotAvailable,
        CableTypeNotLockable,
        Clinic,
        Cooling,
        DigitalApneaSetBeatmung,
        DigitalPressuresupportSet,
        DigitalTherapySet,
        DispenserCarWash,
        DispenserCatch,
        DispenserCombi,
        DispenserFlowGenerator,
        DispenserMed3,
        DispenserWick,
        DisplayDuration1Minutes,
        DisplayDuration2Minutes,
        DisplayDuration3Minutes,
        DisplayDuration4Minutes,
        DisplayDuration5Minutes,
        DisplayDurationDontLightOnContinuallly,
        DisplayDurationNoOn,
        EPAPAuto,
        EPAPMax,
        EPAPMin,
        Ecg1,
        Ecg12,
        Ecg13,
        Ecg2,
        Ecg2P,
        Ecg3,
        EcgNotAvailable,
        EcgOff,
        EcgOn,
        EcgV,
        FilterBacteria,
        FilterPollenDust,
        FlowRampType1,
        FlowRampType2,
        FlowRampType3,
        FlowRampType4,
        FlowRampType5,
        Hold,
        Home,
        HumSpeedAutoHigh,
        HumSpeedAutoLow,
        HumSpeedAutoMed,
        HumSpeedCoolHigh,
        HumSpeedCoolLow,
        HumSpeedCoolMed,
        HumSpeedFast,
        HumSpeedMed,
        HumSpeedOff,
        HumSpeedSlow,
        HumidifierLevelHigh,
        HumidifierLevelLow,
        HumidifierLevelMax,
        IPAPMax,
        IPAPMin,
        InspirationRamp,
        IntensityHigh,
        IntensityLow,
        IntensityMed,
        IntensityOff,
        LangBG01,
        LangCN,
        LangCZE,
        LangDAN,
        LangDEU,
        LangELL,
        LangENG,
        LangFRS,
        LangHUN,
        LangITA,
        LangLIT,
        LangPOL,
        LangPTG,
        LangRUS,
        LangSLV,
        LangSPA,
        LangTUR,
        ModeContext,
        ModeTube,
        NotStarted,
        Off,
        On,
        OrientationLandscape,
        OrientationPortrait,
        PressureBCPAP,
        PressureHold,
        PressureRampType1,
        PressureRampType2,
        PressureRampType3,
        PressureRampType4,
        PressureRampType5,
        RampHigh,
        RampLow,
        RampMed,
        RampSpeedAuto,
        RampSpeedFast,
        RampSpeedMedium,
        RampSpeedSlow,
        RampType1,
        RampType2,
        RampType3,
        RampType4,
        RampType5,
        SlopeShape1,
        SlopeShape2,
        SlopeShape3,
        SlopeShape4,
        SlopeShape5,
        SlopeShapeClassConcave,
        SlopeShapeClassExponential,
        SlopeShapeClassLinear,
        SlopeShapeClassSteep,
        SlopeShapeConcave,
        SlopeShapeConvex,
        SlopeShapeGlobular,
        SlopeShapeLinear,
        SlopeShapeSteep,
        StatusVisibilityOff,
        StatusVisibilityPerformEachTherapy,
        StatusVisibilityPerformEveryFourthTherapy,
        SwitchActive,
        SwitchActiveDeviceWritten,
        SwitchAuto,
        SwitchInactive,
        SwitchOff,
        SwitchingStateAuto,
        SwitchingStateOff,
        SwitchingStateOn,
        SwitchingStateUnknown,
        TherModeCPAP,
        TherModeVPSV,
        TimeFast,
        TimeSlow,
        TriggerOptionFlow,
        TriggerOptionPressure,
        UsModeAutozeroSpontAny,
        UsModePcmvFlowAutoTrak,
        UsModePsv,
        UsModePsvAny,
        UsModeVarCmv,
        VolumeLoud,
        VolumeSoft,
        VolumeVerySoft,
        Warming,
        /// <summary>
        /// From here on, members are no longer in name order; TherapyMode_AUTO_BILEVEL is 303, far
        /// from the other TherapyMode_ members at 17 to 33, so a range test on that run misses it.
        /// </summary>
        TherapyMode_AUTO_BILEVEL,
        StartStopAutomaticStop,
        MeasureBoxPressureMin,
        MeasureBoxPressureMAP,
        PressureIncrease,
        TidalVolumeMultiplication,
        /// <summary>
        /// PressureUnit_mmHg is 309, apart from the other PressureUnit_ members at 46 to 48.
        /// </summary>
        PressureUnit_mmHg,
        Ul,
        None,
        MeasureBoxExspVolume,
        PIP,
        PeakPressure,
        HighPressure,
        SpontMinVol,
        SpontTidalVol,
        TidalVolumeDelExsp,
        TidalVolumeDelIns,
        GuaranteeFlow,
        GuaranteeTidalVolume,
        MeanPressure,
        Minut_Volume,
        P1S,
        P2S,
        P3S,
        P4S,
        P5S,
        Pep,
        PlateauPressure,
        Pressure,
        TidalVolume,
        AirwayVolumeI2EPercentage,
        MandPressure,
        MinuteVol,
        MinuteVolume,
        SpontPressure,
        MeasureBoxFlow,
        /// <summary>
        /// FlexLevelCustom is the last member at 339, so the values in use span 0 to 339 with no
        /// gaps.
        /// </summary>
        FlexLevelCustom,
    }
}
