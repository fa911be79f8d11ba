/*
 * Everything is drawn in OnPaint. Each property setter and a font change call Invalidate so the
 * next paint uses the new value, and ResizeRedraw repaints the gradient whenever the size changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace easySET.Views.StartMenuViews
{
    /// <summary>
    /// Headline of a start menu dialog: a dark gradient band with the caption image 10 px from
    /// the left and top, followed by the text, centred vertically, in TextColor and Font.
    /// </summary>
    public class StartMnDialogCaption : UserControl
    {
        /// <summary>
        /// Used as both the left and top inset of the image and as the gap between the image and
        /// the text.
        /// </summary>
        private const int StandardPaddingLeft = 10;

        private Image _captionImage;
        private Color _textColor = Color.White;

        public StartMnDialogCaption()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            Margin = new Padding(0);
            Size = new Size(457, 70);
        }

        /// <summary>
        /// UserControl hides Text in the designer; these attributes show and serialize it again,
        /// and the setter triggers a repaint.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        public Image CaptionImage
        {
            get { return _captionImage; }
            set
            {
                _captionImage = value;
                Invalidate();
            }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                _textColor = value;
                Invalidate();
            }
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // A zero-sized rectangle would make the LinearGradientBrush constructor throw, so
            // nothing is drawn in that case.
            if (Width <= 0 || Height <= 0)
            {
                return;
            }

            Graphics gfx = e.Graphics;
            gfx.SmoothingMode = SmoothingMode.HighQuality;

            using (var brush = new LinearGradientBrush(ClientRectangle, Color.FromArgb(44, 44, 44), Color.FromArgb(100, 100, 100), LinearGradientMode.Vertical))
            {
                gfx.FillRectangle(brush, ClientRectangle);
            }

            // Without an image the text starts 10 px in; with a 32 px wide image it starts at 10 +
            // 32 + 10 = 52.
            float left = StandardPaddingLeft;
            if (_captionImage != null)
            {
                gfx.DrawImage(_captionImage, StandardPaddingLeft, StandardPaddingLeft, _captionImage.Width, _captionImage.Height);
                left += _captionImage.Width + StandardPaddingLeft;
            }

            if (!string.IsNullOrEmpty(Text))
            {
                using (var textBrush = new SolidBrush(_textColor))
                {
                    // The measured height is used to centre the line: in a 70 px high control, a
                    // 20 px high text is drawn at y = 25.
                    float textHeight = gfx.MeasureString(Text, Font).Height;
                    gfx.DrawString(Text, Font, textBrush, left, (Height - textHeight) / 2);
                }
            }
        }
    }
}
