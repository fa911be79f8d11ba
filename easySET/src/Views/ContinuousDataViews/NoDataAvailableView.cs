/*
 * Draws one translated message centred and word-wrapped in grey across the whole client area of a
 * white, self-painted control. The text stays empty until UpdateTranslation is called, and both
 * that call and every resize invalidate the control so the message is redrawn in the middle.
 */
using System.Drawing;
using System.Windows.Forms;
using TaldaLix.Translation;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// Stands in for a data view that has nothing to show and says so in its middle.
    /// </summary>
    public partial class NoDataAvailableView : UserControl
    {
        private string _text = string.Empty;

        public NoDataAvailableView()
        {
            // These three styles together let OnPaint draw into an off-screen buffer, which avoids
            // flicker when a resize triggers a repaint.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Font = EasySetTheme.SegoeUiRegular13;
            Margin = new Padding(0);
        }

        public void UpdateTranslation()
        {
            _text = TranslationProvider.GetTranslation(TranslationEntryId.CvKeyNoData);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _text, Font, ClientRectangle, EasySetTheme.NormalGrey,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
    }
}
