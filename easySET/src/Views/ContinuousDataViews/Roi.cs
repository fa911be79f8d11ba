/*
 * Maps the horizontal position and width of a transparent box over its siblings to a time window,
 * using the upper axis's visible span, centre time, pixel width and left scroll border. Every
 * setter for those inputs, and each drag step, calls UpdateRoiTimes, which converts pixels to
 * seconds and raises RoiTimeSpanChanged or RoiCenterTimeChanged only for a value that differs from
 * the last one computed. A left press picks move or edge resize from where it lands. Each mouse
 * move then applies the screen offset since the press to the bounds saved at the press, clamped to
 * the axis, until the button is released.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// The region-of-interest box over the upper curves. Its left and right edges, measured on
    /// the upper time axis, give the time window the lower curves show. Dragging the box moves
    /// the window, dragging one of its edges changes its span.
    /// </summary>
    public partial class Roi : UserControl
    {
        /// <summary>
        /// GetDragMode treats x below 6 as the left edge and x at or beyond Width - 6 as the right
        /// edge.
        /// </summary>
        private const int EdgeGripWidth = 6;

        /// <summary>
        /// These are defaults for the upper axis, used until the owner sets CenterTimeTop,
        /// SetVisibleTimeSpanTop, SetWidthOfTimeAxisTop and LeftScrollBorder.
        /// </summary>
        private DateTime _centerTimeTop = new DateTime(2016, 1, 29, 12, 0, 0);
        private TimeSpan _visibleTimeSpanTop = TimeSpan.FromDays(1);
        private int _widthOfTimeAxisTop = 525;
        private int _leftScrollBorder = 200;

        /// <summary>
        /// The last computed window; UpdateRoiTimes compares against it so it raises events only
        /// when a value changes.
        /// </summary>
        private DateTime _roiCenterTime;
        private TimeSpan _roiTimeSpan;

        private enum DragMode
        {
            None,
            Move,
            LeftEdge,
            RightEdge
        }

        private DragMode _dragMode;
        /// <summary>
        /// Screen x and bounds at the press. Screen coordinates are used because the control moves
        /// under the pointer, so e.X would shift as the box moves. Each move measures the whole
        /// drag from the press instead of adding up small steps.
        /// </summary>
        private int _mouseXAtPress;
        private Rectangle _boundsAtPress;

        public event EventHandler RoiTimeSpanChanged;

        public event EventHandler RoiCenterTimeChanged;

        public Roi()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            BackColor = Color.Transparent;
            Margin = new Padding(0);
            MinimumSize = new Size(20, 100);
            Size = new Size(98, 276);
        }

        /// <summary>
        /// The x where the time axis starts; the box cannot be moved left of it.
        /// </summary>
        public int LeftScrollBorder
        {
            get { return _leftScrollBorder; }
            set
            {
                _leftScrollBorder = value;
                UpdateRoiTimes();
            }
        }

        public TimeSpan RoiTimeSpan => _roiTimeSpan;

        public DateTime RoiCenterTime => _roiCenterTime;

        public DateTime CenterTimeTop
        {
            set
            {
                _centerTimeTop = value;
                UpdateRoiTimes();
            }
        }

        public void SetVisibleTimeSpanTop(TimeSpan visibleTimeSpanTop)
        {
            _visibleTimeSpanTop = visibleTimeSpanTop;
            UpdateRoiTimes();
        }

        public void SetWidthOfTimeAxisTop(int widthOfTimeAxisTop)
        {
            _widthOfTimeAxisTop = widthOfTimeAxisTop;
            UpdateRoiTimes();
        }

        /// <summary>
        /// Derives the window from the box position on the upper axis and raises the events for
        /// what changed.
        /// </summary>
        private void UpdateRoiTimes()
        {
            // A zero or negative axis width would divide by zero below, so the window is left
            // unchanged.
            if (_widthOfTimeAxisTop <= 0)
            {
                return;
            }

            // With the defaults, 86400 s over 525 px gives about 164.57 s per pixel.
            double secondsPerPixel = _visibleTimeSpanTop.TotalSeconds / _widthOfTimeAxisTop;
            DateTime leftTimeTop = _centerTimeTop.Subtract(TimeSpan.FromTicks(_visibleTimeSpanTop.Ticks / 2));

            // The default width of 98 px gives 98 * 86400 / 525 = 16128 s.
            var newTimeSpan = TimeSpan.FromSeconds(Math.Round(Width * secondsPerPixel));
            // The box centre in pixels from the axis start, converted to seconds. With Left 200,
            // border 200 and width 98 that is 49 px, or 8064 s after the left time; with the
            // default centre 12:00 and a one-day span, the left time is 00:00, so the centre is
            // 02:14:24.
            DateTime newCenterTime = leftTimeTop.AddSeconds(Math.Round((Left - _leftScrollBorder + Width / 2.0) * secondsPerPixel));

            // Fields are updated before each event, so handlers reading RoiTimeSpan or
            // RoiCenterTime see the new values.
            if (newTimeSpan != _roiTimeSpan)
            {
                _roiTimeSpan = newTimeSpan;
                RoiTimeSpanChanged?.Invoke(this, EventArgs.Empty);
            }
            if (newCenterTime != _roiCenterTime)
            {
                _roiCenterTime = newCenterTime;
                RoiCenterTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Transparency only shows the parent's background, so the overlapped siblings (the
            // curves) are drawn into a bitmap first.
            if (Parent != null && Parent.Width > 0 && Parent.Height > 0)
            {
                using (var behind = new Bitmap(Parent.Width, Parent.Height))
                {
                    foreach (Control control in Parent.Controls)
                    {
                        // The control skips itself, because drawing itself into the bitmap would
                        // re-enter this paint.
                        if (control != this && control.Visible && control.Bounds.IntersectsWith(Bounds))
                        {
                            control.DrawToBitmap(behind, control.Bounds);
                        }
                    }
                    // The bitmap has the parent's size and coordinates, so it is shifted by -Left,
                    // -Top to line up with this control's origin.
                    e.Graphics.DrawImage(behind, -Left, -Top);
                }
            }

            using (var fillBrush = new SolidBrush(Color.FromArgb(60, EasySetTheme.Orange)))
            using (var borderPen = new Pen(EasySetTheme.Orange, 2))
            {
                e.Graphics.FillRectangle(fillBrush, 0, 0, Width, Height);
                // The 2 px pen is inset by 1 px so the whole border stays inside the client area.
                e.Graphics.DrawRectangle(borderPen, 1, 1, Width - 2, Height - 2);
            }
        }

        private DragMode GetDragMode(int x)
        {
            if (x < EdgeGripWidth)
            {
                return DragMode.LeftEdge;
            }
            // The left edge is tested first, so it wins where the two grips overlap on a narrow
            // box.
            return x >= Width - EdgeGripWidth ? DragMode.RightEdge : DragMode.Move;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _dragMode = GetDragMode(e.X);
                _mouseXAtPress = MousePosition.X;
                _boundsAtPress = Bounds;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The pixel x where the upper axis ends; with border 200 and width 525 it is 725.
            int rightBorder = _leftScrollBorder + _widthOfTimeAxisTop;
            int dx = MousePosition.X - _mouseXAtPress;

            switch (_dragMode)
            {
                case DragMode.Move:
                    // The box keeps its width and stays inside the axis; with the numbers above
                    // and width 98, Left stays within 200 to 627.
                    Left = Math.Max(_leftScrollBorder, Math.Min(rightBorder - Width, _boundsAtPress.Left + dx));
                    break;
                case DragMode.LeftEdge:
                    // The right edge stays fixed, and the left edge may come no closer to it than
                    // MinimumSize.Width and may not pass the scroll border.
                    int newLeft = Math.Max(_leftScrollBorder, Math.Min(_boundsAtPress.Right - MinimumSize.Width, _boundsAtPress.Left + dx));
                    // SetBounds changes left and width in one call, so the right edge does not
                    // move between two steps.
                    SetBounds(newLeft, Top, _boundsAtPress.Right - newLeft, Height);
                    break;
                case DragMode.RightEdge:
                    // The right edge is clamped between Left plus the minimum width and the axis
                    // end.
                    int newRight = Math.Min(rightBorder, Math.Max(_boundsAtPress.Left + MinimumSize.Width, _boundsAtPress.Right + dx));
                    Width = newRight - Left;
                    break;
                default:
                    // Without a drag, only the cursor follows the grip under the pointer, and the
                    // window is not recomputed.
                    Cursor = GetDragMode(e.X) == DragMode.Move ? Cursors.SizeAll : Cursors.SizeWE;
                    return;
            }

            UpdateRoiTimes();
            // Refresh paints at once, so the box and the copied curves behind it keep up with the
            // drag.
            Refresh();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any mouse-up ends the drag, so later moves only change the cursor.
            _dragMode = DragMode.None;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Cursor = Cursors.Default;
        }
    }
}
