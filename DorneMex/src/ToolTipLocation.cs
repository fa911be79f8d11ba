namespace DorneMex
{
    /// <summary>
    /// Where HToolTip places its popup: below the control (Auto), at the mouse pointer, or at
    /// CustomLocation in client or screen coordinates.
    /// </summary>
    public enum ToolTipLocation
    {
        Auto,
        MousePointer,
        CustomClient,
        CustomScreen
    }
}
