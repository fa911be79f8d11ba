using System.Windows.Forms;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// Panel that paints through a back buffer and repaints on resize, so background images do
    /// not flicker.
    /// </summary>
    public class PanelDoubleBuffered : Panel
    {
        public PanelDoubleBuffered()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }
}
