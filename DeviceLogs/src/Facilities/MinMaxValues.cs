namespace DeviceLogs.Facilities
{
    /// <summary>
    /// A lower and an upper bound of one value range, e.g. the y-scale of a curve or the extent of
    /// all box plots of one data name.
    /// </summary>
    public class MinMaxValues<T>
    {
        public MinMaxValues(T minValue, T maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public T MinValue { get; }

        public T MaxValue { get; }
    }
}
