/*
 * Named integer codes for device states, alarm and date settings, calibration commands and states,
 * and charging outcomes, so values carried as plain numbers can be read and written by name. Each
 * enum has the default int underlying type. Several enums add members after their first run of
 * codes, either starting at 100 or continuing from the last value, so the added names never take
 * an existing number. One enum also holds aliases that share a value with an earlier member.
 */
namespace ExchangeData.TLV
{
    public enum ValuesActualStatusAccuData
    {
        Accu_State_Not_Initialised = 0,
        Accu_State_Device_Written = 1,
        Accu_State_PC_Written = 2,
        // Names the other parts use
        ChargingVoltageStatusOff = 100,
        ChargingVoltageStatusOn = 101,
        ChargingVoltageStatusUnknown = 102,
        // Other names of the members above
        DeviceWritten = Accu_State_Device_Written,
        NotInitialised = Accu_State_Not_Initialised,
        PcWritten = Accu_State_PC_Written,
        // Spellings of the 004 parameter tables with no counterpart above
        Fault = 103,
        Idle = 104,
        Load = 105,
        NoAccu = 106,
    }
    public enum ValuesActualStatusCO2
    {
        WaitForModule_CO2 = 0,
        NoModule_CO2 = 1,
        NoBreathdetected = 2,
        O2_Replace = 3,
        Checkadapter = 4,
        Unspec_ACC = 5,
        Sens_ERR = 6,
        O2_Calib = 7,
        ProbeOK_CO2 = 8,
    }
    public enum ValuesActualStatusSPO2
    {
        WaitForModule_SPO2 = 0,
        NoModule_SPO2 = 1,
        DisconnectProbe = 2,
        CheckProbe = 3,
        ProbeOff = 4,
        SearchPulse = 5,
        ProbeOK_SPO2 = 6

    }
    public enum ValuesActualStatusSensorModul
    {
        WaitForModule_SensorModul = 0,
        ComOK_SensorModul = 1,
        SPO2SensorConnect_SensorModul = 2,
        CO2SensorConnect_SensorModul = 3,
        SPO2aCO2SensorConnect_SensorModul = 4
    }
    public enum ValuesAlarmButtonHandling
    {
        ABH_Default = 0,
        ABH_Special = 1,
        // Spellings of the 004 parameter tables with no counterpart above
        AlarmMute = 2,
    }
    public enum ValuesAlarmPriority
    {
        AlarmPriorityHigh = 0,
        AlarmPriorityMiddle = 1,
        AlarmPriorityLow = 2,
        AlarmPriority_Advice = 3,
        AlarmPriority_AudioOff = 4,
        /// <summary>
        /// At 255 this sits far outside the 0 to 4 run and is the largest value that fits in one
        /// byte.
        /// </summary>
        AlarmPriority_NO = 255
    }
    public enum ValuesAutoStartLevel
    {
        StartLevel_Low = 0,
        StartLevel_Mid = 1,
        StartLevel_High = 2,
        // Spellings of the 004 parameter tables with no counterpart above
        Off = 3,
    }
    public enum ValuesCalibratingDevice
    {
        VCD_NoCalibratingDevice = 0,
        VCD_FlowSensor = 1,
        VCD_PressureSensor = 2,
        VCD_OxygenSensor = 3,
        VCD_FanBox = 4,
        VCD_TubeSystem = 5,
        VCD_PressureSwitch = 6,
        VCD_SwivelFlow = 7
    }
    public enum ValuesCalibrationCommand
    {
        VCC_Start = 0,
        VCC_Cancel = 1,
        VCC_Increment = 2,
        VCC_Decrement = 3,
        VCC_Accept = 4,
        VCC_Finalise = 5,
    }
    public enum ValuesCalibrationState
    {
        CalibrationNotAvailable = 0,
        CalibrationFailed = 1,
        CalibrationLocked = 2,
        CalibrationComplete = 3,
        CalibrationCancelled = 4,
        InitialiseActValue = 5,
        InitialiseActValueComplete = 6,
        ActValueIncremented = 7,
        ActValueDecremented = 8,
        ActValueAdjusting = 9,
        ActValueAdjustingFailed = 10,
        WaitForFinalisation = 11
    }
    public enum ValuesChargeAccuEndReason
    {
        Accu_Full = 0,
        Accu_Charge_Aborted = 1,
        Accu_Charge_Error = 2,
        // Names the other parts use
        StopBecauseChargeCapacityIsReached = 100,
        StopBecauseTimeIsOver = 101,
        StopBecauseUserHasStoppedCharging = 102
    }
    public enum ValuesCheckIntegratedCircuitType
    {
        CheckIC_Barometer = 0,
        CheckIC_PressureSensor = 1,
        CheckIC_RealTimeClock = 2,
    }
    public enum ValuesDateDelimiter
    {
        VDD_Dash = 0,
        VDD_Dot = 1,
        VDD_Slash = 2,
        // Spellings of the 004 parameter tables with no counterpart above
        None = 3,
    }
    public enum ValuesDateFormat
    {
        VDF_YearMonthDay = 0,
        VDF_DayMonthYear = 1,
        VDF_MonthDayYear = 2,
    }
    public enum ValuesDebugLevel
    {
        /// <summary>
        /// The codes are not contiguous, so casting 2, 3, 4, 6, 7 or 8 to this type gives a value
        /// with no name.
        /// </summary>
        Critical = 0,
        Error = 1,
        Notice = 5,
        Debug = 9
    }
    public enum ValuesDisconnectionWaitingState
    {
        DisconnectionWaiting_None = 0,
        DisconnectionWaiting_StopAutomatic = 1,
        DisconnectionWaiting_Disconnection = 2
    }
}
