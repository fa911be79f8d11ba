namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// Unknown is the default value of zero, used when no group has been set.
    /// </summary>
    public enum DeviceGroupName
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Unknown,

        CARATFACELIFT,

        Carat,

        Point2,

        Lavi,

        Trend3,

        Trend2,
        // Names the other parts use
        AF300,
        ATO,
        ActiveRealtimeLogger,
        Analyzer,
        AutoSV,
        AutoSV_Advanced,
        CARATDuo,
        CPAP,
        CarAry,
        CoughAssistDevice,
        DeviceGroup,
        DualGas,
        EasySetServer,
        Fei,
        FocusLog,
        FocusPocket,
        G50,
        GdSmartSeT,
        HDx_CPAP,
        HfcDevice,
        Hmel,
        LaviCommon,
        Mystic,
        RM,
        RS18,
        Rci8Bit,
        RealtimeLogger,
        RenbeTor,
        RetinaLog,
        SEC,
        Trend3Common,
        Trend3Family,
        Trend4,
        TrendVent,
        User1,
        VENTILATOR,
        Vent,
        Xeti_CPAP,
        easyHome
    }
}
