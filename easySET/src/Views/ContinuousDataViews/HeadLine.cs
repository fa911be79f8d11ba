/*
 * Shows a date as one line of white text, formatted as day, month name and year and centred in a
 * dark strip. Setting HeadlineTime measures the text and repaints, and a resize repaints so the
 * text is centred again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.ContinuousDataViews {
    public class HeadLine : UserControl {
        public DateTime HeadlineTime {
            get { return _headlineText; }
            set {
                _headlineText = value;
                // The text is measured on set so OnPaint can centre it without measuring again.
                using(var graphics = CreateGraphics()) {
                    _headLineTextSize = graphics.MeasureString(_headlineText.ToString("dd. MMMM yyyy"), _headlineFont);
                }
                Refresh();
            }
        }

        private DateTime _headlineText;
        private SizeF _headLineTextSize = new SizeF(0,0);
        private Font _headlineFont = EasySetTheme.SegoeUiRegular10;
        private IContainer components;

        public HeadLine() {
            InitializeComponent();
            // Starts with the default DateTime so a text size exists before the first paint.
            HeadlineTime = new DateTime();
        }

        #region Eventaufrufe

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            using(SolidBrush drawBrush = new SolidBrush(Color.White)) {
                // Centres the text using the size measured in the HeadlineTime setter.
                g.DrawString(HeadlineTime.ToString("dd. MMMM yyyy"), _headlineFont, drawBrush,
                    new Point((Width - (int) _headLineTextSize.Width)/2, (Height - (int) _headLineTextSize.Height)/2));
            }
        }
        private void HeadLine_Resize(object sender, EventArgs e) {
            Refresh();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            SuspendLayout();
            // 
            // HeadLine
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(44, 44, 44);
            DoubleBuffered = true;
            Name = "HeadLine";
            Size = new Size(730, 23);
            Resize += HeadLine_Resize;
            ResumeLayout(false);
        }

        #endregion
    }
}
