/*
 * Shows one event track of a time-based view: a name panel docked on the left and, to its right,
 * orange bars for each event interval that overlaps the visible time window. Setting CenterTime or
 * VisibleTimeSpan recomputes the window borders and converts the stored intervals into x
 * coordinates between the name panel's right edge and the control's right edge. Both setters then
 * repaint. SetCurveInfoData only stores the intervals, so bars for new data appear after the next
 * change of either time property. The visible span stays zero until VisibleTimeSpan is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ExchangeData;
using ExchangeData.Enums;

namespace easySET.Views.ContinuousDataViews
{
    public partial class CurveEventInfoView : UserControl
    {
        private DateTime _centerTime;
        private TimeSpan _visibleTimeSpan;

        private DateTime _leftBorderTimeValue;
        private DateTime _rightBordeTimeValue;

        private readonly Color _eventRectColor = EasySetTheme.Orange;

        private IList<DateTimeRoi> _eventHistoryData;
        private string _eventName;
        private List<CurveEventInfoPaintingData> _eventPaintingList = new List<CurveEventInfoPaintingData>();

        public DataName EventDataName { get; set; }
        public string DiagramName { get { return _eventName; } }

        /// <summary>
        /// Resizing the name panel here does not recompute the cached bar coordinates; they follow
        /// the new width only after the next time change.
        /// </summary>
        public int LeftPanelWidth { get => _curveInfoViewName.Width; set => _curveInfoViewName.Width = value; }
        public int PreferredLeftPanelWidth { get => _curveInfoViewName.PreferredWidth; }

        public DateTime CenterTime
        {
            set
            {
                // An unchanged center skips recalculation and repaint; VisibleTimeSpan has no such
                // check and always recomputes.
                if (_centerTime == value)
                {
                    return;
                }

                _centerTime = value;
                CalcLeftRightTimeBorders();
                this._eventPaintingList = CalcPaintingData(_curveInfoViewName.Width, this.Width);
                this.Refresh();
            }
        }

        public TimeSpan VisibleTimeSpan
        {
            set
            {
                this._visibleTimeSpan = value;
                CalcLeftRightTimeBorders();
                this._eventPaintingList = CalcPaintingData(_curveInfoViewName.Width, this.Width);
                this.Refresh();
            }
        }

        public CurveEventInfoView()
        {
            this.InitializeComponent();
            this._centerTime = new DateTime(2016, 1, 29, 12, 0, 0);
        }

        public void UpdateTranslation()
        {
            // Bars computed afterwards carry this translated name.
            _eventName = LookupTablesXml.TranslationMapping.GetTranslation(EventDataName);
            _curveInfoViewName.CurveInfoName = _eventName;
        }

        public void SetCurveInfoData(IList<DateTimeRoi> curveInfoViewData)
        {
            // Stored as is; nothing is recalculated or repainted here.
            this._eventHistoryData = curveInfoViewData;
        }

        public List<CurveEventInfoPaintingData> CalcPaintingData(float leftBorder, float rightBorder)
        {
            List<CurveEventInfoPaintingData> retVal = new List<CurveEventInfoPaintingData>();
            if (this._eventHistoryData == null)
            {
                return retVal;
            }
            foreach (DateTimeRoi dataPoint in this._eventHistoryData)
            {
                // Any overlap keeps an interval, including ones that start before or end after the
                // window, whose coordinates then fall outside the pixel range.
                if ((dataPoint.Start <= this._rightBordeTimeValue) && (dataPoint.End >= this._leftBorderTimeValue))
                {
                    // Linear mapping: x = left + (t − window start) in seconds × pixel width /
                    // visible seconds; for example, panel 200, width 800 and a 600 s span put an
                    // event 150 s after window start at 200 + 150 × 600 / 600 = 350.
                    var coordFrom = leftBorder + (float)(dataPoint.Start.Subtract(this._leftBorderTimeValue).TotalSeconds
                             * (rightBorder - leftBorder) / this._visibleTimeSpan.TotalSeconds);

                    var coordTill = leftBorder + (float)(dataPoint.End.Subtract(this._leftBorderTimeValue).TotalSeconds
                        * (rightBorder - leftBorder) / this._visibleTimeSpan.TotalSeconds);

                    var paintInfo = new CurveEventInfoPaintingData(_eventName, coordFrom, coordTill);
                    retVal.Add(paintInfo);
                }
            }

            return retVal;
        }

        private void CalcLeftRightTimeBorders()
        {
            // The window is centered, with half the span on each side; center 12:00 with a
            // one-hour span gives 11:30 to 12:30.
            _leftBorderTimeValue = _centerTime.Subtract(TimeSpan.FromSeconds(_visibleTimeSpan.TotalSeconds / 2));
            _rightBordeTimeValue = _centerTime.Add(TimeSpan.FromSeconds(_visibleTimeSpan.TotalSeconds / 2));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            //Calc Bars to Paint

            using (var cursorBrush = new SolidBrush(this._eventRectColor))
            {
                foreach (CurveEventInfoPaintingData paintInfo in this._eventPaintingList)
                {
                    // Painting stops at the first bar that starts beyond the right edge, so
                    // entries after it in the list are not drawn.
                    if (paintInfo.XcoordFrom > this.Width)
                    {
                        break;
                    }

                    // Bars fill the full height; parts left of the panel's edge lie beneath the
                    // docked name panel.
                    var paintingArea = new RectangleF(paintInfo.XcoordFrom, 0, (paintInfo.XcoordTill - paintInfo.XcoordFrom), this.Height);
                    g.FillRectangle(cursorBrush, paintingArea);
                }
            }

            using (var pe = new Pen(EasySetTheme.DarkGrey, 1f))
            {
                // The bottom separator spans only the bar area, starting at the name panel's right
                // edge.
                g.DrawLine(pe, this.LeftPanelWidth, this.Height - 1, this.Width, this.Height - 1);
            }
        }
    }

    /// <summary>
    /// Holds one bar's pixel range and event name, fixed at construction.
    /// </summary>
    public class CurveEventInfoPaintingData
    {
        public float XcoordFrom { get; }
        public float XcoordTill { get; }
        public string EventName { get; }

        public CurveEventInfoPaintingData(string eventName, float xCoordFrom, float xCoordTill)
        {
            this.EventName = eventName;
            this.XcoordFrom = xCoordFrom;
            this.XcoordTill = xCoordTill;
        }
    }
}
