namespace TaldaLix.Translation
{
    /// <summary>
    /// Every member takes its value from its position, because none is given an explicit value. The
    /// first is 0 and each next one is one more. So inserting, removing or reordering a member
    /// shifts the value of every member after it. Any code that stores these ids as integers, or
    /// casts integers back to them, then resolves to a different text. Add new ids at the end
    /// unless every such use is known. Renaming a member changes its ToString() and Enum.Parse
    /// name, so any lookup keyed by the name breaks too. Names are kept exactly as spelled.
    /// </summary>
    public enum TranslationEntryId
    {
        /// <summary>
        /// This member is the first, so it has the value 0. That makes it the result of
        /// default(TranslationEntryId), which an unset field or a failed integer conversion to 0
        /// also yields.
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
        /// Counting from 0, this is the 22nd member, so its value is 21. The 21 device-search ids
        /// above it take the values 0 to 20.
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
        MmMedicalStaffMode,
        MmInternMode,
        MmServiceIntern,
        MmDevGroupCaratPro,
        MmDevGroupCaratFacelift,
        MmDevGroupPoint2,
        MmDevGroupNotDefined,
        PopUpWindowHeaderAdvice,
        PopUpWindowHeaderError,
        PopUpWindowHeaderWarning,
        MmMenuFileHeader,
        MmMenuEntyProductionStage,
        MmProductionstepCaratProRs232Check,
        MmProductionstepSensors,
        MmProductionstepFinishing,
        MmProductionstepEndcheck,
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
        /// This id sits in the settings-view block, unlike the rest of the Para group. Its value
        /// still follows purely from its position, so moving it into the Para block would renumber
        /// the ids in between.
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
        PatValueFemale,
        PatValueMale,
        PatValueSexNa,
        PatCostUnit,
        PatDoctor,
        Battery,
        Mode,
        ParaSettings,
        ParaParameters,
        ParaParaSets,
        ParaSetValueSet1,
        ParaSetValueSet2,
        ParaSetValueSet3,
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
        MenuComfort,
        MenuTherapy,
        MmHumidifierMainMenu,
        MmClockMainMenu,
        System,
        ParaGroupRespi,
        ParaGroupAlarm,
        ParaGroupTimesNcounters,
        ParaGroupTherapy,
        ParaGroupAdvice,
        ParaGroupComfort,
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
        /// Each Short variant is a separate id with its own value, not a derived form of the long
        /// id. Looking up the long id never returns the short text, and each needs its own
        /// translation.
        /// </summary>
        ParaMaxPressureVolumeShort,
        ParaMinPressureVolumeShort,
        ParaInspirationTimeMaxShort,
        ParaInspirationTimeMinShort,
        ParaSafetyVolumeShort,
        ParaAlarmTidalVolumeMaxShort,
        ParaAlarmTidalVolumeMinShort,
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
        /// This id sits among parameter ids, apart from the other Unit ids further down. Position
        /// alone sets its value, so the grouping by prefix is not guaranteed anywhere in this enum.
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
        /// This member has the value 435. From here on, members are separated by blank lines, which
        /// do not affect numbering: the next member, ParaAlarmSpO2Max, is 436.
        /// </summary>
        MonitoringView1,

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
        /// The UltraShort variants are a third independent id per parameter, alongside the long and
        /// Short forms. Each needs its own entry wherever translations are defined.
        /// </summary>
        ParaAlarmTidalVolumeMaxUltraShort,

        ParaAlarmTidalVolumeMinUltraShort,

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

        ParaSetT,

        ParaSetST,

        ParaSetS,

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

        UnitDayShort,

        ParaDateFormat,

        ParaTimeFormat,

        ParaValueDateFormatYmd,

        ParaValueDateFormatDmy,

        ParaValueDateFormatMdy,

        ParaValueDateDelimiterDash,

        ParaValueDateDelimiterDot,

        ParaValueDateDelimiterSlash,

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

        ParaValueOff,

        ParaValueOn,

        ParaValueAuto,

        ParaValueActive,

        ParaValueNotActive,

        ParaValueYes,

        ParaValueNo,

        ParaValueError,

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

        ParaValueAccuStateNotInitialised,

        ParaValueAccuStateDeviceWritten,

        ParaValueAccuStatePcWritten,

        BatteryState,

        BatteryCheckActualCapacity,

        ParaValueUserModeHome,

        ParaValueUserModeClinic,

        ParaValueSeconds,

        ParaValueMinutes,

        ParaValueHours,

        ParaValueInternal,

        ParaValueExternal,

        ParaValueSymbolUserModeClinic,

        ParaValueSymbolUserModeHome,

        ParaValueAlarmButtonHandlingStandard,

        ParaValueAlarmButtonHandlingSpecial,

        ParaValueFlexHigh,

        ParaValueFlexNormal,

        ParaValueFlexLow,

        ParaBilevelPressureRisingEdge,

        ParaBilevelPressureMin,

        ParaBilevelPressureMax,

        ParaSetAutoBilevelT,

        ParaSetAutoBilevelS,

        /// <summary>
        /// The mask type values are listed in descending order, 3 to 1. Their enum values therefore
        /// ascend in the opposite order to their names. Do not derive one from the other
        /// arithmetically.
        /// </summary>
        ParaValueMaskType3,

        ParaValueMaskType2,

        ParaValueMaskType1,

        /// <summary>
        /// Both a suffixed and a plain id exist for Black and Clock further down. They are separate
        /// members with separate values, so each needs its own translation.
        /// </summary>
        ParaValueBlack_24,

        ParaValueClock_24,

        ParaMaskType,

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
        /// The month names are listed alphabetically, not in calendar order, with Duration and Date
        /// between them. Their enum values cannot be used to compute a month number or to sort by
        /// month.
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
        /// The short month names follow the same alphabetical order as the long ones. For example,
        /// ShortApril is the first of the block and ShortSeptember the last.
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
        /// The long weekday names start with Monday. The short names below put Sunday before
        /// Saturday, so the two blocks do not line up position by position.
        /// </summary>
        CommonMonday,

        CommonTuesday,

        CommonWednesday,

        CommonThursday,

        CommonFriday,

        CommonSatureday,

        CommonSunday,

        DtShortMonday,

        DtShortTuesday,

        DtShortWednesday,

        DtShortThursday,

        DtShortFriday,

        DtShortSunday,

        DtShortSaturday,

        PsgMaskPressure,

        PsgRespiratoryFlow,

        PsgBreathVolume,

        PsgCurrentFiO2,

        SymbolPressure,

        SymbolVolume,

        SymbolTime,

        SymbolFlow,

        SymbolTemperature,

        SymbolFrequency,

        SymbolRatioInspToExp,

        SymbolCarbonDioxide,

        SymbolCarbonDioxideExpiratory,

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
        /// Ids with underscores sit alongside camel-case ids for similar events, such as
        /// EventHumidifier_On here and EventAlarmHumidifierFault elsewhere. Both are distinct
        /// members, so code mapping device events to ids must pick the exact one.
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

        EventAlarmDCLostNoBatteryRow1,

        EventAlarmDCLostNoBatteryRow2,

        EventAlarmDisconnectionTherapyDevice,

        EventChargeAccu_Start,

        EventChargeAccu_End,

        EventCounterChangedByPc,

        EventErrorCounterReset,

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
        /// The EventError_ ids form a separate block from the EventAlarmError and Event ids with
        /// similar meanings above. Each has its own value and its own translation entry.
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

        StVgood,

        StVmoderate,

        StVbad,

        StVmergedTherapies,

        StVpressureEvaluation,

        StVpressureDistribution,

        StVspontaneousVsMechanical,

        StVspontaneous,

        StVmechanical,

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

        PopUpWindowO2SensorRow1,

        PopUpWindowO2SensorRow2,

        CommonPercentile10Percent,

        CommonPercentile90Percent,

        CommonPercentileMedian,

        MenuStattistics,

        StatPercentile,

        StatHistogram,

        StatspO2,

        StatPercentileSingular,

        StatFrequency,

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

        MenuIndicators,

        MenuRatings,

        MenuReports,

        MvTitlePerformanceView,

        MvTitleContactView,

        MvTitleInfoView,

        MvTitleDateRangeSelection,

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

        PoTextEmail,

        /// <summary>
        /// This is the last member, with the value 1158, so the enum holds 1159 ids. A new id
        /// appended after it gets 1159, and no existing value changes.
        /// </summary>
        PoEmailClosure
    }
}
