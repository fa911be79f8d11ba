using System.Drawing;
using System.Windows.Forms;
using easySET.LookupTablesXml;

namespace easySET.Views.ParameterViews.ParameterViewLayoutControls
{
    /// <summary>
    /// The name line above the parameters of a group, underlined over the full width. A group
    /// given by its id is translated anew on every RefreshContent; a name given as text is shown
    /// as it is.
    /// </summary>
    public class ParameterGroupHeadLine : UserControl
    {
        private const int TextBottomDistance = 4;

        private readonly ParameterGroupName? _parameterGroupName;
        private string _headLineText;

        public ParameterGroupHeadLine(ParameterGroupName? parameterGroupName)
            : this(parameterGroupName != null ? TranslationMapping.GetTranslation(parameterGroupName.Value) : string.Empty)
        {
            _parameterGroupName = parameterGroupName;
        }

        public ParameterGroupHeadLine(string headLineText)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Font = EasySetTheme.SegoeUiSemiBold10;
            Margin = new Padding(0);

            _headLineText = headLineText ?? string.Empty;
            RefreshContent();
        }

        /// <summary>
        /// Takes the current translation and sizes the line to its text.
        /// </summary>
        public void RefreshContent()
        {
            if (_parameterGroupName != null)
            {
                _headLineText = TranslationMapping.GetTranslation(_parameterGroupName.Value);
            }

            Size textSize = TextRenderer.MeasureText(_headLineText, Font);
            MinimumSize = new Size(textSize.Width, textSize.Height + TextBottomDistance);
            Height = MinimumSize.Height;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _headLineText, Font, new Point(0, 0), EasySetTheme.DarkGrey);
            using (var linePen = new Pen(EasySetTheme.LightGrey))
            {
                e.Graphics.DrawLine(linePen, 0, Height - 1, Width, Height - 1);
            }
        }
    }
}
