using System;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace DeviceLogs.Discontinuous.Entries
{
    /// <summary>
    /// Log Eintrag für einen Datenwert
    /// </summary>
    public sealed class DataLogEntry : LogEntry
    {
        #region Public Properties

        /// <summary>
        /// Payload
        /// </summary>
        public Data Payload { get { return _value; } }

        #endregion

        #region Private Fields

        /// <summary>
        /// Readonly after construction, so the hash built from it stays stable while the entry sits
        /// in a hash set or dictionary.
        /// </summary>
        private readonly Data _value;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Instantiiert ein neues <see cref="DataLogEntry" /> Objekt.
        /// </summary>
        /// <param name="start">Startzeit-Stempel</param>
        /// <param name="name">Name des Eintrags</param>
        /// <param name="groupNames">Gruppen Bezeichner</param>
        /// <param name="payload">Der Wert der gespeichert werden soll</param>
        public DataLogEntry(DateTime start, DataName name, IList<EventGroupName> groupNames, Data payload)
            : base(start, name, groupNames)
        {
            // The payload is stored as given without a null check, so Payload may return null.
            _value = payload;
        }

        #endregion

        #region Public Methods

        /// <summary>Determines whether the specified object is equal to the current object.</summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// <see langword="true" /> if the specified object  is equal to the current object; otherwise, <see langword="false" />.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as DataLogEntry);
        }


        /// <summary>Determines whether the specified object is equal to the current object.</summary>
        /// <param name="other">The other <see cref="DataLogEntry" /> object to compare with the current object.</param>
        /// <returns>
        /// <see langword="true" /> if the specified object  is equal to the current object; otherwise, <see langword="false" />.
        /// </returns>
        public bool Equals(DataLogEntry other)
        {
            // A null argument is never equal, and this check runs before any field of other is
            // read.
            if (ReferenceEquals(other, null))
                return false;

            // The same instance is equal without comparing the base fields or the payload.
            if (ReferenceEquals(this, other))
                return true;

            // Payloads are compared with the static object.Equals, so two null payloads count as
            // equal and a single null never throws; the base fields must match first.
            return base.Equals(other) && Equals(other._value, _value);
        }


        /// <summary>Serves as the default hash function.</summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode() { return (base.GetHashCode() * 397) ^ (_value != null ? _value.GetHashCode() : 0); }

        /// <summary>
        /// == equal operator
        /// </summary>
        /// <param name="left">The left side</param>
        /// <param name="right">The right side</param>
        /// <returns>The result</returns>
        public static bool operator ==(DataLogEntry left, DataLogEntry right) { return Equals(left, right); }

        /// <summary>
        /// != not equal operator
        /// </summary>
        /// <param name="left">The left side</param>
        /// <param name="right">The right side</param>
        /// <returns>The result</returns>
        public static bool operator !=(DataLogEntry left, DataLogEntry right) { return !Equals(left, right); }

        #endregion
    }
}
