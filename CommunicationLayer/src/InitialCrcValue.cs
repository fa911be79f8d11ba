using System;

using CommunicationLayer.ProtocolHeader;

namespace CommunicationLayer
{
    #region internal enums

    /// <summary>
    /// <p>Specifies init value of crc calculation.</p>
    /// <p>For using strongly typed enums as bit fields</p>
    /// <p>http://msdn.microsoft.com/en-us/library/system.flagsattribute.aspx.</p> 
    /// </summary>
    [FlagsAttribute]
    internal enum InitialCrcValue
    {
        /// <summary>
        /// Initial value for crc calculation.
        /// </summary>
        Zeros = 0x0000,

        /// <summary>
        /// Initial value for crc calculation.
        /// </summary>
        IvFfff = 0xFFFF,

        /// <summary>
        /// Initial value for crc calculation used by FLASH TREND.vent .
        /// </summary>
        Iv1D0F = 0x1D0F,

    }
    #endregion
}
