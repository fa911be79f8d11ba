/*
 * Hosts one content control inside an inner panel and scrolls it by moving that panel to negative
 * offsets, driven by a vertical scroll bar on the right and an optional horizontal one in a bottom
 * strip. AdjustScrollbars sets each bar's Maximum to the content size minus the visible area and
 * shows a bar only when that is positive and ScrollingActive is set. The two location methods then
 * clamp the inner panel after size changes and write the clamped offset back to the bar. Resize
 * and the content-size setters run these steps and then Refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorneMex.LayoutControls.QuatenoScrollBar
{
    /// <summary>
    /// This Panel provides a vertical and an optional horizontal Scroll Bar.
    /// Implemented as Panel with an embedded panel for the control content, the ScrollBars are placed over the content 
    /// </summary>
    public partial class HScrollPanel : UserControl
    {
        /// <summary>
        /// Raised from either bar's VisibleChanged, always carrying the current visibility of both
        /// bars.
        /// </summary>
        public event EventHandler<ScrollBarVisibleChangedEventArg> ScrollBarVisibilityChanged;
        public event EventHandler<EventArgs> ScrolledVertical;
        /// <summary>
        /// Raised before the inner panel moves; ScrolledVertical follows after the repaint.
        /// </summary>
        public event EventHandler<EventArgs> ScrollStartsVertical;
        public event EventHandler<EventArgs> ScrolledHorizontal;

        private bool _paintWhiteSpace = false;
        private Control _scrollContent;
        private int _leftSpace;
        private bool _paintCentered = false;
        /// <summary>
        /// Both flags are set in AdjustScrollbars, and each bar's Maximum depends on the other
        /// bar's flag from the previous pass.
        /// </summary>
        private bool _vScrollbarShown = false;
        private bool _hScrollbarShown = false;

        /// <summary>
        /// Changing this does not re-run layout; it takes effect at the next resize or content-size
        /// change.
        /// </summary>
        public bool ScrollingActive { get; set; } = true;

        public HScrollPanel()
        {
            InitializeComponent();
            _leftSpace = 0;
            // Maximum is still the designer's 100 here, so with the default size the inner panel
            // gets 208 - 18 = 190 pixels of width.
            FitInnerPanelToMaxWidth();
        }

        public Size ScrollBarSpace => new Size(_quatenoVScrollBar.Width, _quatenoHScrollBar.Height);

        /// <summary>
        /// Write-only and triggers no repaint; OnPaint reads it at the next paint.
        /// </summary>
        public bool ShowLeftBackgroundBorder
        {
            set { _paintWhiteSpace = value; }
        }
        
        public bool HorizontalScrollbarVisible => _quatenoHScrollBar.Visible;

        public bool VerticalScrollbarVisible => _quatenoVScrollBar.Visible;


        public int SmallVChange
        {
            set => _quatenoVScrollBar.SmallChange = value;
            get => _quatenoVScrollBar.SmallChange;
        }

        public int SmallHChange
        {
            set => _quatenoHScrollBar.SmallChange = value;
            get => _quatenoHScrollBar.SmallChange;
        }

        public int ScrollVPosition
        {
            get => _quatenoVScrollBar.Value;
            set
            {
                _quatenoVScrollBar.Value = value;
                // The value goes to the bar first, then the content is passed through the vertical
                // clamping rules.
                AdjustScrollContentYLocation();
            }
        }

        public int ScrollHPosition
        {
            get => _quatenoHScrollBar.Value;
            set
            {
                // Ignored entirely while horizontal scrolling is off, so the bar value and X
                // offset stay unchanged.
                if (!HorizontalScrolling)
                    return;
                _quatenoHScrollBar.Value = value;
                _pnlScrollableContent.Location = new Point(-value, _pnlScrollableContent.Location.Y);
                AdjustScrollContentXLocation();
            }
        }

        public int ScrollContentHeight
        {
            get { return _pnlScrollableContent.Height; }
            set
            {
                _pnlScrollableContent.Height = value;
                // Two passes are needed because the vertical Maximum reads _hScrollbarShown and
                // the horizontal Maximum reads _vScrollbarShown; the second pass recomputes with
                // the flags the first one produced.
                AdjustScrollbars();
                AdjustScrollContentYLocation();
                if (HorizontalScrolling)
                    AdjustScrollContentXLocation();
                AdjustScrollbars();
                AdjustScrollContentYLocation();
                Refresh();
            }
        }

        public int ScrollContentWidth
        {
            get { return _pnlScrollableContent.Width; }
            set
            {
                _pnlScrollableContent.Width = value;
                // Same two-pass order as ScrollContentHeight, so showing one bar can correct the
                // other's range.
                AdjustScrollbars();
                if (HorizontalScrolling)
                    AdjustScrollContentXLocation();
                AdjustScrollContentYLocation();
                AdjustScrollbars();
                if (HorizontalScrolling)
                    AdjustScrollContentXLocation();
                Refresh();
            }
        }


        public Control ScrollContent
        {
            get => _scrollContent;
            set
            {
                _scrollContent = value;
                // Any earlier content is removed before the new one is added; assigning null just
                // leaves the inner panel empty.
                _pnlScrollableContent.Controls.Clear();

                if (_scrollContent == null)
                    return;

                _pnlScrollableContent.Controls.Add(_scrollContent);
                // The height is read before docking, because Fill docking would resize the control
                // to the inner panel.
                ScrollContentHeight = _scrollContent.Height;

                _scrollContent.Dock = DockStyle.Fill;
            }
        }

        public int LeftSpace
        {
            set => _leftSpace = value;
        }

        /// <summary>
        /// When false, AdjustScrollbars fits the inner panel to the view width and hides the bottom
        /// strip, and vertical clamping forces X to 0.
        /// </summary>
        public bool HorizontalScrolling { get; set; }

        public bool PaintCentered
        {
            set => _paintCentered = value;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A zero-sized Bitmap cannot be created, so painting is skipped while the control has
            // no area.
            if (Width <= 0 || Height <= 0)
                return;

            using (var bitmap = new Bitmap(Width, Height))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(BackColor);

                    // Fills from _leftSpace to the right edge, leaving the strip left of it in
                    // BackColor.
                    if (_paintWhiteSpace)
                        g.FillRectangle(new SolidBrush(Color.White), _leftSpace, g.VisibleClipBounds.Top, g.VisibleClipBounds.Right - _leftSpace, g.VisibleClipBounds.Bottom);
                }
                e.Graphics.DrawImage(bitmap, new Point(0, 0));
            }
        }

        private void _quatenoVScrollBar_Scroll(object sender, EventArgs e)
        {
            ScrollStartsVertical?.Invoke(this, e);
            // The panel's Y is the negative bar value, e.g. value 40 places content top at -40.
            _pnlScrollableContent.Location = new Point(_pnlScrollableContent.Location.X, -_quatenoVScrollBar.Value);
            Refresh();
            ScrolledVertical?.Invoke(this, e);
        }

        private void _quatenoHScrollBar_Scroll(object sender, EventArgs e)
        {
            _pnlScrollableContent.Location = new Point(-_quatenoHScrollBar.Value, _pnlScrollableContent.Location.Y);
            Refresh();
            ScrolledHorizontal?.Invoke(this, e);
        }

        private void _quatenoVScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            ScrollBarVisibilityChanged?.Invoke(this, new ScrollBarVisibleChangedEventArg(HorizontalScrollbarVisible, VerticalScrollbarVisible));
        }

        private void _quatenoHScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            ScrollBarVisibilityChanged?.Invoke(this, new ScrollBarVisibleChangedEventArg(HorizontalScrollbarVisible, VerticalScrollbarVisible));
        }

        private void HvScrollPanel_Resize(object sender, EventArgs e)
        {
            // Same bars-then-clamp order as the size setters so offsets use the new bar ranges.
            AdjustScrollbars();
            AdjustScrollContentYLocation();
            if (HorizontalScrolling)
                AdjustScrollContentXLocation();
            Refresh();
        }

        private void AdjustScrollbars()
        {
            // Example: content 300 high, view 196, bottom strip 18 shown gives 300 - (196 - 18) =
            // 122; zero or less hides the bar.
            _quatenoVScrollBar.Maximum = _pnlScrollableContent.DisplayRectangle.Height - (DisplayRectangle.Height - (_hScrollbarShown ? _pnlBottomScrollerWithEdge.Height : 0));
            _vScrollbarShown = _quatenoVScrollBar.Maximum > 0 && ScrollingActive;
            _quatenoVScrollBar.Visible = _vScrollbarShown;

            if (HorizontalScrolling)
            {
                // Example: content 400 wide, view 208, vertical bar 18 shown gives 400 - 190 =
                // 210.
                _quatenoHScrollBar.Maximum = _pnlScrollableContent.DisplayRectangle.Width - (DisplayRectangle.Width - (_vScrollbarShown ? _quatenoVScrollBar.Width : 0));
                _hScrollbarShown = _quatenoHScrollBar.Maximum > 0 && ScrollingActive;
                _pnlScrollEdge.Visible = _vScrollbarShown && _hScrollbarShown;
                _pnlBottomScrollerWithEdge.Visible = _hScrollbarShown;
                _quatenoHScrollBar.Visible = _hScrollbarShown;
            }
            else
            {
                FitInnerPanelToMaxWidth();
                _pnlBottomScrollerWithEdge.Visible = false;
                _hScrollbarShown = false;
            }
        }

        private void FitInnerPanelToMaxWidth()
        {
            // Uses the vertical Maximum from the latest AdjustScrollbars pass to decide whether to
            // leave room for the bar.
            _pnlScrollableContent.Width = _quatenoVScrollBar.Maximum > 0 && ScrollingActive ? Width - _quatenoVScrollBar.Width : Width;
        }

        private void AdjustScrollContentYLocation()
        {
            // Gap between the content's bottom edge and the visible bottom; panelHeigth is the gap
            // if the content sat at Y = 0.
            var spaceBelow = DisplayRectangle.Height - (_hScrollbarShown ? _pnlBottomScrollerWithEdge.Height : 0) - (_pnlScrollableContent.Height + _pnlScrollableContent.Location.Y);
            var panelHeigth = DisplayRectangle.Height - (_hScrollbarShown ? _pnlBottomScrollerWithEdge.Height : 0) - _pnlScrollableContent.Height;

            // Content scrolled too far after the view grew or content shrank: with view 178,
            // content 300 at Y -150, the gap is 28, so Y becomes -122 and the bar value 122.
            if (spaceBelow > 0 && _pnlScrollableContent.Location.Y + spaceBelow <= 0)
            {
                _pnlScrollableContent.Location = new Point(HorizontalScrolling ? _pnlScrollableContent.Location.X : 0, spaceBelow + _pnlScrollableContent.Location.Y);
                _quatenoVScrollBar.Value = Math.Abs(_pnlScrollableContent.Location.Y);
            }
            else if (panelHeigth > 0)
                _pnlScrollableContent.Location = new Point(HorizontalScrolling ? _pnlScrollableContent.Location.X : 0, _paintCentered ? panelHeigth / 2 : 0);
            else if (_pnlScrollableContent.Location.Y > 0)
            {
                // Content taller than the view but pushed down is snapped back to the top and the
                // bar reset to 0.
                _pnlScrollableContent.Location = new Point(HorizontalScrolling ? _pnlScrollableContent.Location.X : 0, 0);
                _quatenoVScrollBar.Value = Math.Abs(_pnlScrollableContent.Location.Y);
            }
        }

        private void AdjustScrollContentXLocation()
        {
            // Visible width excluding the vertical bar; spaceBelow here is the gap to the right of
            // the content.
            var borderTotalSize = DisplayRectangle.Width - (_vScrollbarShown ? _quatenoVScrollBar.Width : 0);

            var spaceBelow = borderTotalSize - (_pnlScrollableContent.Width + _pnlScrollableContent.Location.X);
            var panelWidth = borderTotalSize - _pnlScrollableContent.Width;

            // Example: view 190, content 400 at X -250 leaves a 40 gap, so X becomes -210 and the
            // bar value 210.
            if (spaceBelow > 0 && _pnlScrollableContent.Location.X + spaceBelow <= 0)
            {
                _pnlScrollableContent.Location = new Point(_pnlScrollableContent.Location.X + spaceBelow, _pnlScrollableContent.Location.Y);
                _quatenoHScrollBar.Value = Math.Abs(_pnlScrollableContent.Location.X);
            }
            else if (panelWidth > 0)
                _pnlScrollableContent.Location = new Point(_paintCentered ? panelWidth / 2 : 0, _pnlScrollableContent.Location.Y);
            else if (_pnlScrollableContent.Location.X > 0)
            {
                _pnlScrollableContent.Location = new Point(0, _pnlScrollableContent.Location.Y);
                _quatenoHScrollBar.Value = Math.Abs(_pnlScrollableContent.Location.X);
            }
        }
    }
}
