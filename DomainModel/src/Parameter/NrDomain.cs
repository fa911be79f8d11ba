/*
 * Holds an integer setting with its absolute bounds, its currently allowed bounds, a default and
 * an optional unit, compared field by field as a value type. Equality, hashing and the multi-line
 * text all read the same seven fields, so a new field must be added to each of them for equal
 * instances to keep hashing alike.
 */
using ExchangeData.Enums;
using System;

namespace DomainModel.Parameter
{
    internal struct NrDomain
    {
        internal int Min;
        internal int Max;
        internal int CurrentMin;
        internal int CurrentMax;
        internal int Value;
        internal int DefaultValue;
        internal Unit? Unit;

        internal NrDomain(int value, int min, int max, int currentMin, int currentMax, Unit? unit, int? defaultValue = null)
        {
            Value = value;
            Min = min;
            Max = max;
            CurrentMin = currentMin;
            CurrentMax = currentMax;
            Unit = unit;
            // The default falls back to the given value: new NrDomain(5, 0, 10, 0, 10, null)
            // yields DefaultValue 5, while passing defaultValue 3 overwrites it below.
            DefaultValue = value; 

            if(defaultValue.HasValue)
            {
                DefaultValue = defaultValue.Value;
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj.GetType() == typeof(NrDomain) && Equals((NrDomain)obj);
        }

        public bool Equals(NrDomain other)
        {
            return other.Value == Value &&
                other.CurrentMin == CurrentMin &&
                other.CurrentMax == CurrentMax &&
                other.DefaultValue == DefaultValue &&
                other.Unit.Equals(Unit) &&
                other.Min == Min &&
                other.Max == Max;
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 before XOR-ing in the next field, since
            // multiplication binds tighter than ^. An absent unit adds 0, and products wrap on
            // overflow in the default unchecked context.
            return ((((((((Min * 397) ^ Max) * 397) ^ CurrentMin) * 397) ^ CurrentMax) * 397 ^ Value) * 397 ^ DefaultValue) * 397 ^ ((Unit.HasValue) ? Unit.Value.GetHashCode() : 0);
        }

        public static bool operator ==(NrDomain left, NrDomain right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(NrDomain left, NrDomain right)
        {
            return !left.Equals(right);
        }

        public override string ToString()
        {
            return "SNrDomain: Value = " + Value + "\n\tMin = " + Min + "\n\tMax = " + Max + "\n\tUnit = " + Unit + "\n\tDefault = " + DefaultValue + "\n\tCurrentMin = " + CurrentMin + "\n\tCurrentMax = " + CurrentMax;
        }
    }
}
