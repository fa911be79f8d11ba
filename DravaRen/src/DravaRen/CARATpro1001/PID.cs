using System;

namespace DravaRen.CARATpro1001
{
    /// <summary>
    /// Enumeration of all the PIDs (Program IDs) for the CARAT device.
    /// The PIDs are built of the categories and subcategories.
    /// This enumeration also represents the numerical values in the black box communication
    /// </summary>
    public enum PID
    {
        /// <summary>
        /// Invalid PID
        /// </summary>
        InvalidPID = 0x0,
        /// <summary>
        /// therapy - inspiration pressure[cmH2O]
        /// </summary>
        Therapy1_InspirationPressure = 0x10030,
        /// <summary>
        /// therapy - expiration pressure[cmH2O]
        /// </summary>
        Therapy1_ExpirationPressure = 0x10031,
        /// <summary>
        /// therapy - pressure support[cmH2O]
        /// </summary>
        Therapy1_PressureSupport = 0x10032,
        /// <summary>
        /// therapy - max pressure volume[mL]
        /// </summary>
        Therapy1_MaxPressureVolume = 0x10033,
        /// <summary>
        /// therapy - min pressure volume[mL]
        /// </summary>
        Therapy1_MinPressureVolume = 0x10034,
        /// <summary>
        /// therapy - respiration frequency[br/min]
        /// </summary>
        Therapy1_RespirationFrequency = 0x10035,
        /// <summary>
        /// therapy - inspiration time[s]
        /// </summary>
        Therapy1_InspirationTime = 0x10037,
        /// <summary>
        /// therapy - inspiration time auto on[-]
        /// </summary>
        Therapy1_InspirationTimeAutoOn = 0x10038,
        /// <summary>
        /// therapy - inspiration time maximum[s]
        /// </summary>
        Therapy1_InspirationTimeMax = 0x10039,
        /// <summary>
        /// therapy - inspiration time minimum[s]
        /// </summary>
        Therapy1_InspirationTimeMin = 0x1003A,
        /// <summary>
        /// therapy - apnoe wait time[s]
        /// </summary>
        Therapy1_ApnoeWaitTime = 0x1003B,
        /// <summary>
        /// therapy - tidal volume[mL]
        /// </summary>
        Therapy1_TidalVolume = 0x1003C,
        /// <summary>
        /// therapy - safety volume[mL]
        /// </summary>
        Therapy1_SafetyVolume = 0x1003D,
        /// <summary>
        /// therapy - safety volume on[-]
        /// </summary>
        Therapy1_SafetyVolumeOn = 0x1003E,
        /// <summary>
        /// therapy - safety volume add pressure[cmH2O]
        /// </summary>
        Therapy1_SafetyVolumeAddPressure = 0x1003F,
        /// <summary>
        /// therapy - pressure slope pattern[-]
        /// </summary>
        Therapy1_PressureSlopePattern = 0x10040,
        /// <summary>
        /// therapy - flow pattern[-]
        /// </summary>
        Therapy1_FlowPattern = 0x10041,
        /// <summary>
        /// therapy - inspiration trigger sensitivity[L/min]
        /// </summary>
        Therapy1_InspirationTriggerSensitivity = 0x10042,
        /// <summary>
        /// therapy - expiration trigger percentage[%]
        /// </summary>
        Therapy1_ExpirationTriggerPercentage = 0x10043,
        /// <summary>
        /// therapy - alarm pressure aberration positive[cmH2O]
        /// </summary>
        Therapy1_AlarmPressureAberrationPositive = 0x10044,
        /// <summary>
        /// therapy - alarm pressure aberration negative[cmH2O]
        /// </summary>
        Therapy1_AlarmPressureAberrationNegative = 0x10045,
        /// <summary>
        /// therapy - alarm apnoe wait time[s]
        /// </summary>
        Therapy1_AlarmApnoeWaitTime = 0x10046,
        /// <summary>
        /// therapy - apnoe wait time alarm on[-]
        /// </summary>
        Therapy1_ApnoeWaitTimeAlarmOn = 0x10047,
        /// <summary>
        /// therapy - inspiration trigger ignore time[s]
        /// </summary>
        Therapy1_InspirationTriggerIgnoreTime = 0x10048,
        /// <summary>
        /// therapy - inspiration trigger ignore time on[-]
        /// </summary>
        Therapy1_InspirationTriggerIgnoreTimeOn = 0x10049,
        /// <summary>
        /// therapy - alarm leakage[L/min]
        /// </summary>
        Therapy1_AlarmLeakage = 0x1004A,
        /// <summary>
        /// therapy - leakage alarm on[-]
        /// </summary>
        Therapy1_LeakageAlarmOn = 0x1004B,
        /// <summary>
        /// therapy - alarm tidal volume max[mL]
        /// </summary>
        Therapy1_AlarmTidalVolumeMax = 0x1004C,
        /// <summary>
        /// therapy - tidal volume max alarm on[-]
        /// </summary>
        Therapy1_TidalVolumeMaxAlarmOn = 0x1004D,
        /// <summary>
        /// therapy - alarm tidal volume min[mL]
        /// </summary>
        Therapy1_AlarmTidalVolumeMin = 0x1004E,
        /// <summary>
        /// therapy - tidal volume min alarm on[-]
        /// </summary>
        Therapy1_TidalVolumeMinAlarmOn = 0x1004F,
        /// <summary>
        /// therapy - alarm respiration frequency max[br/min]
        /// </summary>
        Therapy1_AlarmRespirationFrequencyMax = 0x10050,
        /// <summary>
        /// therapy - respiration frequency max alarm on[-]
        /// </summary>
        Therapy1_RespirationFrequencyMaxAlarmOn = 0x10051,
        /// <summary>
        /// therapy - alarm respiration frequency min[br/min]
        /// </summary>
        Therapy1_AlarmRespirationFrequencyMin = 0x10052,
        /// <summary>
        /// therapy - respiration frequency min alarm on[-]
        /// </summary>
        Therapy1_RespirationFrequencyMinAlarmOn = 0x10053,
        /// <summary>
        /// therapy - alarm minute volume max[L/min]
        /// </summary>
        Therapy1_AlarmMinuteVolumeMax = 0x10054,
        /// <summary>
        /// therapy - minute volume max alarm on[-]
        /// </summary>
        Therapy1_MinuteVolumeMaxAlarmOn = 0x10055,
        /// <summary>
        /// therapy - alarm minute volume min[L/min]
        /// </summary>
        Therapy1_AlarmMinuteVolumeMin = 0x10056,
        /// <summary>
        /// therapy - minute volume min alarm on[-]
        /// </summary>
        Therapy1_MinuteVolumeMinAlarmOn = 0x10057,
        /// <summary>
        /// therapy - alarm FiO2 max[Vol%]
        /// </summary>
        Therapy1_AlarmFiO2Max = 0x10058,
        /// <summary>
        /// therapy - FiO2 max alarm on[-]
        /// </summary>
        Therapy1_FiO2MaxAlarmOn = 0x10059,
        /// <summary>
        /// therapy - alarm FiO2 min[Vol%]
        /// </summary>
        Therapy1_AlarmFiO2Min = 0x1005A,
        /// <summary>
        /// therapy - FiO2 min alarm on[-]
        /// </summary>
        Therapy1_FiO2MinAlarmOn = 0x1005B,
        /// <summary>
        /// therapy - alarm SpO2 min[%]
        /// </summary>
        Therapy1_AlarmSpO2Min = 0x1005C,
        /// <summary>
        /// therapy - SpO2 min alarm on[-]
        /// </summary>
        Therapy1_SpO2MinAlarmOn = 0x1005D,
        /// <summary>
        /// therapy - sigh mode[-]
        /// </summary>
        Therapy1_SighMode = 0x1005E,
        /// <summary>
        /// therapy - therapy mode[-]
        /// </summary>
        Therapy1_TherapyMode = 0x10081,
        /// <summary>
        /// therapy - cpap pressure[cmH2O]
        /// </summary>
        Therapy1_CPAPPressure = 0x100BC,
        /// <summary>
        /// therapy - expiration ratio[-]
        /// </summary>
        Therapy1_ExpirationRatio = 0x100C5,
        /// <summary>
        /// therapy - inspiration time min on[-]
        /// </summary>
        Therapy1_InspirationTimeMinOn = 0x100C6,
        /// <summary>
        /// therapy - inspiration trigger silent on[-]
        /// </summary>
        Therapy1_InspirationTriggerSilentOn = 0x100FA,
        /// <summary>
        /// therapy - alarm spo2 max[-]
        /// </summary>
        Therapy1_AlarmSpO2Max = 0x10101,
        /// <summary>
        /// therapy - spo2 max alarm on[-]
        /// </summary>
        Therapy1_SpO2MaxAlarmOn = 0x10102,
        /// <summary>
        /// therapy - alarm heart rate max[-]
        /// </summary>
        Therapy1_AlarmHeartRateMax = 0x10103,
        /// <summary>
        /// therapy - heart rate max alarm on[-]
        /// </summary>
        Therapy1_HeartRateMaxAlarmOn = 0x10104,
        /// <summary>
        /// therapy - alarm heart rate min[-]
        /// </summary>
        Therapy1_AlarmHeartRateMin = 0x10105,
        /// <summary>
        /// therapy - heart rate min alarm on[-]
        /// </summary>
        Therapy1_HeartRateMinAlarmOn = 0x10106,
        /// <summary>
        /// therapy - inspiration pressure[cmH2O]
        /// </summary>
        Therapy2_InspirationPressure = 0x20030,
        /// <summary>
        /// therapy - expiration pressure[cmH2O]
        /// </summary>
        Therapy2_ExpirationPressure = 0x20031,
        /// <summary>
        /// therapy - pressure support[cmH2O]
        /// </summary>
        Therapy2_PressureSupport = 0x20032,
        /// <summary>
        /// therapy - max pressure volume[mL]
        /// </summary>
        Therapy2_MaxPressureVolume = 0x20033,
        /// <summary>
        /// therapy - min pressure volume[mL]
        /// </summary>
        Therapy2_MinPressureVolume = 0x20034,
        /// <summary>
        /// therapy - respiration frequency[br/min]
        /// </summary>
        Therapy2_RespirationFrequency = 0x20035,
        /// <summary>
        /// therapy - inspiration time[s]
        /// </summary>
        Therapy2_InspirationTime = 0x20037,
        /// <summary>
        /// therapy - inspiration time auto on[-]
        /// </summary>
        Therapy2_InspirationTimeAutoOn = 0x20038,
        /// <summary>
        /// therapy - inspiration time maximum[s]
        /// </summary>
        Therapy2_InspirationTimeMax = 0x20039,
        /// <summary>
        /// therapy - inspiration time minimum[s]
        /// </summary>
        Therapy2_InspirationTimeMin = 0x2003A,
        /// <summary>
        /// therapy - apnoe wait time[s]
        /// </summary>
        Therapy2_ApnoeWaitTime = 0x2003B,
        /// <summary>
        /// therapy - tidal volume[mL]
        /// </summary>
        Therapy2_TidalVolume = 0x2003C,
        /// <summary>
        /// therapy - safety volume[mL]
        /// </summary>
        Therapy2_SafetyVolume = 0x2003D,
        /// <summary>
        /// therapy - safety volume on[-]
        /// </summary>
        Therapy2_SafetyVolumeOn = 0x2003E,
        /// <summary>
        /// therapy - safety volume add pressure[cmH2O]
        /// </summary>
        Therapy2_SafetyVolumeAddPressure = 0x2003F,
        /// <summary>
        /// therapy - pressure slope pattern[-]
        /// </summary>
        Therapy2_PressureSlopePattern = 0x20040,
        /// <summary>
        /// therapy - flow pattern[-]
        /// </summary>
        Therapy2_FlowPattern = 0x20041,
        /// <summary>
        /// therapy - inspiration trigger sensitivity[L/min]
        /// </summary>
        Therapy2_InspirationTriggerSensitivity = 0x20042,
        /// <summary>
        /// therapy - expiration trigger percentage[%]
        /// </summary>
        Therapy2_ExpirationTriggerPercentage = 0x20043,
        /// <summary>
        /// therapy - alarm pressure aberration positive[cmH2O]
        /// </summary>
        Therapy2_AlarmPressureAberrationPositive = 0x20044,
        /// <summary>
        /// therapy - alarm pressure aberration negative[cmH2O]
        /// </summary>
        Therapy2_AlarmPressureAberrationNegative = 0x20045,
        /// <summary>
        /// therapy - alarm apnoe wait time[s]
        /// </summary>
        Therapy2_AlarmApnoeWaitTime = 0x20046,
        /// <summary>
        /// therapy - apnoe wait time alarm on[-]
        /// </summary>
        Therapy2_ApnoeWaitTimeAlarmOn = 0x20047,
        /// <summary>
        /// therapy - inspiration trigger ignore time[s]
        /// </summary>
        Therapy2_InspirationTriggerIgnoreTime = 0x20048,
        /// <summary>
        /// therapy - inspiration trigger ignore time on[-]
        /// </summary>
        Therapy2_InspirationTriggerIgnoreTimeOn = 0x20049,
        /// <summary>
        /// therapy - alarm leakage[L/min]
        /// </summary>
        Therapy2_AlarmLeakage = 0x2004A,
        /// <summary>
        /// therapy - leakage alarm on[-]
        /// </summary>
        Therapy2_LeakageAlarmOn = 0x2004B,
        /// <summary>
        /// therapy - alarm tidal volume max[mL]
        /// </summary>
        Therapy2_AlarmTidalVolumeMax = 0x2004C,
        /// <summary>
        /// therapy - tidal volume max alarm on[-]
        /// </summary>
        Therapy2_TidalVolumeMaxAlarmOn = 0x2004D,
        /// <summary>
        /// therapy - alarm tidal volume min[mL]
        /// </summary>
        Therapy2_AlarmTidalVolumeMin = 0x2004E,
        /// <summary>
        /// therapy - tidal volume min alarm on[-]
        /// </summary>
        Therapy2_TidalVolumeMinAlarmOn = 0x2004F,
        /// <summary>
        /// therapy - alarm respiration frequency max[br/min]
        /// </summary>
        Therapy2_AlarmRespirationFrequencyMax = 0x20050,
        /// <summary>
        /// therapy - respiration frequency max alarm on[-]
        /// </summary>
        Therapy2_RespirationFrequencyMaxAlarmOn = 0x20051,
        /// <summary>
        /// therapy - alarm respiration frequency min[br/min]
        /// </summary>
        Therapy2_AlarmRespirationFrequencyMin = 0x20052,
        /// <summary>
        /// therapy - respiration frequency min alarm on[-]
        /// </summary>
        Therapy2_RespirationFrequencyMinAlarmOn = 0x20053,
        /// <summary>
        /// therapy - alarm minute volume max[L/min]
        /// </summary>
        Therapy2_AlarmMinuteVolumeMax = 0x20054,
        /// <summary>
        /// therapy - minute volume max alarm on[-]
        /// </summary>
        Therapy2_MinuteVolumeMaxAlarmOn = 0x20055,
        /// <summary>
        /// therapy - alarm minute volume min[L/min]
        /// </summary>
        Therapy2_AlarmMinuteVolumeMin = 0x20056,
        /// <summary>
        /// therapy - minute volume min alarm on[-]
        /// </summary>
        Therapy2_MinuteVolumeMinAlarmOn = 0x20057,
        /// <summary>
        /// therapy - alarm FiO2 max[Vol%]
        /// </summary>
        Therapy2_AlarmFiO2Max = 0x20058,
        /// <summary>
        /// therapy - FiO2 max alarm on[-]
        /// </summary>
        Therapy2_FiO2MaxAlarmOn = 0x20059,
        /// <summary>
        /// therapy - alarm FiO2 min[Vol%]
        /// </summary>
        Therapy2_AlarmFiO2Min = 0x2005A,
        /// <summary>
        /// therapy - FiO2 min alarm on[-]
        /// </summary>
        Therapy2_FiO2MinAlarmOn = 0x2005B,
        /// <summary>
        /// therapy - alarm SpO2 min[%]
        /// </summary>
        Therapy2_AlarmSpO2Min = 0x2005C,
        /// <summary>
        /// therapy - SpO2 min alarm on[-]
        /// </summary>
        Therapy2_SpO2MinAlarmOn = 0x2005D,
        /// <summary>
        /// therapy - sigh mode[-]
        /// </summary>
        Therapy2_SighMode = 0x2005E,
        /// <summary>
        /// therapy - therapy mode[-]
        /// </summary>
        Therapy2_TherapyMode = 0x20081,
        /// <summary>
        /// therapy - cpap pressure[cmH2O]
        /// </summary>
        Therapy2_CPAPPressure = 0x200BC,
        /// <summary>
        /// therapy - expiration ratio[-]
        /// </summary>
        Therapy2_ExpirationRatio = 0x200C5,
        /// <summary>
        /// therapy - inspiration time min on[-]
        /// </summary>
        Therapy2_InspirationTimeMinOn = 0x200C6,
        /// <summary>
        /// therapy - inspiration trigger silent on[-]
        /// </summary>
        Therapy2_InspirationTriggerSilentOn = 0x200FA,
        /// <summary>
        /// therapy - alarm spo2 max[-]
        /// </summary>
        Therapy2_AlarmSpO2Max = 0x20101,
        /// <summary>
        /// therapy - spo2 max alarm on[-]
        /// </summary>
        Therapy2_SpO2MaxAlarmOn = 0x20102,
        /// <summary>
        /// therapy - alarm heart rate max[-]
        /// </summary>
        Therapy2_AlarmHeartRateMax = 0x20103,
        /// <summary>
        /// therapy - heart rate max alarm on[-]
        /// </summary>
        Therapy2_HeartRateMaxAlarmOn = 0x20104,
        /// <summary>
        /// therapy - alarm heart rate min[-]
        /// </summary>
        Therapy2_AlarmHeartRateMin = 0x20105,
        /// <summary>
        /// therapy - heart rate min alarm on[-]
        /// </summary>
        Therapy2_HeartRateMinAlarmOn = 0x20106,
        /// <summary>
        /// therapy - inspiration pressure[cmH2O]
        /// </summary>
        Therapy3_InspirationPressure = 0x30030,
        /// <summary>
        /// therapy - expiration pressure[cmH2O]
        /// </summary>
        Therapy3_ExpirationPressure = 0x30031,
        /// <summary>
        /// therapy - pressure support[cmH2O]
        /// </summary>
        Therapy3_PressureSupport = 0x30032,
        /// <summary>
        /// therapy - max pressure volume[mL]
        /// </summary>
        Therapy3_MaxPressureVolume = 0x30033,
        /// <summary>
        /// therapy - min pressure volume[mL]
        /// </summary>
        Therapy3_MinPressureVolume = 0x30034,
        /// <summary>
        /// therapy - respiration frequency[br/min]
        /// </summary>
        Therapy3_RespirationFrequency = 0x30035,
        /// <summary>
        /// therapy - inspiration time[s]
        /// </summary>
        Therapy3_InspirationTime = 0x30037,
        /// <summary>
        /// therapy - inspiration time auto on[-]
        /// </summary>
        Therapy3_InspirationTimeAutoOn = 0x30038,
        /// <summary>
        /// therapy - inspiration time maximum[s]
        /// </summary>
        Therapy3_InspirationTimeMax = 0x30039,
        /// <summary>
        /// therapy - inspiration time minimum[s]
        /// </summary>
        Therapy3_InspirationTimeMin = 0x3003A,
        /// <summary>
        /// therapy - apnoe wait time[s]
        /// </summary>
        Therapy3_ApnoeWaitTime = 0x3003B,
        /// <summary>
        /// therapy - tidal volume[mL]
        /// </summary>
        Therapy3_TidalVolume = 0x3003C,
        /// <summary>
        /// therapy - safety volume[mL]
        /// </summary>
        Therapy3_SafetyVolume = 0x3003D,
        /// <summary>
        /// therapy - safety volume on[-]
        /// </summary>
        Therapy3_SafetyVolumeOn = 0x3003E,
        /// <summary>
        /// therapy - safety volume add pressure[cmH2O]
        /// </summary>
        Therapy3_SafetyVolumeAddPressure = 0x3003F,
        /// <summary>
        /// therapy - pressure slope pattern[-]
        /// </summary>
        Therapy3_PressureSlopePattern = 0x30040,
        /// <summary>
        /// therapy - flow pattern[-]
        /// </summary>
        Therapy3_FlowPattern = 0x30041,
        /// <summary>
        /// therapy - inspiration trigger sensitivity[L/min]
        /// </summary>
        Therapy3_InspirationTriggerSensitivity = 0x30042,
        /// <summary>
        /// therapy - expiration trigger percentage[%]
        /// </summary>
        Therapy3_ExpirationTriggerPercentage = 0x30043,
        /// <summary>
        /// therapy - alarm pressure aberration positive[cmH2O]
        /// </summary>
        Therapy3_AlarmPressureAberrationPositive = 0x30044,
        /// <summary>
        /// therapy - alarm pressure aberration negative[cmH2O]
        /// </summary>
        Therapy3_AlarmPressureAberrationNegative = 0x30045,
        /// <summary>
        /// therapy - alarm apnoe wait time[s]
        /// </summary>
        Therapy3_AlarmApnoeWaitTime = 0x30046,
        /// <summary>
        /// therapy - apnoe wait time alarm on[-]
        /// </summary>
        Therapy3_ApnoeWaitTimeAlarmOn = 0x30047,
        /// <summary>
        /// therapy - inspiration trigger ignore time[s]
        /// </summary>
        Therapy3_InspirationTriggerIgnoreTime = 0x30048,
        /// <summary>
        /// therapy - inspiration trigger ignore time on[-]
        /// </summary>
        Therapy3_InspirationTriggerIgnoreTimeOn = 0x30049,
        /// <summary>
        /// therapy - alarm leakage[L/min]
        /// </summary>
        Therapy3_AlarmLeakage = 0x3004A,
        /// <summary>
        /// therapy - leakage alarm on[-]
        /// </summary>
        Therapy3_LeakageAlarmOn = 0x3004B,
        /// <summary>
        /// therapy - alarm tidal volume max[mL]
        /// </summary>
        Therapy3_AlarmTidalVolumeMax = 0x3004C,
        /// <summary>
        /// therapy - tidal volume max alarm on[-]
        /// </summary>
        Therapy3_TidalVolumeMaxAlarmOn = 0x3004D,
        /// <summary>
        /// therapy - alarm tidal volume min[mL]
        /// </summary>
        Therapy3_AlarmTidalVolumeMin = 0x3004E,
        /// <summary>
        /// therapy - tidal volume min alarm on[-]
        /// </summary>
        Therapy3_TidalVolumeMinAlarmOn = 0x3004F,
        /// <summary>
        /// therapy - alarm respiration frequency max[br/min]
        /// </summary>
        Therapy3_AlarmRespirationFrequencyMax = 0x30050,
        /// <summary>
        /// therapy - respiration frequency max alarm on[-]
        /// </summary>
        Therapy3_RespirationFrequencyMaxAlarmOn = 0x30051,
        /// <summary>
        /// therapy - alarm respiration frequency min[br/min]
        /// </summary>
        Therapy3_AlarmRespirationFrequencyMin = 0x30052,
        /// <summary>
        /// therapy - respiration frequency min alarm on[-]
        /// </summary>
        Therapy3_RespirationFrequencyMinAlarmOn = 0x30053,
        /// <summary>
        /// therapy - alarm minute volume max[L/min]
        /// </summary>
        Therapy3_AlarmMinuteVolumeMax = 0x30054,
        /// <summary>
        /// therapy - minute volume max alarm on[-]
        /// </summary>
        Therapy3_MinuteVolumeMaxAlarmOn = 0x30055,
        /// <summary>
        /// therapy - alarm minute volume min[L/min]
        /// </summary>
        Therapy3_AlarmMinuteVolumeMin = 0x30056,
        /// <summary>
        /// therapy - minute volume min alarm on[-]
        /// </summary>
        Therapy3_MinuteVolumeMinAlarmOn = 0x30057,
        /// <summary>
        /// therapy - alarm FiO2 max[Vol%]
        /// </summary>
        Therapy3_AlarmFiO2Max = 0x30058,
        /// <summary>
        /// therapy - FiO2 max alarm on[-]
        /// </summary>
        Therapy3_FiO2MaxAlarmOn = 0x30059,
        /// <summary>
        /// therapy - alarm FiO2 min[Vol%]
        /// </summary>
        Therapy3_AlarmFiO2Min = 0x3005A,
        /// <summary>
        /// therapy - FiO2 min alarm on[-]
        /// </summary>
        Therapy3_FiO2MinAlarmOn = 0x3005B,
        /// <summary>
        /// therapy - alarm SpO2 min[%]
        /// </summary>
        Therapy3_AlarmSpO2Min = 0x3005C,
        /// <summary>
        /// therapy - SpO2 min alarm on[-]
        /// </summary>
        Therapy3_SpO2MinAlarmOn = 0x3005D,
        /// <summary>
        /// therapy - sigh mode[-]
        /// </summary>
        Therapy3_SighMode = 0x3005E,
        /// <summary>
        /// therapy - therapy mode[-]
        /// </summary>
        Therapy3_TherapyMode = 0x30081,
        /// <summary>
        /// therapy - cpap pressure[cmH2O]
        /// </summary>
        Therapy3_CPAPPressure = 0x300BC,
        /// <summary>
        /// therapy - expiration ratio[-]
        /// </summary>
        Therapy3_ExpirationRatio = 0x300C5,
        /// <summary>
        /// therapy - inspiration time min on[-]
        /// </summary>
        Therapy3_InspirationTimeMinOn = 0x300C6,
        /// <summary>
        /// therapy - inspiration trigger silent on[-]
        /// </summary>
        Therapy3_InspirationTriggerSilentOn = 0x300FA,
        /// <summary>
        /// therapy - alarm spo2 max[-]
        /// </summary>
        Therapy3_AlarmSpO2Max = 0x30101,
        /// <summary>
        /// therapy - spo2 max alarm on[-]
        /// </summary>
        Therapy3_SpO2MaxAlarmOn = 0x30102,
        /// <summary>
        /// therapy - alarm heart rate max[-]
        /// </summary>
        Therapy3_AlarmHeartRateMax = 0x30103,
        /// <summary>
        /// therapy - heart rate max alarm on[-]
        /// </summary>
        Therapy3_HeartRateMaxAlarmOn = 0x30104,
        /// <summary>
        /// therapy - alarm heart rate min[-]
        /// </summary>
        Therapy3_AlarmHeartRateMin = 0x30105,
        /// <summary>
        /// therapy - heart rate min alarm on[-]
        /// </summary>
        Therapy3_HeartRateMinAlarmOn = 0x30106,
        /// <summary>
        /// device - debug level SD card[-]
        /// </summary>
        Device_DebugLevel_SDCart = 0x210012,
        /// <summary>
        /// device - debug level device[-]
        /// </summary>
        Device_DebugLevel_Device = 0x210013,
        /// <summary>
        /// device - user mode[-]
        /// </summary>
        Device_UserMode = 0x210022,
        /// <summary>
        /// device - fi o2 monitoring[-]
        /// </summary>
        Device_FiO2Monitoring = 0x210024,
        /// <summary>
        /// device - number of therapy set[-]
        /// </summary>
        Device_NumberOfTherapySet = 0x21005f,
        /// <summary>
        /// device - activ therapy parameter set[-]
        /// </summary>
        Device_ActivTherapyParameterSet = 0x210061,
        /// <summary>
        /// device - service pin[-]
        /// </summary>
        Device_ServicePin = 0x210064,
        /// <summary>
        /// device - touch coefficient A[-]
        /// </summary>
        Device_TouchCoefficient_A = 0x2100BD,
        /// <summary>
        /// device - touch coefficient B[-]
        /// </summary>
        Device_TouchCoefficient_B = 0x2100BE,
        /// <summary>
        /// device - touch coefficient C[-]
        /// </summary>
        Device_TouchCoefficient_C = 0x2100BF,
        /// <summary>
        /// device - touch coefficient D[-]
        /// </summary>
        Device_TouchCoefficient_D = 0x2100C0,
        /// <summary>
        /// device - touch coefficient E[-]
        /// </summary>
        Device_TouchCoefficient_E = 0x2100C1,
        /// <summary>
        /// device - touch coefficient F[-]
        /// </summary>
        Device_TouchCoefficient_F = 0x2100C2,
        /// <summary>
        /// device - special screen mode[-]
        /// </summary>
        Device_SpecialScreenMode = 0x2100f5,
        /// <summary>
        /// device - standby time[s]
        /// </summary>
        Device_StandbyTime = 0x2100f6,
        /// <summary>
        /// device - standby time on[-]
        /// </summary>
        Device_StandbyTimeOn = 0x2100fb,
        /// <summary>
        /// device - parameter update conversion[-]
        /// </summary>
        Device_ParameterUpdateConversion = 0x2100fc,
        /// <summary>
        /// User - PECentilePlot 1 Type[-]
        /// </summary>
        User_PecentilePlot1Type = 0x31001e,
        /// <summary>
        /// User - PECentilePlot 2 Type[-]
        /// </summary>
        User_PecentilePlot2Type = 0x31001f,
        /// <summary>
        /// User - Brightness display [%]
        /// </summary>
        User_BrightnessDisplay = 0x310062,
        /// <summary>
        /// User - Brightness Display Standby [%]
        /// </summary>
        User_BrightnessDisplayStandby = 0x310063,
        /// <summary>
        /// User - I18N Activ Language ID [-]
        /// </summary>
        User_ActivLanguageID = 0x310066,
        /// <summary>
        /// User - Pressure Unit [-]
        /// </summary>
        User_PressureUnit = 0x310067,
        /// <summary>
        /// User - Sound Volume [%]
        /// </summary>
        User_SoundVolume = 0x310068,
        /// <summary>
        /// User - Key Lock On[-]
        /// </summary>
        User_KeyLockOn = 0x310069,
        /// <summary>
        /// User - Key Lock Time[s]
        /// </summary>
        User_KeyLockTime = 0x31006a,
        /// <summary>
        /// User - Summer Time Switch Mode[-]
        /// </summary>
        User_SummerTimeSwitchMode = 0x310082,
        /// <summary>
        /// User - Therapy Switch Off Mode[-]
        /// </summary>
        User_TherapySwitchOffMode = 0x310083,
        /// <summary>
        /// Plot - TimePlot1 Y Axis Category[-]
        /// </summary>
        User_TimePlot1YAxisCategory = 0x3100a0,
        /// <summary>
        /// Plot - TimePlot2 Y Axis Category[-]
        /// </summary>
        User_TimePlot2YAxisCategory = 0x3100a1,
        /// <summary>
        /// Plot - TimePlot3 Y Axis Category[-]
        /// </summary>
        User_TimePlot3YAxisCategory = 0x3100a2,
        /// <summary>
        /// Plot - TimePlot1 Time Range[-]
        /// </summary>
        User_TimePlot1TimeRange = 0x3100a3,
        /// <summary>
        /// Plot - TimePlot1 Auto Scale[-]
        /// </summary>
        User_TimePlot1AutoScale = 0x3100a6,
        /// <summary>
        /// Plot - TimePlot2 Auto Scale[-]
        /// </summary>
        User_TimePlot2AutoScale = 0x3100a7,
        /// <summary>
        /// Plot - TimePlot3 Auto Scale[-]
        /// </summary>
        User_TimePlot3AutoScale = 0x3100a8,
        /// <summary>
        /// Plot - XYPlot1 Type[-]
        /// </summary>
        User_XYPlot1Type = 0x3100a9,
        /// <summary>
        /// Plot - XYPlot1 Auto Scale[-]
        /// </summary>
        User_XYPlot1Autoscale = 0x3100aa,
        /// <summary>
        /// Plot - Time Plot Pressure Limit Min[-]
        /// </summary>
        User_TimePlotPressureLimitMin = 0x3100ab,
        /// <summary>
        /// Plot - Time Plot PressureLimit Max[-]
        /// </summary>
        User_TimePlotPressureLimitMax = 0x3100ac,
        /// <summary>
        /// Plot - Time Plot Flow Limit Min[-]
        /// </summary>
        User_TimePlotFlowLimitMin = 0x3100ad,
        /// <summary>
        /// Plot - Time Plot Flow Limit Max[-]
        /// </summary>
        User_TimePlotFlowLimitMax = 0x3100ae,
        /// <summary>
        /// Plot - Time Plot VolumeLimit Min[-]
        /// </summary>
        User_TimePlotVolumeLimitMin = 0x3100af,
        /// <summary>
        /// Plot - TimePlot VolumeLimit Max[-]
        /// </summary>
        User_TimePlotVolumeLimitMax = 0x3100b0,
        /// <summary>
        /// Plot - TimePlot FiO2Limit Min[-]
        /// </summary>
        User_TimePlotFiO2LimitMin = 0x3100b1,
        /// <summary>
        /// Plot - TimePlot FiO2Limit Max[-]
        /// </summary>
        User_TimePlotFiO2LimitMax = 0x3100b2,
        /// <summary>
        /// Plot - XYPlot Pressure Limit Min[-]
        /// </summary>
        User_XYPlotPressureLimitMin = 0x3100b3,
        /// <summary>
        /// Plot - XYPlot Pressure Limit Max[-]
        /// </summary>
        User_XYPlotPressureLimitMax = 0x3100b4,
        /// <summary>
        /// Plot - XYPlot Flow Limit Min[-]
        /// </summary>
        User_XYPlotFlowLimitMin = 0x3100b5,
        /// <summary>
        /// Plot - XYPlot Flow Limit Max[-]
        /// </summary>
        User_XYPlotFlowLimitMax = 0x3100b6,
        /// <summary>
        /// Plot - XYPlot Volume Limit Min[-]
        /// </summary>
        User_XYPlotVolumeLimitMin = 0x3100b7,
        /// <summary>
        /// Plot - XYPlot Volume Limit Max[-]
        /// </summary>
        User_XYPlotVolumeLimitMax = 0x3100b8,
        /// <summary>
        /// User - Show inspirationstime as a ratio[-]
        /// </summary>
        User_ShowInspirationstimeAsRatio = 0x3100b9,
        /// <summary>
        /// User - Brightness Turning Knob[-]
        /// </summary>
        User_BrightnessTurningKnob = 0x3100ba,
        /// <summary>
        /// User - Brightness LED[-]
        /// </summary>
        User_BrightnessLED = 0x3100bb,
        /// <summary>
        /// Device - Measurebox1[-]
        /// </summary>
        User_Measurebox1 = 0x3100da,
        /// <summary>
        /// Device - Measurebox2[-]
        /// </summary>
        User_Measurebox2 = 0x3100db,
        /// <summary>
        /// Device - Measurebox3[-]
        /// </summary>
        User_Measurebox3 = 0x3100dc,
        /// <summary>
        /// Device - Measurebox4[-]
        /// </summary>
        User_Measurebox4 = 0x3100dd,
        /// <summary>
        /// Device - Measurebox5[-]
        /// </summary>
        User_Measurebox5 = 0x3100de,
        /// <summary>
        /// Device - Measurebox6[-]
        /// </summary>
        User_Measurebox6 = 0x3100df,
        /// <summary>
        /// Device - Measurebox7[-]
        /// </summary>
        User_Measurebox7 = 0x3100e0,
        /// <summary>
        /// Device - Measurebox8[-]
        /// </summary>
        User_Measurebox8 = 0x3100e1,
        /// <summary>
        /// Device - Measurebox9[-]
        /// </summary>
        User_Measurebox9 = 0x3100e2,
        /// <summary>
        /// Device - Measurebox10[-]
        /// </summary>
        User_Measurebox10 = 0x3100e3,
        /// <summary>
        /// Device - Measurebox11[-]
        /// </summary>
        User_Measurebox11 = 0x3100e4,
        /// <summary>
        /// Device - Measurebox12[-]
        /// </summary>
        User_Measurebox12 = 0x3100e5,
        /// <summary>
        /// User - Volume Unit [-]
        /// </summary>
        User_VolumeUnit = 0x3100fe,
        /// <summary>
        /// identity - device ID[-]
        /// </summary>
        Identity_DeviceID = 0x1FF000C,
        /// <summary>
        /// identity - serial number[-]
        /// </summary>
        Identity_SerialNumber = 0x1FF000D,
        /// <summary>
        /// identity - Distribution Name[-]
        /// </summary>
        Identity_DistributionName = 0x1FF000E,
        /// <summary>
        /// identity - Distribution Version[-]
        /// </summary>
        Identity_DistributionVersion = 0x1FF000F,
        /// <summary>
        /// identity - firmware version[-]
        /// </summary>
        Identity_FirmwareVersion = 0x1FF0010,
        /// <summary>
        /// identity - hardware version A[-]
        /// </summary>
        Identity_HardwareVersionA = 0x1FF00D6,
        /// <summary>
        /// identity - hardware version B[-]
        /// </summary>
        Identity_HardwareVersionB = 0x1FF00D7,
        /// <summary>
        /// identity - hardware version C[-]
        /// </summary>
        Identity_HardwareVersionC = 0x1FF00D8,
        /// <summary>
        /// identity - parameter version[-]
        /// </summary>
        Identity_ParameterVersion = 0x1FF00e9,
        /// <summary>
        /// RTC - device clock[s]
        /// </summary>
        RTC_DeviceClock = 0x2FF00F1,
        /// <summary>
        /// counter - counter operation[操作时间]
        /// </summary>
        Counter_CounterOperation = 0x3FF008C,
        /// <summary>
        /// counter - counter operation fix[操作时间引用]
        /// </summary>
        Counter_CounterOperationFix = 0x3FF008D,
        /// <summary>
        /// counter - counter therapy service[-]
        /// </summary>
        Counter_CounterTherapyService = 0x3FF008E,
        /// <summary>
        /// counter - counter therapy fix[-]
        /// </summary>
        Counter_CounterTherapyFix = 0x3FF008F,
        /// <summary>
        /// counter - counter therapy[-]
        /// </summary>
        Counter_CounterTherapy = 0x3FF0090,
        /// <summary>
        /// counter - counter turbine[tt]
        /// </summary>
        Counter_CounterTurbine = 0x3FF0091,
        /// <summary>
        /// identity - LanguageID[-]
        /// </summary>
        Language_LanguageID = 0x4FF0065,
        /// <summary>
        /// Accu - Relative remaining battery capacity[max 100%]
        /// </summary>
        Accu_ActualBatteryCapacityRelative = 0x5FF00C4,
        /// <summary>
        /// Accu - Actual time stamp of measurement[-]
        /// </summary>
        Accu_ActualBatteryTimeStamp = 0x5FF00D3,
        /// <summary>
        /// Accu - Status of Accu-Monitoring[-]
        /// </summary>
        Accu_ActualStatusAccuData = 0x5FF00D4,
        /// <summary>
        /// State - DoubleLineDevice Initiated[-]
        /// </summary>
        State_DoubleLineDevice = 0x6FF0021,

        // Parameters only the plug-in keeps (unmanaged, marker 0x00FF0000); no TLV group.
        Identity_DistributionVersionSub = 0x7FF0001,
        Identity_ProductCode = 0x7FF0002,
        Calibration_Counter = 0x7FF0003,
        Calibration_FlowSensorState = 0x7FF0004,
        Calibration_PressureSensorState = 0x7FF0005,
        Calibration_PressureSensorLastCalibrationDate = 0x7FF0006,
        Accu_ActualRuntimeRemaining = 0x7FF0007,
        Accu_ActualChargingRuntimeRemaining = 0x7FF0008,
        Accu_ActualNonChargingRuntimeRemaining = 0x7FF0009,
        Accu_ActualChargingTimeRemaining = 0x7FF000A,
        Accu_Aux1_ActualRuntimeRemaining = 0x7FF000B,
        Accu_Aux1_ActualNonChargingRuntimeRemaining = 0x7FF000C,
        Rs232_1_BaudRateSetting = 0x7FF000D,
        Internal_PortableTimer_RunTimeRemaining = 0x7FF000E,
        Internal_LocalBus_DevState_LocalBusCommControlUnit = 0x7FF000F,

        // Values of Language_LanguageID (ISO 639-2/T codes as in DravaRen.Types.LanguageId).
        Language_DE = 7693668,
        Language_EL = 7105637,
        Language_EN = 6778469,
        Language_IT = 6386793,
        Language_PL = 7106416,
        Language_ES = 6385779,
        Language_TR = 7501172,
        Language_ZH = 7301242,

        // Values of Internal_LocalBus_DevState_LocalBusCommControlUnit.
        Lb_State_ProductStatus_WaitMode = 0,
        Lb_State_ProductStatus_SelfTest = 1,
        Lb_State_ProductStatus_SetReady_Status = 2
    }

}
