/*
 * Holds an integer value range and merges several ranges into the smallest one that covers them
 * all, for use as y-axis limits.
 */
using System;
using System.Linq;

namespace DorneMex.Plots.TimeDataPlot
{
    public struct MinMaxPair
    {
        public int Min;
        public int Max;
        public MinMaxPair(int min, int max)
        {
            Min = min;
            Max = max;
        }
       
        /// <summary>
        /// True when this range fully covers the given one, bounds included, so an equal pair
        /// counts as included.
        /// </summary>
        public bool IncludesPair(MinMaxPair pair)
        {
            return Min <= pair.Min && Max >= pair.Max;
        }

        /// <summary>
        /// Null or empty input throws ArgumentException; for example, (1,5) and (-2,3) combine to
        /// (-2,5).
        /// </summary>
        public static MinMaxPair CombinePairs(MinMaxPair[] pairs)
        {
            if (pairs == null || pairs.Length == 0)
            {
                throw new ArgumentException();
            }

            // Seeded with the extreme opposite values so the first pair always overwrites both
            // bounds.
            var result = new MinMaxPair
                { 
                    Min = int.MaxValue, 
                    Max = int.MinValue
                };

            foreach (var pair in pairs)
            {
                if (result.Min > pair.Min)
                {
                    result.Min = pair.Min;
                }
                if (result.Max < pair.Max)
                {
                    result.Max = pair.Max;
                }
            }

            return result;
        }
    }
}
