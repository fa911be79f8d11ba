using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TaldaLix;
using log4net;

namespace TLV
{
    /// <summary>
    /// Each record is a 2-byte tag, a 2-byte value length, then the value. Both fields are read
    /// with BitConverter.
    /// </summary>
    public static class TlvInterpreter
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const ushort TagPos = 0x0;
        public const ushort TagSize = 0x2;
        private const ushort LengthPos = 0x2;
        public const ushort LengthSize = 0x2;
        private const ushort ValuePos = 0x4;
        /// <summary>
        /// Reads records from index until the data runs out, maxObjects is reached, or a value is
        /// truncated. A truncated record ends parsing without error, and the records before it are
        /// returned. Values of non-primitive tags are parsed recursively.
        /// </summary>
        public static IEnumerable<ITlvObject> InterpretTlvStream(byte[] data, int index = 0, int? maxObjects = null)
        {
            int count = 0;
            List<ITlvObject> tlvObjects = new List<ITlvObject>();
            while ((!maxObjects.HasValue || maxObjects.Value > count)
                   && data.Length >= index + TagSize + LengthSize)
            {
                // Counted before the completeness check, so a truncated record still uses up one
                // of maxObjects.
                count++;
                ushort tlvTag = GetTag(data, index);
                ushort valueLength = BitConverter.ToUInt16(data, LengthPos + index);
                if (!TlvObjectComplete(data, index, valueLength))
                {
                    break;
                }
                var value = data.GetRange(ValuePos + index, valueLength);
                if (!IsPrimitiveTag(tlvTag))
                {
                    var complex = InterpretTlvStream(value).ToList();
                    // A value that yields no records, such as one shorter than 4 bytes, becomes an
                    // empty command. An empty complex tag is dropped.
                    if (!complex.Any())
                    {
                        if (IsCommandTag(tlvTag) || IsAnswerCommandTag(tlvTag))
                        {
                            tlvObjects.Add(new TlvCommand(tlvTag));
                        }
                    }
                    else
                    {
                        if (IsComplexTag(tlvTag))
                        {
                            tlvObjects.Add(new TlvComplex(tlvTag, complex));
                        }
                        else if (IsCommandTag(tlvTag) || IsAnswerCommandTag(tlvTag))
                        {
                            tlvObjects.Add(new TlvCommand(tlvTag, complex));
                        }
                    }
                }
                else
                {
                    tlvObjects.Add(new TlvPrimitive(tlvTag, value));
                }
                // Moves past the header and value. For example, a 3-byte value at index 0 moves
                // the index to 7.
                index += ValuePos + valueLength;
            }
            return tlvObjects;
        }
        public static ushort GetTag(byte[] data, int index = 0)
        {
            return BitConverter.ToUInt16(data, index);
        }
        
        //Class tags
        public static bool IsComplexTag(ushort tlvTag)
        {
            // The top bits give the class: 0 is primitive, 10 is complex, 110 is command, 111 is
            // answer. For example, 0x8001 is complex, 0xC001 a command, 0xE001 an answer.
            return IsBitSet(tlvTag, 15) && !IsBitSet(tlvTag, 14);
        }
        public static bool IsCommandTag(ushort tlvTag)
        {
            return IsBitSet(tlvTag, 15) && IsBitSet(tlvTag, 14) && !IsBitSet(tlvTag, 13);
        }
        public static bool IsAnswerCommandTag(ushort tlvTag)
        {
            return IsBitSet(tlvTag, 15) && IsBitSet(tlvTag, 14) && IsBitSet(tlvTag, 13);
        }
        public static bool IsPrimitiveTag(ushort tlvTag)
        {
            return !IsBitSet(tlvTag, 15);
        }

        //Command tags
        public static ushort? GetAnswerCommandTag(ushort tlvTag)
        {
            if (IsCommandTag(tlvTag))
            {
                // The shift binds tighter than XOR, so only bit 13 flips. For example, 0xC005 maps
                // to its answer 0xE005, and GetCommandTag maps it back.
                return (ushort)(tlvTag ^ 1 << 13);
            }
            else
            {
                return null;
            }
        }
        public static ushort? GetCommandTag(ushort tlvTag)
        {
            if (IsAnswerCommandTag(tlvTag))
            {
                return (ushort)(tlvTag ^ 1 << 13);
            }
            else
            {
                return null;
            }
        }

        //Tlv manipulation
        public static IEnumerable<TlvComplex> SplitTlvObject(TlvComplex tlvObjectToSplit, uint maxObjectLength)
        {
            // Splits into pieces of at most maxObjectLength bytes, all carrying the parent's tag,
            // with child order kept. Returns null for null input and a one-element list when the
            // object already fits.
            if (tlvObjectToSplit == null)
            {
                return null;
            }
            List<TlvComplex> tlvObjectsSplitted = new List<TlvComplex>();
            if (tlvObjectToSplit.ObjectLength <= maxObjectLength)
            {
                tlvObjectsSplitted.Add(tlvObjectToSplit);
                return tlvObjectsSplitted;
            }
            TlvComplex tlvObjectSplitted = new TlvComplex(tlvObjectToSplit.TlvTag);
            for (int i = 0; i < tlvObjectToSplit.Count; i++)
            {
                ITlvObject tlvObject = tlvObjectToSplit[i];
                if (tlvObject is TlvPrimitive)
                {
                    if (tlvObjectSplitted.ObjectLength + tlvObject.ObjectLength <= maxObjectLength)
                    {
                        tlvObjectSplitted.Add(tlvObject);
                    }
                    else
                    {
                        tlvObjectsSplitted.Add(tlvObjectSplitted);
                        tlvObjectSplitted = new TlvComplex(tlvObjectToSplit.TlvTag) { tlvObject };
                    }
                }
                else if (tlvObject is TlvComplex)
                {
                    // The limit is lowered by the 4 header bytes so each inner piece still fits
                    // once wrapped. For example, a limit of 100 gives inner pieces of at most 96.
                    // It is lowered by 4 more when an empty placeholder may precede the first piece.
                    var innerMaxLength = maxObjectLength - TagSize - LengthSize;
                    if (i > 0 && tlvObjectToSplit[i - 1] is TlvComplex && tlvObjectToSplit[i - 1].TlvTag == tlvObjectToSplit[i].TlvTag)
                    {
                        innerMaxLength = innerMaxLength - TagSize - LengthSize;
                    }
                    var tlvObjectListSplitted = SplitTlvObject((TlvComplex)tlvObject, innerMaxLength).ToList();
                    for (int j = 0; j < tlvObjectListSplitted.Count; j++)
                    {
                        TlvComplex tlvObjectSplittedSplitted = tlvObjectListSplitted[j];
                        if (tlvObjectSplitted.ObjectLength + tlvObjectSplittedSplitted.ObjectLength <= maxObjectLength)
                        {
                            tlvObjectSplitted.Add(tlvObjectSplittedSplitted);
                        }
                        else
                        {
                            tlvObjectsSplitted.Add(tlvObjectSplitted);
                            // When the previous sibling is a complex with the same tag, the new
                            // piece starts with an empty placeholder of that tag. MergeTlvObjects
                            // then joins the placeholder, not this new child, onto that sibling,
                            // and appends the child as a separate entry.
                            if (i > 0 && j == 0 && tlvObjectToSplit[i - 1] is TlvComplex && tlvObjectToSplit[i - 1].TlvTag == tlvObjectToSplit[i].TlvTag)
                            {
                                tlvObjectSplitted = new TlvComplex(tlvObjectToSplit.TlvTag) { new TlvComplex(tlvObjectSplittedSplitted.TlvTag), tlvObjectSplittedSplitted };
                            }
                            else
                            {
                                tlvObjectSplitted = new TlvComplex(tlvObjectToSplit.TlvTag) { tlvObjectSplittedSplitted };
                            }
                        }
                    }
                }
            }
            // The last open piece is always added, even when it holds no children.
            tlvObjectsSplitted.Add(tlvObjectSplitted);
            return tlvObjectsSplitted;
        }
        /// <summary>
        /// Rebuilds the output of SplitTlvObject. The first piece is mutated in place and returned.
        /// Pieces whose tag differs from the first are skipped. Returns null for an empty sequence.
        /// </summary>
        public static TlvComplex MergeTlvObjects(IEnumerable<TlvComplex> splitTlvObjects)
        {
            var splittedTlvObjects = splitTlvObjects.ToList();
            if (!splittedTlvObjects.Any())
            {
                return null;
            }
            var tlvObject = splittedTlvObjects[0];
            if (splittedTlvObjects.Count == 1)
            {
                return tlvObject;
            }
            for (var i = 1; i < splittedTlvObjects.Count; i++)
            {
                if (tlvObject.TlvTag == splittedTlvObjects[i].TlvTag)
                {
                    // fistTlvComplexTags is the last-child chain of the result, and
                    // lastTlvComplexTags is the first-child chain of the next piece; both are
                    // keyed by depth.
                    var fistTlvComplexTags = GetLastComplexTags(tlvObject);
                    var lastTlvComplexTags = GetFirstComplexTags(splittedTlvObjects[i]);
                    int j = 0;
                    while (fistTlvComplexTags.Count > j && lastTlvComplexTags.Count > j
                        && fistTlvComplexTags[j].TlvTag == lastTlvComplexTags[j].TlvTag)
                    {
                        j++;
                    }
                    j--;
                    // The deepest level where the tags still match receives all of that level's
                    // children from the piece.
                    fistTlvComplexTags[j].AddRange(lastTlvComplexTags[j]);
                    for (int k = j - 1; k >= 0; k--)
                    {
                        // Child 0 at each shallower level is the node already merged one level
                        // down, so copying starts at index 1.
                        if (lastTlvComplexTags[k].Count > 1)
                        {
                            for (int l = 1; l < lastTlvComplexTags[k].Count; l++)
                            {
                                fistTlvComplexTags[k].Add(lastTlvComplexTags[k][l]);
                            }
                        }
                    }
                }
            }
            return tlvObject;
        }

        //TlvTag searching
        public static IEnumerable<TlvPrimitive> GetTlvPrimitiveObjects(IEnumerable<ITlvObject> tlvObjects, bool recursive = false)
        {
            // In recursive mode, nested lists are flattened depth-first. Otherwise, only direct
            // primitive children are returned, and null input gives null.
            if (recursive)
            {
                List<TlvPrimitive> tlvPrimitives = new List<TlvPrimitive>();
                foreach (var tlvObject in tlvObjects)
                {
                    if (tlvObject is List<ITlvObject>)
                    {
                        tlvPrimitives.AddRange(GetTlvPrimitiveObjects((List<ITlvObject>)tlvObject, true));
                    }
                    else
                    {
                        tlvPrimitives.Add((TlvPrimitive)tlvObject);
                    }
                }
                return tlvPrimitives;
            }
            else
            {
                if (tlvObjects == null) return null;
                return tlvObjects.OfType<TlvPrimitive>().ToList();
            }
        }
        public static IEnumerable<TlvPrimitive> GetSpecificTlvPrimitiveObjects(ushort tlvTag, TlvComplex tlvComplex)
        {
            List<TlvPrimitive> tlv = new List<TlvPrimitive>();
            foreach (TlvPrimitive tlvPrimitive in tlvComplex.OfType<TlvPrimitive>())
            {
                if (tlvPrimitive.TlvTag == tlvTag)
                {
                    tlv.Add(tlvPrimitive);
                }
            }
            return tlv;
        }
        public static byte[] GetTlvPrimitiveValue(ushort tlvTag, TlvComplex tlvComplex)
        {
            // Null when the tag is absent, appears more than once, or its single match is not
            // primitive.
            if (tlvComplex != null && CountTlvTag(tlvTag, tlvComplex) == 1)
            {
                return tlvComplex.Where(tlvObject => tlvObject.TlvTag == tlvTag
                        && tlvObject is TlvPrimitive)
                    .Select(tlvObject => ((TlvPrimitive)tlvObject).Value).FirstOrDefault();
            }
            else
            {
                return null;
            }
        }
        public static byte[] GetTlvPrimitiveValue(ushort tlvTag, List<TlvPrimitive> tlvPrimitives)
        {
            // Among duplicate tags, the first match wins, unlike the TlvComplex overload.
            if (tlvPrimitives.Count > 0)
            {
                return tlvPrimitives.Where(aTlvPrimitive => tlvTag == aTlvPrimitive.TlvTag)
                    .Select(aTlvPrimitive => aTlvPrimitive.Value).FirstOrDefault();
            }
            else
            {
                return null;
            }
        }
        public static TlvComplex GetTlvComplexObject(ushort tlvTag, IEnumerable<ITlvObject> tlvObjects)
        {
            // Materialized once so the count and the lookup do not enumerate the source twice.
            tlvObjects = tlvObjects.ToList();
            // Null when the tag is missing or duplicated, or when its only match is primitive.
            if (CountTlvTag(tlvTag, tlvObjects) == 1)
            {
                return (TlvComplex)tlvObjects.FirstOrDefault(tlvObject => tlvObject.TlvTag == tlvTag
                     && tlvObject is TlvComplex);
            }
            else
            {
                return null;
            }
        }
        public static IEnumerable<TlvComplex> GetTlvComplexObjects(ushort tlvTag, IEnumerable<ITlvObject> tlvObjects)
        {
            List<TlvComplex> tlv = new List<TlvComplex>();
            foreach (TlvComplex tlvComplex in tlvObjects.OfType<TlvComplex>())
            {
                if (tlvComplex.TlvTag == tlvTag)
                {
                    tlv.Add(tlvComplex);
                }
            }
            return tlv;
        }
        public static int CountTlvTag(ushort tlvTag, IEnumerable<ITlvObject> tlvObjects)
        {
            return tlvObjects.Count(tlvObject => tlvObject.TlvTag == tlvTag);
        }

        public static bool TlvObjectComplete(byte[] tlvObject, int index, ushort valueLength)
        {
            // Needs 4 header bytes plus the value, counted from index. For example, index 0 and
            // length 3 need at least 7 bytes.
            if (tlvObject.Length >= index + TagSize + LengthSize + valueLength)
            {
                return true;
            }
            return false;
        }
        private static bool IsBitSet(ushort tag, int pos)
        {
            return (tag & 1 << pos) != 0;
        }
        private static Dictionary<int, TlvComplex> GetFirstComplexTags(TlvComplex complexObject)
        {
            // The key is the depth. Key 0 is the object itself, and each further key is its first
            // child complex.
            var complexTags = new Dictionary<int, TlvComplex> { { 0, complexObject } };
            int i = 1;
            while (complexObject.Count > 0 && complexObject[0] is TlvComplex)
            {
                complexObject = (TlvComplex)complexObject[0];
                complexTags.Add(i, complexObject);
                i++;
            }
            return complexTags;
        }
        private static Dictionary<int, TlvComplex> GetLastComplexTags(TlvComplex complexObject)
        {
            var complexTags = new Dictionary<int, TlvComplex> { { 0, complexObject } };
            int i = 1;
            while (complexObject.Count > 0 && complexObject[complexObject.Count - 1] is TlvComplex)
            {
                complexObject = (TlvComplex)complexObject[complexObject.Count - 1];
                complexTags.Add(i, complexObject);
                i++;
            }
            return complexTags;
        }
    }
}
