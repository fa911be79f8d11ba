/*
 * Describes one RCI parameter whose raw value maps to text through an integer-to-string table. The
 * index, length and optional bitmask are kept by the base class. Instances compare by value: they
 * must be the same exact type, with the same base fields and the same key/value pairs. The hash
 * stays consistent with that equality by mixing in only the table's entry count.
 */
using System.Collections.Generic;

namespace CommunicationLayer.RciProtocolMapper
{
    internal sealed class StringEnumRciParameterInfo : BaseRciParameterInfo
    {
        /// <summary>
        /// Held by reference and not copied, so later changes to the caller's dictionary show
        /// through RciStrings and change equality.
        /// </summary>
        private readonly Dictionary<int, string> _rciStrings;

        internal StringEnumRciParameterInfo(uint index, uint length, uint? bitmask, Dictionary<int, string> rciStrings) : base(index, length, bitmask)
        {
            this._rciStrings = rciStrings;
        }
        internal Dictionary<int, string> RciStrings => this._rciStrings;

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

            // Requires an exact type match rather than an is-check, so another
            // BaseRciParameterInfo type with the same fields is never equal.
            if (obj.GetType() != typeof(StringEnumRciParameterInfo))
            {
                return false;
            }

            return this.Equals((StringEnumRciParameterInfo)obj);
        }

        private bool Equals(StringEnumRciParameterInfo other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Nullable Equals on the bitmask treats two nulls as equal and a null against a value
            // as unequal.
            return (other._index == this._index && other._length == this._length) && other._bitmask.Equals(this._bitmask) && CheckDictionaryContent(other._rciStrings, _rciStrings);
        }

        /// <summary>
        /// Checks both directions, so an extra key on either side fails. Values compare with
        /// string.Equals, which is ordinal and case-sensitive.
        /// </summary>
        private static bool CheckDictionaryContent(Dictionary<int, string> left, Dictionary<int, string> right)
        {
            foreach (var key in left.Keys)
            {
                if (!right.ContainsKey(key))
                {
                    return false;
                }

                if (!left[key].Equals(right[key]))
                {
                    return false;
                }
            }

            foreach (var key in right.Keys)
            {
                if (!left.ContainsKey(key))
                {
                    return false;
                }

                if (!right[key].Equals(left[key]))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = this._index.GetHashCode();
                hashCode = (hashCode * 397) ^ this._length.GetHashCode();
                hashCode = (hashCode * 397) ^ this._bitmask.GetHashCode();
                // Only the entry count is mixed in, so equal tables always hash alike. For
                // example, index 1 and length 2 give 1*397 ^ 2 = 399 before the bitmask step.
                hashCode = (hashCode * 397) ^ (this._rciStrings != null ? this._rciStrings.Count : 0);

                return hashCode;
            }
        }

        /// <summary>
        /// Calls static object.Equals, which returns true for two nulls and false for one null
        /// before it reaches the override above.
        /// </summary>
        public static bool operator ==(StringEnumRciParameterInfo left, StringEnumRciParameterInfo right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(StringEnumRciParameterInfo left, StringEnumRciParameterInfo right)
        {
            return !Equals(left, right);
        }

        public override string ToString()
        {
            string rciStr = string.Empty;

            foreach (var key in this._rciStrings.Keys)
            {
                rciStr += key + @"-" + this._rciStrings[key] + @" ";
            }

            return @"Index: " + this._index + @" Länge: " + this._length + @" Bitmaske: " + this._bitmask + @" Werte: " + rciStr;
        }
    }
}
