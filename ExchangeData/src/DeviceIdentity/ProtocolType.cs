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
        // Other names of the members above
        // The serial search's default types, in the order of its probes: APM, CI, RCI, TLV.
        Hf_Murr = Apm,
        Lif = Ci,
        Balanus = Rci16,
        // Every RCI identity is read with the 16 bit identity command and carries Rci (the
        // identity table, RciDetectDevice); its tasks test it under these names.
        Carat = Rci16,
        RCI = Rci16,
        RCIProtocol = Rci16,
        RCI_1_1_180 = Rci16,
        RCI_1_1_180_12MBaud = Rci16,
        RCI_8Bit = Rci16,
        Rci = Rci16,
        Rci16Bit = Rci16,
        Rci8BitWifi = Rci16,
        Rci8P = Rci16,
        RciUpdate = Rci16,
        XmlRpc = Rci16,
        Rci8Bit = Rci8,
        TLV = Tlv
    }
}
