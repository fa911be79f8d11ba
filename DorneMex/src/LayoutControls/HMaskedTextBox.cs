/*
 * Wraps a MaskedTextBox in a user control that paints a three-part skinned background and raises
 * ValueChanged when the user commits the text. SetBackGroundImages stores an image dictionary, and
 * RefreshBackgroundImages copies the left, center and right images for the current state into
 * fields that OnPaint draws. Text and background colors are picked by the inner box's enabled
 * state. The Masking property maps the Mask enum to a mask string. KeyPress lets only letters and
 * digits through, and ValueChanged is raised either on Enter or on Leave once the Date pattern
 * check passes.
 */
namespace DorneMex.LayoutControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class HMaskedTextBox : UserControl
    {
        #region Fields

        #region Private

        /// <summary>
        /// Null until SetBackGroundImages is called, and stored by reference. A key missing from it
        /// leaves the image picked earlier in place, so a partial dictionary can mix images from
        /// different states.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        /// <summary>
        /// These three images are what OnPaint draws; a null image means that part is skipped and
        /// its width counts as 0.
        /// </summary>
        private Image _leftBorderImage;
        private Image _centerImage;
        private Image _rightBorderImage;
        private Color _disabledTextColor;
        private Color _enabledTextColor;
        private Color _normalBackColor;
        private Color _disabledBackColor;
        /// <summary>
        /// When true and the box is enabled, the Active* images are chosen instead of the Normal*
        /// ones.
        /// </summary>
        private bool _alignBackgroundMarker;
        /// <summary>
        /// Mask.None makes InitParameterSpecificTextBoxPropertys leave _maskedTextBox.Mask
        /// untouched.
        /// </summary>
        private Mask _mask = Mask.None;

        #endregion Private

        #endregion Fields

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because InitializeDesign sets Font, which the
        /// override writes straight into _maskedTextBox. InitializeDesign only sets the color
        /// fields, so the designer's DimGray text and 235-grey background stay on screen until a
        /// color property or Enabled is set. The -15 icon padding pulls the error icon back over
        /// the 20-pixel panel docked at the right.
        /// </summary>
        public HMaskedTextBox()
        {
            this.InitializeComponent();
            this.InitializeDesign();
            errorProvider1.SetIconPadding(_pnlErrorProvider, -15);
        }

        #endregion Constructore

        #region Properties

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Legt die Textfarbe der Textbox im enabled  Zustand fest.")]
        public Color EnabledTextColor
        {
            // Only reaches the screen while the inner box is enabled; UpdateTextColor also uses it
            // for the control's own ForeColor in either state.
            get
            {
                return _enabledTextColor;
            }
            set
            {
                _enabledTextColor = value;
                this.UpdateTextColor();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Legt die Textfarbe der Textbox im disabled  Zustand fest.")]
        public Color DisabledTextColor
        {
            get
            {
                return _disabledTextColor;
            }
            // Applied to the inner box only while it is disabled.
            set
            {
                _disabledTextColor = value;
                this.UpdateTextColor();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Category("Appearance")]
        [Description("Legt die Hintergrundfarbe der Textbox im enabled  Zustand fest.")]
        [NotifyParentProperty(true)]
        public Color NormalBackColor
        {
            get
            {
                return _normalBackColor;
            }
            // Besides recoloring the inner box, this re-selects the border images and queues a
            // repaint.
            set
            {
                _normalBackColor = value;
                this.UpdateTextColor();
                this.RefreshBackgroundImages();
                this.Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "")]
        [Category("Appearance")]
        [Description("Legt die Hintergrundfarbe der Textbox im disabled Zustand fest.")]
        [NotifyParentProperty(true)]
        public Color DisabledBackColor
        {
            get
            {
                return _disabledBackColor;
            }
            set
            {
                _disabledBackColor = value;
                this.UpdateTextColor();
                RefreshBackgroundImages();
                Invalidate();
            }
        }

        public Mask Masking
        {
            get
            {
                return _mask;
            }
            // This clears the UserControl's own Text, not Value, and then applies the mask string
            // for the new value.
            set
            {
                _mask = value;
                this.Text = "";
                this.InitParameterSpecificTextBoxPropertys();
            }
        }

        public string Value
        {
            get
            {
                return _maskedTextBox.Text;
            }
            set
            {
                _maskedTextBox.Text = value;
            }
        }

        /// <summary>
        /// Hides the base Enabled: only the inner box is switched, and the UserControl itself keeps
        /// its own state. The value must be set before the two calls below, because both read it
        /// back through this getter.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return _maskedTextBox.Enabled;
            }
            set
            {
                _maskedTextBox.Enabled = value;
                this.UpdateTextColor();
                this.RefreshBackgroundImages();
            }
        }

        #endregion Properties

        #region methods


        private void InitializeDesign()
        {
            // Goes through the Font override, so the inner box gets Segoe UI and replaces the
            // designer's font.
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _disabledTextColor = Color.FromArgb(147, 147, 147);
            _enabledTextColor = Color.FromArgb(44, 44, 44);
            _normalBackColor = Color.FromArgb(235, 235, 235);
            _disabledBackColor = Color.FromArgb(255, 255, 255);
        }

        /// <summary>
        /// Standard mask characters are used. Digit takes up to 14 optional digits, Pin needs
        /// exactly 4 digits, Date needs 2+2+4 digits around literal slashes, and String takes up to
        /// 16 optional letters.
        /// </summary>
        private void InitParameterSpecificTextBoxPropertys()
        {
            switch (_mask)
            {
                case Mask.Digit:
                    _maskedTextBox.Mask = "##############";
                    break;

                case Mask.Pin:
                    _maskedTextBox.Mask = "0000";
                    break;

                case Mask.Date:
                    _maskedTextBox.Mask = "00/00/0000";
                    break;

                case Mask.String:
                    _maskedTextBox.Mask = "????????????????";
                    break;

                case Mask.None:
                    break;
            }
        }

        public void SetBackGroundImages(Dictionary<HControlImageName, Image> textBoxBackGrounds)
        {
            // A null argument keeps the previous dictionary and images unchanged.
            if (textBoxBackGrounds == null)
            {
                return;
            }
            _images = textBoxBackGrounds;
            RefreshBackgroundImages();
            ResizeHeightToPictures();
        }

        /// <summary>
        /// Without a dictionary this only repaints. Otherwise a disabled box takes the Inactive*
        /// images, an enabled one with the marker takes Active*, and any other enabled box takes
        /// Normal*. Refresh then repaints right away instead of waiting for invalidation.
        /// </summary>
        private void RefreshBackgroundImages()
        {
            if (_images == null)
            {
                Refresh();
                return;
            }

            if (Enabled)
            {
                if (_alignBackgroundMarker)
                {
                    if (_images.ContainsKey(HControlImageName.ActiveLeft))
                    {
                        _leftBorderImage = _images[HControlImageName.ActiveLeft];
                    }

                    if (_images.ContainsKey(HControlImageName.ActiveCenter))
                    {
                        _centerImage = _images[HControlImageName.ActiveCenter];
                    }

                    if (_images.ContainsKey(HControlImageName.ActiveRight))
                    {
                        _rightBorderImage = _images[HControlImageName.ActiveRight];
                    }
                }
                else
                {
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
            }
            else
            {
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

        /// <summary>
        /// Sets the height to the tallest image in the whole dictionary, including images for
        /// states not shown. For example, images 30, 26 and 28 pixels tall give Height 30, and an
        /// empty dictionary gives 0.
        /// </summary>
        public void ResizeHeightToPictures()
        {
            var height = 0;
            foreach (var pImage in _images.Values)
            {
                if (height < pImage.Height)
                {
                    height = pImage.Height;
                }
            }
            Height = height;
        }

        private void UpdateTextColor()
        {
            // Enabled reads the inner box's state, so these swaps follow the overridden property.
            _maskedTextBox.BackColor = Enabled ? NormalBackColor : DisabledBackColor;
            _maskedTextBox.ForeColor = Enabled ? EnabledTextColor : DisabledTextColor;
            // The control's own ForeColor always follows EnabledTextColor, whatever the state.
            ForeColor = EnabledTextColor;
        }

        public bool AlignBackgroundMarker
        {
            get
            {
                return _alignBackgroundMarker;
            }
            // Changing the flag only re-picks the images; colors are unaffected.
            set
            {
                _alignBackgroundMarker = value;
                RefreshBackgroundImages();
            }
        }

        /// <summary>
        /// Reads and writes only the inner box's font, so measuring code using this.Font measures
        /// with the text box's font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return _maskedTextBox.Font;
            }
            set
            {
                _maskedTextBox.Font = value;
            }
        }


        /// <summary>
        /// Width of both border images plus the measured text width, truncated to int. For example,
        /// borders of 6 and 6 with text measuring 80.7 give 92. The center image is not counted,
        /// since it stretches to fill whatever is left.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                int result = 0;
                if (_leftBorderImage != null)
                {
                    result += _leftBorderImage.Width;
                }
                if (_rightBorderImage != null)
                {
                    result += _rightBorderImage.Width;
                }
                int value;
                using (var graphics = this.CreateGraphics())
                {
                    value = (int)graphics.MeasureString(_maskedTextBox.Text, this.Font).Width;
                }

                return result + value;

            }
        }

        /// <summary>
        /// The width comes from PreferredWidth and the height from measuring Value with the same
        /// font, so both use the inner box's text.
        /// </summary>
        public SizeF PreferredSize
        {
            get
            {
                int width = this.PreferredWidth;
                return new SizeF((float)width, (float)this.CreateGraphics().MeasureString(this.Value, this.Font).Height);
            }
        }

        /// <summary>
        /// Composes the background in an off-screen bitmap the size of the clip rectangle. The
        /// translation lets drawing use control coordinates, so only the clipped part lands in the
        /// bitmap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Image image = new Bitmap(e.ClipRectangle.Width, e.ClipRectangle.Height))
            {
                using (var g = Graphics.FromImage(image))
                {
                    // White shows through wherever no image covers the control, such as below
                    // images shorter than Height.
                    g.Clear(Color.White);
                    g.TranslateTransform(-e.ClipRectangle.X, -e.ClipRectangle.Y);
                    int leftBorderWidth = 0;
                    if (_leftBorderImage != null)
                    {
                        g.DrawImage(_leftBorderImage, 0, 0, _leftBorderImage.Width, _leftBorderImage.Height);
                        leftBorderWidth = _leftBorderImage.Width;
                    }

                    int rightBorderWidth = 0;
                    if (_rightBorderImage != null)
                    {
                        // The right border sits flush with the right edge whatever its width.
                        g.DrawImage(_rightBorderImage, this.Width - _rightBorderImage.Width, 0, _rightBorderImage.Width, _rightBorderImage.Height);
                        rightBorderWidth = _rightBorderImage.Width;
                    }

                    // Gap between the borders. With Width 167 and borders of 8 and 8, the center
                    // spans 151 pixels starting at x 8.
                    int centerWidth = this.Width - rightBorderWidth - leftBorderWidth;

                    if (_centerImage != null)
                    {
                        using (var imageAttributes = new ImageAttributes())
                        {
                            // The center image is scaled to the gap width; the wrap mode sets how
                            // pixels beyond the source edge are sampled while scaling.
                            imageAttributes.SetWrapMode(WrapMode.TileFlipX);

                            //define rectangle for center image
                            var destRect = new Rectangle(leftBorderWidth, 0, centerWidth, _centerImage.Height);
                            g.DrawImage(_centerImage, destRect, 0, 0, _centerImage.Width, _centerImage.Height, GraphicsUnit.Pixel, imageAttributes);
                        }
                    }

                    // Copies the bitmap back at the clip origin, undoing the translation applied
                    // above.
                    e.Graphics.DrawImage(image, e.ClipRectangle.Location);
                }
            }
        }

        /// <summary>
        /// Checked in order: a full mask first, then a rejected character at the position just past
        /// the mask, and anything else last. Each shows a tooltip on the inner box for 3000 ms.
        /// </summary>
        private void _maskedTextBox_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
            if (_maskedTextBox.MaskFull)
            {
                toolTip1.ToolTipTitle = "Input Rejected - Too Much Data";
                toolTip1.Show("You cannot enter any more data into the date field. Delete some characters in order to insert more data.", _maskedTextBox, _maskedTextBox.Location.X, _maskedTextBox.Location.Y, 3000);
            }
            else if (e.Position == _maskedTextBox.Mask.Length)
            {
                toolTip1.ToolTipTitle = "Input Rejected - End of Field";
                toolTip1.Show("You cannot add extra characters to the end of this date field.", _maskedTextBox, _maskedTextBox.Location.X, _maskedTextBox.Location.Y, 3000);
            }
            else
            {
                toolTip1.ToolTipTitle = "Input Rejected";
                toolTip1.Show("You can only add numeric characters (0-9) into this date field.", _maskedTextBox, _maskedTextBox.Location.X, _maskedTextBox.Location.Y, 3000);
            }
        }

        private void _maskedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is swallowed so the box doesn't beep or insert it, and it commits the value by
            // raising ValueChanged with the KeyPressEventArgs.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, e);
                }

                return;
            }
            //if the key entered is a letter or digit then reset the error message and 
            //allow the key to be processed
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                // An empty message clears the error icon shown earlier, including one left by the
                // Date check on Leave.
                errorProvider1.SetError(_pnlErrorProvider, "");
                e.Handled = false;
            }
            else
            {
                //key entered is not a letter or digit so disregard the key and
                //display an error message
                e.Handled = true;
                errorProvider1.SetError(_pnlErrorProvider, "Only valid for Letters or Digits");
            }
        }


        /// <summary>
        /// Chosen through Masking and turned into a mask string by
        /// InitParameterSpecificTextBoxPropertys.
        /// </summary>
        public enum Mask
        {
            None,
            String,
            Date,
            Pin,
            Digit
        }
        #endregion methods

        #region events



        /// <summary>
        /// Raised on Enter and on Leave, not on each keystroke; on Leave a failed Date check holds
        /// it back.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;


        /// <summary>
        /// Only the Date mask is checked. The regex is not anchored, so it matches if the text
        /// contains the pattern anywhere. On failure the error is set and ValueChanged is skipped;
        /// a passing check doesn't clear the error, which clears on the next letter or digit key.
        /// </summary>
        private void _maskedTextBox_Leave(object sender, EventArgs e)
        {
            var textBox = sender as MaskedTextBox;

            if (textBox != null)
            {
                switch (_mask)
                {
                    case Mask.Date:
                        var objRegEx = new Regex(@"\d{2}/\d{2}/\d{4}");

                        if (!objRegEx.IsMatch(textBox.Text))
                        {
                            errorProvider1.SetError(_pnlErrorProvider, "Date is not valid; mm/dd/yyyy");
                            return;
                        }
                        break;

                }
                if (ValueChanged != null)
                {
                    ValueChanged(this, e);
                }
            }

        }

        #endregion


    }
}
