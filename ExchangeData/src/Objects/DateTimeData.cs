/*
 * Wraps a nullable DateTime as exchange data, read back from the base class's stored object by
 * cast, compared with other data or raw values, and copied into new instances.
 */
using System;

namespace ExchangeData.Objects
{
    public class DateTimeData : Data
    {
        public DateTimeData(DateTime? value) : base(value)
        { }

        public new DateTime? Value => (DateTime?)_value;

        public override string ToString() => Value.HasValue ? Value.ToString() : "DateTime is null";

        public override bool HasSameValue(Data obj) => obj is DateTimeData data && Value == data.Value;

        /// <summary>
        /// A null argument matches only a null Value; any non-null argument that is not a DateTime
        /// never matches.
        /// </summary>
        public override bool ValueIsTheSameAs(object value) => value == null ? Value == null : value is DateTime date && Value == date;

        public override Data DeepCopy()
        {
            if (Value.HasValue)
            {
                var v = Value.Value;
                // DateTime is a value type, so the copy keeps all ticks and the Kind.
                return new DateTimeData(v);
            }
            return new DateTimeData(null);
        }
    }
}
