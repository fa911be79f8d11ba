/*
 * Carries one DateTime as event data, set once in the constructor and read-only from outside.
 */
namespace easySET.Views.StatisticsViews
{
    using System;

    public class TimeChangedEventArgs : EventArgs
    {
        public TimeChangedEventArgs(DateTime selectedTime)
        {
            SelectedTime = selectedTime;
        }

        public DateTime SelectedTime { get; private set; }
    }
}
