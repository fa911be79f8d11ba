using System;

namespace ExchangeData.TLV
{
    /// <summary>
    /// Das Modul C sagt nix, nur Aufruf von EmostarTypeDefs.H :-(
    /// </summary>
    [Flags]
    public enum FlagsHumidifierErrorFlags
    {
        /// <summary>
        /// Each error is its own bit, so several can be set at once; test with HasFlag or a mask,
        /// never by equality.
        /// </summary>
        Error_Humidifier_Fuse = 1 << 0,            // Sicherung defekt (Hyd PCU 1.x oder Humidifier Teil 2.x)
        Error_Humidifier_Communication  = 1 << 1,  // Hydroict-Senso nicht ansprechbar (Hyd PCU 1.x) bzw. Schichtenmodell-Fehler (Humidifier Teil 2.x)
        Error_Humidifier_TemperatureRange= 1 << 2, // HighFlow Heizschlauchtemperatur %/'ausserhalb 18..58Grad
        /// <summary>
        /// 0..4095 is the full span of a 12 bit value, so this bit marks a reading outside what the
        /// converter delivers.
        /// </summary>
        Error_Humidifier_CurrentRange_HeatingPlate = 1 << 3, // alle Geräte '' Heizplattenstrom außerhalb 0..4095mA
        Error_Humidifier_CurrentRange_HeatingTube = 1 << 4, // nur HF Heizschlauchstrom außerhalb 0..4095mA
        /// <summary>
        /// The permitted range is 19.8 V to 26.4 V, that is 22 V with 10 percent below and 20
        /// percent above.
        /// </summary>
        Error_Humidifier_OperatingVoltage = 1 << 5, // alle Geräte - Betriebsspannung außerhalb 19.8-26,4V
    }
}
