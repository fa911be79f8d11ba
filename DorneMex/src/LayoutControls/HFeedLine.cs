/*
 * Paints a footer strip and lets its bottom-right corner act as a resize handle for the form that
 * holds it. OnPaint draws a grey vertical gradient with a dark top line and coloured side edges
 * into a bitmap. It adds the resize image near the corner only when the parent form is sizable and
 * in the normal window state, and ResizeImageIsVisible records whether the last paint drew it.
 * WndProc checks the same form conditions before it answers hit tests in that corner, and any
 * resize repaints the whole strip.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DorneMex.Properties;
using log4net;

namespace DorneMex.LayoutControls
{
    [ExcludeFromCodeCoverage]
    public partial class HFeedLine : UserControl
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// This is reset and set again on each paint, so it reflects the most recent OnPaint only.
		/// </summary>
		public bool ResizeImageIsVisible { get; private set; }

        /// <summary>
        /// Gradient end colours; the bottom one is also used for the left edge line.
        /// </summary>
        protected Color _footerColorTop = Color.FromArgb(93, 93, 93);
        protected Color _footerColorBottom = Color.FromArgb(53, 53, 53);

        public HFeedLine()
        {
            InitializeComponent();

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>
        /// An alpha of 255 makes both gradient colours opaque.
        /// </summary>
        private void DrawFooterRectangle(Graphics g, Rectangle rect, ushort alpha)
        {
            using (var linGrBrush = new LinearGradientBrush(rect, Color.FromArgb(alpha, _footerColorTop), Color.FromArgb(alpha, _footerColorBottom), LinearGradientMode.Vertical))
            {
                g.FillRegion(linGrBrush, new Region(rect));
            }
            
        }

        protected override void WndProc(ref Message m)
        {
            if (ParentForm != null)
            {
                // Outside a normal-state, sizable form every message gets the default handling, so
                // the corner does not act as a grip.
                if (ParentForm.WindowState != FormWindowState.Normal || (ParentForm.FormBorderStyle != FormBorderStyle.Sizable && ParentForm.FormBorderStyle != FormBorderStyle.SizableToolWindow))
                {
                    base.WndProc(ref m);
                    return;
                }
            }

            const int WmNchittest = 0x0084;                        
            if (m.Msg == WmNchittest)
            {
                // The hit-test position arrives in screen coordinates, with x in the low 16 bits
                // of LParam and y in the high 16 bits.
                int x = (int)((long)m.LParam & 0xFFFFL);
                int y = (int)(((long)m.LParam & 0xFFFF0000L) >> 16);
                Point pt = PointToClient(new Point(x, y));
                Size size = ClientSize;
                // Only the last 16 pixels in both directions count, and only when the control is
                // at least 16 pixels tall.
                if (pt.X >= size.Width - 16 && pt.Y >= size.Height - 16 && size.Height >= 16)
                {
                    m.Result = (IntPtr)(IsMirrored ? 16 : 17);//HTBOTTOMLEFT : HTBOTTOMRIGHT;
                    return;
                }
            }
            base.WndProc(ref m);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var tempImage = new Bitmap(Width, Height))
            {
                using (var gfx = Graphics.FromImage(tempImage))
                {
                    if (gfx.VisibleClipBounds.Width <= 0 || gfx.VisibleClipBounds.Height <= 0)
                    {
                        return;
                    }

                    gfx.SmoothingMode = SmoothingMode.HighQuality;

                    // The rectangle is one pixel narrower than the control, so the rightmost
                    // column is left for the light edge line drawn below.
                    var rectangle = new Rectangle(0, 0, Width - 1, Height);

                    DrawFooterRectangle(gfx, rectangle, 255);


                    var pen = new Pen(Color.FromArgb(36, 36, 36));

                    gfx.DrawLine(pen, 1, 0, Width - 1, 0);

                    pen = new Pen(_footerColorBottom);
                    gfx.DrawLine(pen, 0, 0, 0, Height);

                    pen = new Pen(Color.FromArgb(192, 192, 192));
                    gfx.DrawLine(pen, Width - 1, 0, Width - 1, Height);

                    ResizeImageIsVisible = false;

                    if (ParentForm != null && Resources.rezise != null)
                    {
                        if (ParentForm.FormBorderStyle == FormBorderStyle.Sizable || ParentForm.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                        {
                            if (ParentForm.WindowState == FormWindowState.Normal)
                            {
                                // Places the image 4 pixels in from the right and bottom edges;
                                // for a 448 by 26 strip and a 16 by 16 image it lands at (428, 6).
                                gfx.DrawImage(Resources.rezise, Width - Resources.rezise.Width - 4, Height - Resources.rezise.Height - 4, Resources.rezise.Width, Resources.rezise.Height);
                                ResizeImageIsVisible = true;
                            }
                        }
                    }
                    e.Graphics.DrawImage(tempImage, new Point(0, 0));
                }
            }
        }

        private void FeedLine_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

    }
}
