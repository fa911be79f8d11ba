/*
 * Draws a horizontal time axis with an arrow head, tick marks and labels rotated by 45 degrees. It
 * also picks "round" times for grid lines across a DateTimeRoi. Setting RegionOfInterest calls
 * RecalculateGridLines, which fills _gridLines, chooses a step between 5 seconds and 24 hours,
 * raises GridLinesChanged and then resizes the height through ResizeHeight. ReDraw maps each
 * stored time to an x pixel using the same region and YAxesIntersects. Changing Width does not
 * recompute the lines, so RecalculateGridLines must be called again after a resize.
 */
using System;
using System.Drawing;
using ExchangeData;
using ExchangeData.EventArgs;
using System.Drawing.Drawing2D;

namespace DorneMex.Plots.TimeDataPlot
{
    public class XAxes
    {
        #region Events

        /// <summary>
        /// Raised by ResizeHeight only when the computed height differs from the current one,
        /// carrying the new height.
        /// </summary>
        internal event EventHandler<EventArgs<int>> HeightChanged;
        /// <summary>
        /// Raised at the end of each successful RecalculateGridLines with the new array of times.
        /// </summary>
        internal event EventHandler<EventArgs<DateTime[]>> GridLinesChanged;

        #endregion

        #region Fields

        /// <summary>
        /// Target spacing; RecalculateGridLines derives the number of grid lines as Width divided
        /// by this.
        /// </summary>
        private int _pixelsBetweenGridLines = 50;
        private int _arrowHeight = 6;
        /// <summary>
        /// Kept at half of _arrowHeight by the ArrowHeight setter; the axis line is drawn this far
        /// below Location.Y.
        /// </summary>
        private int _arrowMiddle = 3;
        /// <summary>
        /// Set by RecalculateGridLines only for steps under one minute; ReDraw and GetTextHeight
        /// both read it, so labels and reserved height use the same format.
        /// </summary>
        private bool _labelsWithSeconds = false;
        private bool _gridLineText = true;
        /// <summary>
        /// Stays null until RegionOfInterest is set; while null, RecalculateGridLines clears
        /// _gridLines and ReDraw draws no ticks.
        /// </summary>
        private DateTimeRoi? _regionOfInterest = null; 
        private DateTime[] _gridLines = null;

        #endregion

        #region Properties

        public Color ForeColor { get; set; }
        public int Width
        {
            get { return Size.Width; }
            set { Size = new Size(value, Height); }
        }
        public int Height
        {
            get { return Size.Height; }
            set { Size = new Size(Width, value); }
        }
        public Point Location { get; set; }
        public Size Size { get; set; }

        public Font Font { get; set; }
        /// <summary>
        /// X pixel where the vertical axis crosses this axis; the region's start time is mapped to
        /// this pixel.
        /// </summary>
        public int YAxesIntersects { get; set; }
        public int ArrowHeight
        {
            get { return _arrowHeight; }
            set
            {
                if (_arrowHeight != value)
                {
                    _arrowHeight = value;
                    // Integer division, e.g. 7 gives 3; the arrow head is three times this wide.
                    _arrowMiddle = _arrowHeight / 2;
                    ResizeHeight();
                }
            }
        }
        /// <summary>
        /// Offset of the axis line below the top of this control.
        /// </summary>
        public int XAxesHeight { get { return _arrowMiddle; } }
        public bool GridLineText
        {
            get { return _gridLineText; }
            set
            {
                if (_gridLineText != value)
                {
                    _gridLineText = value;
                    ResizeHeight();
                }
            }
        }
        /// <summary>
        /// Write-only; every assignment recomputes the grid lines, even with an equal value.
        /// </summary>
        public DateTimeRoi RegionOfInterest
        {
            set
            {
                _regionOfInterest = new DateTimeRoi?(value);
                RecalculateGridLines();
            }
        }
        public int PixelForRegionOfInterest
        {
            // Pixels from the crossing to the base of the arrow head, e.g. Width 500, _arrowMiddle
            // 3 and YAxesIntersects 41 give 500 - 9 - 41 = 450.
            get { return Width - (_arrowMiddle * 3) - YAxesIntersects; }
        }

        #endregion

        public XAxes(Font font)
        {
            ForeColor = Color.Black;

            Size = new Size(50, 50);
            Font = font;
        }

        public void ReDraw(Graphics g)
        {
            // The line starts slightly left of the crossing, clamped at 0; e.g. 41 - 6 + 3 = 38.
            int pixelForZero = YAxesIntersects - _arrowHeight + _arrowMiddle > 0 ? YAxesIntersects - _arrowHeight + _arrowMiddle : 0;
            g.DrawLine(new Pen(ForeColor), pixelForZero, _arrowMiddle + Location.Y, Width, _arrowMiddle + Location.Y);
            g.DrawLine(new Pen(ForeColor), YAxesIntersects, Location.Y, YAxesIntersects, _arrowHeight + Location.Y); //Arrow Stem
            // The arrow head is skipped when the control is too small to hold it.
            if (Width >= _arrowMiddle * 3 && Height >= _arrowHeight)
            {
                Point[] arrowPoints = new Point[4];
                // A triangle with its base 3 * _arrowMiddle pixels from the right edge and its tip
                // on the axis line at Width; the fourth point closes it.
                arrowPoints[0] = new Point(Width - (_arrowMiddle * 3), -1 + Location.Y);
                arrowPoints[1] = new Point(Width, _arrowMiddle + Location.Y);
                arrowPoints[2] = new Point(Width - (_arrowMiddle * 3), _arrowHeight + Location.Y);
                arrowPoints[3] = new Point(Width - (_arrowMiddle * 3), -1 + Location.Y);

                // Type 1 marks each point as a line point of the GraphicsPath.
                byte[] pointTypes = new byte[] { 1, 1, 1, 1 };

                g.FillPath(new SolidBrush(ForeColor), new GraphicsPath(arrowPoints, pointTypes));
            }
            if(_regionOfInterest.HasValue && _gridLines != null && _gridLineText)
            {
                float totalMilliSeconds = (float)_regionOfInterest.Value.RoiTimeSpan.TotalMilliseconds;
                // A zero or negative region span would give no usable scale, so ticks and labels
                // are not drawn.
                if(totalMilliSeconds <= 0)
                {
                    return;
                }
                float pixelPerMilliSecont = PixelForRegionOfInterest / totalMilliSeconds;
                if (pixelPerMilliSecont <= 0)
                {
                    return;
                }
                Console.WriteLine(_regionOfInterest.Value.Start.ToLongTimeString());
                foreach(DateTime gridTime in _gridLines)
                {
                    // E.g. 450 pixels over 60000 ms give 0.0075 px/ms, so a time 20 s after Start
                    // lands at 150 + 41 = 191.
                    float position = (float)(gridTime - _regionOfInterest.Value.Start).TotalMilliseconds * (pixelPerMilliSecont) + YAxesIntersects;
                    g.DrawLine(new Pen(ForeColor), position, _arrowMiddle + Location.Y, position, _arrowHeight + Location.Y);
                    //rotated text:
                    string gridTimeText = _labelsWithSeconds ? gridTime.ToLongTimeString() : gridTime.ToShortTimeString();
                    float   textLenght = g.MeasureString(gridTimeText, Font).Width;
                    // Shifting left and down by length / sqrt(2) makes the text, after the -45
                    // degree rotation, end exactly at the bottom of the tick.
                    PointF textStart = new PointF(position - textLenght / (float)Math.Sqrt(2), _arrowHeight + Location.Y + textLenght / (float)Math.Sqrt(2));
                    g.TranslateTransform(textStart.X, textStart.Y);
                    g.RotateTransform(-45);
                    g.DrawString(gridTimeText, Font, new SolidBrush(ForeColor), new PointF(0,0));
                    // Without the reset, the next label's translation and rotation would add to
                    // this one.
                    g.ResetTransform();
                }
            }
        }

        /// <summary>
        /// Returns the width in whole pixels of the widest label, or 0 when there are no lines or
        /// text is off; rotated labels hang below the arrow by less than this, so it is enough
        /// room.
        /// </summary>
        private int GetTextHeight()
        {
            int longestText = 0;
            if (_gridLines != null && _gridLineText)
            {
                // The 1x1 bitmap only supplies a Graphics to measure strings with.
                Graphics g = Graphics.FromImage(new Bitmap(1, 1));
                foreach (DateTime gridTime in _gridLines)
                {
                    string gridTimeText = _labelsWithSeconds ? gridTime.ToLongTimeString() : gridTime.ToShortTimeString();
                    if(longestText < (int)g.MeasureString(gridTimeText, Font).Width)
                    {
                        longestText = (int)g.MeasureString(gridTimeText, Font).Width;
                    }
                }
            }          
            return longestText;
        }

        /// <summary>
        /// Chooses a round step from the region length and the available width, aligns the first
        /// line to the next multiple of that step after Start, and fills _gridLines.
        /// </summary>
        public void RecalculateGridLines()
        {
            if(!_regionOfInterest.HasValue)
            {
                _gridLines = null;
                return;
            }
            DateTimeRoi roi = _regionOfInterest.Value;
            int gridLineCount = Width / _pixelsBetweenGridLines;
            // E.g. Width 500 gives 10 lines; a 600 s region then gives 60 s, which falls into the
            // one-minute bucket.
            int secondsBetweenTwoLines = (int)(roi.RoiTimeSpan.TotalSeconds / gridLineCount);

            DateTime firstDate = roi.Start;
            // Drops milliseconds so the following alignment works on whole seconds.
            firstDate = firstDate.AddMilliseconds(-firstDate.Millisecond);

            _gridLines = new DateTime[gridLineCount];
            _labelsWithSeconds = false;
            if(secondsBetweenTwoLines <= 5)
            {
                //Every 5 seconds:
                secondsBetweenTwoLines = 5;
                // Moves to the next multiple of 5 s, always forward: second 12 gives -2 + 5 = +3
                // (15), second 15 gives +5 (20).
                firstDate = firstDate.AddSeconds(-firstDate.Second % secondsBetweenTwoLines + secondsBetweenTwoLines);
                _labelsWithSeconds = true;
            }
            else if(secondsBetweenTwoLines > 5 && secondsBetweenTwoLines <= 10)
            {
                //Every 10 seconds:
                secondsBetweenTwoLines = 10;
                firstDate = firstDate.AddSeconds(-firstDate.Second % secondsBetweenTwoLines + secondsBetweenTwoLines);
                _labelsWithSeconds = true;
            }
            else if (secondsBetweenTwoLines > 10 && secondsBetweenTwoLines <= 30)
            {
                //Every 30 seconds:
                secondsBetweenTwoLines = 30;
                firstDate = firstDate.AddSeconds(-firstDate.Second % secondsBetweenTwoLines + secondsBetweenTwoLines);
                _labelsWithSeconds = true;
            }
            else if (secondsBetweenTwoLines > 30 && secondsBetweenTwoLines <= 60)
            {
                //Every 1 minute:
                secondsBetweenTwoLines = 60;
                // Truncate to the minute and step forward one, e.g. 10:23:45 becomes 10:24:00.
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(1);
            }
            else if (secondsBetweenTwoLines > 60 && secondsBetweenTwoLines <= 300)
            {
                //Every 5 minutes:
                secondsBetweenTwoLines = 300;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                // E.g. 10:23 gives -3 + 5 = +2 minutes, so the first line is 10:25.
                firstDate = firstDate.AddMinutes(-firstDate.Minute % 5 + 5);
            }
            else if (secondsBetweenTwoLines > 300 && secondsBetweenTwoLines <= 600)
            {
                //Every 10 minutes:
                secondsBetweenTwoLines = 600;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(-firstDate.Minute % 10 + 10);
            }
            else if (secondsBetweenTwoLines > 600 && secondsBetweenTwoLines <= 900)
            {
                //Every 15 minutes:
                secondsBetweenTwoLines = 900;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(-firstDate.Minute % 15 + 15);
            }
            else if (secondsBetweenTwoLines > 900 && secondsBetweenTwoLines <= 1800)
            {
                //Every 30 minutes:
                secondsBetweenTwoLines = 1800;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(-firstDate.Minute % 30 + 30);
            }
            else if (secondsBetweenTwoLines > 1800 && secondsBetweenTwoLines <= 3600)
            {
                //Every 1 hour:
                secondsBetweenTwoLines = 3600;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(-firstDate.Minute);
                // Hour % 1 is always 0, so this moves to the next full hour.
                firstDate = firstDate.AddHours(-firstDate.Hour % 1 + 1);
            }
            else if (secondsBetweenTwoLines > 3600 && secondsBetweenTwoLines <= 7200)
            {
                //Every 2 hours:
                secondsBetweenTwoLines = 7200;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(-firstDate.Minute);
                firstDate = firstDate.AddHours(-firstDate.Hour % 2 + 2);
            }
            else if (secondsBetweenTwoLines > 7200 && secondsBetweenTwoLines <= 18000)
            {
                //Every 5 hours:
                secondsBetweenTwoLines = 18000;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(-firstDate.Minute);
                firstDate = firstDate.AddHours(-firstDate.Hour % 5 + 5);
            }
            else if (secondsBetweenTwoLines > 18000 && secondsBetweenTwoLines <= 36000)
            {
                //Every 10 hours:
                secondsBetweenTwoLines = 36000;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(-firstDate.Minute);
                firstDate = firstDate.AddHours(-firstDate.Hour % 10 + 10);
            }
            else if (secondsBetweenTwoLines > 36000)
            {
                //Maximum 24 Hours:
                secondsBetweenTwoLines = 86400;
                firstDate = firstDate.AddSeconds(-firstDate.Second);
                firstDate = firstDate.AddMinutes(-firstDate.Minute);
                // Hour % 24 equals Hour, so this always moves to the next midnight.
                firstDate = firstDate.AddHours(-firstDate.Hour % 24 + 24);
            }

            // When Width is under 50 pixels the array has no entries and stays empty.
            if (_gridLines.Length != 0)
            {
                _gridLines[0] = firstDate;
                for (int i = 1; i < _gridLines.Length; i++)
                {
                    // The array length stays Width / 50 whatever step was chosen, so rounding the
                    // step up widens the time span the lines cover.
                    _gridLines[i] = firstDate.AddSeconds(secondsBetweenTwoLines * i);
                }
            }
            if(GridLinesChanged != null)
            {
                GridLinesChanged(this, new EventArgs<DateTime[]>(_gridLines));
            }
            // Must run last: it measures the new labels using the freshly chosen
            // _labelsWithSeconds.
            ResizeHeight();
        }

        /// <summary>
        /// Height is the arrow plus room for the widest rotated label; HeightChanged fires only on
        /// an actual change.
        /// </summary>
        private void ResizeHeight()
        {
            int newHeight = _arrowHeight + GetTextHeight();
            if (Size.Height != newHeight)
            {
                Size = new Size(Size.Width, newHeight);
                if (HeightChanged != null)
                {
                    HeightChanged(this, new EventArgs<int>(Height));
                }
            }
        }
    }
}
