namespace DorneMex.LayoutControls.QuatenoDateTimePicker
{
    public enum DateTimePickerStyle
    {
        Date,
        Time,
        NoSecondTime,
        DateTime,

        // Names the views use for the same styles
        DateWithoutTick = Date,
        TimeSpan = Time,
        TimeWithoutTick = NoSecondTime,
        TimeWithoutSecond = NoSecondTime,
        Full = DateTime,
        DefaultBuildIn = DateTime
    }
}
