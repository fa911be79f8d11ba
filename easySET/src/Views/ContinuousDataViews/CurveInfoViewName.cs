using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// The grey name field left of an info band, as wide as the Y axes of the curves.
    /// </summary>
    public partial class CurveInfoViewName : UserControl
    {
        private const int TextLeftDistance = 10;

        private string _curveInfoName = string.Empty;

        public CurveInfoViewName()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.FromArgb(102, 102, 102);
            Font = EasySetTheme.SegoeUiRegular8;
            Margin = new Padding(0);
        }

        public string CurveInfoName
        {
            get { return _curveInfoName; }
            set
            {
                _curveInfoName = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// The name with its left distance and as much room on the right.
        /// </summary>
        public int PreferredWidth => TextRenderer.MeasureText(_curveInfoName, Font).Width + 2 * TextLeftDistance;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _curveInfoName, Font, new Rectangle(TextLeftDistance, 0, Width - TextLeftDistance, Height),
                Color.White, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
