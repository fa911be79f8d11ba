/*
 * Declares the shared vocabulary for control drawing: button states, the names of the bitmaps that
 * draw each control, animation easing and loading mode. The enums hold only values and have no
 * logic. HControlImageName lists its distinct images first, numbered in declaration order, then a
 * long tail of alias names that reuse those numbers so each view can keep its own names. Any code
 * keyed on these enums sees an alias and its target as the same value.
 */
using System;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// Visual states of a button; each maps to a set of images named in HControlImageName.
    /// </summary>
    public enum HButtonState
    {
        /// <summary>
        /// Values run 0 to 4 in declaration order and do not line up with HControlImageName, so a
        /// cast between the two picks the wrong image: RollOver is 2, which casts to
        /// ButtonDisabled, not ButtonRollOver (3).
        /// </summary>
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
        /// <summary>
        /// Members without initializers count up from ButtonSelected = 0, so ButtonPressed is 1 and
        /// ButtonNormal is 7. Inserting a member anywhere in this block shifts every later value,
        /// and each alias below moves with its target because it refers to it by name.
        /// </summary>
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
        /// <summary>
        /// ActiveLeftTop through ActiveRightBottom (17 to 24) are the eight pieces of a framed box,
        /// and the radio group frame names below reuse them.
        /// </summary>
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
        /// <summary>
        /// IconNormal through IconRightHover (28 to 39) serve two roles through aliases: check box
        /// icons and the slider cursor with its minus and plus buttons. A single value therefore
        /// stands for both.
        /// </summary>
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

        /// <summary>
        /// Value 46, which CheckboxIndeterminateImage also resolves to.
        /// </summary>
        IconIndeterminate, // small tag sign at Smallerprogress indicator

        // Date-time picker: up/down button and the right border beside it
        DisabledRectangle,
        /// <summary>
        /// NormalRightBorder is its own value, 48. RightBorder and EnabledRightBorder alias
        /// NormalRight (13) instead, so the two names select different images.
        /// </summary>
        NormalRightBorder,

        // Images only the views themselves read
        ExtPressed,
        /// <summary>
        /// Values 49 to 69 have no aliases, except that UNCHECKED_MOUSEOVER (60) and
        /// CHECKED_MOUSEOVER (61) are targets of MouseOverImageBack and ToggledImageBack.
        /// </summary>
        MouseDown,
        Focused,
        ButtonDefaultImage,
        LeftRollover,
        LeftRolloverInactive,
        ImageEnabled,
        UncheckedHover,
        HoverUnchecked,
        CloseFolderImage,
        BlockedCheckedImage,
        UNCHECKED_MOUSEOVER,
        CHECKED_MOUSEOVER,
        CounterPicLeft,
        CounterPicCenter,
        CounterPicRight,
        Icon1Edited,
        Icon2Edited,
        Icon3Edited,
        Icon4Edited,
        Icon9Edited,

        // Names the views use for the same roles
        // Button, combo button, radio button
        Normal = ButtonNormal,
        UP = ButtonNormal,
        Default = ButtonNormal,
        Enabled = ButtonNormal,
        ButtonNormalImage = ButtonNormal,
        EnabledCenter = ButtonNormal,
        RadioButtonImageNotSelected = ButtonNormal,
        Disabled = ButtonDisabled,
        DISABLED = ButtonDisabled,
        Inactive = ButtonDisabled,
        ButtonDisabledImage = ButtonDisabled,
        DisabledCenter = ButtonDisabled,
        /// <summary>
        /// Hover aliases ButtonRollOver (3), not HoverCenter (26), which stays a separate tab
        /// piece.
        /// </summary>
        Hover = ButtonRollOver,
        ButtonHover = ButtonRollOver,
        MouseOver = ButtonRollOver,
        Rollover = ButtonRollOver,
        ROLLOVER = ButtonRollOver,
        EnabledAndRollover = ButtonRollOver,
        ButtonMouseOverImage = ButtonRollOver,
        EnabledMouseOverCenter = ButtonRollOver,
        RadioButtonImageHover = ButtonRollOver,
        Pressed = ButtonSelected,
        ButtonPress = ButtonSelected,
        DOWN = ButtonSelected,
        EnabledAndFocused = ButtonSelected,
        RadioButtonImageSelected = ButtonSelected,
        RolloverTop = ButtonRollOverTop,
        RolloverBottom = ButtonRollOverBottom,

        // Check box: background by check state, icon on top
        Checked = ButtonSelected,
        CHECKED_NORMAL = ButtonSelected,
        NormalImageBack = ButtonSelected,
        OpenFolderImage = ButtonSelected,
        CheckboxCheckedImage = ButtonSelected,
        Unchecked = ButtonNormal,
        UNCHECKED_NORMAL = ButtonNormal,
        CheckedImageBack = ButtonNormal,
        UncheckedImage = ButtonNormal,
        CheckboxUncheckedImage = ButtonNormal,
        ImageDisabled = ButtonDisabled,
        BlockedUncheckedImage = ButtonDisabled,
        CheckboxIndeterminateImage = IconIndeterminate,
        /// <summary>
        /// The icon drawn on top maps check state and mouse state onto the four plain icons:
        /// IconActive (29) when pressed, IconNormal (28), IconHover (31) and IconInactive (30).
        /// </summary>
        CheckedPressed = IconActive,
        CHECKED_ACTIVE = IconActive,
        CheckedImage = IconActive,
        UncheckedPressed = IconNormal,
        UNCHECKED_ACTIVE = IconNormal,
        NormalImage = IconNormal,
        CheckedHover = IconHover,
        UNCHECKED_ACTIVE_MOUSEOVER = IconHover,
        MouseOverImage = IconHover,
        UncheckedDisabled = IconInactive,
        UNCHECKED_INACTIVE = IconInactive,
        InactiveImage = IconInactive,
        MouseOverImageBack = UNCHECKED_MOUSEOVER,
        ToggledImageBack = CHECKED_MOUSEOVER,

        // Borders: normal, disabled, marked (orange/red), error
        Left = NormalLeft,
        LeftBorder = NormalLeft,
        NormalLeftBorder = NormalLeft,
        EnabledLeftBorder = NormalLeft,
        BoxBorderLeftImage = NormalLeft,
        TextBox_LeftBorder_Normal = NormalLeft,
        TextBox_Left_Normal = NormalLeft,
        TextBoxLeftMarkerNormal = NormalLeft,
        SliderLeftMarkerNormal = NormalLeft,
        Center = NormalCenter,
        EnabledCenter2 = NormalCenter,
        BoxBorderCenterImage = NormalCenter,
        TextBox_Center_Normal = NormalCenter,
        TextBoxBodyMarkerNormal = NormalCenter,
        SliderBodyMarkerNormal = NormalCenter,
        Right = NormalRight,
        RightBorder = NormalRight,
        EnabledRightBorder = NormalRight,
        BoxBorderRightImage = NormalRight,
        TextBox_RightBorder_Normal = NormalRight,
        TextBox_Right_Normal = NormalRight,
        TextBoxRightMarkerNormal = NormalRight,
        SliderRightMarkerNormal = NormalRight,
        LeftInactive = InactiveLeft,
        DisabledLeftBorder = InactiveLeft,
        Disabled_LeftBorder = InactiveLeft,
        TextBox_LeftBorder_Disabled = InactiveLeft,
        TextBox_Left_Disabled = InactiveLeft,
        TextBoxLeftMarkerDisabled = InactiveLeft,
        SliderLeftMarkerDisabled = InactiveLeft,
        CenterInactive = InactiveCenter,
        DisabledCenter2 = InactiveCenter,
        Disabled_Center = InactiveCenter,
        TextBox_Center_Disabled = InactiveCenter,
        TextBoxBodyMarkerDisabled = InactiveCenter,
        SliderBodyMarkerDisabled = InactiveCenter,
        RightInactive = InactiveRight,
        DisabledRightBorder = InactiveRight,
        Disabled_RightBorder = InactiveRight,
        TextBox_RightBorder_Disabled = InactiveRight,
        TextBox_Right_Disabled = InactiveRight,
        TextBoxRightMarkerDisabled = InactiveRight,
        SliderRightMarkerDisabled = InactiveRight,
        LeftActive = ActiveLeft,
        ErrorLeftBorder = ActiveLeft,
        DataErrorLeftBorder = ActiveLeft,
        Red_LeftBorder = ActiveLeft,
        TextBox_Red_LeftBorder = ActiveLeft,
        ScrollBarBoxBorderLeftImage = ActiveLeft,
        CenterActive = ActiveCenter,
        DataErrorCenter = ActiveCenter,
        Red_Center = ActiveCenter,
        TextBox_Red_Center = ActiveCenter,
        ScrollBarBoxBorderCenterImage = ActiveCenter,
        RightActive = ActiveRight,
        ErrorRightBorder = ActiveRight,
        DataErrorRightBorder = ActiveRight,
        Red_RightBorder = ActiveRight,
        TextBox_Red_RightBorder = ActiveRight,
        ScrollBarBoxBorderRightImage = ActiveRight,
        /// <summary>
        /// These map to the separate Error pieces (40 to 42). ErrorLeftBorder above is 14 and
        /// Error_LeftBorder here is 40, so a single underscore selects a different image.
        /// </summary>
        Error_LeftBorder = ErrorLeft,
        TextBox_LeftBorder_Error = ErrorLeft,
        Error_Center = ErrorCenter,
        TextBox_Center_Error = ErrorCenter,
        Error_RightBorder = ErrorRight,
        TextBox_RightBorder_Error = ErrorRight,

        // Radio group frame
        BackgroundImageLeftTopCorner = ActiveLeftTop,
        BackgroundImageLeftCenter = ActiveLeftCenter,
        BackgroundImageLeftBottomCorner = ActiveLeftBottom,
        BackgroundImageTopCenter = ActiveCenterTop,
        BackgroundImageBottomCenter = ActiveCenterBottom,
        BackgroundImageRightTopCorner = ActiveRightTop,
        BackgroundImageRightCenter = ActiveRightCenter,
        BackgroundImageRightBottomCorner = ActiveRightBottom,

        // Slider cursor and its minus/plus buttons
        SliderCursorNormal = IconNormal,
        SliderCursorPressed = IconActive,
        SliderCursorDisabled = IconInactive,
        SliderCursorHover = IconHover,
        SliderActionButtonLeftNormal = IconLeftNormal,
        SliderActionButtonLeftPressed = IconLeftActive,
        SliderActionButtonLeftDisabled = IconLeftInactive,
        SliderActionButtonLeftHover = IconLeftHover,
        SliderActionButtonRightNormal = IconRightNormal,
        SliderActionButtonRightPressed = IconRightActive,
        SliderActionButtonRightDisabled = IconRightInactive,
        /// <summary>
        /// A new member added after this line with no initializer would take IconRightHover + 1 =
        /// 40 and collide with ErrorLeft, so a new distinct image belongs in the unaliased block
        /// above.
        /// </summary>
        SliderActionButtonRightHover = IconRightHover
    }

    /// <summary>
    /// Easing curve for animated transitions.
    /// </summary>
    public enum SmoothAnimationType
    {
        /// <summary>
        /// Linear is 0, so default(SmoothAnimationType) and any unset field of this type mean
        /// Linear.
        /// </summary>
        Linear,
        Pow,
        Square
    }

    /// <summary>
    /// Progress shows a known fraction done; Endless loops with no fraction known.
    /// </summary>
    public enum LoadingType
    {
        /// <summary>
        /// Progress is 0, so an unset field of this type starts as Progress.
        /// </summary>
        Progress,
        Endless
    }
}
