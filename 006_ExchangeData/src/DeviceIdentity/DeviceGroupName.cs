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

        CARATPRO,

        POINT2,

        LAVI,

        TREND3,

        TREND2,
    }
}
