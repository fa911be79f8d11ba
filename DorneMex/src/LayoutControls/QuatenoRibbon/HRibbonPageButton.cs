using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DorneMex.LayoutControls.QuatenoRibbon
{
    /// <summary>
    /// Button der in der RibbonBar liegt.
    /// </summary>
    public class HRibbonPageButton : UserControl
    {
        private HRibbonPage _myCorrespondingPage;
        private Dictionary<HControlImageName, Image> _images;
        private Image _selectedImage;
        private Image _deselectedImage;
        private bool _isSelected;
        private Image _leftBackground;
        private Image _centerBackground;
        private Image _rightBackground;
        private IContainer components;

        /// <summary>
        /// Wird aufgerufen, wenn eine Page selektiert wurde.
        /// </summary>
        public event EventHandler<RibbonPageSelectedEventArg> PageSelected;

        /// <summary>
        /// Definisert die Farbe des Schriftzuges.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Normale Schriftfarbe.")]
        public Color NormalTextColor { get; set; }

        /// <summary>
        /// Definisert die Farbe des Schriftzuges wenn die Page selektiert ist.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe wenn ausgewählt")]
        public Color SelectedTextColor { get; set; }

        /// <summary>
        /// Gibt es an, ob der Button selektiert ist.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Setting the same state again returns early and skips the repaint. Setting
                // IsSelected never raises PageSelected; only a click does.
                if (value == _isSelected)
                {
                    return;
                }
                // The field must be set before ChangeBackgroundImages, which reads it to choose
                // between the active and inactive images.
                _isSelected = value;
                ChangeBackgroundImages();
            }
        }

        /// <summary>
        /// Beinhaltet den Text der Seite
        /// </summary>
        private string _actualButtonText = string.Empty;

        #region Constructor

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public HRibbonPageButton()
        {
            InitializeComponent();
            // Without a page, a click reports a null SelectedRibbonPage.
            _myCorrespondingPage = null;
            Init();
        }

        /// <summary>
        /// Konstruktur mit Übergabe der Page.
        /// </summary>
        /// <param name="correspondingRibbonPage">Die Page die zum Button gehört.</param>
        public HRibbonPageButton(HRibbonPage correspondingRibbonPage)
        {
            InitializeComponent();
            _myCorrespondingPage = correspondingRibbonPage;
            Init();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Initialisierung des Buttons.
        /// </summary>
        private void Init()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            _images = new Dictionary<HControlImageName, Image>();
            // The font is set here so that FitButtonSizeToContenWidth measures with it. A later
            // Font change does not resize the button until SetButtonText is called again.
            Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            NormalTextColor = Color.White;
            SelectedTextColor = Color.DarkGray;
        }

        /// <summary>
        /// Text den der Button haben soll.
        /// Bestimmt die Buttongröße so, das passend mit dem Schriftzug ist.
        /// </summary>
        /// <param name="pageButtonText">Text der angezeigt werden soll.</param>
        public void SetButtonText(string pageButtonText)
        {
            // A null text keeps the previous text, but the width is still recomputed.
            if (pageButtonText != null)
            {
                _actualButtonText = pageButtonText;
            }
            FitButtonSizeToContenWidth();
        }

        /// <summary>
        /// Bestimmt die Größe des Buttonns so das er passend zum Schriftzug ist.
        /// </summary>
        private void FitButtonSizeToContenWidth()
        {
            int imageWidth = 0;
            int textWidth;
            // Measured on an image: CreateGraphics would make the button's window before its parent's.
            using (Graphics graphics = Graphics.FromImage(new Bitmap(1, 1)))
            {
                // 10 px are added on top of the measured text width.
                textWidth = (graphics.MeasureString(_actualButtonText, Font).ToSize().Width + 10);
            }

            // The 16 px image slot counts when either image is set. Images therefore have to be
            // given before the text for the width to include them.
            if ((_selectedImage != null) || (_deselectedImage != null))
            {
                imageWidth = 16;
            }
            // Example: text measured at 50 px gives textWidth 60. With an image, Width = 8 + 16 +
            // 60 + 6 (Padding.Right) = 90. The 8 and Padding.Right are subtracted again in OnPaint
            // to get the center strip width.
            Width = (8 + imageWidth + textWidth + Padding.Right);
        }

        /// <summary>
        /// Determines the images for the selected and the deseleced button.
        /// </summary>
        /// <param name="selectedImage">
        /// Image that is used if button is selected.
        /// </param>
        /// <param name="deselectedImage">
        /// Image that is used if button is deselected.
        /// </param>
        public void SetButtonImages(Image selectedImage, Image deselectedImage)
        {
            // Neither the width nor the painting is updated here. The images take effect at the
            // next SetButtonText and the next repaint.
            _selectedImage = selectedImage;
            _deselectedImage = deselectedImage;
        }

        /// <summary>
        /// <para>SetBackGroundImages</para>
        /// <para>This sets the colorstyle of this button.</para>
        /// </summary>
        /// <param name="backGroundImages">
        /// A dictionary with images of the HControlImageName pointing to the imagestyle of the image.
        /// </param>
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> backGroundImages)
        {
            // A null dictionary leaves the current images in place.
            if (backGroundImages == null)
            {
                return;
            }
            // The dictionary is kept by reference, so later changes made by the caller show up at
            // the next state change.
            _images = backGroundImages;
            ChangeBackgroundImages();
        }

        /// <summary>
        /// Ändert die Background Bilder je mach dem welcher Zustand eingestellt ist.
        /// </summary>
        private void ChangeBackgroundImages()
        {
            if (_isSelected)
            {
                SetActiveBackground();
                return;
            }
            SetInactiveBackground();
        }

        /// <summary>
        /// Methode wird aufgerufen wenn der Button geklickt wird.
        /// </summary>
        /// <param name="sender">aufrufender.</param>
        /// <param name="e">Weitere Eventargumente.</param>
        private void HRibbonPageButton_Click(object sender, EventArgs e)
        {
            // The click does not change IsSelected; a handler has to set it.
            if (PageSelected != null)
            {
                PageSelected(this, new RibbonPageSelectedEventArg(_myCorrespondingPage));
            }
        }

        /// <summary>
        /// Methode wird aufgerufen wenn der Button mit der Maus betreten wird.
        /// </summary>
        /// <param name="sender">aufrufender.</param>
        /// <param name="e">Weitere Eventargumente.</param>
        private void HRibbonPageButton_MouseEnter(object sender, EventArgs e)
        {
            // A selected button keeps its active background while hovered and after the mouse
            // leaves.
            if (_isSelected == false)
            {
                SetHoverBackground();
            }
        }

        /// <summary>
        /// Methode wird aufgerufen wenn der Button mit der Maus verlassen wird.
        /// </summary>
        /// <param name="sender">aufrufender.</param>
        /// <param name="e">Weitere Eventargumente.</param>
        private void HRibbonPageButton_MouseLeave(object sender, EventArgs e)
        {
            if (_isSelected == false)
            {
                SetInactiveBackground();
            }
        }

        /// <summary>
        /// Setzt die Backgroundbilder auf "Activ".
        /// </summary>
        private void SetActiveBackground()
        {
            // Only keys present in the dictionary replace the current piece. A missing key leaves
            // the image from the previous state. If no state has set it yet, it stays null and is
            // not drawn.
            if (_images.ContainsKey(HControlImageName.ActiveLeft) == true)
            {
                _leftBackground = _images[HControlImageName.ActiveLeft];
            }
            if (_images.ContainsKey(HControlImageName.ActiveCenter) == true)
            {
                _centerBackground = _images[HControlImageName.ActiveCenter];
            }
            if (_images.ContainsKey(HControlImageName.ActiveRight) == true)
            {
                _rightBackground = _images[HControlImageName.ActiveRight];
            }
            Invalidate();
        }

        /// <summary>
        /// Setzt die Backgroundbilder auf "Hover".
        /// </summary>
        private void SetHoverBackground()
        {
            if (_images.ContainsKey(HControlImageName.HoverLeft) == true)
            {
                _leftBackground = _images[HControlImageName.HoverLeft];
            }
            if (_images.ContainsKey(HControlImageName.HoverCenter) == true)
            {
                _centerBackground = _images[HControlImageName.HoverCenter];
            }
            if (_images.ContainsKey(HControlImageName.HoverRight) == true)
            {
                _rightBackground = _images[HControlImageName.HoverRight];
            }
            Invalidate();
        }

        /// <summary>
        /// Setzt die Backgroundbilder auf "Inactive".
        /// </summary>
        private void SetInactiveBackground()
        {
            if (_images.ContainsKey(HControlImageName.InactiveLeft) == true)
            {
                _leftBackground = _images[HControlImageName.InactiveLeft];
            }
            if (_images.ContainsKey(HControlImageName.InactiveCenter) == true)
            {
                _centerBackground = _images[HControlImageName.InactiveCenter];
            }
            if (_images.ContainsKey(HControlImageName.InactiveRight) == true)
            {
                _rightBackground = _images[HControlImageName.InactiveRight];
            }
            Invalidate();
        }

        /// <summary>
        /// Überschreibung von der OnPaint Methode, um Hintergrund, Bild und Text des Buttons zu zeichnen.
        /// </summary>
        /// <param name="e">EventArgumente.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            using (ImageAttributes imageAttributes = new ImageAttributes())
            {
                // Flip wrap modes mirror the edge pixels when an image is stretched to Height.
                // This keeps the stretched edges from blending with the transparent area outside
                // the image.
                imageAttributes.SetWrapMode(WrapMode.TileFlipY);
                if (_leftBackground != null)
                {
                    graphics.DrawImage(_leftBackground, new Rectangle(0, 0, _leftBackground.Width, Height), 0, 0,
                        _leftBackground.Width, _leftBackground.Height,
                        GraphicsUnit.Pixel, imageAttributes);
                }
                // Example: with Width 90 and Padding.Right 6, the center spans x 4 to 80 and the
                // right piece starts at 80.
                int centerWidth = Width - 8 - Padding.Right;
                imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
                if (_centerBackground != null)
                {
                    // Only the top-left 12 × 24 px of the center image are sampled and stretched
                    // over the strip.
                    graphics.DrawImage(_centerBackground, new Rectangle(4, 0, centerWidth, Height), 0, 0, 12, 24, GraphicsUnit.Pixel, imageAttributes);
                }
                imageAttributes.SetWrapMode(WrapMode.TileFlipY);
                if (_rightBackground != null)
                {
                    graphics.DrawImage(_rightBackground, new Rectangle(4 + centerWidth, 0, _rightBackground.Width, Height), 0, 0,
                        _rightBackground.Width, _rightBackground.Height,
                        GraphicsUnit.Pixel, imageAttributes);
                }
            }
            // The image is drawn at x 8 and counts as 16 px in the width formula. The text
            // therefore starts at 26 next to it, or at 7 without an image.
            Image picture = (_isSelected ? _selectedImage : _deselectedImage);
            // The pen is only used for its brush in the current text color.
            using (Pen textColorPen = new Pen((_isSelected ? SelectedTextColor : NormalTextColor)))
            {
                if (picture != null)
                {
                    graphics.DrawImage(picture, 8, 4, picture.Width, picture.Height);
                    graphics.DrawString(_actualButtonText, Font, textColorPen.Brush, 26, 2);
                }
                else
                {
                    graphics.DrawString(_actualButtonText, Font, textColorPen.Brush, 7, 2);
                }
            }
        }

        #endregion Methods

        #region Clean up

        /// <summary>
        /// Methode zum Aufräumen.
        /// </summary>
        /// <param name="disposing">Aufräumen s/n?</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Clean up

        #region Component Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Margin = new Padding(0);
            Name = "HRibbonPageButton";
            Padding = new Padding(0, 0, 6, 0);
            Size = new Size(114, 24);
            Click += HRibbonPageButton_Click;
            MouseEnter += HRibbonPageButton_MouseEnter;
            MouseLeave += HRibbonPageButton_MouseLeave;
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }

    /// <summary>
    /// EventArg, das angibt das der Button selektiert wurde.
    /// </summary>
    public class RibbonPageSelectedEventArg : EventArgs
    {
        #region Properties

        /// <summary>
        /// Ausgewählte RibbonPage.
        /// </summary>
        public HRibbonPage SelectedRibbonPage { get; private set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Konstruktor zum Anlegen eines Ereignisses das angibt welche RibbonPage selektiert wurde.
        /// </summary>
        /// <param name="selPage">Selektierte RibbonPage.</param>
        public RibbonPageSelectedEventArg(HRibbonPage selPage)
        {
            SelectedRibbonPage = selPage;
        }

        #endregion Constructors
    }
}
