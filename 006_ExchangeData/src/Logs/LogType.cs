namespace ExchangeData.Logs
{
    public enum LogType
    {
        /// <summary>
        /// Members are numbered in order; adding a log type anywhere other than the end changes the
        /// numbers of those after it.
        /// </summary>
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
        TLV_TherapyCompliance

    }
}
