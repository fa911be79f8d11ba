using System;

namespace ExchangeData.Objects
{
    public class DateTimeData : Data
    {
        public DateTimeData(DateTime? value) : base(value)
        { }

        public new DateTime? Value => (DateTime?)_value;

        public override string ToString() => Value.HasValue ? Value.ToString() : "DateTime is null";

        public override Data DeepCopy()
        {
            if (Value.HasValue)
            {
                var v = Value.Value;
                // Rebuilding from components drops milliseconds and sub-second ticks and sets Kind
                // to Unspecified.
                return new DateTimeData(new DateTime(v.Year, v.Month, v.Day, v.Hour, v.Minute, v.Second));
            }
            return new DateTimeData(null);
        }
    }
}
