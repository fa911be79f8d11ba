/*
 * Implements a numeric up/down field: a docked TextBox holds the typed number, and the surrounding
 * control paints left border, tiled center, right border and an up/down button from an image
 * dictionary. The Value setter is the single gate for changes: it range-checks, raises
 * ValueChanged and writes the accepted number back into the TextBox, whose TextChanged handler
 * parses typed text back into Value. Mouse movement records whether the pointer is over the upper
 * or lower half of the button; MouseDown steps once by Increment and starts a timer that keeps
 * stepping until MouseUp. Enabled changes swap both text colour and image set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.LayoutControls
{
    public partial class HNumericUpDown : UserControl
    {
        #region fields

        /// <summary>
        /// Image set keyed by role; the four fields below hold the images currently chosen from it
        /// for painting.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        private Image _buttonImage;
        private Image _leftBorderImage;
        private Image _centerImage;
        private Image _rightBorderImage;
        /// <summary>
        /// Set in KeyDown and read in the KeyPress that follows, so the character of a rejected key
        /// is swallowed.
        /// </summary>
        private bool _nonNumberEntered;
        private long _value;
        private Timer _mousePressedTimer;
        /// <summary>
        /// Which button half the pointer was last seen over; MouseDown and each timer tick act on
        /// this value.
        /// </summary>
        private CurCursorPosition _curCursorPosition;
        /// <summary>
        /// Set on Enter and cleared by the first Click afterwards, so only the first click after
        /// focusing selects the whole text.
        /// </summary>
        private bool _focusEntered;
        private Color _disabledTextColor = Color.FromArgb(147, 147, 147);
        private Color _enabledTextColor = Color.FromArgb(44, 44, 44);

        #endregion

        #region props

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Value")]
        public long Value
        {
            get { return _value; }
            // Values outside Minimum..Maximum are dropped and the text is reset to the current
            // value; e.g. with Minimum 1 and Maximum 10, typing 12 leaves Value unchanged and
            // shows the old number again. Both limits are 0 until set, so only 0 is accepted
            // before then. ValueChanged fires on every accepted set, even when the number is
            // unchanged.
            set
            {
                if (value <= Maximum && value <= long.MaxValue && value >= Minimum && value >= long.MinValue)
                {
                    _value = value;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, new EventArgs());
                    }
                }
                _textBox.Text = _value.ToString();
                Refresh();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Increment")]
        public long Increment { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Maximum")]
        public long Maximum { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Minimum")]
        public long Minimum { get; set; }

        /// <summary>
        /// Sums the widths of button, left and right border images plus the width of the current
        /// Value rendered in the text box font.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                var width = 0;
                if (_buttonImage != null)
                {
                    width = _buttonImage.Width;
                }
                if (_leftBorderImage != null)
                {
                    width += _leftBorderImage.Width;
                }
                if (_rightBorderImage != null)
                {
                    width += _rightBorderImage.Width;
                }
                int length;
                using (var graphics = CreateGraphics())
                {
                    length = (int)graphics.MeasureString(Value.ToString(), Font).Width;
                }
                return width + length;
            }
        }

        /// <summary>
        /// Only stores the colour; it is applied at the next UpdateTextColor, which runs in the
        /// constructor and on EnabledChanged.
        /// </summary>
        public Color EnabledTextColor
        {
            set { _enabledTextColor = value; }
        }

        public Color DisabledTextColor
        {
            set { _disabledTextColor = value; }
        }

        /// <summary>
        /// Changing alignment also re-runs the height fit, which may grow Height and re-centres the
        /// text box vertically.
        /// </summary>
        public HorizontalAlignment TextAlign
        {
            set
            {
                _textBox.TextAlign = value;
                FitTextBoxInHeight();
            }
        }

        /// <summary>
        /// The getter reads from the text box, so Font always reports what the text is drawn and
        /// measured with.
        /// </summary>
        public override Font Font
        {
            get
            {
                return _textBox.Font;
            }
            set
            {
                base.Font = value;
                _textBox.Font = value;
            }
        }

        #endregion

        #region events

        public event EventHandler<EventArgs> ValueChanged;

        #endregion

        #region ctor

        /// <summary>
        /// InitializeComponent must run first because the following steps use _textBox;
        /// InitNumericUpDown then loads default images and applies alignment and font.
        /// </summary>
        public HNumericUpDown()
        {
            InitializeComponent();
            UpdateTextColor();
            InitTimer();
            InitNumericUpDown();
        }

        #endregion

        #region public functions

        /// <summary>
        /// Replaces the whole image dictionary rather than merging; a null argument is ignored and
        /// leaves the current images in place. Height is then set to the tallest supplied image.
        /// </summary>
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> backGroundsPics)
        {
            if (backGroundsPics == null)
            {
                return;
            }
            _images = backGroundsPics;
            RefreshBackgroundImages();
            ResizeHeightToPictures();
        }

        #endregion

        #region private functions

        private void InitTimer()
        {
            // The first tick comes 500 ms after the press; the tick handler then drops the
            // interval to 50 ms for fast repeat.
            _mousePressedTimer = new Timer { Interval = 500 };
            _mousePressedTimer.Tick += On_TimerEventProcessor;
        }

        private void InitNumericUpDown()
        {
            _images = new Dictionary<HControlImageName, Image>();
            // Disabled and inactive keys reuse the normal images, so by default only the text
            // colour shows the disabled state.
            var imagesDict = new Dictionary<HControlImageName, Image>
            {
                {
                    HControlImageName.ButtonNormal, Resources.NumUpDownNormal
                },
                {
                    HControlImageName.ButtonDisabled, Resources.NumUpDownNormal
                },
                {
                    HControlImageName.ButtonRollOverTop, Resources.NumUpDownRolloverTop
                },
                {
                    HControlImageName.ButtonRollOverBottom, Resources.NumUpDownRolloverBottom
                },
                {
                    HControlImageName.InactiveLeft, Resources.Combo_leer_LeftBorder
                },
                {
                    HControlImageName.InactiveCenter, Resources.Combo_leer_Center
                },
                {
                    HControlImageName.InactiveRight, Resources.Combo_leer_RightBorder
                },
                {
                    HControlImageName.NormalLeft, Resources.Combo_leer_LeftBorder
                },
                {
                    HControlImageName.NormalCenter, Resources.Combo_leer_Center
                },
                {
                    HControlImageName.NormalRight, Resources.Combo_leer_RightBorder
                }
            };
            _images = imagesDict;
            RefreshBackgroundImages();
            TextAlign = HorizontalAlignment.Right;
            _textBox.Font = Font;
        }

        /// <summary>
        /// OutaRange changes nothing but still selects the text. Stepping past a limit is rejected
        /// by the Value setter, so holding the button at Maximum simply stops there.
        /// </summary>
        private void UpdateValue()
        {
            switch (_curCursorPosition)
            {
                case CurCursorPosition.Up:
                    Value += Increment;
                    break;
                case CurCursorPosition.Down:
                    Value -= Increment;
                    break;
            }
            _textBox.SelectAll();
        }

        /// <summary>
        /// Takes the tallest image among all dictionary entries; an empty dictionary sets Height to
        /// 0.
        /// </summary>
        private void ResizeHeightToPictures()
        {
            var highestPicHeight = 0;
            foreach (Image image in _images.Values)
            {
                if (highestPicHeight < image.Height)
                {
                    highestPicHeight = image.Height;
                }
            }
            Height = highestPicHeight;
        }

        /// <summary>
        /// A role missing from the dictionary keeps whatever image was chosen before, so a partial
        /// dictionary mixes old and new images.
        /// </summary>
        private void RefreshBackgroundImages()
        {
            // pics for enabled configuration
            if (Enabled)
            {
                if (_images.ContainsKey(HControlImageName.ButtonNormal))
                {
                    _buttonImage = _images[HControlImageName.ButtonNormal];
                }
                if (_images.ContainsKey(HControlImageName.NormalLeft))
                {
                    _leftBorderImage = _images[HControlImageName.NormalLeft];
                }
                if (_images.ContainsKey(HControlImageName.NormalCenter))
                {
                    _centerImage = _images[HControlImageName.NormalCenter];
                }
                if (_images.ContainsKey(HControlImageName.NormalRight))
                {
                    _rightBorderImage = _images[HControlImageName.NormalRight];
                }
            }
            //pics for non-enabled configuration
            else
            {
                if (_images.ContainsKey(HControlImageName.ButtonDisabled))
                {
                    _buttonImage = _images[HControlImageName.ButtonDisabled];
                }
                if (_images.ContainsKey(HControlImageName.InactiveLeft))
                {
                    _leftBorderImage = _images[HControlImageName.InactiveLeft];
                }
                if (_images.ContainsKey(HControlImageName.InactiveCenter))
                {
                    _centerImage = _images[HControlImageName.InactiveCenter];
                }
                if (_images.ContainsKey(HControlImageName.InactiveRight))
                {
                    _rightBorderImage = _images[HControlImageName.InactiveRight];
                }
            }
            Refresh();
        }

        private void UpdateTextColor()
        {
            _textBox.ForeColor = Enabled ? _enabledTextColor : _disabledTextColor;
        }

        /// <summary>
        /// The text box is docked to the bottom, so the bottom padding centres it: with Height 26
        /// and a text box 19 high, 19 + 7 = 26 keeps Height at 26 and the padding becomes (26 - 19)
        /// / 2 = 3.
        /// </summary>
        private void FitTextBoxInHeight()
        {
            // Height autosize
            if (_textBox.Height + 7 >= Height)
            {
                Height = _textBox.Height + 7;
            }
            var heightOffset = (Height - _textBox.Height) / 2;
            Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, heightOffset);
        }

        /// <summary>
        /// OutaRange means the pointer is not over either half of the button.
        /// </summary>
        private enum CurCursorPosition
        {
            Up,
            Down,
            OutaRange
        }

        #endregion

        #region event handler

        /// <summary>
        /// Layout from left to right: left border at x 0, tiled center, right border, and the
        /// button flush with the right edge. With Width 281, a 30 px button and 5 px borders, the
        /// right border starts at 246 and the center covers 241 px from x 5.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var graphics = e.Graphics;

            //left border
            var leftBorderwidth = 0;
            if (_leftBorderImage != null)
            {
                graphics.DrawImage(_leftBorderImage, 0, 0, _leftBorderImage.Width, _leftBorderImage.Height);
                leftBorderwidth = _leftBorderImage.Width;
            }
            
            //button
            var buttonImageWidth = 0;
            if (_buttonImage != null)
            {
                graphics.DrawImage(_buttonImage, Width - _buttonImage.Width, 0, _buttonImage.Width, _buttonImage.Height);
                buttonImageWidth = _buttonImage.Width;
            }

            //right border
            var rightWidth = 0;
            if (_rightBorderImage != null)
            {
                graphics.DrawImage(_rightBorderImage, Width - buttonImageWidth - _rightBorderImage.Width, 0, _rightBorderImage.Width, _rightBorderImage.Height);
                rightWidth = _rightBorderImage.Width;
            }

            //center part
            var tiledRectWidth = Width - buttonImageWidth - rightWidth - leftBorderwidth;
            if (_centerImage != null)
            {
                using (var ia = new ImageAttributes())
                {
                    // TileFlipX repeats the center image with every other tile mirrored, so a
                    // narrow image fills any width without visible seams.
                    ia.SetWrapMode(WrapMode.TileFlipX);
                    var rc = new Rectangle(leftBorderwidth, 0, tiledRectWidth, _centerImage.Height);
                    graphics.DrawImage(_centerImage, rc, 0, 0, _centerImage.Width, _centerImage.Height, GraphicsUnit.Pixel, ia);
                }
            }
        }

        private void On_HNumericUpDown_EnabledChanged(object sender, EventArgs e)
        {
            UpdateTextColor();
            RefreshBackgroundImages();
        }

        /// <summary>
        /// Accepts only main-row and keypad digits and Backspace; every other key, including
        /// navigation keys, sets the flag.
        /// </summary>
        private void On_textBox_KeyDown(object sender, KeyEventArgs e)
        {
            _nonNumberEntered = false;

            // only allow numbers or delete or backspace
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) && e.KeyCode != Keys.Back)
            {
                _nonNumberEntered = true;
            }
        }

        private void On_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Empty text sets 0; long.Parse then throws FormatException on the empty string, and the
        /// catch also maps that to 0. Text too large for a long gives OverflowException and
        /// likewise 0. Other exceptions propagate.
        /// </summary>
        private void On_textBox_TextChanged(object sender, EventArgs e)
        {
            if (_textBox.Text == string.Empty)
            {
                Value = 0;
            }
            try
            {
                Value = long.Parse(_textBox.Text);
            }
            catch (Exception ex)
            {
                if (ex is FormatException || ex is OverflowException)
                {
                    Value = 0;
                    return;
                }
                throw;
            }
        }

        /// <summary>
        /// The button is split into two equal halves by Height / 2; e.g. Width 281, button 30,
        /// Height 26 gives the up area x 251 to 280, y 0 to 12 and the down area y 13 to 25. The
        /// button image is reset to normal first, so moving off a half clears its rollover image.
        /// </summary>
        private void On_hNumericUpDown_MouseMove(object sender, MouseEventArgs e)
        {
            _curCursorPosition = CurCursorPosition.OutaRange;
            if (Enabled)
            {
                if (_images.ContainsKey(HControlImageName.ButtonNormal))
                {
                    _buttonImage = _images[HControlImageName.ButtonNormal];
                }

                var topArea = new Rectangle(Width - _buttonImage.Width, 0, _buttonImage.Width, Height / 2);
                var downArea = new Rectangle(Width - _buttonImage.Width, Height / 2, _buttonImage.Width, Height / 2);

                if (topArea.Contains(e.Location))
                {
                    if (_images.ContainsKey(HControlImageName.ButtonRollOverTop))
                    {
                        _buttonImage = _images[HControlImageName.ButtonRollOverTop];
                    }
                    _curCursorPosition = CurCursorPosition.Up;
                }
                else if (downArea.Contains(e.Location))
                {
                    if (_images.ContainsKey(HControlImageName.ButtonRollOverBottom))
                    {
                        _buttonImage = _images[HControlImageName.ButtonRollOverBottom];
                    }
                    _curCursorPosition = CurCursorPosition.Down;
                }
                else
                {
                    _curCursorPosition = CurCursorPosition.OutaRange;
                }
            }
            else
            {
                if (_images.ContainsKey(HControlImageName.ButtonDisabled))
                {
                    _buttonImage = _images[HControlImageName.ButtonDisabled];
                }
                _curCursorPosition = CurCursorPosition.OutaRange;
            }

            Invalidate();
        }

        /// <summary>
        /// Restores the plain button image after a rollover image was shown.
        /// </summary>
        private void On_hNumericUpDown_MouseLeave(object sender, EventArgs e)
        {
            RefreshBackgroundImages();
        }

        /// <summary>
        /// Steps immediately for a single click; continued stepping only happens while the button
        /// stays pressed past the first timer interval.
        /// </summary>
        private void On_hNumericUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            UpdateValue();
            _mousePressedTimer.Start();
        }

        /// <summary>
        /// Resetting the interval makes the next press wait 500 ms again before repeating.
        /// </summary>
        private void On_hNumericUpDown_MouseUp(object sender, MouseEventArgs e)
        {
            _mousePressedTimer.Stop();
            _mousePressedTimer.Interval = 500;
        }

        private void On_textBox_Click(object sender, EventArgs e)
        {
            if (_focusEntered)
            {
                _textBox.SelectAll();
                _focusEntered = false;
            }
        }

        private void On_textBox_Enter(object sender, EventArgs e)
        {
            _focusEntered = true;
        }

        /// <summary>
        /// The 500 ms check turns the timer into a two-speed repeat: holding for one second gives
        /// the click step, one step at 500 ms, then roughly ten more at 50 ms intervals.
        /// </summary>
        private void On_TimerEventProcessor(object sender, EventArgs e)
        {
            if (_mousePressedTimer.Interval == 500)
            {
                _mousePressedTimer.Interval = 50;
            }
            UpdateValue();
        }

        #endregion
    }
}
