/*
 * Draws one start-menu entry as an owner-painted user control: an optional state-dependent icon, a
 * text label and an optional bubble with its own text. Mouse and EnabledChanged handlers update
 * the _hover and _pressed flags. SetButtonIcon then picks an image from the map given to
 * SetButtonImages, and Invalidate triggers OnPaint. OnPaint renders everything into an offscreen
 * bitmap and copies it to the screen. ButtonKind chooses between the Normal, Big and Exit looks,
 * and IsSelected makes the mouse handlers ignore input while set. PreferredWidth measures the
 * text, bubble text and arrow so a container can size the button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DorneMex.LayoutControls;

namespace easySET.Views.StartMenuViews
{
    public partial class ButtonStartMenu : UserControl
    {
        /// <summary>
        /// Maps icon-state keys to images. It is null until SetButtonImages is called, and while it
        /// is null SetButtonIcon leaves _curImageToPaint unchanged.
        /// </summary>
        private Dictionary<HControlImageName, Image> _images;
        private KindOfStartButton _kindOfButton = KindOfStartButton.Normal;
        /// <summary>
        /// While true, the mouse handlers ignore input, and the Big kind draws its highlighted
        /// background and the arrow.
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// Icon chosen by SetButtonIcon for the current state; OnPaint skips the icon when this is
        /// null.
        /// </summary>
        private Image _curImageToPaint;

        /// <summary>
        /// The three slices of the bubble, loaded from resources by SetBubbleImages in both
        /// constructors. The center slice is scaled to fit the bubble text width.
        /// </summary>
        private Image _bubbleLeft;
        private Image _bubbleCenter;
        private Image _bubbleRight;

        /// <summary>
        /// Pointer is over the control: set by MouseEnter, cleared by MouseLeave and by the
        /// IsSelected setter.
        /// </summary>
        private bool _hover;
        /// <summary>
        /// Mouse button is held down: set by MouseDown, cleared by MouseUp and by IsSelected. The
        /// Big kind highlights only when this and _hover are both true.
        /// </summary>
        private bool _pressed;

        /// <summary>
        /// Left edge of a 30-pixel icon slot; OnPaint centers each icon horizontally inside it.
        /// </summary>
        private const int PicLeftPos = 10;
        private const int TextLeftPos = 40;

        public string Text { get; set; }

        /// <summary>
        /// Sums the measured Text width with TextLeftPos and PicLeftPos. It adds the measured
        /// bubble text width only when the bubble would be drawn, and adds the arrow width for Big.
        /// Example: text 60 px wide, Normal kind, no bubble gives 60 + 40 + 10 = 110.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                int preferredWidth;

                using (var curGraphics = CreateGraphics())
                {
                    preferredWidth = curGraphics.MeasureString(Text, Font).ToSize().Width + TextLeftPos + PicLeftPos;

                    if (BubbleVisible && !string.IsNullOrEmpty(BubbleText))
                    {
                        preferredWidth += curGraphics.MeasureString(BubbleText, BubbleFont).ToSize().Width;
                    }

                    if (_kindOfButton == KindOfStartButton.Big)
                    {
                        preferredWidth += Properties.Resources.StartButton_Pfeil.Width;
                    }
                }
                return preferredWidth;
            }
        }

        /// <summary>
        /// The setter does nothing while the control is disabled, so a disabled button keeps its
        /// previous selection. Setting it also clears hover and press, so after deselection the
        /// button starts from the plain state even if the pointer is still over it.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (!Enabled)
                {
                    return;
                }
                _isSelected = value;
                _hover = false;
                _pressed = false;
                SetButtonIcon();
                Invalidate();
            }
        }

        /// <summary>
        /// Big sets the height to 46 and Exit sets it to 45, each keeping the current width; Exit
        /// also switches to the semibold font. Normal changes neither size nor font.
        /// </summary>
        public KindOfStartButton ButtonKind
        {
            get { return _kindOfButton; }
            set
            {
                _kindOfButton = value;

                switch (_kindOfButton)
                {
                    case KindOfStartButton.Big:
                        Size = new Size(Size.Width, 46);
                        break;
                    case KindOfStartButton.Exit:
                        Size = new Size(Size.Width, 45);
                        Font = EasySetTheme.SegoeUiSemiBold10;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// OnPaint uses HoverTextColor when the control is enabled and is selected, pressed or
        /// hovered. It uses NormalTextColor when enabled otherwise, and DisabledTextColor whenever
        /// the control is disabled.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe wenn Maus darüber schwebt.")]
        public Color HoverTextColor { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Normale Textfarbe.")]
        public Color NormalTextColor { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe wenn nicht aktiviert")]
        public Color DisabledTextColor { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe vom Bubble.")]
        public Color BubbleTextColor { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftart vom Bubble.")]
        public Font BubbleFont { get; set; }

        /// <summary>
        /// PreferredWidth and OnPaint both treat the bubble as present only when BubbleVisible is
        /// true and BubbleText is non-empty.
        /// </summary>
        public string BubbleText { get; set; }

        public bool BubbleVisible { get; set; }

        /// <summary>
        /// Leaves the kind at Normal, so the designer's 157 by 36 size stays as it is.
        /// </summary>
        public ButtonStartMenu()
        {
            InitializeComponent();
            SetBubbleImages();
            InitializeDesign();
        }

        /// <summary>
        /// Sets the kind before the bubble images and theme values are loaded; the kind's height
        /// applies to the designer width of 157.
        /// </summary>
        public ButtonStartMenu(KindOfStartButton curButtonKind)
        {
            InitializeComponent();
            ButtonKind = curButtonKind;
            SetBubbleImages();
            InitializeDesign();
        }

        /// <summary>
        /// Replaces the image map and re-picks the icon. Passing null stores null and returns
        /// without repainting, so the last chosen icon stays on screen.
        /// </summary>
        public void SetButtonImages(Dictionary<HControlImageName, Image> buttonPics)
        {
            _images = buttonPics;

            if (_images == null)
            {
                return;
            }

            SetButtonIcon();
            Invalidate();
        }

        /// <summary>
        /// Everything is drawn into a bitmap the size of the control and copied to the screen at
        /// (0,0) at the end. If the bitmap's clip has no area, nothing is copied.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (var curImage = new Bitmap(Width, Height))
            {
                using (var curGraphic = Graphics.FromImage(curImage))
                {
                    curGraphic.SmoothingMode = SmoothingMode.HighQuality;

                    if (curGraphic.VisibleClipBounds.Width <= 0 || curGraphic.VisibleClipBounds.Height <= 0)
                    {
                        return;
                    }

                    switch (_kindOfButton)
                    {
                        case KindOfStartButton.Big:
                            // The Big kind gets a vertical gradient, a top line and a bottom line
                            // at Height - 1. This happens while it is selected, or while it is
                            // pressed with the pointer over it.
                            if (_isSelected || (_hover && _pressed))
                            {
                                Pen curPen;

                                using (var curBackBrush = new LinearGradientBrush(curGraphic.VisibleClipBounds, Color.FromArgb(0xe8, 0x58, 0x0e), Color.FromArgb(0xeb, 0x69, 0x19), LinearGradientMode.Vertical))
                                {
                                    curGraphic.FillRegion(curBackBrush, new Region(curGraphic.VisibleClipBounds));
                                }

                                curPen = new Pen(Color.FromArgb(0xee, 0x7a, 0x22));
                                curGraphic.DrawLine(curPen, float.Parse("0"), float.Parse("0"), curGraphic.VisibleClipBounds.Width, float.Parse("0"));

                                curPen = new Pen(Color.FromArgb(0x80, 0x80, 0x80));
                                curGraphic.DrawLine(curPen, float.Parse("0"), curGraphic.VisibleClipBounds.Height - 1, curGraphic.VisibleClipBounds.Width, curGraphic.VisibleClipBounds.Height - 1);
                                curPen.Dispose();
                            }

                            // The arrow is drawn only while selected, flush with the right edge
                            // and vertically centered.
                            if (_isSelected)
                            {
                                curGraphic.DrawImage(Properties.Resources.StartButton_Pfeil, Width - Properties.Resources.StartButton_Pfeil.Width, (Height - Properties.Resources.StartButton_Pfeil.Height)/2, Properties.Resources.StartButton_Pfeil.Width, Properties.Resources.StartButton_Pfeil.Height);
                            }
                            break;
                        // The Exit kind always gets its gradient and top line, whatever the hover,
                        // press or selection state.
                        case KindOfStartButton.Exit:

                            using (var curBackBrush = new LinearGradientBrush(curGraphic.VisibleClipBounds, Color.FromArgb(0x20, 0x20, 0x20), Color.FromArgb(0x30, 0x30, 0x30), LinearGradientMode.Vertical))
                            {
                                curGraphic.FillRegion(curBackBrush, new Region(curGraphic.VisibleClipBounds));
                            }

                            using (var curPen = new Pen(Color.FromArgb(0x66, 0x66, 0x66)))
                            {
                                curGraphic.DrawLine(curPen, float.Parse("0"), float.Parse("0"), curGraphic.VisibleClipBounds.Width, float.Parse("0"));
                            }

                            break;
                        default:
                            break;
                    }

                    if (_curImageToPaint != null)
                    {
                        // Centers the icon in the 30-pixel slot. Example: a 16-pixel icon gives 10
                        // + (30 - 16) / 2 = 17; on a 36-high button its top is (36 - 16) / 2 = 10.
                        int picLeftPosFromIcon = PicLeftPos + ((30 - _curImageToPaint.Width) / 2);

                        curGraphic.DrawImage(_curImageToPaint, picLeftPosFromIcon, (Height - _curImageToPaint.Height) / 2, _curImageToPaint.Width, _curImageToPaint.Height);
                    }

                    //Zeichnung von Text

                    using (var curPen = new Pen(Enabled ? _isSelected || _pressed || _hover ? HoverTextColor : NormalTextColor : DisabledTextColor, 1))
                    {
                        // Centers the text vertically by its measured height, using integer
                        // division. Example: Height 36 with a measured height of 19 gives (36 -
                        // 19) / 2 = 8.
                        var textTopPos = (Height - Convert.ToInt32(curGraphic.MeasureString(Text, Font).Height)) / 2;
                        curGraphic.DrawString(Text, Font, curPen.Brush, TextLeftPos, textTopPos);

                        // The bubble starts right after the measured text and sits 5 pixels higher
                        // than the text top.
                        int leftPos = TextLeftPos + curGraphic.MeasureString(Text, Font).ToSize().Width;
                        int bubbleTopPos = textTopPos - 5;

                        if (BubbleVisible && !string.IsNullOrEmpty(BubbleText))
                        {
                            curGraphic.DrawImage(_bubbleLeft, leftPos, bubbleTopPos, _bubbleLeft.Width, _bubbleLeft.Height);

                            var stringSize = curGraphic.MeasureString(BubbleText, BubbleFont).ToSize();
                            // The center slice is the bubble text width minus 7, so together with
                            // the left and right slices it frames the text. TileFlipX sets how
                            // pixels beyond the source edge are sampled while the slice is scaled.
                            int bubbleCenterWidth = stringSize.Width - 7;
                            Rectangle bubbleCenterPos = new Rectangle(leftPos + _bubbleLeft.Width, bubbleTopPos, bubbleCenterWidth, _bubbleCenter.Height);

                            using (ImageAttributes wrapMode = new ImageAttributes())
                            {
                                wrapMode.SetWrapMode(WrapMode.TileFlipX);
                                curGraphic.DrawImage(_bubbleCenter, bubbleCenterPos, 0, 0, _bubbleCenter.Width, _bubbleCenter.Height, GraphicsUnit.Pixel, wrapMode);
                            }

                            // The right slice is placed directly after the end of the center
                            // slice.
                            curGraphic.DrawImage(_bubbleRight, bubbleCenterPos.X + bubbleCenterPos.Width, bubbleTopPos, _bubbleRight.Width, _bubbleRight.Height);

                            // Centers the bubble text vertically within the center slice height,
                            // moves it up by 1 pixel, and starts it 4 pixels into the left slice.
                            int topPos = (_bubbleCenter.Height - stringSize.Height)/2;
                            curGraphic.DrawString(BubbleText, BubbleFont, new SolidBrush(BubbleTextColor), leftPos + 4, bubbleTopPos + topPos - 1);
                        }
                    }

                    e.Graphics.DrawImage(curImage, new Point(0, 0));
                }
            }
        }

        /// <summary>
        /// Re-picks the icon, which is the disabled icon or the one for the current state, and
        /// repaints.
        /// </summary>
        private void ButtonStartMenu_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonIcon();
            Invalidate();
        }

        /// <summary>
        /// Each mouse handler is ignored while selected or disabled; otherwise it updates one flag,
        /// re-picks the icon and repaints.
        /// </summary>
        private void ButtonStartMenu_MouseEnter(object sender, EventArgs e)
        {
            if (_isSelected || !Enabled)
            {
                return;
            }

            _hover = true;
            SetButtonIcon();
            Invalidate();
        }

        private void ButtonStartMenu_MouseLeave(object sender, EventArgs e)
        {
            if (_isSelected || !Enabled)
            {
                return;
            }

            _hover = false;
            SetButtonIcon();
            Invalidate();
        }

        /// <summary>
        /// Only matters for appearance while the pointer is also over the control; pressed without
        /// hover falls back to the normal icon.
        /// </summary>
        private void ButtonStartMenu_MouseDown(object sender, MouseEventArgs e)
        {
            if (_isSelected || !Enabled)
            {
                return;
            }

            _pressed = true;
            SetButtonIcon();
            Invalidate();
        }

        private void ButtonStartMenu_MouseUp(object sender, MouseEventArgs e)
        {
            if (_isSelected || !Enabled)
            {
                return;
            }

            _pressed = false;
            SetButtonIcon();
            Invalidate();
        }

        private void InitializeDesign()
        {
            NormalTextColor = EasySetTheme.LightGrey;
            HoverTextColor = EasySetTheme.White;
            DisabledTextColor = EasySetTheme.DarkGrey;
            BubbleTextColor = EasySetTheme.White;
            Font = EasySetTheme.SegoeUiRegular10;
            BubbleFont = EasySetTheme.SegoeUiRegular8;
        }

        /// <summary>
        /// Starts with Icon9Edited when present, so every branch whose key is missing falls back to
        /// it. Disabled uses Icon3Edited, selected uses Icon1Edited, hover with press uses
        /// Icon2Edited, hover alone uses Icon4Edited, and anything else uses Icon9Edited. Example:
        /// pressing and then dragging out leaves _hover false and _pressed true, which gives
        /// Icon9Edited.
        /// </summary>
        private void SetButtonIcon()
        {
            if (_images == null)
            {
                return;
            }

            if (_images.ContainsKey(HControlImageName.Icon9Edited))
            {
                _curImageToPaint = _images[HControlImageName.Icon9Edited];
            }

            if (Enabled)
            {
                if (_isSelected)
                {
                    if (_images.ContainsKey(HControlImageName.Icon1Edited))
                    {
                        _curImageToPaint = _images[HControlImageName.Icon1Edited];
                    }
                }
                else
                {
                    if (_hover && _pressed)
                    {
                        if (_images.ContainsKey(HControlImageName.Icon2Edited))
                        {
                            _curImageToPaint = _images[HControlImageName.Icon2Edited];
                        }
                        return;
                    }
                    if (_hover)
                    {
                        if (_images.ContainsKey(HControlImageName.Icon4Edited))
                        {
                            _curImageToPaint = _images[HControlImageName.Icon4Edited];
                        }
                        return;
                    }

                    if (_images.ContainsKey(HControlImageName.Icon9Edited))
                    {
                        _curImageToPaint = _images[HControlImageName.Icon9Edited];
                    }
                }
            }
            else
            {
                if (_images.ContainsKey(HControlImageName.Icon3Edited))
                {
                    _curImageToPaint = _images[HControlImageName.Icon3Edited];
                }
            }
        }

        /// <summary>
        /// Called from both constructors before InitializeDesign, so OnPaint can use the slices
        /// without null checks.
        /// </summary>
        private void SetBubbleImages()
        {
            _bubbleLeft = Properties.Resources.Ribbon_Bubble_Left;
            _bubbleCenter = Properties.Resources.Ribbon_Bubble_Center;
            _bubbleRight = Properties.Resources.Ribbon_Bubble_Right;
        }

        /// <summary>
        /// Normal draws nothing beyond BackColor, Big adds a state-dependent highlight and arrow,
        /// and Exit always draws its own gradient.
        /// </summary>
        public enum KindOfStartButton
        {
            Normal,
            Big,
            Exit
        }
    }
}
