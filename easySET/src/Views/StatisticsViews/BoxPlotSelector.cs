/*
 * Draws a 20-pixel-wide, draggable marker over a box plot area and maps its horizontal position to
 * a time at 20 pixels per day. While the left button is held, a drag moves the control freely. On
 * release, the pixel distance moved is turned into days and added to the time held at press, and
 * SelectedTimeChanged is raised if the result differs. UpdateRoiCenterTime goes the other way,
 * placing the control from the time, the left column width and the border view's StartTime.
 * Painting copies overlapping sibling controls behind it to fake transparency, then draws a
 * translucent rounded rectangle.
 */
namespace easySET.Views.StatisticsViews
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using DorneMex;
    using TaldaLix;

    public class BoxPlotSelector : UserControl
    {
        /// <summary>
        /// Raised with the new time after a drag ends on a different time, and after
        /// UpdateRoiCenterTime moves the control; setting SelectedTime does not raise it.
        /// </summary>
        public event EventHandler<TimeChangedEventArgs> SelectedTimeChanged;

        private Image _cornerLeftTopImage;
        private Image _cornerRightTopImage;
        private Image _cornerLeftBottomImage;
        private Image _cornerRightBottomImage;

        private Image _topBorderImage;
        private Image _rightBorderImage;
        private Image _bottomBorderImage;
        private Image _leftBorderImage;

        private Image _centerImage;

        /// <summary>
        /// Pixel offset of the first day column inside the parent; UpdateLocation adds it before
        /// the day offset.
        /// </summary>
        private int _leftColumnWidth;

        /// <summary>
        /// Holds the control's Left, not the mouse X, captured at press; MouseUp measures the drag
        /// from it.
        /// </summary>
        private int _mouseXpositionAtPressTime;
        private DateTime _selectedTimeAtMousePress;

        private DateTime _selectedTime;
        private BoxPlotsBorderView _boxPlotsBorderView;

        public BoxPlotSelector()
        {
            this.InitializeComponent();
            _cornerLeftTopImage = Properties.Resources.roi_top_left;
            _cornerRightTopImage = Properties.Resources.roi_top_right;
            _cornerLeftBottomImage = Properties.Resources.roi_bottom_left;
            _cornerRightBottomImage = Properties.Resources.roi_bottom_right;
            _topBorderImage = Properties.Resources.roi_top;
            _rightBorderImage = Properties.Resources.roi_right;
            _bottomBorderImage = Properties.Resources.roi_bottom;
            _leftBorderImage = Properties.Resources.roi_left;
            _centerImage = Properties.Resources.roi_center;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            // Equal minimum and maximum widths pin the width at 20 pixels, which is one day on the
            // 20-pixels-per-day scale.
            this.MinimumSize = new Size(20, 0);
            this.MaximumSize = new Size(20, 0);
            this.Size = new Size(20, 0);
            _selectedTime = new DateTime(2016, 1, 29, 12, 0, 0);
        }

        /// <summary>
        /// Keeps the border view whose StartTime is the zero point for UpdateLocation.
        /// </summary>
        public BoxPlotSelector(BoxPlotsBorderView boxPlotsBorderView)
        {
            this.InitializeComponent();
            _cornerLeftTopImage = Properties.Resources.roi_top_left;
            _cornerRightTopImage = Properties.Resources.roi_top_right;
            _cornerLeftBottomImage = Properties.Resources.roi_bottom_left;
            _cornerRightBottomImage = Properties.Resources.roi_bottom_right;
            _topBorderImage = Properties.Resources.roi_top;
            _rightBorderImage = Properties.Resources.roi_right;
            _bottomBorderImage = Properties.Resources.roi_bottom;
            _leftBorderImage = Properties.Resources.roi_left;
            _centerImage = Properties.Resources.roi_center;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            _boxPlotsBorderView = boxPlotsBorderView;
            this.MinimumSize = new Size(20, 0);
            this.MaximumSize = new Size(20, 0);
            this.Size = new Size(20, 0);
            _selectedTime = new DateTime(2016, 1, 29, 12, 0, 0);
        }
        public DateTime SelectedTime
        {
            get
            {
                return _selectedTime;
            }
            // Stores the time and repaints, but neither moves the control nor raises
            // SelectedTimeChanged.
            set
            {
                this._selectedTime = value;
                this.Refresh();
            }
        }


        public int LeftColumnWidth
        {
            set
            {
                this._leftColumnWidth = value;
            }
        }

        /// <summary>
        /// Skips the move and the event when the time is unchanged.
        /// </summary>
        private void UpdateSelectedTimeInInnerScope(DateTime newSelectedTime)
        {
            if (this._selectedTime == newSelectedTime)
            {
                return;
            }
            this.UpdateRoiCenterTime(newSelectedTime);
        }

        /// <summary>
        /// The control is hidden while Location changes and shown again afterwards, so it reappears
        /// only at the new place; the event is raised after the move, so handlers see the final
        /// position.
        /// </summary>
        private void UpdateRoiCenterTime(DateTime newSelectedTime)
        {
            this._selectedTime = newSelectedTime;
            this.Visible = false;
            this.UpdateLocation();
            this.Visible = true;
            this.SelectedTimeChanged.Raise(this, new TimeChangedEventArgs(newSelectedTime));
        }

        private void UpdateLocation()
        {
            // Days since StartTime are multiplied by 20 pixels and offset by the left column: 3.5
            // days with a 60-pixel column gives Left 60 + 70 = 130. The cast truncates fractions
            // of a pixel.
            double dayOffset = this._selectedTime.Subtract(_boxPlotsBorderView.StartTime).TotalDays * 20d;
            int leftLocation = (int)(_leftColumnWidth + dayOffset);
            this.Location = new Point(leftLocation, this.Location.Y);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A Transparent back color only lets the parent show through, so overlapping siblings
            // are drawn into a parent-sized bitmap. That bitmap is drawn shifted by -Left, -Top,
            // which lines up the part behind this control with its origin.
            if (this.BackColor == Color.Transparent && this.Parent != null)
            {
                Bitmap behind = new Bitmap(this.Parent.Width, this.Parent.Height);
                foreach (Control control in this.Parent.Controls)
                {
                    if (control != this)
                    {
                        if (control.Bounds.IntersectsWith(this.Bounds))
                        {
                            control.DrawToBitmap(behind, control.Bounds);
                        }
                    }
                }
                e.Graphics.DrawImage(behind, -this.Left, -this.Top);
                behind.Dispose();
            }

            Graphics graphics = e.Graphics;
            graphics.CompositingQuality = CompositingQuality.HighSpeed;
            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            // new Bitmap throws for a zero width or height, and the control starts at height 0, so
            // painting stops here until it has a size.
            if (this.Width <= 0 || this.Height <= 0)
            {
                return;
            }
            // The rounded rectangle is drawn off-screen over the full client area, with a corner
            // value of 5 and two semi-transparent colors, then copied in one call.
            using (Bitmap renderedImage = new Bitmap(this.Width, this.Height))
            {
                using (Graphics renderGraphics = Graphics.FromImage(renderedImage))
                {
                    DorneMex.PaintHelper.DrawRoundedRectangle(renderGraphics, new Rectangle(0, 0, this.Width, this.Height), 5, Color.FromArgb(100, Color.White), Color.FromArgb(50, Color.Black));
                }
                e.Graphics.DrawImage(renderedImage, new Point(0, 0));
            }
        }


        private Point PreviousLocation;
        private void BoxPlotSelector_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void BoxPlotSelector_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A press records where the control was grabbed, its Left and the time at that
                // moment, which MouseMove and MouseUp both read.
                this.Cursor = new Cursor(Properties.Resources.hand_pressed.Handle);
                this.PreviousLocation = e.Location;
                this._mouseXpositionAtPressTime = this.Left;
                this._selectedTimeAtMousePress = this._selectedTime;
            }
        }

        private void BoxPlotSelector_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // e.X is relative to the moving control, so adding Left turns it into parent X.
                // Subtracting the grab point keeps the same spot under the cursor: grabbed at 8
                // with Left at 100, e.X 13 gives a Left of 105. The selected time is updated and
                // the event raised when the button is released.
                this.Left = (e.X + this.Left) - this.PreviousLocation.X;
                this.Cursor = new Cursor(Properties.Resources.hand_pressed.Handle);
            }
            else
            {
                this.Cursor = new Cursor(Properties.Resources.hand_open.Handle);
            }
        }

        private void BoxPlotSelector_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Each 20 pixels moved is one day, with fractions kept: a press at Left 100 and a
                // release at Left 130 adds 1.5 days. Location is not snapped to the day grid.
                DateTime newSelectedTime = this._selectedTimeAtMousePress.AddDays((this.Left - this._mouseXpositionAtPressTime) / 20d);
                if (newSelectedTime != this._selectedTime)
                {
                    this._selectedTime = newSelectedTime;
                    this.SelectedTimeChanged.Raise(this, new TimeChangedEventArgs(newSelectedTime));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the four mouse handlers; the transparent back color set here is what enables the
        /// behind-drawing branch of OnPaint.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(20, 0);
            this.Name = "BoxPlotSelector";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BoxPlotSelector_MouseDown);
            this.MouseLeave += new System.EventHandler(this.BoxPlotSelector_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BoxPlotSelector_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BoxPlotSelector_MouseUp);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
    }
}
