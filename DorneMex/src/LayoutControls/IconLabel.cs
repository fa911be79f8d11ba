/*
 * An icon panel docked left with a Fill label beside it. With AutoSize the control's width is the
 * icon width plus the label's preferred width, and it is recomputed whenever the text, font,
 * distance or AutoSize changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// A small icon (the background image of PanelIcon) with a text label to its right,
    /// DistanceIconLabel pixels apart. With AutoSize the width follows the text.
    /// </summary>
    public class IconLabel : UserControl
    {
        private int _distanceIconLabel;

        public IconLabel()
        {
            PanelIcon = new PanelDoubleBuffered
            {
                Dock = DockStyle.Left,
                Size = new Size(24, 24),
                Margin = new Padding(0),
                BackgroundImageLayout = ImageLayout.Center,
                BackColor = Color.Transparent
            };
            LabelText = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoEllipsis = true,
                Margin = new Padding(0),
                BackColor = Color.Transparent
            };
            // Text and font change the label's preferred width, so the width is recomputed.
            LabelText.TextChanged += (sender, e) => AdjustWidth();
            LabelText.FontChanged += (sender, e) => AdjustWidth();
            Controls.Add(LabelText);
            // Added last, so it docks first on the left, and the Fill label takes the space to its
            // right.
            Controls.Add(PanelIcon);
        }

        public Panel PanelIcon { get; }

        public Label LabelText { get; }

        public int DistanceIconLabel
        {
            get { return _distanceIconLabel; }
            set
            {
                _distanceIconLabel = value;
                // The gap is made as left padding inside the label, not as space between the two
                // controls.
                LabelText.Padding = new Padding(value, 0, 0, 0);
                AdjustWidth();
            }
        }

        protected override void OnAutoSizeChanged(System.EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            AdjustWidth();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // proposedSize is ignored and the height kept; a 24-pixel icon and a label that
            // prefers 60 give a width of 84.
            return new Size(PanelIcon.Width + LabelText.PreferredWidth, Height);
        }

        private void AdjustWidth()
        {
            // Without AutoSize the size is left to the surrounding layout.
            if (AutoSize)
                Size = GetPreferredSize(Size.Empty);
        }
    }
}
