using System;
using System.Collections.Generic;
using System.Linq;

namespace TLV
{
    /// <summary>
    /// Nested record whose value is the concatenated byte streams of its children. The children's
    /// lengths must total at most ushort.MaxValue minus the 4 header bytes so ObjectLength fits a ushort.
    /// </summary>
    public class TlvComplex : List<ITlvObject>, ITlvObject
    {
        private readonly bool _isCorrupt;
        public TlvComplex(ushort tlvTag)
        {
            TlvTag = tlvTag;
        }
        public TlvComplex(ushort tlvTag, bool isCorrupt)
        {
            TlvTag = tlvTag;
            _isCorrupt = isCorrupt;
        }
        public TlvComplex(ushort tlvTag, IEnumerable<ITlvObject> tlvObjects)
        {
            // The total is checked before anything is added, so the constructor either throws or
            // adds every child.
            if (tlvObjects.Aggregate(0, (current, tlvObject) => current + tlvObject.ObjectLength) > ushort.MaxValue - TlvInterpreter.TagSize - TlvInterpreter.LengthSize)
            {
                throw new ArgumentOutOfRangeException();
            }
            TlvTag = tlvTag;
            AddRange(tlvObjects);
        }

        public new ITlvObject this[int i]
        {
            get => base[i];
            set
            {
                // The sum includes the child at index i as well as the replacement.
                if (this.Aggregate(0, (current, tlvObject) => current + tlvObject.ObjectLength) + value.ObjectLength > ushort.MaxValue - TlvInterpreter.TagSize - TlvInterpreter.LengthSize)
                {
                    throw new ArgumentOutOfRangeException();
                }
                base[i] = value;
            }
        }

        public ushort TlvTag { get; }
        public bool IsCorrupt
        {
            // Corrupt if constructed as corrupt or if any child, at any depth, reports corruption.
            get { return this.Any(af => af.IsCorrupt) || _isCorrupt; }
        }
        public ushort ValueLength
        {
            get
            {
                ushort valueLength = 0;
                foreach (ITlvObject tlvObject in this)
                {
                    valueLength += tlvObject.ObjectLength;
                }
                return valueLength;
            }
        }
        public ushort ObjectLength
        {
            // Four header bytes (2-byte tag, 2-byte length) plus the value. For example, children
            // of 5 and 6 bytes give ValueLength 11 and ObjectLength 15.
            get { return (ushort)(ValueLength + 2 + 2); }
        }

        public byte[] ToByteStream()
        {
            List<byte> data = new List<byte>();
            // BitConverter writes in platform byte order, the same order TlvInterpreter reads with
            // BitConverter.ToUInt16.
            data.AddRange(BitConverter.GetBytes(TlvTag));
            data.AddRange(BitConverter.GetBytes(ValueLength));
            foreach (ITlvObject tlvObject in this)
            {
                data.AddRange(tlvObject.ToByteStream());
            }
            return data.ToArray();
        }
        public override string ToString()
        {
            return "ComplexTlvTag: " + TlvTag + (_isCorrupt ? "!corrupt!" : ", " + Count + " objects, " + ValueLength + " bytes");
        }

        /// <summary>
        /// Returns false and leaves the list unchanged, instead of throwing, when the item would
        /// push the total past ushort.MaxValue minus the 4 header bytes.
        /// </summary>
        public new bool Add(ITlvObject item)
        {
            if (this.Aggregate(0, (current, tlvObject) => current + tlvObject.ObjectLength) + item.ObjectLength > ushort.MaxValue - TlvInterpreter.TagSize - TlvInterpreter.LengthSize)
            {
                return false;
            }
            base.Add(item);
            return true;
        }
        /// <summary>
        /// Returns the rejected items. A later, smaller item can still be added after a larger one
        /// is rejected.
        /// </summary>
        public new IEnumerable<ITlvObject> AddRange(IEnumerable<ITlvObject> collection)
        {
            return collection.Where(item => !Add(item)).ToList();
        }
        public new bool Insert(int index, ITlvObject item)
        {
            if (this.Aggregate(0, (current, tlvObject) => current + tlvObject.ObjectLength) + item.ObjectLength > ushort.MaxValue - TlvInterpreter.TagSize - TlvInterpreter.LengthSize)
            {
                return false;
            }
            base.Insert(index, item);
            return true;
        }
        /// <summary>
        /// Stops at the first rejected item. That item and every later one are returned unadded, in
        /// their original order.
        /// </summary>
        public new IEnumerable<ITlvObject> InsertRange(int index, IEnumerable<ITlvObject> collection)
        {
            List<ITlvObject> rest = new List<ITlvObject>();
            bool cont = true;
            foreach (ITlvObject tlvObject in collection)
            {
                if (cont && Insert(index, tlvObject))
                {
                    index++;
                }
                else
                {
                    cont = false;
                    rest.Add(tlvObject);
                }
            }
            return rest;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((TlvComplex)obj);
        }
        public bool Equals(TlvComplex other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Children are compared after sorting by tag, so their order only matters among
            // children that share a tag. The corrupt flag is not compared.
            return TlvTag.Equals(other.TlvTag)
                   && this.OrderBy(o => o.TlvTag).SequenceEqual(other.OrderBy(o => o.TlvTag));
        }
        public override int GetHashCode()
        {
            // Uses only the tag, so objects that are equal always hash alike.
            return TlvTag.GetHashCode();
        }
        public static bool operator ==(TlvComplex left, TlvComplex right)
        {
            return Equals(left, right);
        }
        public static bool operator !=(TlvComplex left, TlvComplex right)
        {
            return !Equals(left, right);
        }
    }
}
