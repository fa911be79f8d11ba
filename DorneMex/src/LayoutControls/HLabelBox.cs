/*
 * Shows a text label over a three-part image background: a left border at the left edge, a right
 * border flush with the right edge, and a centre image stretched between them. Text, Font and
 * TextColor pass through to a transparent Label docked to fill the control, so the painted
 * background shows behind the text. SetBackGroundImages takes a keyed image set, picks the Normal
 * or Inactive parts by Enabled at that moment, repaints, and sets the height to the tallest image
 * in the set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.LayoutControls
{
    /// <summary>
    ///     HLabelBox
    /// </summary>
    public class HLabelBox : UserControl
    {
        #region private

        /// <summary>
        /// Parts currently painted; a null part is skipped in paint and adds no width to
        /// PreferredWidth.
        /// </summary>
        private Image _leftBorderImage;
        private Image _centerImage;
        private Image _rightBorderImage;
        /// <summary>
        /// The whole set passed in last; ResizeToPictures reads every entry, including those of the
        /// state not shown.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        private IContainer components;
        /// <summary>
        /// Docked label that holds the text, font and colour this control exposes.
        /// </summary>
        private Label _lblData;

        #endregion

        #region public

        /// <summary>
        ///     Text
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Text")]
        public override string Text
        {
            get => _lblData.Text;
            set => _lblData.Text = value;
        }

        /// <summary>
        ///     Schriftart
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Font")]
        public override Font Font
        {
            get => _lblData.Font;
            set => _lblData.Font = value;
        }

        /// <summary>
        ///     Textfarbe
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Textfarbe")]
        public Color TextColor
        {
            get => _lblData.ForeColor;
            set => _lblData.ForeColor = value;
        }

        /// <summary>
        ///     Textausrichtung
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Textausrichtung")]
        public ContentAlignment TextAlign
        {
            set => _lblData.TextAlign = value;
        }

        /// <summary>
        ///     PreferredSize
        /// </summary>
        public SizeF PreferredSize => CreateGraphics().MeasureString(Text, Font);

        /// <summary>
        ///     PreferredWidth
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                // Both border widths plus the measured text, truncated to whole pixels. Example:
                // 4-pixel borders and text measuring 100.7 give 4 + 4 + 100 = 108.
                var borderWidth = 0;
                if (_leftBorderImage != null)
                {
                    borderWidth += _leftBorderImage.Width;
                }

                if (_rightBorderImage != null)
                {
                    borderWidth += _rightBorderImage.Width;
                }

                int labelWidthIncludingBorders;
                using (var graphics = CreateGraphics())
                {
                    labelWidthIncludingBorders = (int)graphics.MeasureString(_lblData.Text, _lblData.Font).Width;
                }

                return borderWidth + labelWidthIncludingBorders;
            }
        }

        #endregion

        #region ctors

        /// <summary>
        ///     HLabelBox Konstruktor
        /// </summary>
        public HLabelBox()
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // UserPaint lets OnPaint draw the background, and Selectable lets the control take
            // focus.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            InitLabelBox();
        }
        #endregion

        #region protected methods

        /// <summary>
        ///     InitLabelBox
        /// </summary>
        protected void InitLabelBox()
        {
            // Parts are cleared first, so a key missing from the set leaves that part empty
            // instead of keeping an old image.
            _leftBorderImage = null;
            _rightBorderImage = null;
            _centerImage = null;
            _images = new Dictionary<HControlImageName, Image>();

            var textBoxBackGrounds = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.InactiveLeft, Resources.TextBox_LeftBorder_Disabled},
                {HControlImageName.InactiveCenter, Resources.TextBox_Center_Disabled},
                {HControlImageName.InactiveRight, Resources.TextBox_RightBorder_Disabled},
                {HControlImageName.NormalLeft, Resources.TextBox_LeftBorder},
                {HControlImageName.NormalCenter, Resources.TextBox_Center},
                {HControlImageName.NormalRight, Resources.TextBox_RightBorder}
            };

            // The set holds both Normal and Inactive parts; Enabled at this moment decides which
            // are shown.
            SetBackGroundImages(textBoxBackGrounds);
        }
        #endregion

        #region overrides

        /// <summary>
        ///     zeichnet alle Komponenten neu
        /// </summary>
        protected override //NOSONAR
            void OnPaint(
                PaintEventArgs e)
        {
            base.OnPaint(e);

            //erstmal auf ein virtuelles Image zeichnen
            using (Image image = new Bitmap(e.ClipRectangle.Width, e.ClipRectangle.Height))
            using (var graphics = Graphics.FromImage(image))
            {
                // The bitmap starts opaque white, so transparent pixels in the parts show white
                // rather than what lies behind the control.
                graphics.Clear(Color.White);
                graphics.TranslateTransform(-e.ClipRectangle.X, -e.ClipRectangle.Y);
                var widthLeftBorder = 0;
                if (_leftBorderImage != null)
                {
                    graphics.DrawImage(_leftBorderImage, 0, 0, _leftBorderImage.Width, _leftBorderImage.Height);
                    widthLeftBorder = _leftBorderImage.Width;
                }

                var widthRightBorder = 0;
                if (_rightBorderImage != null)
                {
                    graphics.DrawImage(_rightBorderImage, Width - _rightBorderImage.Width, 0, _rightBorderImage.Width, _rightBorderImage.Height);
                    widthRightBorder = _rightBorderImage.Width;
                }

                //wenn bild(er) vorhanden, alles hier zeichnen (ist im Inneren)
                var sizeCenterArea = Width - widthRightBorder - widthLeftBorder;
                if (_centerImage != null)
                {
                    using (var wrapMode = new ImageAttributes())
                    {
                        // The source is stretched to the destination rectangle; the flip-tiling
                        // wrap mode decides how pixels past the source edge are sampled while
                        // scaling.
                        wrapMode.SetWrapMode(WrapMode.TileFlipX);
                        var destinationRectangle = new Rectangle(widthLeftBorder, 0, sizeCenterArea, _centerImage.Height);
                        graphics.DrawImage(_centerImage,
                            destinationRectangle,
                            0,
                            0,
                            _centerImage.Width,
                            _centerImage.Height,
                            GraphicsUnit.Pixel,
                            wrapMode);
                    }
                }

                e.Graphics.DrawImage(image, e.ClipRectangle.Location);
            }
        }

        /// <summary>
        ///     Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region public methods

        /// <summary>
        ///     SetBackGroundImages
        /// </summary>
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> textBoxBackGrounds) //NOSONAR
        {
            // The set is stored by reference. For each position a present key replaces the current
            // part, and a missing key keeps the earlier one.
            _images = textBoxBackGrounds;
            // Normal or Inactive parts are picked by Enabled at the time of this call; nothing
            // here reacts when Enabled changes later.
            if (Enabled)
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
            ResizeToPictures();
        }

        /// <summary>
        ///     Resize To Pictures
        /// </summary>
        public void ResizeToPictures()
        {
            // Height becomes the tallest image in the set, both states included and with no
            // padding, so an empty set gives 0. The width is left unchanged.
            var maxHeight = 0;
            foreach (var image in _images.Values)
            {
                if (maxHeight < image.Height)
                {
                    maxHeight = image.Height;
                }
            }

            Height = maxHeight;
        }
        #endregion

        #region designer

        /// <summary>
        ///     InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            _lblData = new Label();
            SuspendLayout();
            _lblData.AutoEllipsis = true;
            _lblData.BackColor = Color.Transparent;
            _lblData.Dock = DockStyle.Fill;
            _lblData.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblData.Location = new Point(0, 0);
            _lblData.Margin = new Padding(0);
            _lblData.Name = "_lblData";
            _lblData.Padding = new Padding(0, 3, 0, 0);
            _lblData.Size = new Size(224, 26);
            _lblData.TabIndex = 0;
            _lblData.Text = "label1";
            _lblData.TextAlign = ContentAlignment.MiddleLeft;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Controls.Add(_lblData);
            DoubleBuffered = true;
            Name = "HLabelBox";
            Size = new Size(224, 26);
            ResumeLayout(false);
        }
        #endregion
    }
}
