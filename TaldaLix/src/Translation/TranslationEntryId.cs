/*
 * Declares one int-backed enum of 1805 named constants, none of which sets its own value, so each
 * member's number is its position counted from zero: SnsAutomaticDeviceSearch is 0 and
 * SpontPressure is 1804. Members are mostly grouped by name prefix (Sns, Mm, Sv, Pv, Lv, Po, Uv,
 * Cv, Pat, Para, Event, Unit, Mv, StV, Counter, Common, Report), but several prefixes reappear in
 * more than one place. A long block of further names, mostly in alphabetical order, follows, and a
 * few members come after it. Blank lines and comments between members never change the numbering;
 * only the order of member declarations does, so inserting, removing or reordering a member
 * renumbers everything after it.
 */
namespace TaldaLix.Translation
{
    /// <summary>
    /// No underlying type is given, so it is int, and there is no Flags attribute, so combining
    /// members with | yields numbers that usually have no member name. Casting any int compiles:
    /// (TranslationEntryId)1805 or (TranslationEntryId)(-1) produces a value for which
    /// Enum.IsDefined returns false and ToString returns the digits instead of a name. Because no
    /// member has an explicit initializer, the defined values form the unbroken range 0 to 1804
    /// with no gaps and no two members sharing a number.
    /// </summary>
    public enum TranslationEntryId
    {
        /// <summary>
        /// Value 0, which also makes it default(TranslationEntryId): an unassigned field of this
        /// type, a zero-initialized array slot, or the int 0 cast to the enum all read as this
        /// member, not as None (1788). Inserting any member before it would give it 1 and shift
        /// every later value by one.
        /// </summary>
        SnsAutomaticDeviceSearch,
        SnsFoundDevices,
        SnsFoundDevice,
        SnsRemovableMedia,
        SnsRecentlyUsed,
        SnsName,
        SnsDeviceInfo,
        SnsLoadData,
        SnsDataLoaded,
        SnsSearchingActive,
        SnsNoPortSelected,
        /// <summary>
        /// Value 11. The name is spelled with an upper-case second S, so a case-sensitive
        /// Enum.Parse or nameof comparison must use exactly this spelling, unlike the other Sns
        /// members.
        /// </summary>
        SnSFirmwareVersion,
        SnsNoDeviceSupport,
        SnsDeviceTestMode,
        SnsNoDeviceFirmwareSupport,
        SnsConnected,
        SnsDeviceIsOccupied,
        SnsRoom,
        SnsBed,
        SnsGroupAvailableDevices,
        SnsPairedDevices,
        /// <summary>
        /// Mm members run from 21 here to 45 (MmDevGroupNotDefined), then the three
        /// PopUpWindowHeader members take 46 to 48, and Mm resumes at 49 to 54. A range test such
        /// as value &gt;= 21 and value &lt;= 54 would therefore also accept the three header
        /// members.
        /// </summary>
        MmDeviceSearch,
        MmOpen,
        MmClose,
        MmSave,
        MmSaveAs,
        MmSettings,
        MmPrint,
        MmManuals,
        MmExit,
        MmSettingsView,
        MmDiscontinousView,
        MmContinuousView,
        MmStartMenuView,
        MmInfo,
        MmLogin,
        MmLogout,
        MmDebugLogs,
        MmHelp,
        /// <summary>
        /// MmMedicalStaffMode, MmInternMode and MmServiceIntern are 39, 40 and 41, in that order;
        /// any code that turns a mode index into one of them by adding to 39 depends on this order
        /// staying fixed.
        /// </summary>
        MmMedicalStaffMode,
        MmInternMode,
        MmServiceIntern,
        /// <summary>
        /// MmDevGroupCaratPro through MmDevGroupNotDefined are 42 to 45, with the not-defined
        /// member last rather than first, so it is not the zero or default value of this enum.
        /// </summary>
        MmDevGroupCaratPro,
        MmDevGroupCaratFacelift,
        MmDevGroupPoint2,
        MmDevGroupNotDefined,
        /// <summary>
        /// Values 46, 47 and 48 for Advice, Error and Warning. These are separate from
        /// PopUpWindowO2SensorRow1 and Row2 (1109 and 1110), which share the PopUpWindow prefix but
        /// sit near the end.
        /// </summary>
        PopUpWindowHeaderAdvice,
        PopUpWindowHeaderError,
        PopUpWindowHeaderWarning,
        MmMenuFileHeader,
        MmMenuEntyProductionStage,
        MmProductionstepCaratProRs232Check,
        MmProductionstepSensors,
        MmProductionstepFinishing,
        MmProductionstepEndcheck,
        /// <summary>
        /// Sv members start at 55 and end with SvGroupAdvicePopup at 133; one Para member,
        /// ParaActiveParameterSet, is declared inside that run at 110.
        /// </summary>
        SvCommon,
        SvContinuousView,
        SvLayout,
        SvReport,
        SvDefaultDirectory,
        SvTooltips,
        SvComPorts,
        SvSaveAll,
        SvSearch,
        SvToolTipsShown,
        SvComPortsExplanation,
        SvLogo,
        SvPersonalize,
        SvDayNight,
        SvDuration,
        SvLogoSelectText,
        SvColorChoiceCurves,
        SvColorChoiceEvents,
        SvDayNightDescription,
        SvMinDurationText,
        SvDayChoice,
        SvNightChoice,
        SvChoosen,
        SvSizeRequirements,
        SvMinLogoSize,
        SvMaxLogoSize,
        SvPresets,
        SvPresetNoSupport,
        SvPresetLoadingFailed,
        SvPresetNotGuilty,
        SvPresetSavingSucceed,
        SvPresetSavingError,
        SvPresetLoadingSucceed,
        SvPresetLoadingError,
        SvPresetWarning,
        SvSelectedTimeRange,
        SvSelectedEvent,
        SvEventsBeforeAfter,
        /// <summary>
        /// Values 93, 94 and 95, so SvHardwareVersionA + 1 == SvHardwareVersionB and + 2 ==
        /// SvHardwareVersionC; a letter index can be added to A only while these three stay
        /// adjacent and in this order.
        /// </summary>
        SvHardwareVersionA,
        SvHardwareVersionB,
        SvHardwareVersionC,
        SvSerialNumberWarning,
        SvRepeatSerialNumber,
        SvSetToPcTime,
        SvBackup,
        SvSend,
        SvBack,
        SvForward,
        SvResetAll,
        SvChangeHistory,
        SvSynchronize,
        SvChoosenLogo,
        SvChangeLogo,
        SvLogoFormat,
        SvChooseLogo,
        /// <summary>
        /// Value 110, placed among the Sv members directly before SvActiveParameterSet (111).
        /// Grouping by position and grouping by prefix disagree here: a range check for 55 to 133
        /// includes it, while a name-prefix check on "Sv" excludes it.
        /// </summary>
        ParaActiveParameterSet,
        SvActiveParameterSet,
        SvFileStorage,
        SvMenuEntrySerialPort,
        SvCaratProAgilentName,
        SvCaratProSnrO2Processor,
        SvCaratProSnrControlProcessor,
        SvCaratProSerialPort,
        SvCaratProComSpeed,
        SvCaratProProgramPaths,
        SvMenuSerialPort,
        SvSerialPort,
        SvCaratProAtmelAvrStk,
        SvCaratProHexToBin,
        SvCaratProFlashFiles,
        SvCaratProHexFileConPro,
        SvCaratProHexFileConMotPro,
        SvCaratProHexFileBootPro,
        SvCaratProEepromPro,
        SvCaratProHexFileFiO2,
        SvCaratProHufFile,
        SvCaratProHexFileBootConPro,
        SvSerialPortButton,
        SvGroupAdvicePopup,
        /// <summary>
        /// The Pv prefix is used in three separate runs: 134 to 151 here (ending at PvEvaluation),
        /// 249 to 269 from PvSendChanges, and 1145 to 1151 from PvUsageTime, so no single numeric
        /// range covers all Pv members.
        /// </summary>
        PvPrintSelection,
        PvName,
        PvPrint,
        PvPrinter,
        PvCopies,
        PvPrintRange,
        PvPrintLayout,
        PvPagesPerSheet,
        PvProperties,
        PvAllPages,
        PvCurrentPage,
        PvPages,
        PvOneSided,
        PvBothSided,
        PvBtnPrint,
        PvPreview,
        PvUserDefined,
        PvEvaluation,
        /// <summary>
        /// Lv members occupy 152 to 167, ending with LvServiceLogin.
        /// </summary>
        LvUserName,
        LvPassword,
        LvChangePassword,
        LvForgetPassword,
        LvStayLogged,
        LvWrongNameOrPw,
        LvOldPassword,
        LvInitPassword,
        LvNewPassword,
        LvRepeatPassword,
        LvChangingSuccessfully,
        LvNoPasswordMatching,
        LvPasswordRequirement,
        LvRequirementWarning,
        LvSpecialCharacters,
        LvServiceLogin,
        /// <summary>
        /// Po members occupy 168 to 193 here; a second Po run, PoTherapyDataEvaluation through
        /// PoEmailClosure, is 1154 to 1158.
        /// </summary>
        PoDevice,
        PoPrinted,
        PoPage,
        PoNumberOf,
        PoOnAt,
        PoSensoricNotTested,
        PoTitle,
        PoSignature,
        PoTherapyController,
        PoBacklight,
        PoTitleMeasurements,
        PoFIO2Controller,
        PoVisualInspection,
        PoFilter,
        PoDataTransfer,
        PoAirOutlet,
        PoExamination,
        PoFunctionControl,
        PoFailed,
        PoController,
        PoFunctionalTest,
        PoTempBegin,
        PoTempEnd,
        PoTempIncrease,
        PoMinTempIncrease,
        PoTargetTemp,
        /// <summary>
        /// Uv members occupy 194 to 212, ending with UvDownloadError.
        /// </summary>
        UvUpdate,
        UvUpdateAvailable,
        UvSoftwareUpdate,
        UvDownload,
        UvNewVersion,
        UvYourVersion,
        UvReleaseNotes,
        UvSkip,
        UvRemindMeLater,
        UvDelayQuestion,
        UvDelayHint,
        UvDelayBtnYes,
        UvDelayBtnNo,
        UvComplete,
        UvDownloading,
        UvCancelled,
        UvUpdateQuestion,
        UvUpdateWarning,
        UvDownloadError,
        /// <summary>
        /// Cv members occupy 213 to 243, ending with CvApnea; CvCalendar among them is 229,
        /// distinct from Calendar (1262) and CALENDAR (1258).
        /// </summary>
        CvAddPlot,
        CvAbove,
        CvBelow,
        CvConfigureContiData,
        CvConfigureDiscontiData,
        CvEurTimeFormat,
        CvDeletePlot,
        CvContinuous,
        CvDiscontinuous,
        CvDayView,
        CvNightView,
        CvTherapyMinTime,
        CvIgnoreDisruption,
        CvTrendCurves,
        CvDetailCurves,
        CvAutoFit,
        CvCalendar,
        CvKey,
        /// <summary>
        /// CvKeySet1, 2 and 3 are 231, 232 and 233, with CvKeyNoData after them at 234, so set n is
        /// CvKeySet1 + (n - 1) for n from 1 to 3. The TinyKey members near the end use a different
        /// order, with their no-data member between the first and second sets.
        /// </summary>
        CvKeySet1,
        CvKeySet2,
        CvKeySet3,
        CvKeyNoData,
        CvSetMode,
        CvCentralApnea,
        CvObstructiveApnea,
        CvMixedSleepApnea,
        CvHypopnea,
        CvAirwayConstriction,
        CvSnoring,
        CvLeakage,
        CvApnea,
        /// <summary>
        /// Dcv members occupy 244 to 248.
        /// </summary>
        DcvRespirationInfo,
        DcvComliance,
        DcvInvalid,
        DcvMeasurementPoint,
        DcvUserEntry,
        PvSendChanges,
        PvRegionPatientData,
        PvRegionOtherParameters,
        PvRegionMode,
        PvParaName,
        PvParaChangedPc,
        PvParaChangedDevice,
        PvParaChangesView,
        PvParaChangesPcSend,
        PvParaChangesDeviceResume,
        PvRegionCounter,
        PvRegionParameters,
        PvRegionParasTherapy,
        PvParameterPopup,
        PvStop,
        PvDeletePatient,
        PvDeletePatientRef,
        PvDeleteMemory,
        PvFactoryReset,
        PvDeleteAll,
        PvResetAndDelete,
        /// <summary>
        /// Pat members occupy 270 to 287, ending with PatDoctor; PatientID (1481), PatientId (1482)
        /// and PatientId-like names elsewhere are separate members with their own values.
        /// </summary>
        PatId,
        PatLastName,
        PatFirstName,
        PatSex,
        PatBirthday,
        PatAddress,
        PatStreet,
        PatCity,
        PatZipCode,
        PatCountry,
        PatPhone,
        PatWeight,
        PatHeight,
        /// <summary>
        /// Female, Male and SexNa are 283, 284 and 285. The later ST_Female (1544) and ST_Male
        /// (1547) are not adjacent and do not share an offset with these.
        /// </summary>
        PatValueFemale,
        PatValueMale,
        PatValueSexNa,
        PatCostUnit,
        PatDoctor,
        /// <summary>
        /// Battery is 288 and Mode 289; BatteryState at 546 is a separate member.
        /// </summary>
        Battery,
        Mode,
        ParaSettings,
        ParaParameters,
        ParaParaSets,
        /// <summary>
        /// Values 293, 294 and 295, so set n is ParaSetValueSet1 + (n - 1).
        /// </summary>
        ParaSetValueSet1,
        ParaSetValueSet2,
        ParaSetValueSet3,
        /// <summary>
        /// ParaSetPcv through ParaSetService are 296 to 306. Further ParaSet members appear much
        /// later and out of this run: ParaSetApap 448, ParaSetFlex 449, ParaSetT 474,
        /// ParaSetAutoBilevelT 565, ParaSetAutoBilevel 578, ParaSetMpvp 593 and ParaSetHft 605, so
        /// a range test on 296 to 306 does not find them all.
        /// </summary>
        ParaSetPcv,
        ParaSetPsv,
        ParaSetSimvp,
        ParaSetVcv,
        ParaSetSimvv,
        ParaSetSimv,
        ParaSetPsvs,
        ParaSetApcv,
        ParaSetAvcv,
        ParaSetCpap,
        ParaSetService,
        /// <summary>
        /// MenuComfort, MenuTherapy, MmHumidifierMainMenu, MmClockMainMenu and System are 307 to
        /// 311; the two Mm members here lie outside the Mm ranges 21 to 45 and 49 to 54.
        /// </summary>
        MenuComfort,
        MenuTherapy,
        MmHumidifierMainMenu,
        MmClockMainMenu,
        System,
        /// <summary>
        /// ParaGroup members occupy 312 to 317.
        /// </summary>
        ParaGroupRespi,
        ParaGroupAlarm,
        ParaGroupTimesNcounters,
        ParaGroupTherapy,
        ParaGroupAdvice,
        ParaGroupComfort,
        /// <summary>
        /// Parameter members start at 318. Values are assigned strictly by declaration order, so,
        /// for example, ParaMaxPressureVolume is 321 and ParaAlarmTidalVolumeMax is 349.
        /// </summary>
        ParaInspPressure,
        ParaExpPressure,
        ParaPressureSupport,
        ParaMaxPressureVolume,
        ParaMinPressureVolume,
        ParaRespirationFrequency,
        ParaRespirationFrequencyOn,
        ParaInspirationTimeRatio,
        ParaInspirationTime,
        ParaDisplayInspirationTime,
        ParaInspirationTimeAutoOn,
        ParaInspirationTimeMax,
        ParaInspirationTimeMin,
        ParaApnoeWaitTime,
        ParaTidalVolume,
        ParaSafetyVolume,
        ParaSafetyVolumeOn,
        ParaSafetyVolumeAddPressure,
        ParaPressureSlopePattern,
        ParaFlowPattern,
        ParaInspirationTriggerSensitivity,
        ParaExpirationTriggerPercentage,
        ParaAlarmPressureAberrationPositive,
        ParaAlarmPressureAberrationNegative,
        ParaAlarmPressureAberration,
        ParaAlarmApnoeWaitTime,
        ParaApnoeWaitTimeAlarmOn,
        ParaInspirationTriggerIgnoreTime,
        ParaInspirationTriggerIgnoreTimeOn,
        ParaAlarmLeakage,
        ParaLeakageAlarmOn,
        ParaAlarmTidalVolumeMax,
        ParaTidalVolumeMaxAlarmOn,
        ParaAlarmTidalVolumeMin,
        ParaTidalVolumeMinAlarmOn,
        ParaAlarmRespirationFrequencyMax,
        ParaRespirationFrequencyMaxAlarmOn,
        ParaAlarmRespirationFrequencyMin,
        ParaRespirationFrequencyMinAlarmOn,
        ParaAlarmMinuteVolumeMax,
        ParaMinuteVolumeMaxAlarmOn,
        ParaAlarmMinuteVolumeMin,
        ParaMinuteVolumeMinAlarmOn,
        ParaAlarmFiO2Max,
        ParaFiO2MaxAlarmOn,
        ParaAlarmFiO2Min,
        ParaFiO2MinAlarmOn,
        ParaAlarmSpO2Min,
        ParaSpO2MinAlarmOn,
        /// <summary>
        /// Short variants start at 367 and end at 383. They are not a fixed offset from the long
        /// names: ParaMaxPressureVolume is 321 and its Short is 367 (offset 46), while
        /// ParaAlarmTidalVolumeMax is 349 and its Short is 372 (offset 23). Map a member to its
        /// Short form by name or by an explicit table, never by arithmetic.
        /// </summary>
        ParaMaxPressureVolumeShort,
        ParaMinPressureVolumeShort,
        ParaInspirationTimeMaxShort,
        ParaInspirationTimeMinShort,
        ParaSafetyVolumeShort,
        ParaAlarmTidalVolumeMaxShort,
        ParaAlarmTidalVolumeMinShort,
        /// <summary>
        /// Values 374 to 377 sit inside the Short run without a Short suffix, so treating every
        /// value from 367 to 383 as a short form would include these four.
        /// </summary>
        ParaAlarmTidalVolumeInspirationMax,
        ParaAlarmTidalVolumeInspirationMin,
        ParaAlarmTidalVolumeExpirationMax,
        ParaAlarmTidalVolumeExpirationMin,
        ParaAlarmRespirationFrequencyMaxShort,
        ParaAlarmRespirationFrequencyMinShort,
        ParaAlarmMinuteVolumeMaxShort,
        ParaAlarmMinuteVolumeMinShort,
        ParaAlarmPressureAberrationPositiveShort,
        ParaAlarmPressureAberrationNegativeShort,
        /// <summary>
        /// From ParaNumberOfTherapySets at 384 the parameter names continue consecutively to 423,
        /// in no alphabetical order.
        /// </summary>
        ParaNumberOfTherapySets,
        ParaServicePin,
        ParaStandbyBrightness,
        ParaBrightnessMFB,
        ParaBrightnessInfoLED,
        ParaDisplayBrightness,
        ParaKeyLockOn,
        ParaKeyLockDelay,
        ParaActivLanguage,
        ParaPressureUnit,
        ParaAutomaticSafetyLock,
        ParaTurbineRunning,
        ParaRequestShutoffTherapy,
        ParaSerialNumber,
        ParaMenuDetails,
        ParaActiveTherapyMode,
        ParaAlarmSoundVolume,
        ParaTimePlotType,
        ParaMinXValue,
        ParaMaxXValue,
        ParaMinYValue,
        ParaMaxYValue,
        ParaAutoScale,
        ParaSighMode,
        ParaModeDisplayInspirationTime,
        ParaSoftwareVersion,
        ParaServicePinNew,
        ParaPercentileType1,
        ParaMinutevolume,
        ParaInspirationVolume,
        ParaPercentileType2,
        ParaUserMode,
        ParaMonitoringFiO2,
        ParaDeviceOperationCounter,
        ParaDeviceTherapyCounter,
        ParaDeviceFixCounter,
        ParaDeviceTherapyHours,
        ParaTurbineServiceCounter,
        ParaTurbineServiceCounterLimit,
        ParaDeviceDateTime,
        /// <summary>
        /// Value 424, placed among Para members and apart from the other WithBranches units, which
        /// run from 641 to 651.
        /// </summary>
        UnitVolumePercentWithBranches,
        ParaSpecialScreenMode,
        ParaValueScreenModeStandby,
        ParaSwitchTimeScreen,
        ParaSwitchTimeNightScreen,
        ParaValueScreenModeNight1,
        ParaValueScreenModeNight2,
        ParaTriggerAttenuation,
        ParaVolumeUnit,
        ParaValueLight,
        ParaValueDark,
        /// <summary>
        /// Value 435, the last member declared without blank lines between. Members after it are
        /// separated by blank lines, but numbering continues unaffected with ParaAlarmSpO2Max at
        /// 436.
        /// </summary>
        MonitoringView1,

        /// <summary>
        /// Value 436. From here on the spacing between members changes, yet each member still
        /// counts up by exactly one.
        /// </summary>
        ParaAlarmSpO2Max,

        ParaAlarmHeartRateMin,

        ParaAlarmHeartRateMax,

        ParaMeasuringValue,

        ParaSwVersionFullName,

        ParaSwVersionIntern,

        ParaAlarmButtonHandling,

        ParaDateDelimiter,

        ParaPressureEdgeInspiration,

        ParaPressureEdgeExpiration,

        /// <summary>
        /// Value 446. Three tidal-volume-max forms now exist with unrelated numbers:
        /// ParaAlarmTidalVolumeMax 349, its Short 372 and this UltraShort 446; the min forms are
        /// 351, 373 and 447.
        /// </summary>
        ParaAlarmTidalVolumeMaxUltraShort,

        ParaAlarmTidalVolumeMinUltraShort,

        /// <summary>
        /// ParaSetApap and ParaSetFlex are 448 and 449, well after the ParaSet run at 296 to 306.
        /// </summary>
        ParaSetApap,

        ParaSetFlex,

        ParaFlexProfileExpiration,

        ParaFlexGradientExpiration,

        ParaFlexPressureMaxDecrease,

        ParaFlexProfileInspiration,

        ParaFlexGradientInspiration,

        ParaFlexPressureMaxIncrease,

        ParaFlexLevelExpiration,

        ParaFlexLevelInspiration,

        ParaApapPressureRisingEdge,

        ParaApapPressureMax,

        ParaApapPressureMin,

        ParaAlarmRebreathing,

        ParaSafetyFrequency,

        ParaTriggerActivation,

        ParaBrightnessHumidifierLED,

        ParaTitrationRampTime,

        ParaStandbyTime,

        ParaFormatSDCard,

        ParaAutoStopDelay,

        ParaAutoStartStopMode,

        ParaSoundVolume,

        ParaMaskTestTime,

        ParaSoftStartPressure,

        ParaSoftStartTime,

        /// <summary>
        /// ParaSetT, ParaSetST and ParaSetS are 474, 475 and 476.
        /// </summary>
        ParaSetT,

        ParaSetST,

        ParaSetS,

        /// <summary>
        /// EventTherapyStop, EventTherapyStart and EventAlarmErrorMotor are 477, 478 and 479, far
        /// from the main Event block that starts at 707, so Event members cannot be found by one
        /// range check.
        /// </summary>
        EventTherapyStop,

        EventTherapyStart,

        EventAlarmErrorMotor,

        ParaHeaterHumidifier,

        ParaNightMode,

        ParaCopyData,

        ParaHumidifierLevel,

        ParaTime,

        ParaDate,

        ParaPressureMin,

        ParaPressureMax,

        ParaTubeHeater,

        ParaNumberOfTherapySetsTherapyDevice,

        ParaShowTherapySet,

        /// <summary>
        /// Value 491; UnitDay at 616 and Day (1306) are separate members.
        /// </summary>
        UnitDayShort,

        ParaDateFormat,

        ParaTimeFormat,

        /// <summary>
        /// Date formats Ymd, Dmy and Mdy are 494, 495 and 496; the delimiters Dash, Dot and Slash
        /// follow at 497, 498 and 499.
        /// </summary>
        ParaValueDateFormatYmd,

        ParaValueDateFormatDmy,

        ParaValueDateFormatMdy,

        ParaValueDateDelimiterDash,

        ParaValueDateDelimiterDot,

        ParaValueDateDelimiterSlash,

        /// <summary>
        /// FlowRamp1 to FlowRamp5 are 500 to 504 and PressureRamp1 to PressureRamp5 are 505 to 509,
        /// so ramp n is ParaValueFlowRamp1 + (n - 1); for ramp 3 that is 502 (flow) and 507
        /// (pressure), a fixed gap of 5 between the two sets.
        /// </summary>
        ParaValueFlowRamp1,

        ParaValueFlowRamp2,

        ParaValueFlowRamp3,

        ParaValueFlowRamp4,

        ParaValueFlowRamp5,

        ParaValuePressureRamp1,

        ParaValuePressureRamp2,

        ParaValuePressureRamp3,

        ParaValuePressureRamp4,

        ParaValuePressureRamp5,

        /// <summary>
        /// Off 510, On 511, Auto 512, Active 513, NotActive 514, Yes 515, No 516, Error 517. Off +
        /// 1 == On, so adding a bool converted to 0 or 1 onto ParaValueOff picks the matching
        /// member; that holds only while Off stays directly before On.
        /// </summary>
        ParaValueOff,

        ParaValueOn,

        ParaValueAuto,

        ParaValueActive,

        ParaValueNotActive,

        ParaValueYes,

        ParaValueNo,

        ParaValueError,

        /// <summary>
        /// Year 518, Month 519, Day 520, Days 521, Hour 522, Minute 523, Second 524, then Ok 525,
        /// StartStop 526 and Start 527. The time units run largest to smallest, with the plural
        /// Days between Day and Hour, so their order is not by size step alone.
        /// </summary>
        ParaValueYear,

        ParaValueMonth,

        ParaValueDay,

        ParaValueDays,

        ParaValueHour,

        ParaValueMinute,

        ParaValueSecond,

        ParaValueOk,

        ParaValueStartStop,

        ParaValueStart,

        /// <summary>
        /// Languages English through Portuguese are 528 to 538 in this fixed order, not
        /// alphabetical. The separate members English (1354), German (1375), French (1369) and
        /// others in the alphabetical block have unrelated values.
        /// </summary>
        ParaValueLanguageEnglish,

        ParaValueLanguageGerman,

        ParaValueLanguageItalian,

        ParaValueLanguageGreek,

        ParaValueLanguagePolish,

        ParaValueLanguageTurkish,

        ParaValueLanguageSpanish,

        ParaValueLanguageChinese,

        ParaValueLanguageVietnamese,

        ParaValueLanguageFrench,

        ParaValueLanguagePortuguese,

        ParaValueStandard,

        ParaValueAdvanced,

        ParaValueTimeout,

        ParaValueConfirmation,

        /// <summary>
        /// AccuState members are 543, 544 and 545; BatteryState and BatteryCheckActualCapacity
        /// follow at 546 and 547.
        /// </summary>
        ParaValueAccuStateNotInitialised,

        ParaValueAccuStateDeviceWritten,

        ParaValueAccuStatePcWritten,

        BatteryState,

        BatteryCheckActualCapacity,

        /// <summary>
        /// UserModeHome is 548 and UserModeClinic 549, then Seconds, Minutes and Hours at 550 to
        /// 552, smallest first, the opposite direction to Year through Second at 518 to 524.
        /// </summary>
        ParaValueUserModeHome,

        ParaValueUserModeClinic,

        ParaValueSeconds,

        ParaValueMinutes,

        ParaValueHours,

        ParaValueInternal,

        ParaValueExternal,

        /// <summary>
        /// SymbolUserModeClinic is 555 and SymbolUserModeHome 556, Clinic first, reversed from
        /// UserModeHome (548) and UserModeClinic (549); the symbol form of a user mode is therefore
        /// not a constant offset from the plain form.
        /// </summary>
        ParaValueSymbolUserModeClinic,

        ParaValueSymbolUserModeHome,

        /// <summary>
        /// Standard and Special button handling are 557 and 558.
        /// </summary>
        ParaValueAlarmButtonHandlingStandard,

        ParaValueAlarmButtonHandlingSpecial,

        /// <summary>
        /// High, Normal and Low are 559, 560 and 561, highest first, whereas Low, Mid and High near
        /// the end are 1773, 1774 and 1775, lowest first.
        /// </summary>
        ParaValueFlexHigh,

        ParaValueFlexNormal,

        ParaValueFlexLow,

        /// <summary>
        /// Bilevel members are 562 to 564, followed by ParaSetAutoBilevelT and ParaSetAutoBilevelS
        /// at 565 and 566.
        /// </summary>
        ParaBilevelPressureRisingEdge,

        ParaBilevelPressureMin,

        ParaBilevelPressureMax,

        ParaSetAutoBilevelT,

        ParaSetAutoBilevelS,

        /// <summary>
        /// MaskType3, 2 and 1 are 567, 568 and 569, in descending order, so type n is
        /// ParaValueMaskType1 - (n - 1); for type 2 that gives 569 - 1 = 568.
        /// </summary>
        ParaValueMaskType3,

        ParaValueMaskType2,

        ParaValueMaskType1,

        /// <summary>
        /// Black_24 and Clock_24 are 570 and 571; the plain ParaValueBlack and ParaValueClock are
        /// separate members at 585 and 586.
        /// </summary>
        ParaValueBlack_24,

        ParaValueClock_24,

        ParaMaskType,

        /// <summary>
        /// Value 573; ScoreUsage and ScoreTherapyQuality are far away at 1131 and 1132.
        /// </summary>
        ScoreMaskFit,

        ParaAlarmClockVolume,

        ParaShowMenuRatings,

        ParaAlarmDisconnectionWaitTime,

        ParaObstructionDetectSensitivity,

        ParaSetAutoBilevel,

        ParaAutoStartLevel,

        ParaGraphType,

        ParaStatisticType,

        ParaFormatUsbFlashDrive,

        ParaBrightnessLed,

        ParaAdviceSoundVolume,

        ParaValueBlack,

        ParaValueClock,

        ParaAdviceApnoeWaitTime,

        ParaExpPressureTherapyDevice,

        ParaStandbyScreen,

        ParaTubeHeating,

        ParaCpfTargetFlow,

        ParaCpfPressureMax,

        ParaSetMpvp,

        ParaSetMpvv,

        ParaMpvPressure,

        ParaCpfPressureMin,

        ParaAlarmPressureHigh,

        ParaAlarmPressureLow,

        ParaAlarmFlowDeviationPositive,

        ParaAlarmFlowDeviationNegative,

        ParaAdviceSound,

        ParaMpvInspirationReminder,

        ParaMpvPressureMax,

        ParaMpvInspirationTime,

        ParaSetHft,

        /// <summary>
        /// The Unit block here runs from UnitSecond at 606 to UnitHectoPascalSecondsPerLiter at
        /// 652, including UnitCentimeterOfH2O at 639. A second, differently named unit block runs
        /// from UnitA at 1668 to Units at 1694, for example UnitCM_H2O at 1669; the two blocks are
        /// distinct members.
        /// </summary>
        UnitSecond,

        UnitMilliSecond,

        UnitMinute,

        UnitHour,

        UnitDay,

        UnitMonth,

        UnitYear,

        UnitPercent,

        UnitPascal,

        UnitHectoPascal,

        UnitPascalPerSecond,

        UnitPascalSecondPerLiter,

        UnitMilliLiter,

        UnitBeatsPerMinute,

        UnitWatt,

        UnitLiterPerMinute,

        UnitMilliLiterPerMinute,

        UnitKilogram,

        UnitGram,

        UnitCentimeter,

        UnitMeter,

        UnitMillimeterOfMercury,

        UnitMilliLiterPerSecond,

        UnitMilliVolt,

        UnitLiter,

        UnitMillimeter,

        UnitMegaHertz,

        UnitMilliVoltPerVolt,

        UnitMilliAmperePerVolt,

        UnitVolt,

        UnitAmpere,

        UnitDegreeCelsius,

        UnitMilliBar,

        UnitCentimeterOfH2O,

        UnitVolumePercent,

        /// <summary>
        /// WithBranches units run from 641 to 651; UnitVolumePercentWithBranches, declared earlier,
        /// is 424 and lies outside this range.
        /// </summary>
        UnitSecondsWithBranches,

        UnitMilliliterPerSecondsWithBranches,

        UnitLiterPerSecondWithBranches,

        UnitLiterWithBranches,

        UnitMilliLiterWithBranches,

        UnitPascalWithBranches,

        UnitHectoPascalWithBranches,

        UnitMilliBarWithBranches,

        UnitLiterPerMinuteWithBranches,

        UnitBeatsPerMinuteWithBranches,

        UnitPercentWithBranches,

        UnitHectoPascalSecondsPerLiter,

        /// <summary>
        /// Month and related names are 653 to 666 in this order: April, August, February, December,
        /// Duration, Date, January, July, June, March, May, November, October, September. This is
        /// not calendar order and Duration and Date sit in the middle, so January + 1 is July
        /// (660), and a month number cannot be added to a base value.
        /// </summary>
        April,

        August,

        February,

        December,

        Duration,

        Date,

        January,

        July,

        June,

        March,

        May,

        November,

        October,

        September,

        /// <summary>
        /// Short months run from 667 to 678 in the same order minus Duration and Date. The offset
        /// to the long name is 14 for April through December (653 to 667) but 12 from January
        /// onward (659 to 671), because the two extra members have no short counterpart.
        /// </summary>
        ShortApril,

        ShortAugust,

        ShortFebruary,

        ShortDecember,

        ShortJanuary,

        ShortJuly,

        ShortJune,

        ShortMarch,

        ShortMay,

        ShortNovember,

        ShortOctober,

        ShortSeptember,

        Time,

        /// <summary>
        /// Monday through Sunday are 680 to 686 in weekday order starting on Monday. With
        /// DayOfWeek, where Sunday is 0 and Monday is 1, CommonMonday + ((int)day + 6) % 7 selects
        /// the member; Sunday gives 680 + 6 = 686.
        /// </summary>
        CommonMonday,

        CommonTuesday,

        CommonWednesday,

        CommonThursday,

        CommonFriday,

        CommonSatureday,

        CommonSunday,

        /// <summary>
        /// Short days are Monday 687 through Friday 691, then Sunday 692 and Saturday 693, so the
        /// weekend is in the opposite order to the Common run. The formula for CommonMonday shifted
        /// by 7 works for Monday to Friday but maps Saturday to 692, which is DtShortSunday.
        /// </summary>
        DtShortMonday,

        DtShortTuesday,

        DtShortWednesday,

        DtShortThursday,

        DtShortFriday,

        DtShortSunday,

        DtShortSaturday,

        /// <summary>
        /// Psg members occupy 694 to 697.
        /// </summary>
        PsgMaskPressure,

        PsgRespiratoryFlow,

        PsgBreathVolume,

        PsgCurrentFiO2,

        /// <summary>
        /// Symbol members occupy 698 to 706.
        /// </summary>
        SymbolPressure,

        SymbolVolume,

        SymbolTime,

        SymbolFlow,

        SymbolTemperature,

        SymbolFrequency,

        SymbolRatioInspToExp,

        SymbolCarbonDioxide,

        SymbolCarbonDioxideExpiratory,

        /// <summary>
        /// EventKind members occupy 707 to 717.
        /// </summary>
        EventKindTechnicalAlarms,

        EventKindAccu,

        EventKindHumidifier,

        EventKindVentilationAlarms,

        EventKindOnOffFunctions,

        EventKindParameterChanges,

        EventKindService,

        EventKindSafetyLocks,

        EventKindManualOperations,

        EventKindTechnicalAdvices,

        EventKindTherapyAdvice,

        /// <summary>
        /// The main Event block starts here at 718 and continues to EventDefaultCalibrationFlow at
        /// 893, without other prefixes in between.
        /// </summary>
        EventAlarmPressureToHigh,

        EventAlarmPressureToLow,

        EventAlarmBreathingFrequencyToHigh,

        EventAlarmBreathingFrequencyToLow,

        EventAlarmTidalVolumenToHigh,

        EventAlarmTidalVolumenToLow,

        EventAlarmFiO2ToHigh,

        EventAlarmFiO2ToLow,

        EventAlarmAMVtoHigh,

        EventAlarmAMVtoLow,

        EventAlarmSPO2ToLow,

        EventAlarmOverpressure,

        EventAlarmApnea,

        EventAlarmLeakage,

        EventAlarmErrorCO2Sensor,

        EventAlarmCheckAirwayAdapterCO2Sensor,

        EventAlarmErrorSensorModule,

        EventAlarmCheckExspirationValve,

        EventAlarmCheckMeasureringTube,

        EventAlarmErrorPressuresensor,

        EventAlarmErrorFlowSensor,

        EventAlarmErrorFiO2Sensor,

        EventAlarmStenose,

        EventAlarmDisconnection,

        EventAlarmDeviceLostInternCommunication,

        EventAlarmAccuEmpty,

        EventAlarmAccuLow,

        EventAlarmAccuError,

        EventAlarmDCLost,

        EventAlarmOvercurrentProtection,

        EventAlarmErrorSPO2Sensor,

        EventAlarmSDCardFull,

        EventAlarmExpiratoryVolumeTooHigh,

        EventAlarmExpiratoryVolumeTooLow,

        EventAlarmTubeNeedsCalibration,

        EventAlarmSafetyMode,

        EventAlarmMinVolume,

        EventAlarmBatteryOperation,

        EventDeviceError,

        EventUnknownError,

        EventBootingError,

        EventFatalError,

        EventLoadLanguageDataFailed,

        EventLoadPictureDataFailed,

        EventFlashNotWorking,

        EventParameterSetCorrupt,

        EventOldParametersLoaded,

        EventDefaultParametersLoaded,

        EventCalibrationDataCorrupt,

        EventEventLogFileCorrupt,

        EventPrimaryAlarmSoundNotWorking,

        EventSecondaryAlarmSoundNotWorking,

        EventSystemLocked,

        EventNoAlarmSoundAvailable,

        EventAlarmCheckTubeSystem,

        EventTherapy,

        EventDevice,

        EventMainSwitch,

        EventKeylock,

        EventAccuTest,

        EventChargeAccu,

        EventEnd,

        EventStarted,

        EventStopped,

        EventOn,

        EventOff,

        EventOccured,

        EventCancelled,

        EventDisabled,

        EventEnabled,

        EventPause,

        EventResume,

        EventConfirmed,

        EventErrorLoadingParameterFailed,

        EventFirmwareStopped,

        EventFirmwareStarted,

        /// <summary>
        /// Value 794; EventAlarmPressureToLongHigh at 834 is a separate member.
        /// </summary>
        EventPressureToLongHigh,

        EventSavetyCycleActive,

        EventAlarmVolumeProtectionFail,

        EventAccuProtectionWakeup,

        EventAnnulConti,

        EventAnnulEvent,

        EventDateTimeChange,

        EventParameterChange,

        EventFactoryReset,

        EventSourceAccu,

        EventSourceDc,

        EventStartShutDown,

        EventAlarmSPO2ToHigh,

        EventAlarmHeartRateToHigh,

        EventAlarmHeartRateLow,

        EventTherapyEndRequest,

        EventTherapyStartRequest,

        EventAlarmSpO2Sensor,

        EventAlarmFiO2Sensor,

        EventAlarmCheckSpO2Sensor,

        EventBlowerService,

        /// <summary>
        /// Humidifier events are 815 to 821, On first and Ready last.
        /// </summary>
        EventHumidifier_On,

        EventHumidifier_Off,

        EventHumidifier_Removed,

        EventHumidifier_Detect,

        EventHumidifier_FaultOC,

        EventHumidifier_Locked,

        EventHumidifier_Ready,

        EventAccutest_Ende,

        EventAccutest_Start,

        EventDevice_On,

        EventAlarmVentilationSecureOff,

        EventAlarmMinimumMotorSpeed,

        EventAlarmLeakageToLow,

        EventAlarmLeakageTooHigh,

        EventAlarmBreakCurrentActive,

        EventAlarmNoSystemFlow,

        EventAlarmMaintenance5,

        EventAlarmBatteryService,

        EventAlarmBatteryCare,

        EventAlarmPressureToLongHigh,

        EventAlarmUsbFlashDriveFull,

        /// <summary>
        /// Row1 and Row2 are 836 and 837, adjacent, so Row2 == Row1 + 1.
        /// </summary>
        EventAlarmDCLostNoBatteryRow1,

        EventAlarmDCLostNoBatteryRow2,

        EventAlarmDisconnectionTherapyDevice,

        EventChargeAccu_Start,

        EventChargeAccu_End,

        EventCounterChangedByPc,

        EventErrorCounterReset,

        /// <summary>
        /// Set3, Set2 and Set1 are 843, 844 and 845, in descending order, so set n is EventlogSet1
        /// - (n - 1); the other numbered sets in this enum run upward.
        /// </summary>
        EventlogSet3,

        EventlogSet2,

        EventlogSet1,

        EventAnnulAll,

        EventAlarmFlowTooHigh,

        EventAlarmFlowTooLow,

        EventAlarmTakeBreath,

        EventHumidifierVersionMismatch,

        EventTherapyAutoStart,

        EventTherapyAutoStop,

        /// <summary>
        /// EventError members run from EventError_No at 853 to EventError_CounterReset at 877.
        /// </summary>
        EventError_No,

        EventError_Flash,

        EventError_ParameterOld,

        EventError_ParameterDefault,

        EventError_SensorFlow,

        EventError_SensorFiO2,

        EventError_SensorPressure,

        EventError_CalibrationData,

        EventError_Watchdog,

        EventError_AlarmDataFile,

        EventError_AlarmDataTLV,

        EventError_AccuDefect,

        /// <summary>
        /// Sound_1 865, Sound_2 866 and Sound_1_2 867.
        /// </summary>
        EventError_Sound_1,

        EventError_Sound_2,

        EventError_Sound_1_2,

        EventError_Booting,

        EventError_SensorSpO2,

        EventError_LoadPictures,

        EventError_LoadLanguage,

        EventError_SensorCO2,

        EventError_AdapterSensorCO2,

        EventError_SensorModul,

        EventError_UnKnown,

        EventError_BlowerService,

        EventError_CounterReset,

        EventChangedByDevice,

        EventChangedByUser,

        EventCangedByExtern,

        EventAccu_Full,

        EventAccu_Charge_Aborted,

        EventAccu_Charge_Error,

        EventAlarmErrorMotorBrake,

        EventAlarmHumidifierFault,

        EventFatalErrorStartUp1,

        EventFatalErrorStartUp2,

        EventI2cRGB,

        EventI2cRTC,

        EventCardReader,

        EventSetFactory,

        EventDefaultCalibrationTube,

        EventDefaultCalibrationFlow,

        /// <summary>
        /// Mv members run from 894 to MvAssembly at 1051; MvTitle members later take 1136 to 1139,
        /// outside that range.
        /// </summary>
        MvFeedlineVentilationOn,

        MvUserMode,

        MvVentilationRunningMessage,

        MvSynchronizeParas,

        MvFeedLineLoadingEvents,

        MvFeedlineLoadingStatistics,

        MvFeedlineLoadingCurves,

        MvFeedlineLoadingCompliance,

        MvDevNameAndSn,

        MvRightsReserved,

        MvFeedlineSavingData,

        MvSecurityStartMessage,

        MvFeedlineConnectionHdd,

        MvFeedlineConnectionRs232,

        MvFeedlineConnectionUsb,

        MvFeedlineConnectionSd,

        MvFeedlineConnectionUsbStick,

        MvFeedlineConnectionTcpIp,

        MvDeleteDeviceFailed,

        MvDeleteDeviceRequest,

        MvFactorySettingsRequest,

        MvDeleteAll,

        MvDeletePatientLink,

        MvConnectionLost,

        MvRequestRestore,

        MvNoReconnection,

        MvNoResult,

        MvTransferData,

        MvMessageBoxReadSnr,

        MvTestCase,

        MvCheckBoxPrinterSelection,

        MvInfoUsbMicroUsbCheckAborted,

        MvParaHeatPlateVersion,

        MvMessageBoxHumidifierTestAborted,

        MvHeatPlateNotReached,

        MvWarningProgramming,

        MvInfoTestRunCanceled,

        MvInfoTestFixturesOpen,

        MvInfoTestFailed,

        MvScriptStatusFinishingStarted,

        MvScriptStatusCompletedFinishing,

        MvScriptStatusAbortedFinishing,

        MvInfoDeviceIsSearched,

        MvInfoTextInsertSerialnumber,

        MvInfoTextInsertHardwareversion,

        MvInfoTextDataRead,

        MvInfoTextCheckingDevicedata,

        MvInfoTextTransferDeviceDataSuccessfull,

        MvMessageBoxSuccessfull,

        MvMessageBoxWrongDeviceAnswer,

        MvMessageBoxNoData,

        MvMessageBoxNotWrittenPara,

        MvScriptStatusSearchingAborted,

        MvDeviceType,

        MvMessageBoxTimeNotWritten,

        MvCouldNotReadSnr,

        MvMessageBoxParaNotTrans,

        MvMessageBoxUnequalValues,

        MvMessageBoxHardVersionWrong,

        MvScriptReadDevice,

        MvMessageBoxNotReadPara,

        MvInfoDeviceFound,

        MvScriptStatusEndcheckStarted,

        MvScriptStatusEndcheckCompleted,

        MvScriptStatusEndcheckAborted,

        MvErrorMessageCommunicationCloseFailure,

        MvInfoEndcheckSuccessful,

        MvInfoEndCheckNotSuccessful,

        MvAvaibleLanguages,

        MvErrorMessageCommunicationCloseFailureFinishing,

        MvMessageBoxErrorDeviceSearch,

        MvScriptStatusNoDevicesFound,

        MvMessageBoxDisplay,

        MvMessageboxDisplayCorrect,

        MvMessageBoxDisplayNotCorrect,

        MvMessageBoxDialogCheckTitle,

        MvMessageBoxAgilentOpen,

        MvMessageBoxAgilentNotInit,

        MvInfoWaitingUsbDevice,

        MvInfoCloseTestAdapter,

        MvGroupBoxReadDeviceData,

        MvInspectionExcuted,

        MvFiltercassetteInserted,

        MvRightLocationAirOutlet,

        MvHandleOperabilityChecked,

        MvBatteryCapacity,

        MvInfoFunctionalityTest,

        MvMessageBoxSnrNotTransfered,

        MvInfoSerialNumberNotCorrect,

        MvInfoHardwareversionNotCorrect,

        MvInfoUsbInterfaceSearching,

        MvInfoUsbMicroCheckSuccessful,

        MvInfoUsbMicroCheckFailed,

        MvMessageBoxParaSendFailure,

        MvMessageBoxHumidifierTempOutRange,

        MvMessageBoxFinalSteps,

        MvMessageBoxRefValuesInsert,

        MvMessageBoxLedVisualInspection,

        MvMessageBoxIncompleteInfo,

        MvMessageBoxHeatPowerNotReached,

        MvMessageboxHeatPowerTubeNotReached,

        MvRefValuePressureTransducer,

        MvRefValueHumidifer,

        MvLedIntact,

        MvGroupBoxMicroUsbCheck,

        MvEnterPressureTransmitter,

        MvEnterPressureValueHumidifer,

        MvCouldNotReadDevice,

        MvInfoAgilentInit,

        MvMessageBoxNotSentPara,

        MvPassendResult,

        MvTestSuccessfullStatus,

        MvStartMicrophoneTest,

        MvTestFailedStatus,

        MvTimeOutStatus,

        MvNoResultNotification,

        MvMicrophoneStatus,

        MvScriptStatus,

        MvResultNotification,

        MvTemperature,

        MvPlatinumVersionNumbers,

        MvNoFlowState,

        MvNoFlowWaitingState,

        MvInitializeTest,

        MvFlowWaitingState,

        MvFlowState,

        MvErrorFlowRecognized,

        MvErrorNoFlowRecognized,

        MvErrorFlowDifferenceToLow,

        MvErrorMicrophohneDefective,

        MvErrorHumidifierRecognized,

        MvErrorTherapyRunning,

        MvSuccessfullyCompleted,

        MvWaitingState,

        MvFailedState,

        MvLotNumber,

        MvVoltage,

        MvVoltageBoard,

        MvLoader,

        MvExspirationValve,

        MvMotorController,

        MvProgramming,

        MvOperatingController,

        MvLcdBackground,

        MvDisplay,

        MvSpeaker,

        MvAbortTest,

        MvPrintTestResults,

        MvTestNextBoard,

        MvSkipProgrammingOperationController,

        MvDistributionversionNumber,

        MvDateBatteryTest,

        MvDeviceTypTube,

        MvRelativeBatteryCapacity,

        MvSource,

        MvMessageBoxCloseAgilent,

        MvCircuitBoard,

        MvAssembly,

        /// <summary>
        /// StV members occupy 1052 to 1060.
        /// </summary>
        StVgood,

        StVmoderate,

        StVbad,

        StVmergedTherapies,

        StVpressureEvaluation,

        StVpressureDistribution,

        StVspontaneousVsMechanical,

        StVspontaneous,

        StVmechanical,

        /// <summary>
        /// Counter members occupy 1061 to 1070.
        /// </summary>
        CounterTherapy,

        CounterTherapyFix,

        CounterOperating,

        CounterOperatingFix,

        CounterBlower,

        CounterTherapyActual,

        CounterStandby,

        CounterStandbyFix,

        CounterTherapyActualTherapyDevice,

        CounterTherapyTherapyDevice,

        /// <summary>
        /// Common members run from 1071 to CommonPrivacyPolicy at 1108; CommonCancel among them is
        /// 1084. The weekday members CommonMonday to CommonSunday (680 to 686) share the prefix but
        /// lie far outside this range.
        /// </summary>
        CommonUndo,

        CommonConfigure,

        CommonDelete,

        CommonAdd,

        CommonZoom,

        CommonAutoZoom,

        CommonMeasure,

        CommonEdit,

        CommonScroll,

        CommonPressure,

        CommonFlow,

        CommonVolume,

        CommonLoad,

        CommonCancel,

        CommonSelectAll,

        CommonDataLoading,

        CommonSlash,

        CommonNoDataAvailable,

        CommonRequestResetToFactorySettings,

        CommonFinishTest,

        CommonApplySettings,

        CommonInformations,

        CommonNumerical,

        CommonGraphical,

        CommonUnknown,

        CommonLastBatteryCheck,

        CommonExternalModule,

        CommonSensorModule,

        CommonMessageUpdateProgressFileCorrupt,

        CommonMessageUpdateProgressWrongFile,

        CommonMessageUpdateProgressCommunicationError,

        CommonMessageUpdateProgressNoUpdateAvailable,

        CommonMessageUpdateProgressUpdateSuccessful,

        CommonMessageUpdateProgressNoModuleDetected,

        CommonMessageUpdateProgressCheckUpdateFile,

        CommonTo,

        CommonFrom,

        CommonPrivacyPolicy,

        /// <summary>
        /// Row1 and Row2 are 1109 and 1110, apart from the PopUpWindowHeader members at 46 to 48.
        /// </summary>
        PopUpWindowO2SensorRow1,

        PopUpWindowO2SensorRow2,

        /// <summary>
        /// The 10 percent, 90 percent and median percentiles are 1111, 1112 and 1113.
        /// </summary>
        CommonPercentile10Percent,

        CommonPercentile90Percent,

        CommonPercentileMedian,

        /// <summary>
        /// MenuStattistics is 1114 and the Stat members follow at 1115 to 1119.
        /// </summary>
        MenuStattistics,

        StatPercentile,

        StatHistogram,

        StatspO2,

        StatPercentileSingular,

        StatFrequency,

        /// <summary>
        /// Report members occupy 1120 to 1130.
        /// </summary>
        ReportCalculationPeriod,

        ReportAverageDailyUsage,

        ReportGreaterFourHoursUsages,

        ReportAHI,

        ReportHI,

        ReportAI,

        ReportCentralApnoeas,

        ReportObstructiveApnoeas,

        ReportUnidentifiedApnoeas,

        ReportAverageLeakage,

        ReportAveragePressure,

        ScoreUsage,

        ScoreTherapyQuality,

        /// <summary>
        /// MenuIndicators, MenuRatings and MenuReports are 1133 to 1135, followed by MvTitle
        /// members at 1136 to 1139.
        /// </summary>
        MenuIndicators,

        MenuRatings,

        MenuReports,

        MvTitlePerformanceView,

        MvTitleContactView,

        MvTitleInfoView,

        MvTitleDateRangeSelection,

        /// <summary>
        /// Value 1140, far from the first Sns run at 0 to 20.
        /// </summary>
        SnsSearchForDevices,

        MvNoConnectPossible,

        MvNoConnectionMessageBluetooth,

        MvDeviceConnectedTitle,

        MvDeviceConnectedMessage,

        PvUsageTime,

        PvInfoTextUsageTime,

        PvInfTextMaskSitting,

        PvInfoTextEvents,

        PvGenerateEvaluation,

        PvDeviceConnectionTerminatedTitle,

        PvDeviceConnectionTerminatedMessage,

        MvEmail,

        MvBuildNumber,

        PoTherapyDataEvaluation,

        PoTotalTherapyHours,

        PoSalutationEmail,

        /// <summary>
        /// Value 1157.
        /// </summary>
        PoTextEmail,

        /// <summary>
        /// The value 1158. The ids after it were appended for easySET's screens, so no earlier
        /// value changed.
        /// </summary>
        PoEmailClosure,

        /// <summary>
        /// Value 1159. From here to the end each member again sits on consecutive lines, so its
        /// value is 1159 plus its position after this member. AUTO differs only by case from Auto
        /// (1247) and is separate from ParaValueAuto (512); a case-insensitive name match on "auto"
        /// fits both AUTO and Auto.
        /// </summary>
        AUTO,
        A_OP_COM_Suche,
        A_OP_StdCOM,
        A_Option_Durchsuchen,
        A_Option_Standard,
        A_TT_Frage,
        A_TT_Tooltips,
        A_User_Info_SpeicherPfad,
        A_User_Info_SpeicherPfad_Speichern,
        Abbrechen,
        AccuChargingCycle,
        AccuChargingState,
        AccuChargingVoltage,
        AccuCondition,
        AccuErrorState,
        AccuGroup,
        AccuRemainingChargeCapacity,
        AccuRemainingRuntime,
        AccuReminderActive,
        AccuReminderThreshold,
        AccuTemperature,
        ActCaptionForParameterChanges,
        Active,
        ActiveDeviceWritten,
        ActualVersion,
        AdaptiveHigh,
        AdaptiveLow,
        AdaptiveMedium,
        AdditionalInfo_Label,
        Address,
        AhiUebernachtungZurechenbar,
        Alarm,
        AlarmClockSet,
        AlarmLimitHighCO2,
        AlarmLimitHighEtc02,
        AlarmLimitHighLeakage,
        AlarmLimitHighMinuteVentilation,
        AlarmLimitHighO2,
        AlarmLimitHighPressure,
        AlarmLimitHighRecipiratoryQuotient,
        AlarmLimitHighRespirationRate,
        AlarmLimitHighTidalVolume,
        AlarmLimitLowCO2,
        AlarmLimitLowEtc02,
        AlarmLimitLowLeakage,
        AlarmLimitLowMinuteVentilation,
        AlarmLimitLowO2,
        AlarmLimitLowPressure,
        AlarmLimitLowRecipiratoryQuotient,
        AlarmLimitLowRespirationRate,
        AlarmLimitLowTidalVolume,
        AlarmLimitNotReachecdECo2,
        AlarmLimitNotReachedBackUpBreathRateProbe,
        AlarmLimitNotReachedEOx,
        AlarmLimitNotReachedInspiratoryCo2,
        AlarmLimitNotReachedLeakage,
        AlarmLimitNotReachedMinuteVolume,
        AlarmLimitNotReachedPressure,
        AlarmLimitNotReachedRecipiratoryQuotient,
        AlarmLimitNotReachedSat02,
        AlarmLimitNotReachedSpo2,
        AlarmLimitNotReachedTidalVolume,
        AlarmLimitReachedBackUpBreathRateProbe,
        AlarmLimitReachedECo2,
        AlarmLimitReachedEOx,
        AlarmLimitReachedInspiratoryCo2,
        AlarmLimitReachedMinuteVolume,
        AlarmLimitReachedPressure,
        AlarmLimitReachedRecipiratoryQuotient,
        AlarmLimitReachedSat02,
        AlarmLimitReachedSpo2,
        AlarmLimitReachedTidalVolume,
        AlarmOnStatusSat02,
        AlarmOnStatusSpO2,
        AlarmRestartStopEvent,
        AlarmeUndEreignisse,
        AlertsAndEventsSelectedEvents,
        AlertsAndEventsSelectedPeriod,
        AllRightsReserved,
        Alle,
        AngeschlosseneMedicclicks,
        AnzeigenGeratemenu,
        AsCaptionForParameterChanges,
        Attention,
        AuslaufphaseDauer,
        AuslaufphaseDauerMitMaske,
        AuslaufphaseDauerOhneMaske,
        Ausrichtung,
        /// <summary>
        /// Value 1247, distinct from AUTO (1159) though the names differ only by case.
        /// </summary>
        Auto,
        AutoAdjust,
        AutoKey,
        Automatic,
        BacterialFilter,
        BahmtaOperationHoursCounter,
        BecauseChargingWasStoppedForPresetCapacity,
        BecauseOfTooHighTemperatureIncreaseDuringChargingTheMaximumPossibleChargingCapacityIsLimited,
        BecauseTimeIsOver,
        Bettennummer,
        BreathOrienting,
        /// <summary>
        /// CALENDAR is 1258 and Calendar 1262; a case-sensitive Enum.Parse tells them apart, a
        /// case-insensitive one cannot by name alone.
        /// </summary>
        CALENDAR,
        CARATAlarmParameter,
        CARATRespirationParameter,
        CPAPKey,
        Calendar,
        /// <summary>
        /// Value 1263. Other cancel-named members have their own values: CommonCancel 1084,
        /// EasySetMessageCancel 1351 and captionCancel 1742.
        /// </summary>
        Cancel,
        CarAry,
        CarDuo,
        CarOne,
        CarTriggered,
        Change,
        ChargingVoltageStatusOff,
        ChargingVoltageStatusOn,
        ChargingVoltageStatusUnknown,
        Chinese,
        Clinic,
        ComboAlleAuswaehlen,
        ComboKeineAuswahl,
        ComfortSettingSet,
        ComfortSettings,
        CommonGroup,
        CommonParameterSet,
        CommunicationError,
        CompBeforeSendTitle,
        CompanyLogo_Label,
        Company_Header,
        Compliance,
        ComplianceGoalNotReached,
        ComplianceInformation,
        ComplianceOfTheDay,
        ComplianceReadLoading,
        ComplianceSymbol,
        ComponentCaption_PrintingVorschau,
        Concave,
        Connected,
        Convex,
        Cooling,
        CounterParameterSet,
        Cpap_,
        Current_Version,
        CurveRecording,
        CustomerAlarm,
        CustomerName,
        CybTriggered,
        DESCRIPTION_Ues_LikeUeberSchrittZeit,
        DataOfLastSuccessfulSeries,
        DataOfMainsOperation,
        DataPatient,
        Day,
        Days,
        DetailCurves,
        DevModelUeberLeitungssuchePatientendatenFehlgeschlagen,
        Device,
        DeviceCaptionForParameterChanges,
        DeviceInformation,
        DevicesParameterSet,
        DifferentSerialNumber,
        DiscontiName,
        DispCombiMed3,
        DispMed3,
        DispWick,
        DoYouWantToDownloadUpdates,
        DoYouWantToDownloadUpdatesExplanation,
        DownloadNow,
        DownloadUpdateSuccessful,
        Download_Aborted,
        Download_Complete,
        Download_DownloadLink,
        Download_Error,
        Download_RemindLater,
        Download_Running,
        Download_Skip,
        Download_StartInstaller,
        DruckAufzeichnung,
        DruckDatum,
        DruckSeite,
        Drucker,
        Druckshprozent,
        DueToIncreasedAccuCurrentConsumptionTheBackupTimeIsReducedByAboutTenMinutes,
        EasySetAboutBox_NewUpdateIsAvailable,
        EasySetMenuButtonText_AboutBox,
        EasySetMenuButtonText_DebugLogs,
        EasySetMenuButtonText_Login,
        EasySetMenuButtonText_Logout,
        EasySetMenuButtonText_Tutorial,
        EasySetMenuButton_Close,
        EasySetMenuButton_DevSearch,
        EasySetMenuButton_Exit,
        EasySetMenuButton_Open,
        EasySetMenuButton_Print,
        EasySetMenuButton_Save,
        EasySetMenuButton_SaveAs,
        EasySetMenuButton_Settings,
        EasySetMessageCancel,
        EasySetOpenDialogMessage,
        EndOfLastCycleMissedStopped,
        English,
        Error,
        ErrorCounter,
        ErrorTitle,
        ErrorValue,
        Evaluation,
        ExpiratoryPressure,
        ExpiratoryPressureMax,
        ExpiratoryPressureMin,
        Exponential,
        Fast,
        File,
        FiveMinutes,
        FlowGeneratorLowerCaseG,
        FourMinutes,
        French,
        GasSupply,
        Geburtsdatum,
        Gefunden,
        Geraeteinfo,
        Geraetesuche,
        German,
        Globular,
        Greek,
        Histogram,
        HistogramsData,
        Hochformat,
        Home,
        Hours,
        Humidifier,
        HumidifierCleaningInstructionCounter,
        HumidifierCleaningReminderOnState,
        HumidifierConnectedBayconRaceway,
        HumidifierDisabled,
        HumidifierSet,
        HumidifierSpeedFast,
        HumidifierSpeedModerate,
        HumidifierSpeedSlow,
        IPAPMax,
        IPAPMin,
        IdentificationDeviceSpecificData,
        InformationTitle,
        InspirationRamp,
        InvalidPresetFileUnknownDeviceId,
        Italian,
        Ja,
        KEY,
        KeyString,
        Kopien,
        KordsReadLoading,
        LANGUAGE_TYPE_ON,
        Landscape,
        Language,
        LightOnContinually,
        Linear,
        LiveSuche,
        /// <summary>
        /// LongNameMonth members are in string order, not numeric: 1 is 1410, then 10, 11 and 12 at
        /// 1411 to 1413, and 2 through 9 at 1414 to 1421. So LongNameMonth1 + 1 is LongNameMonth10,
        /// and month n cannot be reached by adding n - 1.
        /// </summary>
        LongNameMonth1,
        LongNameMonth10,
        LongNameMonth11,
        LongNameMonth12,
        LongNameMonth2,
        LongNameMonth3,
        LongNameMonth4,
        LongNameMonth5,
        LongNameMonth6,
        LongNameMonth7,
        LongNameMonth8,
        LongNameMonth9,
        MEDIAN_UPPER_CASE,
        ManufacturingInformation,
        MaskDetention,
        MaxLimit,
        MeasurementMode,
        Med3DrahtMed2Volume1,
        Med3DrahtMed2Volume2,
        Med3DrahtMed2Volume3,
        Medicclick,
        Message_DeviceMsgDelivery_Error,
        Message_SendDeviceParameters,
        MinLimit,
        Minutes,
        Moderate,
        NOT_READY,
        Name,
        NaviSchwellwert,
        NaviSchwellwertAb1700,
        Nein,
        NewVersion,
        New_Version,
        /// <summary>
        /// No is 1443 and NoButton 1444; ParaValueNo (516) is separate.
        /// </summary>
        No,
        NoButton,
        NoLightOn,
        NoMeasurementsFound,
        NopParaName_DateWithout_Ticker,
        NopParaName_Time,
        Normed,
        NotAvailable,
        NotStarted,
        NotSupported,
        NotSupportedOutdatedFirmware,
        NotificationGroup,
        NotificationSelectableButtonActive,
        NotificationSet,
        /// <summary>
        /// OFF 1457, OK 1458, Occupied 1459, Off 1460, OffSwitchingState3E 1461, Ok 1462. OFF and
        /// Off, and OK and Ok, are distinct members whose names differ only by case.
        /// </summary>
        OFF,
        OK,
        Occupied,
        Off,
        OffSwitchingState3E,
        Ok,
        OnKey,
        OnStatusCarat1,
        OnStatusCarat1Sat02,
        OnStatusCarat1Spo2,
        OnStatusCarat2,
        OnStatusCarat2Sat02,
        OnStatusCarat2Spo2,
        OnSwitchingState1D,
        OneMinute,
        OptionNotAvailable,
        OptionalPath_Label,
        PCV,
        PSV,
        ParameterIsSwitchedAuto,
        ParameterIsSwitchedOff,
        Patient,
        PatientData,
        PatientDisposition,
        /// <summary>
        /// PatientID is 1481 and PatientId 1482, a case-only pair; PatId is 270.
        /// </summary>
        PatientID,
        PatientId,
        PatientMisc,
        PatientModes,
        Patientendaten,
        PatientendatenDaten,
        PausephaseDauerMitMaske,
        PausephaseDauerOhneMaske,
        Percentile,
        Perzentilen,
        Phase1AuslaufphaseBeendet,
        Phase1TurningOffTherapie,
        Phase2TherapieEndet,
        PhoneDeviceSpecificData,
        Polish,
        PollenDustFilter,
        Portrait,
        Portuguese,
        PresetLoaded,
        PresetSaveError,
        PresetSaved,
        PresetsForDifferentDevices,
        PressureEvaluationSymbol,
        PressureSupport,
        PressureshortSensitivityShort,
        Pulse,
        PumpCyclesCounter,
        Querformat,
        READY,
        RampIntensityHigh,
        RampIntensityLow,
        RampIntensityMedium,
        RampOhneManuelleTherapieVorgabe,
        RampOhneManuelleTherapieVorgabeSerie,
        RamptherapieAnderungsmotivLeakErkennung,
        RamptherapieAndrungsmotivLeakErkennungSerie,
        ReceiveDeviceChanges,
        ReleaseNotes,
        RemindMeLater,
        RemoteControl,
        RemoveLogo_Label,
        RepeatEntry,
        RibbonPageContinuousText,
        RibbonPageDisContinuousText,
        RibbonPageParameterText,
        RibbonPageSessionsText,
        RibbonPageStatisticText,
        RoleCustomer,
        RoleDistributor,
        RoleHomecare,
        RoleHospital,
        RoleSupport,
        Rs232,
        Russian,
        SCALE,
        SD,
        SIMV,
        SIMVP,
        SIMVV,
        SP_ApplicationType,
        SP_SetCaratRespirationParameterMeasurement,
        SP_Unknown,
        ST_AccessCode,
        ST_Female,
        /// <summary>
        /// The ST weekday members are in alphabetical order and interleaved with others: Friday
        /// 1545, Monday 1548, Saturday 1550, Sunday 1551, Thursday 1552, Tuesday 1554, Wednesday
        /// 1555, so no offset maps a weekday number to them.
        /// </summary>
        ST_Friday,
        ST_LastMonth,
        ST_Male,
        ST_Monday,
        ST_NameOfPersonCreatingData,
        ST_Saturday,
        ST_Sunday,
        ST_Thursday,
        ST_Time,
        ST_Tuesday,
        ST_Wednesday,
        SamplingFlow,
        SavePresetErrorOnLoad,
        SaveSettingsErrors,
        SavingBackupText,
        ScoringComplianceGoalReached,
        ScoringUseTimeBelow_4h_last7Nights,
        ScoringUseTimeBelow_4h_max1Night,
        Seite,
        Seiten,
        SeitenProBlatt,
        Seitenbereich,
        SelectNewLogo,
        Select_Btn,
        SendPcChanges,
        SendingParasRunningVentilation,
        Sensitivity,
        Serial,
        SerialNumber,
        SeriesCanceled,
        Server,
        ServiceParameterSet,
        SessionReadLoading,
        SetToActualTimeOnDevice,
        Setting_Common,
        Setting_Layout,
        /// <summary>
        /// ShortNameMonth uses the same string order as LongNameMonth (1, 10, 11, 12, 2 to 9),
        /// starting at 1581, so each short name is exactly its long name plus 171; for month 5,
        /// 1417 + 171 = 1588.
        /// </summary>
        ShortNameMonth1,
        ShortNameMonth10,
        ShortNameMonth11,
        ShortNameMonth12,
        ShortNameMonth2,
        ShortNameMonth3,
        ShortNameMonth4,
        ShortNameMonth5,
        ShortNameMonth6,
        ShortNameMonth7,
        ShortNameMonth8,
        ShortNameMonth9,
        ShowAllTheTime,
        ShowEveryFourthTherapy,
        SichtbareSeiten,
        Slow,
        SlowShapeFast,
        SlowShapeSlow,
        SoftwareUpdate,
        Spanish,
        SpontaneousMandatoryControl,
        StartButtonText,
        StartLoadingIsNotPossible,
        StartMn_Settings,
        StartUpdateProgram,
        StartedDevice,
        StatisticReadLoading,
        Status,
        Steep,
        StopBecauseChargeCapacityIsReached,
        StopBecauseOvertemperature,
        StopBecauseToMuchLoading,
        StopBecauseUserHasStoppedCharging,
        StopBecauseVentilatorLoadTimeIsTooSmall,
        StopBecauseVentilatorSwitchingTimeIsTooBig,
        StopBecauseVentilatorSwitchingTimeIsTooSmall,
        StoppedDevice,
        StopsActivationCountInThatTimeToLarge,
        StopsAveragePressureHasNotBeenReachedWithinTheMaxCycleTimeDuringLearnMode,
        StopsErrorInParameterRange,
        StopsForPressureWasBelongTheIntervalAdmittedBecauseOfTimeOver,
        StopsLoadTimeToShort,
        StopsMissingSegment,
        StopsOvertemperatureError,
        StopsPressureDifferenceTooBig,
        StopsPressureDifferenceTooSmall,
        StopsSwitchOff,
        StopsTimingError,
        StopsToLongActiveCountInThatTime,
        StopsToShortActiveCountInThatTime,
        SucheAktiv,
        SwVersion,
        Symbole,
        TM_LongTermAverage,
        TakenOverFromPreviousVentilationSeries,
        TaskImplementedByDevice,
        TcpIp,
        Termin_Abort,
        TestMode,
        TextErneutUeberLeitungssucheVersuchen,
        Tgl90,
        TheSerialNumbersAreNotTheSame,
        Therapie,
        Therapiedaten,
        Therapieverlaeufe,
        Therapy,
        TherapyCenterLogo,
        TherapyData,
        TherapyDataActivePatient,
        TherapyGroup,
        TherapyParameterSet,
        TherapyPressure,
        /// <summary>
        /// One, Three and Two are 1653, 1654 and 1655, in alphabetical order, so set 2 is
        /// TherapySetOne + 2, not + 1.
        /// </summary>
        TherapySetOne,
        TherapySetThree,
        TherapySetTwo,
        ThreeMinutes,
        TimeCurve,
        TimesCountersGroup,
        /// <summary>
        /// First, NoData, Second and Third are 1659, 1660, 1661 and 1662; the no-data member sits
        /// between the first and second sets, unlike CvKeyNoData (234), which follows all three.
        /// </summary>
        TinyKeyFirstDataSet,
        TinyKeyNoData,
        TinyKeySecondDataSet,
        TinyKeyThirdDataSet,
        TransferFinished,
        Turkish,
        TwoMinutes,
        UiVariable_PageTill,
        Undefined,
        /// <summary>
        /// This second unit block runs from UnitA at 1668 to Units at 1694.
        /// </summary>
        UnitA,
        UnitCM_H2O,
        UnitCM_H2Os,
        UnitHPa,
        UnitHPas,
        UnitMM_H2O,
        UnitMM_H2Os,
        Unit__p,
        Unit_undefinied,
        Unitb_p_min,
        Unitbar,
        Unitbars,
        UnitdegC,
        UnitkPa,
        UnitkPas,
        Unitl,
        Unitl_p_min,
        Unitmbar,
        Unitmbars,
        UnitmigibleMinutesSinceInceptionInP,
        Unitmin,
        Unitml,
        Unitml_p_min,
        UnitmmHg,
        UnitmmHgs,
        Unitms,
        Units,
        UnknownDevice,
        UnknownReasonForStop,
        UpdateAvailable,
        Updater,
        Usb,
        UserDialogConnectionFailed,
        UserDialogLostConnection,
        VCV,
        VehicleWash,
        VentilationMode,
        VentilationStatus,
        VentilatorCyclesCounter,
        VentilatorRunningHoursCounter,
        VentilatorStartsCounter,
        VerbindungHerstellen,
        VoltagePowerSupplyReading,
        Warming,
        WarningTitle,
        WhPeakMitOhneMask,
        WindowsDruckereigenschaften,
        WindowsOfCalculationsInS,
        Worst,
        /// <summary>
        /// Yes is 1717 and YesButton 1718; ParaValueYes is 515.
        /// </summary>
        Yes,
        YesButton,
        Zimmernummer,
        ZuletztVerwendeteMedicclicks,
        aktiverSatz,
        allgemein,
        btnPrinting,
        cViewerMenuColumnTimeDay,
        cViewerMenuColumnTimeDays,
        cViewerMenuCompliance,
        cViewerMenuCondition,
        cViewerMenuIndicator,
        cViewerMenuLongRunCounter,
        cViewerMenuOverall,
        cViewerMenuShockLongDelayedCounter,
        cViewerMenuShockShortDelayedCounter,
        cViewerMenuShortRunCounter,
        cViewerMenuSingleShockLongCounter,
        cViewerMenuSingleShockShortCounter,
        cViewerMenuTherapy,
        cViewerMenuTherapyCounter,
        cViewerMenuTherapyDetectionFactorSvt,
        cViewerMenuTherapyDetectionFactorVt,
        cViewerMenuTherapyRunDetected,
        cViewerTherapyTreated,
        captionCancel,
        changePasswordCaption,
        changePasswordChangeError,
        changePasswordChangeSuccesful,
        changePasswordValidationError,
        changePasswordWrongNewPassword,
        changePasswordWrongNewPasswordAgain,
        date_text,
        device_text,
        einstellungen,
        ereigniseMarkieren,
        ereignisse,
        errorPasswordFormatError,
        eventberichte,
        eventeDavorDanach,
        eventeImNutzerdefiniertenZeitraum,
        grafik,
        lblContentSelection,
        lblPrintSettingsAndPreview,
        lblPrintTab,
        loginForgot,
        newPassword,
        newPasswordAgain,
        oldPassword,
        page_text,
        serial_number_text,
        software_text,
        statistiken,
        tabContentSelection,
        tabPrinter,
        username,
        /// <summary>
        /// Low, Mid and High are 1773, 1774 and 1775, lowest first; the alphabetical block ends at
        /// username (1772) before them.
        /// </summary>
        Low,
        Mid,
        High,
        /// <summary>
        /// Five pressure-edge members, 1776 to 1780, in this declared order; a step index 0 to 4
        /// added to PressureEdgeFlatest reaches each one only while this order is kept.
        /// </summary>
        PressureEdgeFlatest,
        PressureEdgeFlattened,
        PressureEdgeNormal,
        PressureEdgeSteepened,
        PressureEdgeSteepest,
        StartStopAutomaticStop,
        TherapyMode_CPF,
        Sigh_Inspiration,
        PressureIncrease,
        TidalVolumeMultiplication,
        Ul,
        User_NursingStaff,
        /// <summary>
        /// Value 1788, not 0; the enum's default value is SnsAutomaticDeviceSearch, so an unset
        /// variable does not read as None.
        /// </summary>
        None,
        MeasureBoxExspVolume,
        PeakPressure,
        HighPressure,
        SpontMinVol,
        SpontTidalVol,
        GuaranteeFlow,
        GuaranteeTidalVolume,
        /// <summary>
        /// P1S to P5S are 1796 to 1800, so PnS is P1S + (n - 1); P3S is 1798.
        /// </summary>
        P1S,
        P2S,
        P3S,
        P4S,
        P5S,
        PlateauPressure,
        AirwayVolumeI2EPercentage,
        MandPressure,
        /// <summary>
        /// Value 1804, the highest. A member appended after it takes 1805 and leaves every existing
        /// value unchanged, whereas any insertion earlier in the list shifts all values that follow
        /// it.
        /// </summary>
        SpontPressure
    }
}
