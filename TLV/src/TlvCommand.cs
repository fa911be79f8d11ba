using System.Collections.Generic;

namespace TLV
{
    /// <summary>
    /// Nested record for command and answer tags; it stores and serializes exactly like TlvComplex.
    /// </summary>
    public class TlvCommand : TlvComplex
    {
        public TlvCommand(ushort tlvTag)
            : base(tlvTag) { }

        public TlvCommand(ushort tlvTag, IEnumerable<ITlvObject> tlvObjects)
            : base(tlvTag, tlvObjects) { }

        public override string ToString()
        {
            return "CommandTlvTag: " + TlvTag + ", " + Count + " objects, " + ValueLength + " bytes";
        }
    }
}
