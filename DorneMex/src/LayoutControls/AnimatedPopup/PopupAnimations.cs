using System;

namespace DorneMex.LayoutControls.AnimatedPopup
{
    /// <summary>
    /// How an AnimatedPopup opens or closes: None shows or hides it at once; TopToBottom and
    /// BottomToTop give the direction its height moves, together with Slide.
    /// </summary>
    [Flags]
    public enum PopupAnimations
    {
        None = 0,
        TopToBottom = 1,
        BottomToTop = 2,
        Slide = 4
    }
}
