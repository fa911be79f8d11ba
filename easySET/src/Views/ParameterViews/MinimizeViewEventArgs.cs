using System;

namespace easySET.Views.ParameterViews
{
    /// <summary>
    /// Asks the parent window to minimize (true) or to return to its previous state (false).
    /// </summary>
    public class MinimizeViewEventArgs : EventArgs
    {
        public MinimizeViewEventArgs(bool shouldBeMinimized)
        {
            ShouldBeMinimized = shouldBeMinimized;
        }

        public bool ShouldBeMinimized { get; private set; }
    }
}
