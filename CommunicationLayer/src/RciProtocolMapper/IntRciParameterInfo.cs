/*
 * Describes a plain integer parameter: index, length and optional bitmask from the base class,
 * plus an optional unit and an optional conversion factor. The four constructors chain so each
 * longer one adds one field on top of the shorter one, and any field left out stays null. Equality
 * and hashing cover all five fields with null treated as its own value. The == and != operators go
 * through the static object.Equals, so null operands never reach the override. ToString leaves out
 * the unit and conversion parts when they are null.
 */
using System;
using ExchangeData.Enums;

namespace CommunicationLayer.RciProtocolMapper
{
    internal sealed class IntRciParameterInfo : BaseRciParameterInfo
    {
        private readonly Unit? _unit;
        private readonly ushort? _conversion;

        /// <summary>
        /// Calls the base constructor without a bitmask; the unit and conversion stay null.
        /// </summary>
        internal IntRciParameterInfo(uint index, uint length)
            : base(index, length)
        { }

        internal IntRciParameterInfo(uint index, uint length, uint? bitmask)
            : base(index, length, bitmask)
        { }

        internal IntRciParameterInfo(uint index, uint length, uint? bitmask, Unit? unit)
            : this(index, length, bitmask)
        {
            _unit = unit;
        }

        /// <summary>
        /// Chains through the unit constructor, which chains through the bitmask one, so the base
        /// fields are set first, then the unit, then the conversion.
        /// </summary>
        internal IntRciParameterInfo(uint index, uint length, uint? bitmask, Unit? unit, ushort? conversion)
            : this(index, length, bitmask, unit)
        {
            _conversion = conversion;
        }

        internal Unit? Unit => _unit;

        internal ushort? Conversion => _conversion;

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(IntRciParameterInfo)) return false;
            return Equals((IntRciParameterInfo)obj);
        }

        private bool Equals(IntRciParameterInfo other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Nullable Equals treats two nulls as equal and a null against a value as unequal, so
            // an instance built without a unit never equals one built with a unit.
            return other._index == _index && other._length == _length && other._bitmask.Equals(_bitmask) && other._unit.Equals(_unit) && other._conversion.Equals(_conversion);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = _index.GetHashCode();
                hashCode = (hashCode * 397) ^ _length.GetHashCode();
                hashCode = (hashCode * 397) ^ (_bitmask?.GetHashCode() ?? 0);
                // A null unit or conversion contributes 0 to the mix, which keeps hashes equal for
                // instances that Equals treats as equal.
                hashCode = (hashCode * 397) ^ (_unit?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ (_conversion?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        public static bool operator ==(IntRciParameterInfo left, IntRciParameterInfo right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(IntRciParameterInfo left, IntRciParameterInfo right)
        {
            return !Equals(left, right);
        }

        public override string ToString()
        {
            return "Index: " + _index + " Länge: " + _length + " Bitmaske: " + _bitmask + (_unit != null ? " Einheit: " + _unit : "") + (_conversion != null ? " Konvertierungsfaktor: " + _conversion : "");
        }
    }
}
