using System;
using DeviceLogs.Discontinuous.Entries;

namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// Carries the log entry the user selected in the event list.
    /// </summary>
    public class SelectedLogEntryEventArgs : EventArgs
    {
        public SelectedLogEntryEventArgs(LogEntry selectedLogEntry)
        {
            SelectedLogEntry = selectedLogEntry;
        }

        public LogEntry SelectedLogEntry { get; private set; }
    }
}
