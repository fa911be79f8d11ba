/*
 * Describes a parameter whose bits map to text labels held in an int-keyed dictionary, with index,
 * length and optional bitmask from the base class. Value equality covers the three base fields and
 * the dictionary contents, compared key by key in both directions. The hash uses only the entry
 * count, so instances that differ only in labels share a hash but still compare unequal. The ==
 * and != operators route through the static object.Equals, which settles null operands before the
 * override runs.
 */
using System;
using System.Collections.Generic;

namespace CommunicationLayer.RciProtocolMapper
{
    internal sealed class StringBitArrayRciParameterInfo : BaseRciParameterInfo
    {
        private readonly Dictionary<int, string> _bitStringDictionary;

        internal StringBitArrayRciParameterInfo(uint index, uint length, uint? bitmask, Dictionary<int, string> bitStringDictionary)
            : base(index, length, bitmask)
        {
            // Keeps the passed dictionary itself, so changes made later through
            // BitStringDictionary alter what Equals and ToString see.
            _bitStringDictionary = bitStringDictionary;
        }

        internal Dictionary<int, string> BitStringDictionary => _bitStringDictionary;

        public override string ToString()
        {
            var result = string.Empty;
            // Entries appear as "key-label " in the dictionary's enumeration order, with a
            // trailing space.
            foreach (var item in _bitStringDictionary.Keys)
                result += item + "-" + _bitStringDictionary[item] + " ";

            return "Index: " + _index + " Länge: " + _length + " Bitmaske: " + _bitmask + " Werte: " + result;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so objects of other BaseRciParameterInfo subclasses
            // never compare equal, even with matching base fields.
            if (obj.GetType() != typeof(StringBitArrayRciParameterInfo)) return false;
            return Equals((StringBitArrayRciParameterInfo)obj);
        }

        private bool Equals(StringBitArrayRciParameterInfo other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other._index == _index && other._length == _length && other._bitmask.Equals(_bitmask)
                   && CheckDictionaryContent(other._bitStringDictionary, _bitStringDictionary);
        }

        /// <summary>
        /// Checks both directions, so a key present on only one side fails. Labels are compared
        /// with string Equals, which is ordinal and case-sensitive; for example, {0:"A"} against
        /// {0:"a"} fails on the first loop's value check.
        /// </summary>
        private static bool CheckDictionaryContent(Dictionary<int, string> left, Dictionary<int, string> right)
        {
            foreach (var item in left.Keys)
            {
                if (!right.ContainsKey(item))
                    return false;

                if (!left[item].Equals(right[item]))
                    return false;
            }

            foreach (var item in right.Keys)
            {
                if (!left.ContainsKey(item))
                    return false;

                if (!right[item].Equals(left[item]))
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = _index.GetHashCode();
                hashCode = (hashCode * 397) ^ _length.GetHashCode();
                hashCode = (hashCode * 397) ^ (_bitmask?.GetHashCode() ?? 0);
                // Hashes the dictionary entry count, which is equal for dictionaries that Equals
                // treats as equal by content.
                hashCode = (hashCode * 397) ^ (_bitStringDictionary != null ? _bitStringDictionary.Count : 0);
                return hashCode;
            }
        }

        public static bool operator ==(StringBitArrayRciParameterInfo left, StringBitArrayRciParameterInfo right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(StringBitArrayRciParameterInfo left, StringBitArrayRciParameterInfo right)
        {
            return !Equals(left, right);
        }
    }
}
