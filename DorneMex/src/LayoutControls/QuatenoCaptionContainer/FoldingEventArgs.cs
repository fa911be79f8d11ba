using System;
using System.Drawing;

namespace DorneMex.LayoutControls.QuatenoCaptionContainer
{
    /// <summary>
    /// A caption container's size after folding, and whether it is now collapsed.
    /// </summary>
    public class FoldingEventArgs : EventArgs
    {
        public Size ChangedSize { get; private set; }
        public bool IsCollapsed { get; private set; }

        public FoldingEventArgs(Size changedSize, bool isCollapsed)
        {
            ChangedSize = changedSize;
            IsCollapsed = isCollapsed;
        }
    }
}
