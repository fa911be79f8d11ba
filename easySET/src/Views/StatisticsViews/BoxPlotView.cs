/*
 * Draws one row of daily box plots and shares its horizontal layout with a BoxPlotsBorderView.
 * That view supplies the left column width, the first day's x position, the start date and the
 * selected day, and it receives clicks. UpdateScale derives the Y range from the statistic's
 * overall min and max through StatisticsDataView.YAxisBeautifier. GetScaleValues turns that range
 * into label positions, and OnPaint uses the first and last label to place every box plot, so
 * values line up with the scale. UpdateTranslation and UpdateScale only cache their results and
 * invalidate; painting reads those caches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DeviceLogs.Facilities;
using DeviceLogs.Statistic;
using ExchangeData.Enums;
using easySET.LookupTablesXml;
using easySET.Views.ContinuousDataViews;

namespace easySET.Views.StatisticsViews
{
    /// <summary>
    /// The box plots of one data name, one 20 px column per day. The left column shows name,
    /// unit and the Y scale, which spans the smallest and largest value of all days, rounded to
    /// nice steps. Clicking a day selects it.
    /// </summary>
    public partial class BoxPlotView : UserControl
    {
        /// <summary>
        /// Width of one day's column in pixels: OnPaint advances x by this for each day, and the
        /// selection mark is this wide.
        /// </summary>
        internal const int DayWidth = 20;
        /// <summary>
        /// Pixels left free on each side of a box, so a box is 20 − 2 × 4 = 12 px wide.
        /// </summary>
        private const int BoxMargin = 4;
        private const int ScaleMarkWidth = 9;

        private readonly BoxPlotsBorderView _borderView;
        private readonly IStatistic _statistic;
        /// <summary>
        /// Replaced by UpdateScale, which the constructor already calls.
        /// </summary>
        private NiceAxisLabeling _niceAxisLabeling = new NiceAxisLabeling(0, 0, 0);
        private string _name = string.Empty;
        private string _unit = string.Empty;

        public BoxPlotView(BoxPlotsBorderView borderView, IStatistic statistic, DataName dataName)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Font = EasySetTheme.SegoeUiRegular8;
            Margin = new Padding(0);
            MinimumSize = new Size(0, 60);

            _borderView = borderView;
            _statistic = statistic;
            DataName = dataName;
            UpdateTranslation();
            UpdateScale();
        }

        public DataName DataName { get; }

        /// <summary>
        /// The Y range in raw values: Start at the lowest, End at the highest scale mark.
        /// </summary>
        public NiceAxisLabeling NiceAxisLabeling => _niceAxisLabeling;

        public void UpdateTranslation()
        {
            _name = TranslationMapping.GetTranslation(DataName);
            Unit? unit = _statistic.GetUnit(DataName);
            // Units are shown in brackets after conversion by
            // ParameterValueTransformation.GetCustomUnit; a data name without a unit gets an empty
            // unit line.
            _unit = unit != null ? "[" + TranslationMapping.GetTranslation(ParameterValueTransformation.GetCustomUnit(unit)) + "]" : string.Empty;
            Invalidate();
        }

        /// <summary>
        /// Takes the range of all days anew, e.g. after more statistics were read.
        /// </summary>
        public void UpdateScale()
        {
            MinMaxValues<double> minMax = _statistic.GetMinMaxValuesFromBoxPlotView(DataName);
            // The height passed in is never below 100 px, so a row at its 60 px minimum is
            // labelled as if it were 100 px tall. Without min and max values the labeling stays
            // empty.
            _niceAxisLabeling = minMax != null
                ? StatisticsDataView.YAxisBeautifier((float)minMax.MinValue, (float)minMax.MaxValue, Math.Max(Height, 100))
                : new NiceAxisLabeling(0, 0, 0);
            Invalidate();
        }

        /// <summary>
        /// Scale marks from the top value down, placed from half a text height below the top to
        /// half a text height above the bottom. Each gap gets one minor mark in its middle.
        /// </summary>
        public List<XyScaleValue> GetScaleValues(int height, float valueTextHeight)
        {
            var scaleValues = new List<XyScaleValue>();
            decimal range = _niceAxisLabeling.End - _niceAxisLabeling.Start;
            if (_niceAxisLabeling.Step <= 0 || range <= 0)
            {
                return scaleValues;
            }

            // With Start 0, End 50 and Step 10 there are 6 marks. For a 130 px row and a 10 px
            // text height they sit 24 px apart, at y = 5, 29, 53, 77, 101 and 125.
            int count = (int)(range / _niceAxisLabeling.Step) + 1;
            float distance = count > 1 ? (height - valueTextHeight) / (count - 1) : 0;
            Unit? unit = _statistic.GetUnit(DataName);
            for (int index = 0; index < count; index++)
            {
                // Values run downwards from End, so the first mark is the top of the scale. The
                // label shows the value converted to the display unit with up to four decimals,
                // while positions follow the raw value.
                decimal value = _niceAxisLabeling.End - index * _niceAxisLabeling.Step;
                int y = (int)(valueTextHeight / 2 + index * distance);
                var scaleValue = new XyScaleValue(StatisticsView.ConvertUnitBasedValue(unit, value).ToString("0.####"), y);
                if (index < count - 1)
                {
                    scaleValue.XyAxisCoords.Add(y + distance / 2);
                }
                scaleValues.Add(scaleValue);
            }
            return scaleValues;
        }

        /// <summary>
        /// Draws whiskers from the lower to the upper extreme, the box between the quartiles in
        /// the colour given and the median line, with min at the bottom and max at the top of the
        /// rectangle.
        /// </summary>
        public void DrawBoxPlot(Graphics g, BoxPlot boxPlot, RectangleF rect, double min, double max, Color color)
        {
            if (boxPlot == null || max <= min)
            {
                return;
            }

            // Maps a value linearly from min..max onto the bottom..top of the rectangle and clamps
            // values outside that range. For example, with min 0, max 50 and a 100 px tall rect at
            // y 0, the value 10 maps to y 80.
            Func<double, float> toY = value => rect.Bottom - (float)((Math.Min(max, Math.Max(min, value)) - min) / (max - min) * rect.Height);
            // Whisker caps span the middle three fifths of the column, while the box and the
            // median line use its full width.
            float left = rect.Left + rect.Width / 5;
            float right = rect.Right - rect.Width / 5;
            float middle = rect.Left + rect.Width / 2;

            using (var linePen = new Pen(Color.Black))
            using (var boxBrush = new SolidBrush(color))
            {
                g.DrawLine(linePen, middle, toY(boxPlot.LowerExtreme), middle, toY(boxPlot.UpperExtreme));
                g.DrawLine(linePen, left, toY(boxPlot.LowerExtreme), right, toY(boxPlot.LowerExtreme));
                g.DrawLine(linePen, left, toY(boxPlot.UpperExtreme), right, toY(boxPlot.UpperExtreme));

                float boxTop = toY(boxPlot.UpperQuartile);
                float boxBottom = toY(boxPlot.LowerQuartile);
                // The box is at least 1 px high, so it stays visible when both quartiles are
                // equal.
                g.FillRectangle(boxBrush, rect.Left, boxTop, rect.Width, Math.Max(1, boxBottom - boxTop));
                g.DrawRectangle(linePen, rect.Left, boxTop, rect.Width, Math.Max(1, boxBottom - boxTop));

                using (var medianPen = new Pen(Color.White, 2))
                {
                    g.DrawLine(medianPen, rect.Left, toY(boxPlot.Median), rect.Right, toY(boxPlot.Median));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int leftColumn = _borderView.LeftColumnWidth;

            using (var leftBrush = new SolidBrush(Color.FromArgb(102, 102, 102)))
            {
                g.FillRectangle(leftBrush, 0, 0, leftColumn, Height);
            }
            TextRenderer.DrawText(g, _name, EasySetTheme.SegoeUiSemiBold10, new Point(10, 5), Color.White);
            TextRenderer.DrawText(g, _unit, Font, new Point(10, 25), Color.White);

            // Height of a sample text in the scale font, used to keep the top and bottom labels
            // inside the row.
            float textHeight = TextRenderer.MeasureText("0,0", Font).Height;
            List<XyScaleValue> scaleValues = GetScaleValues(Height, textHeight);
            using (var markPen = new Pen(Color.White))
            using (var gridPen = new Pen(EasySetTheme.LightGrey))
            {
                foreach (XyScaleValue scaleValue in scaleValues)
                {
                    Size textSize = TextRenderer.MeasureText(scaleValue.XyAxisText, Font);
                    TextRenderer.DrawText(g, scaleValue.XyAxisText, Font,
                        new Point(leftColumn - ScaleMarkWidth - textSize.Width - 3, scaleValue.XyAxisTextCoord - textSize.Height / 2), Color.White);
                    g.DrawLine(markPen, leftColumn - ScaleMarkWidth, scaleValue.XyAxisTextCoord, leftColumn, scaleValue.XyAxisTextCoord);
                    g.DrawLine(gridPen, leftColumn, scaleValue.XyAxisTextCoord, Width, scaleValue.XyAxisTextCoord);
                }
            }

            // With fewer than two marks there is no top-to-bottom span to scale the plots against.
            if (scaleValues.Count < 2)
            {
                return;
            }

            // Plots use the first mark (highest value) as their top and the last mark (lowest
            // value) as their bottom, so they line up with the scale.
            float top = scaleValues[0].XyAxisTextCoord;
            float bottom = scaleValues[scaleValues.Count - 1].XyAxisTextCoord;
            Color color = StatisticsView.GetBoxPlotColor(DataName);

            // The clip keeps box plots and the selection mark out of the left column, even when a
            // day's x lies to the left of it.
            g.SetClip(new Rectangle(leftColumn, 0, Width - leftColumn, Height));
            int startX = _borderView.GetStartXPosition();
            DateTime day = _borderView.StartTime.Date;
            // Each step moves one column to the right and one day later, up to the control's right
            // edge.
            for (int x = startX; x < Width; x += DayWidth, day = day.AddDays(1))
            {
                BoxPlot boxPlot = _statistic.GetBoxPlot(day, DataName);
                if (boxPlot != null)
                {
                    var rect = new RectangleF(x + BoxMargin, top, DayWidth - 2 * BoxMargin, bottom - top);
                    DrawBoxPlot(g, boxPlot, rect, (double)_niceAxisLabeling.Start, (double)_niceAxisLabeling.End, color);
                }
            }

            // The selected day is marked over all rows.
            int selectedX = _borderView.GetXPosition(_borderView.SelectedDay);
            using (var selectedBrush = new SolidBrush(Color.FromArgb(60, BoxPlotsBorderView.SelectedDayFillColor)))
            using (var selectedPen = new Pen(BoxPlotsBorderView.SelectedDayBorderColor))
            {
                g.FillRectangle(selectedBrush, selectedX, 0, DayWidth, Height);
                g.DrawRectangle(selectedPen, selectedX, 0, DayWidth, Height - 1);
            }
            g.ResetClip();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicks on the left column are ignored; the date under the click is passed to the
            // border view together with the current selection.
            if (e.Button == MouseButtons.Left && e.X > _borderView.LeftColumnWidth)
            {
                _borderView.SnapSelectedDay(_borderView.SelectedDay, _borderView.GetDateFromXPosition(e.X).Date, DataName, true);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
    }
}
