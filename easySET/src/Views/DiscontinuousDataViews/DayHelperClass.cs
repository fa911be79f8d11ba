namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// Row heights of the entry list: each day starts with a header row, then one row per entry.
    /// </summary>
    static class DayHelperClass
    {
        internal const int HeaderHeight = 26;

        internal const int EntryHeight = 22;
    }
}
