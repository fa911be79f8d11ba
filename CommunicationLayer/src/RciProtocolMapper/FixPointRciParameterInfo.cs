/*
 * Describes one fixed-point parameter: the index, length and optional bitmask come from the base
 * class, and a conversion factor and a unit are always present. Instances compare by value. The
 * object Equals accepts only this exact type and passes it to a typed Equals that checks all five
 * fields, and GetHashCode mixes the same five fields. The == and != operators route through the
 * static object.Equals, which handles null operands before the override runs.
 */
using System;
using ExchangeData.Enums;

namespace CommunicationLayer.RciProtocolMapper
{
    internal sealed class FixPointRciParameterInfo : BaseRciParameterInfo
    {
        private readonly ushort _conversion;
        private readonly Unit _unit;

        internal FixPointRciParameterInfo(uint index, uint length, uint? bitmask, ushort conversion, Unit unit)
            : base(index, length, bitmask)
        {
            _conversion = conversion;
            _unit = unit;
        }

        internal ushort Conversion => _conversion;

        internal Unit Unit => _unit;

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(FixPointRciParameterInfo)) return false;
            return Equals((FixPointRciParameterInfo)obj);
        }

        private bool Equals(FixPointRciParameterInfo other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Nullable bitmasks match when both are null or both hold the same value; the unit
            // goes through the static object.Equals overload, which boxes both values before
            // comparing.
            return other._index == _index && other._length == _length && other._bitmask.Equals(_bitmask)
                   && other._conversion == _conversion && Equals(other._unit, _unit);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 and XORs in the next field, and unchecked lets the
                // product wrap. Example: index 1 and length 2 give 1, then 397 ^ 2 = 399.
                var hashCode = _index.GetHashCode();
                hashCode = (hashCode * 397) ^ _length.GetHashCode();
                hashCode = (hashCode * 397) ^ (_bitmask?.GetHashCode() ?? 0);
                hashCode = (hashCode * 397) ^ _conversion.GetHashCode();
                hashCode = (hashCode * 397) ^ _unit.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(FixPointRciParameterInfo left, FixPointRciParameterInfo right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(FixPointRciParameterInfo left, FixPointRciParameterInfo right)
        {
            return !Equals(left, right);
        }

        public override string ToString()
        {
            return "Index: " + _index + " Länge: " + _length + " Bitmaske: " + _bitmask + " Umrechnungsfaktor: " + _conversion + " Einheit: " + _unit;
        }
    }
}
