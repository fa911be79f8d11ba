/*
 * An integer with a count of decimal places and an optional unit; equality checks accept only
 * objects whose runtime type is exactly FixPointData.
 */
using ExchangeData;
using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    public class FixPointData : Data, IUnit
    {
        protected int _numberOfDecimals;

        /// <summary>
        /// Hides Data.Value with an int; code holding the object as Data still gets the boxed
        /// object.
        /// </summary>
        public new int Value => (int)_value;

        public int NumberOfDecimals
        {
            get => _numberOfDecimals;
            protected set => _numberOfDecimals = value;
        }

        public Unit? Unit { get; protected set; }

        public FixPointData(int value, int numberOfDecimals, Unit? unit) : base(value)
        {
            _numberOfDecimals = numberOfDecimals;
            Unit = unit;
        }

        public override string ToString()
        {
            var u = Unit.HasValue ? Unit.ToString() : "";
            // Prints the raw integer and the decimal count, not a scaled number: 1234 with 2
            // decimals and no unit gives "1234 (Factor: 2) ".
            return Value + " (Factor: " +  NumberOfDecimals + ") "  + u;
        }

        public sealed override bool HasSameValue(Data obj)
        {
            if (obj.GetType() != typeof(FixPointData))
                return false;
            // Value, decimal count and unit must all match.
            return Value == ((FixPointData)obj).Value && _numberOfDecimals == ((FixPointData)obj)._numberOfDecimals && Unit == ((FixPointData)obj).Unit;
        }

        public sealed override bool HasSameExchangeDataType(Data obj)
        {
            return obj.GetType() == typeof(FixPointData);
        }

        public override Data DeepCopy() => new FixPointData(Value, NumberOfDecimals, Unit);
    }
}
