/*
 * Names log kinds with implicit values from THS = 0. TLV_ContiLog through TLV_TherapyCompliance
 * are 10 to 15, and TlvAlarmLog and TlvErrorLog are 16 and 17. The aliases below reuse only 10,
 * 11, 12, 13 and 15, so TLV_DebugLog (14) has no other name.
 */
namespace ExchangeData.Logs
{
    public enum LogType
    {
        THS,
        COS,
        EDS,
        TDS,
        SPO2,
        APC,
        EepRom,
        CARATFACELIFT_EVENTS,
        CARATFACELIFT_ALARM,
        CARATFACELIFT_THERAPIE,
        TLV_ContiLog,
        TLV_EventLog,
        TLV_Statistic,
        TLV_ServiceLog,
        TLV_DebugLog,
        TLV_TherapyCompliance,
        // Names the other parts use
        TlvAlarmLog,
        TlvErrorLog,
        // Other names of the members above
        ComplianceLogs = TLV_TherapyCompliance,
        ContinuousLogs = TLV_ContiLog,
        DiscontinousLogs = TLV_EventLog,
        Events = TLV_EventLog,
        Statistic = TLV_Statistic,
        StatisticLogs = TLV_Statistic,
        TherapyCompression = TLV_TherapyCompliance,
        TlvEventLog = TLV_EventLog,
        TlvServiceLog = TLV_ServiceLog,
        TlvStatisticLog = TLV_Statistic,
        TlvTherapyLog = TLV_TherapyCompliance,
        compliance = TLV_TherapyCompliance,
        continuous = TLV_ContiLog,
        discontinuous = TLV_EventLog,
        statistic = TLV_Statistic

    }
}
