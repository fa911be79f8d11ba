using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls
{
    /// <summary>
    /// Two contents side by side with a movable splitter between them. The left side keeps
    /// LeftPanelRatio of the width when the control is resized, and neither side gets narrower
    /// than its content's minimum width once ResetMinSizes ran.
    /// </summary>
    public class VerticalSplitter : UserControl
    {
        private readonly SplitContainer _splitContainer;
        private float _leftPanelRatio = 0.5f;
        private Control _leftContent;
        private Control _rightContent;
        private bool _applyingRatio;

        public VerticalSplitter()
        {
            _splitContainer = new SplitContainer
            {
                Dock = DockStyle.Fill,
                Orientation = Orientation.Vertical,
                Margin = new Padding(0),
                SplitterWidth = 5,
                Panel1MinSize = 0,
                Panel2MinSize = 0
            };
            _splitContainer.SplitterMoved += On_SplitContainer_SplitterMoved;
            Margin = new Padding(0);
            Controls.Add(_splitContainer);
        }

        public Control LeftContent
        {
            get { return _leftContent; }
            set { _leftContent = SetContent(_splitContainer.Panel1, value); }
        }

        public Control RightContent
        {
            get { return _rightContent; }
            set { _rightContent = SetContent(_splitContainer.Panel2, value); }
        }

        public Color LeftPanelColor
        {
            get { return _splitContainer.Panel1.BackColor; }
            set { _splitContainer.Panel1.BackColor = value; }
        }

        public Color RightPanelColor
        {
            get { return _splitContainer.Panel2.BackColor; }
            set { _splitContainer.Panel2.BackColor = value; }
        }

        /// <summary>
        /// Share of the width given to the left side, e.g. 0.5 for two equal halves.
        /// </summary>
        public float LeftPanelRatio
        {
            get { return _leftPanelRatio; }
            set
            {
                _leftPanelRatio = value;
                ApplyRatio();
            }
        }

        /// <summary>
        /// Takes the minimum widths of both contents as the sides' minimum widths; the control's
        /// own minimum width becomes both plus the splitter.
        /// </summary>
        public void ResetMinSizes()
        {
            var leftMinWidth = _leftContent?.MinimumSize.Width ?? 0;
            var rightMinWidth = _rightContent?.MinimumSize.Width ?? 0;
            // The control widens first, so that both minimum widths fit when they are set.
            MinimumSize = new Size(leftMinWidth + rightMinWidth + _splitContainer.SplitterWidth, MinimumSize.Height);
            PerformLayout();
            _splitContainer.Panel1MinSize = 0;
            _splitContainer.Panel2MinSize = 0;
            _splitContainer.Panel1MinSize = leftMinWidth;
            _splitContainer.Panel2MinSize = rightMinWidth;
            ApplyRatio();
        }

        /// <summary>
        /// Moves and sizes the splitter and lays its sides out again.
        /// </summary>
        public void Redraw(Point location, Size size)
        {
            SuspendLayout();
            Location = location;
            Size = size;
            ResumeLayout();
            ApplyRatio();
            Refresh();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ApplyRatio();
        }

        private static Control SetContent(Panel panel, Control content)
        {
            panel.Controls.Clear();
            if (content != null)
            {
                content.Dock = DockStyle.Fill;
                panel.Controls.Add(content);
            }
            return content;
        }

        /// <summary>
        /// The splitter goes to the ratio of the width, kept within both sides' minimum widths.
        /// </summary>
        private void ApplyRatio()
        {
            if (_splitContainer == null)
                return;
            var width = _splitContainer.Width;
            var maxDistance = width - _splitContainer.Panel2MinSize - _splitContainer.SplitterWidth;
            if (maxDistance < _splitContainer.Panel1MinSize)
                return;
            var distance = (int)(width * _leftPanelRatio);
            distance = Math.Max(_splitContainer.Panel1MinSize, Math.Min(maxDistance, distance));
            if (_splitContainer.SplitterDistance == distance)
                return;
            _applyingRatio = true;
            _splitContainer.SplitterDistance = distance;
            _applyingRatio = false;
        }

        private void On_SplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // A splitter moved by the user sets the ratio kept from then on.
            if (!_applyingRatio && _splitContainer.Width > 0)
                _leftPanelRatio = (float)_splitContainer.SplitterDistance / _splitContainer.Width;
        }
    }
}
