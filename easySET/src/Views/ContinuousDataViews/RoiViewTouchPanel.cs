using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// The grip left of the lower time axis; dragging it moves the split between the upper and
    /// the lower curves. It shows a grip mark in its middle.
    /// </summary>
    public partial class RoiViewTouchPanel : Panel
    {
        private const int GripWidth = 30;

        public RoiViewTouchPanel()
        {
            DoubleBuffered = true;
            Margin = new Padding(0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var gripPen = new Pen(EasySetTheme.LightGrey))
            {
                int left = (Width - GripWidth) / 2;
                int middle = Height / 2;
                for (int line = -1; line <= 1; line++)
                {
                    e.Graphics.DrawLine(gripPen, left, middle + 4 * line, left + GripWidth, middle + 4 * line);
                }
            }
        }
    }
}
