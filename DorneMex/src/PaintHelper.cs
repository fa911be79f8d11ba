using System.Drawing;
using System.Drawing.Drawing2D;

namespace DorneMex
{
    /// <summary>
    /// Drawing of rounded rectangles.
    /// </summary>
    public static class PaintHelper
    {
        /// <summary>
        /// Draws the outline of a rectangle with all corners rounded by radius.
        /// </summary>
        public static void DrawRoundedRectangle(Graphics graphics, Rectangle rectangle, int radius, Color borderColor)
        {
            using (var path = HToolTip.RoundedRectangle(rectangle, radius, radius, radius, radius))
            using (var borderPen = new Pen(borderColor))
            {
                graphics.DrawPath(borderPen, path);
            }
        }

        /// <summary>
        /// Fills a rectangle with all corners rounded by radius and draws its outline.
        /// </summary>
        public static void DrawRoundedRectangle(Graphics graphics, Rectangle rectangle, int radius, Color fillColor, Color borderColor)
        {
            using (var path = HToolTip.RoundedRectangle(rectangle, radius, radius, radius, radius))
            using (var fillBrush = new SolidBrush(fillColor))
            using (var borderPen = new Pen(borderColor))
            {
                graphics.FillPath(fillBrush, path);
                graphics.DrawPath(borderPen, path);
            }
        }

        /// <summary>
        /// Outline clockwise from the top left corner: the given corners are arcs of radius, the
        /// others square; an edge left out of borders (with the arc that starts it) is a gap, so
        /// only an outline with all borders is closed. The caller disposes the path.
        /// </summary>
        public static GraphicsPath CreateRoundedRectangle(int x, int y, int width, int height, int radius, RectangleCorners corners, RectangleBorders borders)
        {
            var right = x + width;
            var bottom = y + height;
            var topLeft = (corners & RectangleCorners.TopLeft) != 0 ? radius : 0;
            var topRight = (corners & RectangleCorners.TopRight) != 0 ? radius : 0;
            var bottomRight = (corners & RectangleCorners.BottomRight) != 0 ? radius : 0;
            var bottomLeft = (corners & RectangleCorners.BottomLeft) != 0 ? radius : 0;

            var path = new GraphicsPath();
            if ((borders & RectangleBorders.Top) != 0)
            {
                if (topLeft > 0) path.AddArc(x, y, 2 * topLeft, 2 * topLeft, 180, 90);
                path.AddLine(x + topLeft, y, right - topRight, y);
            }
            else path.StartFigure();

            if ((borders & RectangleBorders.Right) != 0)
            {
                if (topRight > 0) path.AddArc(right - 2 * topRight, y, 2 * topRight, 2 * topRight, 270, 90);
                path.AddLine(right, y + topRight, right, bottom - bottomRight);
            }
            else path.StartFigure();

            if ((borders & RectangleBorders.Bottom) != 0)
            {
                if (bottomRight > 0) path.AddArc(right - 2 * bottomRight, bottom - 2 * bottomRight, 2 * bottomRight, 2 * bottomRight, 0, 90);
                path.AddLine(right - bottomRight, bottom, x + bottomLeft, bottom);
            }
            else path.StartFigure();

            if ((borders & RectangleBorders.Left) != 0)
            {
                if (bottomLeft > 0) path.AddArc(x, bottom - 2 * bottomLeft, 2 * bottomLeft, 2 * bottomLeft, 90, 90);
                path.AddLine(x, bottom - bottomLeft, x, y + topLeft);
            }

            if (borders == RectangleBorders.All)
                path.CloseFigure();
            return path;
        }
    }
}
