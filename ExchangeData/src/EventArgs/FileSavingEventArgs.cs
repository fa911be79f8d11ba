using System;

namespace ExchangeData.EventArgs
{
    /// <summary>
    /// Eventargumente bei der Speicherung einer Datei
    /// </summary>
    public class FileSavingEventArgs : System.EventArgs
    {
        /// <summary>
        /// Speichervorgang ist aktiv
        /// </summary>
        public bool SavingIsRunning { get; private set; }
        /// <summary>
        /// Fortschritt in Prozent
        /// </summary>
        public int ProgressValue    { get; private set; }

        /// <summary>
        /// Konstructor
        /// </summary>
        /// <param name="savingIsRunning"></param>
        /// <param name="progress"></param>
        public FileSavingEventArgs(bool savingIsRunning, int progress)
        {
            // The values are stored as given, so the progress value is not clamped to 0..100 and
            // may stay set while saving has stopped.
            SavingIsRunning = savingIsRunning;
            ProgressValue = progress;
        }
    }
}
