/*
 * Draws one sampled curve: a Y axis control docked left, dotted grid lines at its scale marks and,
 * to its right, the samples of every therapy as polylines over a time window centred on
 * CenterTime. Painting runs in two stages. CalcPaintingPointListToXscaleBorders turns the samples
 * inside the window into points with pixel X and raw Y, thinned to a minimum and maximum per pixel
 * column. FitPaintingPointListToYscaleBorders then maps Y onto the axis range. Setting the data,
 * the window centre or the width may first refit that range to the visible samples. Mouse drags
 * resize the control and raise HeightChangedManually, or raise CenterTimeChanged, whose owner
 * applies the new centre.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DeviceLogs.Facilities;
using ExchangeData.Enums;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// One continuous curve: the Y axis with name and unit on the left, and the samples of all
    /// therapies of the shown day drawn as lines over the visible time window on the right. The
    /// window is VisibleTimeSpan wide and centred on CenterTime. Dragging the curve sideways
    /// moves the time, dragging its lower edge changes its height.
    /// </summary>
    public partial class CurveView : UserControl
    {
        /// <summary>
        /// Height of the strip at the lower edge where a press starts a resize instead of a move.
        /// </summary>
        private const int ResizeGripHeight = 5;

        private readonly CurveViewYaxis _yAxis;

        private DateTime _centerTime = new DateTime(2016, 1, 29, 12, 0, 0);
        private TimeSpan _visibleTimeSpan = TimeSpan.FromDays(1);
        /// <summary>
        /// Samples keyed by therapy start. Null means no data, which paints nothing, or the demo
        /// wave when ShowDemoValues is on.
        /// </summary>
        private Dictionary<DateTime, List<short>> _curveData;
        private bool _isBottomCurve;

        /// <summary>
        /// Drag state, set by a left press right of the axis and cleared on release. Only one of
        /// the two flags is set at a time.
        /// </summary>
        private bool _isResizing;
        private bool _isMoving;
        private Point _mousePositionAtPress;
        private int _heightAtPress;
        /// <summary>
        /// Drags are measured from these press-time values, so each move event yields the whole
        /// offset rather than a step from the previous event.
        /// </summary>
        private DateTime _centerTimeAtPress;

        public event EventHandler<TimeChangedEventArgs> CenterTimeChanged;

        public event EventHandler<CurveHeightChangedEventArgs> HeightChangedManually;

        public CurveView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            _yAxis = new CurveViewYaxis { Dock = DockStyle.Left, Width = 200 };
            // The curve is repainted whenever the axis recomputes, since the Y mapping reads the
            // axis range and borders.
            _yAxis.YaxisRecalculated += On_Yaxis_Recalculated;

            SuspendLayout();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            DoubleBuffered = true;
            Margin = new Padding(0);
            MinimumSize = new Size(0, 50);
            Name = "CurveView";
            Size = new Size(531, 150);
            Controls.Add(_yAxis);
            ResumeLayout(false);
        }

        public CurveView(DataName curveDataName) : this()
        {
            CurveDataName = curveDataName;
        }

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataName CurveDataName
        {
            get { return _curveDataName; }
            private set
            {
                _curveDataName = value;
                _yAxis.CurveDataName = value;
            }
        }
        private DataName _curveDataName;

        /// <summary>
        /// Draws a sample wave while no curve data is set, for the designer preview.
        /// </summary>
        public bool ShowDemoValues { get; set; }

        /// <summary>
        /// When set, the Y scale follows the smallest and largest sample in the visible window.
        /// </summary>
        public bool AutoFitYscale { get; set; }

        public int LeftPanelWidth
        {
            get { return _yAxis.Width; }
            set
            {
                _yAxis.Width = value;
                Invalidate();
            }
        }

        public int PreferredLeftPanelWidth => _yAxis.PreferredWidth;

        public TimeSpan VisibleTimeSpan
        {
            get { return _visibleTimeSpan; }
            set
            {
                _visibleTimeSpan = value;
                // Refits the Y scale before repainting, because the visible samples change with
                // the window.
                FitYscaleToData();
                Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime CenterTime
        {
            get { return _centerTime; }
            set
            {
                // An unchanged centre skips the refit and the repaint.
                if (_centerTime == value)
                {
                    return;
                }
                _centerTime = value;
                FitYscaleToData();
                Invalidate();
            }
        }

        /// <summary>
        /// Half the width in ticks lies on each side of the centre. A one-day window centred at
        /// noon runs from midnight to midnight. With an odd tick count, the two borders are one
        /// tick less than the width apart.
        /// </summary>
        public DateTime LeftBorderTimeValue => _centerTime.Subtract(TimeSpan.FromTicks(_visibleTimeSpan.Ticks / 2));

        public DateTime RightBorderTimeValue => _centerTime.Add(TimeSpan.FromTicks(_visibleTimeSpan.Ticks / 2));

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MinMaxValues<decimal> MinMaxYscaleDefaults
        {
            set
            {
                // A null value is ignored, so this setter cannot clear a range once one is set.
                if (value != null)
                {
                    _yAxis.MinMaxDefaultRawDataValue = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>
        /// Without a known range the Y scale is taken from the samples, as with AutoFitYscale.
        /// </summary>
        public MinMaxValues<decimal> MinMaxRawDataRange
        {
            set
            {
                // Null is ignored here too. While no range has ever been set, the axis range stays
                // null and FitYscaleToData fills it from the samples.
                if (value != null)
                {
                    _yAxis.MinMaxYrawDataValue = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Unit? CurveRawDataUnit
        {
            set { _yAxis.UnitRawData = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal YscaleStepValue
        {
            set { _yAxis.YscaleStepValue = value; }
        }

        public Unit? VisibleCurveDataUnit
        {
            get { return _yAxis.VisibleUnitData; }
            set { _yAxis.VisibleUnitData = value; }
        }

        /// <summary>
        /// Milliseconds between two samples.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Interval { get; set; }

        /// <summary>
        /// The samples of each therapy, keyed by the therapy start.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<DateTime, List<short>> CurveData
        {
            get { return _curveData; }
            set
            {
                _curveData = value;
                FitYscaleToData();
                Invalidate();
            }
        }

        /// <summary>
        /// The lowest visible curve gets no resize grip; the curves above share the rest.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBottomCurve
        {
            get { return _isBottomCurve; }
            set
            {
                _isBottomCurve = value;
                Invalidate();
            }
        }

        #endregion

        #region Public methods

        public void UpdateTranslation()
        {
            _yAxis.UpdateTranslation();
            Invalidate();
        }

        public List<XyScaleValue> GetScaleValues(int height, float valueTextHeight)
        {
            return _yAxis.CalcScheduleLines(height, valueTextHeight);
        }

        /// <summary>
        /// One point list per therapy, with X mapped from the visible window onto left..right and
        /// Y still the raw sample value. Samples outside the window are left out, except one on
        /// each side so the line runs to the border. Where more samples than pixels fall in the
        /// window, each pixel column keeps its smallest and largest sample.
        /// </summary>
        public List<List<PointF>> CalcPaintingPointListToXscaleBorders(float leftBorder, float rightBorder)
        {
            var pointLists = new List<List<PointF>>();
            // Without data, a positive sample interval, a positive window and a positive pixel
            // width there is nothing to map, and the result is an empty list.
            if (_curveData == null || Interval <= 0 || _visibleTimeSpan.Ticks <= 0 || rightBorder <= leftBorder)
            {
                return pointLists;
            }

            DateTime left = LeftBorderTimeValue;
            DateTime right = RightBorderTimeValue;
            // Example: a one-day window (86,400,000 ms) over 800 pixels gives 1/108,000 pixel per
            // millisecond.
            double pixelPerMs = (rightBorder - leftBorder) / _visibleTimeSpan.TotalMilliseconds;

            // Therapies are handled in start order, each into its own list, so no drawn line joins
            // two therapies.
            foreach (var therapy in _curveData.OrderBy(t => t.Key))
            {
                List<short> values = therapy.Value;
                if (values == null || values.Count == 0)
                {
                    continue;
                }

                // The multiplication runs in double so that long therapies cannot overflow int.
                // The result is the time of the last sample.
                DateTime therapyEnd = therapy.Key.AddMilliseconds((double)Interval * (values.Count - 1));
                // Therapies lying wholly before or after the window are skipped.
                if (therapyEnd < left || therapy.Key > right)
                {
                    continue;
                }

                // Sample indexes just covering the window plus one on each side, clamped to the
                // list. Example: with a 1000 ms interval, a therapy starting 10 s before the left
                // edge and a 60 s window, first = 10 − 1 = 9 and last = 70 + 1 = 71, or the last
                // index if there are fewer samples. A therapy starting inside the window gets
                // first = 0.
                int first = Math.Max(0, (int)Math.Floor((left - therapy.Key).TotalMilliseconds / Interval) - 1);
                int last = Math.Min(values.Count - 1, (int)Math.Ceiling((right - therapy.Key).TotalMilliseconds / Interval) + 1);

                var points = new List<PointF>();
                // int.MinValue marks that no bucket is open yet, so the first AddBucket call adds
                // nothing.
                int bucketX = int.MinValue;
                short bucketMin = 0, bucketMax = 0;
                float bucketXf = 0;
                for (int index = first; index <= last; index++)
                {
                    double msFromLeft = (therapy.Key - left).TotalMilliseconds + (double)index * Interval;
                    float x = (float)(leftBorder + msFromLeft * pixelPerMs);
                    // Samples falling into the same pixel column form one bucket. With 108,000 ms
                    // per pixel and a 1000 ms interval, about 108 samples collapse into at most
                    // two points.
                    int pixel = (int)Math.Floor(x);
                    short value = values[index];

                    if (pixel != bucketX)
                    {
                        // Closes the previous column's bucket before opening a new one at this
                        // sample's X.
                        AddBucket(points, bucketX, bucketXf, bucketMin, bucketMax);
                        bucketX = pixel;
                        bucketXf = x;
                        bucketMin = value;
                        bucketMax = value;
                    }
                    else
                    {
                        bucketMin = Math.Min(bucketMin, value);
                        bucketMax = Math.Max(bucketMax, value);
                    }
                }
                // Flushes the last open bucket.
                AddBucket(points, bucketX, bucketXf, bucketMin, bucketMax);

                pointLists.Add(points);
            }

            return pointLists;
        }

        /// <summary>
        /// Maps the raw Y values onto pixels: the top of the scale onto topBorder and its bottom
        /// onto bottomBorder. Values beyond the scale are held at the border.
        /// </summary>
        public List<List<PointF>> FitPaintingPointListToYscaleBorders(List<List<PointF>> pointLists, decimal topBorder, decimal bottomBorder)
        {
            var fitted = new List<List<PointF>>();
            MinMaxValues<decimal> range = _yAxis.MinMaxYrawDataValue;
            // With no range, or a range whose ends are equal, the factor would divide by zero. The
            // result is then empty and no curve is drawn.
            if (range == null || range.MaxValue == range.MinValue)
            {
                return fitted;
            }

            // Example: a range of 0 to 100 with top 10 and bottom 110 gives factor 1. Value 25
            // lands at 10 + (100 − 25) × 1 = 85, and value 150 is held at 100 and lands at 10.
            decimal factor = (bottomBorder - topBorder) / (range.MaxValue - range.MinValue);
            foreach (List<PointF> pointList in pointLists)
            {
                var list = new List<PointF>(pointList.Count);
                foreach (PointF point in pointList)
                {
                    decimal value = Math.Min(range.MaxValue, Math.Max(range.MinValue, (decimal)point.Y));
                    list.Add(new PointF(point.X, (float)(topBorder + (range.MaxValue - value) * factor)));
                }
                fitted.Add(list);
            }

            return fitted;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds the bucket's minimum and, when different, its maximum at the X of the column's
        /// first sample. This draws a vertical stroke over the column's spread, always minimum
        /// first, whatever order the samples came in.
        /// </summary>
        private static void AddBucket(List<PointF> points, int bucketX, float x, short min, short max)
        {
            if (bucketX == int.MinValue)
            {
                return;
            }

            points.Add(new PointF(x, min));
            if (max != min)
            {
                points.Add(new PointF(x, max));
            }
        }

        /// <summary>
        /// With AutoFitYscale, or while no range is known, the scale takes the smallest and
        /// largest sample of the window.
        /// </summary>
        private void FitYscaleToData()
        {
            // Runs only with auto fit on or no range known, and only when there is data. Changing
            // AutoFitYscale alone does not refit; the next change of data, centre or width does.
            if (!(AutoFitYscale || _yAxis.MinMaxYrawDataValue == null) || _curveData == null)
            {
                return;
            }

            // Maps onto the curve's own pixel width so the thinning matches painting. Max keeps
            // the width positive when the control is no wider than the axis. The extra sample
            // beyond each border also counts toward the range.
            var visibleValues = CalcPaintingPointListToXscaleBorders(0, Math.Max(1, Width - LeftPanelWidth))
                .SelectMany(list => list).Select(point => (decimal)point.Y).ToList();
            // With no visible samples the previous range is kept.
            if (visibleValues.Count > 0)
            {
                _yAxis.MinMaxYrawDataValue = new MinMaxValues<decimal>(visibleValues.Min(), visibleValues.Max());
            }
        }

        private void On_Yaxis_Recalculated(object sender, EventArgs e)
        {
            Invalidate();
        }

        #endregion

        #region Painting and mouse

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int left = LeftPanelWidth;
            int right = Width;
            // Nothing to draw when the axis takes the whole width.
            if (right <= left)
            {
                return;
            }

            // Grid lines at the scale marks.
            using (var gridPen = new Pen(EasySetTheme.LightGrey) { DashStyle = DashStyle.Dot })
            {
                foreach (XyScaleValue scaleValue in _yAxis.ScaleValues)
                {
                    g.DrawLine(gridPen, left, scaleValue.XyAxisTextCoord, right, scaleValue.XyAxisTextCoord);
                }
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;
            List<List<PointF>> pointLists;
            // Demo points are already in pixels and skip the Y mapping.
            if (_curveData == null && ShowDemoValues)
            {
                pointLists = new List<List<PointF>> { CalcDemoPoints(left, right) };
            }
            else
            {
                pointLists = FitPaintingPointListToYscaleBorders(CalcPaintingPointListToXscaleBorders(left, right),
                    _yAxis.YscaleValueTop, _yAxis.YscaleValueBottom);
            }

            using (var curvePen = new Pen(EasySetTheme.Blue))
            {
                foreach (List<PointF> pointList in pointLists)
                {
                    // DrawLines needs at least two points, so a single-point list is skipped.
                    if (pointList.Count > 1)
                    {
                        g.DrawLines(curvePen, pointList.ToArray());
                    }
                }
            }

            using (var borderPen = new Pen(EasySetTheme.NormalGrey))
            {
                g.DrawLine(borderPen, left, Height - 1, right, Height - 1);
            }
        }

        private List<PointF> CalcDemoPoints(int left, int right)
        {
            var points = new List<PointF>();
            float middle = Height / 2f;
            for (int x = left; x < right; x += 2)
            {
                // A sine wave around the vertical middle with an amplitude of a quarter of the
                // height, one point every 2 pixels, repeating about every 126 pixels.
                points.Add(new PointF(x, middle - (float)Math.Sin((x - left) / 20.0) * middle / 2));
            }
            return points;
        }

        private bool IsOnResizeGrip(Point location)
        {
            // The lowest ResizeGripHeight pixels right of the axis. The bottom curve never has a
            // grip.
            return !_isBottomCurve && location.Y >= Height - ResizeGripHeight && location.X > LeftPanelWidth;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only left presses over the curve area start a drag; presses on the axis are ignored.
            if (e.Button != MouseButtons.Left || e.X <= LeftPanelWidth)
            {
                return;
            }

            // Screen coordinates keep the drag delta right when the pointer leaves the control.
            _mousePositionAtPress = MousePosition;
            _heightAtPress = Height;
            _centerTimeAtPress = _centerTime;
            _isResizing = IsOnResizeGrip(e.Location);
            // A press on the grip resizes; a press anywhere else moves the time.
            _isMoving = !_isResizing;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_isResizing)
            {
                // Height follows the vertical pointer movement since the press but never drops
                // below MinimumSize. The event carries the height just applied.
                int newHeight = Math.Max(MinimumSize.Height, _heightAtPress + MousePosition.Y - _mousePositionAtPress.Y);
                Height = newHeight;
                HeightChangedManually?.Invoke(this, new CurveHeightChangedEventArgs(newHeight));
            }
            else if (_isMoving)
            {
                int curveWidth = Width - LeftPanelWidth;
                if (curveWidth > 0)
                {
                    // Dragging to the right shows earlier times.
                    double msPerPixel = _visibleTimeSpan.TotalMilliseconds / curveWidth;
                    // The centre is not changed here; the event's handler must set CenterTime.
                    // Example: one day over 800 pixels is 108,000 ms per pixel, so dragging 10
                    // pixels right moves the centre 18 minutes earlier.
                    DateTime newCenter = _centerTimeAtPress.AddMilliseconds(-(MousePosition.X - _mousePositionAtPress.X) * msPerPixel);
                    CenterTimeChanged?.Invoke(this, new TimeChangedEventArgs(newCenter));
                }
            }
            else
            {
                // Without a drag only the cursor changes, to show where the grip is.
                Cursor = IsOnResizeGrip(e.Location) ? Cursors.SizeNS : Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any release ends both drag modes.
            _isResizing = false;
            _isMoving = false;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Resizing only repaints; the Y scale is not refit here.
            Invalidate();
        }

        #endregion
    }
}
