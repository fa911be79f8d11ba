/*
 * Defines a flat, owner-painted button: it fills a solid background (hover or normal colour),
 * optionally draws a grey shadow, and draws an image and centred text into an off-screen bitmap
 * that is then copied to the screen. Mouse enter, leave, down and up switch the image between
 * rollover, selected and standard entries of a role-keyed dictionary supplied through
 * SetButtonImages. HImagePair is a simple holder for two images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls
{
    public class HImagePair
    {
        public Image SelectedImage { get; set; }
        public Image PopupImage { get; set; }

        /// <summary>
        /// Argument order is popup image first, then selected image.
        /// </summary>
        public HImagePair(Image popupImage, Image selectedImage)
        {
            PopupImage = popupImage;
            SelectedImage = selectedImage;
        }
    }

    public class QuatenoButton : UserControl
    {
        #region fields

        private Dictionary<HControlImageName, Image> _images;
        private Image _curImageToPaint;
        private const int ImageOffset = 3;
        /// <summary>
        /// Horizontal margin kept free on both sides; the image starts at this x and text centring
        /// excludes it.
        /// </summary>
        private int _borderOffset = 10;
        private bool _hover;
        private IContainer components;

        #endregion

        #region props

        /// <summary>
        /// Declares its own Text property, hiding the inherited one; setting it does not repaint,
        /// so new text appears at the next paint.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Text")]
        public string Text { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("ActiveColor")]
        public Color HoverColor { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("ButtonColor")]
        public Color ButtonColor { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("WithShadow")]
        public bool WithShadow { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe bei Disabled-Zustand")]
        public Color DisabledTextColor { get; set; }

        /// <summary>
        /// Text width plus both margins, plus the current image and its gap; e.g. text 60, margin
        /// 10, image 16 gives 60 + 20 + 16 + 3 = 99.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                int imageWidth;
                using (var graphics = CreateGraphics())
                {
                    imageWidth = graphics.MeasureString(Text, Font).ToSize().Width + _borderOffset * 2;
                    if (_curImageToPaint != null)
                    {
                        imageWidth += _curImageToPaint.Width + ImageOffset;
                    }
                }
                return imageWidth;
            }
        }

        public int BorderOffset
        {
            get { return _borderOffset; }
            set { _borderOffset = value; }
        }

        #endregion

        #region ctor

        public QuatenoButton()
        {
            // InitializeDesign runs after InitializeComponent, so its Transparent back colour and
            // colour defaults replace the component settings.
            InitializeComponent();
            InitializeDesign();
        }

        #endregion

        #region event handler

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Everything is composed on a bitmap the size of the control and drawn to the screen
            // in one call at the end.
            using (var doubleBuffer = new Bitmap(Width, Height))
            {
                using (var graphics = Graphics.FromImage(doubleBuffer))
                {
                    if (graphics.VisibleClipBounds.Width <= 0 || graphics.VisibleClipBounds.Height <= 0)
                    {
                        return;
                    }

                    //background
                    using (var gBrush = new SolidBrush(_hover ? HoverColor : ButtonColor))
                    {
                        // With a shadow the fill stops one pixel short on the right and bottom,
                        // leaving room for the grey lines drawn next.
                        graphics.FillRegion(
                            gBrush,
                            WithShadow ? new Region(new Rectangle(0, 0, Width - 1, Height - 1)) : new Region(new Rectangle(0, 0, Width, Height)));
                    }

                    //shadow
                    if (WithShadow)
                    {
                        using (var shadowPen = new Pen(Color.FromArgb(181, 181, 181)))
                        {
                            // The shadow lines start 2 px in from the left and top, so the
                            // top-right and bottom-left corners stay unshaded.
                            graphics.DrawLine(shadowPen, 2, Height - 1, Width, Height - 1);
                            graphics.DrawLine(shadowPen, Width - 1, 2, Width - 1, Height);
                        }
                    }

                    // picture
                    var widthImageOffset = 0;
                    if (_curImageToPaint != null)
                    {
                        graphics.DrawImage(_curImageToPaint, _borderOffset, (Height - _curImageToPaint.Height) / 2, _curImageToPaint.Width, _curImageToPaint.Height);
                        widthImageOffset = _curImageToPaint.Width + ImageOffset;
                    }

                    // text
                    if (Text != string.Empty)
                    {
                        using (var textPen = new Pen(Enabled ? ForeColor : DisabledTextColor, 1))
                        {
                            // Centres the text in the space to the right of the image: Width 150,
                            // margin 10 and a 16 px image (offset 19) with text 60 wide give x =
                            // (150 - 20 - 19 - 60) / 2 = 25.5, drawn at 10 + 19 + 25.5 = 54.5.
                            var x = ((Width - _borderOffset * 2 - widthImageOffset) - graphics.MeasureString(Text, Font).Width) / 2;
                            graphics.DrawString(Text, Font, textPen.Brush, _borderOffset + widthImageOffset + x, (Height - graphics.MeasureString(Text, Font).Height) / 2);
                        }
                    }

                    e.Graphics.DrawImage(doubleBuffer, new Point(0, 0));
                }
            }
        }

        /// <summary>
        /// Without an image dictionary the button only paints colours and text, so pressing changes
        /// nothing.
        /// </summary>
        private void QuatenoButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (_images == null)
            {
                return;
            }

            if (_images.ContainsKey(HControlImageName.ButtonSelected))
            {
                _curImageToPaint = _images[HControlImageName.ButtonSelected];
            }
            Refresh();
        }

        private void QuatenoButton_MouseUp(object sender, MouseEventArgs e)
        {
            SetStandardImage();
            Refresh();
        }

        /// <summary>
        /// Hover colour is set even without images; the rollover image is shown only if that role
        /// exists.
        /// </summary>
        private void QuatenoButton_MouseEnter(object sender, EventArgs e)
        {
            if (_images != null)
            {
                if (_images.ContainsKey(HControlImageName.ButtonRollOver))
                {
                    _curImageToPaint = _images[HControlImageName.ButtonRollOver];
                }
            }
            _hover = true;
            Invalidate();
        }

        private void QuatenoButton_MouseLeave(object sender, EventArgs e)
        {
            SetStandardImage();
            _hover = false;
            Invalidate();
        }

        private void QuatenoButton_EnabledChanged(object sender, EventArgs e)
        {
            SetStandardImage();
            Invalidate();
        }

        #endregion

        #region public functions

        /// <summary>
        /// Stores the caller's dictionary itself; passing null makes all image handlers return
        /// early, and the current image stays as it was.
        /// </summary>
        public void SetButtonImages(Dictionary<HControlImageName, Image> buttonPics)
        {
            _images = buttonPics;
            SetStandardImage();
            Invalidate();
        }

        #endregion

        #region private functions

        private void InitializeDesign()
        {
            ForeColor = Color.FromArgb(255, 255, 255);
            DisabledTextColor = Color.FromArgb(193, 193, 193);
            HoverColor = Color.FromArgb(233, 93, 15);
            ButtonColor = Color.FromArgb(44, 44, 44);
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// ButtonDisabled is applied first and overridden by ButtonNormal when enabled; if the
        /// matching role is missing, the enabled state falls back to the disabled image and a
        /// disabled button keeps its current image.
        /// </summary>
        private void SetStandardImage()
        {
            if (_images == null)
            {
                return;
            }

            if (_images.ContainsKey(HControlImageName.ButtonDisabled))
            {
                _curImageToPaint = _images[HControlImageName.ButtonDisabled];
            }
            if (Enabled && _images.ContainsKey(HControlImageName.ButtonNormal))
            {
                _curImageToPaint = _images[HControlImageName.ButtonNormal];
            }
        }

        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(44, 44, 44);
            DoubleBuffered = true;
            ForeColor = Color.FromArgb(255, 255, 255);
            Name = "QuatenoButton";
            Size = new Size(150, 40);
            EnabledChanged += QuatenoButton_EnabledChanged;
            MouseDown += QuatenoButton_MouseDown;
            MouseEnter += QuatenoButton_MouseEnter;
            MouseLeave += QuatenoButton_MouseLeave;
            MouseUp += QuatenoButton_MouseUp;
            ResumeLayout(false);
        }

        #endregion
    }
}
