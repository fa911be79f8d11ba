/*
 * Draws a skinned vertical scroll bar and turns mouse input into an integer Value between Minimum
 * and Maximum, raising Scroll when that value changes. CalcStretchableValues derives the track,
 * thumb and travel sizes from Height and Maximum, and CalcThumbTopPixelValue maps Value to the
 * thumb's pixel offset; both run again on resize and when Maximum changes. Each mouse event sets
 * region flags through IdentifyMousePosition and swaps in normal, hover or pressed images through
 * UpdatePictures. It then either drags the thumb through MoveThumb or steps it through
 * HandleUserClickAction and ScrollUpOrDown, and a timer repeats the step while the button is held.
 * Every move writes a pixel position and converts it back to Value, and OnPaint draws from the
 * shared _cur images and _thumbTop.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DorneMex.Properties;

namespace DorneMex.LayoutControls.QuatenoScrollBar
{
    /// <summary>
    /// Vertical twin of QuatenoHScrollBar: up arrow, thumb of five images (top, top span, middle,
    /// bottom span, bottom) and down arrow, drawn over the channel colour.
    /// </summary>
    [Designer(typeof(ScrollbarControlDesigner))]
    public class QuatenoVScrollBar : UserControl
    {
        #region QuatenoScrollBar variables

        private int _largeChange;
        private int _smallChange;
        private int _minimum;
        private int _maximum;
        private int _value;
        /// <summary>
        /// Offset of the press point below the thumb's top edge, captured on mouse down so that a
        /// drag keeps the same point of the thumb under the cursor.
        /// </summary>
        private int _thumbClickPoint;
        /// <summary>
        /// Thumb top in pixels, measured from the bottom of the up arrow and kept between 0 and
        /// _movableTrackHeight; the arrow height is added wherever it becomes a client coordinate.
        /// </summary>
        private float _thumbTop;
        private int _minThumbHeight;
        /// <summary>
        /// Thumb height as computed; _nThumbHeight is its truncated value, used for hit testing and
        /// for the travel.
        /// </summary>
        private float _fThumbHeight;
        private int _nThumbHeight;
        private int _trackHeight;
        /// <summary>
        /// Pixels the thumb can travel, which is the track height minus the thumb height. Pixel
        /// positions are divided by it, so the drag and step code do nothing while it is 0.
        /// </summary>
        private int _movableTrackHeight;
        /// <summary>
        /// Maximum minus Minimum: the number of value units spread over _movableTrackHeight.
        /// </summary>
        private int _nRealRange;
        /// <summary>
        /// Pixels per SmallChange, kept in step by the SmallChange setter and by
        /// CalcStretchableValues.
        /// </summary>
        private float _pixelSmallChange;

        /// <summary>
        /// Chooses the step ScrollUpOrDown uses: true for arrow presses (SmallChange) and false for
        /// track presses (page step).
        /// </summary>
        private bool _scrollSmallChange = true;
        private const int FirstRepeatInterval = 500;
        /// <summary>
        /// Delay between repeated steps once the first 500 ms wait has passed.
        /// </summary>
        private int _repeatInterval = 10;
        public event EventHandler Scroll;

        private Timer _mousePressedTimer;

        private bool _mouseIsInUpArrowRegion;
        private bool _mouseIsInDownArrowRegion;
        private bool _mouseIsInTopTrackRegion;
        private bool _mouseIsInThumbRegion;
        private bool _mouseIsInBottomTrackRegion;
        /// <summary>
        /// Set once the pointer is on the thumb while the button is down, and cleared only on mouse
        /// up. It keeps the drag and the pressed thumb images going after the pointer slips off the
        /// thumb.
        /// </summary>
        private bool _cursorIsMoving;

        /// <summary>
        /// Images currently painted. UpdatePictures points them at the normal, hover or pressed
        /// skin images, and OnPaint paints nothing while any of them is null.
        /// </summary>
        private Image _curUpArrowImage;
        private Image _curDownArrowImage;
        private Image _curThumbTopImage;
        private Image _curThumbTopSpanImage;
        private Image _curThumbMiddleImage;
        private Image _curThumbBottomSpanImage;
        private Image _curThumbBottomImage;

        private bool _mousePressed;

        #endregion

        #region QuatenoScrollBar constructors

        public QuatenoVScrollBar()
        {
            InitializeComponent();
            // The control repaints on every resize and paints into an off-screen buffer, so the
            // thumb does not flicker while it is dragged or stepped.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            // The skin images must be assigned before the _cur images, the minimum thumb height
            // and the Maximum setter below, because all three read image heights.
            ChannelColor = Color.FromArgb(30, 30, 30);
            UpArrowNormal = Resources.up_normal;
            UpArrowHover = Resources.up_hover;
            UpArrowPress = Resources.up_press;
            DownArrowNormal = Resources.down_normal;
            DownArrowHover = Resources.down_hover;
            DownArrowPress = Resources.down_press;

            ThumbTopImage = Resources.ScrollBar_Top;
            ThumbTopSpanImage = Resources.ScrollBar_Span;
            ThumbMiddleImage = Resources.ScrollBar_Middle;
            ThumbBottomSpanImage = Resources.ScrollBar_Span;
            ThumbBottomImage = Resources.ScrollBar_Bottom;

            ThumbTopHover = Resources.ScrollBar_Top_hover;
            ThumbTopSpanHover = Resources.ScrollBar_Span_hover;
            ThumbMiddleHover = Resources.ScrollBar_Middle_hover;
            ThumbBottomSpanHover = Resources.ScrollBar_Span_hover;
            ThumbBottomHover = Resources.ScrollBar_Bottom_hover;

            ThumbTopPress = Resources.ScrollBar_Top_press;
            ThumbTopSpanPress = Resources.ScrollBar_Span_press;
            ThumbMiddlePress = Resources.ScrollBar_Middle_press;
            ThumbBottomSpanPress = Resources.ScrollBar_Span_press;
            ThumbBottomPress = Resources.ScrollBar_Bottom_press;

            _curUpArrowImage = UpArrowNormal;
            _curDownArrowImage = DownArrowNormal;
            _curThumbTopImage = ThumbTopImage;
            _curThumbTopSpanImage = ThumbTopSpanImage;
            _curThumbMiddleImage = ThumbMiddleImage;
            _curThumbBottomSpanImage = ThumbBottomSpanImage;
            _curThumbBottomImage = ThumbBottomImage;

            // The timer starts with the long first delay; On_TimerEventProcessor shortens it to
            // RepeatInterval after the first tick.
            _mousePressedTimer = new Timer {Interval = FirstRepeatInterval};
            _mousePressedTimer.Tick += On_TimerEventProcessor;

            // As in the horizontal bar, the minimum thumb height is fixed from the images loaded
            // here.
            _minThumbHeight = _curThumbTopImage.Height +
                              _curThumbTopSpanImage.Height +
                              _curThumbMiddleImage.Height +
                              _curThumbBottomSpanImage.Height +
                              _curThumbBottomImage.Height;
            // Setting Maximum runs the geometry code. SmallChange is still 0 here, so
            // _pixelSmallChange stays 0 until SmallChange is set. Value is already 0, so no Scroll
            // is raised.
            Minimum = 0;
            Maximum = 100;
            Value = 0;
            CalcStretchableValues();
        }

        /// <summary>
        /// Sets the default 18 by 130 size and wires the mouse and resize handlers that drive all
        /// interaction.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Margin = new Padding(0);
            Name = "QuatenoVScrollBar";
            Size = new Size(18, 130);
            MouseDown += QuatenoVScrollBar_MouseDown;
            MouseEnter += QuatenoVScrollBar_MouseEnter;
            MouseLeave += QuatenoVScrollBar_MouseLeave;
            MouseMove += QuatenoVScrollBar_MouseMove;
            MouseUp += QuatenoVScrollBar_MouseUp;
            Resize += QuatenoVScrollBar_Resize;
            ResumeLayout(false);
        }

        #endregion

        #region QuatenoScrollBar built-in properties

        public int LargeChange
        {
            get { return _largeChange; }
            set
            {
                _largeChange = value;
                Invalidate();
            }
        }

        public int SmallChange
        {
            get { return _smallChange; }
            set
            {
                _smallChange = value;
                // Converts the step to pixels: for example, SmallChange 1 with 50 px of travel and
                // a range of 50 gives 1 px. The guard skips the division while the range is 0.
                if (_nRealRange != 0)
                    _pixelSmallChange = (float)(value * _movableTrackHeight) / _nRealRange;
                Invalidate();
            }
        }

        public int Minimum
        {
            get { return _minimum; }
            set
            {
                // Negative values are stored as 0.
                _minimum = value < 0 ? 0 : value;
                Invalidate();
            }
        }

        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value < 0 ? 0 : value;
                // Value is clamped directly here, so lowering Maximum below Value does not raise
                // Scroll.
                if (_value > _maximum)
                    _value = _maximum;
                // Thumb size and travel depend on Maximum, so both the geometry and the thumb
                // position are recomputed.
                CalcStretchableValues();
                CalcThumbTopPixelValue();
            }
        }

        /// <summary>
        /// Clamped to Minimum..Maximum; Scroll is raised only when the stored value changes.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                var nOldValue = _value;
                // For example, with Minimum 0 and Maximum 100, setting 150 stores 100.
                _value = value < _minimum ? _minimum : value > _maximum ? _maximum : value;
                if (nOldValue != _value)
                    Scroll?.Invoke(this, new EventArgs());
                // The thumb is then placed from the stored integer value, so after a drag or a
                // step it snaps to the pixel that value maps to.
                CalcThumbTopPixelValue();
                Refresh();
            }
        }

        public int RepeatInterval
        {
            get { return _repeatInterval; }
            set
            {
                // Zero or negative values are rejected. The value becomes the timer interval after
                // the first repeat.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("RepeatInterval", value, "must be > 0");
                _repeatInterval = value;
            }
        }

        #endregion

        #region QuatenoScrollBar custom properties

        [Category("Skin")] public Color ChannelColor { get; set; }

        [Category("Skin")] public Image UpArrowNormal { get; set; }
        [Category("Skin")] public Image UpArrowHover { get; set; }
        [Category("Skin")] public Image UpArrowPress { get; set; }
        [Category("Skin")] public Image DownArrowNormal { get; set; }
        [Category("Skin")] public Image DownArrowHover { get; set; }
        [Category("Skin")] public Image DownArrowPress { get; set; }

        [Category("Skin")] public Image ThumbTopImage { get; set; }
        [Category("Skin")] public Image ThumbTopSpanImage { get; set; }
        [Category("Skin")] public Image ThumbMiddleImage { get; set; }
        [Category("Skin")] public Image ThumbBottomSpanImage { get; set; }
        [Category("Skin")] public Image ThumbBottomImage { get; set; }

        [Category("Skin")] public Image ThumbTopHover { get; set; }
        [Category("Skin")] public Image ThumbTopSpanHover { get; set; }
        [Category("Skin")] public Image ThumbMiddleHover { get; set; }
        [Category("Skin")] public Image ThumbBottomSpanHover { get; set; }
        [Category("Skin")] public Image ThumbBottomHover { get; set; }

        [Category("Skin")] public Image ThumbTopPress { get; set; }
        [Category("Skin")] public Image ThumbTopSpanPress { get; set; }
        [Category("Skin")] public Image ThumbMiddlePress { get; set; }
        [Category("Skin")] public Image ThumbBottomSpanPress { get; set; }
        [Category("Skin")] public Image ThumbBottomPress { get; set; }

        #endregion

        #region QuatenoScrollBar supporting internal methods

        /// <summary>
        /// Maps Value linearly onto the travel. With Minimum 0, a range of 50 and 50 px of travel,
        /// Value 25 puts the thumb top 25 px below the up arrow. With a range of 0 the thumb stays
        /// at the top.
        /// </summary>
        private void CalcThumbTopPixelValue()
        {
            float fThumbPosition = 0;
            if (_nRealRange != 0)
                fThumbPosition = ((float)(Value - Minimum)) / (float)_nRealRange;
            _thumbTop = fThumbPosition * _movableTrackHeight;
            Invalidate();
        }

        /// <summary>
        /// Same geometry as the horizontal bar along the height: one unit of range is one pixel of
        /// travel while Maximum plus the minimum thumb fits in the track.
        /// </summary>
        private void CalcStretchableValues()
        {
            // The track is the height left between the two arrow images.
            _trackHeight = Height - (_curUpArrowImage.Height + _curDownArrowImage.Height);
            if (Maximum > 0)
            {
                // For example, with 17 px arrows and Height 130 the track is 96 px. With Maximum
                // 50 and a 30 px minimum thumb, 80 < 96, so the thumb is 46 px and the travel is
                // 50 px. With Maximum 100 the thumb falls back to 30 px, and 66 px of travel
                // covers 100 units.
                if (Maximum + _minThumbHeight < _trackHeight)
                    _fThumbHeight = _trackHeight - Maximum;
                else
                    _fThumbHeight = _minThumbHeight;
            }
            else
                _fThumbHeight = _trackHeight;
            _nThumbHeight = (int)_fThumbHeight;
            _movableTrackHeight = _trackHeight - _nThumbHeight;
            _nRealRange = Maximum - Minimum;
            // Recomputed against the new travel so that arrow steps still move SmallChange units.
            _pixelSmallChange = (float)(SmallChange * _movableTrackHeight) / _nRealRange;
        }

        /// <summary>
        /// The arrow and page keys reach the key events (the combo popup navigates with them).
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // Returning true makes these keys raise the control's key events instead of being used
            // for focus navigation.
            if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.PageUp || keyData == Keys.PageDown)
                return true;
            return base.IsInputKey(keyData);
        }

        private void MoveThumb(int y)
        {
            if (_nRealRange > 0 && _movableTrackHeight > 0)
            {
                // y is in client coordinates; removing the up arrow and the grab offset gives the
                // thumb top within the track. For example, a 17 px arrow, a grab offset of 8 and y
                // 60 give 35.
                int nThumbShift = y - (_curUpArrowImage.Height + _thumbClickPoint);
                if (nThumbShift < 0)
                    _thumbTop = 0;
                else if (nThumbShift > _movableTrackHeight)
                    _thumbTop = _movableTrackHeight;
                else
                    _thumbTop = nThumbShift;
                // Converts the clamped pixel back to a value, truncating. With 66 px of travel and
                // a range of 100, a thumb top of 33 gives Value 50.
                Value = Minimum + (int)((_thumbTop / _movableTrackHeight) * (Maximum - Minimum));
                Refresh();
            }
        }

        /// <summary>
        /// Page step in pixels, scaled by travel over range just as SmallChange is. With Height
        /// 130, 50 px of travel and a range of 50 it is 127 px, so the clamping in ScrollUpOrDown
        /// ends the step at the track end.
        /// </summary>
        private float PixelLargeChange => (float)((Height - 3) * _movableTrackHeight) / _nRealRange;

        private void IdentifyMousePosition(Point location)
        {
            // These zero-height fallback rectangles stand in for any image that is null; the flag
            // for that region then keeps its last value.
            Rectangle rectArrowUp = new Rectangle(new Point(1, 0), new Size(Width, 0));
            Rectangle rectThumb = new Rectangle(new Point(1, 0), new Size(Width, 0));
            Rectangle rectArrowDown = new Rectangle(new Point(1, Height), new Size(Width, 0));

            // The thumb rectangle is in client coordinates, so the up arrow height is added to the
            // track offset.
            int nThumbTop = (int)_thumbTop;
            if (_curUpArrowImage != null)
            {
                nThumbTop += _curUpArrowImage.Height;
                rectArrowUp = new Rectangle(new Point(1, 0), _curUpArrowImage.Size);
                _mouseIsInUpArrowRegion = rectArrowUp.Contains(location);
            }

            if (_curThumbMiddleImage != null)
            {
                rectThumb = new Rectangle(new Point(1, nThumbTop), new Size(_curThumbMiddleImage.Width, _nThumbHeight));
                _mouseIsInThumbRegion = rectThumb.Contains(location);
            }

            if (_curDownArrowImage != null)
            {
                rectArrowDown = new Rectangle(new Point(1, Height - _curDownArrowImage.Height), _curDownArrowImage.Size);
                _mouseIsInDownArrowRegion = rectArrowDown.Contains(location);
            }

            // The top track runs from just below the up arrow to the thumb, and the bottom track
            // from just below the thumb to the down arrow. Both exclude the thumb, so a press on
            // it is a drag and not a page step.
            var rectTrackTop = new Rectangle(new Point(0, rectArrowUp.Bottom + 1), new Size(Width, rectThumb.Top - rectArrowUp.Height));
            _mouseIsInTopTrackRegion = rectTrackTop.Contains(location) && !_mouseIsInThumbRegion;

            var rectTrackBottom = new Rectangle(new Point(0, rectThumb.Bottom + 1), new Size(Width, Height - rectArrowDown.Height - rectThumb.Bottom));
            _mouseIsInBottomTrackRegion = rectTrackBottom.Contains(location) && !_mouseIsInThumbRegion;
        }

        /// <summary>
        /// Chooses the current images from the region flags and the press state. While dragging,
        /// the arrows show their normal images and the thumb keeps its hover or pressed look even
        /// off the thumb. A null skin image leaves the current one in place, and a disabled bar
        /// keeps its images but still repaints.
        /// </summary>
        private void UpdatePictures()
        {
            if (Enabled)
            {
                if (_mouseIsInUpArrowRegion && !_cursorIsMoving)
                    _curUpArrowImage = (_mousePressed ? UpArrowPress : UpArrowHover) ?? _curUpArrowImage;
                else
                    _curUpArrowImage = UpArrowNormal ?? _curUpArrowImage;

                if (_mouseIsInDownArrowRegion && !_cursorIsMoving)
                    _curDownArrowImage = (_mousePressed ? DownArrowPress : DownArrowHover) ?? _curDownArrowImage;
                else
                    _curDownArrowImage = DownArrowNormal ?? _curDownArrowImage;

                if (_mouseIsInThumbRegion || _cursorIsMoving)
                {
                    if (_mousePressed)
                        SetThumbImages(ThumbTopPress, ThumbTopSpanPress, ThumbMiddlePress, ThumbBottomSpanPress, ThumbBottomPress);
                    else
                        SetThumbImages(ThumbTopHover, ThumbTopSpanHover, ThumbMiddleHover, ThumbBottomSpanHover, ThumbBottomHover);
                }
                else
                    SetThumbImages(ThumbTopImage, ThumbTopSpanImage, ThumbMiddleImage, ThumbBottomSpanImage, ThumbBottomImage);
            }
            Refresh();
        }

        /// <summary>
        /// A missing image keeps the one currently shown, as in the horizontal bar.
        /// </summary>
        private void SetThumbImages(Image top, Image topSpan, Image middle, Image bottomSpan, Image bottom)
        {
            _curThumbTopImage = top ?? _curThumbTopImage;
            _curThumbTopSpanImage = topSpan ?? _curThumbTopSpanImage;
            _curThumbMiddleImage = middle ?? _curThumbMiddleImage;
            _curThumbBottomSpanImage = bottomSpan ?? _curThumbBottomSpanImage;
            _curThumbBottomImage = bottom ?? _curThumbBottomImage;
        }

        /// <summary>
        /// Turns a press into one step, and the first matching region wins. A press on the thumb
        /// does nothing here because dragging is handled in MouseMove. Both mouse down and each
        /// timer tick call this method.
        /// </summary>
        private void HandleUserClickAction()
        {
            if (_mousePressed)
            {
                if (_mouseIsInUpArrowRegion)
                {
                    _scrollSmallChange = true;
                    ScrollUpOrDown(true);
                }
                else if (_mouseIsInDownArrowRegion)
                {
                    _scrollSmallChange = true;
                    ScrollUpOrDown(false);
                }
                else if (_mouseIsInTopTrackRegion)
                {
                    _scrollSmallChange = false;
                    ScrollUpOrDown(true);
                }
                else if (_mouseIsInBottomTrackRegion)
                {
                    _scrollSmallChange = false;
                    ScrollUpOrDown(false);
                }
            }
        }

        private void ScrollUpOrDown(bool up)
        {
            if (_nRealRange > 0 && _movableTrackHeight > 0)
            {
                // Steps the pixel position, clamps it to between 0 and the travel, and turns it
                // back into Value the same way MoveThumb does.
                var fScrollChange = _scrollSmallChange ? _pixelSmallChange : PixelLargeChange;
                if (up)
                    _thumbTop = _thumbTop - fScrollChange < 0 ? 0 : _thumbTop - fScrollChange;
                else
                    _thumbTop = _thumbTop + fScrollChange > _movableTrackHeight ? _movableTrackHeight : _thumbTop + fScrollChange;
                Value = Minimum + (int)((_thumbTop / _movableTrackHeight) * (Maximum - Minimum));

                // Paging stops once the thumb reaches the cursor.
                if (!_scrollSmallChange)
                {
                    // Going up, paging stops once the cursor is no longer above the thumb top;
                    // going down, once it is no longer below the thumb bottom. Resetting the
                    // interval makes the next press wait the long first delay again.
                    Point mousePosition = PointToClient(Cursor.Position);
                    if (up ? mousePosition.Y >= (int)_thumbTop + _curUpArrowImage.Height
                           : mousePosition.Y <= _curUpArrowImage.Height + (int)_thumbTop + _nThumbHeight)
                    {
                        _mousePressedTimer.Stop();
                        _mousePressedTimer.Interval = FirstRepeatInterval;
                    }
                }
                Refresh();
            }
        }

        #endregion

        #region QuatenoScrollBar OnPaint method

        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing, not even the channel colour, is painted while any current image is null.
            if (_curUpArrowImage == null || _curDownArrowImage == null || _curThumbTopImage == null || _curThumbBottomImage == null ||
                _curThumbTopSpanImage == null || _curThumbBottomSpanImage == null || _curThumbMiddleImage == null)
                return;
            using (ImageAttributes imgAttr = new ImageAttributes())
            {
                // Tiling with flips fills the span strips with repeated copies of their images
                // instead of stretching a single copy.
                imgAttr.SetWrapMode(WrapMode.TileFlipXY);
                e.Graphics.Clear(ChannelColor);

                // Arrows and thumb pieces are drawn 1 px in from each side and scaled to Width
                // minus 2.
                e.Graphics.DrawImage(_curUpArrowImage, new Rectangle(1, 0, Width - 2, _curUpArrowImage.Height));

                // When the track is no taller than the minimum thumb, the thumb is left out and
                // only the arrows and channel show.
                if (_trackHeight > _minThumbHeight)
                {
                    // The two spans share the height left by the top, middle and bottom images.
                    // For a 46 px thumb with 4, 8 and 4 px pieces, each span is 15 px; an odd
                    // remainder such as 29 gives 14 each, losing one pixel.
                    int nThumbSpanHeight = (int)((_fThumbHeight - (_curThumbMiddleImage.Height + _curThumbTopImage.Height + _curThumbBottomImage.Height)) / 2f);
                    int nThumbTop = (int)_thumbTop + _curUpArrowImage.Height;

                    e.Graphics.DrawImage(_curThumbTopImage, new Rectangle(1, nThumbTop, Width - 2, _curThumbTopImage.Height));
                    nThumbTop += _curThumbTopImage.Height;
                    e.Graphics.DrawImage(_curThumbTopSpanImage, new Rectangle(1, nThumbTop, Width - 2, nThumbSpanHeight),
                        0, 0, _curThumbTopSpanImage.Width, _curThumbTopSpanImage.Height, GraphicsUnit.Pixel, imgAttr);
                    nThumbTop += nThumbSpanHeight;
                    e.Graphics.DrawImage(_curThumbMiddleImage, new Rectangle(1, nThumbTop, Width - 2, _curThumbMiddleImage.Height));
                    nThumbTop += _curThumbMiddleImage.Height;
                    e.Graphics.DrawImage(_curThumbBottomSpanImage, new Rectangle(1, nThumbTop, Width - 2, nThumbSpanHeight),
                        0, 0, _curThumbBottomSpanImage.Width, _curThumbBottomSpanImage.Height, GraphicsUnit.Pixel, imgAttr);
                    nThumbTop += nThumbSpanHeight;
                    e.Graphics.DrawImage(_curThumbBottomImage, new Rectangle(1, nThumbTop, Width - 2, _curThumbBottomImage.Height));
                }

                e.Graphics.DrawImage(_curDownArrowImage, new Rectangle(1, Height - _curDownArrowImage.Height, Width - 2, _curDownArrowImage.Height));
            }
        }

        #endregion

        #region Events

        private void On_TimerEventProcessor(Object sender, EventArgs e)
        {
            // After the first 500 ms tick, later ticks come every RepeatInterval ms.
            if (_mousePressedTimer.Interval == FirstRepeatInterval)
                _mousePressedTimer.Interval = _repeatInterval;
            HandleUserClickAction();
        }

        private void QuatenoVScrollBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Images are updated from the flags set by the last move or enter event. One step is
            // then taken at once, and the timer repeats it while the button is held.
            if (e.Button == MouseButtons.Left)
            {
                _mousePressed = true;
                UpdatePictures();
                if (_mouseIsInThumbRegion)
                    _thumbClickPoint = e.Y - ((int)_thumbTop + (_curUpArrowImage?.Height ?? 0));
                HandleUserClickAction();
                _mousePressedTimer.Start();
            }
        }

        private void QuatenoVScrollBar_MouseMove(object sender, MouseEventArgs e)
        {
            IdentifyMousePosition(e.Location);
            // Being on the thumb with the button down starts a drag. The flag then holds until
            // mouse up, so the drag continues when the pointer leaves the thumb.
            if (_mouseIsInThumbRegion)
                _cursorIsMoving = _mousePressed;
            UpdatePictures();
            if (_mousePressed && (_mouseIsInThumbRegion || _cursorIsMoving))
                MoveThumb(e.Y);
        }

        private void QuatenoVScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Ends both the drag and the auto-repeat, and restores the long first delay for
                // the next press.
                _mousePressed = false;
                _cursorIsMoving = false;
                _mousePressedTimer.Stop();
                _mousePressedTimer.Interval = FirstRepeatInterval;
                Refresh();
            }
        }

        private void QuatenoVScrollBar_MouseEnter(object sender, EventArgs e)
        {
            // Enter and leave events carry no coordinates, so the cursor position is read and
            // converted to client coordinates.
            IdentifyMousePosition(PointToClient(Cursor.Position));
            UpdatePictures();
        }

        private void QuatenoVScrollBar_MouseLeave(object sender, EventArgs e)
        {
            IdentifyMousePosition(PointToClient(Cursor.Position));
            UpdatePictures();
        }

        private void QuatenoVScrollBar_Resize(object sender, EventArgs e)
        {
            // Geometry comes first, because the thumb position scales Value by the new travel.
            CalcStretchableValues();
            CalcThumbTopPixelValue();
        }

        #endregion
    }
}
