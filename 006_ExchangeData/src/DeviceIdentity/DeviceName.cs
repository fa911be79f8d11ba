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

        AquaTRENDIII_NG
    }
}
