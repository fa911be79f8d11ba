/*
 * Provides the content area of a tab, painting a light grey line on its right and bottom edges
 * when BorderDesign is Normal. Painting goes into an off-screen bitmap cleared with BackColor,
 * which is copied to the screen in one call. Left3DSpace moves the start of the bottom line to the
 * right. Both properties are write-only and take effect on the next paint.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BorderAppearance = DorneMex.LayoutControls.QuatenoTab.QuatenoTab.BorderAppearance;

#endregion

namespace DorneMex.LayoutControls.QuatenoTab
{
    public class QuatenoTabContent : UserControl
    {
        private BorderAppearance _borderDesign;
        private int _left3DSpace;

        public BorderAppearance BorderDesign
        {
            set
            {
                _borderDesign = value;
                // Only Normal sets the padding that keeps child controls off the one-pixel lines;
                // other values leave Padding as it was.
                if (_borderDesign == BorderAppearance.Normal)
                    Padding = new Padding(0, 0, 1, 1);
            }
        }

        public int Left3DSpace
        {
            set { _left3DSpace = value; }
        }

        //region Constructor

        public QuatenoTabContent()
        {
            InitializeComponent();
            // Assigned to the field directly, so the constructor does not apply the Normal
            // padding.
            _borderDesign = BorderAppearance.Normal;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

           using (var drawingCanvas = new Bitmap(Width, Height))
            {
              using (var graphics = Graphics.FromImage(drawingCanvas))
                {
                    graphics.Clear(BackColor);

                    if (_borderDesign == BorderAppearance.Normal)
                    {
                       using (var nBorderPen = new Pen(Color.FromArgb(181, 181, 181)))
                        {
                            // VisibleClipBounds of a bitmap graphics is the whole bitmap. Example
                            // at 200x100 with Left3DSpace 10: the right line is at x 199 from y 0
                            // to 100, the bottom line at y 99 from x 11 to 199.
                            graphics.DrawLine(nBorderPen, new PointF(graphics.VisibleClipBounds.Right - 1, graphics.VisibleClipBounds.Top),
                                new PointF(graphics.VisibleClipBounds.Right - 1, graphics.VisibleClipBounds.Bottom));
                            graphics.DrawLine(nBorderPen, new PointF(_left3DSpace + 1, graphics.VisibleClipBounds.Bottom - 1),
                                new PointF(graphics.VisibleClipBounds.Right - 1, graphics.VisibleClipBounds.Bottom - 1));
                        }
                    }
                }

                e.Graphics.DrawImage(drawingCanvas, new Point(0, 0));
            }
        }

        //endregion Constructor

        //region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // QuatenoTabContent
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            DoubleBuffered = true;
            Name = "QuatenoTabContent";
            ResumeLayout(false);
        }

        //endregion Component Designer generated code
    }
}
