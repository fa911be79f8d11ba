using System.Drawing;
using System.Windows.Forms;
using TaldaLix;
namespace easySET.Views
{
    /// <summary>
    /// Contains constant description for the colors and fonts of the easySET standard freme buildup
    /// </summary>
    public static class EasySetTheme
    {
        /// <summary>
        /// Fonts
        /// </summary>
        #region Fonts

        /// <summary>
        /// The segoe UI regular10
        /// </summary>
        public static Font SegoeUiRegular10 { get; } = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        /// <summary>
        /// The segoe UI semi bold10
        /// </summary>
        public static Font SegoeUiSemiBold10 { get; } = new Font("Segoe UI Semibold", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        /// <summary>
        /// The segoe UI semi bold12
        /// </summary>
        public static Font SegoeUiSemiBold12 { get; } = new Font("Segoe UI Semibold", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        /// <summary>
        /// The segoe UI regular8
        /// </summary>
        public static Font SegoeUiRegular8 { get; } = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        /// <summary>
        /// The segoe UI regular8 underline
        /// </summary>
        public static Font SegoeUiRegular8Underline { get; } = new Font("Segoe UI", 8.25F, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
        /// <summary>
        /// The segoe UI regular18
        /// </summary>
        public static Font SegoeUiRegular18 { get; } = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        /// <summary>
        /// The segoe UI semi bold11
        /// </summary>
        public static Font SegoeUiSemiBold11 { get; } = new Font("Segoe UI Semibold", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        /// <summary>
        /// The segoe UI regular13
        /// </summary>
        public static Font SegoeUiRegular13 { get; } = new Font("Segoe UI", 12.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        /// <summary>
        /// The segoe UI regular9
        /// </summary>
        public static Font SegoeUiRegular9 { get; } = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        /// <summary>
        /// The segoe UI semi light9
        /// </summary>
        public static Font SegoeUiSemiLight9 { get; } = new Font("Segoe UI Light", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        /// <summary>
        /// The segoe UI semi bold8
        /// </summary>
        public static Font SegoeUiSemiBold8 { get; } = new Font("Segoe UI Semibold", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        #endregion

        /// <summary>
        /// Colors
        /// </summary>
        #region Colors

        /// <summary>
        /// The light grey
        /// </summary>
        public static Color LightGrey { get; } = Color.FromArgb(193, 193, 193);
        /// <summary>
        /// The normal grey
        /// </summary>
        public static Color NormalGrey { get; } = Color.FromArgb(119, 119, 119);
        /// <summary>
        /// The dark grey
        /// </summary>
        public static Color DarkGrey { get; } = Color.FromArgb(44, 44, 44);
        /// <summary>
        /// The white
        /// </summary>
        public static Color White { get; } = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// The green
        /// </summary>
        public static Color Green { get; } = Color.Green;
        /// <summary>
        /// The orange
        /// </summary>
        public static Color Orange { get; } = Color.FromArgb(233, 93, 15);
        /// <summary>
        /// The red
        /// </summary>
        public static Color Red { get; } = Color.FromArgb(255, 10, 10);
        /// <summary>
        /// The blue
        /// </summary>
        public static Color Blue { get; } = Color.FromArgb(0, 0, 255);
        /// <summary>
        /// The calendar blue
        /// </summary>
        public static Color CalendarBlue { get; } = Color.FromArgb(20, 80, 150);
        /// <summary>
        /// The parameter control back color
        /// </summary>
        public static Color ParameterControlBackColor { get; } = Color.FromArgb(235, 235, 235);
        #endregion

        /// <summary>
        /// Draws the specified string so that its base line lies at the given vertical position.
        /// </summary>
        /// <param name="gr">The gr.</param>
        /// <param name="s">Text in the string.</param>
        /// <param name="font">Contains font data.</param>
        /// <param name="brush">Brush used to draw the text.</param>
        /// <param name="x">Horizontal starting point of the text.</param>
        /// <param name="yBase">Vertical position of the base line.</param>
        public static void DrawBaseString(this Graphics gr, string s, Font font, Brush brush, int x, int yBase)
        {
            // GDI+ reports ascent and line spacing in font design units, so their ratio times
            // GetHeight gives the ascent in the graphics object's units. GetHeight takes the
            // Graphics so the result follows its DPI and page unit. Example: ascent 1600, line
            // spacing 2000, height 20 gives 1600 * 20 / 2000 = 16, so yBase 100 gives ypos 84. The
            // multiplication runs before the division, and ypos stays a float so fractional
            // offsets are not cut off. Ascent depends on the style, so font.Style is passed to
            // both metric calls to keep the ratio matched to the face actually drawn. Every
            // baseline drawn through this helper shares yBase, so fonts of different sizes line up
            // on one baseline even though their tops differ.
            float ypos = yBase - font.FontFamily.GetCellAscent(font.Style) * font.GetHeight(gr) / font.FontFamily.GetLineSpacing(font.Style);
            // DrawString takes the point as the top of the text line, not the baseline, which is
            // why the ascent is subtracted first. The top of the line plus the ascent puts the
            // baseline at yBase. The int x is passed unchanged to the float overload. No
            // StringFormat is given, so the default layout and wrapping apply. Multi-line text
            // keeps only its first line on yBase.
            gr.DrawString(s, font, brush, x, ypos);
        }
    }
}
