/*
 * Byte bit flags that can be combined, with NoFlags as zero.
 */
using System;

namespace DomainModel.ParameterModel.Definitions
{
    [Flags]
    enum Display : byte
    {
        NoFlags = 0, Alarm = 1, Bargraph = 2, PressureValue = 4,
        VolumeValue = 8, I2Econversion = 16
    }
}
