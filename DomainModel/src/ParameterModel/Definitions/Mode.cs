/*
 * Bit flags with named groups; members are disjoint bits, so each sum equals an OR, e.g. Bilevel =
 * 1+4+8 = 13.
 */
using System;

namespace DomainModel.ParameterModel.Definitions
{
    [Flags]
    enum Mode : ushort
    {
        PCV = 1, APCV = 2, PSV = 4, PSVS = 8, PSIMV = 16, CPAP = 32,
        VCV = 64, AVCV = 128, VSIMV = 256, APAP = 512, AST = 1024,
        AS = 2048, AT = 4096, CPF = 8192, MPVP = 16384, MPVV = 32768,
        MonoLevel = APAP + CPAP,
        Bilevel = PCV + PSV + PSVS,
        AutoBilevel = AST + AS + AT,
        Pressure = Bilevel + APCV + PSIMV + AutoBilevel,
        Volume = VCV + AVCV + VSIMV,
        /// <summary>
        /// All sums to 8191, so CPF, MPVP and MPVV lie outside it.
        /// </summary>
        All = Pressure + Volume + MonoLevel
    }
}
