using System;
using System.Linq;

namespace ExchangeData
{
    /// <summary>
    /// Comparison status of two RangeInt objects.
    /// </summary>
    public enum IntersectionType
    {
        /// <summary>
        /// Unknown relation.
        /// </summary>
        None = -1,

        /// <summary>
        /// Range ends within the range of other.
        /// </summary>
        EndsInRange = 0,

        /// <summary>
        /// Range starts within the range of other.
        /// </summary>
        StartsInRange = 1,

        /// <summary>
        /// Both ranges are within the same ranges of values.
        /// </summary>
        RangesEqauled = 2,

        /// <summary>
        /// Range is contained in other range.
        /// </summary>
        ContainedInRange = 3,

        /// <summary>
        /// Range contains other range from others.
        /// </summary>
        ContainsRange = 4,
    }
}
