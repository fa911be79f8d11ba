/*
 * Draws a one-pixel frame on top of the panel's normal painting. Setting BorderColor repaints at
 * once, and the double-buffered base repaints on resize, so the frame follows every size change.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// Panel with a one-pixel border in BorderColor around its edge.
    /// </summary>
    public class HBorderPanel : PanelDoubleBuffered
    {
        /// <summary>
        /// Light grey frame used until BorderColor is set.
        /// </summary>
        private Color _borderColor = Color.FromArgb(181, 181, 181);

        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var borderPen = new Pen(_borderColor))
            {
                // Width - 1 and Height - 1 because a one-pixel pen outlines width + 1 pixels; on a
                // 100 by 30 panel the frame runs through columns 0 and 99 and rows 0 and 29.
                e.Graphics.DrawRectangle(borderPen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
