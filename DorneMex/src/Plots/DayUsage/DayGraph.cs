/*
 * A WinForms control that draws one day's therapy intervals as coloured horizontal spans. It
 * switches between a noon-to-noon window and a midnight-to-midnight window, and lets the user
 * hover, pick and drag a highlighted region. Setting Day and then Therapies or
 * TherapiesWithContinuousData fills per-view arrays, and the view flag picks which pair is active.
 * Painting maps times to pixels using the scale that OnResize computes. Mouse handlers turn the
 * cursor's x position into a time, then update the preview index, the selected region or an active
 * drag, and raise events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuatenoCursors = DorneMex.Cursors.QuatenoCursors;
using ExchangeData;
using ExchangeData.EventArgs;

namespace DorneMex.Plots.DayUsage {
    public class DayGraph : UserControl {
        public Boolean HasCurrentlyTherapies {
            get { return _therapies.Length > 0; }
        }

        public bool HasCurrentlyTherapiesWithDetails {
            get { return _therapiesWithContinuousData.Length > 0; }
        }
        /// <summary>
        /// Preview is kept as an index into the active continuous-data array, not as a copy. The
        /// setter looks up an equal element. If none is equal, including when null is passed, the
        /// preview is cleared, and the control repaints only when the index actually changes.
        /// </summary>
        public DateTimeRoi? PreviewOfInterest {
            get { return _previewRegionOfInterest != -1 ? _therapiesWithContinuousData[_previewRegionOfInterest] : (DateTimeRoi?)null; }
            set {
                if (!value.HasValue && _previewRegionOfInterest != -1) {
                    _previewRegionOfInterest = -1;
                    Refresh();
                    return;
                }
                for (int i = 0; i < _therapiesWithContinuousData.Length; i++) {
                    if (value == _therapiesWithContinuousData[i]) {
                        if (_previewRegionOfInterest != i) {
                            _previewRegionOfInterest = i;
                            Refresh();
                        }
                        return;
                    }
                }
                if (_previewRegionOfInterest != -1) {
                    _previewRegionOfInterest = -1;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// -1 means no preview; any other value indexes _therapiesWithContinuousData.
        /// </summary>
        private int _previewRegionOfInterest = -1;

        public DateTimeRoi? RegionOfInterest {
            get {
                return _regionOfInterest;
            }
            // Accepts a region only if it overlaps the visible 24-hour window (starts in it, ends
            // in it, or spans it entirely); otherwise the selection becomes null, and the control
            // repaints only when the stored value changes.
            set {
                DateTimeRoi? oldRegionOfInterest = _regionOfInterest;
                if (value.HasValue) {
                    // In the noon-to-noon view the window starts at _day, which is always 12:00;
                    // in the other view it starts twelve hours earlier, at midnight of the same
                    // date.
                    DateTime start = _show12To12View ? _day : _day.AddHours(-12);
                    DateTime end = start.AddDays(1);
                    if ((value.Value.Start >= start && value.Value.Start <= end) ||
                        (value.Value.End >= start && value.Value.End <= end) ||
                        (value.Value.Start < start && value.Value.End > end)) {
                        _regionOfInterest = value;
                    } else {
                        _regionOfInterest = null;
                    }
                } else {
                    _regionOfInterest = null;
                }

                if (oldRegionOfInterest != _regionOfInterest) {
                    Refresh();
                }
            }
        }

        public DateTime Day {
            get { return _day; }
            set {
                // Drops minutes, seconds and milliseconds, then forces the hour to 12, so
                // 08:47:13.250 becomes 12:00:00.000 of the same date.
                _day = value.AddMilliseconds(-value.Millisecond - value.Second * 1000 - value.Minute * 60 * 1000);
                _day = _day.AddHours(12 - _day.Hour);
                // Reassigning the getter's own result re-filters the therapies of the current view
                // against the new day and refreshes the derived state.
                Therapies = Therapies;
            }
        }

        public IEnumerable<DateTimeRoi> TherapiesWithContinuousData {
            get { return new List<DateTimeRoi>(_therapiesWithContinuousData); }
            // Splits the input into the two view arrays; a therapy overlapping both windows lands
            // in both. The current preview is read before the arrays change and written back
            // afterwards, so it survives only if an equal region is still visible.
            set {
                List<DateTimeRoi> therapies12To12 = new List<DateTimeRoi>();
                List<DateTimeRoi> therapies0To24 = new List<DateTimeRoi>();

                DateTimeRoi day12To12 = new DateTimeRoi(_day, TimeSpan.FromDays(1));
                DateTimeRoi day0To24 = new DateTimeRoi(_day.AddHours(-12), TimeSpan.FromDays(1));

                foreach (DateTimeRoi therapy in value) {
                    if (day12To12.HasPartsInRegion(therapy)) {
                        therapies12To12.Add(therapy);
                    }

                    if (day0To24.HasPartsInRegion(therapy)) {
                        therapies0To24.Add(therapy);
                    }
                }

                DateTimeRoi? preview = PreviewOfInterest;
                _therapies12To12WithContinuousData = therapies12To12.ToArray();
                _therapies0To24WithContinuousData = therapies0To24.ToArray();
                _therapiesWithContinuousData = _show12To12View ? _therapies12To12WithContinuousData : _therapies0To24WithContinuousData;
                PreviewOfInterest = preview;

                SetBackColorDependingOnTherapies();
                Refresh();
            }
        }

        public IEnumerable<DateTimeRoi> Therapies {
            get { return new List<DateTimeRoi>(_therapies); }
            // Same split as TherapiesWithContinuousData. HasCurrentlyTherapies is sampled before
            // the active array is swapped, so the change event fires only when the view goes from
            // empty to non-empty or the reverse.
            set {
                List<DateTimeRoi> therapies12To12 = new List<DateTimeRoi>();
                List<DateTimeRoi> therapies0To24 = new List<DateTimeRoi>();

                DateTimeRoi day12To12 = new DateTimeRoi(_day, TimeSpan.FromDays(1));
                DateTimeRoi day0To24 = new DateTimeRoi(_day.AddHours(-12), TimeSpan.FromDays(1));

                foreach (DateTimeRoi therapy in value) {
                    if (day12To12.HasPartsInRegion(therapy)) {
                        therapies12To12.Add(therapy);
                    }

                    if (day0To24.HasPartsInRegion(therapy)) {
                        therapies0To24.Add(therapy);
                    }
                }

                _therapies12To12 = therapies12To12.ToArray();
                _therapies0To24 = therapies0To24.ToArray();

                Boolean currentHasTherapies = HasCurrentlyTherapies;
                _therapies = _show12To12View ? _therapies12To12 : _therapies0To24;

                SetBackColorDependingOnTherapies();
                if (currentHasTherapies != HasCurrentlyTherapies) {
                    if (HasCurrentlyTherapiesChanged != null) {
                        HasCurrentlyTherapiesChanged(this, new EventArgs<bool>(HasCurrentlyTherapies));
                    }
                }
                Refresh();
            }
        }

        public bool Show12To12View {
            get { return _show12To12View; }
            // Only a real change does work. The active arrays are swapped, then preview and
            // selection are reassigned through their setters, which drops either one if it does
            // not fall in the new window.
            set {
                if (_show12To12View != value) {
                    _show12To12View = value;
                    DateTimeRoi? preview = PreviewOfInterest;
                    DateTimeRoi? region = RegionOfInterest;

                    Boolean currentHasTherapies = HasCurrentlyTherapies;

                    if (_show12To12View) {
                        _therapies = _therapies12To12;
                        _therapiesWithContinuousData = _therapies12To12WithContinuousData;
                    } else {
                        _therapies = _therapies0To24;
                        _therapiesWithContinuousData = _therapies0To24WithContinuousData;
                    }

                    PreviewOfInterest = preview;
                    RegionOfInterest = region;
                    SetBackColorDependingOnTherapies();
                    if (currentHasTherapies != HasCurrentlyTherapies && HasCurrentlyTherapiesChanged != null) {
                        HasCurrentlyTherapiesChanged(this, new EventArgs<bool>(HasCurrentlyTherapies));
                    }
                    Refresh();
                }
            }
        }

        public event EventHandler<EventArgs<Boolean>> HasCurrentlyTherapiesChanged;

        public event EventHandler<DateTimeRoiEventArgs> RegionOfInterestSelected;
        public event EventHandler<DateTimeRoiEventArgs> RegionOfInterestPreview;
        public event EventHandler<MouseLeftDuringROIDragEventArgs> MouseLeftDuringROIDrag;

        public Color ColorOfTherapies { get; set; }
        public Color ColorOfSelectedRegion { get; set; }
        public Color ColorOfPreviewRegion { get; set; }
        public Color BackColorOfDaysWithTherapy { get; set; }
        public Color BackColorOfDaysWithoutTherapy { get; set; }
        public Color ColorOfTherapiesWithContinuousData { get; set; }

        /// <summary>
        /// Always normalised to 12:00 by the Day setter; both windows are derived from it.
        /// </summary>
        private DateTime _day;
        private DateTimeRoi? _regionOfInterest;
        /// <summary>
        /// Each pair of arrays holds the therapies that overlap the noon-to-noon or
        /// midnight-to-midnight window; _therapies and _therapiesWithContinuousData point at
        /// whichever pair Show12To12View selects.
        /// </summary>
        private DateTimeRoi[] _therapies12To12;
        private DateTimeRoi[] _therapies12To12WithContinuousData;
        private DateTimeRoi[] _therapies0To24;
        private DateTimeRoi[] _therapies0To24WithContinuousData;
        private DateTimeRoi[] _therapies;
        private DateTimeRoi[] _therapiesWithContinuousData;

        private bool _show12To12View = true;

        /// <summary>
        /// Non-null only while the selected region is being dragged; it holds the region's duration
        /// and the grab offset from its start.
        /// </summary>
        private ScrollRegionOfInterestInformation _scrollInformation;

        /// <summary>
        /// Both are set in OnResize and stay zero until the first resize.
        /// </summary>
        private float _secondsPerPixel;
        private float _pixelPerHour;
        private const int SECONDS_PER_DAY = 60 * 60 * 24;
        private const int SECONDS_PER_HOUR = 3600;

        private IContainer components;

        public DayGraph() {
            Init();
        }

        public DayGraph(DateTime day) {
            Init();
            // Goes through the Day setter so the given time is normalised to noon and the empty
            // therapy arrays are filtered against it.
            Day = day;
        }

        /// <summary>
        /// Diese Methode wird in jedem Konstruktor aufgerufen
        /// </summary>
        private void Init() {
            // BackColorOfDaysWithoutTherapy is copied from BackColor before BackColor is made
            // transparent, so days without therapy show the designer's back colour and not
            // transparency.
            InitializeComponent();
            ColorOfTherapies = Color.Gray;
            ColorOfTherapiesWithContinuousData = Color.Green;
            ColorOfSelectedRegion = Color.FromArgb(128, Color.Red);
            ColorOfPreviewRegion = Color.Blue;
            BackColorOfDaysWithoutTherapy = BackColor;
            BackColorOfDaysWithTherapy = Color.LightGray;

            // WinForms accepts a transparent BackColor only when SupportsTransparentBackColor is
            // enabled, so this call must precede the next line.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            // Empty arrays let painting, the getters and the emptiness checks run before any
            // therapies are assigned.
            _therapies12To12 = new DateTimeRoi[0];
            _therapies12To12WithContinuousData = new DateTimeRoi[0];
            _therapies0To24 = new DateTimeRoi[0];
            _therapies0To24WithContinuousData = new DateTimeRoi[0];
            _therapies = new DateTimeRoi[0];
            _therapiesWithContinuousData = new DateTimeRoi[0];
        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            // Takes keyboard focus as soon as the pointer enters the control.
            Focus();
        }

        /// <summary>
        /// Draw order sets layering: plain therapies, then continuous-data therapies over them,
        /// then the selected region, then the preview on top, and finally the hour grid lines.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);


            foreach (DateTimeRoi region in _therapies) {
                PaintRegionOfInterest(e.Graphics, region, ColorOfTherapies);
            }

            foreach (DateTimeRoi region in _therapiesWithContinuousData) {
                PaintRegionOfInterest(e.Graphics, region, ColorOfTherapiesWithContinuousData);
            }

            if (_regionOfInterest.HasValue) {
                PaintRegionOfInterest(e.Graphics, _regionOfInterest.Value, ColorOfSelectedRegion);
            }

            if (_previewRegionOfInterest != -1) {
                PaintRegionOfInterest(e.Graphics, _therapiesWithContinuousData[_previewRegionOfInterest], ColorOfPreviewRegion);
            }

            Pen penHourLine = new Pen(ForeColor);
            // Before the first resize the hour spacing is zero, and a zero step would make the
            // grid loop below never end.
            if (_pixelPerHour < 1) {
                _pixelPerHour = 1;
            }

            for (float i = 0; i < Width; i += _pixelPerHour) {
                e.Graphics.DrawLine(penHourLine, i, 0, i, Height);
            }
            penHourLine.Dispose();
        }

        /// <summary>
        /// Converts a region into a pixel span for the active window and clips it to the control;
        /// nothing is drawn unless start is left of end. Example with Width 241: 360 seconds per
        /// pixel, so in the noon-to-noon view a start at 15:00 on the day gives (54000 − 43200) /
        /// 360 = 30 px, and 03:00 on the next day gives 10800 / 360 + 120 = 150 px.
        /// </summary>
        private void PaintRegionOfInterest(Graphics g, DateTimeRoi region, Color color) {
            int start = 0;
            int end = 0;

            if (_show12To12View) {
                // A start before noon on the day, or on any other date, leaves start at 0,
                // clipping the span to the left edge.
                if(region.Start.DayOfYear == Day.DayOfYear) {
                    if(region.Start.TimeOfDay.TotalSeconds > 43200) {
                        start = (int) ((region.Start.TimeOfDay.TotalSeconds - 43200) / _secondsPerPixel);
                    }
                }else if(region.Start.Date == Day.Date.AddDays(1)) {
                    // Times on the following day are placed after the midday mark, whose left half
                    // covers the afternoon of the day.
                    start = (int) (region.Start.TimeOfDay.TotalSeconds / _secondsPerPixel) + Width/2;
                }

                if(region.End.DayOfYear == Day.DayOfYear) {
                    end = (int) ((region.End.TimeOfDay.TotalSeconds - 43200) / _secondsPerPixel);
                } else if(region.End.Date == Day.Date.AddDays(1)) {
                    // Ending after noon on the next day, or on any later date, runs past the
                    // window and is clipped to the right edge.
                    if(region.End.TimeOfDay.TotalSeconds > 43200) {
                        end = Width;
                    }else {
                        end = (int) (region.End.TimeOfDay.TotalSeconds / _secondsPerPixel) + Width/2;
                    }
                }else if(region.End.Date > Day.Date.AddDays(1)) {
                    end = Width;
                }
            } else {
                // Midnight-to-midnight view: starts on other dates clip to 0 and ends on other
                // dates clip to Width.
                if(region.Start.DayOfYear == _day.DayOfYear) {
                    start = (int) (region.Start.TimeOfDay.TotalSeconds / _secondsPerPixel);
                }

                if(region.End.DayOfYear == _day.DayOfYear) {
                    end = (int) (region.End.TimeOfDay.TotalSeconds / _secondsPerPixel);
                } else {
                    end = Width;
                }
            }

            if (start < end) {
                g.FillRectangle(new SolidBrush(color), start, 0, end - start, Height);
            }
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // Dividing by Width − 1 makes the last pixel column correspond to exactly 24 hours.
            // With Width 241 this gives 360 seconds per pixel and 10 pixels per hour.
            _secondsPerPixel = (float)SECONDS_PER_DAY / (Width - 1);
            _pixelPerHour = SECONDS_PER_HOUR / _secondsPerPixel;
            Refresh();
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Converts the pointer's x position to a time inside the visible window; OnMouseDown
            // does the same.
            DateTime time = _show12To12View ? Day : Day.AddHours(-12);
            Int32 x = PointToClient(Cursor.Position).X;
            time = time.AddSeconds(x * _secondsPerPixel);

            if (_scrollInformation == null) {
                // is there an ROI and is the mouse pointer hovering it?
                if (_regionOfInterest.HasValue) {
                    // Hovering over the selected region shows the hand cursor and suppresses any
                    // preview, so no other region is highlighted beneath it.
                    if (_regionOfInterest.Value.IsTimeInRegion(time)) {
                        Cursor = QuatenoCursors.Hand;
                        if (_previewRegionOfInterest != -1) {
                            _previewRegionOfInterest = -1;
                            Refresh();
                        }
                        return;
                    }
                    Cursor = System.Windows.Forms.Cursors.Default;
                }
            } else {
                // Leaving the control mid-drag releases the capture, hands the drag state and the
                // screen position to MouseLeftDuringROIDrag subscribers, and ends the drag here.
                if (!ClientRectangle.Contains(e.Location)) {
                    Capture = false;
                    if (MouseLeftDuringROIDrag != null) {
                        MouseLeftDuringROIDrag(this, new MouseLeftDuringROIDragEventArgs(_scrollInformation, PointToScreen(e.Location)));
                    }
                    _scrollInformation = null;
                    Cursor = System.Windows.Forms.Cursors.Default;
                    return;
                }
                // Keeps the grab offset under the pointer, so the region moves with the mouse
                // without jumping, and reports each new position through RegionOfInterestSelected.
                _regionOfInterest = new DateTimeRoi(time - _scrollInformation.PositionOfMouse, _scrollInformation.DurationOfROI);
                if (RegionOfInterestSelected != null) {
                    RegionOfInterestSelected(this, new DateTimeRoiEventArgs(_regionOfInterest.Value));
                }
                Refresh();
                return;
            }

            Boolean found = false;
            Int32 oldPreviewRoi = _previewRegionOfInterest;
            // The first continuous-data therapy under the pointer becomes the preview, unless it
            // equals the selected region; in that case the loop stops and no preview is set.
            for (int i = 0; i < _therapiesWithContinuousData.Length; i++) {
                if (_therapiesWithContinuousData[i].IsTimeInRegion(time)) {
                    DateTimeRoi newPreview = _therapiesWithContinuousData[i];
                    if (newPreview == _regionOfInterest)
                        break;
                    _previewRegionOfInterest = i;
                    found = true;
                    break;
                }
            }

            if (!found) {
                _previewRegionOfInterest = -1;
            }

            if (_previewRegionOfInterest != oldPreviewRoi) {
                if (RegionOfInterestPreview != null) {
                    if (_previewRegionOfInterest == -1) {
                        // A zero-length region at _day tells subscribers that no preview is
                        // active.
                        RegionOfInterestPreview(this, new DateTimeRoiEventArgs(new DateTimeRoi(_day, new TimeSpan(0))));
                    } else {
                        RegionOfInterestPreview(this, new DateTimeRoiEventArgs(_therapiesWithContinuousData[_previewRegionOfInterest]));
                    }
                }
                Refresh();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            if (_regionOfInterest.HasValue) {
                DateTime time = _show12To12View ? Day : Day.AddHours(-12);
                int x = PointToClient(Cursor.Position).X;
                time = time.AddSeconds(x * _secondsPerPixel);

                // Pressing inside the selected region starts a drag and records its duration and
                // where inside it the pointer grabbed.
                if (_regionOfInterest.Value.IsTimeInRegion(time)) {
                    TimeSpan positionOfMouse = time - _regionOfInterest.Value.Start;
                    _scrollInformation = new ScrollRegionOfInterestInformation(_regionOfInterest.Value.RoiTimeSpan, positionOfMouse);
                    Cursor = QuatenoCursors.Grab;
                }
            }

            // A hovered preview is promoted to the selection, and the event is raised only if this
            // changes the selected value.
            if (_previewRegionOfInterest != -1) {
                DateTimeRoi? lastROI = _regionOfInterest;
                _regionOfInterest = _therapiesWithContinuousData[_previewRegionOfInterest];

                if (_regionOfInterest.HasValue) {
                    if (lastROI != _regionOfInterest && RegionOfInterestSelected != null) {
                        RegionOfInterestSelected(this, new DateTimeRoiEventArgs(_regionOfInterest.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Clears any preview, reports it as the zero-length region at _day as OnMouseMove does,
        /// and resets the cursor.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) {
            if (_previewRegionOfInterest != -1) {
                _previewRegionOfInterest = -1;
                if (RegionOfInterestPreview != null) {
                    RegionOfInterestPreview(this, new DateTimeRoiEventArgs(new DateTimeRoi(_day, new TimeSpan(0))));
                }
                Refresh();
            }
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Ends a drag; the region already sits where the last move left it.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            if (_scrollInformation != null) {
                _scrollInformation = null;
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Installs drag state supplied by the caller, for example from MouseLeftDuringROIDrag, and
        /// captures the mouse so moves keep arriving even outside the control.
        /// </summary>
        internal void SetROIDragInformation(ScrollRegionOfInterestInformation dragInformation) {
            Capture = true;
            _scrollInformation = dragInformation;
        }

        /// <summary>
        /// Clears the selection silently; RegionOfInterestSelected is not raised.
        /// </summary>
        public void ClearRegionOfInterest() {
            _regionOfInterest = null;
            Refresh();
        }

        public void ClearPreviewOfInterest() {
            _previewRegionOfInterest = -1;
            Refresh();
        }

        /// <summary>
        /// Returns hour boundaries in pixels: with 10 pixels per hour and Width 241 the result is
        /// 0, 10, …, 240. Slots the loop does not reach stay 0.
        /// </summary>
        public Int32[] GetXPositionsOfHours() {
            Int32[] positions = new Int32[25];
            if(_pixelPerHour <= 0) {
                _pixelPerHour = 1;
            }
            Int32 c = 0;
            for (float i = 0; i < Width; i += _pixelPerHour) {
                positions[c++] = (Int32)i;
            }
            return positions;
        }

        public void RemoveTherapies(List<DateTimeRoi> therapies) {
            // Merges both view arrays without duplicates, removes the given regions (one equal
            // occurrence each), then reassigns Therapies, which splits the remainder into views
            // again and raises the change event if needed.
            List<DateTimeRoi> therapyList = new List<DateTimeRoi>(_therapies0To24);

            foreach(DateTimeRoi roi in _therapies12To12) {
                if (!therapyList.Contains(roi)) {
                    therapyList.Add(roi);
                }
            }

            foreach(DateTimeRoi remove in therapies) {
                therapyList.Remove(remove);
            }
            Therapies = therapyList;
        }

        /// <summary>
        /// Returns the index of the first therapy in the current view's array that contains the
        /// time, or -1 when there is none.
        /// </summary>
        private int GetTherapyIndexToTime(DateTime time) {
            DateTimeRoi[] currentViewTherapies = (Show12To12View ? _therapies12To12 : _therapies0To24);
            for(int i = 0; i < currentViewTherapies.Length; i++) {
                if (currentViewTherapies[i].IsTimeInRegion(time)) {
                    return i;
                }
            }
            return -1;
        }

        private void SetBackColorDependingOnTherapies() {
            // The day counts as having therapy if either kind of array for the current view is
            // non-empty.
            if (_therapies.Length > 0 || _therapiesWithContinuousData.Length > 0) {
                BackColor = BackColorOfDaysWithTherapy;
            } else {
                BackColor = BackColorOfDaysWithoutTherapy;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // DayGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(250, 0);
            this.Name = "DayGraph";
            this.Size = new System.Drawing.Size(250, 150);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
