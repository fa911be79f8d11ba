using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DorneMex.Properties;

namespace DorneMex.LayoutControls.QuatenoScrollBar
{
    [Designer(typeof(ScrollbarControlDesigner))]
    public class QuatenoHScrollBar : UserControl
    {
        #region QuatenoScrollBar variables

        private int _largeChange;
        private int _smallChange;
        private int _minimum;
        private int _maximum;
        private int _value;
        private int _thumbClickPoint;
        private float _thumbLeft;
        private int _minThumbWidth;
        private float _fThumbWidth;
        private int _nThumbWidth;
        private int _trackWidth;
        private int _movableTrackWidth;
        private int _nRealRange;
        private float _pixelSmallChange;

        private bool _scrollSmallChange = true;
        private const int FirstRepeatInterval = 500;
        private int _repeatInterval = 10;
        public event EventHandler Scroll;

        private Timer _mousePressedTimer;

        private bool _mouseIsInLeftArrowRegion;
        private bool _mouseIsInRightArrowRegion;
        private bool _mouseIsInLeftTrackRegion;
        private bool _mouseIsInThumbRegion;
        private bool _mouseIsInRightTrackRegion;
        private bool _cursorIsMoving;

        private Image _curLeftArrowImage;
        private Image _curRightArrowImage;
        private Image _curThumbRightImage;
        private Image _curThumbRightSpanImage;
        private Image _curThumbLeftSpanImage;
        private Image _curThumbMiddleImage;
        private Image _curThumbLeftImage;

        private bool _mousePressed;

        #endregion

        #region QuatenoScrollBar constructors

        public QuatenoHScrollBar()
        {
            InitializeComponent();
            // Repainting on resize and double buffering avoid flicker, since every paint clears
            // and redraws the whole bar.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            // Set default private attributes and graphics!
            // =============================================
            ChannelColor = Color.FromArgb(30, 30, 30);
            LeftArrowNormal = Resources.left_normal;
            LeftArrowHover = Resources.left_hover;
            LeftArrowPress = Resources.left_press;
            RightArrowNormal = Resources.right_normal;
            RightArrowHover = Resources.right_hover;
            RightArrowPress = Resources.right_press;

            ThumbRightImage = Resources.Hori_ScrollThumb_Right;
            ThumbRightSpanImage = Resources.Hori_ScrollThumb_Span;
            ThumbLeftSpanImage = Resources.Hori_ScrollThumb_Span;
            ThumbMiddleImage = Resources.Hori_ScrollThumb_Middle;
            ThumbLeftImage = Resources.Hori_ScrollThumb_Left;

            ThumbRightHover = Resources.Hori_ScrollThumb_Right;
            ThumbRightSpanHover = Resources.Hori_ScrollThumb_Span;
            ThumbLeftSpanHover = Resources.Hori_ScrollThumb_Span;
            ThumbMiddleHover = Resources.Hori_ScrollThumb_Middle;
            ThumbLeftHover = Resources.Hori_ScrollThumb_Left;

            ThumbRightPress = Resources.Hori_ScrollThumb_Right;
            ThumbRightSpanPress = Resources.Hori_ScrollThumb_Span;
            ThumbLeftSpanPress = Resources.Hori_ScrollThumb_Span;
            ThumbMiddlePress = Resources.Hori_ScrollThumb_Middle;
            ThumbLeftPress = Resources.Hori_ScrollThumb_Left;

            _curLeftArrowImage = LeftArrowNormal;
            _curRightArrowImage = RightArrowNormal;
            _curThumbRightImage = ThumbRightImage;
            _curThumbRightSpanImage = ThumbRightSpanImage;
            _curThumbLeftSpanImage = ThumbLeftSpanImage;
            _curThumbMiddleImage = ThumbMiddleImage;
            _curThumbLeftImage = ThumbLeftImage;

            // The repeat timer starts with the longer first delay, like a keyboard auto-repeat.
            _mousePressedTimer = new Timer {Interval = FirstRepeatInterval};
            _mousePressedTimer.Tick += On_TimerEventProcessor;

            // The minimum thumb width is fixed from the normal thumb images at construction. Skin
            // images assigned later do not change it.
            _minThumbWidth = _curThumbRightImage.Width +
                             _curThumbRightSpanImage.Width +
                             _curThumbLeftSpanImage.Width +
                             _curThumbMiddleImage.Width +
                             _curThumbLeftImage.Width;
            // These run after the images are loaded because the Maximum setter measures the arrow
            // images.
            Minimum = 0;
            Maximum = 100;
            Value = 0;
            CalcStretchableValues();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Margin = new Padding(0);
            Name = "QuatenoHScrollBar";
            Size = new Size(130, 18);
            MouseDown += QuatenoHScrollBar_MouseDown;
            MouseEnter += QuatenoHScrollBar_MouseEnter;
            MouseLeave += QuatenoHScrollBar_MouseLeave;
            MouseMove += QuatenoHScrollBar_MouseMove;
            MouseUp += QuatenoHScrollBar_MouseUp;
            Resize += QuatenoHScrollBar_Resize;
            ResumeLayout(false);
        }

        #endregion

        #region QuatenoScrollBar built-in properties

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("LargeChange")]
        public int LargeChange
        {
            get
            {
                return _largeChange;
            }
            set
            {
                _largeChange = value;
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("SmallChange")]
        public int SmallChange
        {
            get
            {
                return _smallChange;
            }
            // Converts the step into pixels of thumb travel, for use by the arrow buttons. It is
            // skipped while the range is zero to avoid dividing by it.
            set
            {
                _smallChange = value;
                if (_nRealRange != 0)
                    _pixelSmallChange = (float)(value * _movableTrackWidth) / _nRealRange;
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Minimum")]
        public int Minimum
        {
            get
            {
                return _minimum;
            }
            // Negative values become 0. Unlike Maximum, this does not recompute the range used for
            // thumb placement until the next Maximum change or resize.
            set
            {
                _minimum = value < 0 ? 0 : value;
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Maximum")]
        public int Maximum
        {
            get
            {
                return _maximum;
            }
            // Negative values become 0. Value is pulled down silently here without raising Scroll,
            // and then the thumb size and position are recomputed.
            set
            {
                _maximum = value < 0 ? 0 : value;
                if (_value > _maximum)
                    _value = _maximum;
                CalcStretchableValues();
                CalcThumbLeftPixelValue();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Value")]
        public int Value
        {
            get
            {
                return _value;
            }
            // The value is clamped to Minimum..Maximum. Scroll is raised only when the stored
            // value actually changes, but the thumb is always repositioned and repainted
            // synchronously.
            set
            {
                var nOldValue = _value;
                _value = value < _minimum ? _minimum : value > _maximum ? _maximum : value;
                if (nOldValue != _value)
                {
                    if (Scroll != null)
                        Scroll(this, new EventArgs());
                }
                CalcThumbLeftPixelValue();
                Refresh();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("Bestimmt den Wiedergabeinterval beim scrollen.")]
        public int RepeatInterval
        {
            get
            {
                return _repeatInterval;
            }
            // Zero or negative would be rejected by the Timer interval, so it is refused here with
            // a clear message.
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("RepeatInterval", value, "must be > 0");
                }
                _repeatInterval = value;
            }
        }

        #endregion

        #region QuatenoScrollBar custom properties

        // Channel color
        private Color _channelColor;
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Skin")]
        [Description("Channel Color")]
        public Color ChannelColor { get { return _channelColor; } set { _channelColor = value; } }

        // Left Arrow
        private Image _lefArrowNormalImage;
        private Image _lefArrowHoverImage;
        private Image _lefArrowPressImage;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Arrow Graphic")]
        public Image LeftArrowNormal { get { return _lefArrowNormalImage; } set { _lefArrowNormalImage = value; } }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Arrow Graphic")]
        public Image LeftArrowHover { get { return _lefArrowHoverImage; } set { _lefArrowHoverImage = value; } }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Arrow Graphic")]
        public Image LeftArrowPress { get { return _lefArrowPressImage; } set { _lefArrowPressImage = value; } }

        // THumb Left side...
        private Image _thumbLeftImage;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Border of Thumb Graphic")]
        public Image ThumbLeftImage { get { return _thumbLeftImage; } set { _thumbLeftImage = value; } }

        private Image _thumbLeftSpanImage;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Span Thumb Graphic")]
        public Image ThumbLeftSpanImage { get { return _thumbLeftSpanImage; } set { _thumbLeftSpanImage = value; } }

        // Thumb middle...
        private Image _thumbMiddleImage;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Middle Thumb Graphic")]
        public Image ThumbMiddleImage { get { return _thumbMiddleImage; } set { _thumbMiddleImage = value; } }

        // Thumb rigtht...
        private Image _thumbRightSpanImage;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Span Thumb Graphic")]
        public Image ThumbRightSpanImage { get { return _thumbRightSpanImage; } set { _thumbRightSpanImage = value; } }

        private Image _thumbRightImage;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Border of Thumb Graphic")]
        public Image ThumbRightImage { get { return _thumbRightImage; } set { _thumbRightImage = value; } }

        private Image _thumbLeftHover;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Border of Thumb Graphic")]
        public Image ThumbLeftHover { get { return _thumbLeftHover; } set { _thumbLeftHover = value; } }

        private Image _thumbLeftSpanHover;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Span Thumb Graphic")]
        public Image ThumbLeftSpanHover { get { return _thumbLeftSpanHover; } set { _thumbLeftSpanHover = value; } }

        // Thumb middle...
        private Image _thumbMiddleHover;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Middle Thumb Graphic")]
        public Image ThumbMiddleHover { get { return _thumbMiddleHover; } set { _thumbMiddleHover = value; } }

        // Thumb rigtht...
        private Image _thumbRightSpanHover;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Span Thumb Graphic")]
        public Image ThumbRightSpanHover { get { return _thumbRightSpanHover; } set { _thumbRightSpanHover = value; } }

        private Image _thumbRightHover;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Border of Thumb Graphic")]
        public Image ThumbRightHover { get { return _thumbRightHover; } set { _thumbRightHover = value; } }

        private Image _thumbLeftPress;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Border of Thumb Graphic")]
        public Image ThumbLeftPress { get { return _thumbLeftPress; } set { _thumbLeftPress = value; } }

        private Image _thumbLeftSpanPress;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Left Span Thumb Graphic")]
        public Image ThumbLeftSpanPress { get { return _thumbLeftSpanPress; } set { _thumbLeftSpanPress = value; } }

        // Thumb middle...
        private Image _thumbMiddlePress;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Middle Thumb Graphic")]
        public Image ThumbMiddlePress { get { return _thumbMiddlePress; } set { _thumbMiddlePress = value; } }

        // Thumb rigtht...
        private Image _thumbRightSpanPress;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Span Thumb Graphic")]
        public Image ThumbRightSpanPress { get { return _thumbRightSpanPress; } set { _thumbRightSpanPress = value; } }

        private Image _thumbRightPress;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Border of Thumb Graphic")]
        public Image ThumbRightPress { get { return _thumbRightPress; } set { _thumbRightPress = value; } }

        // Right Arrow
        private Image _rightArrowNormalImage;
        private Image _rightArrowHoverImage;
        private Image _rightArrowPressImage;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Arrow Graphic")]
        public Image RightArrowNormal { get { return _rightArrowNormalImage; } set { _rightArrowNormalImage = value; } }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Arrow Graphic")]
        public Image RightArrowHover { get { return _rightArrowHoverImage; } set { _rightArrowHoverImage = value; } }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Right Arrow Graphic")]
        public Image RightArrowPress { get { return _rightArrowPressImage; } set { _rightArrowPressImage = value; } }

        #endregion

        #region QuatenoScrollBar overridden methods

        /// <summary>
        /// When auto-sized, the bar takes the height of the current left arrow image.
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
                if (base.AutoSize)
                    Height = _curLeftArrowImage.Height;
            }
        }

        #endregion

        #region QuatenoScrollBar supporting internal methods

        /// <summary>
        /// Maps Value onto the pixel travel. For example, Value 50 with a range of 100 and a 54 px
        /// movable track puts the thumb 27 px past the left arrow.
        /// </summary>
        private void CalcThumbLeftPixelValue()
        {
            float fThumbPosition = 0;
            if (_nRealRange != 0)
                fThumbPosition = ((float)(Value - Minimum)) / (float)_nRealRange;
            _thumbLeft = fThumbPosition * _movableTrackWidth;
            Invalidate();
        }

        /// <summary>
        /// Recomputes the track geometry from the control width, the arrow images and Maximum. When
        /// Maximum plus the minimum thumb fits in the track, the thumb takes up all the space
        /// Maximum does not, so each unit of range equals one pixel of travel. For example, a 94 px
        /// track with Maximum 20 and a 40 px minimum gives a 74 px thumb and 20 px of travel.
        /// Otherwise the thumb stays at its minimum width. With Maximum 0 the thumb fills the track
        /// and nothing can move.
        /// </summary>
        private void CalcStretchableValues()
        {
            // The arrow images used here are the ones currently shown, so they must be assigned
            // before Maximum or Width first triggers this method.
            _trackWidth = Width - (_curLeftArrowImage.Width + _curRightArrowImage.Width);
            if (Maximum > 0)
            {
                if (Maximum + _minThumbWidth < _trackWidth)
                    _fThumbWidth = _trackWidth - Maximum;
                else
                    _fThumbWidth = _minThumbWidth;
            }
            else
                _fThumbWidth = _trackWidth;
            _nThumbWidth = (int)_fThumbWidth;
            _movableTrackWidth = _trackWidth - _nThumbWidth;
            _nRealRange = Maximum - Minimum;
            // The cast to float happens before the division, so a zero range gives an infinite or
            // NaN result rather than an exception. The SmallChange setter guards that case itself.
            _pixelSmallChange = (float)(SmallChange * _movableTrackWidth) / _nRealRange;
        }

        /// <summary>
        /// Left and Right are treated as input keys so they reach this control's key events instead
        /// of moving focus.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Left || keyData == Keys.Right)
                return true;
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// x is a client coordinate. The offset recorded at mouse-down is subtracted so the thumb
        /// keeps the same spot under the cursor while it is dragged.
        /// </summary>
        private void MoveThumb(int x)
        {
            int nThumbPosition = _thumbClickPoint;
            if (_nRealRange > 0 && _movableTrackWidth > 0)
            {
                // The shift is clamped to 0..movable width so the thumb never slides under either
                // arrow.
                int nThumbShift = x - (_curLeftArrowImage.Width + nThumbPosition);
                if (nThumbShift < 0)
                    _thumbLeft = 0;
                else if (nThumbShift > _movableTrackWidth)
                    _thumbLeft = _movableTrackWidth;
                else
                    _thumbLeft = nThumbShift;
                // The new Value is derived from the thumb position. The Value setter then
                // recomputes _thumbLeft from that integer, so the thumb snaps to the nearest lower
                // value position.
                Value = Minimum + (int)((_thumbLeft / _movableTrackWidth) * (Maximum - Minimum));
                Refresh();
            }
        }

        // Calculates the large change in pixels based on the control width, the movable track width and the range
        private float PixelLargeChange
        {
            get
            {
                return (float)((Width - 3) * _movableTrackWidth) / _nRealRange;
            }
        }

        /// <summary>
        /// Hit-tests the pointer against the arrows, the thumb and the two track parts. All of
        /// these use the current image sizes. The track flags exclude the thumb so a click on the
        /// thumb never pages.
        /// </summary>
        private void IdentifyMousePosition(Point location)
        {
            Rectangle rectArrowLeft = new Rectangle(new Point(0, 1), new Size(0, Height));
            Rectangle rectThumb = new Rectangle(new Point(0, 1), new Size(0, Height));
            Rectangle rectArrowRight = new Rectangle(new Point(Width, 1), new Size(0, Height));

            int nThumbLeft = (int)_thumbLeft;
            // If an image is missing, its flag keeps its previous value and its rectangle stays
            // zero width.
            if (_curLeftArrowImage != null)
            {
                nThumbLeft += _curLeftArrowImage.Width;
                rectArrowLeft = new Rectangle(new Point(0, 1), _curLeftArrowImage.Size);
                _mouseIsInLeftArrowRegion = rectArrowLeft.Contains(location);
            }

            if (_curThumbMiddleImage != null)
            {
                rectThumb = new Rectangle(new Point(nThumbLeft, 1), new Size(_nThumbWidth, _curThumbMiddleImage.Height));
                _mouseIsInThumbRegion = rectThumb.Contains(location);
            }

            if (_curRightArrowImage != null)
            {
                rectArrowRight = new Rectangle(new Point(Width - _curRightArrowImage.Width, 1), _curRightArrowImage.Size);
                _mouseIsInRightArrowRegion = rectArrowRight.Contains(location);
            }

            var rectTrackLeft = new Rectangle(new Point(rectArrowLeft.Right + 1, 0), new Size(rectThumb.Left - rectArrowLeft.Width, Height));
            _mouseIsInLeftTrackRegion = rectTrackLeft.Contains(location) && !_mouseIsInThumbRegion;

            var rectTrackRight = new Rectangle(new Point(rectThumb.Right + 1, 0), new Size(Width - rectArrowRight.Width - rectThumb.Right, Height));
            _mouseIsInRightTrackRegion = rectTrackRight.Contains(location) && !_mouseIsInThumbRegion;
        }

        /// <summary>
        /// Simulates a button whose background image changes
        /// based on this controls state control values.
        /// </summary>
        private void UpdatePictures()
        {
            if (Enabled)
            {
                if (_mouseIsInLeftArrowRegion && !_cursorIsMoving)
                {
                    SetImage(_mousePressed ? HControlImageName.IconLeftActive : HControlImageName.IconLeftHover);
                }
                else
                {
                    SetImage(HControlImageName.IconLeftNormal);
                }

                if (_mouseIsInRightArrowRegion && !_cursorIsMoving)
                {
                    SetImage(_mousePressed ? HControlImageName.IconRightActive : HControlImageName.IconRightHover);
                }
                else
                {
                    SetImage(HControlImageName.IconRightNormal);
                }

                if (_mouseIsInThumbRegion || _cursorIsMoving)
                {
                    SetImage(_mousePressed ? HControlImageName.IconActive : HControlImageName.IconHover);
                }
                else
                {
                    SetImage(HControlImageName.IconNormal);
                }
            }
            Refresh();
        }

        /// <summary>
        ///  Set the proper image for this controls state.
        /// </summary>
        private void SetImage(HControlImageName curImageStyle)
        {
            switch (curImageStyle)
            {
                case HControlImageName.IconLeftNormal:
                    if (LeftArrowNormal != null)
                        _curLeftArrowImage = LeftArrowNormal;
                    break;
                case HControlImageName.IconLeftActive:
                    if (LeftArrowPress != null)
                        _curLeftArrowImage = LeftArrowPress;
                    break;
                case HControlImageName.IconLeftInactive:
                    if (LeftArrowNormal != null)
                        _curLeftArrowImage = LeftArrowNormal;
                    break;
                case HControlImageName.IconLeftHover:
                    if (LeftArrowHover != null)
                        _curLeftArrowImage = LeftArrowHover;
                    break;
                case HControlImageName.IconRightNormal:
                    if (RightArrowNormal != null)
                        _curRightArrowImage = RightArrowNormal;
                    break;
                case HControlImageName.IconRightActive:
                    if (RightArrowPress != null)
                        _curRightArrowImage = RightArrowPress;
                    break;
                case HControlImageName.IconRightInactive:
                    if (RightArrowNormal != null)
                        _curRightArrowImage = RightArrowNormal;
                    break;
                case HControlImageName.IconRightHover:
                    if (RightArrowHover != null)
                        _curRightArrowImage = RightArrowHover;
                    break;
                case HControlImageName.IconNormal:
                    if (ThumbLeftSpanImage != null)
                        _curThumbLeftSpanImage = ThumbLeftSpanImage;
                    if (ThumbMiddleImage != null)
                        _curThumbMiddleImage = ThumbMiddleImage;
                    if (ThumbLeftImage != null)
                        _curThumbLeftImage = ThumbLeftImage;
                    if (ThumbRightSpanImage != null)
                        _curThumbRightSpanImage = ThumbRightSpanImage;
                    if (ThumbRightImage != null)
                        _curThumbRightImage = ThumbRightImage;
                    break;
                case HControlImageName.IconInactive:
                    if (ThumbLeftSpanImage != null)
                        _curThumbLeftSpanImage = ThumbLeftSpanImage;
                    if (ThumbMiddleImage != null)
                        _curThumbMiddleImage = ThumbMiddleImage;
                    if (ThumbLeftImage != null)
                        _curThumbLeftImage = ThumbLeftImage;
                    if (ThumbRightSpanImage != null)
                        _curThumbRightSpanImage = ThumbRightSpanImage;
                    if (ThumbRightImage != null)
                        _curThumbRightImage = ThumbRightImage;
                    break;
                case HControlImageName.IconHover:
                    if (ThumbLeftSpanHover != null)
                        _curThumbLeftSpanImage = ThumbLeftSpanHover;
                    if (ThumbMiddleHover != null)
                        _curThumbMiddleImage = ThumbMiddleHover;
                    if (ThumbLeftHover != null)
                        _curThumbLeftImage = ThumbLeftHover;
                    if (ThumbRightSpanHover != null)
                        _curThumbRightSpanImage = ThumbRightSpanHover;
                    if (ThumbRightHover != null)
                        _curThumbRightImage = ThumbRightHover;
                    break;
                case HControlImageName.IconActive:
                    if (ThumbLeftSpanPress != null)
                        _curThumbLeftSpanImage = ThumbLeftSpanPress;
                    if (ThumbMiddlePress != null)
                        _curThumbMiddleImage = ThumbMiddlePress;
                    if (ThumbLeftPress != null)
                        _curThumbLeftImage = ThumbLeftPress;
                    if (ThumbRightSpanPress != null)
                        _curThumbRightSpanImage = ThumbRightSpanPress;
                    if (ThumbRightPress != null)
                        _curThumbRightImage = ThumbRightPress;
                    break;
            }
        }

        /// <summary>
        /// Does nothing unless the left button is held. The first matching region wins, and the
        /// region sets whether a small or large step is used.
        /// </summary>
        private void HandleUserClickAction()
        {
            if (_mousePressed)
            {
                if (_mouseIsInLeftArrowRegion)
                {
                    _scrollSmallChange = true;
                    ScrollLeftOrRight(true);
                }
                else if (_mouseIsInRightArrowRegion)
                {
                    _scrollSmallChange = true;
                    ScrollLeftOrRight(false);
                }
                else if (_mouseIsInLeftTrackRegion)
                {
                    _scrollSmallChange = false;
                    ScrollLeftOrRight(true);
                }
                else if (_mouseIsInRightTrackRegion)
                {
                    _scrollSmallChange = false;
                    ScrollLeftOrRight(false);
                }
            }
        }

        /// <summary>
        /// Moves the thumb by one small or large pixel step, clamped to the track ends, then sets
        /// Value from the new position.
        /// </summary>
        private void ScrollLeftOrRight(bool left)
        {
            if (_nRealRange > 0 && _movableTrackWidth > 0)
            {
                var fScrollChange = _scrollSmallChange ? _pixelSmallChange : PixelLargeChange;
                if (left)
                {
                    if (_thumbLeft - fScrollChange < 0)
                        _thumbLeft = 0;
                    else
                        _thumbLeft -= fScrollChange;
                }
                else
                {
                    if (_thumbLeft + fScrollChange > _movableTrackWidth)
                        _thumbLeft = _movableTrackWidth;
                    else
                        _thumbLeft += fScrollChange;
                }
                Value = Minimum + (int)((_thumbLeft / _movableTrackWidth) * (Maximum - Minimum));

                // While paging by track clicks, auto-repeat stops once the thumb reaches the
                // cursor, so the thumb does not pass beneath it. The interval is reset so the next
                // press again waits for the first delay.
                if (!_scrollSmallChange)
                {
                    // check to see if we are over the position of the mouse
                    Point mousePosition = PointToClient(Cursor.Position);
                    if (left)
                    {
                        int nThumbLeft = (int)_thumbLeft + _curLeftArrowImage.Width;
                        if (mousePosition.X >= nThumbLeft)
                        {
                            _mousePressedTimer.Stop();
                            _mousePressedTimer.Interval = FirstRepeatInterval;
                        }
                    }
                    else
                    {
                        int nRight = _curLeftArrowImage.Width + (int)_thumbLeft + _nThumbWidth;
                        if (mousePosition.X <= nRight)
                        {
                            _mousePressedTimer.Stop();
                            _mousePressedTimer.Interval = FirstRepeatInterval;
                        }
                    }
                }
                Refresh();
            }
        }

        #endregion

        #region QuatenoScrollBar OnPaint method
        /// <summary>
        /// Nothing is drawn unless all seven current images are set, because the arrow and thumb
        /// layout below reads every one of their widths.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_curLeftArrowImage == null)
                return;
            if (_curRightArrowImage == null)
                return;
            if (_curThumbLeftImage == null)
                return;
            if (_curThumbRightImage == null)
                return;
            if (_curThumbRightSpanImage == null)
                return;
            if (_curThumbLeftSpanImage == null)
                return;
            if (_curThumbMiddleImage == null)
                return;
            using (ImageAttributes imgAttr = new ImageAttributes())
            {
                // When GDI+ stretches the small span images across the thumb, TileFlipXY mirrors
                // the image at its edges for sampling, so the stretched span does not fade into a
                // transparent border.
                imgAttr.SetWrapMode(WrapMode.TileFlipXY);
                e.Graphics.Clear(ChannelColor);

                e.Graphics.DrawImage(_curLeftArrowImage, new Rectangle(0, 1, _curLeftArrowImage.Width, Height - 2));

                // The thumb is hidden when the track is no wider than the sum of the five thumb
                // images, since it could not be drawn there without overlapping the arrows.
                if (_trackWidth > _minThumbWidth)
                {
                    // draw the THumb
                    int nThumbSpanWidth = (int)((_fThumbWidth - (_curThumbMiddleImage.Width + _curThumbLeftImage.Width + _curThumbRightImage.Width)) / 2f);
                    // _thumbLeft is measured from the inner edge of the left arrow, so the arrow
                    // width is added to get the client X.
                    int nThumbLeft = (int)_thumbLeft + _curLeftArrowImage.Width;

                    e.Graphics.DrawImage(_curThumbLeftImage, new Rectangle(nThumbLeft, 1, _curThumbLeftImage.Width, Height - 2));
                    nThumbLeft += _curThumbLeftImage.Width;
                    e.Graphics.DrawImage(_curThumbLeftSpanImage, new Rectangle(nThumbLeft, 1, nThumbSpanWidth, Height - 2),
                                                 0, 0, _curThumbLeftSpanImage.Width, _curThumbLeftSpanImage.Height, GraphicsUnit.Pixel, imgAttr);
                    nThumbLeft += nThumbSpanWidth;
                    e.Graphics.DrawImage(_curThumbMiddleImage, new Rectangle(nThumbLeft, 1, _curThumbMiddleImage.Width, Height - 2));
                    nThumbLeft += _curThumbMiddleImage.Width;
                    e.Graphics.DrawImage(_curThumbRightSpanImage, new Rectangle(nThumbLeft, 1, nThumbSpanWidth, Height - 2),
                                                 0, 0, _curThumbRightSpanImage.Width, _curThumbRightSpanImage.Height, GraphicsUnit.Pixel, imgAttr);
                    nThumbLeft += nThumbSpanWidth;
                    e.Graphics.DrawImage(_curThumbRightImage, new Rectangle(nThumbLeft, 1, _curThumbRightImage.Width, Height - 2));
                }

                e.Graphics.DrawImage(_curRightArrowImage, new Rectangle(Width - _curRightArrowImage.Width, 1, _curRightArrowImage.Width, Height - 2));
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event handling method for mousePressedTimer
        /// </summary>
        private void On_TimerEventProcessor(Object sender, EventArgs e)
        {
            // After the first delay, switch to the repeat interval for the following ticks.
            if (_mousePressedTimer.Interval == FirstRepeatInterval)
                _mousePressedTimer.Interval = _repeatInterval;
            HandleUserClickAction();
        }

        /// <summary>
        /// The pressed images are applied before the click action. The grab offset is stored only
        /// when the press lands on the thumb, and MoveThumb relies on it.
        /// </summary>
        private void QuatenoHScrollBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _mousePressed = true;
                UpdatePictures();
                if (_mouseIsInThumbRegion)
                {
                    int nThumbPosition = (int)_thumbLeft;
                    if (_curLeftArrowImage != null)
                        nThumbPosition += _curLeftArrowImage.Width;
                    _thumbClickPoint = e.X - nThumbPosition;
                }
                HandleUserClickAction();
                // The timer keeps repeating the arrow or track action while the button is held. A
                // press on the thumb matches no region in HandleUserClickAction, so its ticks do
                // nothing.
                _mousePressedTimer.Start();
            }
        }

        /// <summary>
        /// _cursorIsMoving is set only while the pointer is over the thumb. Once it is true it
        /// stays true until MouseUp, so a drag continues after the pointer leaves the thumb.
        /// </summary>
        private void QuatenoHScrollBar_MouseMove(object sender, MouseEventArgs e)
        {
            IdentifyMousePosition(e.Location);
            if (_mouseIsInThumbRegion)
                _cursorIsMoving = _mousePressed;
            UpdatePictures();
            if (_mousePressed)
                if (_mouseIsInThumbRegion || _cursorIsMoving)
                    MoveThumb(e.X);
        }

        /// <summary>
        /// Releasing ends the drag and auto-repeat, and restores the initial delay for the next
        /// press.
        /// </summary>
        private void QuatenoHScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _mousePressed = false;
                _cursorIsMoving = false;
                _mousePressedTimer.Stop();
                _mousePressedTimer.Interval = FirstRepeatInterval;
                Refresh();
            }
        }

        private void QuatenoHScrollBar_MouseEnter(object sender, EventArgs e)
        {
            IdentifyMousePosition(PointToClient(Cursor.Position));
            UpdatePictures();
        }

        private void QuatenoHScrollBar_MouseLeave(object sender, EventArgs e)
        {
            IdentifyMousePosition(PointToClient(Cursor.Position));
            UpdatePictures();
        }

        private void QuatenoHScrollBar_Resize(object sender, EventArgs e)
        {
            CalcStretchableValues();
            CalcThumbLeftPixelValue();
        }

        #endregion
    }
}
