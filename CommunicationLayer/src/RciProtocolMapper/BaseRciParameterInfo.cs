/*
 * Describes where one RCI parameter sits in a device response: the start byte index, the length in
 * bytes and an optional bitmask, all fixed at construction. Subclasses must supply equality,
 * hashing and text.
 */
using System;
using ExchangeData.Enums;

namespace CommunicationLayer.RciProtocolMapper {
    internal abstract class BaseRciParameterInfo {
        protected readonly uint _index;
        protected readonly uint _length;
        /// <summary>
        /// Null means the field is read whole; the deserializer then skips its mask-and-shift step.
        /// </summary>
        protected readonly uint? _bitmask;

        internal uint Index {
            get { return _index; }
        }

        internal uint Length {
            get { return _length; }
        }

        internal uint? Bitmask {
            get { return _bitmask; }
        }

        internal BaseRciParameterInfo(uint index, uint length) {
            _index = index;
            _length = length;
        }

        internal BaseRciParameterInfo(uint index, uint length, uint? bitmask)
            : this(index, length) {
            _bitmask = bitmask;
        }

        public abstract override bool Equals(object obj);

        public abstract override int GetHashCode();

        public abstract override string ToString();
    }
}
