/*
 * Wraps a string array and compares it element by element, in order, using ordinal string
 * equality; comparisons accept only exact runtime types.
 */
using System.Linq;
using System.Text;

namespace ExchangeData.Objects
{
    public class StringArrayData : Data
    {
        public new string[] Value => (string[])_value;

        public StringArrayData(string[] value) : base(value)
        { }

        /// <summary>
        /// The same array instance is passed on, so the copy and the original share it.
        /// </summary>
        public override Data DeepCopy() => new StringArrayData(Value);

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in Value)
            {
                // Every element, including the last, is followed by a newline; an empty array
                // gives an empty string.
                sb.Append(s + "\n");
            }
            return sb.ToString();
        }

        public sealed override bool HasSameValue(Data obj)
        {
            if (obj.GetType() != typeof(StringArrayData))
                return false;
            // Arrays of different length are unequal at once; equal lengths go on to the element
            // check.
            if (Value.Length == (obj as StringArrayData).Value.Length)
            {
                for (int i = 0; i < Value.Length; i++)
                {
                    if (Value[i] != (obj as StringArrayData).Value[i])
                        return false;
                }
                return true;
            }
            return false;
        }

        public sealed override bool HasSameExchangeDataType(Data obj)
        {
            return obj.GetType() == typeof(StringArrayData);
        }

        public sealed override bool ValueIsTheSameAs(object value)
        {
            // Only an actual string[] of the same length passes; the loop then requires every
            // position to match, so {"a","b"} against {"a","c"} returns false.
            if (value != null && value.GetType() == typeof(string[]) && Value.Length == (value as string[]).Length)
            {
                bool result = true;
                for (int i = 0; i < Value.Length; i++)
                {
                    if (Value[i] != (value as string[])[i])
                        result = false;
                }
                if (result)
                    return true;
            }
            return false;
        }
    }
}
