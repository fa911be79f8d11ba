/*
 * Extends the base log entry with a duration, so an entry spans the interval from TimeStamp to End
 * instead of a single instant. Overlap checks use that span, and equality and hashing add the
 * duration to the base fields.
 */
using System;
using System.Collections.Generic;
using ExchangeData;
using ExchangeData.Enums;

namespace DeviceLogs.Discontinuous.Entries
{
    /// <summary>
    ///     This class represents exactly one logged point of an <see cref="DeviceLogs.Discontinuous.LogFileFormat.EventGroupFile" />.
    /// </summary>
    internal sealed class TimeLogEntry : LogEntry
    {
        private TimeSpan _duration;

        public TimeSpan Duration => _duration;

        internal TimeLogEntry(DateTime start, DataName name, IList<EventGroupName> groupNames, TimeSpan duration)
            : base(start, name, groupNames)
        {
            _duration = duration;
        }

        public DateTime End => TimeStamp + Duration;

        public DateTimeRoi RegionOfInterest => new DateTimeRoi(TimeStamp, Duration);

        /// <summary>
        /// Overrides the base check, which builds a zero-length span at TimeStamp, so an entry
        /// overlapping only the middle of its duration still counts.
        /// </summary>
        public override bool IsPartiallyInLogInterval(DateTime start, TimeSpan duration)
        {
            return RegionOfInterest.HasPartsInRegion(new DateTimeRoi(start, duration));
        }

        #region Equals/GetHashCode/ToString methods

        public override bool Equals(object obj)
        {
            // Compares the duration too, as GetHashCode does.
            return Equals(obj as TimeLogEntry);
        }

        #endregion Equals/GetHashCode/ToString methods

        #region IEquatable Implementation

        public bool Equals(TimeLogEntry other)
        {
            if (other == null)  return false;
            if (ReferenceEquals(this, other)) return true;

            // base.Equals compares timestamp, name and group names; the duration is then checked
            // here.
            return base.Equals(other) && other._duration.Equals(_duration);
        }

        public override int GetHashCode()
        {
            // Equal entries have equal durations, so folding the duration in keeps hashes
            // consistent with Equals.
            return base.GetHashCode() * 397 ^ _duration.GetHashCode();
        }

        public static bool operator ==(TimeLogEntry left, TimeLogEntry right)
        {
            // Static object.Equals handles nulls, then calls the Equals(object) override, so
            // durations are compared.
            return Equals(left, right);
        }

        public static bool operator !=(TimeLogEntry left, TimeLogEntry right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
