/*
 * Draws the background layer of a time-based plot and turns mouse input into zoom, pan and measure
 * requests. It keeps the line series and discontinuous series that it hosts in step with the
 * current time region, value range and control size. Grid lines are drawn under the series, with
 * the drag overlay between them. A left press in MouseZoom mode starts a short timer; if the
 * button is still down when the timer fires, a drag rectangle follows the pointer, and the release
 * converts its pixels into a new region or a measurement. With MouseZoom off, a drag pans the time
 * region instead. The control does not apply zooms or pans itself: it raises ZoomedIn, ZoomedOut,
 * XScrolled or Measured, and callers are expected to push the new state back through
 * SetRegionOfInterest and MinMax.
 */
namespace DorneMex.Plots.TimeDataPlot
{
    using ExchangeData;
    using ExchangeData.EventArgs;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Transparent user-painted control that owns its series and paints them itself in OnPaint
    /// rather than hosting them as child controls.
    /// </summary>
    public class PlotBackground : UserControl
    {
        /// <summary>
        /// Continuous series, kept in insertion order; the count at insertion time picks the
        /// automatic color of each new series.
        /// </summary>
        private List<LineSeries> _lineSeries = new List<LineSeries>();

        /// <summary>
        /// Discontinuous series, kept in insertion order and colored in the same cycle as the line
        /// series, counted separately.
        /// </summary>
        private List<DiscontinuousSeries> _discontinuousSeries = new List<DiscontinuousSeries>();

        /// <summary>
        /// Pen used for both the vertical and the horizontal grid lines; it is replaced whenever
        /// GridColor is set.
        /// </summary>
        private Pen _gridPen = new Pen(Color.FromArgb(200, 200, 200));

        /// <summary>
        /// While true, OnPaint draws nothing, not even the base background, until PerformDraw
        /// clears it.
        /// </summary>
        private bool _suspended;

        /// <summary>
        /// Pointer X and region start captured on mouse down when MouseZoom is off; it is the
        /// anchor for drag panning and is cleared on mouse up.
        /// </summary>
        private MouseScrollStart? _mouseScrollStart;

        /// <summary>
        /// Set by the zoom timer once the left button has been held for MS_FOR_ZOOM; it enables the
        /// drag overlay and the release handling in OnMouseUp.
        /// </summary>
        private bool _zooming;

        /// <summary>
        /// Pointer position of the left press that started a zoom or measure drag.
        /// </summary>
        private Point _zoomStartPosition;

        /// <summary>
        /// Latest pointer position during a zoom drag, clamped to zero at the left and top edges.
        /// </summary>
        private Point _zoomCurrentPosition;

        /// <summary>
        /// Stack of the region and value range that were active before each zoom; entries are only
        /// added here.
        /// </summary>
        private List<ZoomParameter> _lastZoomStates = new List<ZoomParameter>();

        /// <summary>
        /// Hold timer that tells a drag apart from a quick click, so a short click never opens a
        /// zoom rectangle.
        /// </summary>
        private Timer _zoomTimer;

        /// <summary>
        /// Hold time in milliseconds before a left press turns into a zoom drag.
        /// </summary>
        private const int MS_FOR_ZOOM = 200;

        /// <summary>
        /// Time window currently shown; null until SetRegionOfInterest accepts a region with a
        /// positive span.
        /// </summary>
        private DateTimeRoi? _regionOfInterest;

        /// <summary>
        /// Timestamps of the vertical grid lines, mapped to pixels against the current region at
        /// paint time.
        /// </summary>
        private DateTime[] _xGridLines;

        /// <summary>
        /// Value range currently shown; null until it is set or auto-scaling finds a range.
        /// </summary>
        private MinMaxPair? _minMax;

        /// <summary>
        /// Values of the horizontal grid lines, mapped to pixels against the current value range at
        /// paint time.
        /// </summary>
        private int[] _yGridLines;

        /// <summary>
        /// Gets or sets the color of the grid. 
        /// </summary>
        /// <value>
        /// The color of the grid. 
        /// </value>
        public Color GridColor
        {
            // Reads the color back from the pen instead of keeping a separate field.
            get { return _gridPen.Color; }
            // A new pen is created because the color of an existing pen is not changed here; the
            // next paint uses it.
            set { _gridPen = new Pen(value); }
        }

        /// <summary>
        /// Gets or sets the minimum maximum pair.
        /// </summary>
        /// <value>
        /// The minimum maximum pair.
        /// </value>
        public MinMaxPair MinMax
        {
            get
            {
                // With no range set, callers get a default MinMaxPair rather than an exception.
                if (_minMax.HasValue)
                {
                    return _minMax.Value;
                }

                return default(MinMaxPair);
            }

            set
            {
                // Only line series receive the range; discontinuous series are not given a value
                // range here.
                _minMax = value;
                foreach (LineSeries series in _lineSeries)
                {
                    series.MinMaxPair = value;
                }
            }
        }

        /// <summary>
        /// Gets the region of interest.
        /// </summary>
        /// <value>
        /// The region of interest.
        /// </value>
        public DateTimeRoi RegionOfInterest
        {
            get
            {
                // With no region set, a default DateTimeRoi is returned, so callers cannot tell
                // "unset" apart from a default value.
                if (_regionOfInterest.HasValue)
                {
                    return _regionOfInterest.Value;
                }

                return default(DateTimeRoi);
            }
        }

        /// <summary>
        /// Determines whether this instance has data in region of interest
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance has data in region of interest; otherwise, <c>false</c>.
        /// </returns>
        public bool HasDataInRegionOfInterest
        {
            get
            {
                // Short-circuits on the first series of either kind that reports data inside its
                // current region.
                foreach (LineSeries series in _lineSeries)
                {
                    if (series.HasDataInRegionOfInterest)
                    {
                        return true;
                    }
                }

                foreach (DiscontinuousSeries series in _discontinuousSeries)
                {
                    if (series.HasDataInRegionOfInterest)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance has continuous data.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance has continuous data; otherwise, <c>false</c>.
        /// </returns>
        public bool HasContinuousData
        {
            // Only line series count as continuous data; discontinuous series are ignored here.
            get { return _lineSeries.Count != 0; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [mouse zoom].
        /// </summary>
        /// <value>
        /// <c>true</c> if [mouse zoom]; otherwise, <c>false</c>.
        /// </value>
        public bool MouseZoom { get; set; }

        /// <summary>
        /// Gets or sets the zoom configuration.
        /// </summary>
        /// <value>
        /// The zoom configuration.
        /// </value>
        public ZoomConfiguration ZoomConfiguration { get; set; }

        /// <summary>
        /// Occurs when [zoomed in].
        /// </summary>
        public event EventHandler<EventArgs<ZoomParameter>> ZoomedIn;

        /// <summary>
        /// Occurs when [zoomed out].
        /// </summary>
        public event EventHandler<EventArgs<ZoomParameter>> ZoomedOut;

        /// <summary>
        /// Occurs when [x scrolled].
        /// </summary>
        public event EventHandler<DateTimeRoiEventArgs> XScrolled;

        /// <summary>
        /// Occurs when [measured].
        /// </summary>
        public event EventHandler<EventArgs<ZoomParameter>> Measured;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotBackground"/> class.
        /// </summary>
        public PlotBackground()
        {
            // Designer setup runs first so that the styles and colors set below are not
            // overwritten.
            this.InitializeComponent();
            this.MouseZoom = false;
            // The timer is created stopped; OnMouseDown starts it and both the tick and OnMouseUp
            // stop it.
            this._zoomTimer = new Timer();
            this._zoomTimer.Interval = MS_FOR_ZOOM;
            this._zoomTimer.Tick += this.ZoomTimerFired;
            // Defaults to zooming in both axes, which also selects the filled rectangle overlay in
            // OnPaint.
            this.ZoomConfiguration = ZoomConfiguration.Both;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // User painting with double buffering avoids flicker when the overlay is repainted on
            // every mouse move.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Alpha 0 makes the background fully transparent, so whatever lies behind the control
            // shows through; this needs the SupportsTransparentBackColor style set just above.
            this.BackColor = Color.FromArgb(0, 255, 255, 255);
        }

        /// <summary>
        /// Gets the color of the line.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public Color GetLineColor(string name)
        {
            // The lookup compares the series' Name, while SetLineColor and AddLineSeries compare
            // DataName.
            LineSeries lineToChange = this.GetLineSeriesToName(name);

            if (lineToChange != null)
            {
                return lineToChange.ForeColor;
            }

            // An unknown name throws ArgumentException instead of returning a fallback color.
            throw new ArgumentException("Die LineSeries ist nicht vorhanden.");
        }

        /// <summary>
        /// Gets the color of the discontinuous.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public Color GetDiscontinuousColor(string name)
        {
            // Matches on DataName; when several series share the name, the last one in the list is
            // used.
            DiscontinuousSeries seriesToChange = this.GetDiscontinuousSeriesToName(name);

            if (seriesToChange != null)
            {
                return seriesToChange.ForeColor;
            }

            throw new ArgumentException("Die DiscontinuousSeries ist nicht vorhanden.");
        }

        /// <summary>
        /// Removes the line.
        /// </summary>
        /// <param name="name">The name.</param>
        public void RemoveLine(string name)
        {
            // An unknown name is silently ignored, and no repaint is requested here.
            LineSeries lineToRemove = this.GetLineSeriesToName(name);
            if (lineToRemove != null)
            {
                _lineSeries.Remove(lineToRemove);
            }
        }

        /// <summary>
        /// Removes the discontinuous.
        /// </summary>
        /// <param name="name">The name.</param>
        public void RemoveDiscontinuous(string name)
        {
            // Removes only the last series with a matching DataName, as returned by the lookup.
            DiscontinuousSeries seriesToRemove = this.GetDiscontinuousSeriesToName(name);
            if (seriesToRemove != null)
            {
                _discontinuousSeries.Remove(seriesToRemove);
            }
        }

        /// <summary>
        /// Gets the discontinuous series to name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private DiscontinuousSeries GetDiscontinuousSeriesToName(string name)
        {
            DiscontinuousSeries requestedSeries = null;

            // Scans the whole list without stopping, so the last match wins.
            foreach (DiscontinuousSeries series in _discontinuousSeries)
            {
                if (series.DataName == name)
                {
                    requestedSeries = series;
                }
            }

            return requestedSeries;
        }

        /// <summary>
        /// Gets the line series to name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private LineSeries GetLineSeriesToName(string name)
        {
            LineSeries lineToChange = null;

            // Returns the first series whose Name matches; null when none does.
            foreach (LineSeries series in _lineSeries)
            {
                if (series.Name == name)
                {
                    return series;
                }
            }

            return lineToChange;
        }

        /// <summary>
        /// Gets the minimum maximum automatic scale values.
        /// </summary>
        /// <returns></returns>
        public MinMaxPair? GetMinMaxAutoScaleValues()
        {
            // Stays null when no region is set or when no usable range is found.
            MinMaxPair? returnValue = null;

            if (_regionOfInterest.HasValue)
            {
                // Sentinels start inverted, so the first series that has data replaces both
                // bounds.
                MinMaxPair tempMinMax = new MinMaxPair(int.MaxValue, int.MinValue);

                foreach (LineSeries series in _lineSeries)
                {
                    // Pushes the current region into every line series without auto-zoom so that
                    // its min/max of the visible data is up to date before it is read.
                    series.SetRegionOfInterest(_regionOfInterest.Value, false);
                    if (series.MinMaxOfDataInRegionOfInterest.HasValue)
                    {
                        if (tempMinMax.Min > series.MinMaxOfDataInRegionOfInterest.Value.Min)
                        {
                            tempMinMax.Min = series.MinMaxOfDataInRegionOfInterest.Value.Min;
                        }

                        if (tempMinMax.Max < series.MinMaxOfDataInRegionOfInterest.Value.Max)
                        {
                            tempMinMax.Max = series.MinMaxOfDataInRegionOfInterest.Value.Max;
                        }
                    }
                }

                // A range is only accepted when Min is strictly below Max. With no data both
                // sentinels remain and Min > Max, and flat data gives Min == Max; in both cases
                // null is returned and _minMax is left unchanged.
                if (tempMinMax.Min < tempMinMax.Max)
                {
                    returnValue = tempMinMax;
                    // Writes the field directly, so the series are not updated here;
                    // SetRegionOfInterest passes the result through the MinMax setter for that.
                    _minMax = tempMinMax;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Suspends the drawing process.
        /// </summary>
        public void SuspendDraw()
        {
            // Drawing stays off until PerformDraw; callers can batch several changes this way and
            // repaint once.
            _suspended = true;
        }

        /// <summary>
        /// Performs the drawing process.
        /// </summary>
        public void PerformDraw()
        {
            _suspended = false;
            // Clearing the flag alone would not redraw, so a repaint is queued as well.
            this.Invalidate();
        }

        /// <summary>
        /// Sets the region of interest.
        /// </summary>
        /// <param name="region">The region.</param>
        /// <param name="autoZoom">if set to <c>true</c> [automatic zoom].</param>
        public void SetRegionOfInterest(DateTimeRoi region, bool autoZoom)
        {
            // Empty or reversed regions are rejected before any state changes, so the previous
            // region stays in effect.
            if (region.RoiTimeSpan.TotalSeconds <= 0)
            {
                return;
            }

            _regionOfInterest = region;

            foreach (LineSeries dataSeries in _lineSeries)
            {
                // Each line series gets the region before the auto-scale scan, which itself
                // reapplies the region to all line series.
                dataSeries.SetRegionOfInterest(region, autoZoom);

                if (autoZoom)
                {
                    // The scan covers every line series, so repeating it on each pass leaves the
                    // result of the last pass, which is based on all series.
                    MinMaxPair? minMaxPair = this.GetMinMaxAutoScaleValues();
                    if (minMaxPair.HasValue)
                    {
                        // Goes through the setter so that every line series receives the new
                        // range, not only the field.
                        this.MinMax = minMaxPair.Value;
                    }
                }
            }

            foreach (DiscontinuousSeries series in _discontinuousSeries)
            {
                // Discontinuous series take the region without an auto-zoom flag, because they
                // have no value range.
                series.SetRegionOfInterest(region);
            }
        }

        /// <summary>
        /// Sets the color of the line.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="color">The color.</param>
        public void SetLineColor(string name, Color color)
        {
            // Every series with a matching DataName is recolored, so duplicates all change.
            foreach (LineSeries series in _lineSeries)
            {
                if (series.DataName == name)
                {
                    series.ForeColor = color;
                }
            }
        }

        /// <summary>
        /// Sets the color of the discontinuous.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="color">The color.</param>
        public void SetDiscontinuousColor(string name, Color color)
        {
            // As for line series, every discontinuous series with a matching DataName is
            // recolored.
            foreach (DiscontinuousSeries series in _discontinuousSeries)
            {
                if (series.DataName == name)
                {
                    series.ForeColor = color;
                }
            }
        }

        /// <summary>
        /// Adds the line series.
        /// </summary>
        /// <param name="newLine">The new line.</param>
        /// <param name="color">The color.</param>
        public void AddLineSeries(IContinuousData newLine, Color? color = null)
        {
            // Data whose name matches an existing series is merged into that series; no new series
            // or color is created, and the color argument is ignored.
            foreach (LineSeries series in _lineSeries)
            {
                if (series.DataName == newLine.Name)
                {
                    series.AddData(newLine);
                    return;
                }
            }

            LineSeries newSeries = new LineSeries(newLine.Name);
            newSeries.AddData(newLine);

            // Delegates to the overload so that a new series gets the same size, color, region and
            // range setup.
            this.AddLineSeries(newSeries, color);
        }

        /// <summary>
        /// Adds the line series.
        /// </summary>
        /// <param name="newSeries">The new series.</param>
        /// <param name="color">The color.</param>
        public void AddLineSeries(LineSeries newSeries, Color? color = null)
        {
            // Series paint across the full control, so each one starts with the control's size and
            // OnResize keeps it in step.
            newSeries.Size = this.Size;

            if (color.HasValue)
            {
                newSeries.ForeColor = color.Value;
            }
            else
            {
                // Automatic colors cycle by the current count: count 0 gives red (0%3==0), count 1
                // gives blue ((1+2)%3==0), count 2 gives green ((2+1)%3==0), and count 3 returns
                // to red.
                int red = (_lineSeries.Count % 3) == 0 ? 255 : 0;
                int green = ((_lineSeries.Count + 1) % 3) == 0 ? 255 : 0;
                int blue = ((_lineSeries.Count + 2) % 3) == 0 ? 255 : 0;

                newSeries.ForeColor = Color.FromArgb(red, green, blue);
            }

            // A series added after a region was set is brought to the same window, without
            // auto-zoom.
            if (_regionOfInterest.HasValue)
            {
                newSeries.SetRegionOfInterest(_regionOfInterest.Value, false);
            }

            // It also takes over the current value range so that it shares the vertical scale of
            // the others.
            if (_minMax.HasValue)
            {
                newSeries.MinMaxPair = _minMax.Value;
            }

            _lineSeries.Add(newSeries);

            // Invalidating the parent together with its children repaints the area behind the
            // transparent control as well as the control.
            if (this.Parent != null)
            {
                this.Parent.Invalidate(true);
            }
        }

        /// <summary>
        /// Adds the discontinuous series.
        /// </summary>
        /// <param name="newSeries">The new series.</param>
        public void AddDiscontinuousSeries(IDiscontinuousData newSeries)
        {
            // Data with an existing name is merged into that series instead of creating a new one.
            foreach (DiscontinuousSeries series in _discontinuousSeries)
            {
                if (series.DataName == newSeries.Name)
                {
                    series.AddData(newSeries);
                    return;
                }
            }

            DiscontinuousSeries series1 = new DiscontinuousSeries(newSeries.Name);
            series1.AddData(newSeries);

            this.AddDiscontinuousSeries(series1);
        }

        /// <summary>
        /// Adds the discontinuous series.
        /// </summary>
        /// <param name="newSeries">The new series.</param>
        public void AddDiscontinuousSeries(DiscontinuousSeries newSeries)
        {
            // Unlike line series, a discontinuous series always gets an automatic color and is not
            // given a value range.
            newSeries.Size = this.Size;

            // Same red, blue, green cycle as the line series, counted over the discontinuous list
            // only.
            int red = (_discontinuousSeries.Count % 3) == 0 ? 255 : 0;
            int green = ((_discontinuousSeries.Count + 1) % 3) == 0 ? 255 : 0;
            int blue = ((_discontinuousSeries.Count + 2) % 3) == 0 ? 255 : 0;

            newSeries.ForeColor = Color.FromArgb(red, green, blue);

            // The series joins the current time window if one exists.
            if (_regionOfInterest.HasValue)
            {
                newSeries.SetRegionOfInterest(_regionOfInterest.Value);
            }

            _discontinuousSeries.Add(newSeries);

            if (this.Parent != null)
            {
                this.Parent.Invalidate(true);
            }
        }

        /// <summary>
        /// Clears all series.
        /// </summary>
        public void ClearAllSeries()
        {
            // Only the series are removed; region, range and grid lines stay as they were.
            if (_lineSeries != null)
            {
                _lineSeries.Clear();
            }

            if (_discontinuousSeries != null)
            {
                _discontinuousSeries.Clear();
            }

            if (this.Parent != null)
            {
                this.Parent.Invalidate(true);
            }
        }

        /// <summary>
        /// Sets the y grid lines.
        /// </summary>
        /// <param name="values">The values.</param>
        public void SetYGridLines(int[] values)
        {
            // The array is stored as passed, not copied, and is drawn at the next paint; no
            // repaint is requested here.
            _yGridLines = values;
        }

        /// <summary>
        /// Sets the x grid lines.
        /// </summary>
        /// <param name="gridLines">The grid lines.</param>
        public void SetXGridLines(DateTime[] gridLines)
        {
            // Stored as passed and mapped to pixels against the current region at each paint.
            _xGridLines = gridLines;
        }

        /// <summary>
        /// Enum for the scroll directions
        /// </summary>
        private enum ScrollDirection
        {
            Earlier, Later
        }

        /// <summary>
        /// Scrolls the step.
        /// </summary>
        /// <param name="numberOfSteps">The number of steps.</param>
        /// <param name="direction">The direction.</param>
        private void ScrollStep(int numberOfSteps, ScrollDirection direction)
        {
            if (_regionOfInterest.HasValue && this.XScrolled != null)
            {
                // One step shifts the window by a fifth of its span, e.g. 120 s earlier or later
                // for a 10-minute region; numberOfSteps is not used in the shift.
                double seconds = direction == ScrollDirection.Earlier ? -_regionOfInterest.Value.RoiTimeSpan.TotalSeconds / 5 : _regionOfInterest.Value.RoiTimeSpan.TotalSeconds / 5;
                // The control only reports the shifted region through the event; it does not apply
                // the region itself.
                this.XScrolled(this, new DateTimeRoiEventArgs(_regionOfInterest.Value.GetShiftedRegion(seconds)));
            }
        }

        /// <summary>
        /// Enum for ZoomDirectiosn
        /// </summary>
        private enum ZoomDirection
        {
            In,
            Out
        }

        /// <summary>
        /// Zooms the step.
        /// </summary>
        /// <param name="zoomLocation">The zoom location.</param>
        /// <param name="numberOfSteps">The number of steps.</param>
        /// <param name="direction">The direction.</param>
        private void ZoomStep(Point zoomLocation, int numberOfSteps, ZoomDirection direction)
        {
            // Zooming needs both a time region and a value range; otherwise the call does nothing.
            if (_regionOfInterest.HasValue && _minMax.HasValue)
            {
                // This works out to about span × X / Width seconds after the region start, e.g. a
                // 600 s region, a width of 600 px and X = 150 put the center 150 s in.
                float centerWeight = (float)(_regionOfInterest.Value.RoiTimeSpan.TotalSeconds * 10000 / this.Width * zoomLocation.X / 10000);

                DateTime center = _regionOfInterest.Value.Start.AddSeconds(centerWeight);
                // Zooming in divides the span by numberOfSteps + 1; each call shown passes 1,
                // which halves it, e.g. 600 s becomes 300 s.
                TimeSpan span = new TimeSpan(_regionOfInterest.Value.RoiTimeSpan.Ticks / (numberOfSteps + 1));
                if (direction == ZoomDirection.Out)
                {
                    // Zooming out multiplies the span by numberOfSteps + 1 and caps it at 24 h,
                    // e.g. a 20 h region would become 40 h and is cut to 24 h.
                    span = new TimeSpan(_regionOfInterest.Value.RoiTimeSpan.Ticks * (numberOfSteps + 1));
                    if (span.TotalHours > 24)
                    {
                        span = new TimeSpan(24, 0, 0);
                    }
                }

                // The new window is centered on the pointer time; with the 150 s center and a 300
                // s span above, it starts at the old region start and ends 300 s later.
                DateTimeRoi newRoi = new DateTimeRoi(center.AddTicks(-span.Ticks / 2), span);

                ZoomParameter zoomParameter;
                zoomParameter.TimeRegion = _regionOfInterest.Value;
                zoomParameter.ValueRegion = _minMax.Value;
                // The region and value range in effect before the zoom are pushed onto the state
                // list before the zoom event is raised.
                _lastZoomStates.Add(zoomParameter);

                // In and out raise different events; the value range in the event stays the
                // current one, so only the time axis changes.
                EventHandler<EventArgs<ZoomParameter>> handler = direction == ZoomDirection.Out ? this.ZoomedOut : this.ZoomedIn;
                if (handler != null)
                {
                    handler(this, new EventArgs<ZoomParameter>(new ZoomParameter(_minMax.Value, newRoi)));
                }
            }
        }

        /// <summary>
        /// Zooms the timer fired.
        /// </summary>
        /// <param name="sernder">The sernder.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ZoomTimerFired(object sernder, System.EventArgs e)
        {
            // The hold time has passed while the button was down, so the press becomes a drag; the
            // timer is stopped so that it fires once per press.
            _zooming = true;
            _zoomTimer.Stop();
        }

        /// <summary>
        /// Handles the <see cref="E:MouseDoubleClick" /> event.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // A double click zooms in one step around the pointer, the same as one wheel step up.
            this.ZoomStep(e.Location, 1, ZoomDirection.In);
        }

        /// <summary>
        /// Handles the <see cref="E:MouseUp" /> event.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (this.MouseZoom)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Releasing before the timer fires cancels it, so a quick click leaves
                    // _zooming false and nothing below runs.
                    this._zoomTimer.Stop();
                    if (this._zooming)
                    {
                        if (_minMax.HasValue)
                        {
                            if (_regionOfInterest.HasValue)
                            {
                                MinMaxPair newMinMax = _minMax.Value;
                                DateTimeRoi newRoi = _regionOfInterest.Value;

                                if (this.ZoomConfiguration == ZoomConfiguration.YOnly ||
                                    this.ZoomConfiguration == ZoomConfiguration.Both ||
                                    this.ZoomConfiguration == ZoomConfiguration.Measure)
                                {
                                    // Y zoom converts the dragged pixel rows into values;
                                    // stepfactor is pixels per value unit times 10000, so the
                                    // integer math keeps some precision.
                                    int factor = _minMax.Value.Max - _minMax.Value.Min;
                                    int stepfactor = this.Height * 10000 / factor;

                                    int newMax, newMin;
                                    // Screen Y grows downward, so the upper pixel row becomes the
                                    // new Max and the lower one the new Min.
                                    if (_zoomCurrentPosition.Y < _zoomStartPosition.Y)
                                    {
                                        newMax = _zoomCurrentPosition.Y;
                                        newMin = _zoomStartPosition.Y;
                                    }
                                    else
                                    {
                                        newMin = _zoomCurrentPosition.Y;
                                        newMax = _zoomStartPosition.Y;
                                    }

                                    // Example: Min 0, Max 100 and Height 200 give stepfactor
                                    // 20000; a drag from y=50 to y=150 gives Min
                                    // (200−150)·10000/20000 = 25 and Max 75.
                                    newMinMax.Min = (this.Height - newMin) * 10000 / stepfactor + _minMax.Value.Min;
                                    newMinMax.Max = ((this.Height - newMax) * 10000) / stepfactor + _minMax.Value.Min;
                                }

                                if (this.ZoomConfiguration == ZoomConfiguration.XOnly ||
                                    this.ZoomConfiguration == ZoomConfiguration.Both ||
                                    this.ZoomConfiguration == ZoomConfiguration.Measure)
                                {
                                    // The span is truncated to whole seconds before the
                                    // pixels-per-second factor is computed.
                                    int seconds = (int)_regionOfInterest.Value.RoiTimeSpan.TotalSeconds;
                                    // Example: width 600 and 300 s give stepfactor 20000; a drag
                                    // from x=100 to x=400 starts 50 s into the region and lasts
                                    // 150 s.
                                    int stepfactor = this.Width * 10000 / seconds;

                                    int timeStart, timeEnd;
                                    if (_zoomCurrentPosition.X < _zoomStartPosition.X)
                                    {
                                        timeStart = _zoomCurrentPosition.X;
                                        timeEnd = _zoomStartPosition.X;
                                    }
                                    else
                                    {
                                        timeStart = _zoomStartPosition.X;
                                        timeEnd = _zoomCurrentPosition.X;
                                    }

                                    newRoi = new DateTimeRoi(
                                        _regionOfInterest.Value.Start.AddSeconds((double)timeStart * 10000 / stepfactor),
                                        TimeSpan.FromSeconds((double)(timeEnd - timeStart) * 10000 / stepfactor));
                                }

                                if (this.ZoomConfiguration != ZoomConfiguration.Measure)
                                {
                                    // A zoom is only raised when the new window is longer than 5 s
                                    // and the value range is not flat, so tiny or zero-height
                                    // drags are dropped.
                                    if (newRoi.RoiTimeSpan.TotalSeconds > 5 && newMinMax.Max != newMinMax.Min)
                                    {
                                        ZoomParameter zoomState;
                                        // The state before the zoom is pushed before the event is
                                        // raised, in the same way as in ZoomStep.
                                        zoomState.TimeRegion = _regionOfInterest.Value;
                                        zoomState.ValueRegion = _minMax.Value;
                                        _lastZoomStates.Add(zoomState);

                                        if (this.ZoomedIn != null)
                                        {
                                            ZoomParameter zoomParameter;
                                            zoomParameter.TimeRegion = newRoi;
                                            zoomParameter.ValueRegion = newMinMax;
                                            this.ZoomedIn(
                                                this,
                                                new EventArgs<ZoomParameter>(zoomParameter));
                                        }
                                    }
                                }

                                // Measure mode raises Measured with both converted ranges and does
                                // not push a zoom state.
                                if (this.ZoomConfiguration == ZoomConfiguration.Measure)
                                {
                                    ZoomParameter zoomParameter;
                                    zoomParameter.TimeRegion = newRoi;
                                    zoomParameter.ValueRegion = newMinMax;

                                    if (this.Measured != null)
                                    {
                                        this.Measured(this, new EventArgs<ZoomParameter>(zoomParameter));
                                    }
                                }

                                if (this.Parent != null)
                                {
                                    // Repaints the control's area through the parent so that the
                                    // overlay is erased even when no event was raised.
                                    this.Parent.Invalidate(new Rectangle(this.Location, this.Size), true);
                                }
                            }
                        }

                        // Ends the drag whatever the outcome; this is only reached when _zooming
                        // was set.
                        this._zooming = false;
                    }
                }
            }
            else
            {
                // In pan mode a release of any button ends the drag pan.
                this._mouseScrollStart = null;
            }
        }

        /// <summary>
        /// Handles the <see cref="E:MouseMove" /> event.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this.MouseZoom)
            {
                if (this._zooming)
                {
                    this._zoomCurrentPosition = e.Location;
                    // Only negative coordinates are clamped here; OnPaint clips the overlay at the
                    // right and bottom edges.
                    if (this._zoomCurrentPosition.X < 0)
                    {
                        this._zoomCurrentPosition.X = 0;
                    }

                    if (this._zoomCurrentPosition.Y < 0)
                    {
                        this._zoomCurrentPosition.Y = 0;
                    }

                    // The parent repaints the control's rectangle so that the overlay behind the
                    // transparent control follows the pointer.
                    if (this.Parent != null)
                    {
                        this.Parent.Invalidate(new Rectangle(this.Location, this.Size), true);
                    }
                }
            }
            else
            {
                // Pan mode needs an anchor from mouse down plus a region and a range; moves
                // without a pressed button do nothing, because the anchor is null.
                if (_mouseScrollStart != null && _regionOfInterest != null && _minMax != null)
                {
                    // Example: a 600 s region on 600 px gives 1 s per pixel.
                    double secondsPerPixel = (this._regionOfInterest.Value.RoiTimeSpan.TotalSeconds) / this.Width;

                    // Dragging right gives a negative offset, so the window moves earlier; 50 px
                    // to the right with 1 s/px moves the start 50 s back.
                    double seconds = (double)(this._mouseScrollStart.Value.XLocation - e.X) * secondsPerPixel;

                    if (this.ZoomedOut != null)
                    {
                        // The shift is measured from the anchor's region start, not from the last
                        // move, so repeated moves do not add up; the span stays the same.
                        DateTimeRoi newRegion = new DateTimeRoi(this._mouseScrollStart.Value.StartAtXLocation.AddSeconds(seconds), this._regionOfInterest.Value.RoiTimeSpan);
                        // Panning is reported through ZoomedOut with the current value range; no
                        // XScrolled event is raised.
                        this.ZoomedOut(this, new EventArgs<ZoomParameter>(new ZoomParameter(_minMax.Value, newRegion)));
                    }
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="E:MouseDown" /> event.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.MouseZoom)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (_minMax.HasValue)
                    {
                        if (_regionOfInterest.HasValue)
                        {
                            // The zoom only begins once the timer fires; until then this press is
                            // only a candidate drag.
                            this._zoomTimer.Start();
                            this._zoomStartPosition = e.Location;
                        }
                    }
                }
            }
            else
            {
                if (_regionOfInterest.HasValue)
                {
                    // Records where the drag began and which region start was active then; moves
                    // are measured against this anchor.
                    _mouseScrollStart = new MouseScrollStart(e.X, _regionOfInterest.Value.Start);
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="E:MouseWheel" /> event.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Any non-positive delta counts as a step out, and each wheel event zooms one step
            // around the pointer.
            if (e.Delta > 0)
            {
                this.ZoomStep(e.Location, 1, ZoomDirection.In);
            }
            else
            {
                this.ZoomStep(e.Location, 1, ZoomDirection.Out);
            }
        }

        /// <summary>
        /// Handles the <see cref="E:MouseEnter" /> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            // Taking focus on entry lets the control receive wheel events without being clicked
            // first.
            this.Focus();
        }

        /// <summary>
        /// Handles the <see cref="E:Resize" /> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Series draw in control coordinates, so their sizes follow every resize.
            foreach (LineSeries series in _lineSeries)
            {
                series.Size = this.Size;
            }

            foreach (DiscontinuousSeries series in _discontinuousSeries)
            {
                series.Size = this.Size;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Struct for the mouse scroll start
        /// </summary>
        private struct MouseScrollStart
        {
            /// <summary>
            /// Pairs the pointer X at the start of a pan drag with the region start that was active
            /// at that moment.
            /// </summary>
            public MouseScrollStart(int xLocation, DateTime startTime)
            {
                XLocation = xLocation;
                StartAtXLocation = startTime;
            }

            public int XLocation;
            public DateTime StartAtXLocation;
        }

        /// <summary>
        /// Handles the <see cref="E:Paint" /> event.
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // While suspended the whole paint is skipped, including the base background.
            if (!_suspended)
            {
                base.OnPaint(e);

                if (_regionOfInterest.HasValue && _xGridLines != null)
                {
                    DateTimeRoi roi = _regionOfInterest.Value;
                    TimeSpan span = roi.RoiTimeSpan;
                    float milliseconds = (float)span.TotalMilliseconds;
                    // Pixels per millisecond across the width, e.g. a 60 s region on 600 px gives
                    // 0.01.
                    float stepsX = ((float)this.Width) / milliseconds;
                    foreach (DateTime date in _xGridLines)
                    {
                        roi = this._regionOfInterest.Value;
                        span = date - roi.Start;
                        // A date 15 s after the region start lands at pixel 150 in that example;
                        // dates outside the region map off the control.
                        float pixelPosition = (float)span.TotalMilliseconds * stepsX;

                        e.Graphics.DrawLine(_gridPen, pixelPosition, 0, pixelPosition, this.Height);
                    }
                }

                if (_minMax.HasValue && _yGridLines != null)
                {
                    int value = _minMax.Value.Max - _minMax.Value.Min;
                    // A flat or inverted range is treated as a one-unit span to avoid dividing by
                    // zero.
                    if (value <= 0)
                    {
                        value = 1;
                    }

                    float stepsY = ((float)this.Height) / ((float)value);

                    foreach (int yLine in _yGridLines)
                    {
                        // The value axis is flipped so that Min sits at the bottom: with Min 0,
                        // Max 100 and Height 200, a line at 25 is drawn at y=150.
                        float pixelPosition = this.Height - (yLine - _minMax.Value.Min) * stepsY;
                        e.Graphics.DrawLine(_gridPen, 0, pixelPosition, this.Width, pixelPosition);
                    }
                }

                if (this._zooming)
                {
                    // The rectangle is normalized to its top-left corner so that drags in any
                    // direction produce positive sizes.
                    int startX = this._zoomCurrentPosition.X < this._zoomStartPosition.X ? this._zoomCurrentPosition.X : this._zoomStartPosition.X;
                    int startY = this._zoomCurrentPosition.Y < this._zoomStartPosition.Y ? this._zoomCurrentPosition.Y : this._zoomStartPosition.Y;

                    int width = this._zoomCurrentPosition.X - this._zoomStartPosition.X;
                    if (width < 0)
                    {
                        width = -width;
                    }

                    // Width and height are clipped to end at the last pixel inside the control.
                    if (startX + width > this.Width - 1)
                    {
                        width = this.Width - 1 - startX;
                    }

                    int height = this._zoomCurrentPosition.Y - this._zoomStartPosition.Y;
                    if (height < 0)
                    {
                        height = -height;
                    }

                    if (startY + height > this.Height - 1)
                    {
                        height = this.Height - 1 - startY;
                    }

                    if (this.ZoomConfiguration == ZoomConfiguration.Both)
                    {
                        // Both axes show a translucent filled rectangle with a solid outline; the
                        // brush and pen are created on each paint.
                        e.Graphics.FillRectangle(
                            new SolidBrush(Color.FromArgb(64, System.Drawing.Color.Blue)),
                            new Rectangle(startX, startY, width, height));
                        e.Graphics.DrawRectangle(
                            new Pen(System.Drawing.Color.Blue),
                            new Rectangle(startX, startY, width, height));
                    }
                    else if (this.ZoomConfiguration == ZoomConfiguration.XOnly)
                    {
                        // X-only zoom shows a horizontal span at the press height, with 2-pixel
                        // end ticks.
                        e.Graphics.DrawLine(Pens.Blue, startX, _zoomStartPosition.Y, startX + width, _zoomStartPosition.Y);
                        e.Graphics.DrawLine(Pens.Blue, startX, _zoomStartPosition.Y - 2, startX, _zoomStartPosition.Y + 2);
                        e.Graphics.DrawLine(Pens.Blue, startX + width, _zoomStartPosition.Y - 2, startX + width, _zoomStartPosition.Y + 2);
                    }
                    else if (this.ZoomConfiguration == ZoomConfiguration.YOnly)
                    {
                        // Y-only zoom shows a vertical span at the press X, with 2-pixel end
                        // ticks.
                        e.Graphics.DrawLine(Pens.Blue, _zoomStartPosition.X, startY, _zoomStartPosition.X, startY + height);
                        e.Graphics.DrawLine(Pens.Blue, _zoomStartPosition.X - 2, startY, _zoomStartPosition.X + 2, startY);
                        e.Graphics.DrawLine(Pens.Blue, _zoomStartPosition.X - 2, startY + height, _zoomStartPosition.X + 2, startY + height);
                    }
                    else if (this.ZoomConfiguration == ZoomConfiguration.Measure)
                    {
                        // The end point is the corner of the clipped rectangle opposite the press,
                        // so the line runs from the press point toward the pointer.
                        int endY = _zoomStartPosition.Y == startY ? startY + height : startY;
                        int endX = _zoomStartPosition.X == startX ? startX + width : startX;
                        e.Graphics.DrawLine(Pens.Blue, _zoomStartPosition.X, _zoomStartPosition.Y, endX, endY);
                    }
                }

                // Series are painted last, so they appear above the grid and the drag overlay.
                foreach (LineSeries series in _lineSeries)
                {
                    series.ReDraw(e.Graphics);
                }

                foreach (DiscontinuousSeries series in _discontinuousSeries)
                {
                    series.ReDraw(e.Graphics);
                }
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // PlotBackground
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PlotBackground";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer container, disposed in Dispose when it is set.
        /// </summary>
        private IContainer components = null;
    }
}
