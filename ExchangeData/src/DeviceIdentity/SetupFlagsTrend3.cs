/*
 * Gives each Trend3 operating mode its own bit, so several modes can combine in one value.
 */
using System;

namespace ExchangeData.DeviceIdentity
{
    [Flags]
    public enum SetupFlagsTrend3
    {
        Trend3Cpap = 0x00000001,
        Trend3AutoCpap = 0x00000002,
        Trend3BilevelS = 0x00000004,
        Trend3BilevelSt = 0x00000008,
        Trend3AutoBilevelS = 0x00000010,
        Trend3AutoBilevelSt = 0x00000020,

        /// <summary>
        /// Default is only the Trend3AutoBilevelSt bit, 0x20.
        /// </summary>
        Default = Trend3AutoBilevelSt,
        // Other names of the members above
        AutoBilevelS = Trend3AutoBilevelS,
        /// <summary>
        /// These short names share values with the members above, so converting a value to text may
        /// yield either name.
        /// </summary>
        AutoBilevelSt = Trend3AutoBilevelSt,
        AutoCpap = Trend3AutoCpap,
        BilevelS = Trend3BilevelS,
        BilevelSt = Trend3BilevelSt,
        Cpap = Trend3Cpap
    }
}
