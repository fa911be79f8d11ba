/*
 * Describes one RCI string parameter by index, length, optional bitmask and a Unicode flag. It has
 * value equality over all four fields and a hash that matches that equality.
 */
namespace CommunicationLayer.RciProtocolMapper
{
    internal sealed class StringRciParameterInfo : BaseRciParameterInfo
    {
        /// <summary>
        /// Defaults to false in the constructor. It is part of equality and the hash, so entries
        /// that differ only in this flag compare unequal.
        /// </summary>
        private readonly bool _unicode;

        internal StringRciParameterInfo(uint index, uint length, bool unicode = false, uint? bitmask = null) : base(index, length, bitmask)
        {
            this._unicode = unicode;
        }
        internal bool Unicode => this._unicode;

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact type, so a StringEnumRciParameterInfo with matching base fields
            // is never equal to this.
            if (obj.GetType() != typeof(StringRciParameterInfo))
            {
                return false;
            }

            return this.Equals((StringRciParameterInfo)obj);
        }

        private bool Equals(StringRciParameterInfo other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return (other._index == this._index && other._length == this._length) && other._bitmask.Equals(this._bitmask) && other._unicode.Equals(this._unicode);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets the multiply by 397 wrap on overflow instead of throwing in
                // checked builds. Each field is folded in, in the same order that equality
                // compares them.
                var hashCode = this._index.GetHashCode();
                hashCode = (hashCode * 397) ^ this._length.GetHashCode();
                hashCode = (hashCode * 397) ^ this._bitmask.GetHashCode();
                hashCode = (hashCode * 397) ^ this._unicode.GetHashCode();

                return hashCode;
            }
        }

        public static bool operator ==(StringRciParameterInfo left, StringRciParameterInfo right)
        {
            // Resolves to static object.Equals, so null on both sides gives true and null on one
            // side gives false.
            return Equals(left, right);
        }

        public static bool operator !=(StringRciParameterInfo left, StringRciParameterInfo right)
        {
            return !Equals(left, right);
        }

        public override string ToString()
        {
            return @"Index: " + this._index + @" Länge: " + this._length + @" Bitmaske: " + this._bitmask + @" Unicode: " + this._unicode;
        }
    }
}
