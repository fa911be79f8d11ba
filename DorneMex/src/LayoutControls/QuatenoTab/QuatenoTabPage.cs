/*
 * Renders one tab header as a flat button filling the control, painted by hand with an optional
 * status icon, the text trimmed with an ellipsis, an optional "(n)" counter and an underline bar.
 * Clicking raises TabSelected with the page's Key. GetTabButtonContentWidth feeds both
 * PreferredTabButtonWidth, which a container can use to size the tab, and the centering in the
 * paint handler. The tab's body is a separate QuatenoTabContent created here and exposed as
 * TabContent.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorneMex.Properties;

#endregion

namespace DorneMex.LayoutControls.QuatenoTab
{
    public class QuatenoTabPage : UserControl
    {
        #region Fields

        private bool _isSelected;
        private bool _isActive;
        /// <summary>
        /// Whether the underline bar is painted. It follows IsSelected and, for an unselected tab,
        /// also tracks hover.
        /// </summary>
        private bool _isSelectedBarShown;
        private readonly Image _isActiveImage;
        private string _text;
        private const int TextPaddingSmall = 5;
        private const int TextPaddingBig = 30;

        #endregion Fields

        #region Events

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        #endregion Events

        #region Properties

        public string Key { get; }
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                // Refresh repaints at once instead of waiting for the next paint cycle.
                Refresh();
            }
        }
        public int Counter { get; set; }
        public Color SelectedColor { get; set; }
        public Color DeselectedColor { get; set; }
        public Font SelectedFont { get; set; }
        public Font DeselectedFont { get; set; }
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                // Selecting shows the bar, and deselecting hides it even if the mouse is over the
                // tab.
                _isSelectedBarShown = _isSelected;
                Invalidate();
            }
        }
        public bool IsActive
        {
            // Write-only; it changes the font, color, icon and width from the next paint or
            // measurement.
            set { _isActive = value; }
        }
        public QuatenoTabContent TabContent { get; set; }
        /// <summary>
        /// Example: a content width of 81 gives 111.
        /// </summary>
        public int PreferredTabButtonWidth => GetTabButtonContentWidth() + TextPaddingBig;

        #endregion Properties

        #region Constructor

        public QuatenoTabPage(string pageKey, string name)
        {
            InitializeComponent();

            SelectedFont = new Font("Segoe UI Semibold", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            DeselectedFont = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            SelectedColor = Color.FromArgb(233, 93, 15);
            DeselectedColor = Color.FromArgb(44, 44, 44);
            Key = pageKey;
            _text = name;
            Counter = 0;
            // Set through the property so the bar flag starts in step with the selection.
            IsSelected = false;
            TabContent = new QuatenoTabContent();
            _isActiveImage = Resources.ActiveStatus;
        }

        #endregion Constructor

        #region Private Functions

        private int GetTabButtonContentWidth()
        {
            // The width is a 5 px lead, plus the icon width and 5 when active, plus 5 with a
            // counter, plus the measured text with "(n)" appended. Example: a 16 px icon, counter
            // 3 and "Name(3)" measuring 50 px give 5+21+5+50 = 81.
            var width = TextPaddingSmall;
            //ButtonImage
            if (_isActive && _isActiveImage != null)
                width += _isActiveImage.Width + TextPaddingSmall;

            //Text
            var text = _text;
            if (Counter > 0)
            {
                text += "(" + Counter + ")";
                width += TextPaddingSmall;
            }

            using (var graphics = CreateGraphics())
            {
                // Selected or active tabs are measured in the semibold font, matching the paint
                // handler.
                var font = _isSelected || _isActive ? SelectedFont : DeselectedFont;
                width += graphics.MeasureString(text, font).ToSize().Width;
            }

            return width;
        }

        #endregion Private Functions

        #region Events

        private void _btnTab_Paint(object sender, PaintEventArgs e)
        {
           using (var drawingCanvas = new Bitmap(_btnTab.Width, _btnTab.Height))
            using (var graphics = Graphics.FromImage(drawingCanvas))
            {
                var font = _isSelected || _isActive ? SelectedFont : DeselectedFont;
                var color = _isSelected || _isActive ? SelectedColor : DeselectedColor;
                var activeColor = Color.FromArgb(233, 93, 14);
                graphics.Clear(Color.White);
                var visibleClipBounds = graphics.VisibleClipBounds;
                var pen = new Pen(color, 1.0f);
                var penActive = new Pen(activeColor, 1.0f);
                var textSize = graphics.MeasureString(_text, font);

                float buttonTextWidth = TextPaddingSmall;
                // Centers the content. On a 141 px button with content width 81, the text starts
                // at (141-81)/2 = 30; on a button no wider than the content, it starts at 5.
                if (visibleClipBounds.Width > GetTabButtonContentWidth())
                    buttonTextWidth = (visibleClipBounds.Width - GetTabButtonContentWidth())/2;
                var point = new PointF(buttonTextWidth, (visibleClipBounds.Height - textSize.Height)/2);

                if (_isActive && _isActiveImage != null)
                {
                    graphics.DrawImage(_isActiveImage, point.X, (visibleClipBounds.Height - _isActiveImage.Height)/2, _isActiveImage.Width,
                        _isActiveImage.Height);
                    // The text is pushed right past the icon and a 5 px gap.
                    point.X += _isActiveImage.Width + TextPaddingSmall;
                }

                var reservedSpaceRight = TextPaddingSmall;
                // Keeps room for the counter: the widths of "()" and of the number, each reduced
                // by 3 to match the tighter spacing used when drawing them.
                if (Counter > 0)
                    reservedSpaceRight += graphics.MeasureString("()", font).ToSize().Width - 3
                                          + graphics.MeasureString(Counter.ToString(), font).ToSize().Width -
                                          3;

                var textWidth = graphics.MeasureString(_text, font).Width + TextPaddingSmall;
                var textMax = visibleClipBounds.Width - reservedSpaceRight - point.X;
                // Clamps the text box to the width left before the counter; ellipsis trimming then
                // shortens text that does not fit.
                if (textWidth > textMax)
                    textWidth = textMax;

                var area = new RectangleF(point, new SizeF(textWidth, textSize.Height));
               using (var stringFormat = new StringFormat
                {
                    Trimming = StringTrimming.EllipsisCharacter,
                    LineAlignment = StringAlignment.Near,
                    Alignment = StringAlignment.Near
                })
                {
                    graphics.DrawString(_text, font, pen.Brush, area, stringFormat);
                }


                // The counter starts at the end of the text box, not at the end of the measured
                // text.
                point.X += area.Width;

                if (Counter > 0)
                {
                    graphics.DrawString("(", font, pen.Brush, point);
                    point.X = point.X + (graphics.MeasureString("(", font).ToSize().Width - 3);
                    // Only the number uses the accent color; the parentheses use the tab's text
                    // color.
                    graphics.DrawString(Counter.ToString(), font, penActive.Brush, point);
                    point.X = point.X + (graphics.MeasureString(Counter.ToString(), font).ToSize().Width - 3);
                    graphics.DrawString(")", font, pen.Brush, point);
                }

                if (_isSelectedBarShown)
                {
                    // A 5 px bar inset 5 px on each side at the bottom. On a 141x69 button it is
                    // (5,64,131,5).
                    var rect = new Rectangle(TextPaddingSmall, _btnTab.Height - TextPaddingSmall, _btnTab.Width - 2*TextPaddingSmall, TextPaddingSmall);
                    graphics.FillRectangle(penActive.Brush, rect);
                }

                e.Graphics.DrawImage(drawingCanvas, new Point(0, 0));
                pen.Dispose();
            }
        }

        private void _btnTab_Click(object sender, EventArgs e)
        {
            // Passes Key, not the text, so listeners identify the tab by its key.
            TabSelected?.Invoke(this, new TabSelectedEventArgs(Key));
        }

        private void _btnTab_MouseEnter(object sender, EventArgs e)
        {
            // A selected tab keeps its bar; hover only changes unselected tabs.
            if (_isSelected)
                return;

            _isSelectedBarShown = true;
        }

        private void _btnTab_MouseLeave(object sender, EventArgs e)
        {
            if (_isSelected)
                return;

            _isSelectedBarShown = false;
        }

        #endregion Events

        #region Component Designer generated code

        private IContainer components;
        private Button _btnTab;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _btnTab = new Button();
            SuspendLayout();
            // 
            // _btnTab
            // 
            _btnTab.BackColor = Color.Transparent;
            _btnTab.Dock = DockStyle.Fill;
            _btnTab.FlatAppearance.BorderSize = 0;
            _btnTab.FlatStyle = FlatStyle.Flat;
            _btnTab.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            _btnTab.ForeColor = Color.DimGray;
            _btnTab.Location = new Point(0, 0);
            _btnTab.Name = "_btnTab";
            _btnTab.Size = new Size(141, 69);
            _btnTab.TabIndex = 0;
            _btnTab.UseVisualStyleBackColor = false;
            _btnTab.Click += _btnTab_Click;
            _btnTab.Paint += _btnTab_Paint;
            _btnTab.MouseEnter += _btnTab_MouseEnter;
            _btnTab.MouseLeave += _btnTab_MouseLeave;
            // 
            // QuatenoTabPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(_btnTab);
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "QuatenoTabPage";
            Size = new Size(141, 69);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code

    }
}
