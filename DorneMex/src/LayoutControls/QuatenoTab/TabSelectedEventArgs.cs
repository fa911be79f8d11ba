/*
 * Carries the Key of the clicked QuatenoTabPage to TabSelected listeners.
 */
#region

using System;

#endregion

namespace DorneMex.LayoutControls.QuatenoTab
{
    public class TabSelectedEventArgs : EventArgs
    {
        public string SelectedTab { get; private set; }

        public TabSelectedEventArgs(string tabValue)
        {
            SelectedTab = tabValue;
        }
    }
}
