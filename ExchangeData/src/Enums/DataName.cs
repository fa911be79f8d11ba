/*
 * Defines one shared set of integer identifiers. They cover device settings, clock fields, machine
 * states, measured values, statistics, log events, alarm groups and two blocks of per-set therapy
 * parameters, followed by a long tail of further names and a block of second names for existing
 * values. Every member except the trailing second names takes its value from its position, so the
 * order of the list is itself the contract for whatever code stores or exchanges these numbers.
 * The hand-written number comments track those positions up to UsableMaxPower at 1083. The
 * unnumbered members after it continue the count up to CHANNELCOUNT at 2313, and the final block
 * adds names without adding numbers.
 */
namespace ExchangeData.Enums
{
    /// <summary>
    /// Data identifier.
    /// </summary>
    public enum DataName
    {
        /// <summary>
        /// No member sets its number explicitly, so each value is its position in this list,
        /// starting at 0 here. Inserting, removing or reordering any member shifts every member
        /// below it and breaks the fixed numbers both sides depend on. New names belong only at the
        /// end of the list. The trailing number comments are maintained by hand, and the compiler
        /// never checks them.
        /// </summary>
        NullPara,                               // 0 Null parameter                                              

// Standard

        Second,                                 // 1 sec     Attention! must be first digital date item 
        /// <summary>
        /// Second through Year, then SummerTime and WeekDay, run in consecutive order starting at
        /// 1. Per the note on Second, no member may be placed between NullPara and Second.
        /// </summary>
        Minute,                                 // 2 min
        /// <summary>
        /// Second, Minute, Hour, Day, Month and Year run from the smallest unit to the largest at 1
        /// to 6, so each unit's distance from Second is its rank. Example: Hour is 3, two steps
        /// above Second.
        /// </summary>
        Hour,                                   // 3 h     
        /// <summary>
        /// Day at 4 and WeekDay at 8 are separate members, and the values between them (Month,
        /// Year, SummerTime) do not belong to the weekday.
        /// </summary>
        Day,                                    // 4 d     
        Month,                                  // 5 month     
        Year,                                   // 6 y     
        /// <summary>
        /// SummerTime at 7 is a two-state value placed between Year and WeekDay. A loop from Second
        /// to Year covers six values and stops before it, while a loop up to WeekDay includes it.
        /// </summary>
        SummerTime,                             // 7 on/off
        /// <summary>
        /// The numbering starts at Saturday = 1 and wraps so that Friday is 0, not Sunday or
        /// Monday. Example: Sunday = 2 and Thursday = 6.
        /// </summary>
        WeekDay,                                // 8 Saturday = 1 ... friday = 0     
        /// <summary>
        /// The comment names three modes for this single identifier. The enum attaches no numbers
        /// to CPAP, APAP or BIPAP, and Mode itself is only identifier 9.
        /// </summary>
        Mode,                                   // 9 CPAP, APAP, BIPAP
        /// <summary>
        /// AutomaticOff at 10 only names the setting. How on and off are encoded is not part of
        /// this enum.
        /// </summary>
        AutomaticOff,                           // 10 on/off
        /// <summary>
        /// According to its comment, this value applies only to the APAP and BIPAP modes listed
        /// under Mode, not to CPAP.
        /// </summary>
        AutomaticValue,                         // 11 APAP, BIPAP
        /// <summary>
        /// MaskTestTime is in seconds, while SoftStartTime directly below is in minutes. Both are
        /// plain times, so copying a conversion from one neighbour to the other gives a result 60
        /// times off.
        /// </summary>
        MaskTestTime,                           // 12 s
        SoftStartTime,                          // 13 min
        /// <summary>
        /// The range 0..5 is inclusive, which gives six levels, with 0 one of them.
        /// </summary>
        HeatLevel,                              // 14 0..5
        /// <summary>
        /// The comment gives 10 to 100 percent, while Brightness at 218 gives 0 to 100 percent.
        /// </summary>
        DeviceBrightness,                       // 15 10 .. 100 %
        /// <summary>
        /// Unlike its neighbours, this entry has neither a unit nor a range in its comment. Only
        /// the identifier 16 is fixed here.
        /// </summary>
        DeviceTurbineOn,                        // 16 
        /// <summary>
        /// The five timeouts from 17 to 21 are all in seconds and sit together. A table indexed by
        /// the value minus ShowIntroTimeOut covers them with offsets 0 to 4, for example
        /// EepromSaveTimeOut = 17 + 3.
        /// </summary>
        ShowIntroTimeOut,                       // 17 s
        ShowSoftwareVersionTimeOut,             // 18 s
        ShowTherapyTimeTimeOut,                 // 19 s
        EepromSaveTimeOut,                      // 20 s
        ParamViewModeTimeOut,                   // 21 s

        /// <summary>
        /// Blank lines do not affect numbering. AutomaticDuration follows ParamViewModeTimeOut at
        /// 21 and takes 22.
        /// </summary>
        AutomaticDuration,                      // 22 min
        MaskAlarmTime,                          // 23 s
        SlumberTime,                            // 24 s
        /// <summary>
        /// PressureIncrease is a two-state value at 25 and sits directly before the first of the
        /// pressure identifiers.
        /// </summary>
        PressureIncrease,                       // 25 on/off
        /// <summary>
        /// None of the six pressure identifiers from 26 to 31 has a unit in its comment.
        /// PressureUnit at 75 gives cmH2O or hPa as the two choices, so a pressure read here is
        /// only meaningful together with that setting.
        /// </summary>
        PressureSetPointCpap,                   // 26 
        SoftStartPressureCpap,                  // 27 
        PressureMinimumAuto,                    // 28 
        PressureMaximumAuto,                    // 29 
        PressureStartAuto,                      // 30 
        SoftStartPressureAuto,                  // 31 
        /// <summary>
        /// PinCodeOff at 32 and PinCode at 33 are adjacent: the switch comes first and the
        /// four-digit code directly after it.
        /// </summary>
        PinCodeOff,                             // 32 on/off
        /// <summary>
        /// Four digits, 0000 to 9999, so leading zeros count. Example: 0042 is a valid code.
        /// </summary>
        PinCode,                                // 33 0000 ... 9999
        /// <summary>
        /// The comment gives 0 to 5 as the range, even though the name refers to minutes.
        /// </summary>
        ClockMinutes,                           // 34 0 ... 5
        /// <summary>
        /// AlarmActive and ClockOff sit between ClockMinutes at 34 and ClockHours at 37, so the two
        /// clock parts are not adjacent values and cannot be reached from each other by adding 1.
        /// </summary>
        AlarmActive,                            // 35 on/off
        ClockOff,                               // 36 on/off
        /// <summary>
        /// Hours use the 0 to 23 range, not 1 to 12.
        /// </summary>
        ClockHours,                             // 37 0 ... 23
        /// <summary>
        /// The comment gives 10 to 15 with no unit. HeatLevel has 0 to 5 and FlexStep has 1 to 3,
        /// so each range has to be taken from its own entry rather than assumed from a neighbour.
        /// </summary>
        AutomaticPressure,                      // 38 10 ... 15
        PressureDifference,                     // 39 
        /// <summary>
        /// Adding 4 pairs WorkingTime 40 with WorkingCycle 44 and TurbineTime 41 with
        /// TurbineServiceCycle 45. TherapyTime 42 + 4, however, lands on FilterCycle 46, because
        /// the cycles have no therapy member. That offset only holds for the first two.
        /// </summary>
        WorkingTime,                            // 40 h
        TurbineTime,                            // 41 h
        TherapyTime,                            // 42 h
        FilterTime,                             // 43 h
        WorkingCycle,                           // 44 h
        TurbineServiceCycle,                    // 45 h
        FilterCycle,                            // 46 h
        /// <summary>
        /// Fixed variants exist only for working hours and turbine hours, at 47 and 48. Therapy and
        /// filter time have none.
        /// </summary>
        WorkingFixedTime,                       // 47 h fixed
        TurbineFixedTime,                       // 48 h fixed
        /// <summary>
        /// The text is limited to 20 characters by the comment above. The enum itself enforces no
        /// length.
        /// </summary>
        IntroText,                              // 49 a string up to 20 chars
        /// <summary>
        /// SerialNumber at 50 is a separate identifier from DeviceId at 932 and from
        /// DeviceSerialNumber in the unnumbered block.
        /// </summary>
        SerialNumber,                           // 50 current number
        /// <summary>
        /// A value of 0 has a second meaning: the service counter is disabled. So 0 cannot be read
        /// as a service that just took place.
        /// </summary>
        WorkingServiceTime,                     // 51 h time wasted since last service or 0 if disabled
        /// <summary>
        /// 0 means disabled, as for WorkingServiceTime.
        /// </summary>
        TurbineServiceTime,                     // 52 h time wasted since last service or 0 if disabled
        /// <summary>
        /// MenuOff at 53 is followed by two save variants, permanent at 54 and temporary at 55,
        /// each at its own number.
        /// </summary>
        MenuOff,                                // 53 on/off
        /// <summary>
        /// Permanent values go to the parameter set or EEPROM. MenuOffSaveTemporary keeps them only
        /// in RAM.
        /// </summary>
        MenuOffSavePermanent,                   // 54 values in parameter set or EEPROM
        MenuOffSaveTemporary,                   // 55 values in RAM depend on IsLimited
        /// <summary>
        /// Although its comment marks it as internal, this member shares the single numbering with
        /// everything else. Removing it would still renumber every member after 56.
        /// </summary>
        MenuActiveValue,                        // 56 internal parameter
        /// <summary>
        /// The range 1 to 3 is inclusive. Here 0 falls outside the range, whereas HeatLevel allows
        /// 0.
        /// </summary>
        FlexStep,                               // 57 1 ... 3
        PressureBaseFlex,                       // 58
        SoftStartPressureFlex,                  // 59
        TurbinePressure,                        // 60 
        /// <summary>
        /// Ipap at 61 and Peep at 62 can also be reached through the second names IPAP and PEEP at
        /// the end of the enum, which hold these same values.
        /// </summary>
        Ipap,                                   // 61
        Peep,                                   // 62
        SoftStartPressureBipap,                 // 63
        InspirationSlope,                       // 64
        ExpirationSlope,                        // 65
        TriggerStepBipap,                       // 66
        /// <summary>
        /// Frequency at 67 is its own identifier. FrequencyEzm at 160, RespirationFrequency at 416
        /// and the per-mode RespirationFrequency members all have different numbers.
        /// </summary>
        Frequency,                              // 67
        InspirationPart,                        // 68
        Apnoe,                                  // 69
        InspirationMinimumTime,                 // 70
        InspirationMaximumTime,                 // 71
        /// <summary>
        /// As the comment states, 0 means default, and 1 to 9 select a profile number.
        /// </summary>
        ComProtocoll,                           // 72 0 = default, 1 .. 9 = profil number
        InspirationTrigger,                     // 73
        ExpirationTrigger,                      // 74
        /// <summary>
        /// Only the values 0 and 1 are given meaning here.
        /// </summary>
        PressureUnit,                           // 75 0 cmH2O / 1 Hpa
        /// <summary>
        /// Trigger at 76 is a two-state value. It is separate from InspirationTrigger at 73,
        /// ExpirationTrigger at 74 and TriggerStepBipap at 66.
        /// </summary>
        Trigger,                                // 76 auto on/of
        PressureChangeOver,                     // 77
        MaskType,                               // 78
        /// <summary>
        /// SafetyFrequence at 79 and StatusSafetyFrequency at 783 are different identifiers despite
        /// the similar names.
        /// </summary>
        SafetyFrequence,                        // 79
        DestinationVolume,                      // 80
        AdditionalPressure,                     // 81
        /// <summary>
        /// Only the ranges below are given. How the ON state is distinguished from a numeric value
        /// is not specified here.
        /// </summary>
        LeckageAlarm,                           // 82 ON, +-20l ... 300l
        /// <summary>
        /// Each of the three alarm settings from 82 to 84 pairs an ON state with a range: 2 to 60
        /// litres here, and 10 to 60 seconds for ApnoeAlarm just below.
        /// </summary>
        VolumePerMinuteAlarm,                   // 83 ON, 2l ... 60l
        ApnoeAlarm,                             // 84 ON, 10s ... 60s
        /// <summary>
        /// The comment marks this as a yes or no value, like the on/off entries, at identifier 85.
        /// </summary>
        ShowEfficiencyData,                     // 85 JA/NEIN
        MemoryTypeEeprom,                       // 86
        InspirationFlexLevel,                   // 87
        ExpirationFlexLevel,                    // 88
        /// <summary>
        /// DistributionVersion at 89 and DistributionName at 929 are distinct identifiers, far
        /// apart in the numbering.
        /// </summary>
        DistributionVersion,                    // 89
        MaximumInspirationAdditionalPressure,   // 90
        InspirationFlexResistance,              // 91
        InspirationFlexProfile,                 // 92
        MaximumExpirationPressureReduction,     // 93
        ExpirationFlexResistance,               // 94
        ExpirationFlexProfile,                  // 95
        /// <summary>
        /// DisplayBackBreathing and DisplayTimeDeviceNameAtStartup close the settings run at 96 and
        /// 97. Unknown directly follows at 98 with no gap.
        /// </summary>
        DisplayBackBreathing,                   // 96 
        DisplayTimeDeviceNameAtStartup,         // 97 

        /// <summary>
        /// Unknown is an ordinary member with value 98, not a default or fallback. The zero value,
        /// which a DataName field holds before assignment, is NullPara.
        /// </summary>
        Unknown,                                // 98
        /// <summary>
        /// Time at 99 is distinct from the clock fields at 1 to 8, from Date and DateTime at 187
        /// and 188, and from DeviceClock at 928. Each is a separate number.
        /// </summary>
        Time,                                   // 99
        /// <summary>
        /// SoftwareVersion at 100 is separate from FirmwareVersion at 930 and ParameterVersion at
        /// 931.
        /// </summary>
        SoftwareVersion,                        // 100
        /// <summary>
        /// The members from here to DataOutOfScope at 131 have consecutive values, like all the
        /// rest. The enum carries no Flags attribute and its values are not bit weights, so two
        /// conditions cannot be combined into one DataName by OR-ing them.
        /// </summary>
        TakenFirstNormValue,                    // 101
        HypopnoeOn,                             // 102
        ApneaOn,                                // 103
        SavingDelayed,                          // 104
        BreathResistance,                       // 105
        LeakageIncreased,                       // 106
        SnoreIncreased,                         // 107
        NormValuesChanged,                      // 108
        SpontaneousBreathing,                   // 109
        CommonArtefact,                         // 110
        Prevention,                             // 111
        Flattening,                             // 112
        BasePressureOn,                         // 113
        PressureIncrementEnd,                   // 114
        HyperVentilationOn,                     // 115
        MouthExpirationOn,                      // 116
        /// <summary>
        /// The conditions from SensorDisconnected at 117 through DataOutOfScope at 131 form one
        /// unbroken run of fifteen values. A single range test covers them all, and any insertion
        /// among them would shift DataOutOfScope.
        /// </summary>
        SensorDisconnected,                     // 117
        FingerOut,                              // 118
        PulseWaveDetected,                      // 119
        PulseSearching,                         // 120
        PulseSearchingTooLong,                  // 121
        PulsationTooLow,                        // 122
        LowSignal,                              // 123
        SurroundingLightTooMuch,                // 124
        PertubationTooHigh,                     // 125
        MovementArtefactsTooHigh,               // 126
        SensorDefect,                           // 127
        VoltageNotInTolerance,                  // 128
        WorkingTemperatureNotInTolerance,       // 129
        WrongSensor,                            // 130
        DataOutOfScope,                         // 131

// State machine

        Initialized,                            // 132
        Standby,                                // 133
        MaskTest,                               // 134
        Softstart,                              // 135
        Therapy,                                // 136
        TherapyWithDetails,                     // 137
        BreathChecking,                         // 138
        Alignment,                              // 139
        ParameterChange,                        // 140
        PressureAlignment,                      // 141
        Calibration,                            // 142
        MaskCalibration,                        // 143
        ControllKeyDisabled,                    // 144
        AccessActive,                           // 145
        /// <summary>
        /// AlignmentAfterArtefact at 146 is followed directly by MiddleSystemFlow at 147. A test
        /// such as value &lt;= AlignmentAfterArtefact therefore also needs value &gt;= Initialized
        /// to stay within the states.
        /// </summary>
        AlignmentAfterArtefact,                 // 146

// Values

        MiddleSystemFlow,                       // 147
        MaskPressure,                           // 148
        /// <summary>
        /// MaskPressure at 148, MaskPressureDisplay at 149 and MaskPressureActualState at 154 are
        /// three distinct identifiers.
        /// </summary>
        MaskPressureDisplay,                    // 149
        CurrentRespFlow,                        // 150
        BreathingStatus,                        // 151
        StatusBitsTrend3,                       // 152
        BreathVolume,                           // 153
        MaskPressureActualState,                // 154
        RelativeRespVolume,                     // 155
        RespResistanceShortTermMean,            // 156
        RespResistanceLongTermMean,             // 157
        CurrentSnoreLevel,                      // 158
        ThresholdSnoreLevel,                    // 159
        FrequencyEzm,                           // 160
        BasePressure,                           // 161
        /// <summary>
        /// The four oxygen values from OxygenSaturation to OxygenDeviceState occupy 162 to 165.
        /// SpO2 at 923 is a separate identifier.
        /// </summary>
        OxygenSaturation,                       // 162
        OxygenSensorQuality,                    // 163
        OxygenPuls,                             // 164
        OxygenDeviceState,                      // 165

        /// <summary>
        /// Duration starts a block of statistics. Each Sum and TimeOfUsage family lists the periods
        /// in the order day, week, month, half-year, year.
        /// </summary>
        Duration,                               // 166
        RecordedDaysCount,                      // 167
        /// <summary>
        /// In each five-member family, the period is the offset from the family's first member: day
        /// 0, week 1, month 2, half-year 3, year 4. Example: SumOfLeakageTooHighPerMonth = 173 + 2
        /// = 175.
        /// </summary>
        SumOfAhPerDay,                          // 168
        SumOfAhPerWeek,                         // 169
        SumOfAhPerMonth,                        // 170
        SumOfAhPerHalfYear,                     // 171
        SumOfAhPerYear,                         // 172
        /// <summary>
        /// The families start 5 apart, so the same period in the next family adds 5. SumOfAhPerWeek
        /// 169 becomes SumOfLeakageTooHighPerWeek 174 and then TimeOfUsagePerWeek 179.
        /// </summary>
        SumOfLeakageTooHighPerDay,              // 173
        SumOfLeakageTooHighPerWeek,             // 174
        SumOfLeakageTooHighPerMonth,            // 175
        SumOfLeakageTooHighPerHalfYear,         // 176
        SumOfLeakageTooHighPerYear,             // 177
        TimeOfUsagePerDay,                      // 178
        TimeOfUsagePerWeek,                     // 179
        TimeOfUsagePerMonth,                    // 180
        TimeOfUsagePerHalfYear,                 // 181
        TimeOfUsagePerYear,                     // 182

// Calibration values ACCESS SYSTEM CALIBRATE

        CalibrationState,                       // 183
        CalibrationRealMotorVoltage,            // 184
        CalibrationIndexMotorVoltage,           // 185
        WriteAccessSdCard,                      // 186

// Flags for data sent from PC for using in TLV

        Date,                                   // 187
        DateTime,                               // 188

// Confirmed alarms

        MaskAlarm,
        PowerFailureAlarm,
        HighPressureAlarm,
        LowerRespirationMinuteVolume,
        /// <summary>
        /// ApneaAlarm at 193 is separate from ApnoeAlarm at 84, ApneaOn at 103 and AlarmApnoe at
        /// 410. The spellings differ and each has its own value.
        /// </summary>
        ApneaAlarm,

        MaskWithoutAirEscape,                   // 194

        MiddleSystemFlowEzm,                    // 195

// From PC

        PatientId,                              // 196
        FirstName,                              // 197
        LastName,                               // 198
        /// <summary>
        /// FullName at 199 is its own identifier beside FirstName and LastName, and the enum does
        /// not link the three. The second name DataPatientName also equals 199.
        /// </summary>
        FullName,                               // 199
        Gender,                                 // 200
        /// <summary>
        /// Birthday at 201 is followed by its parts in small-to-large order, the same order the
        /// clock fields use: day 202, month 203, year 204.
        /// </summary>
        Birthday,                               // 201
        BirthdayDay,                            // 202
        BirthdayMonth,                          // 203
        BirthdayYear,                           // 204
        Street,                                 // 205
        City,                                   // 206
        Zipcode,                                // 207
        Country,                                // 208
        /// <summary>
        /// BodyWeight, BodyHeight and the two blood pressure values at 209 to 212 have no unit
        /// given here.
        /// </summary>
        BodyWeight,                             // 209
        BodyHeight,                             // 210
        BloodPressureSys,                       // 211
        BloodPressureDia,                       // 212
        PhoneNumber,                            // 213

// For Billing

        CostUnit,                               // 214
        FamilyDoctor,                           // 215
        ClinicalEvidence,                       // 216
        /// <summary>
        /// ActiveSet at 217 is also reachable as ACTIVE_SET. ActiveTherapyParameterSet at 875 and
        /// SetIndex at 933 are different values whose names also mention a set.
        /// </summary>
        ActiveSet,                              // 217

// NEW IDs for SETUP and Calibration program

        Brightness,                             // 218  0 to 100%
        /// <summary>
        /// Brightness and StandbyBrightness use the full 0 to 100 percent range. SoundVolume below
        /// uses the same range.
        /// </summary>
        StandbyBrightness,                      // 219  0 to 100%
        SoundVolume,                            // 220  0 to 100%
        /// <summary>
        /// The range 0..1 makes this a two-state value, like the on/off entries, but written as
        /// numbers.
        /// </summary>
        KeyLockOn,                              // 221  0..1
        /// <summary>
        /// The comment gives 0 to 60. No unit is given.
        /// </summary>
        KeyLockTime,                            // 222  0..60

// NEW IDs for Test and Calibration

        StartNullPointCalibration,              // 223  1..2
        ResultNullPointCalibration,             // 224  0..1
        StartMicrophoneTest,                    // 225  1..2

// Barometer

        BarometerState,                         // 226
        BarometerPressure,                      // 227
        BarometerTemperature,                   // 228

// Microphone

        MicrophoneState,                        // 229

// Temperatures

        FtcTemperature1,                        // 230
        FtcTemperature2,                        // 231
        FtcTemperature3,                        // 232
        FtcTemperature4,                        // 233
        FtcTemperature5,                        // 234

// Temperatures PWM

        FtcPwm1,                                // 235
        FtcPwm2,                                // 236
        FtcPwm3,                                // 237
        /// <summary>
        /// The PCV, PSV, VCV and SIMV groups have different member counts: 13, 13, 11 and 13. VCV
        /// has no TidalVolumeMax or TidalVolumeMin alarm.
        /// </summary>
        FtcPwm4,                                // 238
        FtcPwm5,                                // 239


// Temperatures of the heated tube

        HtcTemperature1,                        // 240
        HtcTemperature2,                        // 241
        HtcTemperature3,                        // 242
        HtcTemperature4,                        // 243
        HtcTemperature5,                        // 244
        HtcTemperature6,                        // 245
        HtcTemperature7,                        // 246
        HtcTemperature8,                        // 247
        HtcTemperature9,                        // 248
        HtcTemperature10,                       // 249
        
// Temperatures PWM

        HtcPwm1,                                // 250
        HtcPwm2,                                // 251
        HtcPwm3,                                // 252
        HtcPwm4,                                // 253
        HtcPwm5,                                // 254
        /// <summary>
        /// HtcPwm6 at 255 is the largest value that fits in one unsigned byte. Every member from
        /// HtcPwm7 at 256 onward, up to CHANNELCOUNT at 2313, needs 16 bits wherever its number is
        /// written.
        /// </summary>
        HtcPwm6,                                // 255
        HtcPwm7,                                // 256
        HtcPwm8,                                // 257
        HtcPwm9,                                // 258
        HtcPwm10,                               // 259

// NEW DATA NAMES FROM LOG RUNNER

        // LanSupport
        AvailableLanguages,                     // 260
        CurrentLanguage,                        // 261
        /// <summary>
        /// The language flags are not in alphabetical order: German 262, English 263, EnglishUsa
        /// 264, then Chinese 265. A flag's value is 261 plus its place in this list, so the
        /// thirteenth, Czech, is 274.
        /// </summary>
        GermanIsAvailable,                      // 262
        EnglishIsAvailable,                     // 263
        EnglishUsaIsAvailable,                  // 264
        ChineseIsAvailable,                     // 265
        GreekIsAvailable,                       // 266
        SpanishIsAvailable,                     // 267
        FrenshIsAvailable,                      // 268
        ItalianIsAvailable,                     // 269
        DutchIsAvailable,                       // 270
        TurkishIsAvailable,                     // 271
        PolishIsAvailable,                      // 272
        PortugueseAvailable,                    // 273
        CzechIsAvailable,                       // 274

        // Basic
        AlarmFiO2Max,                           // 275
        AlarmFiO2Min,                           // 276
        /// <summary>
        /// AlarmLeakage at 277 also answers to ALARM_LEAKAGE. ALARM_LEAKAGE_SET2 and
        /// ALARM_LEAKAGE_SET3 are unnumbered members with their own, unrelated values.
        /// </summary>
        AlarmLeakage,                           // 277
        AlarmPressureAberration,                // 278

        AutomaticKeyLock,                       // 279
        BrightnessNormal,                       // 280
        BrightnessSleep,                        // 281
        CounterDeviceOn,                        // 282
        CounterTherapyRunning,                  // 283
        CounterTherapyRunningFix,               // 284
        CounterTherapyRunningTemp,              // 285
        DisplayInspirationToExpirationRatio,    // 286
        /// <summary>
        /// InspirationTimeMax at 287 is the value behind INSPIRATION_TIME_MAX.
        /// INSPIRATION_TIME_MAX_SET2 and _SET3 are independent members far away, so no offset links
        /// a set variant to this value.
        /// </summary>
        InspirationTimeMax,                     // 287
        MenuDetails,                            // 288
        MenuType,                               // 289
        ShutoffTherapyRequest,                  // 290
        SoundLevel,                             // 291
        /// <summary>
        /// TherapyMode at 292 also answers to THERAPY_MODE. THERAPY_MODE_SET2 and
        /// THERAPY_MODE_SET3, and Set1TherapyMode to Set3TherapyMode at 421, 483 and 545, are five
        /// further distinct values.
        /// </summary>
        TherapyMode,                            // 292
        TurbineRunning,                         // 293
        TurbineService,                         // 294
        TurbineServiceLimit,                    // 295

        // Sets.{MinuteNormalized}
        PCVAlarmRespirationFrequencyMax,        // 296
        PCVAlarmTidalVolumeMax,                 // 297
        PCVAlarmTidalVolumeMin,                 // 298
        PCVExpirationPressure,                  // 299
        PCVInspirationPressure,                 // 300
        PCVInspirationTime,                     // 301
        PCVInspirationToExpirationRatio,        // 302
        PCVInspirationTriggerIgnoreTime,        // 303
        PCVInspirationTriggerSensitivity,       // 304
        PCVRamp,                                // 305
        PCVRespirationFrequency,                // 306
        PCVSafetyVolumeAddPressure,             // 307
        PCVTidalVolume,                         // 308

        /// <summary>
        /// PSV has ApnoeWaitTime and ExpirationTriggerPercentage where PCV has its inspiration
        /// fields, so shared fields do not keep one distance. TidalVolume is 308 and 321, 13 apart,
        /// but ExpirationPressure is 299 and 313, 14 apart.
        /// </summary>
        PSVAlarmRespirationFrequencyMax,        // 309
        PSVAlarmTidalVolumeMax,                 // 310
        PSVAlarmTidalVolumeMin,                 // 311
        PSVApnoeWaitTime,                       // 312
        PSVExpirationPressure,                  // 313
        PSVExpirationTriggerPercentage,         // 314
        PSVInspirationTriggerIgnoreTime,        // 315
        PSVInspirationTriggerSensitivity,       // 316
        PSVPressureSupport,                     // 317
        PSVRamp,                                // 318
        PSVRespirationFrequency,                // 319
        PSVSafetyVolumeAddPressure,             // 320
        PSVTidalVolume,                         // 321

        /// <summary>
        /// VCV has MaxPressureVolume and MinPressureVolume at 328 and 329 and lacks the
        /// tidal-volume alarms the other mode groups carry.
        /// </summary>
        VCVAlarmRespirationFrequencyMax,        // 322
        VCVExpirationPressure,                  // 323
        VCVInspirationTime,                     // 324
        VCVInspirationToExpirationRatio,        // 325
        VCVInspirationTriggerIgnoreTime,        // 326
        VCVInspirationTriggerSensitivity,       // 327
        VCVMaxPressureVolume,                   // 328
        VCVMinPressureVolume,                   // 329
        VCVRamp,                                // 330
        VCVRespirationFrequency,                // 331
        VCVTidalVolume,                         // 332

        /// <summary>
        /// SIMV is the only mode group with both InspirationPressure and PressureSupport, at 338
        /// and 343. PCV has only the first, PSV only the second, and VCV neither.
        /// </summary>
        SIMVAlarmRespirationFrequencyMax,       // 333
        SIMVAlarmTidalVolumeMax,                // 334
        SIMVAlarmTidalVolumeMin,                // 335
        SIMVExpirationPressure,                 // 336
        SIMVExpirationTriggerPercentage,        // 337
        SIMVInspirationPressure,                // 338
        SIMVInspirationTime,                    // 339
        SIMVInspirationToExpirationRatio,       // 340
        SIMVInspirationTriggerIgnoreTime,       // 341
        SIMVInspirationTriggerSensitivity,      // 342
        SIMVPressureSupport,                    // 343
        SIMVRamp,                               // 344
        SIMVRespirationFrequency,               // 345

        // LogRunner
        VentilationStarted,                     // 346 
        /// <summary>
        /// The log events from here on come in pairs and groups. Their number comments run in
        /// sequence, so any member added inside a group shifts every later event code.
        /// </summary>
        VentilationStopped,                     // 347
        /// <summary>
        /// The first four start/stop and on/off pairs sit at even and odd values from 346 to 353,
        /// each partner one above its first member. Example: DeviceTurnedOn 348 and DeviceTurnedOff
        /// 349. The five shut-off events from 354 break that even/odd pattern.
        /// </summary>
        DeviceTurnedOn,                         // 348 
        DeviceTurnedOff,                        // 349
        MainSwitchTurnedOn,                     // 350
        MainSwitchTurnedOff,                    // 351
        RunningOnBattery,                       // 352
        RunningOnMains,                         // 353
        /// <summary>
        /// Three request sources at 354 to 356 are followed by two outcomes, granted 357 and denied
        /// 358. An outcome value does not say which source made the request.
        /// </summary>
        ShutOffRequestByUser,                   // 354
        ShutOffRequestByPowerManagement,        // 355
        ShutOffRequestByMainSwitch,             // 356
        ShutOffRequestGranted,                  // 357
        ShutOffRequestDenied,                   // 358
        UpdateUserProcessor,                    // 359
        UpdateTherapyProcessor,                 // 360
        /// <summary>
        /// ClockChanged at 361 is a log event. It is distinct from the clock fields Second to
        /// WeekDay and from DeviceClock at 928.
        /// </summary>
        ClockChanged,                           // 361
        /// <summary>
        /// The three record-deletion events are not adjacent: compliance 362, alarm 363, therapy
        /// 369. Three sensor calibrations and two mode-change events lie between them.
        /// </summary>
        ComplianceRecordDeleted,                // 362
        AlarmRecordDeleted,                     // 363
        PressureSensorCalibration,              // 364
        FlowSensorCalibration,                  // 365
        FiO2SensorCalibration,                  // 366
        ModusChangeMaskDuringVentilation,       // 367
        ModusChangeAcknowledged,                // 368
        TherapyRecordDeleted,                   // 369
        ResetToFactorySettings,                 // 370

        SwitchedInputSettingForIEOrInspirationTime, // 371
        /// <summary>
        /// One start value at 372 is followed by two end values, 373 for OK and 374 for failure. A
        /// finished test is therefore named by the start value and one of the two end values.
        /// </summary>
        StartBatteryTest,                       // 372
        EndBatteryTestStatusOK,                 // 373
        EndBatteryTestStatusFailure,            // 374
        KeylockEnabled,                         // 375
        KeylockDisabled,                        // 376
        AlarmMute,                              // 377
        /// <summary>
        /// From 378 to 393 each alarm sits at an even value and its Deleted event follows at value
        /// + 1. Example: AlarmMaxFiO2 390, AlarmMaxFiO2Deleted 391. AlarmMute at 377 stands alone
        /// before them.
        /// </summary>
        AlarmMaxPressure,                       // 378
        AlarmMaxPressureDeleted,                // 379
        AlarmMinPressure,                       // 380
        AlarmMinPressureDeleted,                // 381

        AlarmMaxRespirationFrequency,           // 382
        AlarmMaxRespirationFrequencyDeleted,    // 383
        AlarmMaxTidalVolume,                    // 384
        AlarmMaxTidalVolumeDeleted,             // 385
        AlarmMinTidalVolume,                    // 386
        AlarmMinTidalVolumeDeleted,             // 387
        AlarmMainsFailure,                      // 388
        AlarmMainsFailureDeleted,               // 389
        AlarmMaxFiO2,                           // 390
        AlarmMaxFiO2Deleted,                    // 391
        AlarmMinFiO2,                           // 392
        AlarmMinFiO2Deleted,                    // 393
        /// <summary>
        /// The six errors from 394 to 399, and the entries after them up to 413, have no Deleted
        /// partner, unlike the alarms just above.
        /// </summary>
        ErrorInternalBattery,                   // 394
        ErrorPowermanagement,                   // 395
        ErrorInParameterSettings,               // 396
        ErrorRAM,                               // 397
        ErrorRealTimeClock,                     // 398
        ErrorWatchdog,                          // 399
        AlarmMinTidalVolumeToLow,               // 400
        AlarmOverpressure,                      // 401

        CheckValve,                             // 402
        CheckPressureConnection,                // 403
        ErrorFiO2Sensor,                        // 404
        ErrorDevice,                            // 405
        AlertBatteryLow,                        // 406
        AlertBatteryEmpty,                      // 407
        AlarmStenose,                           // 408
        ErrorCommunicationInTurbineblock,       // 409
        AlarmApnoe,                             // 410
        AlarmDisconnection,                     // 411
        LogInvalidated,                         // 412
        ErrorFrame,                             // 413

        /// <summary>
        /// Seven measured values from 414 to 420 close this group of log events. MinuteVolume at
        /// 419 is also reachable as MINUTE_VOLUME.
        /// </summary>
        TidalVolumeInspiration,                 // 414
        TidalVolumeExpiration,                  // 415
        RespirationFrequency,                   // 416
        PeakPressure,                           // 417
        InspirationToExpirationRatio,           // 418
        MinuteVolume,                           // 419
        CurrentFiO2,                            // 420

// ParaSet

        Set1TherapyMode,                        // 421
        Set1InspirationPressure,                // 422
        Set1ExpirationPressure,                 // 423
        Set1RespirationFrequency,               // 424
        Set1InspirationTime,                    // 425
        Set1ExpirationRatio,                    // 426

        /// <summary>
        /// Set1 keeps each On flag next to the value it belongs to, for example InspirationTimeMin
        /// 429 then InspirationTimeMinOn 430. Set2 and Set3 collect their flags into later runs,
        /// which is the main reason their offsets from Set1 vary.
        /// </summary>
        Set1InspirationTimeAutoOn,              // 427
        Set1InspirationTimeMax,                 // 428
        Set1InspirationTimeMin,                 // 429
        Set1InspirationTimeMinOn,               // 430
        Set1ExpirationTriggerPercentage,        // 431
        Set1ApnoeWaitTime,                      // 432
        Set1FlowPattern,                        // 433
        Set1InspirationTriggerIgnoreTime,       // 434
        Set1InspirationTriggerIgnoreTimeOn,     // 435
        Set1InspirationTriggerSensitivity,      // 436
        Set1TriggerLevelInspiration,            // 437
        Set1MaxPressureVolume,                  // 438
        Set1MinPressureVolume,                  // 439
        Set1PressureSlopePattern,               // 440
        Set1PressureSupport,                    // 441
        Set1SafetyVolume,                       // 442
        Set1SafetyVolumeOn,                     // 443
        Set1SafetyVolumeAddPressure,            // 444
        Set1TidalVolume,                        // 445
        Set1CpapPressure,                       // 446
        Set1SighMode,                           // 447
        Set1InspirationTriggerCalmingOn,        // 448

        /// <summary>
        /// From 449 to 472 the Set1 alarms alternate value then On flag: eleven value and flag
        /// pairs, plus the negative and positive pressure aberration values at 461 and 462, which
        /// have no flags. That makes 24 members.
        /// </summary>
        Set1AlarmApnoeWaitTime,                 // 449
        Set1ApnoeWaitTimeAlarmOn,               // 450
        Set1AlarmLeakage,                       // 451
        Set1LeakageAlarmOn,                     // 452
        Set1AlarmMinuteVolumeMax,               // 453
        Set1MinuteVolumeMaxAlarmOn,             // 454
        Set1AlarmMinuteVolumeMin,               // 455
        Set1MinuteVolumeMinAlarmOn,             // 456
        Set1AlarmFiO2Max,                       // 457
        Set1FiO2MaxAlarmOn,                     // 458
        Set1AlarmFiO2Min,                       // 459
        Set1FiO2MinAlarmOn,                     // 460
        Set1AlarmPressureAberrationNegativ,     // 461
        Set1AlarmPressureAberrationPositiv,     // 462
        Set1AlarmRespirationFrequencyMax,       // 463
        Set1RespirationFrequencyMaxAlarmOn,     // 464
        Set1AlarmRespirationFrequencyMin,       // 465
        Set1RespirationFrequencyMinAlarmOn,     // 466
        Set1AlarmSpO2Min,                       // 467
        Set1SpO2MinAlarmOn,                     // 468
        Set1AlarmTidalVolumeMax,                // 469
        Set1TidalVolumeMaxAlarmOn,              // 470
        Set1AlarmTidalVolumeMin,                // 471
        Set1TidalVolumeMinAlarmOn,              // 472

        /// <summary>
        /// The four volume limits are at 473 to 476 in Set1, 529 to 532 in Set2 and 582 to 585 in
        /// Set3. The step from Set1 to Set2 is 56 here, and from Set2 to Set3 it is 53.
        /// </summary>
        Set1AlarmVolumeInspirationMax,          // 473
        Set1AlarmVolumeInspirationMin,          // 474
        Set1AlarmVolumeExpirationMax,           // 475
        Set1AlarmVolumeExpirationMin,           // 476

        /// <summary>
        /// From here to the end of each set the layout matches in all three sets at a stride of 62.
        /// Example: Set1AlarmSpO2Max 477, Set2AlarmSpO2Max 539, Set3AlarmSpO2Max 601.
        /// </summary>
        Set1AlarmSpO2Max,                       // 477
        Set1SpO2MaxAlarmOn,                     // 478
            
        /// <summary>
        /// Each set ends with its HeartRateMaxAlarmOn member, so the last member of Set n is 420 +
        /// 62n: 482, 544 and 606.
        /// </summary>
        Set1AlarmHeartRateMin,                  // 479
        Set1HeartRateMinAlarmOn,                // 480
        Set1AlarmHeartRateMax,                  // 481
        Set1HeartRateMaxAlarmOn,                // 482

        /// <summary>
        /// Set2 starts 62 numbers after Set1 (483 - 421), but only its first fields line up with
        /// Set1. Example: Set1InspirationTimeAutoOn is 427, while Set2InspirationTimeAutoOn is 520,
        /// not 489.
        /// </summary>
        Set2TherapyMode,                        // 483
        Set2InspirationPressure,                // 484
        Set2ExpirationPressure,                 // 485
        Set2RespirationFrequency,               // 486
        Set2InspirationTime,                    // 487
        Set2ExpirationRatio,                    // 488
        Set2InspirationTimeMax,                 // 489
        Set2InspirationTimeMin,                 // 490
        Set2ExpirationTriggerPercentage,        // 491
        Set2ApnoeWaitTime,                      // 492
        Set2FlowPattern,                        // 493
        Set2InspirationTriggerIgnoreTime,       // 494
        Set2InspirationTriggerSensitivity,      // 495
        Set2TriggerLevelInspiration,            // 496
        Set2MaxPressureVolume,                  // 497
        Set2MinPressureVolume,                  // 498
        Set2PressureSlopePattern,               // 499
        Set2PressureSupport,                    // 500
        Set2SafetyVolume,                       // 501
        Set2SafetyVolumeAddPressure,            // 502
        Set2TidalVolume,                        // 503
        Set2CpapPressure,                       // 504
        Set2SighMode,                           // 505
        Set2InspirationTriggerCalmingOn,        // 506

        /// <summary>
        /// Set2 lists its thirteen alarm values together from 507 to 519, without their On flags.
        /// Set3 keeps this same order at 569 to 581, so these thirteen are exactly 62 apart between
        /// the two sets.
        /// </summary>
        Set2AlarmApnoeWaitTime,                 // 507
        Set2AlarmLeakage,                       // 508
        Set2AlarmMinuteVolumeMax,               // 509
        Set2AlarmMinuteVolumeMin,               // 510
        Set2AlarmFiO2Max,                       // 511
        Set2AlarmFiO2Min,                       // 512
        Set2AlarmPressureAberrationNegativ,     // 513 
        Set2AlarmPressureAberrationPositiv,     // 514
        Set2AlarmRespirationFrequencyMax,       // 515
        Set2AlarmRespirationFrequencyMin,       // 516
        Set2AlarmSpO2Min,                       // 517
        Set2AlarmTidalVolumeMax,                // 518
        Set2AlarmTidalVolumeMin,                // 519

        /// <summary>
        /// Set2 puts nine On flags here at 520 to 528, before its volume limits. Set3 puts its
        /// volume limits first and starts its flags at 586, so Set2InspirationTimeAutoOn 520
        /// corresponds to Set3InspirationTimeAutoOn 586, 66 apart rather than 62.
        /// </summary>
        Set2InspirationTimeAutoOn,              // 520
        Set2InspirationTimeMinOn,               // 521
        Set2InspirationTriggerIgnoreTimeOn,     // 522
        Set2SafetyVolumeOn,                     // 523
        Set2ApnoeWaitTimeAlarmOn,               // 524
        Set2RespirationFrequencyMaxAlarmOn,     // 525
        Set2RespirationFrequencyMinAlarmOn,     // 526
        Set2TidalVolumeMaxAlarmOn,              // 527
        Set2TidalVolumeMinAlarmOn,              // 528

        Set2AlarmVolumeInspirationMax,          // 529
        Set2AlarmVolumeInspirationMin,          // 530
        Set2AlarmVolumeExpirationMax,           // 531
        Set2AlarmVolumeExpirationMin,           // 532

        /// <summary>
        /// The remaining six alarm flags at 533 to 538 keep the same order in Set3 at 595 to 600,
        /// so the 62 stride holds again from here on. In Set2 the volume limits separate them from
        /// the flags at 520 to 528.
        /// </summary>
        Set2MinuteVolumeMaxAlarmOn,             // 533
        Set2MinuteVolumeMinAlarmOn,             // 534
        Set2LeakageAlarmOn,                     // 535
        Set2FiO2MaxAlarmOn,                     // 536
        Set2FiO2MinAlarmOn,                     // 537
        Set2SpO2MinAlarmOn,                     // 538

        Set2AlarmSpO2Max,                       // 539
        Set2SpO2MaxAlarmOn,                     // 540
            
        Set2AlarmHeartRateMin,                  // 541
        Set2HeartRateMinAlarmOn,                // 542
        Set2AlarmHeartRateMax,                  // 543
        Set2HeartRateMaxAlarmOn,                // 544

        /// <summary>
        /// Set3 also starts 62 numbers after Set2 (545 - 483), but its order of alarm values and On
        /// flags differs from Set2's after the triggers.
        /// </summary>
        Set3TherapyMode,                        // 545
        Set3InspirationPressure,                // 546
        Set3ExpirationPressure,                 // 547
        Set3RespirationFrequency,               // 548
        Set3InspirationTime,                    // 549
        Set3ExpirationRatio,                    // 550
        Set3InspirationTimeMax,                 // 551
        Set3InspirationTimeMin,                 // 552    
        Set3ExpirationTriggerPercentage,        // 553
        Set3ApnoeWaitTime,                      // 554
        Set3FlowPattern,                        // 555
        Set3InspirationTriggerIgnoreTime,       // 556
        Set3InspirationTriggerSensitivity,      // 557
        Set3TriggerLevelInspiration,            // 558
        Set3MaxPressureVolume,                  // 559
        Set3MinPressureVolume,                  // 560
        Set3PressureSlopePattern,               // 561
        Set3PressureSupport,                    // 562
        Set3SafetyVolume,                       // 563
        Set3SafetyVolumeAddPressure,            // 564
        Set3TidalVolume,                        // 565
        Set3CpapPressure,                       // 566
        Set3SighMode,                           // 567
        Set3InspirationTriggerCalmingOn,        // 568

        Set3AlarmApnoeWaitTime,                 // 569
        Set3AlarmLeakage,                       // 570
        Set3AlarmMinuteVolumeMax,               // 571
        Set3AlarmMinuteVolumeMin,               // 572
        Set3AlarmFiO2Max,                       // 573
        Set3AlarmFiO2Min,                       // 574
        Set3AlarmPressureAberrationNegativ,     // 575
        Set3AlarmPressureAberrationPositiv,     // 576
        Set3AlarmRespirationFrequencyMax,       // 577
        Set3AlarmRespirationFrequencyMin,       // 578
        Set3AlarmSpO2Min,                       // 579
        Set3AlarmTidalVolumeMax,                // 580
        Set3AlarmTidalVolumeMin,                // 581
            
        /// <summary>
        /// In Set3 the four volume limits come straight after the alarm values. This pushes its
        /// first nine On flags four places past a 62 stride from Set2: Set3SafetyVolumeOn is 589,
        /// while 523 + 62 = 585 is Set3AlarmVolumeExpirationMin.
        /// </summary>
        Set3AlarmVolumeInspirationMax,          // 582
        Set3AlarmVolumeInspirationMin,          // 583
        Set3AlarmVolumeExpirationMax,           // 584
        Set3AlarmVolumeExpirationMin,           // 585

        Set3InspirationTimeAutoOn,              // 586
        Set3InspirationTimeMinOn,               // 587
        Set3InspirationTriggerIgnoreTimeOn,     // 588
        Set3SafetyVolumeOn,                     // 589
        Set3ApnoeWaitTimeAlarmOn,               // 590
        Set3RespirationFrequencyMaxAlarmOn,     // 591
        Set3RespirationFrequencyMinAlarmOn,     // 592
        Set3TidalVolumeMaxAlarmOn,              // 593
        Set3TidalVolumeMinAlarmOn,              // 594
        /// <summary>
        /// Set3's flags run without a break from 586 to 600. Set2's flags are split by the volume
        /// limits. From this member on, the two sets are 62 apart again: 595 against Set2's 533.
        /// </summary>
        Set3MinuteVolumeMaxAlarmOn,             // 595
        Set3MinuteVolumeMinAlarmOn,             // 596
        Set3LeakageAlarmOn,                     // 597
        Set3FiO2MaxAlarmOn,                     // 598
        Set3FiO2MinAlarmOn,                     // 599
        Set3SpO2MinAlarmOn,                     // 600

        Set3AlarmSpO2Max,                       // 601
        Set3SpO2MaxAlarmOn,                     // 602

        Set3AlarmHeartRateMin,                  // 603
        Set3HeartRateMinAlarmOn,                // 604
        Set3AlarmHeartRateMax,                  // 605
        Set3HeartRateMaxAlarmOn,                // 606

        /// <summary>
        /// General settings resume at 607, after Set3 ends at 606. No further Set-prefixed member
        /// appears until the second per-set block at 939.
        /// </summary>
        DebugLevelSDCard,                       // 607
        DebugLevelDevice,                       // 608
        /// <summary>
        /// The six touch coefficients A to F occupy 609 to 614. Counting A as 0, coefficient k is
        /// 609 + k; for example TouchCoefficientD is 612.
        /// </summary>
        TouchCoefficientA,                      // 609
        TouchCoefficientB,                      // 610
        TouchCoefficientC,                      // 611
        TouchCoefficientD,                      // 612
        TouchCoefficientE,                      // 613
        TouchCoefficientF,                      // 614
        SpecialScreenMode,                      // 615
        StandbyTime,                            // 616
        StandbyTimeOn,                          // 617
        ParameterUpdateConversion,              // 618
        NightScreenTime,                        // 619
        DeviceOn,                               // 620
        /// <summary>
        /// MainSwitchOn at 621 is separate from the log events MainSwitchTurnedOn and
        /// MainSwitchTurnedOff at 350 and 351.
        /// </summary>
        MainSwitchOn,                           // 621

        /// <summary>
        /// AccuTest at 622 heads End 623 and Start 624, with End listed before Start. AccuLoading
        /// at 625 heads End, Start, Pause and Resume at 626 to 629. In both groups Start is the
        /// first member + 2, not + 1.
        /// </summary>
        AccuTest,                               // 622
        AccuTestEnd,                            // 623 
        AccuTestStart,                          // 624 
        AccuLoading,                            // 625 
        AccuLoadingEnd,                         // 626 
        AccuLoadingStart,                       // 627 
        AccuLoadingPause,                       // 628 
        AccuLoadingResume,                      // 629 
        /// <summary>
        /// Most alarm groups from here follow the pattern base, Confirmed, Off, On. From
        /// ExpirationVolumeHigh at 723 onward, the order within a group changes to base, On, Off,
        /// Confirmed. Do not assume a single fixed offset between a base and its On member.
        /// </summary>
        PressureHigh,                           // 630 
        PressureHighConfirmed,                  // 631 
        PressureHighOff,                        // 632
        PressureHighOn,                         // 633 
        /// <summary>
        /// From 630 to 677 each alarm takes four values, and On is always the group's first value +
        /// 3, with the next alarm starting at + 4. Example: FiO2Low 658, FiO2LowConfirmed 659,
        /// FiO2LowOff 660, FiO2LowOn 661, then MinuteVolumeHigh 662.
        /// </summary>
        PressureLow,                            // 634
        PressureLowConfirmed,                   // 635 
        PressureLowOff,                         // 636 
        PressureLowOn,                          // 637 
        FrequencyHigh,                          // 638
        FrequencyHighConfirmed,                 // 639
        FrequencyHighOff,                       // 640
        FrequencyHighOn,                        // 641
        FrequencyLow,                           // 642
        FrequencyLowConfirmed,                  // 643
        FrequencyLowOff,                        // 644
        FrequencyLowOn,                         // 645
        /// <summary>
        /// The High groups sit 8 apart at 630, 638, 646, 654 and 662, and each is followed by its
        /// Low group at + 4. Example: TidalVolumeLow = 646 + 4 = 650.
        /// </summary>
        TidalVolumeHigh,                        // 646
        TidalVolumeHighConfirmed,               // 647
        TidalVolumeHighOff,                     // 648
        TidalVolumeHighOn,                      // 649
        TidalVolumeLow,                         // 650
        TidalVolumeLowConfirmed,                // 651
        TidalVolumeLowOff,                      // 652
        TidalVolumeLowOn,                       // 653
        FiO2High,                               // 654
        FiO2HighConfirmed,                      // 655
        FiO2HighOff,                            // 656
        FiO2HighOn,                             // 657
        FiO2Low,                                // 658
        FiO2LowConfirmed,                       // 659
        FiO2LowOff,                             // 660
        FiO2LowOn,                              // 661
        MinuteVolumeHigh,                       // 662
        MinuteVolumeHighConfirmed,              // 663
        MinuteVolumeHighOff,                    // 664
        MinuteVolumeHighOn,                     // 665
        MinuteVolumeLow,                        // 666
        MinuteVolumeLowConfirmed,               // 667
        MinuteVolumeLowOff,                     // 668
        MinuteVolumeLowOn,                      // 669
        /// <summary>
        /// SpO2Low at 670 has no High partner in this run. SpO2High comes later at 758 in the
        /// layout that puts On first, so SpO2LowOn is its group's first value + 3 while SpO2HighOn
        /// is + 1.
        /// </summary>
        SpO2Low,                                // 670
        SpO2LowConfirmed,                       // 671
        SpO2LowOff,                             // 672
        SpO2LowOn,                              // 673
        MeasureTube,                            // 674
        MeasureTubeConfirmed,                   // 675
        MeasureTubeOff,                         // 676
        MeasureTubeOn,                          // 677
        /// <summary>
        /// From 678 the groups have no leading member. Most take three values, Confirmed, Off and
        /// On, so On is Confirmed + 2; for example LeakageConfirmed 683 and LeakageOn 685. The
        /// two-value Apnea and Device groups break any fixed stride from here.
        /// </summary>
        OverPressureConfirmed,                  // 678
        OverPressureOff,                        // 679
        OverPressureOn,                         // 680
        /// <summary>
        /// This group has no ApneaOn member, and no base member precedes it. ApneaOn already exists
        /// at 103.
        /// </summary>
        ApneaConfirmed,                         // 681
        ApneaOff,                               // 682
        /// <summary>
        /// The Leakage alarm group at 683 to 685 uses different numbers from AlarmLeakage 277,
        /// LeakageIncreased 106, Set1AlarmLeakage 451 and Leakage 925.
        /// </summary>
        LeakageConfirmed,                       // 683
        LeakageOff,                             // 684
        LeakageOn,                              // 685
        CheckExpirationValveConfirmed,          // 686
        CheckExpirationValveOff,                // 687
        CheckExpirationValveOn,                 // 688
        PressureSensorConfirmed,                // 689
        PressureSensorOff,                      // 690
        PressureSensorOn,                       // 691
        FlowSensorConfirmed,                    // 692
        FlowSensorOff,                          // 693
        FlowSensorOn,                           // 694
        StenoseConfirmed,                       // 695
        StenoseOff,                             // 696
        StenoseOn,                              // 697
        DisconnectionConfirmed,                 // 698
        DisconnectionOff,                       // 699
        DisconnectionOn,                        // 700
        AccuEmptyConfirmed,                     // 701
        AccuEmptyOff,                           // 702
        AccuEmptyOn,                            // 703
        /// <summary>
        /// The Device group has no DeviceOn here. DeviceOn is at 620.
        /// </summary>
        DeviceConfirmed,                        // 704
        DeviceOff,                              // 705
        AccuLowConfirmed,                       // 706
        AccuLowOff,                             // 707
        AccuLowOn,                              // 708
        AccuErrorConfirmed,                     // 709
        AccuErrorOff,                           // 710
        AccuErrorOn,                            // 711

        DCLostConfirmed,                        // 712
        DCLostOff,                              // 713
        DCLostOn,                               // 714

        /// <summary>
        /// PowerSourceAccu and PowerSourceDC at 718 and 719 are single events. Which power source
        /// is active is named by which event occurs, not by an on/off pair.
        /// </summary>
        AccuProtectionWakeUp,                   // 715 
        AnnulateContinuousLog,                  // 716 
        AnnulateEventLog,                       // 717
        PowerSourceAccu,                        // 718 
        PowerSourceDC,                          // 719
        /// <summary>
        /// Error at 720 comes before ErrorOn 721 and ErrorOff 722, and there is no Confirmed
        /// member. The On-then-Off order matches the groups from 723 onward, not the Off-then-On
        /// order of the groups above.
        /// </summary>
        Error,                                  // 720
        ErrorOn,                                // 721
        ErrorOff,                               // 722

        /// <summary>
        /// Example of the later layout: AlarmExpirationVolumeHigh 723, On 724, Off 725, Confirmed
        /// 726. Confirmed is the group's first value + 3 here, while in the groups from 630 it is +
        /// 1.
        /// </summary>
        AlarmExpirationVolumeHigh,              // 723
        ExpirationVolumeHighOn,                 // 724
        ExpirationVolumeHighOff,                // 725
        ExpirationVolumeHighConfirmed,          // 726

        AlarmExpirationVolumeLow,               // 727
        ExpirationVolumeLowOn,                  // 728
        ExpirationVolumeLowOff,                 // 729
        ExpirationVolumeLowConfirmed,           // 730

        AlarmPressureTooLongHigh,               // 731
        PressureTooLongHighOn,                  // 732
        PressureTooLongHighOff,                 // 733
        PressureTooLongHighConfirmed,           // 734

        AlarmSafetyCycleActive,                 // 735
        SafetyCycleActiveOn,                    // 736
        SafetyCycleActiveOff,                   // 737
        SafetyCycleActiveConfirmed,             // 738

        AlarmVolumeProtectionFail,              // 739
        VolumeProtectionFailOn,                 // 740
        VolumeProtectionFailOff,                // 741       
        VolumeProtectionFailConfirmed,          // 742       

        AlarmAccuMode,                          // 743
        AccuModeOn,                             // 744
        AccuModeOff,                            // 745
        AccuModeConfirmed,                      // 746

        /// <summary>
        /// A single event sits between two four-member groups. AlarmOverCurrentProtection therefore
        /// starts at 748, one past the 747 that a stride of four from 723 would give.
        /// </summary>
        AccuTestWritten,                        // 747

        AlarmOverCurrentProtection,             // 748
        OverCurrentProtectionOn,                // 749
        OverCurrentProtectionOff,               // 750
        OverCurrentProtectionConfirmed,         // 751

        /// <summary>
        /// Two requests at 752 and 753 break up the alarm groups again, and CheckTubeSystem starts
        /// at 754.
        /// </summary>
        TherapyStartRequest,                    // 752
        TherapyEndRequest,                      // 753

        CheckTubeSystem,                        // 754
        CheckTubeSystemOn,                      // 755
        CheckTubeSystemOff,                     // 756
        CheckTubeSystemConfirmed,               // 757

        SpO2High,                               // 758
        SpO2HighOn,                             // 759
        SpO2HighOff,                            // 760
        SpO2HighConfirmed,                      // 761

        /// <summary>
        /// Heart rate, SpO2 sensor and FiO2 sensor continue the On-first layout without gaps from
        /// 762 to 777, so each group's first value + 4 reaches the next group's first value.
        /// Example: HeartRateHigh 766, SpO2Sensor 770, FiO2Sensor 774.
        /// </summary>
        HeartRateLow,                           // 762
        HeartRateLowOn,                         // 763
        HeartRateLowOff,                        // 764
        HeartRateLowConfirmed,                  // 765
        HeartRateHigh,                          // 766
        HeartRateHighOn,                        // 767
        HeartRateHighOff,                       // 768
        HeartRateHighConfirmed,                 // 769
        SpO2Sensor,                             // 770
        SpO2SensorOn,                           // 771
        SpO2SensorOff,                          // 772
        SpO2SensorConfirmed,                    // 773
        /// <summary>
        /// FiO2Sensor at 774 is separate from ErrorFiO2Sensor 404, FiO2SensorCalibration 366 and
        /// the FiO2 alarm groups at 654 to 661.
        /// </summary>
        FiO2Sensor,                             // 774
        FiO2SensorOn,                           // 775
        FiO2SensorOff,                          // 776
        FiO2SensorConfirmed,                    // 777

        // Masterspace

        StatusSpontInspi,                       // 778 
        StatusInspiration,                      // 779 
        StatusSnoring,                          // 780
        StatusPressureRising,                   // 781
        StatusSafetyVolumeFailed,               // 782
        StatusSafetyFrequency,                  // 783
        StatusMaskTest,                         // 784
        StatusSoftstartRamp,                    // 785
        StatusHyperventilation,                 // 786
        StatusMouthExpiration,                  // 787
        StatusHypopnea,                         // 788
        StatusApnea,                            // 789
        StatusObstuctiveApnea,                  // 790
        StatusCentralApnea,                     // 791
        StatusSimvPressSupport,                 // 792
        StatusSafetyVolume,                     // 793
        StatusTriggerBlock,                     // 794
        StatusSafetyCycle,                      // 795

        /// <summary>
        /// Humidifier at 796 heads On, Off, Detect, Removed and FaultOC up to 801. It has no
        /// Confirmed member, unlike the AlarmHumidifierFault group at 1064 to 1066.
        /// </summary>
        Humidifier,                             // 796
        HumidifierOn,                           // 797
        HumidifierOff,                          // 798
        HumidifierDetect,                       // 799
        HumidifierRemoved,                      // 800
        HumidifierFaultOC,                      // 801

        CounterChangedByPc,                     // 802

        BlowerService,                          // 803

        /// <summary>
        /// AlarmVentilationSecureOff at 804 heads On, Off and Confirmed. Because the group's name
        /// already ends in Off, its off member is AlarmVentilationSecureOffOff at 806.
        /// </summary>
        AlarmVentilationSecureOff,              // 804
        AlarmVentilationSecureOffOn,            // 805
        AlarmVentilationSecureOffOff,           // 806
        AlarmVentilationSecureOffConfirmed,     // 807
        /// <summary>
        /// AlarmMinimumMotorSpeed at 808 stands alone here. Its On, Off and Confirmed members come
        /// much later, at 827 to 829, so 808 + 1 gives AlarmLeakageToLow instead.
        /// </summary>
        AlarmMinimumMotorSpeed,                 // 808
        AlarmLeakageToLow,                      // 809
        AlarmLeakageToLowOn,                    // 810
        AlarmLeakageToLowOff,                   // 811
        AlarmLeakageToLowConfirmed,             // 812
        AlarmNoSystemFlow,                      // 813
        AlarmNoSystemFlowOn,                    // 814
        AlarmNoSystemFlowOff,                   // 815
        AlarmNoSystemFlowConfirmed,             // 816
        AlarmMaintenance5,                      // 817
        AlarmBatteryService,                    // 818
        AlarmBatteryCare,                       // 819
        /// <summary>
        /// CriticalFaultMotorDriver has only On, Off and Confirmed, at 820 to 822, with no leading
        /// member before them.
        /// </summary>
        CriticalFaultMotorDriverOn,             // 820
        CriticalFaultMotorDriverOff,            // 821
        CriticalFaultMotorDriverConfirmed,      // 822
        /// <summary>
        /// Here the group's first member has the Alarm prefix but the others do not:
        /// AlarmBreakCurrentActive 823, then BreakCurrentActiveOn 824. A search by name prefix
        /// alone misses the rest of the group.
        /// </summary>
        AlarmBreakCurrentActive,                // 823
        BreakCurrentActiveOn,                   // 824
        BreakCurrentActiveOff,                  // 825
        BreakCurrentActiveConfirmed,            // 826
        MinimumMotorSpeedOn,                    // 827
        MinimumMotorSpeedOff,                   // 828
        MinimumMotorSpeedConfirmed,             // 829
        /// <summary>
        /// ErrorBlowerService at 830 is separate from BlowerService at 803.
        /// </summary>
        ErrorBlowerService,                     // 830
        EventLogAllLogsDeleted,                 // 831
        /// <summary>
        /// From 832 to 843, four three-member groups run On, Off, Confirmed with no leading member:
        /// motor brake, flow too high, flow too low and take breath. Each starts three after the
        /// previous one: 832, 835, 838, 841.
        /// </summary>
        AlarmMotorBrakeOn,                      // 832
        AlarmMotorBrakeOff,                     // 833
        AlarmMotorBrakeConfirmed,               // 834
        /// <summary>
        /// These three members are aligned differently from their neighbors, but that has no effect
        /// on their values (835 to 837).
        /// </summary>
        AlarmFlowToHighOn,              // 835
        AlarmFlowToHighOff,             // 836
        AlarmFlowToHighConfirmed,       // 837
        AlarmFlowToLowOn,                       // 838
        AlarmFlowToLowOff,                      // 839
        AlarmFlowToLowConfirmed,                // 840
        AlarmTakeBreathOn,                      // 841
        AlarmTakeBreathOff,                     // 842
        AlarmTakeBreathConfirmed,               // 843

        // ID's from Power PCU
        ActualVoltageOfVBus,                    // 844
        ActualVoltageOfOut,                     // 845
        ActualVoltageOfAccu,                    // 846
        ActualVoltageOfDCV,                     // 847
        ActualVoltageOf2V5,                     // 848
        ActualVoltageOf3V3,                     // 849
        ActualVoltageOf5V0,                     // 850
        ActualVoltageOf5V0Negativ,              // 851
        ActualVoltageOf12V0,                    // 852
        ActualVoltageOfMicro,                   // 853
        ActualCurrentCharge,                    // 854
        ActualCurrentAccu,                      // 855
        ActualCurrentDC_12V,                    // 856
        ActualCurrentDC_24V,                    // 857
        StatusPowerswitch_24V,                  // 858
        StatusPowerswitch_12V,                  // 859
        StatusPowerswitch_Accu,                 // 860
        PowerSupplyError_24V,                   // 861
        PowerSupplyError_Accu,                  // 862

        // ID's for new service strategy
        CounterTherapyService,                  // 863
        CounterTherapy,                         // 864
        CounterTherapyFix,                      // 865
        CounterOperation,                       // 866
        CounterOperationFix,                    // 867
        CounterTurbineService,                  // 868

        //ParaSupport           
        ActiveLanguageID,                       // 869

        //User settings
        TherapySwitchOffMode,                   // 870 in Standby / or after 1h to standby / MainSwitch Position
        /// <summary>
        /// Seven identifiers concern brightness: DeviceBrightness 15, Brightness 218,
        /// StandbyBrightness 219, BrightnessNormal 280, BrightnessSleep 281, this knob value at 871
        /// and BrightnessLED at 872. Each has its own number.
        /// </summary>
        BrightnessTurningKnob,                  // 871 Amount of background lighting of the turning Knob
        BrightnessLED,                          // 872 Status-LED

        //System data

        ShowInspirationstimeAsRatio,            // 873 Show inspirationstime as inspirationstime [s] or ratio [1/X-30/X4]
        /// <summary>
        /// The comment caps this at a maximum of 3, matching the three Set blocks.
        /// </summary>
        NumberOfTherapySets,                    // 874 How many sets could be shown at menu (MAX3_)
        /// <summary>
        /// ActiveTherapyParameterSet at 875 sits beside NumberOfTherapySets at 874. It is a plain
        /// identifier, and the enum places no limit on the value stored under it.
        /// </summary>
        ActiveTherapyParameterSet,              // 875 
        FiO2Monitoring,                         // 876
        UserMode,                               // 877

        // ID's for charts to control some parameters like y-axis, time ranges or autoscale from pc
        TimePlot1YAxisCategory,                 // 878
        TimePlot2YAxisCategory,                 // 879
        TimePlot3YAxisCategory,                 // 880
        TimePlot1AutoScale,                     // 881
        TimePlot2AutoScale,                     // 882
        TimePlot3AutoScale,                     // 883
        TimePlot1TimeRange,                     // 884
        TimePlot2TimeRange,                     // 885
        TimePlot3TimeRange,                     // 886
        /// <summary>
        /// Each quantity's limits are listed Min then Max, for pressure, flow, volume and FiO2 from
        /// 887 to 894, so a quantity's Max is its Min + 1.
        /// </summary>
        TimePlotPressureLimitMin,               // 887 
        TimePlotPressureLimitMax,               // 888 
        TimePlotFlowLimitMin,                   // 889 
        TimePlotFlowLimitMax,                   // 890 
        TimePlotVolumeLimitMin,                 // 891 
        TimePlotVolumeLimitMax,                 // 892 
        TimePlotFiO2LimitMin,                   // 893 
        TimePlotFiO2LimitMax,                   // 894 
        /// <summary>
        /// Only one XY plot has Type and Autoscale identifiers. The XY limits at 897 to 902 again
        /// run Min then Max, for pressure, flow and volume only, without the FiO2 pair the time
        /// plots have.
        /// </summary>
        XYPlot1Type,                            // 895
        XYPlot1Autoscale,                       // 896
        XYPlotPressureLimitMin,                 // 897
        XYPlotPressureLimitMax,                 // 898
        XYPlotFlowLimitMin,                     // 899
        XYPlotFlowLimitMax,                     // 900
        XYPlotVolumeLimitMin,                   // 901
        XYPlotVolumeLimitMax,                   // 902
        PercentilePlot1Type,                    // 903
        PercentilePlot2Type,                    // 904

        /// <summary>
        /// Twelve consecutive slots, 905 to 916. Slot n is 904 + n.
        /// </summary>
        MeasureBox01,                           // 905 Values which could be selectet by user for displaying as measurebox
        MeasureBox02,                           // 906 Values which could be selectet by user for displaying as measurebox
        MeasureBox03,                           // 907 Values which could be selectet by user for displaying as measurebox
        MeasureBox04,                           // 908 Values which could be selectet by user for displaying as measurebox
        MeasureBox05,                           // 909 Values which could be selectet by user for displaying as measurebox
        MeasureBox06,                           // 910 Values which could be selectet by user for displaying as measurebox
        MeasureBox07,                           // 911 Values which could be selectet by user for displaying as measurebox
        MeasureBox08,                           // 912 Values which could be selectet by user for displaying as measurebox
        MeasureBox09,                           // 913 Values which could be selectet by user for displaying as measurebox
        MeasureBox10,                           // 914 Values which could be selectet by user for displaying as measurebox
        MeasureBox11,                           // 915 Values which could be selectet by user for displaying as measurebox
        MeasureBox12,                           // 916 Values which could be selectet by user for displaying as measurebox

        /// <summary>
        /// The comment names liter or ml as the two units.
        /// </summary>
        VolumeUnit,                             // 917 liter or ml

        /// <summary>
        /// The comment describes an old and a new alarm-button handling.
        /// </summary>
        AlarmButtonHandling,                    // 918 old or new handling of alarmbutton

        ActualBatteryCapacityRelative,          // 919
        ActualStatusAccuData,                   // 920
        ActualBatteryTimeStamp,                 // 921

        DoubleLineDevice,                       // 922

        /// <summary>
        /// SpO2 at 923, AMV at 924 and Leakage at 925 are separate from OxygenSaturation 162,
        /// MinuteVolume 419 and the Leakage alarm group. Similar names share a value only where the
        /// block of second names says so.
        /// </summary>
        SpO2,                                   // 923
        AMV,                                    // 924
        Leakage,                                // 925

        InspirationVolume,                      // 926
        /// <summary>
        /// InspirationTime at 927 is the value behind INSPIRATION_TIME. INSPIRATION_TIME_SET2,
        /// INSPIRATION_TIME_SET3 and Set1InspirationTime at 425 are unrelated values.
        /// </summary>
        InspirationTime,                        // 927

        DeviceClock,                            // 928
        DistributionName,                       // 929
        /// <summary>
        /// FirmwareVersion 930 and ParameterVersion 931 are separate from SoftwareVersion 100,
        /// DistributionVersion 89 and the three hardware versions at 934 to 936.
        /// </summary>
        FirmwareVersion,                        // 930
        ParameterVersion,                       // 931
        DeviceId,                               // 932

        SetIndex,                               // 933
        /// <summary>
        /// There is one identifier per hardware version part, A to C, at 934 to 936, so part k,
        /// counting A as 0, is 934 + k.
        /// </summary>
        HardwareVersionA,                       // 934
        HardwareVersionB,                       // 935
        HardwareVersionC,                       // 936
        ScreenChangeTime,                       // 937
        UserSetUserMode,                        // 938

        /// <summary>
        /// This second block of per-set fields holds 34 members per set. Set2 starts at 973 and
        /// Set3 at 1007, so within this block only, a field of Set n is Set1's value plus 34 * (n -
        /// 1). Example: Set3MpvPressure = 968 + 68 = 1036.
        /// </summary>
        Set1PressureEdgeInspiration,            // 939
        Set1PressureEdgeExpiration,             // 940
        Set1InspirationTriggerOn,               // 941
        Set1StartSoftStartTime,                 // 942
        Set1StartSoftStartPressure,             // 943
        Set1MaskTestTime,                       // 944
        Set1AutoStartStopMode,                  // 945
        Set1AutoStopDelay,                      // 946
        Set1RespirationFrequencySafetyOn,       // 947
        /// <summary>
        /// The two per-set blocks use different strides, 62 for the block at 421 and 34 here.
        /// Mapping a field to its Set2 value therefore depends on which block the field is in:
        /// Set2MaskTestTime is 944 + 34 = 978.
        /// </summary>
        Set1ApapPressureMin,                    // 948
        Set1ApapPressureMax,                    // 949
        Set1ApapPressureRisingEdge,             // 950
        Set1FlexLevelInspiration,               // 951
        Set1FlexLevelExpiration,                // 952
        Set1AlarmAirRecyclingOn,                // 953
        Set1TitrationRampTime,                  // 954
        Set1AutoStartLevel,                     // 955
        Set1AutoBilevelPressureMax,             // 956
        Set1AutoBilevelPressureMin,             // 957
        Set1AutoBilevelPressureRisingEdge,      // 958
        Set1ObstructionDetectSensitivity,       // 959
        Set1AlarmDisconnectionWaitTime,         // 960
        Set1CpfTargetFlow,                      // 961
        Set1CpfPressureMax,                     // 962
        Set1CpfPressureMin,                     // 963
        /// <summary>
        /// Set1AlarmPressureHigh 964 and Set1AlarmPressureLow 965 are per-set limits. They are
        /// separate from the alarm event groups PressureHigh 630 and PressureLow 634.
        /// </summary>
        Set1AlarmPressureHigh,                  // 964
        Set1AlarmPressureLow,                   // 965
        Set1AlarmFlowDeviationPositive,         // 966
        Set1AlarmFlowDeviationNegative,         // 967
        Set1MpvPressure,                        // 968
        Set1FlexPressureMaxIncrease,            // 969
        Set1FlexPressureMaxDecrease,            // 970
        /// <summary>
        /// Set1ParameterSwitchState and Set1OldParameterValue close each set of this block at 971
        /// and 972. UserParaSwitchState and UserParaOldValue at 1058 and 1059 are a separate pair
        /// outside the sets.
        /// </summary>
        Set1ParameterSwitchState,               // 971
        Set1OldParameterValue,                  // 972

        /// <summary>
        /// Adds 34 to the matching Set1 member of the block that starts at 939.
        /// </summary>
        Set2PressureEdgeInspiration,            // 973
        Set2PressureEdgeExpiration,             // 974
        Set2InspirationTriggerOn,               // 975
        Set2StartSoftStartTime,                 // 976
        Set2StartSoftStartPressure,             // 977
        Set2MaskTestTime,                       // 978
        Set2AutoStartStopMode,                  // 979
        Set2AutoStopDelay,                      // 980
        Set2RespirationFrequencySafetyOn,       // 981
        Set2ApapPressureMin,                    // 982
        Set2ApapPressureMax,                    // 983
        Set2ApapPressureRisingEdge,             // 984
        Set2FlexLevelInspiration,               // 985
        Set2FlexLevelExpiration,                // 986
        Set2AlarmAirRecyclingOn,                // 987
        Set2TitrationRampTime,                  // 988
        Set2AutoStartLevel,                     // 989
        Set2AutoBilevelPressureMax,             // 990
        Set2AutoBilevelPressureMin,             // 991
        Set2AutoBilevelPressureRisingEdge,      // 992
        Set2ObstructionDetectSensitivity,       // 993
        Set2AlarmDisconnectionWaitTime,         // 994
        Set2CpfTargetFlow,                      // 995
        Set2CpfPressureMax,                     // 996
        Set2CpfPressureMin,                     // 997
        Set2AlarmPressureHigh,                  // 998
        Set2AlarmPressureLow,                   // 999
        Set2AlarmFlowDeviationPositive,         // 1000
        Set2AlarmFlowDeviationNegative,         // 1001
        Set2MpvPressure,                        // 1002
        Set2FlexPressureMaxIncrease,            // 1003
        Set2FlexPressureMaxDecrease,            // 1004
        Set2ParameterSwitchState,               // 1005
        Set2OldParameterValue,                  // 1006

        /// <summary>
        /// Adds 68 to the matching Set1 member of the block that starts at 939.
        /// </summary>
        Set3PressureEdgeInspiration,            // 1007
        Set3PressureEdgeExpiration,             // 1008
        Set3InspirationTriggerOn,               // 1009
        Set3StartSoftStartTime,                 // 1010
        Set3StartSoftStartPressure,             // 1011
        Set3MaskTestTime,                       // 1012
        Set3AutoStartStopMode,                  // 1013
        Set3AutoStopDelay,                      // 1014
        Set3RespirationFrequencySafetyOn,       // 1015
        Set3ApapPressureMin,                    // 1016
        Set3ApapPressureMax,                    // 1017
        Set3ApapPressureRisingEdge,             // 1018
        Set3FlexLevelInspiration,               // 1019
        Set3FlexLevelExpiration,                // 1020
        Set3AlarmAirRecyclingOn,                // 1021
        Set3TitrationRampTime,                  // 1022
        Set3AutoStartLevel,                     // 1023
        Set3AutoBilevelPressureMax,             // 1024
        Set3AutoBilevelPressureMin,             // 1025
        Set3AutoBilevelPressureRisingEdge,      // 1026
        Set3ObstructionDetectSensitivity,       // 1027
        Set3AlarmDisconnectionWaitTime,         // 1028
        Set3CpfTargetFlow,                      // 1029
        Set3CpfPressureMax,                     // 1030
        Set3CpfPressureMin,                     // 1031
        Set3AlarmPressureHigh,                  // 1032
        Set3AlarmPressureLow,                   // 1033
        Set3AlarmFlowDeviationPositive,         // 1034
        Set3AlarmFlowDeviationNegative,         // 1035
        Set3MpvPressure,                        // 1036
        Set3FlexPressureMaxIncrease,            // 1037
        Set3FlexPressureMaxDecrease,            // 1038
        Set3ParameterSwitchState,               // 1039
        /// <summary>
        /// Set3OldParameterValue at 1040 ends the second per-set block. 939 + 3 * 34 - 1 = 1040,
        /// which shows all three sets are complete and of equal size.
        /// </summary>
        Set3OldParameterValue,                  // 1040

        /// <summary>
        /// UserSetStandbyTime 1041 and UserSetSpecialScreenMode 1045 are separate from StandbyTime
        /// 616 and SpecialScreenMode 615, just as UserSetUserMode 938 is separate from UserMode
        /// 877.
        /// </summary>
        UserSetStandbyTime,                     // 1041
        HumidifierLevel,                        // 1042
        NightModeOn,                            // 1043
        /// <summary>
        /// HeatTubeOnParameter 1044 and HumidifierOnParameter 1051 are separate from the Humidifier
        /// event members at 796 to 801.
        /// </summary>
        HeatTubeOnParameter,                    // 1044
        UserSetSpecialScreenMode,               // 1045

        /// <summary>
        /// Despite its name, this is one identifier with the ordinary value 1046, not a bit within
        /// DataName.
        /// </summary>
        ParameterSetupFlags,                    // 1046

        /// <summary>
        /// Four consecutive slots, 1047 to 1050.
        /// </summary>
        HeadRowMeasurement1,                    // 1047
        HeadRowMeasurement2,                    // 1048
        HeadRowMeasurement3,                    // 1049
        HeadRowMeasurement4,                    // 1050

        HumidifierOnParameter,                  // 1051

        /// <summary>
        /// AlarmClockHour 1052 comes before AlarmClockMinute 1053, the reverse of ClockMinutes 34
        /// before ClockHours 37.
        /// </summary>
        AlarmClockHour,                         // 1052
        AlarmClockMinute,                       // 1053
        AlarmClockOn,                           // 1054
        AlarmClockVolume,                       // 1055

        ShowMenuRatings,                        // 1056
        MaskLeakageType,                        // 1057
        UserParaSwitchState,                    // 1058
        UserParaOldValue,                       // 1059

        /// <summary>
        /// DateFormat, DateDelimiter and TimeFormat at 1060 to 1062 are three neighbouring
        /// identifiers, separate from the clock fields and from Date and DateTime.
        /// </summary>
        DateFormat,                             // 1060
        DateDelimiter,                          // 1061
        TimeFormat,                             // 1062
        HumidifierStateChange,                  // 1063

        /// <summary>
        /// AlarmHumidifierFault has On, Off and Confirmed at 1064 to 1066 with no leading member.
        /// AlarmAirRecycling at 1070 to 1072 repeats this layout and is separate from
        /// Set1AlarmAirRecyclingOn 953.
        /// </summary>
        AlarmHumidifierFaultOn,                 // 1064
        AlarmHumidifierFaultOff,                // 1065
        AlarmHumidifierFaultConfirmed,          // 1066
        TherapyAutoStart,                       // 1067
        TherapyAutoStop,                        // 1068
        LanguageVersionChange,                  // 1069
        AlarmAirRecyclingOn,                    // 1070
        AlarmAirRecyclingOff,                   // 1071
        AlarmAirRecyclingConfirmed,             // 1072

        /// <summary>
        /// HumidifierState 1073 and HumidifierStateExtensions 1077 are separate from
        /// HumidifierStateChange 1063.
        /// </summary>
        HumidifierState,                        // 1073
        HeatPower,                              // 1074
        HeatPowerTube,                          // 1075
        TubeHeaterState,                        // 1076
        HumidifierStateExtensions,              // 1077
        HumidifierErrorFlags,                   // 1078
        PlateTemperature,                       // 1079
        /// <summary>
        /// MaxPower, MinPower and ActualPower at 1080 to 1082 and UsableMaxPower at 1083 are four
        /// separate readings. HeatPower 1074 and HeatPowerTube 1075 are different identifiers.
        /// </summary>
        MaxPower,                               // 1080
        MinPower,                               // 1081
        ActualPower,                            // 1082
        /// <summary>
        /// This is the last member, with value 1083. The next new name goes after it and gets 1084.
        /// </summary>
        UsableMaxPower,                         // 1083
        // Names the other parts use
        ADHESION_CONDITION,
        /// <summary>
        /// No member from here on has a number comment, yet each still takes the next integer:
        /// ADHESION_CONDITION 1084, AKKUdefusedFor 1085, ALARM_APNOE_ON 1086. The names are in
        /// ordinal character order, uppercase before lowercase. A new name put where it sorts would
        /// renumber every later member, so it goes right after CHANNELCOUNT instead.
        /// </summary>
        AKKUdefusedFor,
        ALARM_APNOE_ON,
        /// <summary>
        /// Set variants here are placed by name, so a member and its set variants are not evenly
        /// spaced. ALARM_APNOE_ON_SET2 and _SET3 follow their member at 1087 and 1088, but
        /// ALARM_FREQUENCY_HIGH is 1095 and ALARM_FREQUENCY_HIGH_SET2 is 1099.
        /// </summary>
        ALARM_APNOE_ON_SET2,
        ALARM_APNOE_ON_SET3,
        ALARM_DISCONNECT,
        ALARM_DISCONNECT_SET2,
        ALARM_DISCONNECT_SET3,
        ALARM_DISCONNECT_TIME,
        ALARM_DISCONNECT_TIME_SET2,
        ALARM_DISCONNECT_TIME_SET3,
        /// <summary>
        /// These uppercase alarm names have no value link to the numbered alarm groups.
        /// ALARM_FREQUENCY_HIGH at 1095 has nothing to do with FrequencyHigh 638 or
        /// Set1AlarmRespirationFrequencyMax 463.
        /// </summary>
        ALARM_FREQUENCY_HIGH,
        ALARM_FREQUENCY_HIGH_ON,
        ALARM_FREQUENCY_HIGH_ON_SET2,
        ALARM_FREQUENCY_HIGH_ON_SET3,
        ALARM_FREQUENCY_HIGH_SET2,
        ALARM_FREQUENCY_HIGH_SET3,
        ALARM_FREQUENCY_LOW,
        ALARM_FREQUENCY_LOW_ON,
        ALARM_FREQUENCY_LOW_ON_SET2,
        ALARM_FREQUENCY_LOW_ON_SET3,
        ALARM_FREQUENCY_LOW_SET2,
        ALARM_FREQUENCY_LOW_SET3,
        /// <summary>
        /// ALARM_LEAKAGE_SET2 and _SET3 appear here, but ALARM_LEAKAGE is not in this block. It is
        /// a second name at the end for AlarmLeakage 277.
        /// </summary>
        ALARM_LEAKAGE_SET2,
        ALARM_LEAKAGE_SET3,
        ALARM_MINUTE_VOLUME_HIGH,
        ALARM_MINUTE_VOLUME_HIGH_ON,
        ALARM_MINUTE_VOLUME_HIGH_ON_SET2,
        ALARM_MINUTE_VOLUME_HIGH_ON_SET3,
        ALARM_MINUTE_VOLUME_HIGH_SET2,
        ALARM_MINUTE_VOLUME_HIGH_SET3,
        ALARM_MINUTE_VOLUME_LOW,
        ALARM_MINUTE_VOLUME_LOW_SET2,
        ALARM_MINUTE_VOLUME_LOW_SET3,
        ALARM_PULSE_HIGH,
        ALARM_PULSE_HIGH_ON,
        ALARM_PULSE_HIGH_ON_SET2,
        ALARM_PULSE_HIGH_ON_SET3,
        ALARM_PULSE_HIGH_SET2,
        ALARM_PULSE_HIGH_SET3,
        ALARM_PULSE_LOW,
        ALARM_PULSE_LOW_SET2,
        ALARM_PULSE_LOW_SET3,
        ALARM_P_HIGH,
        ALARM_P_HIGH_ON,
        ALARM_P_HIGH_ON_SET2,
        ALARM_P_HIGH_ON_SET3,
        ALARM_P_HIGH_SET2,
        ALARM_P_HIGH_SET3,
        ALARM_P_LOW,
        ALARM_P_LOW_ON,
        ALARM_P_LOW_ON_SET2,
        ALARM_P_LOW_ON_SET3,
        ALARM_P_LOW_SET2,
        ALARM_P_LOW_SET3,
        ALARM_REBREATHING,
        ALARM_REBREATHING_SET2,
        ALARM_REBREATHING_SET3,
        ALARM_SPO2_LOW,
        ALARM_SPO2_LOW_ON,
        ALARM_SPO2_LOW_ON_SET2,
        ALARM_SPO2_LOW_ON_SET3,
        ALARM_SPO2_LOW_SET2,
        ALARM_SPO2_LOW_SET3,
        ALARM_TIDAL_VOL_HIGH,
        ALARM_TIDAL_VOL_HIGH_ON,
        ALARM_TIDAL_VOL_HIGH_ON_SET2,
        ALARM_TIDAL_VOL_HIGH_ON_SET3,
        ALARM_TIDAL_VOL_HIGH_SET2,
        ALARM_TIDAL_VOL_HIGH_SET3,
        ALARM_TIDAL_VOL_LOW,
        ALARM_TIDAL_VOL_LOW_ON,
        ALARM_TIDAL_VOL_LOW_ON_SET2,
        ALARM_TIDAL_VOL_LOW_ON_SET3,
        ALARM_TIDAL_VOL_LOW_SET2,
        ALARM_TIDAL_VOL_LOW_SET3,
        /// <summary>
        /// ATS at 1160 sorts before AT_SENSIVITY because S comes before the underscore in character
        /// order.
        /// </summary>
        ATS,
        ATS_ON,
        AT_SENSIVITY,
        AUTOZERO_INTERVAL,
        AUTOZERO_ON,
        /// <summary>
        /// Mixed-case names start here, after all the fully uppercase A names, because uppercase
        /// letters sort before lowercase. AccountCompleteHistoryData is 1165.
        /// </summary>
        AccountCompleteHistoryData,
        Accounting,
        AccuChargingCycle,
        AccuChargingCycles,
        AccuChargingCyclesLongTermAverage,
        AccuChargingState,
        AccuChargingStateLogEntry,
        AccuChargingVoltageStatus,
        AccuChargingVoltageStatusLogEntry,
        AccuConditionLastMonth,
        AccuConditionLongTermAverage,
        AccuErrorState,
        AccuErrorStateLogEntry,
        AccuRemainingChargeCapacity,
        AccuRemainingRuntime,
        AccuRemainingRuntimeWorst,
        AccuTemperatureLastMonth,
        AccuTemperatureLongTermAverage,
        AddresDeviceSpecificData,
        AirFaultySensor,
        AlarmApnoeWaitTime,
        AlarmBmePeepMin,
        AlarmCaratRespirationRatioHighNominalHigh,
        AlarmCaratRespirationRatioHighNominalLow,
        AlarmCaratRespirationRatioLowNominalHigh,
        AlarmCaratRespirationRatioLowNominalLow,
        AlarmCo2HighNominalHigh,
        AlarmCo2HighNominalLow,
        AlarmCo2LowNominalHigh,
        AlarmCo2LowNominalLow,
        AlarmEtco2HighNominalHigh,
        AlarmEtco2HighNominalLow,
        AlarmEtco2LowNominalHigh,
        AlarmEtco2LowNominalLow,
        AlarmMinuteVentilationHighNominalHigh,
        AlarmMinuteVentilationHighNominalLow,
        AlarmMinuteVentilationLowNominalHigh,
        AlarmMinuteVentilationLowNominalLow,
        AlarmO2HighNominalHigh,
        AlarmO2HighNominalLow,
        AlarmO2LowNominalHigh,
        AlarmO2LowNominalLow,
        AlarmOnStateSat02,
        AlarmOnStateSpO2,
        AlarmOxygenSaturationSat02HighMax,
        AlarmOxygenSaturationSat02HighMin,
        AlarmOxygenSaturationSat02LowMax,
        AlarmOxygenSaturationSat02LowMin,
        AlarmOxygenSaturationSpO2HighMax,
        AlarmOxygenSaturationSpO2HighMin,
        AlarmOxygenSaturationSpO2LowMax,
        AlarmOxygenSaturationSpO2LowMin,
        AlarmPhysicalConnectionLeakageVolumeHighLimit,
        AlarmPressureLowNominalHigh,
        AlarmPressureLowNominalLow,
        AlarmPressureNominalHighHigh,
        AlarmPressureNominalLowLow,
        AlarmRespirationFrequencyMaxAC,
        AlarmRespirationFrequencyMaxDa,
        AlarmRespirationFrequencyMaxPC,
        AlarmRespirationFrequencyMaxVC,
        AlarmRestartStopEvent,
        AlarmTidalVolumeHighNominalHigh,
        AlarmTidalVolumeHighNominalLow,
        AlarmTidalVolumeLowNominalHigh,
        AlarmTidalVolumeLowNominalLow,
        AlarmTidalVolumeMax,
        AlarmTidalVolumeMaxVC,
        AlarmTidalVolumeMin,
        AlarmTidalVolumeMinVC,
        AlarmVentilationRateHighNominalHigh,
        AlarmVentilationRateHighNominalLow,
        AlarmVentilationRateLowNominalHigh,
        AlarmVentilationRateLowNominalLow,
        Alter,
        ApplicationType,
        ArithmeticUF,
        ArrhythmiaDetection,
        Atemfrequenz,
        Atemminutenvolumen,
        AvApr,
        BACKUP_RATE,
        BCModuleBoards,
        BCSystemLiquid,
        BCSystemPowder,
        BODY_INCLINE_ACCELERATION_0,
        BODY_INCLINE_ACCELERATION_1,
        BPDrive,
        BP_ZPIncompabilie,
        Backup,
        BahmtaOperationHoursCounter,
        Balance,
        Bandwidth,
        BandwidthSel,
        BatDefectOperationStop,
        Battery,
        Battery1StartHistoryData,
        Battery2StartHistoryData,
        BatteryOperationOnly,
        BatteryOperationTime,
        BatterySwapHistoryData,
        BiLevel_Start_Delta,
        BiasAnalogOffset,
        BiasAnalogScale,
        BloodPressureFrequency,
        BlowAwayCounter,
        BmePeepMax,
        BpBatchBQeil,
        BpBatchBpmn,
        BpBatchBpnc,
        BpBatchBppa,
        BpBatchBpse,
        BpBatchBpst,
        BpBatchBpva,
        BpBatchC172,
        BpBatchCaCalm1,
        BpBatchCaCalm2,
        BpBatchCaCalm3,
        BpBatchCaCalm4,
        BpBatchCaCalm5,
        BpBatchCaCalm6,
        BpBatchCaCalm7,
        BpBatchCt2Casc1,
        BpBatchCt2Casc2,
        BpBatchCt2Casc3,
        BpBatchCt2Casc4,
        BpBatchCt2Casc5,
        BpBatchCuffAipl,
        BpBatchCuffAipr,
        BpBatchExternDiast,
        BpBatchExternDir,
        BpBatchExternMean,
        BpBatchExternNip,
        BpBatchExternSyst,
        BpBatchID971,
        BreathDetection,
        Bridport2Ibs,
        Bridport2IbsActive,
        BufferFlowRefereceSet,
        BufferFlowReferenceEol,
        BulbFactorBulb,
        BulbFactorCuff,
        BulbFactorSetBulb,
        BulbFactorSetCuff,
        BulbTha,
        CAN_SLAVE_EQUIPMENT_FAILURE_MESSAGE,
        CIRCUMFERENCE_CHANGE,
        CMDCalError,
        COACH_NUMBER_UPDATE,
        /// <summary>
        /// CPAP_PRESSURE and its SET2 and SET3 variants at 1314 to 1316 are separate from
        /// PressureSetPointCpap 26, Set1CpapPressure 446 and the other per-set CPAP values.
        /// </summary>
        CPAP_PRESSURE,
        CPAP_PRESSURE_SET2,
        CPAP_PRESSURE_SET3,
        CRCErrorHDSysCart,
        CRCErrorHDaccu,
        CYCLE_START_AUTO_ON,
        C_CCPOF,
        C_CCPON,
        C_CMD,
        C_QB,
        C_QD,
        C_QI,
        C_TF,
        C_TMP,
        C_TP,
        C_VPE,
        C_VPL,
        C_VPP,
        C_VPS,
        CalCuffBias,
        CalFactorA0diast,
        CalFactorA0mean,
        CalFactorA0syst,
        CalFactorBeat,
        CalFactorBeatchn,
        CalFactorCapoffs,
        CalFactorComps,
        CalFactorDegasslope,
        CalFactorDiast,
        CalFactorHeatp,
        CalFactorHeatt,
        CalFactorHydrst,
        CalFactorLevelover,
        CalFactorLevelsootheover,
        CalFactorM,
        CalFactorMaxpulse,
        CalFactorMean,
        CalFactorMinpulse,
        CalFactorMoistoffs,
        CalFactorPoffs,
        CalFactorPpcoff,
        CalFactorPrhstp,
        CalFactorSensitiv,
        CalFactorSl,
        CalFactorSoffs,
        CalFactorSynst,
        CalFactorValvepul,
        CalFactorVolctbk,
        CalFactorVolctrb,
        CalFactorVolctre,
        CalFactorVolctst,
        CalFactorXoffs,
        CalFactorY0diast,
        CalFactorY0mean,
        CalFactorY0syst,
        CalFactorZoffs,
        CaliDaily,
        CalibChronical,
        CalibrationLogDataAddInfo,
        CalibrationLogDataTime,
        CalibrationLogDataUserData,
        CaratAlarmCo2HighMaxLimit,
        CaratAlarmCo2HighMinLimit,
        CaratAlarmCo2LowMaxLimit,
        CaratAlarmCo2LowMinLimit,
        CaratAlarmEtc02MaxLimit,
        CaratAlarmEtc02MinLimit,
        CaratAlarmLeakageVolumeMaxLimit,
        CaratAlarmLeakageVolumeMinLimit,
        CaratAlarmMinuteVentilationMaxLimit,
        CaratAlarmMinuteVentilationMinLimit,
        CaratAlarmO2HighMaxLimit,
        CaratAlarmO2HighMinLimit,
        CaratAlarmO2LowMaxLimit,
        CaratAlarmO2LowMinLimit,
        CaratAlarmPressureMaxLimit,
        CaratAlarmPressureMinLimit,
        CaratAlarmRespirationRateMaxLimit,
        CaratAlarmRespirationRateMinLimit,
        CaratAlarmTidalVolumeMaxLimit,
        CaratAlarmTidalVolumeMinLimit,
        CaratCustomerAlarmCo2HighMaxLimit,
        CaratCustomerAlarmCo2HighMinLimit,
        CaratCustomerAlarmCo2LowMaxLimit,
        CaratCustomerAlarmCo2LowMinLimit,
        CaratCustomerAlarmEtc02MaxLimit,
        CaratCustomerAlarmEtc02MinLimit,
        CaratCustomerAlarmLeakageVolumeMaxLimit,
        CaratCustomerAlarmLeakageVolumeMinLimit,
        CaratCustomerAlarmMinuteVentilationMaxLimit,
        CaratCustomerAlarmMinuteVentilationMinLimit,
        CaratCustomerAlarmO2HighMaxLimit,
        CaratCustomerAlarmO2HighMinLimit,
        CaratCustomerAlarmO2LowMaxLimit,
        CaratCustomerAlarmO2LowMinLimit,
        CaratCustomerAlarmOnState,
        CaratCustomerAlarmPressureMaxLimit,
        CaratCustomerAlarmPressureMinLimit,
        CaratCustomerAlarmRespirationRateMaxLimit,
        CaratCustomerAlarmRespirationRateMinLimit,
        CaratCustomerAlarmRespirationRatio1MaxLimit,
        CaratCustomerAlarmRespirationRatio1MinLimit,
        CaratCustomerAlarmTidalVolumeMaxLimit,
        CaratCustomerAlarmTidalVolumeMinLimit,
        CaratMeasurementMode,
        CaratSamplingFlow,
        CaratWindowsOfCalculations,
        CartridgeDefect2,
        ChargeImbalance,
        ChargeImbalross,
        CircuitName,
        Clip1InDetached,
        Clip2InDetached,
        Co2HighMaxLimit,
        Co2HighMinLimit,
        Co2LowMaxLimit,
        Co2LowMinLimit,
        CompactFlashRemoved,
        ContainerId,
        CorrectedTreatmentData,
        CountOpeningHrs,
        CountROLP,
        CountROLPL,
        CountRotationHrs,
        CountTotalOpeningHrs,
        CountTotalRotationHrs,
        CountTotalRunningHrs,
        CritOperationManualBal,
        CritOperationManualUF,
        CritOperationManualWTWater,
        CuffAutoCorr,
        CurveSegmentControl,
        CurveSegmentControl2,
        Da72Pbox,
        DailyUser,
        /// <summary>
        /// The DataNN names sort as text, not as numbers, so Data6 comes after Data59 and Data7
        /// after Data69. Their values follow that text order: Data6 is 1477 and Data60 is 1478.
        /// </summary>
        Data11,
        Data12,
        Data13,
        Data14,
        Data15,
        Data16,
        Data21,
        Data22,
        Data23,
        Data24,
        Data26,
        Data37,
        Data38,
        Data39,
        Data40,
        Data41,
        Data42,
        Data43,
        Data47,
        Data50,
        Data51,
        Data52,
        Data53,
        Data54,
        Data55,
        Data57,
        Data58,
        Data59,
        Data6,
        Data60,
        Data61,
        Data62,
        Data63,
        Data64,
        Data65,
        Data66,
        Data67,
        Data68,
        Data69,
        Data7,
        DataBase,
        DataMonitorLowO2Supply,
        DataMonitorReady,
        DataPatientEmail,
        DataPatientInsurance,
        DataPreProcessingName1N,
        DataPreProcessingName2N,
        DataPreProcessingName3N,
        DataSetName1,
        DataSetName2,
        DataSetName3,
        DataSetName4,
        DataUiLanguageType,
        Date1stUsage,
        DateOk,
        DatumZeilA,
        DatumZeilB,
        DatumZeilC,
        DatumZeilD,
        DaysOpenTW,
        DbbDdlost,
        DemoMode,
        Detached,
        DetectorMonitoringCntMax,
        DetectorMonitoringCntMin,
        DevChecked,
        DevDeviceTime,
        DevStandbyS6,
        Dev_AvailableLanguages,
        DeviceDescription,
        DeviceFirmware,
        DeviceIcon,
        DeviceLocation,
        DeviceMode1,
        DeviceMode2,
        DeviceSerialNumber,
        DeviceTime,
        DeviceTimeStamp,
        DeviceTimeZone,
        DiplayPressureUnitActiveID,
        DischargeImbalance,
        DisplayBalanceCo,
        DisplayVolumeUnitActiveID,
        DoorOpenThConclusion,
        DrainedForChecking,
        DrainedForRefresh,
        DruckamPatientenanschlus,
        Druckunit,
        DruckunitGesperrt,
        DrugMSG,
        DryCycle,
        DryCycleEnd,
        DryingCycleStart,
        EDC_BLOCKED,
        EPAP,
        EVE_DeviceOperationModeEvent_SetChange_Code_New,
        EVE_DeviceOperationModeEvent_SetChange_EprPressureCode,
        EVE_DeviceOperationModeEvent_SetChange_RampDuration,
        EVE_DeviceOperationModeEvent_SetChange_SetTherapyPressureMin,
        EVE_DeviceStateEventSensAwakeEvent_SystemState_New,
        EVE_DeviceStateEventSensAwakeEvent_SystemState_Previous,
        EVE_RestDataHumanFormat_Human_ThNs_HeartRate,
        EVE_RestDataHumanFormat_Human_ThNs_LeakFlowRateCalc,
        EVE_RestDataHumanFormat_Human_ThNs_RespirationRate,
        EVE_RestDataHumanFormat_Human_ThNs_SpO2,
        EVE_ResultOfMedData_Human_DEVICE_SystemState,
        EVE_ResultOfMedData_Human_MASK_ApneaCount,
        EVE_ResultOfMedData_Human_MASK_CentrApneaCount,
        EVE_ResultOfMedData_Human_MASK_FlowLimHipCount,
        EVE_ResultOfMedData_Human_MASK_IsItSnoring,
        EVE_ResultOfMedData_Human_MASK_ObstrApneaCount,
        EXP_TIDAL_VOL,
        EXP_TIDAL_VOL_SET2,
        EXP_TIDAL_VOL_SET3,
        EasyDipFlowParaExpiSlopeType,
        EasyDipFlowParaHoldSlopeType,
        EasyDipFlowParaInspiSlopeType,
        EasyDipFlowParaResetCntTotal,
        EasyDipFlowParaSbimPressOffsetS1,
        EasyDipFlowParaSbimPressOffsetS2,
        EasyDipFlowParaVolumeType,
        EasyDipFlowParaVsimTiMax,
        EasyDipFlowParaVsimTiMin,
        EasyDipFlowParaVsimTiStart,
        EasyDipFlowParaVsimTiStop,
        EasyDipHumidRiseLevel,
        EasyDipPressTIType,
        EasyLifeMode,
        EinstellungenGesperrt,
        EnableLangBtb,
        EndAirFaultySensor,
        EndArithmeticUF,
        EndBPDrive,
        EndBP_ZPIncompabilie,
        EndBackup,
        EndBatDefectOperationStop,
        EndBattery,
        EndCMDCalError,
        EndCRCErrorHDSysCart,
        EndCRCErrorHDaccu,
        EndCartridgeDefect2,
        EndChargeImbalross,
        EndCompactFlashRemoved,
        EndCorrectedTreatmentData,
        EndDetached,
        EndDoorOpenThConclusion,
        EndDryCycle,
        EndErroneousTreatmentData,
        EndInitHistory,
        EndIntermissionTime,
        EndNegPressLoss,
        EndPoLowRelief,
        EndPolarity,
        EndPowerCheckSwitch2,
        EndPowerCheckSwitch3,
        EndPowerFailureEOT,
        EndPowerSupply,
        EndPressureOutOfLimit,
        EndPressureSensorDefect,
        EndProgrammUpdateSystemStop,
        EndRC_Heidelberg_48,
        EndRC_Heidelberg_50,
        EndRC_Heidelberg_56,
        EndRC_Heidelberg_57,
        EndRC_Heidelberg_58,
        EndRC_Heidelberg_59,
        EndRC_Heidelberg_60,
        EndRC_Heidelberg_72,
        EndRC_Heidelberg_85,
        EndSpare4,
        EndSussSelfTest,
        EndTWSOpen,
        EndTemperaturFallSystemStop,
        EndUFPressureOverranged,
        EndUSystem,
        EndVenousClipDisconnected,
        EndWTTempErrorTime,
        EndWTTempTime,
        ErroneousTreatmentData,
        ErrorCounter,
        ErrorLogDataAddInfo,
        ErrorLogDataTime,
        ErrorLogDataUserData,
        ErrorMSG,
        /// <summary>
        /// ErrorMSG10 and ErrorMSG11 sort between ErrorMSG1 and ErrorMSG2, so a suffix does not
        /// give a member's offset. ErrorMSG0 is 1633 but ErrorMSG2 is 1637.
        /// </summary>
        ErrorMSG0,
        ErrorMSG1,
        ErrorMSG10,
        ErrorMSG11,
        ErrorMSG2,
        ErrorMSG3,
        ErrorMSG4,
        ErrorMSG5,
        ErrorMSG6,
        ErrorMSG7,
        ErrorMSG8,
        ErrorMSG9,
        ErrorValue,
        Etc02MaxLimit,
        Etc02MinLimit,
        ExecutionProgramState,
        ExpirationPressureAC,
        ExpirationPressureVC,
        ExtendedSetting1,
        ExtendedSetting2,
        ExtendedSetting3,
        ExtendedSetting4,
        FALL_TIME,
        FALL_TIME_SET2,
        FALL_TIME_SET3,
        FLOW_PATTERN,
        FLOW_PATTERN_SET2,
        FLOW_PATTERN_SET3,
        FLOW_TRIGGER,
        FLOW_TRIGGER_LEVEL,
        FLOW_TRIGGER_LEVEL_SET2,
        FLOW_TRIGGER_LEVEL_SET3,
        FLOW_TRIGGER_OFF,
        FLOW_TRIGGER_OFF_SET2,
        FLOW_TRIGGER_OFF_SET3,
        FLOW_TRIGGER_ON,
        FLOW_TRIGGER_ON_SET2,
        FLOW_TRIGGER_ON_SET3,
        FLOW_TRIGGER_SET2,
        FLOW_TRIGGER_SET3,
        FREQUENCY_BACKUP,
        FREQUENCY_BACKUP_SET2,
        FREQUENCY_BACKUP_SET3,
        FREQUENCY_RESP_RATE,
        FREQUENCY_RESP_RATE_SET2,
        FREQUENCY_RESP_RATE_SET3,
        FingertipPores,
        FingertipPosau,
        FingertipSopst,
        FirmwareDateTime,
        FlashMemorySupported,
        FlowRate_279,
        FluidSuspectedUntimelySensor,
        FlussDirty,
        FlussService,
        GasSupply,
        GeneralItoEAdjustment1,
        GeneralItoEAdjustment2,
        GeneralItoEAdjustment3,
        GeneratorDetailsLawsysCompressorStatus,
        Geschlecht,
        GoodSOC,
        Grenz1,
        Grenz2,
        Grenz3,
        Grenz4,
        Grundexspirationsdruck,
        Grundinspirationsdruck,
        HFC_ParameterSatzAnzahl,
        HeadBoxPressure,
        HeadBoxPressureSensor,
        Hoehe,
        HomeMode,
        Hourly,
        HumidifierCleaningInstructionCounter,
        HumidifierNotWorkingCounter,
        IE_RATIO,
        IE_RATIO_SET2,
        IE_RATIO_SET3,
        INCREASE_INSPIRATION_TIME_MAX,
        INCREASE_INSPIRATION_TIME_MAX_SET2,
        INCREASE_INSPIRATION_TIME_MAX_SET3,
        INCREASE_INSPIRATION_TIME_MAX_T,
        INCREASE_INSPIRATION_TIME_MAX_T_SET2,
        INCREASE_INSPIRATION_TIME_MAX_T_SET3,
        INCREASE_INSPIRATION_TIME_MIN,
        INCREASE_INSPIRATION_TIME_MIN_SET2,
        INCREASE_INSPIRATION_TIME_MIN_SET3,
        INCREASE_INSPIRATION_TIME_MIN_T,
        INCREASE_INSPIRATION_TIME_MIN_T_SET2,
        INCREASE_INSPIRATION_TIME_MIN_T_SET3,
        INCREASE_PHIGH_MAX,
        INCREASE_PHIGH_MAX_P,
        INCREASE_PHIGH_MAX_P_SET2,
        INCREASE_PHIGH_MAX_P_SET3,
        INCREASE_PHIGH_MAX_SET2,
        INCREASE_PHIGH_MAX_SET3,
        INCREASE_PHIGH_MIN,
        INCREASE_PHIGH_MIN_P,
        INCREASE_PHIGH_MIN_P_SET2,
        INCREASE_PHIGH_MIN_P_SET3,
        INCREASE_PHIGH_MIN_SET2,
        INCREASE_PHIGH_MIN_SET3,
        INSPIRATION_PAUSE,
        INSPIRATION_PAUSE_SET2,
        INSPIRATION_PAUSE_SET3,
        INSPIRATION_TIME_APNOE,
        INSPIRATION_TIME_MAX_SET2,
        INSPIRATION_TIME_MAX_SET3,
        INSPIRATION_TIME_MIN,
        INSPIRATION_TIME_MIN_SET2,
        INSPIRATION_TIME_MIN_SET3,
        INSPIRATION_TIME_PS,
        INSPIRATION_TIME_SET2,
        INSPIRATION_TIME_SET3,
        INSP_TIDAL_VOLUME,
        INSP_TIDAL_VOLUME_SET2,
        INSP_TIDAL_VOLUME_SET3,
        IdentificationDeviceSpecificData,
        InfoText1,
        InfoText2,
        InfoText3,
        InfoText4,
        InitHistory,
        InsFlowOffset,
        InspirationPressureVC,
        InspirationTimeNonObservable,
        InspiratorischeAtemfrequenz,
        InsufficientChargeInitialized,
        InsufficientChargeIntermittent,
        IntermissionTime,
        KeyCodeCreate1,
        KeyCodeCreate2,
        KeyCodeLevel1,
        KeyCodeLevel2,
        KeyCodeLevel3,
        KeyCodeLevel4,
        KeyCodeLevel5,
        KeyCodeLevel6,
        Leckage,
        LoadDefective,
        LoadEmpty,
        LowAccumulationTime,
        MASK_VENT_ON,
        MAX_P_INSP,
        MAX_P_INSP_SET2,
        MAX_P_INSP_SET3,
        MINUTE_VENTILATION,
        MINUTE_VENTILATION_APNOE,
        MINUTE_VENTILATION_PS,
        MINUTE_VOLUME_SET2,
        MINUTE_VOLUME_SET3,
        MVB_SLAVE_EQUIPMENT_FAILURE_MESSAGE,
        MaintenanceData,
        ManufacturerDataAddInfo,
        ManufacturerDataTime,
        ManufacturerDataUserData,
        Maske,
        MaxPressureVolume,
        MeachSholP,
        MeachSholPir,
        MeasureTha,
        MeasurementMode,
        MinPressureVolume,
        MinRotSpeed,
        MinRotSpeedLin,
        MinRotSpeedNight,
        MinuteVentilationMaxLimit,
        MinuteVentilationMinLimit,
        MinutenVentilation,
        ModEco,
        ModelNumber,
        ModelReferenceId,
        NC_HP_MIN,
        NC_RR,
        NIV_PEEP,
        NIV_PEEP_SET2,
        NIV_PEEP_SET3,
        /// <summary>
        /// NONE at 1811 is an ordinary member with a nonzero value. The zero value of DataName is
        /// NullPara, so NONE never equals default(DataName).
        /// </summary>
        NONE,
        NadHep2,
        NadHep4,
        NadHep5,
        NegPressLoss,
        NextServiceDateTime,
        NoNameString,
        NoSBtestDays,
        /// <summary>
        /// NoValid at 1819 is an ordinary value like any other, and the enum gives it no special
        /// role.
        /// </summary>
        NoValid,
        NodeDescription,
        NormalTherapyTime,
        NoteText1,
        NoteText2,
        NoteText3,
        NotificationAccuReminderActive,
        NotificationAccuReminderActiveModeIsAlways,
        NotificationAccuReminderThreshold,
        NotificationAccuReminderThresholdMinutes,
        NotificationHumidifierReminderActive,
        NotificationHumidifierReminderActiveHumidifierOn,
        NotificationHumidifierReminderActiveModeIsAlways,
        NotificationSelectableButtonActive,
        O2HighMaxLimit,
        O2HighMinLimit,
        O2Konz,
        O2Konz51Min,
        O2LowMaxLimit,
        O2LowMinLimit,
        OnStateCarat1,
        OnStateCarat1Sat02,
        OnStateCarat1Spo2,
        OnStateCarat2,
        OnStateCarat2Sat02,
        OnStateCarat2Spo2,
        OpenSBtestReportLeft,
        OpenSBtestReportRight,
        OperatorName1,
        OperatorName2,
        OrthCameracontrol,
        OrthCameraexposure,
        OrthFocusautomod,
        OrthMssettingsDevenable,
        OrthMssettingsExpositiontime,
        OrthMssettingsFocussingtime,
        OrthMssettingsPupilminradius,
        OrthMssettingsZheighttransl,
        OrthMssettingsZrot,
        OxygenPercentageInPercent,
        PARAMETER_CC_UPDATE,
        PCV_Druckniveau,
        PCV_Druckniveau_2,
        PCV_Frequenz,
        PCV_IAZ,
        PCV_Rampe,
        PCV_TinMinTin,
        PCV_Tinsp,
        PCV_TmaxAnsprechzeit,
        PCV_Trigger,
        PC_MAX,
        PEEP_SET2,
        PEEP_SET3,
        PINSP_HIGH,
        PINSP_HIGH_SET2,
        PINSP_HIGH_SET3,
        POSITIVE_AXLE,
        PRESSURE_RISE,
        PSV_IAZ,
        PSV_Pmin,
        PSV_Rampe,
        PSV_TinMinTin,
        PSV_Tinsp,
        PSV_TmaxAnsprechzeit,
        PSV_Trigger,
        PULMONARY_COMPLIANCE,
        PULMONARY_RESISTANCE,
        P_MAX,
        P_MAX_SET2,
        P_MAX_SET3,
        P_MIN,
        P_MIN_SET2,
        P_MIN_SET3,
        P_SUPP,
        P_SUPP_SET2,
        P_SUPP_SET3,
        ParameterChangedEvent,
        ParameterSetName1,
        ParameterSetName2,
        ParameterSetName3,
        ParameterSetName4,
        Parameter_DB1_unImportant_1,
        Parameter_FME1_TrmTurnOff_Dek1,
        Parameter_FME1_Unimportant1,
        Parameter_FME1_Unimportant3,
        Parameter_FME1_Unimportant7,
        Parameter_FME1_Unimportant9,
        Parameter_FME1_Unimportant90,
        PatientFlow,
        PatientMute,
        PatientVolume,
        PhoneDeviceSpecificData,
        PhysicalConnectionLeakageVolumeHighLimit,
        PmdAutoPatientAlarmOffOff,
        PoLowRelief,
        Polarity,
        PolarityTimeMSWBatt,
        PolarityTimeMSWDC,
        PolarityTimeMSWNetz,
        PopupBackupNonVentSlopeType,
        PowerCheckSwitch2,
        PowerCheckSwitch3,
        PowerDownInterrupt,
        /// <summary>
        /// The suffixes 0 to 9 follow here at 1923 to 1932, in numeric order because there is no
        /// two-digit suffix. PowerDownInterruptTime n is 1923 + n.
        /// </summary>
        PowerDownInterruptTime,
        PowerDownInterruptTime0,
        PowerDownInterruptTime1,
        PowerDownInterruptTime2,
        PowerDownInterruptTime3,
        PowerDownInterruptTime4,
        PowerDownInterruptTime5,
        PowerDownInterruptTime6,
        PowerDownInterruptTime7,
        PowerDownInterruptTime8,
        PowerDownInterruptTime9,
        PowerFailureEOT,
        PowerFailureTime,
        PowerFailureTime_0,
        PowerSupply,
        Pressure,
        PressureBiLevelDown,
        PressureBiLevelMin,
        PressureBiLevelUp,
        PressureMaxLimit,
        PressureMinLimit,
        PressureOutOfLimit,
        PressureSensorDefect,
        ProgrammUpdateSystemStop,
        ProtocolMSGIsNoBolus,
        ProtocolMSGUF,
        PtdAuminc,
        PtdAuminceincuff,
        PtdAumindec,
        PtdPcwsmean,
        PtdPcwsysth,
        PtdPcwsystinc,
        PtdPumlmin,
        PtdPumlmininc,
        PulseCarat1,
        PulseCarat2,
        PumpActivity,
        PumpActivity0,
        PumpActivity1,
        PumpActivity2,
        RAMP_TIME,
        RC_Heidelberg_48,
        RC_Heidelberg_50,
        RC_Heidelberg_56,
        RC_Heidelberg_57,
        RC_Heidelberg_58,
        RC_Heidelberg_59,
        RC_Heidelberg_60,
        RC_Heidelberg_72,
        RC_Heidelberg_85,
        REMEDY_UNDERWAY,
        RESTART,
        RISE_TIME,
        RISE_TIME_PC,
        RISE_TIME_PC_AUTO_ON,
        RISE_TIME_SET2,
        RISE_TIME_SET3,
        RTClockDay,
        RTClockMonth,
        RTClockYear,
        RampDown,
        RampEndPressST,
        RampEndPressStep,
        RampLevelScanTime_SD,
        RampStartPressST,
        RampStartPressStep,
        RampTime,
        RampTraceTimeST,
        RampTraceTimeStep,
        RealTime,
        ResetSilenceDetached,
        RespRateAlarmDelay_SD,
        RespirationFrequencyAC,
        RespirationFrequencyDependend,
        RespirationFrequencyPC,
        RespirationFrequencyVC,
        RespirationRateMaxLimit,
        RespirationRateMinLimit,
        RespirationRatio1MaxLimit,
        RespirationRatio1MinLimit,
        RestPhaseOffMode,
        RestartStopEvent,
        RestartedHoursCounter,
        RestartedStartsCounter,
        RiseTimeReferenceEol,
        RiseTimeReferenceSet,
        RowFilterName1,
        SAFETY_VOLUME,
        SAFETY_VOLUME_INTERVAL,
        SAFETY_VOLUME_INTERVAL_SET2,
        SAFETY_VOLUME_INTERVAL_SET3,
        SAFETY_VOLUME_ON,
        SAFETY_VOLUME_ON_SET2,
        SAFETY_VOLUME_ON_SET3,
        SAFETY_VOLUME_SET2,
        SAFETY_VOLUME_SET3,
        SBRapidAdaption,
        SBstartStopInfo,
        SBstartStopInfo1,
        SBstartStopInfo2,
        SBstartStopInfo3,
        SBstartStopInfo4,
        SBstartStopInfo5,
        SBstartStopInfo6,
        SDLFGC04,
        SENSOR_FAULT,
        SHARP_BRAKING_1,
        SHARP_BRAKING_2,
        SIMV_ATi,
        SIMV_Druckniveau,
        SIMV_Druckniveau_2,
        SIMV_IAZ,
        SIMV_Rampe,
        SIMV_TinMinTe,
        SIMV_Tinsp,
        SIMV_Trigger,
        SIMV_V_InP_Tin,
        SIPLUS_ON,
        SOFT_PAP,
        SOFT_PAP_SET2,
        SOFT_PAP_SET3,
        SPEED_AXLE_1,
        SPEED_AXLE_2,
        SPEED_AXLE_3,
        SPEED_AXLE_4,
        SPEED_AXLE_5,
        SPEED_AXLE_6,
        SPEED_REFERENCE,
        STARTUP_ASB_DISPLAY_PMUS,
        STARTUP_ASB_DISPLAY_PMUS_SET2,
        STARTUP_ASB_DISPLAY_PMUS_SET3,
        STARTUP_EFLEX,
        STARTUP_EFLEX_LEVEL,
        STARTUP_EFLEX_LEVEL_SET2,
        STARTUP_EFLEX_LEVEL_SET3,
        STARTUP_EFLEX_SET2,
        STARTUP_EFLEX_SET3,
        STARTUP_IFLEX,
        STARTUP_IFLEX_LEVEL,
        STARTUP_IFLEX_LEVEL_SET2,
        STARTUP_IFLEX_LEVEL_SET3,
        STARTUP_IFLEX_SET2,
        STARTUP_IFLEX_SET3,
        STARTUP_INSP_SOFTSTART_PRESSURE,
        STARTUP_INSP_SOFTSTART_PRESSURE_SET2,
        STARTUP_INSP_SOFTSTART_PRESSURE_SET3,
        STARTUP_INSP_SOFTSTART_SETTING,
        STARTUP_INSP_SOFTSTART_SETTING_SET2,
        STARTUP_INSP_SOFTSTART_SETTING_SET3,
        STARTUP_INSP_SOFTSTART_SWITCH,
        STARTUP_INSP_SOFTSTART_SWITCH_SET2,
        STARTUP_INSP_SOFTSTART_SWITCH_SET3,
        STARTUP_INSP_SOFTSTART_TIME,
        STARTUP_INSP_SOFTSTART_TIME_SET2,
        STARTUP_INSP_SOFTSTART_TIME_SET3,
        STARTUP_MOISTURE,
        STARTUP_MOISTURE_SET2,
        STARTUP_MOISTURE_SET3,
        STARTUP_NIV_FINE_TOUCH,
        STARTUP_NIV_FINE_TOUCH_SET2,
        STARTUP_NIV_FINE_TOUCH_SET3,
        STARTUP_NIV_INTERVAL,
        STARTUP_NIV_INTERVAL_SET2,
        STARTUP_NIV_INTERVAL_SET3,
        STARTUP_NIV_SETTING,
        STARTUP_NIV_SETTING_SET2,
        STARTUP_NIV_SETTING_SET3,
        STARTUP_PATIENT_GENDER,
        STARTUP_PATIENT_GENDER_SET2,
        STARTUP_PATIENT_GENDER_SET3,
        STARTUP_PATIENT_HEIGHT,
        STARTUP_PATIENT_HEIGHT_SET2,
        STARTUP_PATIENT_HEIGHT_SET3,
        STARTUP_PATIENT_PBW,
        STARTUP_PATIENT_PBW_SET2,
        STARTUP_PATIENT_PBW_SET3,
        STARTUP_PATIENT_TIDAL_VOL,
        STARTUP_PATIENT_TIDAL_VOL_SET2,
        STARTUP_PATIENT_TIDAL_VOL_SET3,
        STARTUP_PATIENT_TYPE,
        STARTUP_PATIENT_TYPE_SET2,
        STARTUP_PATIENT_TYPE_SET3,
        STARTUP_P_MAN_INSP_SETTING,
        STARTUP_P_MAN_INSP_SETTING_SET2,
        STARTUP_P_MAN_INSP_SETTING_SET3,
        STARTUP_SET_OPTION,
        STARTUP_SET_OPTION_SET2,
        STARTUP_SET_OPTION_SET3,
        STARTUP_TRACHEA_TUBE_FINE_TOUCH,
        STARTUP_TRACHEA_TUBE_FINE_TOUCH_SET2,
        STARTUP_TRACHEA_TUBE_FINE_TOUCH_SET3,
        STARTUP_TRACHEA_TUBE_SETTING,
        STARTUP_TRACHEA_TUBE_SETTING_SET2,
        STARTUP_TRACHEA_TUBE_SETTING_SET3,
        SafetyVolume,
        SafetyVolumeAddPressure,
        SafetyVolumeAddPressureVC,
        SamplingFlowCarat1,
        SamplingFlowCarat2,
        SelfTestCartridgesTemp,
        SelfTestCartridgesUF,
        SelfTestZirkPress,
        SelftestCassUF,
        SelftestCassVacLimits,
        SelftestDesinfMix,
        SelftestDesinfTemp,
        SelftestInTempSensor,
        SelftestPressureLoss,
        SelftestSBBatt,
        SelftestTempSensorZirk,
        SendDateTime,
        SensorID,
        ServiceNote,
        SetApneaTime,
        SetBackupFrequency,
        SetExpirationRatio,
        SetExpiratoryTrigger,
        SetFallTime,
        SetInspirationTime,
        SetInspiratoryTrigger,
        SetModelId,
        SetRiseTime,
        SetTherapySetMode,
        SetupPressureOffset,
        ShowTlvEolTest,
        SleepOnSignalStart_SD,
        SolidsUsedIncreasedFlow,
        Spare4,
        SpirometryWayBack,
        SpontaneousMandatoryControl,
        Sprache,
        Sprache2,
        StateDepotAktiv,
        StatusbitAZAutotriggerbremse,
        StatusbitAZInspirationHochdruck,
        StatusbitAZPatGetriggert,
        StatusbitAZTriggerschwelleoderLeckage,
        StatusbitRTAktualisierung,
        StatusbitRTGleicheWerte,
        StatusbitRTHoherWert,
        StatusbitRTLeckage,
        StatusbitRTMesserror,
        StatusbitRTNichtMessbar,
        StatusbitRTNiedrigerWert,
        StatusbitRTNullwerte,
        StatusbitRTNullwerte2,
        StatusbitRTPatGetriggert,
        StatusbitRTUnplausibel,
        StatusbitRTVarianz,
        SuperVac,
        SussSelfTest,
        SwitchI2EActiveID,
        TARGET_VOLUME,
        TARGET_VOLUME_SET2,
        TARGET_VOLUME_SET3,
        TARGET_VOLUME_SPEED,
        TARGET_VOLUME_SPEED_SET2,
        TARGET_VOLUME_SPEED_SET3,
        TCCTemp,
        TGSMessage,
        THERAPY_MODE_SET2,
        THERAPY_MODE_SET3,
        TI,
        TIME_OR_RATIO,
        TI_AUTO_ON,
        TI_MAXIMAL,
        TI_MAX_SPONT,
        TI_MINIMAL,
        TI_MIN_SPONT,
        TLV_AllowedLanguages,
        TRACTION_FORCE_OVERWRITE,
        TRIGGER_EXP,
        TRIGGER_INSP,
        TRIGGER_LOCKOUT,
        TRIGGER_LOCKOUT_SET2,
        TRIGGER_LOCKOUT_SET3,
        TSR,
        TS_MAX,
        TS_MAX_APNOE,
        TS_MAX_PS,
        TV_MAXIMAL,
        TV_MINIMAL,
        TV_TARGET,
        TWSOpen,
        TaskImplementedByDevice,
        Tcd,
        TemperaturFallSystemStop,
        TestPulseMode,
        TherapyId,
        TherapyModeOperator,
        TherapyModeSessionStartType,
        TherapyModeSource,
        TherapyPressure,
        TidalVolume,
        TidalVolumeMaxLimit,
        TidalVolumeMinLimit,
        TidalVolumeVC,
        Tim,
        TimeManualSet,
        TimeStampDay,
        TimeStampHour,
        TimeStampMinute,
        TimeStampMonth,
        TimeStampSecond,
        TimeStampYear,
        Tis,
        Tnd,
        TypeOfRadiation,
        UFPressureOverranged,
        USystem,
        Umdrehungen,
        UnitPumpCyclesCounter,
        UserDefinedText1,
        UserDefinedText2,
        UserDefinedText3,
        UserDefinedText4,
        UserDefinedText5,
        UserDefinedText6,
        UserSetting10DataTime,
        UserSetting10Exists,
        UserSetting11DataTime,
        UserSetting11Exists,
        UserSetting12DataTime,
        UserSetting12Exists,
        UserSetting13DataTime,
        UserSetting13Exists,
        UserSetting14DataTime,
        UserSetting14Exists,
        UserSetting15DataTime,
        UserSetting15Exists,
        /// <summary>
        /// The fifteen UserSetting pairs sort as text, so UserSetting10 to UserSetting15 come
        /// before UserSetting1 and a slot number cannot be turned into a value by arithmetic.
        /// UserSetting1DataTime is 2252, and in each pair Exists is DataTime + 1.
        /// </summary>
        UserSetting1DataTime,
        UserSetting1Exists,
        UserSetting2DataTime,
        UserSetting2Exists,
        UserSetting3DataTime,
        UserSetting3Exists,
        UserSetting4DataTime,
        UserSetting4Exists,
        UserSetting5DataTime,
        UserSetting5Exists,
        UserSetting6DataTime,
        UserSetting6Exists,
        UserSetting7DataTime,
        UserSetting7Exists,
        UserSetting8DataTime,
        UserSetting8Exists,
        UserSetting9DataTime,
        UserSetting9Exists,
        VALUE_X,
        VALUE_XYZ_SUM,
        VALUE_Y,
        VALUE_Z,
        VCV_Druckniveau,
        VCV_Frequenz,
        VCV_TinMinTin,
        VCV_Tinsp,
        VD_Spulendruck,
        VEHICLENUMBER_UPDATE,
        VEHICLESPEED_APPROXIMATION_1,
        VEHICLESPEED_APPROXIMATION_2,
        VEHICLESPEED_APPROXIMATION_3,
        VEHICLESPEED_APPROXIMATION_4,
        VEHICLESPEED_APPROXIMATION_5,
        VEHICLESPEED_APPROXIMATION_6,
        VEHICLESPEED_POSSIBLE_ACTIVE,
        VEHICLESPEED_REFERENCE_FOR_APPROXIMATION,
        VEHICLE_HPMAX_UPDATE,
        VEHICLE_PMAX_UPDATE,
        VEheparinpumpeausgeloesstremoved,
        VG_EXP_TIME,
        VG_MAX_PC_CYCLES,
        VG_PRESSURE_INCREMENT,
        VOLUME_GUARANTEE_GLOBAL_ON,
        VOLUME_GUARANTEE_ON,
        VenousClipDisconnected,
        VentilationMode,
        VentilationModeDescriptive,
        VoltagePowerSupplyReading,
        WTHumidity,
        WTPower,
        WTSpeedSyringe,
        WTTempErrorTime,
        WTTempSyringe,
        WTTempTime,
        WTTimeNoDataPending,
        WTTimeNoDataPending0,
        WeatherTemp,
        WetCycleEnd,
        WetCycleStart,
        Zieltyp,
        /// <summary>
        /// realMSG sorts last because lowercase letters follow all uppercase ones, and its value is
        /// 2312. The language accepts any int cast to DataName, so a value below 0 or above
        /// CHANNELCOUNT's 2313 gives an unnamed DataName that Enum.IsDefined rejects.
        /// </summary>
        realMSG,
        // Names of the domain model (004) parameter tables
        CHANNELCOUNT,
        // Other names of the members above
        ACTIVE_SET = ActiveSet,
        /// <summary>
        /// Each member from here sets its value to an existing member, so it adds a second name,
        /// not a new number: ALARM_LEAKAGE equals AlarmLeakage, 277. Enum.Parse accepts either
        /// name, but turning 277 back into text may give either one. A switch cannot have case
        /// labels for both names of one value, and Enum.GetValues lists such a value once per name.
        /// </summary>
        ALARM_LEAKAGE = AlarmLeakage,
        /// <summary>
        /// Birthday at 201 has five names in all: its own, DataPatientBirthday, DnPatBirthday,
        /// Patient_Birthday and PATIENT_DATE_OF_BIRTH. PatientId, FirstName and LastName each have
        /// three second names, and Gender has two.
        /// </summary>
        DataPatientBirthday = Birthday,
        DataPatientBirthdayDay = BirthdayDay,
        DataPatientBirthdayMonth = BirthdayMonth,
        DataPatientBirthdayYear = BirthdayYear,
        DataPatientCity = City,
        DataPatientCountry = Country,
        DataPatientFirstName = FirstName,
        DataPatientGender = Gender,
        DataPatientLastName = LastName,
        DataPatientName = FullName,
        DataPatientNumber = PatientId,
        DataPatientPhone = PhoneNumber,
        DataPatientPostCode = Zipcode,
        DataPatientStreet = Street,
        DnPatBirthday = Birthday,
        DnPatLastName = LastName,
        DnPatPersonalNumber = PatientId,
        /// <summary>
        /// A second name and its original are equal, so Nachname and LastName both stand for 198.
        /// Removing a second name changes no value but stops Enum.Parse from accepting that name.
        /// </summary>
        Nachname = LastName,
        Patient_Birthday = Birthday,
        PATIENT_DATE_OF_BIRTH = Birthday,
        Patient_FirstName = FirstName,
        Vorname = FirstName,
        GENDER = Gender,
        INSPIRATION_TIME = InspirationTime,
        INSPIRATION_TIME_MAX = InspirationTimeMax,
        /// <summary>
        /// IPAP and PEEP stand for 61 and 62. PEEP_SET2, PEEP_SET3 and NIV_PEEP are separate
        /// members with their own values.
        /// </summary>
        IPAP = Ipap,
        MINUTE_VOLUME = MinuteVolume,
        PEEP = Peep,
        Patient_Id = PatientId,
        /// <summary>
        /// THERAPY_MODE is 292. A member added after it without an explicit value would take 293
        /// and share TurbineRunning's number, so new members without an explicit value belong
        /// before this block.
        /// </summary>
        THERAPY_MODE = TherapyMode
    }
}
