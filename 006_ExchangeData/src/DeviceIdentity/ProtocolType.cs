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
        // Names the other parts use
        Balanus = 0x20,
        Carat = 0x40,
        Hf_Murr = 0x80,
        Lif = 0x100,
        RCI = 0x200,
        RCI_1_1_180_12MBaud = 0x400,
        Rci8BitWifi = 0x1000,
        Rci8P = 0x2000,
        RciUpdate = 0x4000,
        XmlRpc = 0x8000,
        // Other names of the members above
        RCIProtocol = Rci8,
        RCI_1_1_180 = Rci16,
        Rci = Rci16,
        RCI_8Bit = Rci16,
        Rci16Bit = Rci16,
        Rci8Bit = Rci8,
        TLV = Tlv
    }
}
