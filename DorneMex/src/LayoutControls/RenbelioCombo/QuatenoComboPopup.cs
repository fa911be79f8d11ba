/*
 * Draws a scrollable list of text rows, each with an optional image, and reports which row the
 * user picks with the mouse or keyboard. The array set through PopupContent sizes the embedded
 * scrollbar. The scrollbar's Value is the pixel offset that OnPaint uses to find and draw the rows
 * in view. Mouse handlers on the control and key handlers on the scrollbar update the selected,
 * hovered or key-highlighted index, scroll when needed and repaint. A click or Return raises
 * ItemClicked with the chosen index. Mouse hit-testing only works after a paint, because OnPaint
 * stores the range of visible indices.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorneMex.LayoutControls.QuatenoScrollBar;

namespace DorneMex.LayoutControls.RenbelioCombo
{
    public class QuatenoComboPopup : UserControl
    {
        #region Constants

        /// <summary>
        /// Serves both as the bottom padding and as the width of the footer line pen drawn in
        /// OnPaint.
        /// </summary>
        public const int BottomHeight = 3;
        /// <summary>
        /// Up to six rows are shown at full height; more rows make the list scroll.
        /// </summary>
        private const int CountOfVisibleButtons = 6;
        private const int ItemHeight = 26;

        #endregion // Constants

        #region Private Data Fields

        /// <summary>
        /// Set to an empty array in the constructor; PopupContent can replace it with null, which
        /// is why most readers check for null.
        /// </summary>
        private ComboBoxItem[] _items;
        private int _selectedIndex;
        private bool _scrollingActive = true;
        private bool _itemHover;
        private int _itemHoverIndex = -1;
        /// <summary>
        /// A value of -1 means no keyboard position yet, so the key handler starts from the
        /// selected index.
        /// </summary>
        private int _keyUpDownIndex = -1;
        private bool _keyUpDownAction;
        /// <summary>
        /// Written by OnPaint and read by the mouse handlers; it stays null before the first paint
        /// and whenever there are no items.
        /// </summary>
        private TopBottomIndices _visibleItemsIndices;

        private IContainer components;
        private QuatenoVScrollBar quatenoVScrollBar;

        #endregion //Private Data Fields

        #region  Events

        public event EventHandler<ComboSelectedEventArg> ItemClicked;

        #endregion // Events

        #region Constructor

        public QuatenoComboPopup()
        {
            InitializeComponent();
            InitializeDesign();

            // The wheel handler is attached here rather than in InitializeComponent.
            MouseWheel += QuatenoComboPopup_MouseWheel;

            quatenoVScrollBar.Minimum = 0;
            quatenoVScrollBar.Value = 0;

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Selectable together with TabStop lets the popup take focus.
            SetStyle(ControlStyles.Selectable, true);

            TabStop = true;

            // The bottom padding keeps the right-docked scrollbar above the strip where the footer
            // line is drawn.
            Padding = new Padding(0, 0, 0, BottomHeight);
            _items = new ComboBoxItem[0];
        }

        private void InitializeDesign()
        {
            ItemTextColor = Color.White;
            ItemBackColor = Color.FromArgb(46, 46, 46);
            ItemMouseHoverBackColor = Color.FromArgb(55, 55, 55);
            ItemActiveBackColor = Color.FromArgb(133, 133, 133);

            // The key-hover color is the active color at alpha 220.
            ItemKeyHoverBackColor = Color.FromArgb(220, ItemActiveBackColor);
            ColorFooterLine = Color.FromArgb(235, 93, 19);

            Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        }

        #endregion // Constructor

        #region Public Properties

        public ComboBoxItem[] PopupContent
        {
            set
            {
                // There is no getter; each assignment recomputes the scrollbar range and
                // visibility.
                _items = value;
                AdjustScrollbar();
            }
        }

        /// <summary>
        /// For example, 4 items give 4 × 26 = 104, 10 items give 6 × 26 = 156, and 0 items or null
        /// give 0. BottomHeight is not included.
        /// </summary>
        public int ComboPopupHeight
        {
            get
            {
                int height = 0;
                if (_items == null)
                    return height;
                if (_items.Length != 0 && _items.Length < CountOfVisibleButtons)
                    height = ItemsHeight;
                else if (_items.Length >= CountOfVisibleButtons)
                    height = CountOfVisibleButtons * ItemHeight;
                return height;
            }
        }

        /// <summary>
        /// Full height of all rows; for example, 10 items give 260.
        /// </summary>
        private int ItemsHeight => _items != null && _items.Length != 0 ? _items.Length*ItemHeight : 0;

        #endregion // Public Properties

        #region PropertyFill

        /// <summary>
        /// A pixel offset into the rows, clamped to the range 0 to ItemsHeight − Height. For
        /// example, 10 items (260) in a control 159 high can scroll at most 101 pixels.
        /// </summary>
        private int ScrollPosition
        {
            get { return quatenoVScrollBar.Value; }
            set
            {
                if (_items.Length != 0 && (value > (ItemsHeight - Height)))
                    value = ItemsHeight - Height;
                if (value < 0)
                    quatenoVScrollBar.Value = 0;
                else
                    quatenoVScrollBar.Value = value;
            }
        }

        public bool ScrollingActive
        {
            get { return _scrollingActive; }
            set { _scrollingActive = value; }
        }

        /// <summary>
        /// The setter also forgets the keyboard position, so the next arrow key starts again from
        /// the selection.
        /// </summary>
        public bool KeyUpdDownAction
        {
            get { return _keyUpDownAction; }
            set
            {
                _keyUpDownIndex = -1;
                _keyUpDownAction = value;
            }
        }

        public Color ItemTextColor { get; set; }

        public Color ItemBackColor { get; set; }

        public Color ItemMouseHoverBackColor { get; set; }

        public Color ItemActiveBackColor { get; set; }

        public Color ItemKeyHoverBackColor { get; set; }

        public Color ColorFooterLine { get; set; }

        #endregion // PropertyFill

        #region AdditionalMethods

        /// <summary>
        /// Scrolls so the target row lands third from the top, except near either end. For example,
        /// with 10 items, index 1 scrolls to 0, index 5 gives first row 3 (78 px), and index 7 or 8
        /// gives first row 4 (104 px) before ScrollPosition clamps it.
        /// </summary>
        public void ScrollToIndex(int index)
        {
            if (_items == null || _items.Length == 0) return;
            // Six items or fewer all fit, so nothing scrolls.
            if (_items.Length <= CountOfVisibleButtons) return;

            if (_items.Length - (index + 1) < 3)
                index = _items.Length - CountOfVisibleButtons;
            else if ((index + 1) < 3)
                index = 0;
            else
                index = index + 1 - 3;
            ScrollPosition = index*ItemHeight;
        }

        #endregion // AdditionalMethods

        #region Overridden Methodes

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.Clear(ItemBackColor);

            int top = ScrollPosition;
            // Also caches the range for the click and move handlers.
            _visibleItemsIndices = SearchVisibleItems(top);

            if (_visibleItemsIndices == null)
                return;

            // Rows are drawn into a bitmap the size of the clip rectangle. The translate transform
            // lets control coordinates land inside it.
            using (Image image = new Bitmap(e.ClipRectangle.Width, e.ClipRectangle.Height))
            using (Graphics g = Graphics.FromImage(image))
            {
                // For example, first index 2 at offset 60 gives 52 − 60 = −8, so that row is
                // partly hidden above the top.
                int firstItemTop = _visibleItemsIndices.First*ItemHeight - top;
                // Rows stop at the scrollbar's left edge when the scrollbar is shown.
                var rect = new Rectangle(0, firstItemTop, Width - (quatenoVScrollBar.Visible ? quatenoVScrollBar.Width : 0), ItemHeight);

                g.Clear(ItemBackColor);
                g.TranslateTransform(-e.ClipRectangle.X, -e.ClipRectangle.Y);

                using (var SB = new SolidBrush(ItemTextColor))
                {
                    int maxWithOfImage = 0;
                    int maxPositionImageText = 0;

                    for (int i = _visibleItemsIndices.First; i <= _visibleItemsIndices.Last; i++)
                    {
                        // Selection wins over keyboard highlight, and keyboard highlight wins over
                        // mouse hover.
                        ItemDrawState state = ItemDrawState.Natural;
                        if (i == _selectedIndex)
                            state = ItemDrawState.Active;
                        else if (_keyUpDownAction && i == _keyUpDownIndex)
                            state = ItemDrawState.KeyHover;
                        else if (_itemHover && i == _itemHoverIndex)
                            state = ItemDrawState.MouseHover;

                        if (state != ItemDrawState.Natural)
                            using (
                                SolidBrush itemBrush =
                                    new SolidBrush(state == ItemDrawState.Active
                                        ? ItemActiveBackColor
                                        : (state == ItemDrawState.KeyHover ? ItemKeyHoverBackColor : ItemMouseHoverBackColor)))
                                g.FillRectangle(itemBrush, rect);

                        var itemText = _items[i].Text;
                        var textSize = g.MeasureString(itemText, Font).ToSize();
                        var textTop = rect.Top + (rect.Height - textSize.Height)/2f;
                        // Text is right-aligned with a 7 pixel margin.
                        var textLeft = rect.Width - textSize.Width - 7;

                        Image popupImage = _items[i].PopupImage;
                        // Among rows with an image, this records the widest image and the largest
                        // text left edge, so the second pass can place all images in one shared
                        // column.
                        if (popupImage != null)
                        {
                            if (maxWithOfImage < popupImage.Width)
                                maxWithOfImage = popupImage.Width;
                            if (maxPositionImageText < textLeft)
                                maxPositionImageText = textLeft;
                        }
                        g.DrawString(itemText, Font, SB, textLeft, textTop);
                        rect.Y += ItemHeight;
                    }
                    // Images are drawn in a second pass because the column position is known only
                    // after every visible row has been measured.
                    rect.Y = firstItemTop;

                    // The column center sits 8 pixels plus half the widest image left of that text
                    // edge. For example, textLeft 100 and a 16 pixel image give a center of 84, so
                    // that image is drawn from x = 76.
                    var rightAlignmentImagePosition = maxPositionImageText - maxWithOfImage/2 - 8;

                    for (int i = _visibleItemsIndices.First; i <= _visibleItemsIndices.Last; i++)
                    {
                        Image popupImage = _items[i].PopupImage;
                        if (popupImage != null)
                        {
                            g.DrawImage(popupImage, rightAlignmentImagePosition - popupImage.Width/2,
                                rect.Top + (rect.Height - popupImage.Height)/2,
                                popupImage.Width,
                                popupImage.Height);
                        }
                        rect.Y += ItemHeight;
                    }
                }
                e.Graphics.DrawImage(image, e.ClipRectangle.Location);

                // A 3 pixel pen centered on Height − 2 covers the padded bottom strip.
                e.Graphics.DrawLine(new Pen(ColorFooterLine, BottomHeight), 0, Height - 2, Width, Height - 2);
            }
        }

        /// <summary>
        /// Repaints when focus arrives or leaves.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            Invalidate();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Invalidate();
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion  // Overridden methode 

        #region Event Handlers

        /// <summary>
        /// Runs for keys pressed while the scrollbar has focus. PageUp and PageDown move up to six
        /// rows and stop at either end; for example, with 10 items, PageDown from 7 reaches 9. Any
        /// key, even one matching no branch, sets the keyboard mode and scrolls to the position.
        /// </summary>
        private void quatenoVScrollBar_KeyDown(object sender, KeyEventArgs e)
        {
            _keyUpDownIndex = _keyUpDownIndex != -1 ? _keyUpDownIndex : _selectedIndex;
            if ((e.KeyData == Keys.Up) && (_keyUpDownIndex > 0))
                _keyUpDownIndex--;
            else if ((e.KeyData == Keys.Down) && (_keyUpDownIndex < (_items.Length - 1)))
                _keyUpDownIndex++;
            else if (e.KeyData == Keys.PageUp && _keyUpDownIndex > 0)
                for (int i = 0; i < CountOfVisibleButtons; i++)
                {
                    if (_keyUpDownIndex <= 0) break;
                    _keyUpDownIndex--;
                }
            else if (e.KeyData == Keys.PageDown && _keyUpDownIndex < (_items.Length - 1))
                for (int i = 0; i < CountOfVisibleButtons; i++)
                {
                    if (_keyUpDownIndex >= (_items.Length - 1)) break;
                    _keyUpDownIndex++;
                }

            ScrollToIndex(_keyUpDownIndex);
            _keyUpDownAction = true;
            Invalidate();
        }

        private void quatenoVScrollBar_KeyUp(object sender, KeyEventArgs e)
        {
            // Both handlers are attached to KeyDown in this order, so the handler above has
            // already set the keyboard mode. Return alone therefore reports the current selection
            // again. Resetting KeyUpdDownAction also clears the keyboard index.
            if (e.KeyData == Keys.Return && _keyUpDownAction)
            {
                _selectedIndex = _keyUpDownIndex;
                KeyUpdDownAction = false;
                ItemClicked?.Invoke(this, new ComboSelectedEventArg(_selectedIndex));
            }
        }

        /// <summary>
        /// Dragging the scrollbar changes Value, which is the paint offset.
        /// </summary>
        private void quatenoVScrollBar_Scroll(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void QuatenoComboPopup_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive Delta (wheel pushed away) scrolls up. One 120 notch moves 120 pixels,
            // about 4.6 rows, and ScrollPosition clamps the result.
            ScrollPosition -= e.Delta;
            Invalidate();
        }

        private void QuatenoComboPopup_MouseClick(object sender, MouseEventArgs e)
        {
            if (_visibleItemsIndices == null)
                return;

            // Both edges count as inside, so a pixel on a shared border goes to the upper row,
            // which is checked first.
            for (int i = _visibleItemsIndices.First; i <= (_visibleItemsIndices.Last); i++)
            {
                Rectangle rect = GetItemRectangle(i);
                if ((e.X >= rect.X && e.X <= rect.X + rect.Width) && (e.Y >= rect.Y & e.Y <= rect.Y + rect.Height))
                {
                    _selectedIndex = i;
                    Invalidate();
                    ItemClicked?.Invoke(this, new ComboSelectedEventArg(i));
                    return;
                }
            }
        }

        /// <summary>
        /// Hover follows the pointer over the cached rows; moving off every row clears it and
        /// repaints only if a row was hovered.
        /// </summary>
        private void QuatenoComboPopup_MouseMove(object sender, MouseEventArgs e)
        {
            if (_visibleItemsIndices == null)
                return;

            for (int i = _visibleItemsIndices.First; i <= (_visibleItemsIndices.Last); i++)
            {
                Rectangle rect = GetItemRectangle(i);
                if ((e.X >= rect.X && e.X <= rect.X + rect.Width) && (e.Y >= rect.Y & e.Y <= rect.Y + rect.Height))
                {
                    _itemHover = true;
                    _itemHoverIndex = i;
                    Invalidate();
                    return;
                }
            }
            if (_itemHover)
            {
                _itemHover = false;
                _itemHoverIndex = -1;
                Invalidate();
            }
        }

        private void QuatenoComboPopup_MouseLeave(object sender, EventArgs e)
        {
            if (_itemHover)
            {
                _itemHover = false;
                _itemHoverIndex = -1;
                Invalidate();
            }
        }

        #endregion // Event Handlers

        #region Private Methodes

        /// <summary>
        /// Adds one extra row on each side so partly visible rows are drawn. For example, with 10
        /// items, Height 159 and top 60: first = 60 / 26 = 2, then 1; last = (60 + 159 + 26) / 26 =
        /// 9.
        /// </summary>
        private TopBottomIndices SearchVisibleItems(int top)
        {
            if (ItemsHeight <= 0)
                return null;
            if (top > ItemsHeight - Height)
                top = ItemsHeight - Height;

            int firstIndex = top/ItemHeight;
            if (firstIndex > 0)
                firstIndex--;

            int lastIndex = (top + Height + ItemHeight)/ItemHeight;
            if (lastIndex >= _items.Length)
                lastIndex = _items.Length - 1;
            return new TopBottomIndices(firstIndex, lastIndex);
        }

        #region AdjustScroll

        /// <summary>
        /// The maximum is the height beyond six rows; for example, 10 items give 260 − 156 = 104.
        /// ScrollingActive is only read here, so changing it takes effect on the next PopupContent
        /// assignment.
        /// </summary>
        private void AdjustScrollbar()
        {
            quatenoVScrollBar.SmallChange = ItemHeight;
            quatenoVScrollBar.Maximum = ItemsHeight - ComboPopupHeight;
            if (quatenoVScrollBar.Maximum > 0 && _scrollingActive)
                quatenoVScrollBar.Visible = true;
            else
                quatenoVScrollBar.Visible = false;
        }

        #endregion // AdjustScroll

        /// <summary>
        /// Returns the row's rectangle in control coordinates, shifted by the scroll offset.
        /// Out-of-range indices are clamped to the first or last row, and an empty list gives
        /// Rectangle.Empty.
        /// </summary>
        private Rectangle GetItemRectangle(int index)
        {
            if (_items != null && _items.Length != 0)
            {
                if (index < 0)
                    index = 0;
                if (index >= _items.Length)
                    index = _items.Length - 1;
                return new Rectangle(0, index*ItemHeight - ScrollPosition, Width, ItemHeight);
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Changes only the stored selection: no repaint, no scroll and no event.
        /// </summary>
        public void SelectIndex(int selectedIndex)
        {
            _selectedIndex = selectedIndex;
        }

        #endregion // Private Methodes

        #region Component Designer generated code

        /// <summary>
        /// Creates the right-docked scrollbar, loads its images from the control's resources and
        /// attaches the scroll, key and mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QuatenoComboPopup));
            this.quatenoVScrollBar = new QuatenoVScrollBar();
            this.SuspendLayout();
            // 
            // quatenoVScrollBar
            // 
            this.quatenoVScrollBar.ChannelColor = Color.FromArgb(30, 30, 30);
            this.quatenoVScrollBar.Dock = DockStyle.Right;
            this.quatenoVScrollBar.DownArrowNormal = (Image)resources.GetObject("quatenoVScrollBar.DownArrowImage");
            this.quatenoVScrollBar.Location = new Point(128, 0);
            this.quatenoVScrollBar.Maximum = 100;
            this.quatenoVScrollBar.Minimum = 0;
            this.quatenoVScrollBar.Name = "quatenoVScrollBar";
            this.quatenoVScrollBar.RepeatInterval = 100;
            this.quatenoVScrollBar.Size = new Size(18, 145);
            this.quatenoVScrollBar.SmallChange = 0;
            this.quatenoVScrollBar.TabIndex = 0;
            this.quatenoVScrollBar.ThumbBottomImage = (Image)resources.GetObject("quatenoVScrollBar.ThumbBottomImage");
            this.quatenoVScrollBar.ThumbBottomSpanImage = (Image)resources.GetObject("quatenoVScrollBar.ThumbBottomSpanImage");
            this.quatenoVScrollBar.ThumbMiddleImage = (Image)resources.GetObject("quatenoVScrollBar.ThumbMiddleImage");
            this.quatenoVScrollBar.ThumbTopImage = (Image)resources.GetObject("quatenoVScrollBar.ThumbTopImage");
            this.quatenoVScrollBar.ThumbTopSpanImage = (Image)resources.GetObject("quatenoVScrollBar.ThumbTopSpanImage");
            this.quatenoVScrollBar.UpArrowNormal = (Image)resources.GetObject("quatenoVScrollBar.UpArrowImage");
            this.quatenoVScrollBar.Value = 0;
            this.quatenoVScrollBar.Scroll += new EventHandler(this.quatenoVScrollBar_Scroll);
            this.quatenoVScrollBar.KeyDown += new KeyEventHandler(this.quatenoVScrollBar_KeyDown);
            // Return is taken on its key press: under Mono a control in an open drop-down gets no key releases.
            this.quatenoVScrollBar.KeyDown += new KeyEventHandler(this.quatenoVScrollBar_KeyUp);
            // 
            // QuatenoComboPopup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.quatenoVScrollBar);
            this.Name = "QuatenoComboPopup";
            this.Size = new Size(146, 145);
            this.MouseClick += new MouseEventHandler(this.QuatenoComboPopup_MouseClick);
            this.MouseLeave += new EventHandler(this.QuatenoComboPopup_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.QuatenoComboPopup_MouseMove);
            this.ResumeLayout(false);
        }

        #endregion // Component Designer generated code

        #region subclasses

        /// <summary>
        /// An inclusive range of item indices, produced by SearchVisibleItems.
        /// </summary>
        private class TopBottomIndices
        {
            private int _first;
            private int _last;

            internal TopBottomIndices(int top, int bottom)
            {
                _first = top;
                _last = bottom;
            }

            internal int Last => _last;

            internal int First => _first;
        }

        #endregion // subclasses

        #region enhums

        /// <summary>
        /// Chooses the background brush for a row in OnPaint; Natural leaves the row's background
        /// unfilled.
        /// </summary>
        private enum ItemDrawState
        {
            Natural,
            MouseHover,
            Active,
            KeyHover
        }

        #endregion // enhums
    }
}
