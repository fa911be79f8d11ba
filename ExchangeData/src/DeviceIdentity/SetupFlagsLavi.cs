/*
 * Gives each Lavi variant its own bit, so several can combine.
 */
using System;

namespace ExchangeData.DeviceIdentity
{
    [Flags]
    public enum SetupFlagsLavi
    {
        Lavi30 = 0x00000001,
        Lavi40 = 0x00000002,
        Lavi50 = 0x00000004,
        Lavi45 = 0x00000008,

        Default = Lavi45
    }
}
