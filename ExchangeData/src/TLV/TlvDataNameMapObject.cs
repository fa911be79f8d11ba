using System.Collections.Generic;
using TLV;
using ExchangeData.Enums;

namespace ExchangeData.TLV
{
    /// <summary>
    /// One entry of the <see cref="TlvDataNameMapping"/>: a DataName, its primitive tag inside a
    /// parameter group, its access kind and, where the primitive lies in nested complexes, the tags
    /// of those complexes from the outside in.
    /// </summary>
    public class TlvDataNameMapObject
    {
        public TlvParameterGroup ParameterGroup { get; }
        public List<ushort> TlvParentStructure { get; }
        public ushort TlvTag { get; }
        public DataName DataName { get; }
        public AccessKind AccessKind { get; }

        public TlvDataNameMapObject(TlvParameterGroup parameterGroup, ushort tlvTag, DataName dataName, AccessKind accessKind)
            : this(parameterGroup, null, tlvTag, dataName, accessKind)
        {
        }

        public TlvDataNameMapObject(TlvParameterGroup parameterGroup, List<ushort> tlvParentStructure, ushort tlvTag, DataName dataName, AccessKind accessKind)
        {
            ParameterGroup = parameterGroup;
            TlvParentStructure = tlvParentStructure;
            TlvTag = tlvTag;
            DataName = dataName;
            AccessKind = accessKind;
        }
    }
}
