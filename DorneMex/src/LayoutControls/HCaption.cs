/*
 * Draws a caption bar into an off-screen bitmap: a dark vertical gradient, an optional image, then
 * the text in white, centred vertically. Setting Text or CaptionImage recomputes the left Padding
 * from the width of the image and text plus a fixed 10 pixels, and then repaints. The constructor
 * sets a font first, so this measurement always has one to use.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DorneMex.LayoutControls
{
    [ExcludeFromCodeCoverage]
    public partial class HCaption : UserControl
    {
        private Image _captionImage;
        private Font _captionFont;
        private string _text;

        /// <summary>
        /// Left gap before the image or text; OnPaint also uses it as the image's top offset.
        /// </summary>
        private const int StandardPaddingLeft = 10;

        public string Text
        {
            set
            {
                _text = value;
                SetPadding();
            }
        }

        public Image CaptionImage
        {
            set
            {
                _captionImage = value;
                SetPadding();
            }
        }

        public Font CaptionFont
        {
            set { _captionFont = value; }
        }
        
        /// <summary>
        /// For example, a 16-pixel-wide image and text measuring 80.6 pixels give 10 + 16 + 80 =
        /// 106, because ToSize truncates the fraction.
        /// </summary>
        private void SetPadding()
        {
            int left = StandardPaddingLeft;
            
            if (_captionImage != null)
            {
                left += _captionImage.Width;
            }

            using (Graphics gfx = CreateGraphics())
            {
                left += gfx.MeasureString(_text, _captionFont).ToSize().Width;
            }

            // Padding is a struct, so it is copied, changed and assigned back; changing the copy
            // alone would have no effect on the control.
            Padding p = Padding;
            p.Left = left;
            Padding = p;

            Invalidate();

        }

        public HCaption()
        {
            // The font must exist before Text is assigned, because that setter measures the text
            // with it.
            _captionFont = new Font("Microsoft Sans Serif", 9.75f);
            Text = string.Empty;
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var tempImage = new Bitmap(Width, Height))
            {
                using (var gfx = Graphics.FromImage(tempImage))
                {
                    gfx.SmoothingMode = SmoothingMode.HighQuality;

                    if (gfx.VisibleClipBounds.Width <= 0 || gfx.VisibleClipBounds.Height <= 0)
                    {
                        return;
                    }

                    using (var linGrBrush = new LinearGradientBrush(gfx.VisibleClipBounds, Color.FromArgb(44, 44, 44), Color.FromArgb(100, 100, 100), LinearGradientMode.Vertical))
                    {
                        gfx.FillRegion(linGrBrush, new Region(gfx.VisibleClipBounds));
                    }

                    float left = 0;

                    if (_captionImage != null)
                    {
                        gfx.DrawImage(_captionImage, StandardPaddingLeft, StandardPaddingLeft, _captionImage.Width, _captionImage.Height);
                        left = _captionImage.Width;
                    }

                    var p = new Pen(Color.FromArgb(255, 255, 255), 1.0f);


                    // The text starts to the right of the image and is centred by its measured
                    // height: a 30-pixel-high control and 16-pixel-high text give y = 7.
                    gfx.DrawString(_text, _captionFont, p.Brush, StandardPaddingLeft + left, (Height - gfx.MeasureString(_text, _captionFont).Height) / 2);
                    p.Dispose();

                    e.Graphics.DrawImage(tempImage, new Point(0, 0));

                }
            }
        }
    }
}
