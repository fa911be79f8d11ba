/*
 * Holds the log entries of one calendar day, kept newest first, and turns an entry into a vertical
 * pixel offset within the day's drawn area. Add drops entries from other dates and inserts the
 * rest by binary search with a descending timestamp comparer. GetPosition maps an entry or an
 * index to VerticalRange.Top plus the header height plus index times the entry height, and returns
 * -1 when there is no match. Positions depend on VerticalRange, which callers set after
 * construction.
 */
using System;
using System.Collections.Generic;
using DeviceLogs.Discontinuous.Entries;

namespace easySET.Views.DiscontinuousDataViews
{
    class DiscontinuousDay
    {
        readonly List<LogEntry> _entries = new List<LogEntry>();
        DateTime _date;
        VerticalRange _verticalRange;

        /// <summary>
        /// Compares y to x, so later timestamps sort first; Add relies on this descending order for
        /// BinarySearch.
        /// </summary>
        private static readonly ComparisonComparer<LogEntry> LogEntryComparer = new ComparisonComparer<LogEntry>(
            delegate (LogEntry x, LogEntry y)
            {
                return y.TimeStamp.CompareTo(x.TimeStamp);
            });

        /// <summary>
        /// Shares the source day's entries list rather than copying it, so entries added through
        /// either object appear in both.
        /// </summary>
        internal DiscontinuousDay(DiscontinuousDay day)
        {
            _date = day._date;
            _entries = day._entries;
            _verticalRange = day._verticalRange;
        }

        internal DiscontinuousDay(DateTime date)
        {
            _date = date;
        }

        internal void Add(LogEntry logEntry)
        {
            if (logEntry.TimeStamp.Date == _date.Date)
            {
                // BinarySearch needs the list already in descending order. With entries at 12:00
                // and 10:00, adding 11:00 returns ~1 and inserts at index 1. An equal timestamp
                // returns the index of a match, and the new entry goes in just before that match.
                int index = _entries.BinarySearch(logEntry, LogEntryComparer);

                if (index < 0)
                {
                    _entries.Insert(~index, logEntry);
                }
                else
                {
                    _entries.Insert(index, logEntry);
                }
            }
        }

        internal DateTime Date
        {
            get
            {
                return _date;
            }
        }

        internal List<LogEntry> Entries
        {
            get
            {
                return _entries;
            }
        }

        internal VerticalRange VerticalRange
        {
            get
            {
                return _verticalRange;
            }
            set
            {
                _verticalRange = value;
            }
        }

        internal int GetPosition(LogEntry logEntry)
        {
            int index = -1;

            // Scans from the end, so when several entries share the timestamp, the match with the
            // highest index wins.
            for (int i = _entries.Count - 1; i >= 0; i--)
            {
                if (_entries[i].TimeStamp == logEntry.TimeStamp)
                {
                    index = i;
                    break;
                }
            }

            if (index >= 0)
            {
                // If Top were 100, HeaderHeight 20 and EntryHeight 15, index 2 would give 100 + 20
                // + 30 = 150.
                return _verticalRange.Top + DayHelperClass.HeaderHeight + index * DayHelperClass.EntryHeight;
            }

            return index;
        }

        /// <summary>
        /// Uses the same formula as the overload above, but by index; an index outside the list
        /// gives -1 instead of a position.
        /// </summary>
        internal int GetPosition(int entryIndex)
        {
            if (entryIndex > -1 && entryIndex < _entries.Count)
            {
                return _verticalRange.Top + DayHelperClass.HeaderHeight + entryIndex * DayHelperClass.EntryHeight;
            }
            
            return -1;
        }
    }
}
