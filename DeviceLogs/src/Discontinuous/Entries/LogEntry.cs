using System;
using System.Collections.Generic;
using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace DeviceLogs.Discontinuous.Entries
{
    /// <summary>
    ///     This class represents exactly one logged point of an <see cref="DeviceLogs.Discontinuous.LogFileFormat.EventGroupFile" />.
    /// </summary>
    public class LogEntry : IEquatable<LogEntry>
    {
        public DateTime TimeStamp { get; private set; }

        public DataName Name { get; private set; }

        public IList<EventGroupName> GroupNames { get; private set; }

        /// <summary>
		///     Determines the index of this entry in the raw data. Only set on reconstructed log files
        ///     after the methods <see cref="EventGroupFile.LoadBinaryDataStream()" /> or <see cref="EventGroupFile.LoadBinaryDataFile(string)" />
        ///     have been called. Useful for marking special entries in the raw data.
        /// </summary>
        public virtual int? IndexInRawData => null;

        internal LogEntry(DateTime start, DataName name, IList<EventGroupName> groupNames)
        {
            TimeStamp = start;
            Name = name;
            GroupNames = groupNames;
        }

        /// <summary>
        ///     Checks if this log entry happens in the specified datetime interval.
        /// </summary>
        /// <param name="start">The start of the specified interval</param>
        /// <param name="duration">The duration of the specified interval</param>
        /// <returns>True if this log entry happens in the specified interval, otherwise false.</returns>
        public virtual bool IsPartiallyInLogInterval(DateTime start, TimeSpan duration)
        {
            // A plain entry is treated as a zero-length region starting at its time stamp, so it
            // overlaps only if that instant falls in the interval.
            var roi = new DateTimeRoi(TimeStamp, new TimeSpan(0));
            return roi.HasPartsInRegion(new DateTimeRoi(start, duration));
        }

        public bool IsPartiallyInLogInterval(LogEntry compareEntry)
        {
            // A null entry is rejected instead of being treated as no overlap.
            if(compareEntry == null)
                throw new ArgumentNullException();

            // Only a TimeLogEntry contributes its duration; every other subtype, including data
            // and enum entries, is compared as a single instant.
            return IsPartiallyInLogInterval(compareEntry.TimeStamp, compareEntry is TimeLogEntry ? ((TimeLogEntry)compareEntry).Duration : new TimeSpan(0));
        }

        /// <summary>
        ///     Makes a copy of this entry that is shifted by the specified time span.
        /// </summary>
        public LogEntry Shift(TimeSpan durationForShift)
        {
            // MemberwiseClone keeps the runtime subtype and its fields, so a shifted TimeLogEntry
            // keeps its duration. The copy shares the same GroupNames list instance with the
            // original.
            var shiftedEntry = (LogEntry)MemberwiseClone();
            shiftedEntry.TimeStamp = shiftedEntry.TimeStamp + durationForShift;
            return shiftedEntry;
        }

        #region Equals/GetHashCode/ToString methods

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The runtime type check makes an instance unequal to any object of a different
            // runtime type through this override.
            if (obj.GetType() != GetType()) return false;
            return Equals((LogEntry)obj);
        }

        public override string ToString()
        {
            return $"{base.ToString()} {Name}";
        }

        #endregion Equals/GetHashCode/ToString methods

        #region Static Methods

        /// <summary>
        ///     Factory method to produce a log entry (it is not yet in a persistent form)
        /// </summary>
        public static LogEntry Get(DateTime start, DataName name, IList<EventGroupName> groupNames)
        {
            return new LogEntry(start, name, groupNames);
        }

        /// <summary>
        ///     Factory method to produce a time log entry (it is not yet in a persistent form)
        /// </summary>
        public static LogEntry Get(DateTime start, DataName name, IList<EventGroupName> groupNames, TimeSpan duration)
        {
            return new TimeLogEntry(start, name, groupNames, duration);
        }

        /// <summary>
        ///     Factory method to produce a data log entry (it is not yet in a persistent form). This method should be used to
        ///     reproduce log entries from raw data.
        /// </summary>
        public static LogEntry Get(DateTime start, DataName name, IList<EventGroupName> groupNames, Data payload)
        {
            // Data entries must carry a payload; a null payload throws before any entry is built.
            if(payload == null)
                throw new ArgumentNullException();
            return new DataLogEntry(start, name, groupNames, payload);
        }

        /// <summary>
        ///     Factory method to produce an enumeration log entry (it is not yet in a persistent form)
        /// </summary>
        public static LogEntry Get(DateTime start, DataName name, IList<EventGroupName> groupNames, Type enumType, int value)
        {
            return new EnumLogEntry(start, name, groupNames, enumType, value);
        }

        /// <summary>
        ///    Factory method to produce collection of log entries (they are not yet in a persistent form)
        /// </summary>
        public static List<LogEntry> Get(DateTime timeStamp, IList<EventGroupName> groupNames, Dictionary<DataName, Data> changedParameters)
        {
            var logEntries = new List<LogEntry>();
            // One entry is produced per changed parameter, all with the same time stamp and group
            // list; an empty dictionary gives an empty list.
            foreach (DataName changedParameter in changedParameters.Keys)
                logEntries.Add(Get(timeStamp, changedParameter, groupNames, changedParameters[changedParameter]));
            return logEntries;
        }

        #endregion Static Methods

        #region IEquatable Implementation

        public bool Equals(LogEntry other)
        {
            if (other == null)  return false;
            if (ReferenceEquals(this, other)) return true;

            // GroupNames is compared by reference through object.Equals, so two entries with
            // separate lists holding the same names are not equal.
            return other.TimeStamp.Equals(TimeStamp) && Equals(other.Name, Name) && Equals(other.GroupNames, GroupNames);
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 and XOR-ing mixes the three fields so that swapped values rarely
            // hash alike. The list hash is by reference, matching the equality rule above.
            return (TimeStamp.GetHashCode() * 397 ^ Name.GetHashCode()) * 397 ^ GroupNames.GetHashCode();
        }

        public static bool operator ==(LogEntry left, LogEntry right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(LogEntry left, LogEntry right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
