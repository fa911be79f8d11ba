using ExchangeData.Enums;


namespace CommunicationLayer.RciProtocolMapper
{
    /// <summary>
    /// Group names for Carat Facelift (not Standard).
    /// </summary>
    internal enum RciCaratFaceliftParameterGroupName
    {
        /// <summary>Group for device state</summary>
        DeviceState = 0x00,
        /// <summary>Group for patient parameters</summary>
        Patient = 0x01,
        /// <summary>Group for extended parameters</summary>
        Extented = 0x02,
        /// <summary>Group for PCV</summary>
        PCV=0x03,
        /// <summary>Group for PSV</summary>
        PSV=0x04,
        /// <summary>Group for SIMV</summary>
        SIMV=0x05,
        /// <summary>Group for VCV</summary>
        VCV=0x06
    }
}
