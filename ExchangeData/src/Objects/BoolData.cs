/*
 * Wraps a bool as Data; it compares by value, copies by building a new wrapper and prints with
 * bool's own text form.
 */
namespace ExchangeData.Objects
{
    public class BoolData : Data
    {
        public BoolData(bool value) : base(value) { }

        public bool Value => (bool)_value;

        public override string ToString() => Value.ToString();

        public sealed override bool HasSameValue(Data obj)
        {
            // The is check also lets a subclass of BoolData pass, unlike the exact-type test in
            // HasSameExchangeDataType.
            if (!(obj is BoolData)) return false;
            return Value == ((BoolData)obj).Value;
        }

        public sealed override bool HasSameExchangeDataType(Data obj) => obj.GetType() == typeof(BoolData);


        public sealed override bool ValueIsTheSameAs(object value) => value.GetType() == typeof(bool) && Value == (bool)value;

        public override Data DeepCopy()
        {
            return new BoolData(Value);
        }
    }
}
