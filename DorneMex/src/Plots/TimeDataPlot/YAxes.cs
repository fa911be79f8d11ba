/*
 * Draws a vertical value axis with an upward arrow, a short mark at the horizontal axis, integer
 * grid ticks and their labels to the left. SetMinMaxPair stores the value range and calls
 * RecalculateGridLineText, which picks round grid values from Height and the range, raises
 * GridLinesChanged and then resizes the width to fit the widest label. The axis position is either
 * automatic or taken from YAxesWidth, but GetTextWidth falls back to automatic whenever labels
 * grow wider than the chosen position. ReDraw maps each grid value to a y pixel above
 * XAxesIntersects using PixelForMinMax.
 */
using ExchangeData.EventArgs;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DorneMex.Plots.TimeDataPlot
{
    public class YAxes
    {
        #region Events

        internal event EventHandler<EventArgs<int[]>> GridLinesChanged;

        #endregion

        #region Fields

        private MinMaxPair? _minMax = null;
        private int[] _gridLines = null;

        DrawInformation _drawInformation = new DrawInformation();

        /// <summary>
        /// A value of -1 means automatic placement from label width; any other value is the x
        /// position set through YAxesWidth.
        /// </summary>
        private int _userPositionYAxes = -1;
        private bool _gridLineText = true;

        #endregion

        #region Properties

        public Color ForeColor { get; set; }
        public Point Location { get; set; }
        public int Height { get { return Size.Height; } }
        public int Width { get { return Size.Width; } }
        public Size Size { get; set; }
        public Font Font { get; set; }
        public int XAxesIntersects { get; set; }
        public int ArrowWidth
        {
            get { return _drawInformation.ArrowWidth; }
            set
            {
                _drawInformation.ArrowWidth = value;
                // Integer arithmetic, e.g. width 6 gives middle 2 and width 7 gives 2.
                _drawInformation.ArrowMiddle = _drawInformation.ArrowWidth / 2 - 1;
                ResizeWidth();
            }
        }

        /// <summary>
        /// Height of the arrow head; with the default middle of 2 this is 6.
        /// </summary>
        public int ArrowHeight { get { return _drawInformation.ArrowMiddle * 3; } }
        public int YAxesWidth
        {
            get
            {
                if (_userPositionYAxes == -1) //das YAxes wird automatisch platziert
                {
                    return GetTextWidth() + _drawInformation.ArrowMiddle;
                }
                // A user position smaller than the labels never reaches here, because GetTextWidth
                // has already reset it to -1.
                return _userPositionYAxes;
            }
            set
            {
                // A negative value switches back to automatic placement.
                if (value >= 0)
                {
                    _userPositionYAxes = value;
                }
                else
                {
                    _userPositionYAxes = -1;
                }
            }
        }
        public int PreferredYAxesWidh
        {
            get { return _drawInformation.ArrowMiddle + GetPreferredTextWidth(); }
        }

        public bool GridLineText
        {
            get { return _gridLineText; }
            set
            {
                _gridLineText = value;
                ResizeWidth();
            }
        }
        public int PixelForMinMax
        {
            // Pixels available for the value range, from the horizontal axis up to the base of the
            // arrow head.
            get { return XAxesIntersects - ArrowHeight; }
        }
        #endregion

        public YAxes(Font font)
        {
            ForeColor = Color.Black;

            Size = new Size(50, 50);
            Font = font;
        }

        public void ReDraw(Graphics g)
        {
            int xAxesWidth = 0;
            int textWith = 0;
            xAxesWidth = GetTextWidth();
            if (_gridLineText)
            {
                // Extra room when a user position exceeds the label width, so labels are drawn
                // shifted right toward the axis; e.g. position 80 and labels 30 wide start at 50.
                textWith = xAxesWidth - GetPreferredTextWidth();
            }
            //draw coordinate system
            int stemLenght = XAxesIntersects + _drawInformation.ArrowWidth - _drawInformation.ArrowMiddle < Height
                             ? XAxesIntersects + _drawInformation.ArrowWidth - _drawInformation.ArrowMiddle : Height;
            g.DrawLine(new Pen(ForeColor), YAxesWidth, 0, YAxesWidth, stemLenght); //Arrow Stem
            g.DrawLine(new Pen(ForeColor), Width - _drawInformation.ArrowWidth, XAxesIntersects, Width, XAxesIntersects);
            if (Width >= YAxesWidth && Height >= ArrowHeight + 1)
            {
                Point[] arrowPoints = new Point[4];
                // Triangle with a base 3 pixels either side of the stem at ArrowHeight + 1 and its
                // tip at y = -1; the fourth point closes it.
                arrowPoints[0] = new Point(YAxesWidth - (_drawInformation.ArrowWidth / 2), ArrowHeight + 1);
                arrowPoints[1] = new Point(YAxesWidth, -1);
                arrowPoints[2] = new Point(YAxesWidth + (_drawInformation.ArrowWidth / 2), ArrowHeight + 1);
                arrowPoints[3] = new Point(YAxesWidth - (_drawInformation.ArrowWidth / 2), ArrowHeight + 1);

                byte[] pointTypes = new byte[] { 1, 1, 1, 0 };
                pointTypes[3] = 1;
                g.FillPolygon(Brushes.Black, arrowPoints, FillMode.Winding);
            }
            //draw grid lines and grid line text
            if (_minMax.HasValue && _gridLines != null)
            {
                int difference = _minMax.Value.Max - _minMax.Value.Min;
                if (difference <= 0)
                {
                    // A range of zero or less is treated as 1 so the scale below never divides by
                    // zero.
                    difference = 1;
                }
                float pixelsProUnit = (float)PixelForMinMax / (float)(difference);
                foreach (int gridLine in _gridLines)
                {
                    // E.g. Min 0, Max 200 and XAxesIntersects 206 give 200 pixels, 1 px per unit,
                    // so the value 50 sits at y = 156.
                    float y = XAxesIntersects - (gridLine - _minMax.Value.Min) * pixelsProUnit;
                    g.DrawLine(new Pen(ForeColor), xAxesWidth, y, xAxesWidth + _drawInformation.ArrowMiddle, y);
                    if (_gridLineText)
                    {
                        int verticalOffset = (int)g.MeasureString(gridLine.ToString(), Font).Height;
                        // Raises the label by two thirds of its height so it sits around the tick;
                        // integer math, e.g. height 15 gives 10.
                        g.DrawString(gridLine.ToString(), Font, new SolidBrush(ForeColor), textWith, y - ((verticalOffset / 3) * 2));
                    }
                }
            }
        }

        /// <summary>
        /// Every call replaces the range and recomputes the grid values, labels and width.
        /// </summary>
        public void SetMinMaxPair(MinMaxPair pair)
        {
            _minMax = new MinMaxPair?(pair);
            RecalculateGridLineText();
        }

        /// <summary>
        /// Returns the larger of the measured label width and the user position, resetting the user
        /// position to automatic when the labels are wider.
        /// </summary>
        private int GetTextWidth()
        {
            int longestText = GetPreferredTextWidth();
            if (longestText > _userPositionYAxes)
            {
                _userPositionYAxes = -1;
            }
            else
            {
                longestText = _userPositionYAxes;
            }
            return longestText;
        }

        /// <summary>
        /// Width in whole pixels of the widest grid label, measured on a 1x1 bitmap; 0 when there
        /// are no lines or text is off.
        /// </summary>
        private int GetPreferredTextWidth()
        {
            int preferredLongestText = 0;
            if (_gridLines != null && _gridLineText)
            {
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                foreach (int gridLine in _gridLines)
                {
                    if (preferredLongestText < (int)g.MeasureString(gridLine.ToString(), Font).Width)
                    {
                        preferredLongestText = (int)g.MeasureString(gridLine.ToString(), Font).Width;
                    }
                }
            }
            return preferredLongestText;
        }

        private void ResizeWidth()
        {
            // Only the width is adjusted here; no event is raised.
            int newWidth = GetTextWidth() + _drawInformation.ArrowWidth;
            if (newWidth != Width)
            {
                Size = new Size(newWidth, Height);
            }
        }

        /// <summary>
        /// Needs Height set first, since it allows one line per 50 pixels.
        /// </summary>
        public void RecalculateGridLineText()
        {
            if (!_minMax.HasValue)
            {
                _gridLines = null;
                return;
            }
            int gridLineCount = Height / 50;
            if (gridLineCount == 0)
            {
                // Under 50 pixels tall, a single value of half the span is used, e.g. 100..300
                // gives 100.
                _gridLines = new int[] { (_minMax.Value.Max - _minMax.Value.Min) / 2 };
            }
            else
            {
                // Raw step, rounded up below to 10, 25, 50, 100, 200, 500 or 1000; steps over 1000
                // are kept as they are.
                int gridLineDifference = (_minMax.Value.Max - _minMax.Value.Min) / gridLineCount;
                int firstGridLine = _minMax.Value.Min;

                if (gridLineDifference <= 10)
                {
                    gridLineDifference = 10;
                }
                else if (gridLineDifference <= 25)
                {
                    gridLineDifference = 25;
                }
                else if (gridLineDifference <= 50)
                {
                    gridLineDifference = 50;
                }
                else if (gridLineDifference <= 100)
                {
                    gridLineDifference = 100;
                }
                else if (gridLineDifference <= 200)
                {
                    gridLineDifference = 200;
                }
                else if (gridLineDifference <= 500)
                {
                    gridLineDifference = 500;
                }
                else if (gridLineDifference <= 1000)
                {
                    gridLineDifference = 1000;
                }
                if (gridLineDifference > _minMax.Value.Max - _minMax.Value.Min)
                {
                    // When the step exceeds the whole range, lines start at Min and use half the
                    // range as step.
                    firstGridLine = _minMax.Value.Min;
                    gridLineDifference = (_minMax.Value.Max - _minMax.Value.Min) / 2;
                }
                else
                {
                    // Positive Min moves to the next multiple above it, even if Min already is one
                    // (100 with step 50 gives 150); otherwise the remainder, negative in C#,
                    // rounds toward zero (-37 with step 25 gives -25).
                    firstGridLine = firstGridLine > 0 ? firstGridLine - (firstGridLine % gridLineDifference) + gridLineDifference : firstGridLine - (firstGridLine % gridLineDifference);
                }
                if (gridLineDifference <= 0)
                {
                    // Half of a range of 0 or 1 is 0, so the step is kept at least 1.
                    gridLineDifference = 1;
                }
                // Count is capped by both the pixel budget and the values up to Max, and is at
                // least 1; e.g. 0..1000, Height 300, step 200 gives min(6, 6) = 6 lines: 0, 200,
                // ..., 1000.
                _gridLines = new int[Math.Max(1, Math.Min(gridLineCount, (_minMax.Value.Max - firstGridLine) / gridLineDifference + 1))];
                _gridLines[0] = firstGridLine;
                for (int i = 1; i < _gridLines.Length; i++)
                {
                    _gridLines[i] = firstGridLine + (i * gridLineDifference);
                }
            }
            if(GridLinesChanged != null)
            {
                GridLinesChanged(this, new EventArgs<int[]>(_gridLines));
            }
            // Runs last so the width is measured from the new labels.
            ResizeWidth();
        }

        /// <summary>
        /// Holds the arrow sizes; the defaults satisfy the setter's rule middle = width / 2 - 1.
        /// </summary>
        private class DrawInformation
        {
            public int ArrowWidth { get; set; }
            public int ArrowMiddle { get; set; }

            public const int MIN_PIXEL_BETWEEN_GRIDLINES = 50;

            public DrawInformation()
            {
                ArrowWidth = 6;
                ArrowMiddle = 2;
            }
        }
    }
}
