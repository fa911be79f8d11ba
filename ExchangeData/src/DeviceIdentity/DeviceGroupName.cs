/*
 * Lists the device groups that identities and updates refer to; members take implicit values
 * counting up from zero.
 */
namespace ExchangeData.DeviceIdentity
{
    public enum DeviceGroupName
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Unknown,

        /// <summary>
        /// Unknown above is 0, the default of an unset field; each later member is one higher than
        /// the one before, so inserting a member shifts every value after it.
        /// </summary>
        CARATFACELIFT,

        Carat,

        Point2,

        Lavi,

        Trend3,

        Trend2,
        // Names the other parts use
        ATO,
        ActiveRealtimeLogger,
        AutoSV,
        AutoSV_Advanced,
        CARATDuo,
        CPAP,
        CarAry,
        CoughAssistDevice,
        EasySetServer,
        Fei,
        HDx_CPAP,
        HfcDevice,
        Hmel,
        Mystic,
        RS18,
        RealtimeLogger,
        RenbeTor,
        RetinaLog,
        TrendVent,
        VENTILATOR,
        Xeti_CPAP,
        easyHome
    }
}
