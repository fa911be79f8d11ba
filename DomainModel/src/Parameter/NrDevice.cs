/*
 * Wraps an optional integer as a value type whose equality, hashing and text all follow that one
 * nullable field, so two instances are equal exactly when both are empty or both hold the same
 * number.
 */
using System;

namespace DomainModel.Parameter
{
    internal struct NrDevice
    {
        internal Nullable<int> Value;

        internal NrDevice(Nullable<int> value = null)
        {
            Value = value;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj.GetType() == typeof(NrDevice) && Equals((NrDevice)obj);
        }

        public bool Equals(NrDevice other)
        {
            // Nullable equality: two empty values match, but an empty value never matches a set
            // one.
            return other.Value.Equals(Value);
        }

        public override int GetHashCode()
        {
            // An empty value hashes to 0 like a stored 0, which Equals still tells apart.
            if(!Value.HasValue)
            {
                return 0;
            }

            return Value.Value;
                
        }

        public static bool operator == (NrDevice left, NrDevice right)
        {
            return left.Equals(right);
        }

        public static bool operator != (NrDevice left, NrDevice right)
        {
            return !left.Equals(right);
        }

        public override string ToString()
        {
            string nrDevice = "SNrDevice: Value = null";

            if(Value.HasValue)
            {
                nrDevice = "SNrDevice: Value = " + Value;
            }
            return nrDevice;
        }
    }
}
