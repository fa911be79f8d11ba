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
        CARAT_II,
        CaratEffT,
        CaratTec,
        Cool4Pi,
        LAVI_D15,
        LAVI_NON_IMAGING,
        Square10,
        Stellar,
        TLV3013,
        TREND_III,
        TREND_III_EASY_PLUS,
        TREND_III_ICARE,
        TREND_III_ICARE_ACTIVE,
        TREND_III_PLUS,
        TREND_III_PRO,
        // Other names of the members above
        CARAT_II_PRO = CaratIIpro,
        CARAT_I_PRO = CaratIpro,
        CARAT_PRO = CARATpro,
        Carat = CARAT,
        // The display name of the CARAT is "CARAT I".
        CARAT_I = CARAT,
        CaratFl30 = CARAT_FL,
        Caratpro = CARATpro,
        GROUP_POINT2 = POINT2,
        // The TREND3's humidifier.
        HumidifierT3 = AquaTRENDIII_NG,
        LAVI = Lavi,
        LAVI_50 = Lavi50,
        NoDevice = Unknown,
        NotSet = Unknown,
        Point2 = POINT2,
        // The display name of the TREND2AUTO is "TREND II".
        TREND_II = TREND2AUTO,
        Trend2 = TREND2AUTO,
        UNKNOWN = Unknown
    }
}
