using System;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// Visual states of a button; each maps to a set of images named in HControlImageName.
    /// </summary>
    public enum HButtonState
    {
        Selected,
        Normal,
        RollOver,
        Pressed,
        Inactive
    }

    /// <summary>
    /// Names of the bitmaps that draw controls; tabs and balloons are drawn from three pieces, left
    /// and right ends at fixed width with the center stretched between them.
    /// </summary>
    public enum HControlImageName
    {
        // Button
        ButtonSelected,
        ButtonPressed,
        ButtonDisabled,
        ButtonRollOver,
        ButtonRollOverInactive,
        ButtonRollOverTop,
        ButtonRollOverBottom,
        ButtonNormal,

        // Tabs
        InactiveLeft,
        InactiveCenter,
        InactiveRight,
        NormalLeft,
        NormalCenter,
        NormalRight,
        ActiveLeft,
        ActiveCenter,
        ActiveRight,
        ActiveLeftTop,
        ActiveLeftCenter,
        ActiveLeftBottom,
        ActiveCenterTop,
        ActiveCenterBottom,
        ActiveRightTop,
        ActiveRightCenter,
        ActiveRightBottom,
        HoverLeft,
        HoverCenter,
        HoverRight,
        IconNormal,
        IconActive,
        IconInactive,
        IconHover,
        IconLeftNormal,
        IconLeftActive,
        IconLeftInactive,
        IconLeftHover,
        IconRightNormal,
        IconRightActive,
        IconRightInactive,
        IconRightHover,

        // Status
        ErrorLeft,
        ErrorCenter,
        ErrorRight,

        // Balloon
        BubbleLeft,
        BubbleCenter,
        BubbleRight,

        IconIndeterminate // small tag sign at Smallerprogress indicator
    }

    /// <summary>
    /// Easing curve for animated transitions.
    /// </summary>
    public enum SmoothAnimationType
    {
        Linear,
        Pow,
        Square
    }

    /// <summary>
    /// Progress shows a known fraction done; Endless loops with no fraction known.
    /// </summary>
    public enum LoadingType
    {
        Progress,
        Endless
    }
}
