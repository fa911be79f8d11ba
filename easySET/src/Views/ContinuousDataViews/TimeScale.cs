using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// The time axis above the curves: dates in the upper row, times with tick marks below. The
    /// axis shows VisibleTimeSpan centred on the centre time. Dragging it moves the time and
    /// raises CenterTimeChanged with the new centre.
    /// </summary>
    public partial class TimeScale : UserControl
    {
        /// <summary>
        /// Tick steps in seconds, from 1 s to 5 h; the smallest one that leaves room for the
        /// labels is used.
        /// </summary>
        private static readonly int[] TickSteps = { 1, 2, 5, 10, 30, 60, 120, 300, 600, 1800, 3600, 7200, 18000 };

        private const int LabelGap = 10;

        private DateTime _centerTime = new DateTime(2016, 1, 29, 12, 0, 0);
        private TimeSpan _visibleTimeSpan = TimeSpan.FromDays(1);

        private bool _isMoving;
        private int _mouseXAtPress;
        private DateTime _centerTimeAtPress;

        public event EventHandler<TimeChangedEventArgs> CenterTimeChanged;

        public event EventHandler VisibleTimeSpanChanged;

        public TimeScale()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            BackColor = Color.FromArgb(102, 102, 102);
            Font = EasySetTheme.SegoeUiRegular8;
            Margin = new Padding(0);
            MinimumSize = new Size(0, 43);
            Size = new Size(525, 43);
        }

        /// <summary>
        /// Sets the time labels right of their tick instead of centred on it, so the first label
        /// is not cut at the left edge. The ticks stay where the curves have that time.
        /// </summary>
        public bool IndentTimeScale { get; set; }

        public TimeSpan VisibleTimeSpan => _visibleTimeSpan;

        /// <summary>
        /// The span chosen by the user; it becomes the visible span.
        /// </summary>
        public TimeSpan SelectedTimeSpan
        {
            set
            {
                if (value.Ticks <= 0 || value == _visibleTimeSpan)
                {
                    return;
                }
                _visibleTimeSpan = value;
                Invalidate();
                VisibleTimeSpanChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the centre without raising CenterTimeChanged. With init the running drag is
        /// ended, so the next drag starts from the new time.
        /// </summary>
        public void SetCenterTime(DateTime centerTime, bool init)
        {
            _centerTime = centerTime;
            if (init)
            {
                _isMoving = false;
            }
            Invalidate();
        }

        private DateTime LeftBorderTime => _centerTime.Subtract(TimeSpan.FromTicks(_visibleTimeSpan.Ticks / 2));

        /// <summary>
        /// Pixel positions of the ticks, keyed by x, on whole multiples of the step.
        /// </summary>
        private List<KeyValuePair<float, DateTime>> CalcTicks(float axisLeft, float axisWidth, float labelWidth)
        {
            var ticks = new List<KeyValuePair<float, DateTime>>();
            double seconds = _visibleTimeSpan.TotalSeconds;
            if (axisWidth <= 0 || seconds <= 0)
            {
                return ticks;
            }

            double maxLabels = Math.Max(1, axisWidth / (labelWidth + LabelGap));
            int step = TickSteps[TickSteps.Length - 1];
            foreach (int tickStep in TickSteps)
            {
                if (seconds / tickStep <= maxLabels)
                {
                    step = tickStep;
                    break;
                }
            }

            DateTime left = LeftBorderTime;
            double firstOffset = (step - left.TimeOfDay.TotalSeconds % step) % step;
            for (double offset = firstOffset; offset <= seconds; offset += step)
            {
                float x = axisLeft + (float)(offset * axisWidth / seconds);
                ticks.Add(new KeyValuePair<float, DateTime>(x, left.AddSeconds(offset)));
            }
            return ticks;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            float labelWidth = TextRenderer.MeasureText("00:00:00", Font).Width;
            float axisLeft = 0;
            float axisWidth = Width;
            int rowHeight = Height / 2;
            bool withSeconds = _visibleTimeSpan.TotalMinutes <= 10;

            using (var tickPen = new Pen(Color.White))
            {
                DateTime lastDate = DateTime.MinValue;
                float lastDateX = axisLeft;
                foreach (var tick in CalcTicks(axisLeft, axisWidth, labelWidth))
                {
                    g.DrawLine(tickPen, tick.Key, Height - 6, tick.Key, Height);
                    string label = tick.Value.ToString(withSeconds ? "HH:mm:ss" : "HH:mm");
                    var labelSize = TextRenderer.MeasureText(label, Font);
                    float labelLeft = IndentTimeScale ? tick.Key + 2 : tick.Key - labelSize.Width / 2f;
                    TextRenderer.DrawText(g, label, Font, new Point((int)labelLeft, rowHeight), Color.White);

                    if (tick.Value.Date != lastDate)
                    {
                        // A new day starts a date label in the upper row.
                        if (lastDate != DateTime.MinValue)
                        {
                            g.DrawLine(tickPen, tick.Key, 0, tick.Key, Height);
                            lastDateX = tick.Key;
                        }
                        lastDate = tick.Value.Date;
                        TextRenderer.DrawText(g, lastDate.ToString("dd. MMMM yyyy"), Font, new Point((int)lastDateX + 3, 2), Color.White);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _isMoving = true;
                _mouseXAtPress = MousePosition.X;
                _centerTimeAtPress = _centerTime;
                Cursor = new Cursor(Properties.Resources.hand_pressed.Handle);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_isMoving && Width > 0)
            {
                // Dragging to the right shows earlier times.
                double msPerPixel = _visibleTimeSpan.TotalMilliseconds / Width;
                DateTime newCenter = _centerTimeAtPress.AddMilliseconds(-(MousePosition.X - _mouseXAtPress) * msPerPixel);
                CenterTimeChanged?.Invoke(this, new TimeChangedEventArgs(newCenter));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _isMoving = false;
            Cursor = new Cursor(Properties.Resources.hand_open.Handle);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Cursor = Cursors.Default;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
    }
}
