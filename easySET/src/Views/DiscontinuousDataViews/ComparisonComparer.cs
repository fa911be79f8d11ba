/*
 * Wraps a Comparison<T> delegate as an IComparer<T>, so a lambda can be passed where APIs such as
 * List.BinarySearch expect a comparer. A null delegate is rejected in the constructor, so Compare
 * never calls a null delegate.
 */
using System;
using System.Collections.Generic;

namespace easySET.Views.DiscontinuousDataViews
{
    public sealed class ComparisonComparer<T> : IComparer<T>
    {
        private readonly Comparison<T> comparison;
        public ComparisonComparer(Comparison<T> comparison)
        {
            if (comparison == null)
                throw new ArgumentNullException("comparison");
            this.comparison = comparison;
        }

        public int Compare(T x, T y)
        {
            return comparison(x, y);
        }
    }
}
