using System.Windows.Forms.Design;

namespace DorneMex.LayoutControls.QuatenoScrollBar
{
    /// <summary>
    /// Designer of the Quateno scroll bars in the forms designer; they need nothing beyond the
    /// plain control designer.
    /// </summary>
    internal class ScrollbarControlDesigner : ControlDesigner
    {
    }
}
