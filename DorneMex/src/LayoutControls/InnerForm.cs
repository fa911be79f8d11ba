using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// Area inside a dialog that looks like a form of its own: with DrawFrame it has a white
    /// one-pixel frame with a grey line outside it along the right and bottom edge.
    /// </summary>
    public class InnerForm : PanelDoubleBuffered
    {
        private bool _drawFrame;

        public bool DrawFrame
        {
            get { return _drawFrame; }
            set
            {
                _drawFrame = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_drawFrame)
                return;
            e.Graphics.DrawRectangle(Pens.White, 0, 0, Width - 2, Height - 2);
            using (var shadowPen = new Pen(Color.FromArgb(181, 181, 181)))
            {
                e.Graphics.DrawLine(shadowPen, Width - 1, 0, Width - 1, Height - 1);
                e.Graphics.DrawLine(shadowPen, 0, Height - 1, Width - 1, Height - 1);
            }
        }
    }
}
