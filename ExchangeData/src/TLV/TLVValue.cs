/*
 * Declares the integer codes carried as values in the TLV exchange data: device events and alarms,
 * error codes, units, therapy modes, set names, plot and screen selectors, and power, battery and
 * humidifier states. Every type is a plain int-based enum with no methods, so a received number
 * becomes a member by a cast. That cast never fails: a number with no declared member keeps its
 * value, Enum.IsDefined returns false for it, and ToString prints the digits. Several enums give
 * one value more than one name; such names compare equal, and only one of them may appear as a
 * case label in a given switch. Many enums keep a first consecutive run and then further members
 * in a separate numeric block such as 100, 1000 or 10000 upward.
 */
namespace ExchangeData.TLV
{
	/// <summary>
	/// Event codes; a default-initialized field reads NoEvent because its value is 0.
	/// </summary>
	public enum ValuesEvent
	{
		NoEvent = 0,

		Therapy_Start = 1,
		Therapy_End = 2,
		Device_On = 3,
		Device_Off = 4,
		MainSwitch_On = 5,
		MainSwitch_Off = 6,
		Keylock_On = 7,
		Keylock_Off = 8,
		Accutest_Start = 9,
		Accutest_Ende = 10,
		SetFactory = 11,
		DateTimeChange = 12,
		AnnulEvent = 13,
		AnnulConti = 14,
		Source_Accu = 15,
		Source_DC = 16,
		ChargeAccu_Start = 17,
		ChargeAccu_Ende = 18,
		ChargeAccu_Pause = 19,
		ChargeAccu_Resume = 20,
		ParmeterChange = 21,
		AccuProtectionWakeup = 22,
		StartShutDown = 23,
		Error_On = 24,
		Error_Off = 25,

		/// <summary>
		/// Each Alarm..._On member from here to AlarmTakeBreath takes three consecutive values in
		/// On, Off, Confirmed order, so for an On value v, Off is v + 1 and Confirmed is v + 2; for
		/// example AlarmApnea_On is 62, _Off 63 and _Confirmed 64.
		/// </summary>
		AlarmPressureHigh_On = 26,
		AlarmPressureHigh_Off = 27,
		AlarmPressureHigh_Confirmed = 28,
		AlarmPressureLow_On = 29,
		AlarmPressureLow_Off = 30,
		AlarmPressureLow_Confirmed = 31,
		AlarmFrequenceHigh_On = 32,
		AlarmFrequenceHigh_Off = 33,
		AlarmFrequenceHigh_Confirmed = 34,
		AlarmFrequenceLow_On = 35,
		AlarmFrequenceLow_Off = 36,
		AlarmFrequenceLow_Confirmed = 37,
		AlarmVolumeHigh_On = 38,
		AlarmVolumeHigh_Off = 39,
		AlarmVolumeHigh_Confirmed = 40,
		AlarmVolumeLow_On = 41,
		AlarmVolumeLow_Off = 42,
		AlarmVolumeLow_Confirmed = 43,
		AlarmFio2High_On = 44,
		AlarmFio2High_Off = 45,
		AlarmFio2High_Confirmed = 46,
		AlarmFio2Low_On = 47,
		AlarmFio2Low_Off = 48,
		AlarmFio2Low_Confirmed = 49,
		AlarmAmvHigh_On = 50,
		AlarmAmvHigh_Off = 51,
		AlarmAmvHigh_Confirmed = 52,
		AlarmAmvLow_On = 53,
		AlarmAmvLow_Off = 54,
		AlarmAmvLow_Confirmed = 55,
		AlarmSpO2Low_On = 56,
		AlarmSpO2Low_Off = 57,
		AlarmSpO2Low_Confirmed = 58,
		AlarmOverpressure_On = 59,
		AlarmOverpressure_Off = 60,
		AlarmOverpressure_Confirmed = 61,
		AlarmApnea_On = 62,
		AlarmApnea_Off = 63,
		AlarmApnea_Confirmed = 64,
		AlarmLeakage_On = 65,
		AlarmLeakage_Off = 66,
		AlarmLeakage_Confirmed = 67,
		AlarmCheckExspirationvalve_On = 68,
		AlarmCheckExspirationvalve_Off = 69,
		AlarmCheckExspirationvalve_Confirmed = 70,
		AlarmCheckMeasureringtube_On = 71,
		AlarmCheckMeasureringtube_Off = 72,
		AlarmCheckMeasureringtube_Confirmed = 73,
		AlarmStenose_On = 74,
		AlarmStenose_Off = 75,
		AlarmStenose_Confirmed = 76,
		AlarmDisconnection_On = 77,
		AlarmDisconnection_Off = 78,
		AlarmDisconnection_Confirmed = 79,
		AlarmDevice_On = 80,
		AlarmDevice_Off = 81,
		AlarmDevice_Confirmed = 82,

		AlarmAccuEmpty_On = 83,
		AlarmAccuEmpty_Off = 84,
		AlarmAccuEmpty_Confirmed = 85,
		AlarmAccuLow_On = 86,
		AlarmAccuLow_Off = 87,
		AlarmAccuLow_Confirmed = 88,
		AlarmAccuError_On = 89,
		AlarmAccuError_Off = 90,
		AlarmAccuError_Confirmed = 91,

		AlarmDCLost_On = 92,
		AlarmDCLost_Off = 93,
		AlarmDCLost_Confirmed = 94,

		AlarmExpVolumeHigh_On = 95,
		AlarmExpVolumeHigh_Off = 96,
		AlarmExpVolumeHigh_Confirmed = 97,
		AlarmExpVolumeLow_On = 98,
		AlarmExpVolumeLow_Off = 99,
		AlarmExpVolumeLow_Confirmed = 100,


		AlarmPressureToLongHigh_On = 101,
		AlarmPressureToLongHigh_Off = 102,
		AlarmPressureToLongHigh_Confirmed = 103,

		AlarmSavetyCycleActiv_On = 104,
		AlarmSavetyCycleActiv_Off = 105,
		AlarmSavetyCycleActiv_Confirmed = 106,

		AlarmVolumeProtectionFail_On = 107,
		AlarmVolumeProtectionFail_Off = 108,
		AlarmVolumeProtectionFail_Confirmed = 109,

		AlarmAccuMode_On = 110,
		AlarmAccuMode_Off = 111,
		AlarmAccuMode_Confirmed = 112,

		AlarmOverCurrentProtection_On = 113,
		AlarmOverCurrentProtection_Off = 114,
		AlarmOverCurrentProtection_Confirmed = 115,

		/// <summary>
		/// A single event placed between alarm triples; the three-value step does not apply to it.
		/// </summary>
		Accutest_write = 116,

		Therapy_Start_Request = 117,
		Therapy_End_Request = 118,

		AlarmCheckTubeSystem_On = 119,
		AlarmCheckTubeSystem_Off = 120,
		AlarmCheckTubeSystem_Confirmed = 121,


		AlarmSpO2High_On = 122,
		AlarmSpO2High_Off = 123,
		AlarmSpO2High_Confirmed = 124,
		AlarmHeartRateLow_On = 125,
		AlarmHeartRateLow_Off = 126,
		AlarmHeartRateLow_Confirmed = 127,
		AlarmHeartRateHigh_On = 128,
		AlarmHeartRateHigh_Off = 129,
		AlarmHeartRateHigh_Confirmed = 130,
		AlarmSpO2Sensor_On = 131,
		AlarmSpO2Sensor_Off = 132,
		AlarmSpO2Sensor_Confirmed = 133,
		AlarmFiO2Sensor_On = 134,
		AlarmFiO2Sensor_Off = 135,
		AlarmFiO2Sensor_Confirmed = 136,

		AlarmCriticalFaultMotorDriver_On = 137,
		AlarmCriticalFaultMotorDriver_Off = 138,
		AlarmCriticalFaultMotorDriver_Confirmed = 139,
		AlarmZeroSystemFlow_On = 140,
		AlarmZeroSystemFlow_Off = 141,
		AlarmZeroSystemFlow_Confirmed = 142,
		AlarmBreakCurrentActive_On = 143,
		AlarmBreakCurrentActive_Off = 144,
		AlarmBreakCurrentActive_Confirmed = 145,

		/// <summary>
		/// Five single events, 146 to 150, sit between alarm triples, so the On/Off/Confirmed
		/// offsets do not hold across this run.
		/// </summary>
		Humidifier_Detect = 146,
		Humidifier_Removed = 147,
		Humidifier_On = 148,
		Humidifier_Off = 149,
		Humidifier_FaultOC = 150,

		AlarmLeakageToLow_On = 151,
		AlarmLeakageToLow_Off = 152,
		AlarmLeakageToLow_Confirmed = 153,

		AlarmMinimumMotorSpeed_On = 154,
		AlarmMinimumMotorSpeed_Off = 155,
		AlarmMinimumMotorSpeed_Confirmed = 156,

		AlarmVentilationSecureOff_On = 157,
		AlarmVentilationSecureOff_Off = 158,
		AlarmVentilationSecureOff_Confirmed = 159,

		AlarmPressureSensor_On = 160,
		AlarmPressureSensor_Off = 161,
		AlarmPressureSensor_Confirmed = 162,
		AlarmFlowSensor_On = 163,
		AlarmFlowSensor_Off = 164,
		AlarmFlowSensor_Confirmed = 165,

		CounterChangedByPc = 166,

		HumidifierStateChange = 167,
		AlarmHumidifierFault_On = 168,
		AlarmHumidifierFault_Off = 169,
		AlarmHumidifierFault_Confirmed = 170,

		Therapy_AutoStart = 171,
		Therapy_AutoStop = 172,

		LanguageVersionChange = 173,

		AlarmAirRecycling_On = 174,
		AlarmAirRecycling_Off = 175,
		AlarmAirRecycling_Confirmed = 176,
		AlarmMotorBrake_On = 177,
		AlarmMotorBrake_Off = 178,
		AlarmMotorBrake_Confirmed = 179,

		/// <summary>
		/// No member uses 180 to 182, so a logged 181 casts to an unnamed value whose ToString is
		/// "181".
		/// </summary>
		LogsDeleted = 183,
		AlarmFlowTooHigh_On = 184,
		AlarmFlowTooHigh_Off = 185,
		AlarmFlowTooHigh_Confirmed = 186,
		AlarmFlowTooLow_On = 187,
		AlarmFlowTooLow_Off = 188,
		AlarmFlowTooLow_Confirmed = 189,
		AlarmTakeBreath_On = 190,
		AlarmTakeBreath_Off = 191,
		AlarmTakeBreath_Confirmed = 192,
		// Names the other parts use
		AKKAukinAusUeberlast = 10000,
		AKKU_discharged__Off = 10001,
		AKKU_discharged__On = 10002,
		AKKU_not_charging = 10003,
		AKKU_not_connected = 10004,
		AKKU_not_connected0 = 10005,
		AKKU_not_connected00 = 10006,
		AKKU_not_connected0_0 = 10007,
		AKKU_not_connected_0 = 10008,
		AKKauKimAufAntriebUeberlast = 10009,
		AKKauKinAufOberTempAusbKm1 = 10010,
		AKKauKinAufOberTempAusbKm2 = 10011,
		AKKauKinAufOberTempAusbSMD = 10012,
		A_KA_E_UK_OT_S = 10013,
		Activeredundantsystemfilecompletelydestroyed__Off = 10014,
		Activeredundantsystemfilecompletelydestroyed__On = 10015,
		Akkupolung = 10016,
		Akkusensorfehler = 10017,
		AlarmModificationsetparameterblockFanalgang = 10018,
		ArithmeticErrorAKKauchaufUeberschritten1 = 10019,
		ArithmeticErrorAKKaufholBedarfUeberlauf = 10020,
		ArithmeticErrorDivoverflowFaktorZielKonzSpezckCalculation = 10021,
		ArithmeticErroroverflowbeiChargefactorCalculation__Off = 10022,
		ArithmeticErroroverflowbeiChargefactorCalculation__On = 10023,
		BP_ZP_Falsche_Richtung = 10024,
		Blutpumpemotorsynchronmode = 10025,
		CANCommunicationBuserrorerrordataareaCheck__Off = 10026,
		CANCommunicationBuserrorerrordataareaCheck__On = 10027,
		ChargeMode_120 = 10028,
		ChargeMode_setpoint_equal_120 = 10029,
		ChargingStationNotAccessible__bei_InSCO__Off = 10030,
		ChargingStationNotAccessible__bei_InSCO__On = 10031,
		Compact_flash_parameter_file_checksum_error_2nd_is_better = 10032,
		Compact_flash_parameter_file_checksum_error_ignored = 10033,
		Compact_flash_parameter_file_checksum_error_normal_file_also_faulty = 10034,
		Compact_flash_parameter_file_checksum_ok_2nd_is_better = 10035,
		Compact_flash_parameter_file_content_error = 10036,
		ConnectTherapyagain = 10037,
		ControlRangeChanged = 10038,
		CriticalerrorUnknow__Off = 10039,
		CriticalerrorUnknow__On = 10040,
		DEPOTYaufbereitungFailed = 10041,
		Dateisystemfehler__Off = 10042,
		Dateisystemfehler__On = 10043,
		DatenimARAMchanged__Off = 10044,
		DatenimARAMchanged__On = 10045,
		DebuggingdataareaCheck__Off = 10046,
		DebuggingdataareaCheck__On = 10047,
		Device_Modificationdetected__Off = 10048,
		Device_Modificationdetected__On = 10049,
		Devicedatabuscriticalerrorareaaccessbus__Off = 10050,
		Devicedatabuscriticalerrorareaaccessbus__On = 10051,
		ErrorSupply = 10052,
		ErrornochsamePwithBrakechopper = 10053,
		ErroroccuredinthemainmenuareaSensiblePatientendataareaCheck__Off = 10054,
		ErroroccuredinthemainmenuareaSensiblePatientendataareaCheck__On = 10055,
		ErroroccuredonthepatientsAkkuexperimental__Off = 10056,
		ErroroccuredonthepatientsAkkuexperimental__On = 10057,
		ErroroccuredonthepatientsAkkus__Off = 10058,
		ErroroccuredonthepatientsAkkus__On = 10059,
		ErroroccuredonthepatientsNetzteil__Off = 10060,
		ErroroccuredonthepatientsNetzteil__On = 10061,
		ErroroccuredonthepatientsPrimarybatteries__Off = 10062,
		ErroroccuredonthepatientsPrimarybatteries__On = 10063,
		ErroroccuredonthepatientsPruefung__Off = 10064,
		ErroroccuredonthepatientsPruefung__On = 10065,
		ErtsteTherapiestartaufdatum__Start = 10066,
		Failure = 10067,
		Fehler__Systemstoerung_____Off = 10068,
		Fehler__Systemstoerung_____On = 10069,
		FlagNichtswiederAkkubereitversehentlichgesetzt__Off = 10070,
		FlagNichtswiederAkkubereitversehentlichgesetzt__On = 10071,
		GSRCounterExceeded = 10072,
		GeraetdurchproprietaerenCompactflashErmittelt__Off = 10073,
		GeraetdurchproprietaerenCompactflashErmittelt__On = 10074,
		GeraeteparameterzerstoertgeraetstehtnichtzurVerfuegung__Off = 10075,
		GeraeteparameterzerstoertgeraetstehtnichtzurVerfuegung__On = 10076,
		Gradsignalalonealarmlasttoolongandtheunitisswitchedoff = 10077,
		HardwareSystemdruckSBtesthighvacstatisch1Bar_pneu1__Off = 10078,
		HardwareSystemdruckSBtesthighvacstatisch1Bar_pneu1__On = 10079,
		HardwareSystemdruckSBtestlowvacausgehend__Off = 10080,
		HardwareSystemdruckSBtestlowvacausgehend__On = 10081,
		HardwareSystemdruckSBtestlowvacstatisch50mbar__Off = 10082,
		HardwareSystemdruckSBtestlowvacstatisch50mbar__On = 10083,
		HeadlightTypeChanged = 10084,
		HeadlightVerticalChanged = 10085,
		HighBattery = 10086,
		Imin_HighTemp__Off = 10087,
		Imin_HighTemp__On = 10088,
		LowBattery = 10089,
		MO_occured_while_WTW_was_still_running = 10090,
		MessungenSystemdruckverlustnichtmoeglich__Off = 10091,
		MessungenSystemdruckverlustnichtmoeglich__On = 10092,
		Modeofunitismodesetback = 10093,
		MotorTWTbefindetsichnichtinderRuhelage__Off = 10094,
		MotorTWTbefindetsichnichtinderRuhelage__On = 10095,
		MotorstoerungMotorklemmt__Off = 10096,
		MotorstoerungMotorklemmt__On = 10097,
		NichtswiederAkkubereit__Off = 10098,
		NichtswiederAkkubereit__On = 10099,
		NoAKKU = 10100,
		NoPowerCharge = 10101,
		Nuear_InSOPOmax__Off = 10102,
		Nuear_InSOPOmax__On = 10103,
		OperationTimeValueReset = 10104,
		OperatorSessionStarted = 10105,
		P_EpeaktoogrootForWhmax__Off = 10106,
		P_EpeaktoogrootForWhmax__On = 10107,
		/// <summary>
		/// No member uses 10108 or 10109; the run resumes here at 10110.
		/// </summary>
		Patient_weight_is_out_of_valid_range_should_never_appear = 10110,
		Polarsystemneutral = 10111,
		Power_failure = 10112,
		Power_failure0 = 10113,
		Power_failure_10min = 10114,
		Power_up = 10115,
		Power_up0 = 10116,
		Power_up_30min = 10117,
		PowerfailureLithiumBatteryWritingdataintoEEPROM = 10118,
		PowerupAKKUu_SOCu_noBatterydefektSetU_SOC07vee = 10119,
		PressureAtTVP = 10120,
		Protokollfehler_Zeitueberschreitung = 10121,
		SB_SEM_Rueckstellen = 10122,
		SOCalarmsetUSERinformationnecessary__Off = 10123,
		SOCalarmsetUSERinformationnecessary__On = 10124,
		SafetyMessage = 10125,
		SafetyMessageDialyzatweyrecirkulation_active = 10126,
		SafetyMessageSofor_active = 10127,
		SafetyMessage_acknowledged = 10128,
		SafetyMessage_acknowledged0 = 10129,
		SafetyMessagecontinuetherapybyUSER = 10130,
		SoftwareUpdateStarted = 10131,
		Softwareversionnichtkompatiblezuderhardware = 10132,
		Sophonabortedsincebloodpumpstarted = 10133,
		Sophonabortedsincebloodpumpstarted0 = 10134,
		Start_Hydraulicstest = 10135,
		StoConfirmation = 10136,
		StoResetButton = 10137,
		StoSalineB = 10138,
		Str_voeloewrTemperaturbereich__Off = 10139,
		Str_voeloewrTemperaturbereich__On = 10140,
		StrelctorIndukMotorisamLaufeobwohlesbereitsausgeschaltetist = 10141,
		StromversorgungunterbrochenInBetriebLadebetriebAkku_Control_zu_niedrig__Off = 10142,
		StromversorgungunterbrochenInBetriebLadebetriebAkku_Control_zu_niedrig__On = 10143,
		StromversorgungunterbrochenRestlaufzeitca15minuten__Off = 10144,
		StromversorgungunterbrochenRestlaufzeitca15minuten__On = 10145,
		StromversorgungunterbrochenRestlaufzeitca2Stunden__Off = 10146,
		StromversorgungunterbrochenRestlaufzeitca2Stunden__On = 10147,
		StromversorgungunterbrochenRestlaufzeitca30minuten__Off = 10148,
		StromversorgungunterbrochenRestlaufzeitca30minuten__On = 10149,
		SuperVac = 10150,
		TemperaturmessungnichtmoeglichWetterstation1_und_KableguideSensor2__Off = 10151,
		TemperaturmessungnichtmoeglichWetterstation1_und_KableguideSensor2__On = 10152,
		TemperaturmessungnichtmoeglichWetterstation2_und_KableguideSensor3__Off = 10153,
		TemperaturmessungnichtmoeglichWetterstation2_und_KableguideSensor3__On = 10154,
		Temperaturstoerung__Off = 10155,
		Temperaturstoerung__On = 10156,
		Thegoodnessfactorverificationorvalueisoutofthespecified__Off = 10157,
		Thegoodnessfactorverificationorvalueisoutofthespecified__On = 10158,
		Therapiedatenzerstoertpatientenistzubetreuen0__Off = 10159,
		Therapiedatenzerstoertpatientenistzubetreuen0__On = 10160,
		Therapiedatenzerstoertpatientenistzubetreuen__Off = 10161,
		Therapiedatenzerstoertpatientenistzubetreuen__On = 10162,
		ThisSoftwareIs_AMT_FUTURE_FEATURE_Only = 10163,
		UF_Rate_is_Zero_should_never_happen = 10164,
		UngueltigerCRC16imAkkuspeicher__Off = 10165,
		UngueltigerCRC16imAkkuspeicher__On = 10166,
		VPUTimeout2meter = 10167,
		V_out_max_exeeded__Off = 10168,
		V_out_max_exeeded__On = 10169,
		VenousPressureIsOutOfLimits = 10170,
		Zeitueberschreitung__Off = 10171,
		Zeitueberschreitung__On = 10172,
		arithmeticerrorLadefaktor__Off = 10173,
		arithmeticerrorLadefaktor__On = 10174,
		arithmeticerrorPressurecalculation = 10175,
		aufholbedarfexcessivne__Off = 10176,
		aufholbedarfexcessivne__On = 10177,
		bolus_given__bei_InSCO = 10178,
		brakeshoprefipcaswellbecauselocaltestoftmpendlesstransaktionA01HtoA09H = 10179,
		grosserAufholversuchwegenNichtAusheilung = 10180,
		insertconnectDialyzator = 10181,
		no_AKKU_left_on_Battery_Bay = 10182,
		no_AKKU_left_on_Battery_Bay0 = 10183,
		no_AKKU_right_on_Battery_Bay = 10184,
		no_AKKU_right_on_Battery_Bay0 = 10185,
		no_AKKU_right_on_Battery_Bay1 = 10186,
		operatorabortequalsemergencystop = 10187,
		operatorabortequalsemergencystop0 = 10188,
		power_outage_Timeout_10min = 10189,
		power_outage_Timeout_30min = 10190,
		ruptureoneofthecartridges = 10191,
		safetyMessagetherapyisinterrupted = 10192,
		sleep = 10193,
		thereisfailurenochangebutscriptcorrect = 10194,
		// Other names of the members above
		// The device's parameter change event, which the event log reads with the parameter
		// snapshot before it.
		ParaChanged = ParmeterChange,
		/// <summary>
		/// Both aliases equal 21. Enum.Parse of either name yields that value, ToString on 21 may
		/// print any of the three names, and a switch can hold only one of them as a case label.
		/// </summary>
		ParameterData_Changed_Modul = ParmeterChange
	}

	/// <summary>
	/// 0 and 1 are the original pair; 2 to 5 are separate values, so Off (5) does not compare equal
	/// to Disable (2).
	/// </summary>
	public enum ValuesFiO2Monitoring
	{
		FiO2_Internal = 0,
		FiO2_External = 1,
		// Spellings of the 004 parameter tables with no counterpart above
		Disable = 2,
		Enable = 3,
		FiO2Var = 4,
		Off = 5,
	}
	/// <summary>
	/// A default-initialized field reads FiO2_NotPresent (0).
	/// </summary>
	public enum ValuesFiO2SensorState
	{
		FiO2_NotPresent = 0,
		FiO2_NotCalibrated = 1,
		FiO2_Running = 2,
	}
	/// <summary>
	/// Custom is 15, outside the 0 to 3 run, so a range check from FlexLevelOff to FlexLevelHigh
	/// excludes it.
	/// </summary>
	public enum ValuesFlexLevel
	{
		FlexLevelOff = 0,
		FlexLevelLow = 1,
		FlexLevelNormal = 2,
		FlexLevelHigh = 3,
		FlexLevelCustom = 15,
	}
	/// <summary>
	/// Values start at 1, so default(ValuesFlowPattern) is 0, which no member names.
	/// </summary>
	public enum ValuesFlowPattern
	{
		FlowPattern_1 = 1,
		FlowPattern_2 = 2,
		FlowPattern_3 = 3,
		FlowPattern_4 = 4,
		FlowPattern_5 = 5,
	}
	/// <summary>
	/// Each nonzero code except Error_Humidifier_UnKnown is a distinct single bit. Combining two
	/// with OR gives an unnamed value: Fuse | HeatingPlate is 1 | 8 = 9, whose ToString is "9"
	/// because the enum carries no Flags attribute.
	/// </summary>
	public enum ValuesHumidifierErrorCode
	{
		Error_Humidifier_No = 0,
		Error_Humidifier_Fuse = 1,
		Error_Humidifier_Communication = 2,
		Error_Humidifier_TemperatureSensor = 4,
		Error_Humidifier_HeatingPlate = 8,
		Error_Humidifier_HeatingTube = 16,
		Error_Humidifier_OperatingVoltage = 32,
		/// <summary>
		/// 0xFF is 255, which also has every listed bit set, so a test such as (code &amp;
		/// Error_Humidifier_Fuse) != 0 is true for UnKnown as well. OR-ing all six bits gives only
		/// 63.
		/// </summary>
		Error_Humidifier_UnKnown = 0xFF,
	}
	/// <summary>
	/// Levels 1 to 5 equal their numbers; Auto is 31, and 0 has no name.
	/// </summary>
	public enum ValuesHumidifierLevel
	{
		Humidifier_Level_1 = 1,
		Humidifier_Level_2 = 2,
		Humidifier_Level_3 = 3,
		Humidifier_Level_4 = 4,
		Humidifier_Level_5 = 5,
		Humidifier_Level_Auto = 31,
	}
	/// <summary>
	/// Shares 0 to 3 (NotDetect, Off, Standby, On) with ValuesHumidifierStatus, so casting one to
	/// the other keeps those meanings. Value 4 differs: Error here, HumidifierAccuPaused there.
	/// </summary>
	public enum ValuesHumidifierState
	{
		HumidifierState_NotDetect = 0,
		HumidifierState_Off = 1,
		HumidifierState_Standby = 2,
		HumidifierState_On = 3,
		HumidifierState_Error = 4,
	}
	public enum ValuesHumidifierStatus
	{
		HumidifierNotDetect = 0,
		HumidifierOff = 1,
		HumidifierStandby = 2,
		HumidifierOn = 3,
		HumidifierAccuPaused = 4,
		HumidifierEmergencyStop = 5,
		HumidifierFaultOC = 6,
		HumidifierFaultHW = 7,
		HumidifierPaused = 8,
		// Names the other parts use
		CommunicationError = 100,
		HumidifierConnectedBayconRaceway = 101,
		HumidifierDisabled = 102,
		HumidifierDisabledNoTherapy = 103,
		HumidifierDisabledReleaseMode = 104,
		HumidifierDisabledServiceMode = 105,
		HumidifierDisabledStandbyDevice = 106,
		OptionNotAvailable = 107,
		Unknown = 108
	}
	/// <summary>
	/// Auto takes 6, so from there on each numbered name is one below its value.
	/// TriggerSensitivity_6 is 7, and casting 6 yields Auto; stepping up by one from
	/// TriggerSensitivity_5 lands on Auto rather than on _6.
	/// </summary>
	public enum ValuesInspirationTriggerSensitivity
	{
		TriggerSensitivity_Off = 0,
		TriggerSensitivity_1 = 1,
		TriggerSensitivity_2 = 2,
		TriggerSensitivity_3 = 3,
		TriggerSensitivity_4 = 4,
		TriggerSensitivity_5 = 5,
		TriggerSensitivity_Auto = 6,
		TriggerSensitivity_6 = 7,
		TriggerSensitivity_7 = 8,
		TriggerSensitivity_8 = 9,
		TriggerSensitivity_9 = 10,
		TriggerSensitivity_10 = 11,
	}
	/// <summary>
	/// Each id is a large, non-consecutive number that does not follow declaration order. A stored
	/// id has to equal one of these values exactly; any other number still casts, but to an unnamed
	/// value.
	/// </summary>
	public enum ValuesLanguageId
	{
		English = 6778469,
		German = 7693668,
		Italian = 6386793,
		Polish = 7106416,
		Spanish = 6385779,
		Greek = 7105637,
		Turkish = 7501172,
		Slovak = 7040115,
		Chinese = 7301242,
		French = 6386278,
		Vietnamese = 6646134,
		Portuguese = 7499632,
	}
	/// <summary>
	/// A default-initialized field reads SwivelLeakage (0).
	/// </summary>
	public enum ValuesMaskLeakageType
	{
		SwivelLeakage = 0,
		MaskLeakageType1 = 1,
		MaskLeakageType2 = 2,
		MaskLeakageType3 = 3,
		// Spellings of the 004 parameter tables with no counterpart above
	}
	/// <summary>
	/// 0 to 18 form one consecutive run, and default(ValuesMeasureBox) is MeasureBoxNoData.
	/// </summary>
	public enum ValuesMeasureBox
	{
		MeasureBoxNoData = 0,
		MeasureBoxPressureAtMask = 1,
		MeasureBoxItoE = 2,
		MeasureBoxInspVolume = 3,
		MeasureBoxMinuteVolume = 4,
		MeasureBoxExspVolume = 5,
		MeasureBoxFrequency = 6,
		MeasureBoxFiO2 = 7,
		MeasureBoxSpO2 = 8,
		MeasureBoxPulse = 9,
		MeasureBoxLeakage = 10,
		MeasureBoxCO2 = 11,
		MeasureBoxInspCO2 = 12,
		MeasureBoxExspCO2 = 13,
		MeasureBoxActualCO2 = 14,
		MeasureBoxFlow = 15,
		MeasureBoxVolume = 16,
		MeasureBoxPressureMin = 17,
		MeasureBoxPressureMAP = 18,
		// Spellings of the 004 parameter tables with no counterpart above
		CompliancePatient = 19,
		CompliancesDynamic = 20,
		CompliancesStatic = 21,
		FFAll = 23,
		HighPressure = 24,
		MVFrac = 25,
		MmpAll = 29,
		PIP = 32,
		PPeak = 39,
		PPeakAndPlateau = 40,
		PeakAll = 41,
		PeakPressure = 42,
		Resistance = 43,
		ResistancePatient = 44,
		SpontMinVol = 45,
		SpontTidalVol = 46,
		TidalVolumeDelExsp = 47,
		TidalVolumeDelIns = 48,
		VmExp = 49,
	}
	/// <summary>
	/// A default-initialized field reads ModeFC_No (0).
	/// </summary>
	public enum ValuesModeFileCall
	{
		ModeFC_No = 0,
		ModeFC_First = 1,
		ModeFC_Next = 2,
		ModeFC_Number = 3,
		ModeFC_TimeStamp = 4,
	}
	/// <summary>
	/// Off is 3, above High (2), so a comparison such as value &gt;=
	/// ObstructionDetectSensitivity_Mid is also true for Off.
	/// </summary>
	public enum ValuesObstructionDetectSensitivity
	{
		ObstructionDetectSensitivity_Low = 0,
		ObstructionDetectSensitivity_Mid = 1,
		ObstructionDetectSensitivity_High = 2,
		// Spellings of the 004 parameter tables with no counterpart above
		Off = 3,
	}
	/// <summary>
	/// Codes 0 to 41 are consecutive rather than single bits, so unlike ValuesHumidifierErrorCode
	/// one value holds exactly one error.
	/// </summary>
	public enum ValuesOfErrors
	{
		Error_No = 0,
		Error_Flash = 1,
		Error_ParameterOld = 2,
		Error_ParameterDefault = 3,
		Error_SensorFlow = 4,
		Error_SensorFiO2 = 5,
		Error_SensorPressure = 6,
		Error_CalibrationData = 7,
		Error_Watchdog = 8,
		Error_AlarmDataFile = 9,
		Error_InternalSDCARD = 10,
		Error_Internal_MountPoint = 11,
		Error_ExternalSDCARD = 12,
		Error_External_MountPoint = 13,
		Error_I2C_BUS_0 = 14,
		Error_I2C_SOUNDCHIP = 15,
		Error_AlarmDataTLV = 16,
		Error_AccuDefect = 17,
		Error_Sound_1 = 18,
		Error_Sound_2 = 19,
		Error_Sound_1_2 = 20,
		Error_Booting = 21,
		Error_SensorSpO2 = 22,
		Error_LoadPictures = 23,
		Error_LoadLanguage = 24,
		Error_SensorCO2 = 25,
		Error_I2C_RTC = 26,
		Error_I2C_RGB = 27,
		Error_TempSensorCPU = 28,
		Error_Mikro = 29,
		Error_PortMTU = 30,
		Error_PortExtern = 31,
		Error_AdapterSensorCO2 = 32,
		Error_SensorModul = 33,
		Error_BlowerService = 34,
		Error_CounterReset = 35,
		Error_RotaryEncoder = 36,
		Error_Keyboard = 37,
		Error_BeepDevice = 38,
		Error_HumdidifierFirmware = 39,
		Error_DefaultCalibrationFlow = 40,
		Error_DefaultCalibrationTube = 41,
		/// <summary>
		/// 0xFF is 255, the same number as Error_Humidifier_UnKnown in the humidifier codes; 42 to
		/// 254 have no names.
		/// </summary>
		Error_UnKnown = 0xFF,
		// Names the other parts use
		BecauseChargingWasStoppedForPresetCapacity = 1000,
		BecauseOfTooHighTemperatureIncreaseDuringChargingTheMaximumPossibleChargingCapacityIsLimited = 1001,
		DueToIncreasedAccuCurrentConsumptionTheBackupTimeIsReducedByAboutTenMinutes = 1002,
		EndOfLastCycleMissedStopped = 1003,
		NoMeasurementsFound = 1004,
		StartLoadingIsNotPossible = 1005,
		StopBecauseOvertemperature = 1006,
		StopBecauseToMuchLoading = 1007,
		StopBecauseVentilatorLoadTimeIsTooSmall = 1008,
		StopBecauseVentilatorSwitchingTimeIsTooBig = 1009,
		StopBecauseVentilatorSwitchingTimeIsTooSmall = 1010,
		StopsActivationCountInThatTimeToLarge = 1011,
		StopsAveragePressureHasNotBeenReachedWithinTheMaxCycleTimeDuringLearnMode = 1012,
		StopsErrorInParameterRange = 1013,
		StopsForPressureWasBelongTheIntervalAdmittedBecauseOfTimeOver = 1014,
		StopsLoadTimeToShort = 1015,
		StopsMissingSegment = 1016,
		StopsOvertemperatureError = 1017,
		StopsPressureDifferenceTooBig = 1018,
		StopsPressureDifferenceTooSmall = 1019,
		StopsSwitchOff = 1020,
		StopsTimingError = 1021,
		StopsToLongActiveCountInThatTime = 1022,
		StopsToShortActiveCountInThatTime = 1023,
		UnknownReasonForStop = 1024
	}
	/// <summary>
	/// Values 1 to 3 (HektoPascal, MilliBar, CentiMeterH2O) match the same numbers in
	/// ValuesPressureUnit, but mmHg is 13 here and 4 there, and 0 is Unit_None here but
	/// PressureUnit_Pa there, so a cast between the two enums is correct only for 1 to 3.
	/// </summary>
	public enum ValuesParameterUnit
	{
		Unit_None = 0,
		Unit_HektoPascal = 1,
		Unit_MilliBar = 2,
		Unit_CentiMeterH2O = 3,
		Unit_Liter = 4,
		Unit_MilliLiter = 5,
		Unit_Second = 6,
		Unit_Minute = 7,
		Unit_Percent = 8,
		Unit_BeatsPerMinute = 9,
		Unit_LiterPerMinute = 10,
		Unit_Hour = 11,
		Unit_HektoPascalSecondsPerLiter = 12,
		mmHg = 13,
		mlPerMin = 14,
		YesNo = 15,
		OnOff = 16,
		// Spellings of the domain model (004)
		None = Unit_None,
		NotSpecified = Unit_None,
		mbar = Unit_MilliBar,
		cmH2O = Unit_CentiMeterH2O,
		lPerMin = Unit_LiterPerMinute,
		sec = Unit_Second,
		min = Unit_Minute,
		h = Unit_Hour,
		Percent = Unit_Percent,
		// Spellings of the 004 parameter tables with no counterpart above
		MilliSec = 21,
		MilliSecond = 22,
		S10mS = 24,
	}
	/// <summary>
	/// 0x800C is 32780 and 0x8012 is 32786, so the decimal members below continue at 32787.
	/// </summary>
	public enum ValuesPecentilePlotType
	{
		PercentilePlotHistogramNone = 0,
		PercentilePlotHistogramAMV = 0x800c,
		PercentilePlotHistogramFrequency = 0x800d,
		PercentilePlotHistogramSPO2 = 0x800e,
		PercentilePlotHistogramLeakage = 0x800f,
		PercentilePlotHistogramInspVol = 0x8010,
		PercentilePlotHistogramInspTime = 0x8011,
		PercentilePlotHistogramItoE = 0x8012,
		// Spellings of the 004 parameter tables with no counterpart above
		FFAll = 32787,
		GuaranteeFlow = 32788,
		GuaranteeTidalVolume = 32789,
		MV = 32790,
		MeanPressure = 32791,
		Minut_Volume = 32792,
		MmpAll = 32793,
		Off = 32794,
		P1S = 32795,
		P2S = 32796,
		P3S = 32797,
		P4S = 32798,
		P5S = 32799,
		PEEP = 32800,
		PInsp = 32801,
		PPeak = 32802,
		PeakAll = 32803,
		PeakPressure = 32804,
		Pep = 32805,
		PlateauPressure = 32806,
		Pmean = 32807,
		Pressure = 32808,
		TidalVolume = 32810,
	}
	/// <summary>
	/// A default-initialized field reads VPS_Booting (0).
	/// </summary>
	public enum ValuesPowerState
	{
		VPS_Booting = 0,
		VPS_DC_Powered = 1,
		VPS_InternalAccuPowered = 2,
		VPS_ExternalAccuPowered = 3,
		VPS_BackupAccuPowered = 4,
	}
	/// <summary>
	/// Values run 1 to 5 with Normal at 3 in the middle; default(ValuesPressureEdge) is 0, which
	/// has no name.
	/// </summary>
	public enum ValuesPressureEdge
	{
		PressureEdgeFlatest = 1,
		PressureEdgeFlattened = 2,
		PressureEdgeNormal = 3,
		PressureEdgeSteepened = 4,
		PressureEdgeSteepest = 5,
	}
	/// <summary>
	/// Values start at 1, so a default-initialized field holds an unnamed 0.
	/// </summary>
	public enum ValuesPressureSlopePattern
	{
		PressureSlopePattern_1 = 1,
		PressureSlopePattern_2 = 2,
		PressureSlopePattern_3 = 3,
		PressureSlopePattern_4 = 4,
		PressureSlopePattern_5 = 5,
		// Spellings of the 004 parameter tables with no counterpart above
	}
	/// <summary>
	/// Pa is 0, so this enum has no separate "none" value; default(ValuesPressureUnit) is
	/// PressureUnit_Pa.
	/// </summary>
	public enum ValuesPressureUnit
	{
		PressureUnit_Pa = 0,
		PressureUnit_hPa = 1,
		PressureUnit_mBar = 2,
		PressureUnit_cmH2O = 3,
		PressureUnit_mmHg = 4,
	}
	/// <summary>
	/// The blocks at 13 to 16 and 17 to 20 use the same four suffixes in the same order, so offset
	/// 0 to 3 picks RootFS, Kernel, UBoot or Application. For example, VPID_TREND3_UPU_Kernel is 17
	/// + 1 = 18. No member is 0.
	/// </summary>
	public enum ValuesProcessorID
	{
		VPID_AKKU_BASE = 1,
		VPID_AKKU_PLUS = 2,
		VPID_TREND3_UPU = 3,
		VPID_TREND3_MTU = 4,
		VPID_CARATPRO = 5,
		VPID_CARATPRO_CONTROL = 6,
		VPID_POINT2 = 7,
		VPID_LAVI_UPU = 8,
		VPID_LAVI_MTU = 9,
		VPID_SENSORMODUL = 10,
		VPID_CARATPRO_EXTERN = 11,
		VPID_TREND3_HTU = 12,

		VPID_LAVI_UPU_RootFS = 13,
		VPID_LAVI_UPU_Kernel = 14,
		VPID_LAVI_UPU_UBoot = 15,
		VPID_LAVI_UPU_Application = 16,

		VPID_TREND3_UPU_RootFS = 17,
		VPID_TREND3_UPU_Kernel = 18,
		VPID_TREND3_UPU_UBoot = 19,
		VPID_TREND3_UPU_Application = 20,

		VPID_TREND3_CHECK_ADAPTER = 21,
	}

	/// <summary>
	/// Red, Yello and Green are single bits (1, 2, 4); 255 sets every low bit, so a bit test for
	/// any colour is also true for QL_undefine.
	/// </summary>
	public enum ValuesQualityLights
	{
		QL_Red = 1,
		QL_Yello = 2,
		QL_Green = 4,
		QL_undefine = 255,
	}
	/// <summary>
	/// A default-initialized field reads Repeat_Off (0).
	/// </summary>
	public enum ValuesRepeatMode
	{
		Repeat_Off = 0,
		Repeat_TimeConst = 1,
		Repeat_NewValue = 2,
	}
	/// <summary>
	/// The only member is 1, so default(ValuesServiceID) is an unnamed 0.
	/// </summary>
	public enum ValuesServiceID
	{
		ServiceTest = 1,
	}
	/// <summary>
	/// Uses the same numbers for Device, User and Extern (0, 1, 2) as ValuesSourceOfChange.
	/// </summary>
	public enum ValuesServiceSource
	{
		ServiceDevice = 0,
		ServiceUser = 1,
		ServiceExtern = 2,
	}
	/// <summary>
	/// TherapySet_n has value n for n from 1 to 10; the other sets sit at 33, 49, 64 and 80, and 0
	/// has no name.
	/// </summary>
	public enum ValuesSetName
	{
		TherapySet_1 = 1,
		TherapySet_2 = 2,
		TherapySet_3 = 3,
		TherapySet_4 = 4,
		TherapySet_5 = 5,
		TherapySet_6 = 6,
		TherapySet_7 = 7,
		TherapySet_8 = 8,
		TherapySet_9 = 9,
		TherapySet_10 = 10,
		DeviceSet_1 = 33,
		UserSet_1 = 49,
		TherapySet_Shadow = 64,
		ExternalSet = 80,
		NoSetSpecified = 255,
		/// <summary>
		/// Aliases of 255 and 80; either name compares equal to its target, and a switch may list
		/// only one of each pair.
		/// </summary>
		SetNotSet = NoSetSpecified,
		ExternalDevice = ExternalSet,
	}
	/// <summary>
	/// Value 3 has no name; PressureIncrease and TidalVolumeMultiplication continue at 4 and 5.
	/// </summary>
	public enum ValuesSighMode
	{
		Sigh_Off = 0,
		Sigh_Inspiration = 1,
		Sigh_Expiration = 2,
		// Spellings of the 004 parameter tables with no counterpart above
		PressureIncrease = 4,
		TidalVolumeMultiplication = 5,
	}
	/// <summary>
	/// A default-initialized field reads SBS_BATTERY_OK (0).
	/// </summary>
	public enum ValuesSmartBatteryBatteryLiveState
	{
		SBS_BATTERY_OK = 0,
		SBS_BATTERY_CONDITION_CYCLE_REQUIRED = 1,
		SBS_BATTERY_LIFETIME_EXPIRED = 2,
	}
	/// <summary>
	/// A default-initialized field reads UnknownBatteryState (0) rather than NoBattery (1).
	/// </summary>
	public enum ValuesSmartBatteryOperatingState
	{
		UnknownBatteryState = 0,
		NoBattery = 1,
		BatteryFullyCharged = 2,
		BatteryDischarging = 3,
		BatteryCharging = 4,
		BatteryLowDischarging = 5,
		BatteryLowCharging = 6,
		BatteryEmpty = 7,
		BatteryError = 8,
		BatteryNotValid = 9,
		BatteryTerminateDischarge = 10,
		BatteryReCharging = 11,
		BatteryShippingModeActive = 12,
	}
	/// <summary>
	/// A default-initialized field reads SBTestMode_Full (0).
	/// </summary>
	public enum ValuesSmartBatteryTestMode
	{
		SBTestMode_Full = 0,
		SBTestMode_Recharge = 1,
	}
	/// <summary>
	/// Memory_All is 0xFE, that is 254, while AlarmLog and ErrorLog at 256 and 257 lie above 0xFF,
	/// unlike every member before them.
	/// </summary>
	public enum ValuesSourceID
	{
		No_Source = 0,
		File_EventLog = 1,
		File_ContiLog = 2,
		File_DebugLog = 3,
		File_Language = 4,
		File_MenuBMP = 5,
		File_Statistic = 6,
		File_ServiceLog = 7,
		File_TherapyCompliance = 8,
		Memory_All = 0xFE,
		// Names the other parts use
		AlarmLog = 256,
		ErrorLog = 257,
		// Other names of the members above
		EventLog = File_EventLog,
		ServiceLog = File_ServiceLog,
		StatisticLog = File_Statistic,
		TherapyLog = File_TherapyCompliance
	}
	/// <summary>
	/// Shares 0 to 2 with ValuesServiceSource; the extra names start at 100.
	/// </summary>
	public enum ValuesSourceOfChange
	{
		Device = 0,
		User = 1,
		Extern = 2,
		// Names the other parts use
		ManufacturingInformation = 100,
		RemoteControl = 101
	}
	/// <summary>
	/// None is 10, not 0, so a default-initialized field reads StandbyScreen_ON. Values 9, 12 and
	/// 13 have no names.
	/// </summary>
	public enum ValuesSpecialScreenMode
	{
		StandbyScreen_ON = 0,
		NightScreen_ON = 1,
		NightScreen_ON_with_Moon = 2,
		NightScreen_ON_with_Measurements = 3,
		StandbyScreenOff = 4,
		StandbyScreenClock = 5,
		StandbyScreenBlack = 6,
		// Spellings of the 004 parameter tables with no counterpart above
		MainSetup = 7,
		ManualTest = 8,
		None = 10,
		Option = 11,
		SetupDefinition = 14,
		SimVent = 15,
	}
	/// <summary>
	/// Numerically StartStopAutomaticStartStop equals Start | Stop (1 | 2 = 3).
	/// </summary>
	public enum ValuesStartStopAutomatic
	{
		StartStopAutomaticOff = 0,
		StartStopAutomaticStart = 1,
		StartStopAutomaticStop = 2,
		StartStopAutomaticStartStop = 3,
		// Spellings of the 004 parameter tables with no counterpart above
	}
	/// <summary>
	/// A default-initialized field reads SE_ASCII (0).
	/// </summary>
	public enum ValuesStringEncoding
	{
		SE_ASCII = 0,
		SE_UTF8 = 1,
		SE_UTF16 = 2,
		SE_UTF32 = 3,
	}
	/// <summary>
	/// A default-initialized field reads AutoSummerTimeSwich_off (0).
	/// </summary>
	public enum ValuesSummerTimeSwitchMode
	{
		AutoSummerTimeSwich_off = 0,
		AutoSummerTimeSwich_WEST = 1,
		AutoSummerTimeSwich_MEST = 2,
		AutoSummerTimeSwich_EEST = 3,
	}
	/// <summary>
	/// A default-initialized field reads SSC_NoChange (0).
	/// </summary>
	public enum ValuesSwitchStateChange
	{
		SSC_NoChange = 0,
		SSC_SwitchedOn = 1,
		SSC_SwitchedOff = 2,
		SSC_StillOff = 3,
	}
	/// <summary>
	/// Modes 0 to 19 are consecutive, and a default-initialized field reads TherapyMode_NONE.
	/// </summary>
	public enum ValuesTherapyMode
	{
		TherapyMode_NONE = 0,
		TherapyMode_CPAP = 1,
		TherapyMode_APAP = 2,
		TherapyMode_PCV = 3,
		TherapyMode_PSV = 4,
		TherapyMode_PSIMV = 5,
		TherapyMode_VSIMV = 6,
		TherapyMode_VCV = 7,
		TherapyMode_AVCV = 8,
		TherapyMode_APCV = 9,
		TherapyMode_PSVS = 10,
		TherapyMode_BILEVEL_S = 11,
		TherapyMode_BILEVEL_T = 12,
		TherapyMode_BILEVEL_ST = 13,
		TherapyMode_AUTO_BILEVEL = 14,
		TherapyMode_AUTO_BILEVEL_T = 15,
		TherapyMode_AUTO_BILEVEL_S = 16,
		TherapyMode_CPF = 17,
		TherapyMode_MPVP = 18,
		TherapyMode_MPVV = 19,
		// Names the other parts use
		APAP = 100,
		A_CPPV = 101,
		A_SPNT = 102,
		CPCCV = 104,
		CPF = 105,
		CVCCV = 106,
		MPVP = 107,
		MPVV = 108,
		PCAC = 109,
		PCCMV = 110,
		PPSIMV = 111,
		PSIMV = 112,
		PSIMVP = 113,
		SPNT = 114,
		TM_APRV = 115,
		TM_ASB = 116,
		TM_BILEVEL_PRVC = 117,
		TM_HIGH_FLOW = 118,
		TM_MAN_SPONT = 119,
		TM_NAEA_PC_PSV = 120,
		TM_PCV_BIPAP = 121,
		TM_PCV_IMV_SIMV = 122,
		TM_VCV_BIPAP = 123,
		VCCMV = 124,
		VPSIMV = 125,
		VSIMVT = 126,
		VSIMVVT = 127,
		// Spellings of the 004 parameter tables with no counterpart above
		NIV_McPS_PCPS = 149,
	}
	/// <summary>
	/// A default-initialized field reads TherapyStartState_None (0).
	/// </summary>
	public enum ValuesTherapyStartState
	{
		TherapyStartState_None = 0,
		TherapyStartState_MaskTest = 1,
		TherapyStartState_SoftStart = 2,
	}
	/// <summary>
	/// A default-initialized field reads TherapySwitchOffModeOff (0).
	/// </summary>
	public enum ValuesTherapySwitchOffMode
	{
		TherapySwitchOffModeOff = 0,
		TherapySwitchOffModeTimeout = 1,
		TherapySwitchOffModeConfirmation = 2,
	}
	/// <summary>
	/// Odd values use the colon delimiter and values 2 and 3 drop the seconds, so bit 0 selects the
	/// delimiter and bit 1 the hhmm form; for example 3 is hhmm with a colon.
	/// </summary>
	public enum ValuesTimeFormat
	{
		TimeFormat_hhmmss_Delimiter_None = 0,
		TimeFormat_hhmmss_Delimiter_Collon = 1,
		TimeFormat_hhmm_Delimiter_None = 2,
		TimeFormat_hhmm_Delimiter_Collon = 3,
	}
	/// <summary>
	/// Declaration order is not numeric order: ActualVolume (159) comes before ActualFiO2 (156).
	/// Enum.GetValues returns values sorted by number, so it lists FiO2 first.
	/// </summary>
	public enum ValuesTimePlotYAxisCategory
	{
		TimePlotNoData = 0,
		TimePlotActualPressureAtMask = 109,
		TimePlotActualFlow = 110,
		TimePlotActualVolume = 159,
		TimePlotActualFiO2 = 156,
		// Spellings of the 004 parameter tables with no counterpart above
		AirwayVolumeI2EPercentage = 160,
		Co2 = 161,
		MandPressure = 162,
		MinuteVol = 163,
		MinuteVolume = 164,
		SpontPressure = 165,
	}
	/// <summary>
	/// 0 to 4 are consecutive, so default(ValuesUserMode) is User_Service; the later names skip 5,
	/// 6, 8 to 10, 12 and 13.
	/// </summary>
	public enum ValuesUserMode
	{
		User_Service = 0,
		User_Doctor = 1,
		User_Nurse = 2,
		User_NursingStaff = 3,
		User_Patient = 4,
		// Spellings of the 004 parameter tables with no counterpart above
		Beginner = 7,
		Hospital = 11,
		Setting = 14,
	}
	/// <summary>
	/// A default-initialized field reads VL_NotLocked (0).
	/// </summary>
	public enum ValuesVentilationLocked
	{
		VL_NotLocked = 0,
		VL_FlowSensorError = 1,
		VL_PressureSensorError = 2,
		VL_CriticalFaultMotorDriver = 3,
		VL_OverMotorCurrent = 4,
		VL_BatteryTerminateDischarge = 5,
	}
	/// <summary>
	/// Ul is 4; 2 and 3 have no names.
	/// </summary>
	public enum ValuesVolumeUnit
	{
		VolumeUnit_l = 0,
		VolumeUnit_ml = 1,
		// Spellings of the 004 parameter tables with no counterpart above
		Ul = 4,
	}
	/// <summary>
	/// Monday to Saturday share 1 to 6 with System.DayOfWeek, but Sunday is 7 here and 0 there.
	/// Casting (int)DayOfWeek.Sunday gives UnKnown, so Sunday must be mapped separately.
	/// </summary>
	public enum ValuesWeekDay
	{
		UnKnown = 0,
		Monday = 1,
		Tuesday = 2,
		Wednesday = 3,
		Thursday = 4,
		Friday = 5,
		Saturday = 6,
		Sunday = 7,
	}
	/// <summary>
	/// A default-initialized field reads No_PlotType (0).
	/// </summary>
	public enum ValuesXYPlotType
	{
		No_PlotType = 0,
		PVLoop_PlotType = 1,
		VVLoop_PlotType = 2,
		// Spellings of the 004 parameter tables with no counterpart above
	}
}
