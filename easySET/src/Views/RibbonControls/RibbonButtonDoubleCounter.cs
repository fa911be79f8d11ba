/*
 * A ribbon button that draws two numeric bubbles beside its image, the first ending at the image's
 * left edge and the second starting at its right edge. Each bubble has a left cap, a center strip
 * as wide as the measured count text, and a right cap, with the count drawn on top. Setting a
 * counter stores it, measures its text, resizes the control and repaints. Setting images also
 * resizes, because ResizeToContent reserves bubble space only once all four cap images of both
 * sets are present. OnPaint draws a bubble only when its count is positive and all three of its
 * images are set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DorneMex.LayoutControls;

namespace easySET.Views.RibbonControls
{
    public class RibbonButtonDoubleCounter : RibbonButton
    {
        private Image _counterPicLeft;
        private Image _counterPicCenter;
        private Image _counterPicRight;
        private Image _secondCounterPicLeft;
        private Image _secondCounterPicCenter;
        private Image _secondCounterPicRight;
        /// <summary>
        /// Counts shown in the bubbles. A value of zero or less hides that bubble in OnPaint.
        /// </summary>
        private int _buttonCounterOne;
        private int _buttonCounterTwo;

        /// <summary>
        /// Measured width of each count's text minus 8, used as the width of the center strip.
        /// Example: if "12" measures 20 px, the strip is 12 px wide.
        /// </summary>
        private int _textWidthOne;
        private int _textWidthTwo;

        private IContainer components;

        /// <summary>
        /// The setter stores the value before measuring, so the width always matches the new count,
        /// then resizes and repaints at once.
        /// </summary>
        public int ButtonCounter
        {
            get { return _buttonCounterOne; }
            set
            {
                _buttonCounterOne = value;
                using (var graphics = CreateGraphics())
                {
                    _textWidthOne = graphics.MeasureString(_buttonCounterOne.ToString(), Font).ToSize().Width - 8;
                }
                ResizeToContent();
                Refresh();
            }
        }

        public int SecondButtonCounter
        {
            get { return _buttonCounterTwo; }
            set
            {
                using (var graphics = CreateGraphics())
                {
                    _buttonCounterTwo = value;
                    _textWidthTwo = graphics.MeasureString(_buttonCounterTwo.ToString(), Font).ToSize().Width - 8;
                }
                ResizeToContent();
                Refresh();
            }
        }

        /// <summary>
        /// Brush color for the first bubble's digits. InitializeDesign sets it to white during
        /// construction.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe vom Bubble")]
        public Color BubbleTextColor { get; set; }

        /// <summary>
        /// Brush color for the second bubble's digits. InitializeDesign sets it to dark grey during
        /// construction.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe vom Bubble")]
        public Color SecondBubbleTextColor { get; set; }

        public RibbonButtonDoubleCounter()
        {
            InitializeComponent();
            InitializeDesign();
        }

        /// <summary>
        /// A null dictionary is ignored. Keys that are absent leave the earlier image in place, so
        /// a partial dictionary updates only the pieces it contains.
        /// </summary>
        public void SetCounterImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null)
            {
                return;
            }
            if (images.ContainsKey(HControlImageName.CounterPicLeft))
            {
                _counterPicLeft = images[HControlImageName.CounterPicLeft];
            }
            if (images.ContainsKey(HControlImageName.CounterPicCenter))
            {
                _counterPicCenter = images[HControlImageName.CounterPicCenter];
            }
            if (images.ContainsKey(HControlImageName.CounterPicRight))
            {
                _counterPicRight = images[HControlImageName.CounterPicRight];
            }
            ResizeToContent();
        }

        /// <summary>
        /// Reads the same three keys as SetCounterImages but stores them in the second bubble's
        /// fields.
        /// </summary>
        public void SetSecondCounterImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null)
            {
                return;
            }
            if (images.ContainsKey(HControlImageName.CounterPicLeft))
            {
                _secondCounterPicLeft = images[HControlImageName.CounterPicLeft];
            }
            if (images.ContainsKey(HControlImageName.CounterPicCenter))
            {
                _secondCounterPicCenter = images[HControlImageName.CounterPicCenter];
            }
            if (images.ContainsKey(HControlImageName.CounterPicRight))
            {
                _secondCounterPicRight = images[HControlImageName.CounterPicRight];
            }

            ResizeToContent();
        }

        /// <summary>
        /// Sets ImageSpaceUnified to the button image width plus room for both bubbles, then lets
        /// the base class size the control. Example: a 32 px image, four 6 px caps and "88"
        /// measuring 24 px give 32 + 2*(24-8) + 24 = 88. The center images are not needed here.
        /// </summary>
        protected override void ResizeToContent()
        {
            int pictureWidth = 0;
            if (ButtonImage != null)
            {
                pictureWidth = ButtonImage.Width;
            }

            int counterWidth = 0;
            if (_counterPicLeft != null && _counterPicRight != null && _secondCounterPicLeft != null && _secondCounterPicRight != null)
            {
                using (var graphics = CreateGraphics())
                {
                    // Measuring the fixed text "88" rather than the current counts keeps the
                    // reserved width the same whatever values are set.
                    counterWidth = 2 * (graphics.MeasureString("88", Font).ToSize().Width - 8);
                }
                counterWidth += (_counterPicLeft.Width + _counterPicRight.Width + _secondCounterPicLeft.Width + _secondCounterPicRight.Width);
            }

            ImageSpaceUnified = pictureWidth + counterWidth;
            base.ResizeToContent();
        }

        private void InitializeDesign()
        {
            BubbleTextColor = EasySetTheme.White;
            SecondBubbleTextColor = EasySetTheme.DarkGrey;
        }


        /// <summary>
        /// The base class paints first and the bubbles are drawn over it. Without a ButtonImage
        /// there is no anchor, so no bubble is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            if (ButtonImage != null)
            {
                if (ButtonCounter > 0 && _counterPicCenter != null && _counterPicLeft != null && _counterPicRight != null)
                {
                    // Centers the image horizontally in the reserved image space and vertically in
                    // the control. Example: space 88 and image width 32 put it at x = 28.
                    Point imagePosition = new Point(((ImageSpaceUnified - ButtonImage.Width) / 2), ((Height - ButtonImage.Height) / 2));

                    int counterWidth = _counterPicLeft.Width + _counterPicRight.Width + _textWidthOne;
                    // Shifts the bubble left by its full width, so its right cap ends exactly
                    // where the image begins. Its top matches the image's top.
                    Point counterPosition = new Point(imagePosition.X - counterWidth, imagePosition.Y);

                    graphics.DrawImage(_counterPicLeft, counterPosition.X, counterPosition.Y, _counterPicLeft.Width, _counterPicLeft.Height);
                    Rectangle counterCenterRectangle = new Rectangle(counterPosition.X + _counterPicLeft.Width, counterPosition.Y, _textWidthOne, _counterPicCenter.Height);
                    using (ImageAttributes imageAttributes = new ImageAttributes())
                    {
                        // The center image's full source area is drawn into a rectangle as wide as
                        // the measured text, so the strip widens with more digits.
                        imageAttributes.SetWrapMode(WrapMode.TileFlipX);
                        graphics.DrawImage(_counterPicCenter,
                                            counterCenterRectangle, 0, 0,
                                            _counterPicCenter.Width, _counterPicCenter.Height,
                                            GraphicsUnit.Pixel, imageAttributes);
                    }
                    graphics.DrawImage(_counterPicRight, counterCenterRectangle.X + counterCenterRectangle.Width, counterPosition.Y, _counterPicRight.Width, _counterPicRight.Height);

                    // The count is drawn 4 px in from the bubble's left edge and 1 px above its
                    // top.
                    graphics.DrawString(ButtonCounter.ToString(), Font, new SolidBrush(BubbleTextColor), counterPosition.X + 4, counterPosition.Y - 1);
                }
                if (SecondButtonCounter > 0 && _secondCounterPicCenter != null && _secondCounterPicLeft != null && _secondCounterPicRight != null)
                {
                    Point imagePosition = new Point(((ImageSpaceUnified - ButtonImage.Width) / 2), ((Height - ButtonImage.Height) / 2));
                    // The second bubble begins at the image's right edge, so it grows to the
                    // right, away from the image.
                    Point counterPosition = new Point(imagePosition.X + ButtonImage.Width, imagePosition.Y);

                    graphics.DrawImage(_secondCounterPicLeft, counterPosition.X, counterPosition.Y, _secondCounterPicLeft.Width, _secondCounterPicLeft.Height);
                    Rectangle counterCenterRectangle = new Rectangle(counterPosition.X + _secondCounterPicLeft.Width, counterPosition.Y, _textWidthTwo, _secondCounterPicCenter.Height);
                    using (ImageAttributes imageAttributes = new ImageAttributes())
                    {
                        imageAttributes.SetWrapMode(WrapMode.TileFlipX);
                        graphics.DrawImage(_secondCounterPicCenter,
                                            counterCenterRectangle, 0, 0,
                                            _secondCounterPicCenter.Width, _secondCounterPicCenter.Height,
                                            GraphicsUnit.Pixel, imageAttributes);
                    }
                    graphics.DrawImage(_secondCounterPicRight, counterCenterRectangle.X + counterCenterRectangle.Width, counterPosition.Y, _secondCounterPicRight.Width, _secondCounterPicRight.Height);

                    // Uses the same text offsets as the first bubble, with its own color.
                    graphics.DrawString(SecondButtonCounter.ToString(), Font, new SolidBrush(SecondBubbleTextColor), counterPosition.X + 4, counterPosition.Y - 1);
                }

            }

        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, and the base class is
        /// always called afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: DPI scaling, a transparent double-buffered surface, and the 9.75 pt font
        /// used both to measure and to draw the counts.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RibbonButtonDoubleCounterNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Name = "RibbonButtonDoubleCounterNew";
            this.ResumeLayout(false);

        }
    }
}
