using System.Collections.Generic;
using TaldaLix;

namespace TLV
{
    /// <summary>
    /// Leaf record holding raw value bytes. A null value serializes as length 0 followed by no
    /// value bytes.
    /// </summary>
    public class TlvPrimitive : ITlvObject
    {
        private byte[] _value;

        public TlvPrimitive(ushort tlvTag)
        {
            TlvTag = tlvTag;
            _value = null;
            IsCorrupt = false;
        }
        public TlvPrimitive(ushort tlvTag, bool isCorrupt)
        {
            TlvTag = tlvTag;
            _value = null;
            IsCorrupt = isCorrupt;
        }
        public TlvPrimitive(ushort tlvTag, byte[] value)
        {
            // A value longer than ushort.MaxValue cannot be expressed in the 2-byte length field.
            if (value != null && value.Length > ushort.MaxValue)
            {
                throw new System.ArgumentOutOfRangeException();
            }
            TlvTag = tlvTag;
            // The array reference is stored, not copied, so later changes by the caller appear in
            // this record and its byte stream.
            _value = value;
            IsCorrupt = false;
        }

        public byte[] Value
        {
            get => _value;
            set
            {
                if (value != null && value.Length > ushort.MaxValue)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                _value = value;
            }
        }

        public ushort TlvTag { get; }
        public bool IsCorrupt { get; }
        public ushort ValueLength
        {
            get
            {
                if (_value != null)
                {
                    return (ushort)_value.Length;
                }
                return 0;
            }
        }
        public ushort ObjectLength
        {
            // Four header bytes plus the value. For example, a 3-byte value gives 7.
            get { return (ushort)(ValueLength + 2 + 2); }
        }

        public byte[] ToByteStream()
        {
            List<byte> data = new List<byte>();
            data.AddRange(System.BitConverter.GetBytes(TlvTag));
            data.AddRange(System.BitConverter.GetBytes(ValueLength));
            if (_value != null)
            {
                data.AddRange(_value);
            }
            return data.ToArray();
        }
        public override string ToString()
        {
            return "PrimitiveTlvTag: " + TlvTag + (IsCorrupt ? "!corrupt!" : ", " + ValueLength + " bytes");
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact type, so an instance of a subclass never equals a TlvPrimitive.
            if (obj.GetType() != typeof(TlvPrimitive)) return false;
            return Equals((TlvPrimitive)obj);
        }
        public bool Equals(TlvPrimitive other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Values are compared by content, not by array reference.
            return other.TlvTag.Equals(TlvTag) && _value.ContentEqual(other._value);
        }
        public override int GetHashCode()
        {
            unchecked
            {
                return (TlvTag.GetHashCode() * 397) ^ _value.ContentHash();
            }
        }
        public static bool operator ==(TlvPrimitive left, TlvPrimitive right)
        {
            return Equals(left, right);
        }
        public static bool operator !=(TlvPrimitive left, TlvPrimitive right)
        {
            return !Equals(left, right);
        }
    }
}
