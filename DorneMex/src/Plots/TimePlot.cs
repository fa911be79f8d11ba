/*
 * A time-series plot control that combines an x axis, a y axis and a PlotBackground child that
 * holds the series and handles mouse zoom and scroll. Public series and colour methods forward to
 * the background; changes to continuous lines then rescale the y range and relayout. Zoom and
 * scroll events from the background flow back into both axes and the background's own region, then
 * surface as RegionOfInterestChanged. The axes are painted directly onto this control in OnPaint,
 * while RestructureControls places the axes and sizes the background from the pixel extents the
 * axes report.
 */
using ExchangeData;
using ExchangeData.EventArgs;
using DorneMex.Plots.TimeDataPlot;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.Plots
{
    public class TimePlot : UserControl
    {
        #region Data Members
        #region Fields

        private IContainer components;
        /// <summary>
        /// Set only while RestructureControls runs, so axis size events raised by its own moves do
        /// not start a nested relayout.
        /// </summary>
        private bool ignoreEvents = false;
        private XAxes _xAxes;
        private YAxes _yAxes;
        /// <summary>
        /// Protected so derived plots can reach the series container directly.
        /// </summary>
        protected PlotBackground _plotBackground;

        #endregion Fields

        #endregion Data Members

        #region Interface

        #region Properties

        public bool HasContinuousData => this._plotBackground.HasContinuousData;

        /// <summary>
        /// The y axis reads MinMax back from the background after the region is applied, so it
        /// shows whatever range the background holds after the update.
        /// </summary>
        public DateTimeRoi RegionOfInterest
        {
            set
            {
                this._xAxes.RegionOfInterest = value;
                this._plotBackground.SetRegionOfInterest(value, true);

                this._yAxes.SetMinMaxPair(this._plotBackground.MinMax);
                this.Refresh();
            }
        }
        public MinMaxPair MinMaxPair
        {
            set
            {
                this._plotBackground.MinMax = value;
                this._yAxes.SetMinMaxPair(value);
            }
        }
        /// <summary>
        /// The background's left edge sits half an arrow width past the axis; with value 60 and
        /// ArrowWidth 9 it lands at 64, since the division truncates.
        /// </summary>
        public int YAxesPosition
        {
            get { return this._yAxes.YAxesWidth; }
            set
            {
                this._yAxes.YAxesWidth = value;
                this._xAxes.YAxesIntersects = value;
                this._plotBackground.Location = new Point(value + (this._yAxes.ArrowWidth / 2), this._plotBackground.Location.Y);
                this.Refresh();
            }
        }
        public int YAxesPreferredPosition => this._yAxes.PreferredYAxesWidh;
        public bool MouseZoom
        {
            get { return this._plotBackground.MouseZoom; }
            set { this._plotBackground.MouseZoom = value; }
        }
        public ZoomConfiguration ZoomConfiguration
        {
            get { return this._plotBackground.ZoomConfiguration; }
            set { this._plotBackground.ZoomConfiguration = value; }
        }

        public event EventHandler<DateTimeRoiEventArgs> RegionOfInterestChanged;
        public event EventHandler<EventArgs<ZoomParameter>> Measured;
        public event EventHandler PreferredYAxesPositionChanged;

        #endregion Properties

        public void ShowXLabels(bool showLabels)
        {
            this._xAxes.GridLineText = showLabels;
            this.RestructureControls();
        }
        public void SuspendDraw()
        {
            this._plotBackground.SuspendDraw();
        }
        public void PerformDraw()
        { 
            this._plotBackground.PerformDraw();
            this.Refresh();
        }
        public void RemoveLine(string name)
        {
            this._plotBackground.RemoveLine(name);
            this.AutoScaleYAxes();
            this.RestructureControls();
        }
        public void RemoveDiscontinuous(string name)
        {
            this._plotBackground.RemoveDiscontinuous(name);
            this.RestructureControls();
        }
        /// <summary>
        /// Adding or removing continuous lines rescales the y range, while the discontinuous-series
        /// methods only relayout.
        /// </summary>
        public void AddLineSeries(IContinuousData newLine, Color? color = null)
        {
            this._plotBackground.AddLineSeries(newLine, color);
            this.AutoScaleYAxes();
            this.RestructureControls();
        }
        public void AddDiscontinuousSeries(IDiscontinuousData newSeries)
        {
            this._plotBackground.AddDiscontinuousSeries(newSeries);
            this.RestructureControls();
        }
        public void ClearAllSeries()
        {
            this._plotBackground.ClearAllSeries();
            this.AutoScaleYAxes();
            this.RestructureControls();
        }
        /// <summary>
        /// When the background yields no auto-scale value, both the background and the y axis keep
        /// their previous range.
        /// </summary>
        public void AutoScaleYAxes()
        {
            var autoScale = this._plotBackground.GetMinMaxAutoScaleValues();
            if (autoScale.HasValue)
            {
                this._plotBackground.MinMax = autoScale.Value;
                this._yAxes.SetMinMaxPair(autoScale.Value);
            }
        }
        /// <summary>
        /// Invalidate only schedules a repaint, unlike the Refresh calls elsewhere that repaint at
        /// once.
        /// </summary>
        public void SetLineColor(string name, Color color)
        {
            this._plotBackground.SetLineColor(name, color);
            this.Invalidate();
        }
        public void SetDiscontinuousColor(string name, Color color)
        {
            this._plotBackground.SetDiscontinuousColor(name, color);
            this.Invalidate();
        }
        public Color GetLineColor(string name)
        {
            return this._plotBackground.GetLineColor(name);
        }
        public Color GetDiscontinuousColor(string name)
        {
            return this._plotBackground.GetDiscontinuousColor(name);
        }

        /// <summary>
        /// The background must exist before its events are subscribed, and both axes must exist
        /// before RestructureControls, which reads them.
        /// </summary>
        public TimePlot()
        {
            this.InitializeComponent();

            this._plotBackground.ZoomedIn += this._plotBackground_ZoomedIn;
            this._plotBackground.ZoomedOut += this._plotBackground_ZoomedOut;
            this._plotBackground.XScrolled += this._plotBackground_XScrolled;
            this._plotBackground.Measured += this._plotBackground_Measured;

            this._xAxes = new XAxes(this.Font);
            this._xAxes.GridLinesChanged += this._xAxes_GridLinesChanged;
            this._xAxes.HeightChanged += this._xAxes_HeightChanged;

            this._yAxes = new YAxes(this.Font);
            this._yAxes.GridLinesChanged += this.yAxes1_GridLinesChanged;

            this.RestructureControls();
        }

        #endregion Interface

        #region Implementation

        /// <summary>
        /// Hands the y axis's grid lines to the background, then raises
        /// PreferredYAxesPositionChanged on every grid-line change without checking whether the
        /// preferred width differs.
        /// </summary>
        private void yAxes1_GridLinesChanged(object sender, EventArgs<int[]> e)
        {
            this._plotBackground.SetYGridLines(e.Payload);
            this.PreferredYAxesPositionChanged?.Invoke(this, new System.EventArgs());
        }
        private void _xAxes_GridLinesChanged(object sender, EventArgs<DateTime[]> e)
        {
            this._plotBackground.SetXGridLines(e.Payload);
        }
        private void _plotBackground_Measured(object sender, EventArgs<ZoomParameter> e)
        {
            this.Measured?.Invoke(this, e);
        }
        /// <summary>
        /// Both axes and the background adopt the zoomed time and value regions; the background
        /// call passes false, unlike the public RegionOfInterest setter, which passes true.
        /// </summary>
        private void _plotBackground_ZoomedOut(object sender, EventArgs<ZoomParameter> e)
        {
            this._yAxes.SetMinMaxPair(e.Payload.ValueRegion);
            this._xAxes.RegionOfInterest = e.Payload.TimeRegion;
            this._plotBackground.SetRegionOfInterest(e.Payload.TimeRegion, false);
            this._plotBackground.MinMax = e.Payload.ValueRegion;
            this.RegionOfInterestChanged?.Invoke(this, new DateTimeRoiEventArgs(e.Payload.TimeRegion));
            this.Refresh();
        }
        /// <summary>
        /// Scrolling moves only the time window, so the y range is left as it is and the same event
        /// args are passed on.
        /// </summary>
        private void _plotBackground_XScrolled(object sender, DateTimeRoiEventArgs e)
        {
            this._xAxes.RegionOfInterest = e.RegionOfInterest;
            this._plotBackground.SetRegionOfInterest(e.RegionOfInterest, false);
            this.RegionOfInterestChanged?.Invoke(this, e);
            this.Refresh();
        }
        /// <summary>
        /// Mirrors the zoom-out handler step for step.
        /// </summary>
        private void _plotBackground_ZoomedIn(object sender, EventArgs<ZoomParameter> e)
        {
            this._yAxes.SetMinMaxPair(e.Payload.ValueRegion);
            this._xAxes.RegionOfInterest = e.Payload.TimeRegion;
            this._plotBackground.SetRegionOfInterest(e.Payload.TimeRegion, false);
            this._plotBackground.MinMax = e.Payload.ValueRegion;
            this.RegionOfInterestChanged?.Invoke(this, new DateTimeRoiEventArgs(e.Payload.TimeRegion));
            this.Refresh();
        }
        /// <summary>
        /// Order matters: the axes are placed and their grid lines recalculated first, because the
        /// background's size is then taken from the axes' PixelForRegionOfInterest and
        /// PixelForMinMax.
        /// </summary>
        private void RestructureControls()
        {
            this.ignoreEvents = true;

            this._yAxes.Location = new Point(0, 0);
            this._yAxes.Size = new Size(this._yAxes.Width, this.Height);

            // The x axis is anchored to the bottom edge and spans the full control width.
            this._xAxes.Location = new Point(0, this.Height - this._xAxes.Height);
            this._xAxes.Size = new Size(this.Width, this._xAxes.Height);
            this._xAxes.RecalculateGridLines();
            this._xAxes.YAxesIntersects = this._yAxes.YAxesWidth;
            // The y axis ends where the x axis line runs, measured from the control's top.
            this._yAxes.XAxesIntersects = this._xAxes.Location.Y + this._xAxes.XAxesHeight;
            this._yAxes.RecalculateGridLineText();

            // The background is offset down by the y axis arrow height so the arrow stays above
            // the plot area.
            this._plotBackground.Location = new Point(this._yAxes.YAxesWidth, this._yAxes.ArrowHeight);
            this._plotBackground.Width = this._xAxes.PixelForRegionOfInterest;
            this._plotBackground.Height = this._yAxes.PixelForMinMax;

            this.ignoreEvents = false;

            // Invalidating the parent with its children repaints the area around the control as
            // well as the control itself.
            if (this.Parent != null)
            {
                this.Parent.Invalidate(true);
            }
            else
            {
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Re-anchors the x axis to the bottom edge before the full relayout when its height
        /// changes outside RestructureControls.
        /// </summary>
        private void _xAxes_HeightChanged(object sender, EventArgs<int> e)
        {
            if (!this.ignoreEvents)
            {
                this._xAxes.Location = new Point(0, this.Height - this._xAxes.Height);
                this.RestructureControls();
            }
        }

        private void yAxes1_SizeChanged(object sender, System.EventArgs e)
        {
            if (!this.ignoreEvents)
            {
                this.RestructureControls();
            }
        }

        /// <summary>
        /// Axes receive the new font here; no relayout is triggered from this method.
        /// </summary>
        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            this._xAxes.Font = this.Font;
            this._yAxes.Font = this.Font;
        }
        /// <summary>
        /// The x axis is always painted, but the y axis only once continuous data exists.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this._xAxes.ReDraw(e.Graphics);

            if (this._plotBackground.HasContinuousData)
            { 
                this._yAxes.ReDraw(e.Graphics);
            }
        }
        /// <summary>
        /// Every layout pass recomputes axis and background placement through RestructureControls.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            this.RestructureControls();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the starting state: a fully transparent background (alpha 0), mouse zoom off and
        /// zooming on both axes; its initial location and size are replaced by the constructor's
        /// RestructureControls call.
        /// </summary>
        private void InitializeComponent()
        {
            this._plotBackground = new PlotBackground();
            this.SuspendLayout();
            // 
            // _plotBackground
            // 
            this._plotBackground.BackColor = Color.FromArgb(0, 255, 255, 255);
            this._plotBackground.GridColor = Color.FromArgb(200, 200, 200);
            this._plotBackground.Location = new Point(89, 0);
            this._plotBackground.MouseZoom = false;
            this._plotBackground.Name = "_plotBackground";
            this._plotBackground.Size = new Size(394, 185);
            this._plotBackground.TabIndex = 0;
            this._plotBackground.ZoomConfiguration = ZoomConfiguration.Both;
            // 
            // TimePlot
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._plotBackground);
            this.DoubleBuffered = true;
            this.Name = "TimePlot";
            this.Size = new Size(483, 211);
            this.ResumeLayout(false);
        }

        #endregion Implementation
    }
}
