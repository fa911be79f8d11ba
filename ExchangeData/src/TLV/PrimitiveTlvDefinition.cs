using ExchangeData.Enums;

namespace ExchangeData.TLV
{
    /// <summary>
    /// The value kind of a primitive tag and, where it has one, the unit of its raw value
    /// (an entry of <see cref="TlvDictionaryClass.Definitions"/>).
    /// </summary>
    public class PrimitiveTlvDefinition
    {
        public TlvType Type { get; }
        public Unit? Unit { get; }

        public PrimitiveTlvDefinition(TlvType type, Unit? unit)
        {
            Type = type;
            Unit = unit;
        }
    }
}
