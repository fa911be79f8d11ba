/*
 * Wraps a byte array as Data with content-based equality. HasSameValue, Equals and the ==
 * operators all end in ValueIsTheSameAs, which compares the bytes one by one. That method also
 * accepts a raw byte[], so an instance can equal a plain array with the same content. ToString
 * prints the bytes as space-separated decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExchangeData.Objects
{
    public class ByteStreamData : Data, System.IEquatable<ByteStreamData>
    {
        public byte[] Value => (byte[])_value;

        public ByteStreamData(byte[] value) : base(value) { }

        public override string ToString() => string.Join(" ", new List<byte>(Value).ConvertAll(i => i.ToString()).ToArray());

        public sealed override bool HasSameValue(Data obj)
        {
            if (!HasSameExchangeDataType(obj)) return false;
            // Two null arrays count as equal here, a case ValueIsTheSameAs would reject because
            // null is not a byte[].
            if (Value == null && ((ByteStreamData)obj).Value == null) return true;
            return ValueIsTheSameAs(obj.Value);
        }

        public sealed override bool HasSameExchangeDataType(Data obj) => obj.GetType() == typeof(ByteStreamData);

        public override bool ValueIsTheSameAs(object value)
        {
            if (value is byte[])
            {
                var bytes = (byte[])value;
                // Holding the same array reference is enough to be equal, with no scan.
                if (bytes == Value) return true;
                if (Value == null || bytes.Length != Value.Length) return false;
                for (var i = 0; i < Value.Length; i++)
                {
                    if (Value[i] != bytes[i]) return false;
                }
                return true;
            }
            if (value is ByteStreamData)
                return HasSameValue((ByteStreamData) value);
            return false;
        }

        public override Data DeepCopy()
        {
            return new ByteStreamData(Value);
        }

        public override bool Equals(object obj)
        {
            return ValueIsTheSameAs(obj);
        }

        public override int GetHashCode()
        {
            // Seeds with the length, then folds in each byte as hash*314159+byte; for {5} that is
            // 1*314159+5 = 314164, and longer arrays may wrap around in int.
            return Value.Aggregate(Value.Length, (current, t) => current * 314159 + t);
        }

        public bool Equals(ByteStreamData other)
        {
            return ValueIsTheSameAs(other);
        }

        public static bool operator ==(ByteStreamData left, ByteStreamData right)
        {
            // Static object.Equals handles the reference and null cases before it calls the
            // instance Equals.
            return Equals(left, right);
        }

        public static bool operator !=(ByteStreamData left, ByteStreamData right)
        {
            return !Equals(left, right);
        }
    }
}
