using System;

namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// übertragsprotokoll der devices
    /// </summary>
    [Flags]
    public enum ProtocolType
    {
        /// <summary>
        /// Flags, so a device can report more than one supported protocol. For example, Tlv | Rci16
        /// gives 0x18.
        /// </summary>
        Apm   = 0x00000001,
        Ci    = 0x00000002,
        Rci8  = 0x00000004,
        Rci16 = 0x00000008,
        Tlv   = 0x00000010,
    }
}
