/*
 * Paints a fixed-layout update progress panel: a two-part grey gradient background, a pie that
 * fills clockwise with Percent, a resource image over it, and the percent figure. It also draws a
 * completion label scaled to fit its box, the app name, a state line and an optional red error
 * text. The properties only store their values and none of them repaints, so a caller shows a
 * change by invalidating or refreshing the control. Coordinates are absolute pixels over a 485 by
 * 275 area.
 */
namespace easySET.Views.Updater
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class UpdateProgressGraphic : UserControl
    {
        private string _completeString = "COMPLETE";
        /// <summary>
        /// Box that NewFontSize fits the completion label into, and the rectangle it is drawn in.
        /// </summary>
        private readonly Size _completeSize = new Size(100, 30);
        private string _appNameAndVersion = "easySET";
        private string _errorText = string.Empty;
        private bool _errorVisible;
        private string _state = "Downloading...";
        private Color _stateColor = Color.Black;

        public UpdateProgressGraphic()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Scales the font size by the smaller of the width and height ratios so the string fits
        /// the box on both axes: 18 pt text measuring 150 by 40 into 100 by 30 gives ratios 0.67
        /// and 0.75, so 12 pt.
        /// </summary>
        private static float NewFontSize(Graphics graphics, Size size, Font font, string str)
        {
            SizeF strSize = graphics.MeasureString(str, font);
            float widthRatio = size.Width / strSize.Width;
            float heightRatio = size.Height / strSize.Height;
            float ratio = Math.Min(heightRatio, widthRatio);
            return font.Size * ratio;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.InterpolationMode = InterpolationMode.High;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            // The two gradients meet at y 140, and each runs from darker at its top to lighter at
            // its bottom.
            using (LinearGradientBrush backgroundUpper = new LinearGradientBrush(new Point(0, 0), new Point(0, 140), Color.FromArgb(232, 232, 232), Color.FromArgb(245, 245, 245)))
            {
                graphics.FillRectangle(backgroundUpper, 0, 0, 485, 140);
            }

            using (LinearGradientBrush backgroundLower = new LinearGradientBrush(new Point(0, 140), new Point(0, 275), Color.FromArgb(232, 232, 232), Color.FromArgb(245, 245, 245)))
            {
                graphics.FillRectangle(backgroundLower, 0, 140, 485, 135);
            }

            using (Brush circleBrush = new SolidBrush(Color.FromArgb(211, 216, 219)))
            {
                graphics.FillEllipse(circleBrush, 57f, 68f, 145f, 145f);
            }

            using (GraphicsPath circlePath = new GraphicsPath())
            {
                // The path is 142 wide while the grey disc under it is 145, so a 3-pixel rim of
                // the disc stays visible on the right and bottom.
                circlePath.AddEllipse(57f, 68f, 142f, 142f);

                using (PathGradientBrush pgb = new PathGradientBrush(circlePath))
                {
                    pgb.WrapMode = WrapMode.Tile;
                    pgb.SurroundColors = new Color[] { Color.FromArgb(226, 65, 10)};
                    pgb.CenterColor = Color.DarkOrange;

                    // The pie starts at 90 degrees, straight down in GDI+ angles, and sweeps
                    // clockwise 3.6 degrees per percent: 25 gives a 90-degree quarter and 100 a
                    // full circle.
                    e.Graphics.FillPie(pgb, 57f, 68f, 142f, 142f, 90f, 3.6f * this.Percent);
                }
            }

            graphics.DrawImage(Properties.Resources.Update_Screen, 44, 55, Properties.Resources.Update_Screen.Width, Properties.Resources.Update_Screen.Height);

            using (Brush progressBrush = new SolidBrush(Color.Black))
            {
                StringFormat stringFormat = new StringFormat(StringFormatFlags.NoClip) { Alignment = StringAlignment.Center };
                graphics.DrawString(this.Percent + "%", new Font("Segoe UI", 27.75f), progressBrush, new RectangleF(76, 104, 106, 35), stringFormat);
                Font isComplete = new Font("Segoe UI", 18, FontStyle.Regular);
                // Refitted on each paint so a longer or shorter CompleteString still fills the 100
                // by 30 box.
                float size = NewFontSize(e.Graphics, this._completeSize, isComplete, this._completeString);
                Font isCompleteNewSize = new Font("Segoe UI", size, FontStyle.Regular);
                StringFormat sf = new StringFormat(StringFormatFlags.NoClip) { Alignment = StringAlignment.Center };
                graphics.DrawString(this._completeString, isCompleteNewSize, progressBrush, new Rectangle(79, 149, this._completeSize.Width, this._completeSize.Height), sf);
                graphics.DrawString(this._appNameAndVersion, new Font("Segoe UI", 9.75f), progressBrush, 237, 148);
            }

            using (Brush securityStateBrush = new SolidBrush(this._stateColor))
            {
                // Measured within 185 by 140 so the text can wrap, and its top is placed at 140
                // minus its height so the last line ends at y 140: a 32-pixel block starts at 108.
                SizeF securityState = graphics.MeasureString(this._state, new Font("Segoe UI", 18), new SizeF(185, 140));
                graphics.DrawString(this._state, new Font("Segoe UI", 18), securityStateBrush, new RectangleF(230, 140 - securityState.Height, 185, 140));
            }

            // The error text is drawn only while ErrorVisible is true, wrapped inside 175 by 90.
            if (_errorVisible == true)
            {
                using (Brush errorBrush = new SolidBrush(Color.Red))
                {
                    graphics.DrawString(this._errorText, new Font("Segoe UI", 9), errorBrush, new RectangleF(235, 164, 175, 90));
                }
            }
        }

        /// <summary>
        /// Read on each paint for both the pie sweep and the percent label.
        /// </summary>
        public int Percent { get; set; }

        public string CompleteString
        {
            set
            {
                _completeString = value;
            }
        }

        public Color StateColor
        {
            set
            {
                _stateColor = value;
            }
        }

        public string State
        {
            set
            {
                _state = value;
            }
        }

        public bool ErrorVisible
        {
            set
            {
                _errorVisible = value;
            }
        }

        public string AppNameAndVersion
        {
            set
            {
                _appNameAndVersion = value;
            }
        }

        public string ErrorText
        {
            set
            {
                _errorText = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "UpdateProgressGraphic";
            this.ResumeLayout(false);
        }

        private IContainer components = null;
    }
}
