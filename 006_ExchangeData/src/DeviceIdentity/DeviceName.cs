using System.ComponentModel;

namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// Unknown is zero, so a value left uninitialised reads as not set.
    /// </summary>
    public enum DeviceName
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Unknown,

        CARAT,

        /// <summary>
        /// The Description attribute supplies the display text with a space instead of the
        /// underscore.
        /// </summary>
        [Description("CARAT FL")] CARAT_FL,

        TREND2AUTO,
        POINT2,
        CARATpro,
        CaratIpro,
        CaratIIpro,

        Lavi,
        Lavi30,
        Lavi40,
        Lavi45,
        Lavi50,
        Trend3Cpap,
        Trend3AutoCpap,
        Trend3BilevelS,
        Trend3BilevelSt,
        Trend3AutoBilevelS,
        Trend3AutoBilevelSt,

        AquaTRENDIII_NG,
        // Names the other parts use
        CARAT_I,
        CARAT_II,
        CaratEffT,
        CaratFl30,
        CaratTec,
        Cool4Pi,
        HumidifierT3,
        LAVI_D15,
        LAVI_NON_IMAGING,
        NoDevice,
        NotSet,
        Square10,
        Stellar,
        TLV3013,
        TREND_II,
        TREND_III,
        TREND_III_EASY_PLUS,
        TREND_III_ICARE,
        TREND_III_ICARE_ACTIVE,
        TREND_III_PLUS,
        TREND_III_PRO,
        Trend2,
        // Other names of the members above
        CARAT_II_PRO = CaratIIpro,
        CARAT_I_PRO = CaratIpro,
        CARAT_PRO = CARATpro,
        Carat = CARAT,
        Caratpro = CARATpro,
        GROUP_POINT2 = POINT2,
        LAVI = Lavi,
        LAVI_50 = Lavi50,
        Point2 = POINT2,
        UNKNOWN = Unknown
    }
}
