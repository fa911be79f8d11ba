/*
 * Wraps a 64-bit integer with an optional unit; comparisons require exact runtime types.
 */
using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    public class Int64Data : Data, IUnit
    {
        public Int64Data(long value, Unit? unit) : base(value)
        {
            Unit = unit;
        }

        public new long Value => (long)_value;

        public Unit? Unit { get; protected set; }

        public override string ToString()
        {
            // With a unit, 1200 prints as "1200 " followed by the enum name of the unit; without
            // one, just "1200".
            var u = Unit.HasValue ? " " + Unit : string.Empty;
            return string.Concat(Value, u);
        }

        public sealed override bool HasSameValue(Data obj)
        {
            if (obj.GetType() != typeof(Int64Data))
                return false;
            // The unit is not compared, only the number.
            return Value == ((Int64Data)obj).Value;
        }

        public sealed override bool HasSameExchangeDataType(Data obj)
        {
            return obj.GetType() == typeof(Int64Data);
        }

        public sealed override bool ValueIsTheSameAs(object value)
        {
            // Only a boxed long qualifies: a boxed int 5 against Value 5 returns false.
            return value != null && value.GetType() == typeof(long) && Value == (long)value;
        }

        public override Data DeepCopy()
        {
            return new Int64Data(Value, Unit);
        }
    }
}
