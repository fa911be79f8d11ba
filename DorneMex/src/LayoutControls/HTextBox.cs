/*
 * Wraps a borderless TextBox docked to the bottom of a user control and paints the skinned frame
 * around it itself. Each state (enabled, error, marker) drives two paths: UpdateTextColor sets the
 * inner box's colours, and RefreshBackgroundImages picks three images from the image dictionary,
 * which OnPaint then draws. Error and Enabled changes run both paths, the colour setters run only
 * the first, and AlignBackgroundMarker runs only the second. Text, Font, alignment and password
 * settings pass straight through to the inner box, so this control keeps no copy of them.
 */
namespace DorneMex.LayoutControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    /// <summary>
    /// Text box drawn from a left border, a stretched centre and a right border image. The inner
    /// TextBox is reachable through TextBox. Error shows the error images and ErrorBackColor,
    /// AlignBackgroundMarker the marked (orange) images; disabled it shows the inactive images.
    /// </summary>
    public class HTextBox : UserControl
    {
        #region Fields

        /// <summary>
        /// One image per state and position; SetBackGroundImages replaces the whole dictionary, and
        /// only RefreshBackgroundImages reads it.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        /// <summary>
        /// The three images shown now. Each keeps its old value when the dictionary has no key for
        /// the new state, and stays null if the dictionary never had one.
        /// </summary>
        private Image _leftBorderImage;
        private Image _centerImage;
        private Image _rightBorderImage;
        private Color _disabledTextColor;
        private Color _enabledTextColor;
        private Color _normalBackColor;
        private Color _disabledBackColor;
        private Color _errorBackColor;
        private bool _alignBackgroundMarker;
        private bool _error;

        #endregion Fields

        #region Constructor

        public HTextBox()
        {
            // InitializeComponent must run first, because InitializeDesign sets Font, which this
            // class forwards to the inner box.
            InitializeComponent();
            InitializeDesign();
            // InitializeDesign only sets colours and the font, so the default skin can be filled
            // after it; RefreshBackgroundImages then picks the set for the starting state.
            _images = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.NormalLeft, Properties.Resources.TextBox_LeftBorder},
                {HControlImageName.NormalCenter, Properties.Resources.TextBox_Center},
                {HControlImageName.NormalRight, Properties.Resources.TextBox_RightBorder},
                {HControlImageName.InactiveLeft, Properties.Resources.TextBox_LeftBorder_Disabled},
                {HControlImageName.InactiveCenter, Properties.Resources.TextBox_Center_Disabled},
                {HControlImageName.InactiveRight, Properties.Resources.TextBox_RightBorder_Disabled},
                {HControlImageName.ActiveLeft, Properties.Resources.TextBox_Red_LeftBorder},
                {HControlImageName.ActiveCenter, Properties.Resources.TextBox_Red_Center},
                {HControlImageName.ActiveRight, Properties.Resources.TextBox_Red_RightBorder},
                {HControlImageName.ErrorLeft, Properties.Resources.TextBox_LeftBorder_Error},
                {HControlImageName.ErrorCenter, Properties.Resources.TextBox_Center_Error},
                {HControlImageName.ErrorRight, Properties.Resources.TextBox_RightBorder_Error}
            };
            // Without this call the three image fields stay null, and OnPaint draws no frame until
            // some state changes.
            RefreshBackgroundImages();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// The inner text box, for its text, key and focus events.
        /// </summary>
        public TextBox TextBox => _textBox;

        /// <summary>
        /// Kept only in the inner box; this control holds no text of its own.
        /// </summary>
        public override string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        /// <summary>
        /// Forwarded like Text, so PreferredWidth measures with the inner box's font.
        /// </summary>
        public override Font Font
        {
            get { return _textBox.Font; }
            set { _textBox.Font = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return _textBox.TextAlign; }
            set { _textBox.TextAlign = value; }
        }

        public char PasswordChar
        {
            get { return _textBox.PasswordChar; }
            set { _textBox.PasswordChar = value; }
        }

        public bool UseSystemPasswordChar
        {
            get { return _textBox.UseSystemPasswordChar; }
            set { _textBox.UseSystemPasswordChar = value; }
        }

        public bool TextBoxCausesValidation
        {
            get { return _textBox.CausesValidation; }
            set { _textBox.CausesValidation = value; }
        }

        /// <summary>
        /// Each colour setter reapplies every colour through UpdateTextColor, so the change shows
        /// without waiting for a state change.
        /// </summary>
        public Color EnabledTextColor
        {
            get { return _enabledTextColor; }
            set
            {
                _enabledTextColor = value;
                UpdateTextColor();
            }
        }

        public Color DisabledTextColor
        {
            get { return _disabledTextColor; }
            set
            {
                _disabledTextColor = value;
                UpdateTextColor();
            }
        }

        public Color NormalBackColor
        {
            get { return _normalBackColor; }
            set
            {
                _normalBackColor = value;
                UpdateTextColor();
            }
        }

        public Color DisabledBackColor
        {
            get { return _disabledBackColor; }
            set
            {
                _disabledBackColor = value;
                UpdateTextColor();
            }
        }

        public Color ErrorBackColor
        {
            get { return _errorBackColor; }
            set
            {
                _errorBackColor = value;
                UpdateTextColor();
            }
        }

        /// <summary>
        /// Shows the error images and the error back colour while the box is enabled.
        /// </summary>
        public bool Error
        {
            get { return _error; }
            // An error changes both the back colour and the images, so both updates run.
            set
            {
                _error = value;
                UpdateTextColor();
                RefreshBackgroundImages();
            }
        }

        /// <summary>
        /// Shows the marked images (a changed value) while the box is enabled and not in error.
        /// </summary>
        public bool AlignBackgroundMarker
        {
            get { return _alignBackgroundMarker; }
            set
            {
                _alignBackgroundMarker = value;
                RefreshBackgroundImages();
            }
        }

        /// <summary>
        /// Both borders plus the text width, e.g. 4 + 4 + 57 = 65.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                // A null image counts as 0 width. The text width is cut to whole pixels, so 57.8
                // gives 57.
                var width = (_leftBorderImage?.Width ?? 0) + (_rightBorderImage?.Width ?? 0);
                using (var graphics = CreateGraphics())
                {
                    width += (int)graphics.MeasureString(_textBox.Text, Font).Width;
                }
                return width;
            }
        }

        #endregion Properties

        #region methods

        /// <summary>
        /// Gives a new box its font and five colours, then applies the colours to the inner box.
        /// </summary>
        private void InitializeDesign()
        {
            Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _disabledTextColor = Color.FromArgb(147, 147, 147);
            _enabledTextColor = Color.FromArgb(44, 44, 44);
            _normalBackColor = Color.FromArgb(235, 235, 235);
            _disabledBackColor = Color.FromArgb(255, 255, 255);
            _errorBackColor = Color.FromArgb(235, 235, 235);
            UpdateTextColor();
        }

        /// <summary>
        /// A null argument keeps the current images; keys missing from the new set keep the image
        /// shown for their state so far. The height follows the tallest image.
        /// </summary>
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> textBoxBackGrounds)
        {
            if (textBoxBackGrounds == null)
                return;
            // The caller's dictionary is kept by reference, so later changes to it show at the
            // next refresh.
            _images = textBoxBackGrounds;
            RefreshBackgroundImages();

            // The height is the tallest image of any state in the set; an empty set gives a height
            // of 0.
            var height = 0;
            foreach (var image in _images.Values)
                if (height < image.Height)
                    height = image.Height;
            Height = height;
        }

        private void RefreshBackgroundImages()
        {
            // Checked in order: disabled wins over error, error over the marker, and the marker
            // over normal. For example, a disabled box in error shows the inactive images.
            HControlImageName left, center, right;
            if (!Enabled)
            {
                left = HControlImageName.InactiveLeft;
                center = HControlImageName.InactiveCenter;
                right = HControlImageName.InactiveRight;
            }
            else if (_error)
            {
                left = HControlImageName.ErrorLeft;
                center = HControlImageName.ErrorCenter;
                right = HControlImageName.ErrorRight;
            }
            else if (_alignBackgroundMarker)
            {
                left = HControlImageName.ActiveLeft;
                center = HControlImageName.ActiveCenter;
                right = HControlImageName.ActiveRight;
            }
            else
            {
                left = HControlImageName.NormalLeft;
                center = HControlImageName.NormalCenter;
                right = HControlImageName.NormalRight;
            }

            // A key missing from the dictionary leaves that image as it was, so a partial set can
            // mix images of two states.
            if (_images.ContainsKey(left)) _leftBorderImage = _images[left];
            if (_images.ContainsKey(center)) _centerImage = _images[center];
            if (_images.ContainsKey(right)) _rightBorderImage = _images[right];
            Invalidate();
        }

        private void UpdateTextColor()
        {
            // The back colour follows the same order as the images, but without the marker:
            // disabled, then error, then normal.
            _textBox.BackColor = !Enabled ? _disabledBackColor : _error ? _errorBackColor : _normalBackColor;
            _textBox.ForeColor = Enabled ? _enabledTextColor : _disabledTextColor;
            // The outer control's ForeColor always takes the enabled text colour, whatever the
            // state.
            ForeColor = _enabledTextColor;
        }

        /// <summary>
        /// Enabled affects both the colours and the images, so both updates run after the base has
        /// raised EnabledChanged.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateTextColor();
            RefreshBackgroundImages();
        }

        /// <summary>
        /// Each image is drawn at its own height from the top. Only the centre is stretched in
        /// width to fill the gap; with 4-pixel borders on a 167-pixel box it covers x 4 to 163,
        /// which is 159 pixels.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var leftBorderWidth = 0;
            if (_leftBorderImage != null)
            {
                g.DrawImage(_leftBorderImage, 0, 0, _leftBorderImage.Width, _leftBorderImage.Height);
                leftBorderWidth = _leftBorderImage.Width;
            }

            var rightBorderWidth = 0;
            if (_rightBorderImage != null)
            {
                // The right border sits flush with the right edge, at x = Width minus its own
                // width.
                g.DrawImage(_rightBorderImage, Width - _rightBorderImage.Width, 0, _rightBorderImage.Width, _rightBorderImage.Height);
                rightBorderWidth = _rightBorderImage.Width;
            }

            if (_centerImage != null)
            {
                using (var imageAttributes = new ImageAttributes())
                {
                    // Flip wrapping keeps the stretched centre's edges from fading.
                    imageAttributes.SetWrapMode(WrapMode.TileFlipX);
                    // The centre keeps its own height; only its width is stretched between the two
                    // borders.
                    var destRect = new Rectangle(leftBorderWidth, 0, Width - rightBorderWidth - leftBorderWidth, _centerImage.Height);
                    g.DrawImage(_centerImage, destRect, 0, 0, _centerImage.Width, _centerImage.Height, GraphicsUnit.Pixel, imageAttributes);
                }
            }
        }

        #endregion methods

        #region Component Designer generated code

        /// <summary>
        /// Disposed together with this control; Dispose skips it while it is null.
        /// </summary>
        private IContainer components;
        private TextBox _textBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the inner box without a border and docks it to the bottom. Together with this
        /// control's padding (5 left and right, 3 at the bottom), this keeps the text inside the
        /// painted frame.
        /// </summary>
        private void InitializeComponent()
        {
            _textBox = new TextBox();
            SuspendLayout();
            // 
            // _textBox
            // 
            _textBox.BorderStyle = BorderStyle.None;
            _textBox.Dock = DockStyle.Bottom;
            // Set here, since this control's Font reads the inner box's font, which would
            // otherwise ask this control again.
            _textBox.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _textBox.Margin = new Padding(0);
            _textBox.Name = "_textBox";
            _textBox.TabIndex = 0;
            // 
            // HTextBox
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(_textBox);
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "HTextBox";
            Padding = new Padding(5, 0, 5, 3);
            Size = new Size(167, 26);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
