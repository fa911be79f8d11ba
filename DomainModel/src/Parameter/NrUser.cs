/*
 * Carries three optional integers, a value and a current minimum and maximum, as a value type with
 * field-by-field equality. Each field may be empty on its own: equality treats empty as distinct
 * from any number, while hashing folds empty to 0. HasValidValues reports whether any field is
 * set, and HasValidValue reports only whether the value is set.
 */
using System;
using System.Linq;
using System.Text;

namespace DomainModel.Parameter
{
    internal struct NrUser
    {
        internal Nullable<int> CurrentMin;
        internal Nullable<int> CurrentMax;
        internal Nullable<int> Value;

        internal NrUser(Nullable<int> value = null, Nullable<int> currentMin = null, Nullable<int> currentMax = null)
        {
            Value = value;
            CurrentMin = currentMin;
            CurrentMax = currentMax;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj.GetType() == typeof(NrUser) && Equals((NrUser)obj);
        }

        public bool Equals(NrUser other)
        {
            // Nullable equality on each field, so two empty fields match but an empty field never
            // matches 0.
            return other.CurrentMin.Equals(CurrentMin) &&
                    other.CurrentMax.Equals(CurrentMax) &&
                    other.Value.Equals(Value);
        }

        public override int GetHashCode()
        {
            // Empty fields count as 0 here, so (null, null, null) and (0, 0, 0) share a hash while
            // Equals keeps them apart.
            return ((((CurrentMin.HasValue)? CurrentMin.Value: 0) * 397) ^ ((CurrentMax.HasValue) ? CurrentMax.Value : 0)) * 397 ^ ((Value.HasValue) ? Value.Value : 0);
        }

        public static bool operator ==(NrUser left, NrUser right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(NrUser left, NrUser right)
        {
            return !left.Equals(right);
        }

        public override string ToString()
        {
            StringBuilder nrUser = new StringBuilder();

            // A missing field is written as the word null rather than left out, so the text always
            // has the same three lines.
            if(Value.HasValue)
            {
                nrUser.Append("SNrUser: Value = " + Value);
            }
            else
            {
                nrUser.Append("SNrUser: Value = null");
            }

            if(CurrentMin.HasValue)
            {
                nrUser.Append("\n\tCurrentMin = " + CurrentMin);
            }
            else
            {
                nrUser.Append("\n\tCurrentMin = null");
            }

            if (CurrentMax.HasValue)
            {
                nrUser.Append("\n\tCurrentMax = " + CurrentMax);
            }
            else
            {
                nrUser.Append("\n\tCurrentMax = null");
            }

            return nrUser.ToString();
        }

        internal bool HasValidValues()
        {
            // True if at least one of the three fields is set; only an instance with all three
            // empty gives false.
            return ((this.Value != null) || (this.CurrentMin != null) || (this.CurrentMax != null));
        }

        internal bool HasValidValue()
        {
            return Value != null;
        }
    }
}
