/*
 * Draws a vertical legend of four rows, each a colored swatch followed by a label, for three data
 * sets and a no-data entry. OnPaint calls PaintKeyEntry four times, and each call returns the y
 * position for the next row. PreferredSize measures the same four labels with the same row
 * geometry, so a host can size the control to fit. The labels start with German defaults and are
 * replaced by UpdateTranslation, which does not trigger a repaint itself.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TaldaLix.Translation;

namespace easySET.Views.Calendar
{
    public partial class SetsKeyContent : UserControl
    {
        private const int KeyEntryTextGap = 5;
        private const int KeyEntryYGap = 8;

        private string _set1Text = "Daten Set 1";
        private string _set2Text = "Daten Set 2";
        private string _set3Text = "Daten Set 3";
        private string _set4Text = "Keine Daten";

        private Font _setKeysFont = EasySetTheme.SegoeUiRegular10;
        private Color _textColor = EasySetTheme.DarkGrey;

        /// <summary>
        /// Each swatch is 50 by 14 pixels; with the 8-pixel gap every row takes 22 pixels, so four
        /// rows take 88.
        /// </summary>
        private Size _setColorSize = new Size(50, 14);

        public Color Set1Color { get; set; }
        public Color Set2Color { get; set; }
        public Color Set3Color { get; set; }
        public Color NoDataColor { get; set; }

        /// <summary>
        /// Width is swatch width plus text gap plus the widest label, and height adds one full row
        /// per label; for example, a widest label of 70 px gives 50 + 5 + 70 = 125 by 4 × 22 = 88.
        /// </summary>
        public Size PreferredSize
        {
            get
            {
                var prefSizeWidth = _setColorSize.Width + KeyEntryTextGap;
                var prefSizeHeight = 0;
                var currentStrings = new List<string>() { _set1Text, _set2Text, _set3Text, _set4Text };
                // Measuring with the control's own Graphics and the same font as OnPaint keeps the
                // measured widths consistent with what is drawn.
                using (var height4Graphics = CreateGraphics())
                {
                    var maximumWidth = 0;
                    foreach (var curStr in currentStrings)
                    {
                        // The cast truncates, so each measured width can be up to a pixel short.
                        var curStringWidth = (int)height4Graphics.MeasureString(curStr, _setKeysFont).Width;
                        maximumWidth = maximumWidth < curStringWidth ? curStringWidth : maximumWidth;
                        // Height is added once per label, so the trailing gap after the last row
                        // is included.
                        prefSizeHeight += _setColorSize.Height + KeyEntryYGap;
                    }

                    prefSizeWidth += maximumWidth;
                }

                return new Size(prefSizeWidth, prefSizeHeight);
            }
        }

        public SetsKeyContent()
        {
            this.InitializeComponent();
        }

        public void UpdateTranslation()
        {
            _set1Text = TranslationProvider.GetTranslation(TranslationEntryId.TinyKeyFirstDataSet);
            _set2Text = TranslationProvider.GetTranslation(TranslationEntryId.TinyKeySecondDataSet);
            _set3Text = TranslationProvider.GetTranslation(TranslationEntryId.TinyKeyThirdDataSet);
            _set4Text = TranslationProvider.GetTranslation(TranslationEntryId.TinyKeyNoData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var keyEntryYPos = 0;

            keyEntryYPos = PaintKeyEntry(g, keyEntryYPos, Set1Color, _set1Text);
            keyEntryYPos = PaintKeyEntry(g, keyEntryYPos, Set2Color, _set2Text);
            keyEntryYPos = PaintKeyEntry(g, keyEntryYPos, Set3Color, _set3Text);
            PaintKeyEntry(g, keyEntryYPos, NoDataColor, _set4Text);
        }

        private int PaintKeyEntry(Graphics g, int yPos, Color setColor, string setText)
        {
            using (var setBrush = new SolidBrush(setColor))
            {
                g.FillRectangle(setBrush, 0, yPos, _setColorSize.Width, _setColorSize.Height);
            }

            using (var setFontBrush = new SolidBrush(_textColor))
            {
                // The label starts 5 pixels right of the swatch and 3 pixels above the swatch's
                // top.
                g.DrawString(setText, _setKeysFont, setFontBrush, new Point((_setColorSize.Width + KeyEntryTextGap), (yPos - 3)));
            }

            // A white swatch would not show on the white background, so it gets a grey outline;
            // the -1 keeps the 1-pixel pen inside the 50 × 14 area.
            if (setColor == Color.White)
            {

                using (var whiteFrame = new Pen(Color.FromArgb(142, 142, 142), 1f))
                {
                    g.DrawRectangle(whiteFrame, 0, yPos, _setColorSize.Width - 1, _setColorSize.Height - 1);
                }
            }

            //"Windows Vista" - Shadow around Color
            using (var p = new Pen(Color.FromArgb(0xFF, 0x9F, 0x9F, 0x9F), 1f))
            {
                // A darker line directly below and right of the swatch, then a lighter line one
                // pixel further out, each starting one pixel later, form a two-tone shadow.
                g.DrawLine(p, 1, yPos + _setColorSize.Height, _setColorSize.Width, yPos + _setColorSize.Height);
                g.DrawLine(p, _setColorSize.Width, yPos + 1, _setColorSize.Width, yPos + _setColorSize.Height);
            }

            using (var p2 = new Pen(Color.FromArgb(0xFF, 0xDF, 0xDF, 0xDF), 1f))
            {
                g.DrawLine(p2, 2, yPos + _setColorSize.Height + 1, _setColorSize.Width, yPos + _setColorSize.Height + 1);
                g.DrawLine(p2, _setColorSize.Width + 1, yPos + 2, _setColorSize.Width + 1, yPos + _setColorSize.Height);
            }
            // Returns the next row's top, so successive calls starting at 0 yield 22, 44 and 66.
            return yPos + _setColorSize.Height + KeyEntryYGap;
        }
    }
}
