using System;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// Carries the new centre time when the user moved a time axis or a curve.
    /// </summary>
    public class TimeChangedEventArgs : EventArgs
    {
        public TimeChangedEventArgs(DateTime newTimeValue)
        {
            NewTimeValue = newTimeValue;
        }

        public DateTime NewTimeValue { get; private set; }
    }
}
