/*
 * Bit flags: LowPower is 1 and HighTemperature is 2, so both together give 3.
 */
using System;

namespace ExchangeData.TLV
{
    [Flags]
    public enum FlagsHumidifierStateExtensions
    {
        Humidifier_LowPower = 1 << 0,
        Humidifier_HighTemperature = 1 << 1
    }
}
