using System;

namespace ExchangeData
{
    /// <summary>
    /// A region of interest in time: from <see cref="Start"/> to <see cref="End"/>, both included.
    /// </summary>
    public struct DateTimeRoi
    {
        public DateTime Start { get; }
        public DateTime End { get; }

        public DateTimeRoi(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTimeRoi(DateTime start, TimeSpan span)
            : this(start, start + span)
        {
        }

        /// <summary>
        /// Length of the region.
        /// </summary>
        public TimeSpan RoiTimeSpan => End - Start;

        /// <summary>
        /// Regions are equal when start and end are equal.
        /// </summary>
        public static bool operator ==(DateTimeRoi left, DateTimeRoi right)
        {
            return left.Start == right.Start && left.End == right.End;
        }

        public static bool operator !=(DateTimeRoi left, DateTimeRoi right)
        {
            return !(left == right);
        }

        /// <summary>
        /// True if the time lies in the region, edges included.
        /// </summary>
        public bool IsTimeInRegion(DateTime time)
        {
            return Start <= time && time <= End;
        }

        /// <summary>
        /// True if both regions share at least one instant; regions that only touch share their edge.
        /// </summary>
        public bool HasPartsInRegion(DateTimeRoi other)
        {
            return Start <= other.End && other.Start <= End;
        }

        /// <summary>
        /// True if both regions overlap for a time longer than zero.
        /// </summary>
        public bool Intersects(DateTimeRoi other)
        {
            return GetIntersection(other).RoiTimeSpan.Ticks > 0;
        }

        /// <summary>
        /// The part both regions share; regions that do not meet give a region of zero length.
        /// </summary>
        public DateTimeRoi GetIntersection(DateTimeRoi other)
        {
            DateTime start = Start > other.Start ? Start : other.Start;
            DateTime end = End < other.End ? End : other.End;
            return end < start ? new DateTimeRoi(start, start) : new DateTimeRoi(start, end);
        }

        /// <summary>
        /// The same region moved by the given seconds (negative: earlier).
        /// </summary>
        public DateTimeRoi GetShiftedRegion(double seconds)
        {
            return new DateTimeRoi(Start.AddSeconds(seconds), End.AddSeconds(seconds));
        }

        public override string ToString()
        {
            return Start + " - " + End;
        }
    }
}
