/*
 * Implements a hue picker. A strip of 256 one-pixel columns, each a fully saturated, full-value
 * colour stepping evenly round the hue circle, is drawn in a fixed rectangle, and a black line
 * with two triangles marks the position. A click picks the column under the pointer and raises
 * ChoosenColorChanged. After a press inside the strip, mouse moves drag the marker, and paint uses
 * the pointer position instead of the stored one. Setting ChoosenColor from code accepts only
 * strip colours and otherwise falls back to the first column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TaldaLix;

namespace DorneMex.LayoutControls
{
    public class HColorChooser : UserControl
    {
        #region private

        /// <summary>
        /// True from a press inside the strip until a release inside it or the pointer leaving the
        /// control; while true, paint puts the marker at _mouseXPosition.
        /// </summary>
        private bool _mouseAction;
        private int _mouseXPosition;
        private int _xColorPosition;
        private const int WidthTriangle = 10;
        /// <summary>
        /// Strip area: 256 columns from x 5, spanning y 5 to 23; its width also sets how many
        /// colours are generated.
        /// </summary>
        private static readonly Rectangle RainbowColorRectangle = new Rectangle(5, 5, 256, 18);
        private List<Color> _rainbowColors;
        private Color _choosenColor;
        private EventHandler<ChoosenColorChangedEventArgs> _choosenColorChanged;
        private IContainer components;

        #endregion

        #region ctors

        /// <summary>
        ///     HColorChooser Konstruktor
        /// </summary>
        public HColorChooser()
        {
            InitializeComponent();
            // One colour per strip column, so index i is drawn at x = 5 + i.
            _rainbowColors = GetRainbowColors(RainbowColorRectangle.Width);
        }

        #endregion

        #region public

        /// <summary>
        ///     ChoosenColor
        /// </summary>
        public Color ChoosenColor
        {
            get => _choosenColor;
            set => SetChoosenColorIfExist(value);
        }

        /// <summary>
        ///     SetChoosenColorIfExist
        /// </summary>
        private void SetChoosenColorIfExist(Color value)
        {
            // Linear search of the strip colours. Color equality also compares the known-colour
            // identity, so Color.Red does not match the first entry even though both are 255, 0,
            // 0.
            for (var i = 0; i < _rainbowColors.Count; i++)
            {
                if (value.Equals(_rainbowColors[i]))
                {
                    _choosenColor = value;
                    _xColorPosition = RainbowColorRectangle.X + i;
                    break;
                }
            }

            // If nothing matched, the first column, pure red at hue 0, is chosen. If value already
            // equals the stored colour, this test passes even without a match, so the old choice
            // stays. The event below fires on every assignment, whether the colour changed or not.
            if (!_choosenColor.Equals(value))
            {
                _choosenColor = _rainbowColors[0];
                _xColorPosition = RainbowColorRectangle.X;
            }

            Invalidate();
            OnChoosenColorChanged(new ChoosenColorChangedEventArgs(_choosenColor));
        }

        /// <summary>
        ///     ChoosenColorChanged
        /// </summary>
        public event EventHandler<ChoosenColorChangedEventArgs> ChoosenColorChanged
        {
            add => _choosenColorChanged += value;
            remove => _choosenColorChanged -= value;
        }

        /// <summary>
        ///     OnChoosenColorChanged
        /// </summary>
        public void OnChoosenColorChanged(ChoosenColorChangedEventArgs colorChangedEventArgs)
        {
            // Hands the arguments to the Raise extension with this control as sender; both
            // MouseClick and the ChoosenColor setter come through here.
            _choosenColorChanged.Raise(this, colorChangedEventArgs);
        }
        #endregion

        #region overrides

        /// <summary>
        ///     OnPaint
        /// </summary>
        protected override //NOSONAR
            void OnPaint(
                PaintEventArgs
                    e)
        {
            base.OnPaint(e);
            var graphics = e.Graphics;
            graphics.CompositingQuality = CompositingQuality.HighSpeed;
            graphics.SmoothingMode = SmoothingMode.HighSpeed;

            // Each colour is a one-pixel vertical line at its column, spanning the strip height.
            for (var x = 0; x < _rainbowColors.Count; x++)
            {
                graphics.DrawLine(new Pen(_rainbowColors[x]),
                    x + RainbowColorRectangle.X,
                    RainbowColorRectangle.Y,
                    x + RainbowColorRectangle.X,
                    RainbowColorRectangle.Y + RainbowColorRectangle.Height);
            }

            // During a drag the marker follows the pointer; otherwise it sits at the stored
            // position.
            DrawMouseActionLine(graphics, _mouseAction ? _mouseXPosition : _xColorPosition);
        }

        /// <summary>
        ///     Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region private methods

        /// <summary>
        ///     DrawMouseActionLine
        /// </summary>
        private void DrawMouseActionLine(Graphics graphics, int xPos)
        {
            // Clamped to 5 through 261, so a drag past either end pins the marker to the edge.
            if (xPos < RainbowColorRectangle.X)
            {
                xPos = RainbowColorRectangle.X;
            }
            else if (xPos > RainbowColorRectangle.X + RainbowColorRectangle.Width)
            {
                xPos = RainbowColorRectangle.X + RainbowColorRectangle.Width;
            }

            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            using (var pen = new Pen(Color.Black, 1.1f))
            {
                graphics.DrawLine(pen, xPos, RainbowColorRectangle.Y, xPos, RainbowColorRectangle.Y + RainbowColorRectangle.Height);
            }

            DrawTriangle(graphics, xPos);
        }

        /// <summary>
        ///     DrawTriangle
        /// </summary>
        private void DrawTriangle(Graphics graphics, int xPos)
        {
            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            if (xPos < RainbowColorRectangle.X)
            {
                xPos = RainbowColorRectangle.X;
            }
            else if (xPos > RainbowColorRectangle.X + RainbowColorRectangle.Width)
            {
                xPos = RainbowColorRectangle.X + RainbowColorRectangle.Width;
            }

            using (var brush = new SolidBrush(Color.Black))
            {
                // Two triangles 11 pixels wide at the base. One has its base on the top edge and
                // points down to the strip top at y 5; the other has its base on the bottom row
                // and points up to the strip bottom at y 23.
                var point1Oben = new Point(xPos - 5, 0);
                var point2Oben = new Point(xPos + 5 + 1, 0);
                var point3Oben = new Point(xPos, RainbowColorRectangle.Y);

                var point1Unten = new Point(xPos - 5, Height - 1);
                var point2Unten = new Point(xPos + 5 + 1, Height - 1);
                var point3Unten = new Point(xPos, RainbowColorRectangle.Y + RainbowColorRectangle.Height);
                graphics.FillPolygon(brush, new[] { point1Oben, point2Oben, point3Oben });
                graphics.FillPolygon(brush, new[] { point1Unten, point2Unten, point3Unten });
            }
        }

        /// <summary>
        ///     HColorChooser_MouseClick
        /// </summary>
        private void HColorChooser_MouseClick(object sender, MouseEventArgs e) //NOSONAR
        {
            // The colour index is the pointer's offset into the strip, clamped to 0 through 255,
            // so clicks beside the strip pick the first or last colour. Example: x 133 gives index
            // 128, hue 180, cyan.
            var x = e.Location.X;
            var newXPos = x - RainbowColorRectangle.X;
            _xColorPosition = x - RainbowColorRectangle.X;
            if (newXPos < 0)
            {
                newXPos = 0;
            }

            if (newXPos > RainbowColorRectangle.Width - 1)
            {
                newXPos = RainbowColorRectangle.Width - 1;
            }

            _choosenColor = _rainbowColors[newXPos];
            OnChoosenColorChanged(new ChoosenColorChangedEventArgs(_choosenColor));
        }

        /// <summary>
        ///     HColorChooser_MouseLeave
        /// </summary>
        private void HColorChooser_MouseLeave(object sender, EventArgs e) //NOSONAR
        {
            // Leaving the control ends any drag, and the marker returns to the stored position.
            _mouseAction = false;
            Invalidate();
        }

        /// <summary>
        ///     HColorChooser_MouseDown
        /// </summary>
        private void HColorChooser_MouseDown(object sender, MouseEventArgs e) //NOSONAR
        {
            if (RainbowColorRectangle.Contains(Convert.ToInt32(e.Location.X), Convert.ToInt32(e.Location.Y)))
            {
                _mouseAction = true;
            }
        }

        /// <summary>
        ///     HColorChooser_MouseMove
        /// </summary>
        private void HColorChooser_MouseMove(object sender, MouseEventArgs e) //NOSONAR
        {
            // The split cursor shows while dragging or over the strip. Hovering without a drag
            // still updates _mouseXPosition and repaints, but paint ignores that value.
            if (_mouseAction || RainbowColorRectangle.Contains(Convert.ToInt32(e.Location.X), Convert.ToInt32(e.Location.Y)))
            {
                Cursor = System.Windows.Forms.Cursors.VSplit;
                _mouseXPosition = e.Location.X;
                Invalidate();
            }
            else
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        ///     HColorChooser_MouseUp
        /// </summary>
        private void HColorChooser_MouseUp(object sender, MouseEventArgs e) //NOSONAR
        {
            if (RainbowColorRectangle.Contains(Convert.ToInt32(e.Location.X), Convert.ToInt32(e.Location.Y)))
            {
                if (_mouseAction)
                {
                    _xColorPosition = e.Location.X;
                }

                _mouseAction = false;
                Invalidate();
            }
        }

        /// <summary>
        ///     Farbpalette erstellen
        /// </summary>
        private static List<Color> GetRainbowColors(int colorCount)
        {
            // The hue step is 360 divided by the count. For 256 colours it is 1.40625 degrees, so
            // index 0 is red at 0 and index 255 sits at 358.59375, just short of red again.
            var colors = new List<Color>(colorCount);
            var hue = 360 / (double)colorCount;
            for (var i = 0; i < colorCount; i++)
            {
                colors.Add(HsvToRgb(i * hue, 1.0, 1.0));
            }

            return colors;
        }

        /// <summary>
        ///     Uses a hue-saturation-value to color value to calculate the color
        /// </summary>
        private static Color HsvToRgb(double h, double s, double v)
        {
            // The sector 0 to 5 decides which channel rises or falls, and f is the position inside
            // the 60-degree sector; a negative h would give a negative remainder and the black
            // default.
            var hi = (int)Math.Floor(h / 60.0) % 6;
            var f = h / 60.0 - Math.Floor(h / 60.0);

            // Example: h 180 gives sector 3 and f 0, so p is 0 and q is 1, and (p, q, v) yields 0,
            // 255, 255, which is cyan.
            var p = v * (1.0 - s);
            var q = v * (1.0 - f * s);
            var t = v * (1.0 - (1.0 - f) * s);

            Color resultColor;
            switch (hi)
            {
                case 0:
                    resultColor = GetRgb(v, t, p);
                    break;
                case 1:
                    resultColor = GetRgb(q, v, p);
                    break;
                case 2:
                    resultColor = GetRgb(p, v, t);
                    break;
                case 3:
                    resultColor = GetRgb(p, q, v);
                    break;
                case 4:
                    resultColor = GetRgb(t, p, v);
                    break;
                case 5:
                    resultColor = GetRgb(v, p, q);
                    break;
                default:
                    resultColor = Color.FromArgb(255, 0, 0, 0);
                    break;
            }

            return resultColor;
        }

        /// <summary>
        ///     GetRGB
        /// </summary>
        private static Color GetRgb(double r, double g, double b)
        {
            // The byte cast truncates after scaling to 255, so 0.0234375 becomes 5, not 6.
            return Color.FromArgb(255, (byte)(r * 255.0), (byte)(g * 255.0), (byte)(b * 255.0));
        }

        #endregion

        #region designer

        /// <summary>
        ///     InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            DoubleBuffered = true;
            Margin = new Padding(0);
            MaximumSize = new Size(266, 29);
            MinimumSize = new Size(266, 29);
            Name = "HColorChooser";
            Size = new Size(266, 29);
            MouseClick += HColorChooser_MouseClick;
            MouseDown += HColorChooser_MouseDown;
            MouseLeave += HColorChooser_MouseLeave;
            MouseMove += HColorChooser_MouseMove;
            MouseUp += HColorChooser_MouseUp;
            ResumeLayout(false);
        }

        #endregion
    }
}
