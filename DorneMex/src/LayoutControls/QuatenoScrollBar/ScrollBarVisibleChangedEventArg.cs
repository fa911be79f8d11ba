using System;

namespace DorneMex.LayoutControls.QuatenoScrollBar
{
    /// <summary>
    /// Visibility of both scroll bars of a HScrollPanel after one of them changed.
    /// </summary>
    public class ScrollBarVisibleChangedEventArg : EventArgs
    {
        public bool HscrollBarIsVisible { get; private set; }
        public bool VscrollBarIsVisible { get; private set; }

        public ScrollBarVisibleChangedEventArg(bool hscrollBarIsVisible, bool vscrollBarIsVisible)
        {
            HscrollBarIsVisible = hscrollBarIsVisible;
            VscrollBarIsVisible = vscrollBarIsVisible;
        }
    }
}
