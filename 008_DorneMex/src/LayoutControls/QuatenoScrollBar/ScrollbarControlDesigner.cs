using System.Windows.Forms.Design;

namespace DorneMex.LayoutControls.QuatenoScrollBar
{
    /// <summary>
    /// Designer of the Quateno scroll bars: they take their thickness from their images, so in
    /// the designer they can only be moved and stretched along their length.
    /// </summary>
    internal class ScrollbarControlDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules =>
            SelectionRules.Visible | SelectionRules.Moveable | SelectionRules.TopSizeable | SelectionRules.BottomSizeable |
            SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
    }
}
