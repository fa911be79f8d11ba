using System;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// Carries the height a curve view asks for after the user resized it.
    /// </summary>
    public class CurveHeightChangedEventArgs : EventArgs
    {
        public CurveHeightChangedEventArgs(int newHeight)
        {
            NewHeight = newHeight;
        }

        public int NewHeight { get; private set; }
    }
}
