using System;

namespace CommunicationLayer.RciProtocolMapper
{
    /// <inheritdoc />
    internal sealed class BoolRciParameterInfo : BaseRciParameterInfo
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="index">Index des Parameter</param>
        /// <param name="length">Länge des Parameter</param>
        /// <param name="bitmask">Bitmaske</param>
        internal BoolRciParameterInfo(uint index, uint length, uint? bitmask): base(index, length, bitmask)
        {
        }

        /// <summary>
        ///     Vergleicht die mit anderen Instanzen
        /// </summary>
        /// <param name="obj">Zu vergleichendes Objekt</param>
        /// <returns>true im Fall der Gleichheit, ansonsten false.</returns>
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type match: another parameter kind with the same index, length and bitmask is
            // never equal, which keeps such kinds apart as lookup keys.
            if (obj.GetType() != typeof (BoolRciParameterInfo))
            {
                return false;
            }

            return Equals((BoolRciParameterInfo) obj);
        }

        /// <summary>
        ///     Vergleicht zwei Instanzen der gleichen Klasse
        /// </summary>
        /// <param name="other">Andere Instanz</param>
        /// <returns>True im Fall der Gleichheit, ansonsten false.</returns>
        private bool Equals(BoolRciParameterInfo other)
        {
            if (null == other)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Nullable Equals treats two missing bitmasks as equal and a missing one as unequal to
            // any value.
            return other._index == _index && other._length == _length && other._bitmask.Equals(_bitmask);
        }

        /// <summary>
        ///     Erstellt einen Hashcode für diese Instanz
        /// </summary>
        /// <returns>Hashcode</returns>
        public override int GetHashCode()
        {
            // Unchecked lets the multiplications wrap on overflow instead of throwing in a checked
            // build.
            unchecked
            {
                // ReSharper disable once FunctionComplexityOverflow
                int hashCode = _index.GetHashCode();
                // Multiplying before each XOR makes field order matter, so swapped index and
                // length give different hashes.
                hashCode = (hashCode*397) ^ _length.GetHashCode();
                // A missing bitmask hashes as 0, matching Equals, where two missing bitmasks are
                // equal.
                hashCode = (hashCode*397) ^ (_bitmask?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        /// <summary>
        ///     Vergleicht zwei Instanzen auf Gleichheit
        /// </summary>
        /// <param name="left">Linke Instanz</param>
        /// <param name="right">Rechte Instanz</param>
        /// <returns>True im Fall der Gleichheit, ansonsten false.</returns>
        public static bool operator ==(BoolRciParameterInfo left, BoolRciParameterInfo right)
        {
            // Static object.Equals handles null on either side before calling the override, so ==
            // never recurses into itself and two nulls compare equal.
            return Equals(left, right);
        }

        /// <summary>
        ///     Vergleicht zwei Instanzen auf Gleichheit
        /// </summary>
        /// <param name="left">Linke Instanz</param>
        /// <param name="right">Rechte Instanz</param>
        /// <returns>True im Falle der Ungleichheit, ansonsten false.</returns>
        public static bool operator !=(BoolRciParameterInfo left, BoolRciParameterInfo right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        ///     Stringmethode
        /// </summary>
        /// <returns>Stringwert der Instanz</returns>
        public override string ToString()
        {
            // A missing bitmask prints as empty text after the label.
            return $"Index: {_index} Länge: {_length} Bitmaske: {_bitmask}";
        }
    }
}
