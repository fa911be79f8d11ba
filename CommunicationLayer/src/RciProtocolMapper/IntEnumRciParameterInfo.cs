/*
 * Describes a parameter whose raw values map through an int-to-int table, with index, length and
 * optional bitmask from the base class and an optional unit. Value equality covers the three base
 * fields, the table's contents and the unit, while hashing uses only the table's entry count. The
 * == and != operators go through the static object.Equals, so two nulls are equal and a single
 * null is unequal without calling the override. The constructor keeps the given dictionary itself,
 * so later changes to it through RciInts show up in Equals, GetHashCode and ToString.
 */
using System;
using System.Collections.Generic;
using ExchangeData.Enums;

namespace CommunicationLayer.RciProtocolMapper
{
    internal sealed class IntEnumRciParameterInfo : BaseRciParameterInfo
    {
        private readonly Dictionary<int, int> _rciInts;
        private readonly Unit? _unit;

        internal IntEnumRciParameterInfo(uint index, uint length, uint? bitmask, Dictionary<int, int> rciInts, Unit? unit)
            : base(index, length, bitmask)
        {
            _rciInts = rciInts;
            _unit = unit;
        }

        internal Unit? Unit => _unit;

        internal Dictionary<int, int> RciInts => _rciInts;

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so another BaseRciParameterInfo subclass with
            // matching base fields never compares equal.
            if (obj.GetType() != typeof(IntEnumRciParameterInfo)) return false;
            return Equals((IntEnumRciParameterInfo)obj);
        }

        private bool Equals(IntEnumRciParameterInfo other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return other._index == _index && other._length == _length && other._bitmask.Equals(_bitmask)
                   && CheckDictionaryContent(other._rciInts, _rciInts) && other._unit.Equals(_unit);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = _index.GetHashCode();
                hashCode = (hashCode * 397) ^ _length.GetHashCode();
                hashCode = (hashCode * 397) ^ (_bitmask?.GetHashCode() ?? 0);
                // Uses the table's entry count, not its reference, so equal instances with separate
                // tables hash alike.
                hashCode = (hashCode * 397) ^ (_rciInts != null ? _rciInts.Count : 0);
                hashCode = (hashCode * 397) ^ (_unit?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        public static bool operator ==(IntEnumRciParameterInfo left, IntEnumRciParameterInfo right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(IntEnumRciParameterInfo left, IntEnumRciParameterInfo right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Compares by content in two passes. The first checks that every left key is in right with
        /// an equal value, and the second checks the reverse, so an extra key on either side fails.
        /// Example: {1:5} against {1:5, 2:7} passes the first loop but fails the second on key 2.
        /// </summary>
        private static bool CheckDictionaryContent(Dictionary<int, int> left, Dictionary<int, int> right)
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

        public override string ToString()
        {
            var result = string.Empty;
            // Lists the entries as "key-value " pairs in the dictionary's enumeration order, which
            // leaves a trailing space.
            foreach (var item in _rciInts.Keys)
                result += item + "-" + _rciInts[item] + " ";

            return "Index: " + _index + " Länge: " + _length + " Bitmaske: " + _bitmask + " Einheit: " + _unit + " Werte: " + result;
        }
    }
}
