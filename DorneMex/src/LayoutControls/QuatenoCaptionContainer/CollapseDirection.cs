namespace DorneMex.LayoutControls.QuatenoCaptionContainer
{
    /// <summary>
    /// Edge a caption container collapses toward; None keeps it from collapsing.
    /// </summary>
    public enum CollapseDirection
    {
        None,
        Top,
        Right,
        Bottom,
        Left,

        // Names the views use for the same edges
        Down = Bottom,
        BottomCenter = Bottom,
        BottomToTop = Top,
        TopCenter = Top
    }
}
