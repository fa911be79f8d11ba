using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// White box whose content goes into PanelContent. A grey line down the right edge and along
    /// the bottom gives it depth; the default padding of one pixel there keeps them visible.
    /// </summary>
    public class White3DBox : PanelDoubleBuffered
    {
        private Size _whiteBoxPreferredSize;

        public White3DBox()
        {
            PanelContent = new PanelDoubleBuffered
            {
                Name = "PanelContent",
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                BackColor = Color.Transparent
            };
            BackColor = Color.White;
            Padding = new Padding(0, 0, 1, 1);
            Controls.Add(PanelContent);
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Panel PanelContent { get; }

        /// <summary>
        /// The size the box asks for in layout; an empty size leaves it to the content.
        /// </summary>
        public Size WhiteBoxPreferredSize
        {
            get { return _whiteBoxPreferredSize; }
            set { _whiteBoxPreferredSize = value; }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (_whiteBoxPreferredSize.IsEmpty)
                return base.GetPreferredSize(proposedSize);
            return new Size(_whiteBoxPreferredSize.Width + Padding.Horizontal, _whiteBoxPreferredSize.Height + Padding.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var borderPen = new Pen(Color.FromArgb(181, 181, 181)))
            {
                e.Graphics.DrawLine(borderPen, Width - 1, 0, Width - 1, Height - 1);
                e.Graphics.DrawLine(borderPen, 0, Height - 1, Width - 1, Height - 1);
            }
        }
    }
}
