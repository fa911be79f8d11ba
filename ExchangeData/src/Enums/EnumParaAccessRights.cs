using System;

namespace ExchangeData.Enums
{
    /// <summary>
    /// Flag based access rights
    /// (Modul B, page 12 ff.)
    /// </summary>
    [Flags]
    public enum EnumParaAccessRights : byte
    {
        /// <summary>
        /// Invisible is 0 and so means no bits set; HasFlag(Invisible) is always true, so test it
        /// by equality instead.
        /// </summary>
        Invisible = 0b000,
        Read = 0b001,
        Reset = 0b010,
        Write = 0b100,
        // Other names of the members above
        Edit = Write,
        Invalid = Invisible,
        NoAccess = Invisible
    }
}
