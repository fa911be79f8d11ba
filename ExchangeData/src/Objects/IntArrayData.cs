/*
 * Wraps an int array as Data and compares it by content. HasSameValue and Equals accept only
 * IntArrayData and walk both arrays element by element, with two null arrays counted as equal.
 * ValueIsTheSameAs instead takes a raw int array or null. DeepCopy gives the copy its own array.
 */
using System.Collections.Generic;
using TaldaLix;

namespace ExchangeData.Objects
{
    public class IntArrayData : Data,System.IEquatable<IntArrayData>
    {
        public IntArrayData(int[] value) : base(value) { }

        public int[] Value => (int[])_value;

        public override string ToString() => string.Join(" ", new List<int>(Value).ConvertAll(i => i.ToString()).ToArray());

        public sealed override bool HasSameValue(Data obj)
        {
            if (obj.GetType() != typeof(IntArrayData)) return false;
            return Equals((IntArrayData)obj);
        }

        public sealed override bool HasSameExchangeDataType(Data obj) => obj.GetType() == typeof(IntArrayData);


        /// <summary>
        /// A null argument matches only a null array, and anything other than an int[] never
        /// matches.
        /// </summary>
        public override bool ValueIsTheSameAs(object value) => value == null ? Value == null : value is int[] array && Value.ContentEqual(array);

        public override Data DeepCopy()
        {
            // Clone copies the ints, so a change to the copy leaves this array untouched; a null
            // array stays null.
            return new IntArrayData((int[])Value?.Clone());
        }

        public override bool Equals(object obj)
        {
            var o = obj as IntArrayData;
            return o != null && Equals(o);
        }

        public bool Equals(IntArrayData other)
        {
            // These three checks settle the null cases, so the loop below runs only when both
            // arrays exist.
            if (Value != null && other.Value == null) return false;
            if (Value == null && other.Value != null) return false;
            if (Value == null) return true;//both are null
            if (Value.Length != other.Value.Length) return false;
            for (var i = 0; i < Value.Length; i++)
            {
                if (Value[i] != other.Value[i]) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Uses the same scheme as the byte version, with the length as the seed and then
            // hash*314159+element; {5} gives 314164.
            var hash = Value.Length;
            for (var i = 0; i < Value.Length; i++)
                hash = hash * 314159 + Value[i];
            return hash;
        }
        
        public static bool operator ==(IntArrayData left, IntArrayData right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(IntArrayData left, IntArrayData right)
        {
            return !Equals(left, right);
        }
    }
}
