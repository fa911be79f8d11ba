namespace DorneMex.LayoutControls.QuatenoDateTimePicker
{
    public enum DateTimePickerStyle
    {
        Date,
        Time,
        NoSecondTime,
        DateTime
    }
}
