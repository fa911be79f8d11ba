/*
 * Draws a caption strip above a docked content panel and lets a button in that strip fold the
 * control along one edge. The caption properties only store their value and invalidate, and
 * OnPaint turns them into the gradient, image and up to three texts. A click on the button flips
 * IsCollapsed, whose setter saves or restores the size, hides the content panel, moves and
 * repaints the button, and reports the change before and after. UpdateCollapseButton and
 * PlaceCollapseButton keep the button's arrow and place in step with the folding state and the
 * current width, so they run again on every direction change, fold and resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.LayoutControls.QuatenoCaptionContainer
{
    /// <summary>
    /// Container with a dark caption strip (Padding.Top high) holding an image and a left, middle
    /// and right caption text, and the content in PanelContent below it. Unless CollapseDirection
    /// is None, a button in the caption folds the container: toward Top or Bottom it shrinks to the
    /// caption strip, toward Left or Right to CollapsedWidth. Folding is reported before
    /// (FoldingChanging) and after (FoldingChanged) with the new size.
    /// </summary>
    public class HCaptionContainer : UserControl
    {
        /// <summary>
        /// Button edge and its gap to the strip's edge, in pixels; with the 36-pixel strip the
        /// button sits at y = (36 - 24) / 2 = 6.
        /// </summary>
        private const int ButtonSize = 24;
        private const int ButtonSpace = 6;
        /// <summary>
        /// Text starts at 10 without an image and at 35 with one, so an image is expected to fit in
        /// about 25 pixels.
        /// </summary>
        private const int ImageLeft = 10;
        private const int TextLeftAfterImage = 35;

        private CollapseDirection _collapseDirection = CollapseDirection.None;
        private bool _isCollapsed;
        /// <summary>
        /// Size just before the last fold; unfolding takes its width or height back from here.
        /// </summary>
        private Size _expandedSize;
        private Image _captionImage;
        private string _leftCaptionText;
        private string _middleCaptionText;
        private string _rightCaptionText;
        private int _leftTextXpos;
        private int _middleTextXpos;
        private int _rightTextXpos;

        /// <summary>
        /// Both events get the same FoldingEventArgs object: the size the folded dimension is set
        /// to and the new state.
        /// </summary>
        public event EventHandler<FoldingEventArgs> FoldingChanging;
        public event EventHandler<FoldingEventArgs> FoldingChanged;

        public HCaptionContainer()
        {
            InitializeComponent();
            CaptionColor = Color.White;
            // Runs after InitializeComponent, because it needs _btnCollapse; with the default None
            // the button starts hidden.
            UpdateCollapseButton();
        }

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel PanelContent { get; private set; }

        /// <summary>
        /// Not followed by Invalidate, so a new color shows only at the next repaint.
        /// </summary>
        public Color CaptionColor { get; set; }

        public Image CaptionImage
        {
            get { return _captionImage; }
            set
            {
                _captionImage = value;
                Invalidate();
            }
        }

        public string LeftCaptionText
        {
            get { return _leftCaptionText; }
            set
            {
                _leftCaptionText = value;
                Invalidate();
            }
        }

        public string MiddleCaptionText
        {
            get { return _middleCaptionText; }
            set
            {
                _middleCaptionText = value;
                Invalidate();
            }
        }

        public string RightCaptionText
        {
            get { return _rightCaptionText; }
            set
            {
                _rightCaptionText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Offset of the left text from its place behind the image.
        /// </summary>
        public int LeftTextXpos
        {
            get { return _leftTextXpos; }
            set
            {
                _leftTextXpos = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Place of the middle text from where the left text starts.
        /// </summary>
        public int MiddleTextXpos
        {
            get { return _middleTextXpos; }
            set
            {
                _middleTextXpos = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Place of the right text from where the left text starts.
        /// </summary>
        public int RightTextXpos
        {
            get { return _rightTextXpos; }
            set
            {
                _rightTextXpos = value;
                Invalidate();
            }
        }

        public CollapseDirection CollapseDirection
        {
            get { return _collapseDirection; }
            set
            {
                _collapseDirection = value;
                // The direction decides the arrow, whether the button is shown and which dimension
                // later folds.
                UpdateCollapseButton();
            }
        }

        /// <summary>
        /// Width of a container folded to the left or right: the caption strip's height.
        /// </summary>
        public int CollapsedWidth => Padding.Top;

        /// <summary>
        /// Setting it folds or unfolds the container and raises FoldingChanging and FoldingChanged
        /// when the state changes.
        /// </summary>
        public bool IsCollapsed
        {
            get { return _isCollapsed; }
            set
            {
                // Setting the current state again does nothing and raises no event.
                if (_isCollapsed == value)
                    return;

                // The size is saved only when folding, so unfolding restores what was there before
                // the fold.
                if (value)
                    _expandedSize = Size;
                // With the default 250x200 and a 36-pixel strip, folding toward Top gives 250x36
                // and toward Left gives 36x200; unfolding gives 250x200 back.
                var newSize = !value ? _expandedSize
                    : IsHorizontalFolding ? new Size(CollapsedWidth, Height)
                    : new Size(Width, Padding.Top);
                var foldingEventArgs = new FoldingEventArgs(newSize, value);

                // Raised before any field or size changes, so handlers still see the old state and
                // size.
                FoldingChanging?.Invoke(this, foldingEventArgs);

                _isCollapsed = value;
                PanelContent.Visible = !value;
                // Only the folded dimension is set; the other keeps whatever value it has, also on
                // unfolding.
                if (IsHorizontalFolding)
                    Width = newSize.Width;
                else
                    Height = newSize.Height;
                // Must follow the state change, since the arrow and the button's place depend on
                // _isCollapsed.
                UpdateCollapseButton();
                Invalidate();

                FoldingChanged?.Invoke(this, foldingEventArgs);
            }
        }

        /// <summary>
        /// Top, Bottom and None all count as vertical folding.
        /// </summary>
        private bool IsHorizontalFolding => _collapseDirection == CollapseDirection.Left || _collapseDirection == CollapseDirection.Right;

        #endregion Properties

        #region Private Functions

        /// <summary>
        /// The button shows an arrow toward the folding edge, and the opposite arrow while folded.
        /// </summary>
        private void UpdateCollapseButton()
        {
            // With None the arrow chains below still end at a right or left arrow, but the button
            // is hidden.
            _btnCollapse.Visible = _collapseDirection != CollapseDirection.None;
            var foldArrow = _collapseDirection == CollapseDirection.Top ? Resources.arrow_top
                : _collapseDirection == CollapseDirection.Bottom ? Resources.arrow_bottom
                : _collapseDirection == CollapseDirection.Left ? Resources.arrow_left
                : Resources.arrow_right;
            var unfoldArrow = _collapseDirection == CollapseDirection.Top ? Resources.arrow_bottom
                : _collapseDirection == CollapseDirection.Bottom ? Resources.arrow_top
                : _collapseDirection == CollapseDirection.Left ? Resources.arrow_right
                : Resources.arrow_left;
            _btnCollapse.BackgroundImage = _isCollapsed ? unfoldArrow : foldArrow;
            PlaceCollapseButton();
        }

        /// <summary>
        /// With the default width 250 the expanded button sits at (250 - 24 - 6, 6) = (220, 6);
        /// folded sideways at 36 wide it sits at (6, 6).
        /// </summary>
        private void PlaceCollapseButton()
        {
            // Folded sideways the strip is only CollapsedWidth wide, so the button moves to its top.
            _btnCollapse.Location = _isCollapsed && IsHorizontalFolding
                ? new Point((Width - ButtonSize) / 2, ButtonSpace)
                : new Point(Width - ButtonSize - ButtonSpace, (Padding.Top - ButtonSize) / 2);
        }

        #endregion Private Functions

        #region Events

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Folded sideways the whole strip is caption; otherwise only the top Padding.
            var captionRectangle = _isCollapsed && IsHorizontalFolding
                ? new Rectangle(0, 0, Width, Height)
                : new Rectangle(0, 0, Width, Padding.Top);
            // An empty area is skipped, because a gradient brush cannot be built for a rectangle
            // with no width or height.
            if (captionRectangle.Width <= 0 || captionRectangle.Height <= 0)
                return;

            var graphics = e.Graphics;
            // Vertical gradient from dark grey at the top edge to a lighter grey at the bottom
            // edge.
            using (var gradientBrush = new LinearGradientBrush(captionRectangle, Color.FromArgb(53, 53, 53), Color.FromArgb(102, 102, 102), LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(gradientBrush, captionRectangle);
            }

            // Folded sideways only the gradient and the button are shown, without image or texts.
            if (_isCollapsed && IsHorizontalFolding)
                return;

            var textLeft = ImageLeft;
            if (_captionImage != null)
            {
                // The image keeps its own size and is centered vertically in the strip.
                graphics.DrawImage(_captionImage, ImageLeft, (Padding.Top - _captionImage.Height) / 2, _captionImage.Width, _captionImage.Height);
                textLeft = TextLeftAfterImage;
            }

            using (var textBrush = new SolidBrush(CaptionColor))
            {
                // Centered vertically in the strip by the font's line height.
                var textTop = (Padding.Top - Font.Height) / 2f;
                if (!string.IsNullOrEmpty(_leftCaptionText))
                    graphics.DrawString(_leftCaptionText, Font, textBrush, textLeft + _leftTextXpos, textTop);
                // The x positions are columns counted from the text start, as the left text's is.
                if (!string.IsNullOrEmpty(_middleCaptionText))
                    graphics.DrawString(_middleCaptionText, Font, textBrush, textLeft + _middleTextXpos, textTop);
                if (!string.IsNullOrEmpty(_rightCaptionText))
                    graphics.DrawString(_rightCaptionText, Font, textBrush, textLeft + _rightTextXpos, textTop);
            }
        }

        /// <summary>
        /// The button's x position and the gradient both depend on Width, so both are redone on
        /// every resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PlaceCollapseButton();
            Invalidate();
        }

        /// <summary>
        /// Goes through the property so that the events fire and the size is saved or restored.
        /// </summary>
        private void _btnCollapse_Click(object sender, EventArgs e)
        {
            IsCollapsed = !IsCollapsed;
        }

        #endregion Events

        #region Component Designer generated code

        private IContainer components;
        /// <summary>
        /// Added to Controls first, which puts it in front of PanelContent.
        /// </summary>
        private Button _btnCollapse;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Padding.Top of 36 is the strip's height, and PanelContent, docked to fill, takes the
        /// area below it; AutoScaleMode.Dpi scales the designed sizes with the screen's DPI.
        /// </summary>
        private void InitializeComponent()
        {
            _btnCollapse = new Button();
            PanelContent = new Panel();
            SuspendLayout();
            // 
            // _btnCollapse
            // 
            _btnCollapse.BackColor = Color.Transparent;
            _btnCollapse.BackgroundImageLayout = ImageLayout.Center;
            _btnCollapse.FlatAppearance.BorderSize = 0;
            _btnCollapse.FlatAppearance.MouseDownBackColor = Color.Transparent;
            _btnCollapse.FlatAppearance.MouseOverBackColor = Color.Transparent;
            _btnCollapse.FlatStyle = FlatStyle.Flat;
            _btnCollapse.Margin = new Padding(0);
            _btnCollapse.Name = "_btnCollapse";
            _btnCollapse.Size = new Size(ButtonSize, ButtonSize);
            _btnCollapse.TabIndex = 1;
            _btnCollapse.UseVisualStyleBackColor = false;
            _btnCollapse.Click += _btnCollapse_Click;
            // 
            // PanelContent
            // 
            PanelContent.Dock = DockStyle.Fill;
            PanelContent.Margin = new Padding(0);
            PanelContent.Name = "PanelContent";
            PanelContent.TabIndex = 0;
            // 
            // HCaptionContainer
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(_btnCollapse);
            Controls.Add(PanelContent);
            DoubleBuffered = true;
            Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "HCaptionContainer";
            Padding = new Padding(0, 36, 0, 0);
            Size = new Size(250, 200);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
