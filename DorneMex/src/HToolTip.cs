/*
 * Adds rich tooltips to WinForms controls and tool strip items as a designer extender. The text,
 * title and image for each control or item are kept in three hashtables, and mouse enter, leave
 * and down handlers are attached while any of the three is set. On enter, a Show overload closes
 * the current popup, gets a size (from the Popup event when owner-drawn, otherwise from
 * MeasureSize) and builds a TooltipForm. That form places itself, renders background and content
 * into a bitmap, and pushes it to a layered window, fading alpha in steps of 10. The fields
 * _control, _item and _form are shared by the handlers, the Show overloads and the nested form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DorneMex
{

    /// <summary>
    /// Each provided property name is bound by the designer to the Get and Set methods of the same
    /// name below, such as GetToolTipTitle and SetToolTipTitle.
    /// </summary>
    [ProvideProperty("ToolTip", typeof(Control))]
    [ProvideProperty("ToolTipTitle", typeof(Control))]
    [ProvideProperty("ToolTipImage", typeof(Control))]
    public class HToolTip : Component, IExtenderProvider
    {
        /// <summary>
        /// Set only by the constructor that takes a control. When non-null, the popup is owned by
        /// this control's form instead of the form of _control.
        /// </summary>
        private Control _parent;
        /// <summary>
        /// The control the popup is anchored to; for a tool strip item this is the item's strip. It
        /// is written by the enter handlers and every Show overload, cleared by a matching leave,
        /// and read by ContentKey and the ReLocate overloads.
        /// </summary>
        private Control _control;
        /// <summary>
        /// The hovered tool strip item, or null when a plain control was entered; ContentKey uses
        /// it to look up the item's own content.
        /// </summary>
        private ToolStripItem _item;
        /// <summary>
        /// The single open popup, if any. Each Show closes it before replacing it, and
        /// TooltipForm.InvokeClose sets it back to null.
        /// </summary>
        TooltipForm _form;

        /// <summary>
        /// When either this flag or _ownerDrawBackground is true, the Show overloads take the size
        /// from the Popup event and InvokeDraw raises Draw instead of drawing the stored content.
        /// </summary>
        private bool _ownerDraw;
        private bool _ownerDrawBackground;

        /// <summary>
        /// Chooses the branch the enter handlers take to place the popup.
        /// </summary>
        private ToolTipLocation _location;

        /// <summary>
        /// Keyed by control or tool strip item. Setting an empty value removes the entry, so a
        /// missing key means that part is absent.
        /// </summary>
        private Hashtable _texts;
        private Hashtable _titles;
        private Hashtable _images;

        /// <summary>
        /// Added to the form's extended style in TooltipForm.CreateParams; the window must be
        /// layered for UpdateLayeredWindow to apply per-pixel alpha.
        /// </summary>
        private const int WsExLayered = 524288;
        private const int UlwAlpha = 2;
        private const int AcSrcOver = 0;
        private const int AcSrcAlpha = 1;

        /// <summary>
        /// Interval in milliseconds of the fade timer; 0 or less turns fading off. Alpha moves by
        /// 10 per tick, so a full fade-in takes 10 ticks, about 200 ms at the default of 20.
        /// </summary>
        private int _animationSpeed = 20;
        /// <summary>
        /// Interval in milliseconds of the popup's close timer; it is read once, when each popup is
        /// built.
        /// </summary>
        private int _autoClose = 3000;
        private bool _enableAutoClose = true;
        /// <summary>
        /// Read as client coordinates of _control for CustomClient and as screen coordinates for
        /// CustomScreen.
        /// </summary>
        private Point _customLocation = new Point(0, 0);

        #region DLLImports
        /// <summary>
        /// Used by TooltipForm.SetBitmap to hand a premultiplied-alpha bitmap and its screen
        /// position to the layered window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern bool UpdateLayeredWindow(IntPtr hWnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc,
            ref Point pptSrc, int crKey, ref Blendfunction pBlend, int dwFlags);

        /// <summary>
        /// Called with IntPtr.Zero, it returns the screen DC; every call is paired with ReleaseDC
        /// in SetBitmap's finally block.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Gives a memory DC to select the GDI bitmap into; DeleteDC frees it again.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern bool DeleteDC(IntPtr hDC);

        [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Called by TooltipForm.ShowNoActivate; a nested class can reach these private static
        /// imports.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        #region Constructors
        /// <summary>
        /// Instantiates a new instance of the HToolTip class.
        /// </summary>
        /// <param name="parent">The parent form.</param>
        public HToolTip(Control parent)
        {
            // Its form becomes the owner of every popup, whatever control the popup is anchored
            // to.
            _parent = parent;

            _texts = new Hashtable();
            _titles = new Hashtable();
            _images = new Hashtable();
            // With owner-drawing on, nothing is measured or drawn from stored content: the host's
            // Popup handler supplies the size and its Draw handler paints.
            _ownerDraw = true;

            InitializeDesign();
        }

        /// <summary>
        /// Instantiates a new instance of the HToolTip class.
        /// </summary>
        public HToolTip()
        {
            _texts = new Hashtable();
            _titles = new Hashtable();
            _images = new Hashtable();
            // Built-in mode: MeasureSize and DrawToolTip work from the stored title, text and
            // image.
            _ownerDraw = false;

            InitializeDesign();
        }

        /// <summary>
        /// The font set here is used both for measuring with TextRenderer and for drawing with
        /// Graphics.DrawString.
        /// </summary>
        private void InitializeDesign()
        {
            Alignment = StringAlignment.Near;
            ForeColor = Color.White;
            BackColor = Color.FromArgb(233, 93, 15);
            BorderColor = Color.FromArgb(173, 62, 0);
            ToolTipFont = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by each Show overload in owner-draw mode. The handler sets e.Size to the content
        /// size, and the form then adds 10 pixels in each direction.
        /// </summary>
        public event PopupEventHandler Popup;
        public delegate void PopupEventHandler(object sender, PopupEventArgs e);

        /// <summary>
        /// Raised from InvokeDraw in owner-draw mode with the bitmap's Graphics and the content
        /// rectangle; nothing else is drawn as content.
        /// </summary>
        public event DrawEventHandler Draw;
        public delegate void DrawEventHandler(object sender, DrawEventArgs e);

        /// <summary>
        /// Raised only while OwnerDrawBackground is set, after the popup bitmap has been cleared to
        /// transparent.
        /// </summary>
        public event DrawBackgroundEventHandler DrawBackground;
        public delegate void DrawBackgroundEventHandler(object sender, DrawEventArgs e);
        #endregion

        #region Enums
        /// <summary>
        /// The mix of title, text and image that GetContent finds. It picks the layout in both
        /// MeasureSize and DrawToolTip, so the two must keep matching margins for each value.
        /// </summary>
        public enum Content
        {
            TitleOnly,
            TitleAndText,
            TitleAndImage,
            All,
            ImageOnly,
            ImageAndText,
            TextOnly,
            Empty,
        }
        #endregion

        #region Properties
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Ruft die Vordergrundfarbe für die QuickInfo ab oder legt diese fest.")]
        public Color ForeColor { get; set; }

        /// <summary>
        /// Fill color of the rounded body that TooltipForm.DrawBackground paints when the
        /// background is not owner-drawn.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Ruft die Hintergrundfarbe für die QuickInfo ab oder legt diese fest.")]
        public Color BackColor { get; set; }

        /// <summary>
        /// Pen color of the outline drawn over that same rounded body.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Ruft die Grenzhintergrundfarbe für die QuickInfo ab oder legt diese fest.")]
        public Color BorderColor { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Ruft die Schriftart für die QuickInfo ab oder legt diese fest.")]
        public Font ToolTipFont { get; set; }

        /// <summary>
        /// Only the TextOnly layout reads this: Far places the string from a point near the right
        /// edge, and any other value uses a centring point.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Ruft die horizontale Ausrichtung der Zeichenfolge ab oder legt diese fest.")]
        public StringAlignment Alignment { get; set; }

        /// <summary>
        /// Gets or sets the animation speed of the tooltip display when it is shown.
        /// </summary>
        [DefaultValue(20)]
        public int AnimationSpeed
        {
            get { return _animationSpeed; }
            set { _animationSpeed = value; }
        }

        /// <summary>
        /// Gets or sets the duration the tooltip should be shown in milliseconds.
        /// </summary>
        [DefaultValue(3000)]
        public int AutoClose
        {
            get { return _autoClose; }
            set { _autoClose = value; }
        }

        /// <summary>
        /// Gets or sets whether the tooltip will close automatically or stay until manually triggered to close.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableAutoClose
        {
            get { return _enableAutoClose; }
            set { _enableAutoClose = value; }
        }

        /// <summary>
        /// Gets or sets whether the tooltip's content is owner-drawn.
        /// </summary>
        [DefaultValue(false)]
        public bool OwnerDraw
        {
            get { return _ownerDraw; }
            set { _ownerDraw = value; }
        }

        /// <summary>
        /// Gets or sets whether the tooltip's background is owner-drawn.
        /// </summary>
        [DefaultValue(false)]
        public bool OwnerDrawBackground
        {
            // Setting only this flag also sends content drawing to the Draw event, because every
            // check tests the two flags together.
            get { return _ownerDrawBackground; }
            set { _ownerDrawBackground = value; }
        }

        /// <summary>
        /// Values the enter handlers do not handle fall to their default branch, where no popup is
        /// shown.
        /// </summary>
        [DefaultValue(typeof(ToolTipLocation), "Auto")]
        public ToolTipLocation Location
        {
            get { return _location; }
            set { _location = value; }
        }

        [DefaultValue(typeof(Point), "0,0")]
        public Point CustomLocation
        {
            get { return _customLocation; }
            set { _customLocation = value; }
        }
        #endregion
        #region Methods

        #region Public Helpers
        /// <summary>
        /// Builds a closed path clockwise from the top-left corner. Each corner radius is used only
        /// when it is above 0 and strictly below half the shorter side, otherwise that corner stays
        /// square. Right and bottom edges run at Right - 1 and Bottom - 1, so the path stays inside
        /// rect when stroked with a 1-pixel pen. Example: for a 100x20 rect, minWH is 10, so a
        /// radius of 4 is drawn and a radius of 10 is not. The caller owns and disposes the
        /// returned path.
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath RoundedRectangle(Rectangle rect, int topLeft = 0, int topRight = 0, int bottomLeft = 0, int bottomRight = 0)
        {
            var path = new System.Drawing.Drawing2D.GraphicsPath();

            if ((rect.Width > 0) & (rect.Height > 0))
            {
                int minWH;
                // get the max allowed value
                if (rect.Height < rect.Width)
                {
                    // Half the shorter side, rounded down; e.g. Height 15 gives minWH 7, so only
                    // radii 1 to 6 are drawn.
                    minWH = (int)Math.Floor(rect.Height / 2d);
                }
                else
                {
                    minWH = (int)Math.Floor(rect.Width / 2d);
                }

                // used to keep the left part of lines
                PointF leftP;

                // used to keep the bottom part of lines
                PointF bottomP;

                Rectangle myrect = rect;

                // The top-left arc sweeps from 180 to 270 degrees. leftP becomes its end on the
                // top edge, and bottomP its start on the left edge, where the final line closes
                // the figure.
                if ((topLeft > 0) & (topLeft < minWH))
                {
                    path.AddArc(myrect.X, myrect.Y, topLeft * 2, topLeft * 2, 180.0f, 90.0f);
                    leftP = new PointF(myrect.X + topLeft, myrect.Y);
                    bottomP = new PointF(myrect.X, myrect.Y + topLeft);
                }
                else
                {
                    leftP = new PointF(myrect.X, myrect.Y);
                    bottomP = new PointF(myrect.X, myrect.Y);
                }

                // Top edge up to the top-right arc (270 to 360 degrees); leftP then moves to the
                // start of the right edge.
                if ((topRight > 0) & (topRight < minWH))
                {
                    path.AddLine(leftP.X, leftP.Y, myrect.Right - (topRight + 1f), myrect.Y);
                    path.AddArc((myrect.Right - ((topRight * 2) + 1f)), myrect.Y, (topRight * 2), (topRight * 2), 270.0f, 90.0f);
                    leftP = new Point(myrect.Right - 1, myrect.Y + topRight);
                }
                else
                {
                    path.AddLine(leftP.X, leftP.Y, myrect.Right - 1f, myrect.Y);
                    leftP = new Point(myrect.Right - 1, myrect.Y);
                }

                // Right edge down to the bottom-right arc (0 to 90 degrees); leftP then moves to
                // the start of the bottom edge.
                if ((bottomRight > 0) & (bottomRight < minWH))
                {
                    path.AddLine(leftP.X, leftP.Y, leftP.X, (myrect.Bottom - (bottomRight + 1)));
                    path.AddArc(myrect.Right - ((bottomRight * 2) + 1), myrect.Bottom - (bottomRight * 2) - 1, bottomRight * 2, bottomRight * 2, 0.0f, 90.0f);
                    leftP = new Point(myrect.Right - (bottomRight + 1), myrect.Bottom - 1);
                }
                else
                {
                    path.AddLine(leftP.X, leftP.Y, leftP.X, myrect.Bottom - 1);
                    leftP = new Point(myrect.Right - 1, myrect.Bottom - 1);
                }

                // Bottom edge leftward to the bottom-left arc (90 to 180 degrees); leftP then
                // moves to the bottom of the left edge.
                if ((bottomLeft > 0) & (bottomLeft < minWH))
                {
                    path.AddLine(leftP.X, leftP.Y, myrect.X + bottomLeft, leftP.Y);
                    path.AddArc(myrect.X, myrect.Bottom - (bottomLeft * 2) - 1, bottomLeft * 2, bottomLeft * 2, 90.0f, 90.0f);
                    leftP = new Point(myrect.X, myrect.Bottom - (bottomLeft + 1));
                }
                else
                {
                    path.AddLine(leftP.X, leftP.Y, myrect.X, leftP.Y);
                    leftP = new Point(myrect.X, (int)leftP.Y);
                }

                // The left edge runs back up to bottomP, the point where the top-left arc began,
                // or the corner itself when that corner is square.
                path.AddLine(leftP, bottomP);
                path.CloseFigure();

                return path;
            }
            else
            {
                // A zero or negative width or height gives the plain rectangle with no rounding.
                path.AddRectangle(rect);
                return path;
            }
        }

        /// <summary>
        /// Each read allocates a new white brush; all built-in content text is drawn with it.
        /// </summary>
        public static Brush TextBrush
        {
            get { return new SolidBrush(Color.FromArgb(255, 255, 255)); }
        }

        /// <summary>
        /// Each read allocates a new pen for the upper separator line under a title; a white line
        /// is drawn one pixel below it.
        /// </summary>
        public static Pen SeparatorPen
        {
            get { return new Pen(Color.FromArgb(158, 187, 221)); }
        }

        /// <summary>
        /// Strings count as present only when non-null and non-empty. With all three present the
        /// result is All. Otherwise a title wins, and with a title the image is checked before the
        /// text: title and image without text gives TitleAndImage. Without a title, an image gives
        /// ImageAndText or ImageOnly, text alone gives TextOnly, and nothing gives Empty.
        /// </summary>
        public static Content GetContent(string title, string text, Image image)
        {
            if (!(String.IsNullOrEmpty(title)) & !(String.IsNullOrEmpty(text)) & (image != null))
            {
                return Content.All;
            }
            else if (!(String.IsNullOrEmpty(title)))
            {
                if (image != null)
                {
                    return Content.TitleAndImage;
                }
                else if (!(String.IsNullOrEmpty(text)))
                {
                    return Content.TitleAndText;
                }
                else
                {
                    return Content.TitleOnly;
                }
            }
            else if (image != null)
            {
                if (!(String.IsNullOrEmpty(text)))
                {
                    return Content.ImageAndText;
                }
                else
                {
                    return Content.ImageOnly;
                }
            }
            else if (!(String.IsNullOrEmpty(text)))
            {
                return Content.TextOnly;
            }
            else
            {
                return Content.Empty;
            }
        }

        /// <summary>
        /// Determines if the HToolTip has any content.
        /// </summary>
        /// <param name="title">The tooltip title.</param>
        /// <param name="text">The tooltip text.</param>
        /// <param name="img">The tooltip image.</param>
        /// <returns>True if the tooltip has content; otherwise, false.</returns>
        public static bool ContainsToolTip(string title, string text, System.Drawing.Image img)
        {
            // True when at least one of the three parts is present; the non-short-circuit ORs only
            // evaluate cheap null checks.
            return !string.IsNullOrEmpty(title) | !string.IsNullOrEmpty(text) | img != null;
        }
        #endregion

        /// <summary>
        /// Determines the size required to display the given text, title and image.
        /// </summary>
        public Size MeasureSize(string title, string text, Image img)
        {
            // Starts at 0x0; Empty matches no case and stays 0x0, so the form comes out 10x10.
            Size size = new Size();
            
            Content content = GetContent(title, text, img);
            switch (content)
            {
                // Title row over an image column with text beside it. Width is the larger of title
                // width + 8 and image width + 8 + text width + 4. Height is the larger of title +
                // 16 + image height and title + 12 + text + 4. Example: title 60x15, image 16x16,
                // text 80x15 gives width max(68, 108) = 108 and height max(47, 46) = 47.
                case Content.All:
                    {
                        Size tMeasure = TextRenderer.MeasureText(title, ToolTipFont);

                        size.Width = tMeasure.Width + 8;
                        size.Height = (tMeasure.Height + 16) + img.Height;

                        // Height of the title band, including the separator and the gap
                        // DrawToolTip leaves under it.
                        int tSize = tMeasure.Height + 12;

                        // Width of the image column, including its left margin and the gap before
                        // the text.
                        int iSize = img.Width + 8;

                        tMeasure = TextRenderer.MeasureText(text, ToolTipFont);

                        if (size.Height < tSize + tMeasure.Height + 4)
                        {
                            size.Height = tSize + tMeasure.Height + 4;
                        }

                        if (size.Width < iSize + tMeasure.Width + 4)
                        {
                            size.Width = iSize + tMeasure.Width + 4;
                        }
                        break;
                    }
                // One row: the height is the taller of image and title plus 8, and the width is 4
                // + image + 4 + title + 4, matching the offsets DrawToolTip uses.
                case Content.TitleAndImage:
                    {
                        size.Height = img.Height + 8;

                        Size tMeasure = TextRenderer.MeasureText(title, ToolTipFont);

                        if (size.Height < tMeasure.Height + 8)
                        {
                            size.Height = tMeasure.Height + 8;
                        }

                        size.Width = 12 + img.Width + tMeasure.Width;
                        break;
                    }
                // Title band over full-width text: the width is the wider of the two strings plus
                // 8, and the height is the title band (title + 12) plus text + 4.
                case Content.TitleAndText:
                    {
                        Size tMeasure = TextRenderer.MeasureText(title, ToolTipFont);

                        size.Height = tMeasure.Height + 12;
                        size.Width = tMeasure.Width + 8;

                        int tSize = tMeasure.Height + 12;

                        tMeasure = TextRenderer.MeasureText(text, ToolTipFont);

                        if (size.Width < tMeasure.Width + 8)
                        {
                            size.Width = tMeasure.Width + 8;
                        }

                        size.Height = tSize + tMeasure.Height + 4;
                        break;
                    }
                case Content.TitleOnly:
                    {
                        Size tMeasure = TextRenderer.MeasureText(title, ToolTipFont);

                        size.Height = tMeasure.Height + 8;
                        size.Width = tMeasure.Width + 8;
                        break;
                    }
                // Same row layout as TitleAndImage, with the text in place of the title.
                case Content.ImageAndText:
                    {
                        size.Height = img.Height + 8;

                        Size tMeasure = TextRenderer.MeasureText(text, ToolTipFont);

                        if (size.Height < tMeasure.Height + 8)
                        {
                            size.Height = tMeasure.Height + 8;
                        }

                        size.Width = 12 + img.Width + tMeasure.Width;
                        break;
                    }
                case Content.ImageOnly:
                    {
                        size.Width = img.Width + 8;
                        size.Height = img.Height + 8;
                        break;
                    }
                // Only text gets a smaller 6-pixel allowance, because DrawToolTip centres it
                // rather than placing it at a 4-pixel offset.
                case Content.TextOnly:
                    {
                        Size tMeasure = TextRenderer.MeasureText(text, ToolTipFont);

                        size.Height = tMeasure.Height + 6;
                        size.Width = tMeasure.Width + 6;
                        break;
                    }
            }

            return size;
        }

        /// <summary>
        /// Draw the HToolTip's content.
        /// </summary>
        /// <param name="title">The tooltip title.</param>
        /// <param name="text">The tooltip text.</param>
        /// <param name="img">The tooltip image.</param>
        /// <param name="g">The graphics object to use to draw.</param>
        /// <param name="rect">The rectangle to draw within.</param>
        public void DrawToolTip(string title, string text, Image img, Graphics g, Rectangle rect)
        {
            // All drawing goes into the popup's offscreen bitmap; the offsets here mirror the
            // margins MeasureSize adds for the same Content value.
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            Content content = GetContent(title, text, img);
            switch (content)
            {
                case Content.All:
                    SizeF tSize;
                    int lineThird;

                    // The title's top-left sits 4 pixels inside rect.
                    g.DrawString(title, ToolTipFont, TextBrush, rect.X + 4, rect.Y + 4);

                    tSize = g.MeasureString(title, ToolTipFont);
                    // The separator's y is 8 plus the title's measured height, taken as an
                    // absolute coordinate in g. Example: a 15-pixel title puts the line at y 23,
                    // the white line at 24 and the image and text at 27.
                    lineThird = (int)(8.0f + tSize.Height);
                    g.DrawLine(SeparatorPen, rect.X + 4, lineThird, rect.Right - 4, lineThird);
                    g.DrawLine(new Pen(Color.FromArgb(255, 255, 255)), rect.X + 4, lineThird + 1, rect.Right - 4, lineThird + 1);

                    lineThird = lineThird + 4;

                    // The image starts 4 pixels in; the text starts at rect.X + image width + 8,
                    // which leaves a 4-pixel gap after the image.
                    g.DrawImage(img, rect.X + 4, lineThird, img.Width, img.Height);
                    g.DrawString(text, ToolTipFont, TextBrush, rect.X + img.Width + 8, lineThird);
                    break;
                case Content.TitleAndImage:
                    g.DrawImage(img, rect.X + 4, rect.Y + 4, img.Width, img.Height);
                    g.DrawString(title, ToolTipFont, TextBrush, rect.X + 8 + img.Width, rect.Y + 4);
                    break;
                // Same title and separator as All, but the text spans the full width under the
                // line instead of sitting beside an image.
                case Content.TitleAndText:

                    g.DrawString(title, ToolTipFont, TextBrush, rect.X + 4, rect.Y + 4);

                    tSize = g.MeasureString(title, ToolTipFont);

                    lineThird = (int)(8.0f + tSize.Height);
                    g.DrawLine(SeparatorPen, rect.X + 4, lineThird, rect.Right - 4, lineThird);
                    g.DrawLine(new Pen(Color.FromArgb(255, 255, 255)), rect.X + 4, lineThird + 1, rect.Right - 4, lineThird + 1);

                    lineThird = lineThird + 4;

                    g.DrawString(text, ToolTipFont, TextBrush, rect.X + 4, lineThird);
                    break;
                case Content.TitleOnly:
                    g.DrawString(title, ToolTipFont, TextBrush, rect.X + 4, rect.Y + 4);
                    break;
                case Content.ImageAndText:
                    g.DrawImage(img, rect.X + 4, rect.Y + 4, img.Width, img.Height);
                    g.DrawString(text, ToolTipFont, TextBrush, rect.X + 8 + img.Width, rect.Y + 4);
                    break;
                case Content.ImageOnly:
                    g.DrawImage(img, rect.X + 4, rect.Y + 4, img.Width, img.Height);
                    break;
                case Content.TextOnly:
                    // The StringFormat carries the Alignment property into DrawString, so the
                    // point passed below is read as the start or end of the line depending on that
                    // alignment.
                    StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap)
                    {
                        Trimming = StringTrimming.EllipsisCharacter,
                        Alignment = Alignment
                    };

                    SizeF stringSize = g.MeasureString(text, ToolTipFont);

                    // Far uses a point 5 pixels left of rect's width at y 0. Any other alignment
                    // uses the point that centres a string of the measured size inside rect's
                    // width and height, both measured from g's origin rather than from rect.X and
                    // rect.Y. Example: rect 60x25 and text 40x15 give (10, 5).
                    PointF pf = stringFormat.Alignment == StringAlignment.Far ? new PointF(rect.Width - 5, 0) : new PointF((rect.Width - stringSize.Width) / 2, (rect.Height - stringSize.Height) / 2);
                    g.DrawString(text, ToolTipFont, TextBrush, pf, stringFormat);
                    break;
            }
        }

        #region Internal Methods
        /// <summary>
        /// Gives the key for the three hashtables: the hovered item only while it still sits on the
        /// strip stored in _control, otherwise _control itself.
        /// </summary>
        private object ContentKey()
        {
            // A hovered tool strip item holds its own content, while the popup is anchored to its strip.
            if (_item != null && _item.GetCurrentParent() == _control)
            {
                return _item;
            }

            return _control;
        }

        private void InvokeDraw(Graphics g, Rectangle rect)
        {
            // In owner-draw mode the host's Draw handler paints everything; with no handler the
            // content area stays as the background left it.
            if (_ownerDraw | _ownerDrawBackground)
            {
                DrawEventArgs e = new DrawEventArgs(g, rect);
                if (Draw != null)
                {
                    Draw(this, e);
                }
            }
            else
            {
                // Content is looked up for the hovered tool strip item, or else for the control stored as _control.
                string title = GetToolTipTitle(ContentKey());
                string text = GetToolTip(ContentKey());
                Image img = GetToolTipImage(ContentKey());

                DrawToolTip(title, text, img, g, rect);
            }
        }

        /// <summary>
        /// Called by TooltipForm.DrawBackground only when OwnerDrawBackground is set; the rectangle
        /// covers the whole form minus one pixel on the right and bottom.
        /// </summary>
        private void InvokeDrawBackground(Graphics g, Rectangle rect)
        {
            DrawEventArgs e = new DrawEventArgs(g, rect);
            if (DrawBackground != null)
            {
                DrawBackground(this, e);
            }
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Checks if the object has anything set in its extended tooltip properties.
        /// </summary>
        /// <param name="obj">The control.</param>
        /// <returns>False if the control has nothing set in its extended tooltip properties; otherwise, true.</returns>
        private bool HasToolTip(object obj)
        {
            // The Set methods call this after updating their hashtable to decide whether the mouse
            // handlers should stay attached.
            string text = GetToolTip(obj);
            string title = GetToolTipTitle(obj);
            Image img = GetToolTipImage(obj);

            return ContainsToolTip(title, text, img);
        }

        /// <summary>
        /// Clears every stored content entry and starts closing an open popup; with fading on, the
        /// popup finishes its fade-out on its own timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _texts.Clear();
                _titles.Clear();
                _images.Clear();
                if (_form != null)
                {
                    _form.DoClose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Control Events
        /// <summary>
        /// The event handler for mouse enter events on a form or control.
        /// </summary>
        /// <param name="sender">The control firing the event.</param>
        /// <param name="e">The EventArgs (not used.)</param>
        private void CtrlMouseEnter(object sender, EventArgs e)
        {
            // Only controls are subscribed here, so the cast holds. Clearing _item makes
            // ContentKey use the control's own content.
            _control = (Control)sender;
            _item = null;

            ToolTipLocation location = _location;
            switch (location)
            {
                case ToolTipLocation.Auto:
                    // The control's client area from (0, 0). ReLocate(Rectangle) places the popup
                    // 5 pixels below its bottom edge, aligned with its left edge.
                    Rectangle controlRectangle = new Rectangle(0, 0, _control.Bounds.Width, _control.Bounds.Height);
                    Show(_control, controlRectangle);
                    break;
                case ToolTipLocation.MousePointer:
                    // ReLocate() places the popup just past the mouse cursor.
                    Show(_control);
                    break;
                case ToolTipLocation.CustomClient:
                    Show(_control, _customLocation);
                    break;
                case ToolTipLocation.CustomScreen:
                    // CustomScreen is turned into client coordinates here, and ReLocate(Point)
                    // turns it back into screen coordinates, so the popup lands on the given
                    // screen point.
                    Point clientPoint = _control.PointToClient(_customLocation);

                    Show(_control, clientPoint);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The event handler for mouse leave events on a form or control.
        /// </summary>
        /// <param name="sender">The control firing the event.</param>
        /// <param name="e">The EventArgs (not used.)</param>
        private void CtrlMouseLeave(object sender, EventArgs e)
        {
            // Only a leave from the control or tool strip item that owns the popup hides it, so a
            // late leave from another control does not close a newer popup.
            if (sender == _control || sender == _item)
            {
                _control = null;
                _item = null;
                // Starts the fade-out, or an immediate close when AnimationSpeed is 0 or less.
                Hide();
            }
        }

        /// <summary>
        /// The event handler for mouse down events on a form or control.
        /// </summary>
        /// <param name="sender">The control firing the event.</param>
        /// <param name="e">The MouseEventArgs (not used.)</param>
        private void CtrlMouseDown(object sender, MouseEventArgs e)
        {
            // A click hides the popup but leaves _control and _item set, so a later leave from the
            // same sender still matches.
            Hide();
        }

        /// <summary>
        /// The event handler for mouse enter events on a ToolStripItem.
        /// </summary>
        /// <param name="sender">The ToolStripItem.</param>
        /// <param name="e">The EventArgs (not used.)</param>
        private void TsiMouseEnter(object sender, EventArgs e)
        {
            // The popup is anchored to the item's strip while content comes from the item;
            // ContentKey returns the item as long as its current parent equals _control.
            ToolStripItem tsi = (ToolStripItem)sender;
            _item = tsi;
            _control = tsi.GetCurrentParent();

            ToolTipLocation location = _location;
            switch (location)
            {
                case ToolTipLocation.Auto:
                    // A rectangle over the item's horizontal span, 2 pixels shorter than the
                    // strip. Example: a strip 25 pixels high and an item at X 40, 30 wide give
                    // (40, 0, 30, 23), so the popup's top-left is at strip client point (40, 28).
                    Rectangle tsiRectangle = new Rectangle(tsi.Bounds.X, 0, tsi.Bounds.Width, _control.Height - 2);
                    Show(_control, tsiRectangle);
                    break;
                case ToolTipLocation.MousePointer:
                    Show(_control);
                    break;
                case ToolTipLocation.CustomClient:
                    Show(_control, _customLocation);
                    break;
                case ToolTipLocation.CustomScreen:
                    Point clientPoint = _control.PointToClient(_customLocation);

                    Show(_control, clientPoint);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region IExtenderProvider Members

        /// <summary>
        /// Determines whether this object extends its functionality to the specific object.
        /// </summary>
        /// <param name="extendee">The object to extend with object.</param>
        /// <returns>True if the object extends functionality to the extendee; otherwise, false.</returns>
        public bool CanExtend(object extendee)
        {
            // Forms are refused; every other control and every tool strip item gets the three
            // properties.
            if (extendee is Control)
            {
                if (extendee is Form)
                {
                    return false;
                }

                return true;
            }
            else if (extendee is ToolStripItem)
            {
                return true;
            }

            return false;
        }
        #endregion
        #endregion

        #region Public Methods
        /// <summary>
        /// Shows the popup near the mouse cursor for the given control.
        /// </summary>
        public void Show(Control control)
        {
            // _item is not changed here, so if an earlier hovered item still sits on this control,
            // its content is used.
            _control = control;

            if (_form != null)
            {
                // InvokeClose closes the old popup at once, without a fade, so only one popup
                // exists at a time.
                _form.InvokeClose();
            }

            Size size;
            if (_ownerDraw | _ownerDrawBackground)
            {
                PopupEventArgs e = new PopupEventArgs();

                if (Popup != null)
                {
                    Popup(this, e);
                }

                size = e.Size;
            }
            else
            {
                string title = GetToolTipTitle(ContentKey());
                string text = GetToolTip(ContentKey());
                Image img = GetToolTipImage(ContentKey());

                size = MeasureSize(title, text, img);
            }

            // The form's constructor places, draws and shows itself; no separate Show call is
            // needed.
            _form = new TooltipForm(this, size);
        }

        /// <summary>
        /// Stores the text for the control itself (an empty or null text removes the entry) without
        /// attaching or detaching mouse handlers. The size is measured from this text alone, while
        /// drawing later reads all three stored values for ContentKey(). The location is in the
        /// control's client coordinates.
        /// </summary>
        public void Show(Control control, string text, Point location)
        {
            _control = control;

            if (text == null)
            {
                text = string.Empty;
            }

            if (text.Length == 0)
            {
                _texts.Remove(_control);
            }
            else
            {
                _texts[_control] = text;
            }

            if (_form != null)
            {
                _form.InvokeClose();
            }

            Size size;
            if (_ownerDraw | _ownerDrawBackground)
            {
                PopupEventArgs e = new PopupEventArgs();

                if (Popup != null)
                {
                    Popup(this, e);
                }

                size = e.Size;
            }
            else
            {
                size = MeasureSize(null, text, null);
            }

            _form = new TooltipForm(this, size, location);
        }

        /// <summary>
        /// Shows the popup with its top-left at a point in the control's client coordinates,
        /// flipped back if it would run past the working area.
        /// </summary>
        public void Show(Control control, Point location)
        {
            _control = control;

            if (_form != null)
            {
                _form.InvokeClose();
            }

            Size size;
            if (_ownerDraw | _ownerDrawBackground)
            {
                PopupEventArgs e = new PopupEventArgs();

                if (Popup != null)
                {
                    Popup(this, e);
                }

                size = e.Size;
            }
            else
            {
                string title = GetToolTipTitle(ContentKey());
                string text = GetToolTip(ContentKey());
                Image img = GetToolTipImage(ContentKey());

                size = MeasureSize(title, text, img);
            }

            _form = new TooltipForm(this, size, location);
        }

        /// <summary>
        /// Shows the popup 5 pixels below a rectangle given in the control's client coordinates, or
        /// above it when there is no room below.
        /// </summary>
        public void Show(Control control, Rectangle rect)
        {
            _control = control;

            if (_form != null)
            {
                _form.InvokeClose();
            }

            Size size;
            if (_ownerDraw | _ownerDrawBackground)
            {
                PopupEventArgs e = new PopupEventArgs();

                if (Popup != null)
                {
                    Popup(this, e);
                }

                size = e.Size;
            }
            else
            {
                string title = GetToolTipTitle(ContentKey());
                string text = GetToolTip(ContentKey());
                Image img = GetToolTipImage(ContentKey());

                size = MeasureSize(title, text, img);
            }

            _form = new TooltipForm(this, size, rect);
        }

        /// <summary>
        /// Closes the existing HToolTip.
        /// </summary>
        public void Hide()
        {
            // With fading on, _form stays set until the fade-out ends in InvokeClose; any
            // exception is only written to the console.
            try
            {
                if (_form != null)
                {
                    _form.DoClose();
                }
            }
            catch (Exception eObj)
            {
                Console.WriteLine(eObj.Message);
            }
        }

        #region ToolTip Get & Set Methods
        /// <summary>
        /// Get the tooltip's text previously set using SetToolTip.
        /// </summary>
        /// <param name="obj">The object to retrieve the tooltip text for.</param>
        /// <returns>The previously set tooltip text.</returns>
        [DefaultValue("")]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public string GetToolTip(object obj)
        {
            // A missing key yields null, which Convert.ToString turns into an empty string, so
            // callers never get null.
            string value = Convert.ToString(_texts[obj]);
            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }

        /// <summary>
        /// Set the tooltip's text to be displayed by this HToolTip when a control's MouseEnter event fires.
        /// </summary>
        /// <param name="obj">The tooltip's parent control or toolstrip item.</param>
        /// <param name="value">The text to display for the tooltip.</param>
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public void SetToolTip(object obj, string value)
        {
            // Null and empty both remove the entry, so HasToolTip below sees the text as absent.
            if (value == null)
            {
                value = string.Empty;
            }

            if (value.Length == 0)
            {
                _texts.Remove(obj);
            }
            else
            {
                _texts[obj] = value;
            }

            if (HasToolTip(obj))
            {
                if (obj is Control)
                {
                    Control control = (Control)obj;
                    // Removing before adding keeps exactly one subscription per handler, however
                    // many of the three setters have run for this control.
                    control.MouseEnter -= CtrlMouseEnter;
                    control.MouseLeave -= CtrlMouseLeave;
                    control.MouseDown -= CtrlMouseDown;
                    control.MouseEnter += CtrlMouseEnter;
                    control.MouseLeave += CtrlMouseLeave;
                    control.MouseDown += CtrlMouseDown;
                }
                else if (obj is ToolStripItem)
                {
                    // Items get TsiMouseEnter for placement but share the leave and down handlers
                    // with controls.
                    ToolStripItem item = (ToolStripItem)obj;
                    item.MouseEnter -= TsiMouseEnter;
                    item.MouseLeave -= CtrlMouseLeave;
                    item.MouseDown -= CtrlMouseDown;
                    item.MouseEnter += TsiMouseEnter;
                    item.MouseLeave += CtrlMouseLeave;
                    item.MouseDown += CtrlMouseDown;
                }
            }
            else
            {
                // Detached only when title, text and image are all gone; removing a handler that
                // was never added does nothing.
                if (obj is Control)
                {
                    Control control = (Control)obj;
                    control.MouseEnter -= CtrlMouseEnter;
                    control.MouseLeave -= CtrlMouseLeave;
                    control.MouseDown -= CtrlMouseDown;
                }
                else if (obj is ToolStripItem)
                {
                    ToolStripItem item = (ToolStripItem)obj;
                    item.MouseEnter -= TsiMouseEnter;
                    item.MouseLeave -= CtrlMouseLeave;
                    item.MouseDown -= CtrlMouseDown;
                }
            }
        }

        /// <summary>
        /// Gets the tooltip title previously set using SetToolTipTitle.
        /// </summary>
        /// <param name="obj">The object to retrieve the tooltip title for.</param>
        /// <returns>The previously set tooltip title.</returns>
        [DefaultValue("")]
        public string GetToolTipTitle(object obj)
        {
            string value = Convert.ToString(_titles[obj]);
            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }

        /// <summary>
        /// Sets the tooltip's title to be displayed by this HToolTip when a control's MouseEnter event is fired.
        /// </summary>
        /// <param name="obj">The tooltip's parent control or toolstrip item.</param>
        /// <param name="value">The title to display for the tooltip.</param>
        public void SetToolTipTitle(object obj, string value)
        {
            // Mirrors SetToolTip for the title table, including the attach and detach rules.
            if (value == null)
            {
                value = string.Empty;
            }

            if (value.Length == 0)
            {
                _titles.Remove(obj);
            }
            else
            {
                _titles[obj] = value;
            }

            if (HasToolTip(obj))
            {
                if (obj is Control)
                {
                    Control control = (Control)obj;
                    control.MouseEnter -= CtrlMouseEnter;
                    control.MouseLeave -= CtrlMouseLeave;
                    control.MouseDown -= CtrlMouseDown;
                    control.MouseEnter += CtrlMouseEnter;
                    control.MouseLeave += CtrlMouseLeave;
                    control.MouseDown += CtrlMouseDown;
                }
                else if (obj is ToolStripItem)
                {
                    ToolStripItem item = (ToolStripItem)obj;
                    item.MouseEnter -= TsiMouseEnter;
                    item.MouseLeave -= CtrlMouseLeave;
                    item.MouseDown -= CtrlMouseDown;
                    item.MouseEnter += TsiMouseEnter;
                    item.MouseLeave += CtrlMouseLeave;
                    item.MouseDown += CtrlMouseDown;
                }
            }
            else
            {
                if (obj is Control)
                {
                    Control control = (Control)obj;
                    control.MouseEnter -= CtrlMouseEnter;
                    control.MouseLeave -= CtrlMouseLeave;
                    control.MouseDown -= CtrlMouseDown;
                }
                else if (obj is ToolStripItem)
                {
                    ToolStripItem item = (ToolStripItem)obj;
                    item.MouseEnter -= TsiMouseEnter;
                    item.MouseLeave -= CtrlMouseLeave;
                    item.MouseDown -= CtrlMouseDown;
                }
            }
        }

        /// <summary>
        /// Gets the tooltip image previously set using SetToolTipImage.
        /// </summary>
        /// <param name="obj">The object to retrieve the tooltip image for.</param>
        /// <returns>The previously set tooltip image.</returns>
        [DefaultValue(typeof(Image), "Nothing")]
        [Editor(typeof(ImageEditor), typeof(UITypeEditor))]
        public Image GetToolTipImage(object obj)
        {
            // Null when no image is stored for obj.
            return (Image)_images[obj];
        }

        /// <summary>
        /// Sets the tooltip's image to be displayed by this HToolTip when a control's MouseEnter event is fired.
        /// </summary>
        /// <param name="obj">The tooltip's parent control or toolstrip item.</param>
        /// <param name="value">The image to display for the tooltip.</param>
        [Editor(typeof(ImageEditor), typeof(UITypeEditor))]
        public void SetToolTipImage(object obj, Image value)
        {
            // Null removes the entry; any other image is stored by reference and shown at its own
            // pixel size.
            if (value == null)
            {
                _images.Remove(obj);
            }
            else
            {
                _images[obj] = value;
            }

            if (HasToolTip(obj))
            {
                if (obj is Control)
                {
                    Control control = (Control)obj;
                    control.MouseEnter -= CtrlMouseEnter;
                    control.MouseLeave -= CtrlMouseLeave;
                    control.MouseDown -= CtrlMouseDown;
                    control.MouseEnter += CtrlMouseEnter;
                    control.MouseLeave += CtrlMouseLeave;
                    control.MouseDown += CtrlMouseDown;
                }
                else if (obj is ToolStripItem)
                {
                    ToolStripItem item = (ToolStripItem)obj;
                    item.MouseEnter -= TsiMouseEnter;
                    item.MouseLeave -= CtrlMouseLeave;
                    item.MouseDown -= CtrlMouseDown;
                    item.MouseEnter += TsiMouseEnter;
                    item.MouseLeave += CtrlMouseLeave;
                    item.MouseDown += CtrlMouseDown;
                }
            }
            else
            {
                if (obj is Control)
                {
                    Control control = (Control)obj;
                    control.MouseEnter -= CtrlMouseEnter;
                    control.MouseLeave -= CtrlMouseLeave;
                    control.MouseDown -= CtrlMouseDown;
                }
                else if (obj is ToolStripItem)
                {
                    ToolStripItem item = (ToolStripItem)obj;
                    item.MouseEnter -= TsiMouseEnter;
                    item.MouseLeave -= CtrlMouseLeave;
                    item.MouseDown -= CtrlMouseDown;
                }
            }
        }
        #endregion
        #endregion

        #region Private Class
        #region TooltipForm
        /// <summary>
        /// Borderless, taskbar-free layered window that shows one rendered bitmap. The three
        /// constructors differ only in how they place it. Each one sets ownership and size,
        /// renders, starts the fade and shows the window without activation. It closes through
        /// DoClose, which fades out, or InvokeClose, which closes at once.
        /// </summary>
        private sealed class TooltipForm : Form
        {
            /// <summary>
            /// Set by DoClose; it switches Showing from fading in to fading out.
            /// </summary>
            bool _closing;
            private const int BorderMargin = 1;
            /// <summary>
            /// bgBitmap holds the full-opacity rendering; tBitmap is rebuilt each fade step with
            /// scaled alpha.
            /// </summary>
            Bitmap bgBitmap, tBitmap;
            /// <summary>
            /// Drives the fade steps; it is created even without fading so it can always be
            /// disposed.
            /// </summary>
            private Timer _timer = null;
            /// <summary>
            /// Fires DoClose after AutoClose milliseconds when EnableAutoClose is set.
            /// </summary>
            private Timer _tmrClose = null;
            /// <summary>
            /// Screen position computed by a ReLocate overload and then assigned to Location.
            /// </summary>
            private Point _mNormalPos;
            HToolTip mPopup;
            #region DLLEXTERNAL
            /// <summary>
            /// ShowWindow code that shows a window without activating it; the SetWindowPos flags
            /// below leave size, position and activation unchanged, so only the z-order moves.
            /// </summary>
            private const int SwNoactivate = 4;
            private const int SwpNosize = 1;
            private const int SwpNomove = 2;
            private const int SwpNoactivate = 16;
            [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
            private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);
            /// <summary>
            /// The special handle -1 tells SetWindowPos to place the window above all non-topmost
            /// windows.
            /// </summary>
            private IntPtr HWND_TOPMOST = new System.IntPtr(-1);
            /// <summary>
            /// Opacity percent, 0 to 100, applied per pixel by DrawTransparentBitmap; it stays 100
            /// when fading is off.
            /// </summary>
            private int _alpha = 100;
            #endregion
            /// <summary>
            /// Variant for the mouse-pointer position.
            /// </summary>
            public TooltipForm(HToolTip popup, Size size)
            {
                mPopup = popup;
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                DockPadding.All = 1;
                Padding padding = new Padding();
                padding.All = 3;

                // Owned forms stay above their owner. The owner is _parent's form when set,
                // otherwise the anchored control's form.
                if (mPopup._parent != null)
                {
                    Form oOwner = mPopup._parent.FindForm();
                    if (oOwner != null)
                        oOwner.AddOwnedForm(this);
                }
                else
                {
                    if (mPopup._control != null)
                    {
                        Form oOwner = mPopup._control.FindForm();
                        if (oOwner != null)
                            oOwner.AddOwnedForm(this);
                    }
                }
                Padding = padding;
                // The extra 10 pixels leave room for the offset shadow and the inset content area
                // that DrawBackground and DrawBitmap use.
                size.Width = size.Width + 10;
                size.Height = size.Height + 10;
                // Setting both limits to the same value forces the form to exactly this size.
                MaximumSize = size;
                MinimumSize = size;

                // Both bitmaps match the form so SetBitmap can push them one to one.
                bgBitmap = new Bitmap(size.Width, size.Height);
                tBitmap = new Bitmap(size.Width, size.Height);

                // Depends on Width and Height already being forced above, and on _control being
                // non-null, since the cursor size is read from it.
                ReLocate();
                HToolTip.RoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), 2, 2, 2, 2);
                Location = _mNormalPos;


                _timer = new Timer();

                _tmrClose = new Timer();
                // Timer.Interval rejects values below 1, so AutoClose must be positive here.
                _tmrClose.Interval = mPopup._autoClose;
                _tmrClose.Tick += AutoClosing;
                // Renders background and content at full opacity before any fade step reads
                // bgBitmap.
                DrawBitmap();
                // The first step runs at once, so the window starts at alpha 10 instead of waiting
                // one interval with no image.
                if (mPopup._animationSpeed > 0)
                {
                    _alpha = 0;
                    _timer.Interval = mPopup._animationSpeed;
                    _timer.Tick += Showing;
                    _timer.Start();
                    Showing(null, null);
                }
                else
                {
                    // Without fading, the full-opacity bitmap is pushed once.
                    SetBitmap(bgBitmap);
                }

                ShowNoActivate();

                // Started after the window is shown; on expiry DoClose fades out or closes.
                if (mPopup._enableAutoClose)
                {
                    _tmrClose.Start();
                }
            }

            /// <summary>
            /// Variant for a point in the anchored control's client coordinates; here Size is also
            /// set directly.
            /// </summary>
            public TooltipForm(HToolTip popup, Size size, Point location)
            {
                mPopup = popup;
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                DockPadding.All = 1;
                Padding padding = new Padding();
                padding.All = 3;
                if (mPopup._parent != null)
                {
                    Form oOwner = mPopup._parent.FindForm();
                    if (oOwner != null)
                        oOwner.AddOwnedForm(this);
                }
                else
                {
                    if (mPopup._control != null)
                    {
                        Form oOwner = mPopup._control.FindForm();
                        if (oOwner != null)
                            oOwner.AddOwnedForm(this);
                    }
                }
                Padding = padding;
                size.Width += 10;
                size.Height += 10;
                MaximumSize = size;
                MinimumSize = size;
                Size = size;

                bgBitmap = new Bitmap(size.Width, size.Height);
                tBitmap = new Bitmap(size.Width, size.Height);

                ReLocate(location);

                Location = _mNormalPos;

                _timer = new Timer();
                _tmrClose = new Timer();

                _tmrClose.Interval = mPopup._autoClose;
                _tmrClose.Tick += AutoClosing;

                DrawBitmap();
                if (mPopup._animationSpeed > 0)
                {
                    _alpha = 0;
                    _timer.Interval = mPopup._animationSpeed;
                    _timer.Tick += Showing;
                    _timer.Start();
                    Showing(null, null);
                }
                else
                {
                    SetBitmap(bgBitmap);
                }

                ShowNoActivate();
                if (mPopup._enableAutoClose)
                {
                    _tmrClose.Start();
                }
            }

            /// <summary>
            /// Variant for a rectangle in the anchored control's client coordinates; the popup goes
            /// below it or above it.
            /// </summary>
            public TooltipForm(HToolTip popup, Size size, Rectangle rect)
            {
                mPopup = popup;
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                DockPadding.All = 1;
                Padding padding = new Padding();
                padding.All = 3;

                if (mPopup._parent != null)
                {
                    Form oOwner = mPopup._parent.FindForm();
                    if (oOwner != null)
                        oOwner.AddOwnedForm(this);
                }
                else
                {
                    if (mPopup._control != null)
                    {
                        Form oOwner = mPopup._control.FindForm();
                        if (oOwner != null)
                            oOwner.AddOwnedForm(this);
                    }
                }
                Padding = padding;
                size.Width = size.Width + 10;
                size.Height = size.Height + 10;
                MaximumSize = size;
                MinimumSize = size;

                bgBitmap = new Bitmap(size.Width, size.Height);
                tBitmap = new Bitmap(size.Width, size.Height);

                ReLocate(rect);
                HToolTip.RoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), 2, 2, 2, 2);
                Location = _mNormalPos;

                _timer = new Timer();
                _tmrClose = new Timer();

                _tmrClose.Interval = mPopup._autoClose;
                _tmrClose.Tick += AutoClosing;

                DrawBitmap();
                if (mPopup._animationSpeed > 0)
                {
                    _alpha = 0;
                    _timer.Interval = mPopup._animationSpeed;
                    _timer.Tick += Showing;
                    _timer.Start();
                    Showing(null, null);
                }
                else
                {
                    SetBitmap(bgBitmap);
                }

                ShowNoActivate();
                if (mPopup._enableAutoClose)
                {
                    _tmrClose.Start();
                }
            }
            /// <summary>
            /// Copies bgBitmap into tBitmap with each pixel's alpha scaled by _alpha / 100 using
            /// integer division. Example: a pixel with alpha 200 at _alpha 30 becomes 60. Every
            /// pixel goes through GetPixel and SetPixel on every fade step.
            /// </summary>
            private void DrawTransparentBitmap()
            {
                Graphics g = Graphics.FromImage(tBitmap);
                g.Clear(Color.Transparent);
                g.Dispose();

                Color c;
                for (int h = 0; h < bgBitmap.Height; h++)
                {
                    for (int w = 0; w < bgBitmap.Width; w++)
                    {
                        c = bgBitmap.GetPixel(w, h);
                        Color nc = Color.FromArgb(((_alpha * c.A) / 100), c.R, c.G, c.B);
                        tBitmap.SetPixel(w, h, nc);
                    }
                }
            }
            /// <summary>
            /// Built-in look: a shadow path offset 4 pixels right and down, filled by a path
            /// gradient, then the rounded body filled with BackColor and outlined with BorderColor.
            /// The body covers the shadow except for a 4-pixel strip on the right and bottom.
            /// </summary>
            private void DrawBackground(Graphics g)
            {
                if (!mPopup._ownerDrawBackground)
                {
                    //outer rounded rectangle
                    Rectangle orec = new Rectangle(0, 0, Width - 4, Height - 4);
                    //inner rounded rectangle
                    Rectangle rec = new Rectangle(4, 4, Width - 4, Height - 4);
                    using (var pth = HToolTip.RoundedRectangle(rec, 4, 4, 4, 4))
                    {
                        using (PathGradientBrush b = new PathGradientBrush(pth))
                        {
                            // Stops run from the path edge (position 0, fully transparent) to the
                            // centre point (position 1, alpha 128), so the shadow is faint near
                            // its border.
                            Color[] cols = new Color[4];
                            float[] pos = new float[4];
                            ColorBlend bl = new ColorBlend();

                            cols[0] = Color.FromArgb(0, 0, 0, 0);
                            cols[1] = Color.FromArgb(16, 0, 0, 0);
                            cols[2] = Color.FromArgb(32, 0, 0, 0);
                            cols[3] = Color.FromArgb(128, 0, 0, 0);

                            // The 4- and 8-pixel stops are divided by the longer side. Example: a
                            // 100-wide shape puts them at 0.04 and 0.08.
                            if (rec.Width > rec.Height)
                            {
                                pos[0] = 0;
                                pos[1] = 4f / rec.Width;
                                pos[2] = 8f / rec.Width;
                                pos[3] = 1;
                            }
                            else if (rec.Width < rec.Height)
                            {
                                pos[0] = 0;
                                pos[1] = 4f / rec.Height;
                                pos[2] = 8f / rec.Height;
                                pos[3] = 1;
                            }
                            else
                            {

                                pos[0] = 0;
                                pos[1] = 4f / rec.Width;
                                pos[2] = 8f / rec.Width;
                                pos[3] = 1;
                            }

                            bl.Colors = cols;
                            bl.Positions = pos;
                            b.InterpolationColors = bl;

                            // The gradient's centre point is chosen by aspect ratio; only the
                            // square case uses the exact centre of rec.
                            if (rec.Width > rec.Height)
                            {
                                b.CenterPoint = new PointF(rec.X + (int)(rec.Width / 2), rec.Bottom - (int)(rec.Width / 2));
                            }
                            else if (rec.Width == rec.Height)
                            {
                                b.CenterPoint = new PointF(rec.X + (int)(rec.Width / 2), rec.Y + (int)(rec.Height / 2));
                            }
                            else
                            {
                                b.CenterPoint = new PointF(rec.Right - (int)(rec.Height / 2), rec.Y + (int)(rec.Height / 2));
                            }


                            using (GraphicsPath rpth = HToolTip.RoundedRectangle(orec, 3, 3, 3, 3))
                            {

                                using (SolidBrush sb = new SolidBrush(mPopup.BackColor))
                                {
                                    g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                                    g.SmoothingMode = SmoothingMode.AntiAlias;

                                    // Clearing to transparent first keeps the pixels outside the
                                    // rounded shapes fully transparent in the layered window.
                                    g.Clear(Color.Transparent);
                                    g.FillPath(b, pth);
                                    g.FillPath(sb, rpth);
                                    g.DrawPath(new Pen(mPopup.BorderColor), rpth);
                                }
                            }
                        }
                    }

                }
                else
                {
                    // Owner-drawn background: the bitmap is cleared to transparent, and whatever
                    // the DrawBackground handler paints is all that shows behind the content.
                    g.Clear(Color.Transparent);
                    mPopup.InvokeDrawBackground(g, new Rectangle(0, 0, Width - 1, Height - 1));
                }
            }
            /// <summary>
            /// Renders into bgBitmap in a fixed order: background first, then content on top. With
            /// the built-in background the content rectangle is inset by 3 pixels; with an
            /// owner-drawn one it spans the whole form.
            /// </summary>
            private void DrawBitmap()
            {
                Graphics g = Graphics.FromImage(bgBitmap);
                Rectangle rect = new Rectangle();

                DrawBackground(g);
                if (!mPopup.OwnerDrawBackground)
                {
                    rect = new Rectangle(3, 3, Width - 3, Height - 3);
                }
                else
                {
                    rect = new Rectangle(0, 0, Width - 1, Height - 1);
                }

                // Either raises Draw or draws the stored content through DrawToolTip.
                mPopup.InvokeDraw(g, rect);
                g.Dispose();
            }
            /// <summary>
            /// Sends a 32-bit bitmap to the layered window. It selects a GDI copy of the bitmap
            /// into a memory DC compatible with the screen and calls UpdateLayeredWindow at the
            /// form's current position. The finally block restores the DC's old bitmap and frees
            /// the screen DC, the GDI bitmap and the memory DC.
            /// </summary>
            private void SetBitmap(Bitmap aBmp)
            {
                IntPtr hDc;
                try
                {
                    hDc = HToolTip.GetDC(IntPtr.Zero);
                }
                catch (Exception eObj) when (eObj is DllNotFoundException || eObj is EntryPointNotFoundException)
                {
                    // Without user32 (Mono) there is no layered window: the frame is shown as the
                    // form's background image instead.
                    BackgroundImage = aBmp;
                    Invalidate();
                    return;
                }
                IntPtr memDc = HToolTip.CreateCompatibleDC(hDc);
                IntPtr memBmp = IntPtr.Zero;
                IntPtr oldBmp = IntPtr.Zero;

                try
                {
                    // GDI copy of the managed bitmap; it is deleted in the finally block once
                    // deselected.
                    memBmp = aBmp.GetHbitmap(Color.FromArgb(0));
                    oldBmp = HToolTip.SelectObject(memDc, memBmp);

                    Size size = new Size(aBmp.Width, aBmp.Height);
                    Point pointSource = new Point(0, 0);
                    // The form's current screen position is passed as the destination, so the
                    // window does not move.
                    Point topPos = new Point(Left, Top);
                    Blendfunction blend = new Blendfunction();

                    // BLENDFUNCTION values: source-over blending (0), a constant alpha of 255 so
                    // pixels are not scaled further, and alpha format 1, which uses each pixel's
                    // own alpha. The fade therefore comes only from tBitmap's pixels.
                    blend._blendOp = 0;
                    blend._blendFlags = 0;
                    blend._sourceConstantAlpha = 255;
                    blend._alphaFormat = 1;

                    // Flag 2 asks for alpha blending; with it, the colour key argument of 0 plays
                    // no part.
                    HToolTip.UpdateLayeredWindow(Handle, hDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, 2);
                }
                catch (Exception eObj)
                {
                    Console.WriteLine(eObj.Message);
                }
                finally
                {
                    HToolTip.ReleaseDC(IntPtr.Zero, hDc);

                    if (memBmp != IntPtr.Zero)
                    {
                        HToolTip.SelectObject(memDc, oldBmp);
                        HToolTip.DeleteObject(memBmp);
                    }
                    HToolTip.DeleteDC(memDc);
                }
            }

            /// <summary>
            /// Shows the popup without taking the focus and puts it on top. Without user32 (Mono)
            /// the form is shown the managed way.
            /// </summary>
            private void ShowNoActivate()
            {
                try
                {
                    ShowWindow(Handle, SwNoactivate);
                    // Makes the window topmost without moving, resizing or activating it.
                    SetWindowPos(Handle, HWND_TOPMOST, Left, Top, Width, Height, SwpNoactivate | SwpNomove | SwpNosize);
                }
                catch (Exception eObj) when (eObj is DllNotFoundException || eObj is EntryPointNotFoundException)
                {
                    TopMost = true;
                    Show();
                }
            }

            /// <summary>
            /// Keeps the managed Show fallback from taking focus as well.
            /// </summary>
            protected override bool ShowWithoutActivation => true;

            /// <summary>
            /// Gets the required creation parameters when the control handle is created.
            /// </summary>
            /// <returns>A CreateParams that contains the required creation parameters.</returns>
            protected override CreateParams CreateParams
            {
                get
                {
                    // The layered style must be present when the handle is created, before
                    // SetBitmap calls UpdateLayeredWindow.
                    CreateParams cp = base.CreateParams;
                    cp.ExStyle |= WsExLayered;

                    return cp;
                }
            }
            /// <summary>
            /// Releases both timers and both bitmaps that the constructors created.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (_tmrClose != null)
                    {
                        _tmrClose.Dispose();
                    }
                    if (_timer != null)
                    {
                        _timer.Dispose();
                    }
                    if (bgBitmap != null)
                    {
                        bgBitmap.Dispose();
                    }
                    if (tBitmap != null)
                    {
                        tBitmap.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            /// <summary>
            /// Places the popup below and to the right of the mouse by the cursor's size. If it
            /// would pass the primary working area's width or height, it flips left by its width or
            /// up by its height plus the cursor height. Example: width limit 1920, mouse X 1850,
            /// 32-pixel cursor and a 120-pixel popup give 1882 + 120 &gt; 1920, so X becomes 1762.
            /// </summary>
            private void ReLocate()
            {
                Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                Cursor cType = mPopup._control.Cursor;
                int iWidth = Width, iHeight = Height;

                _mNormalPos = Control.MousePosition;
                _mNormalPos.X = _mNormalPos.X + (int)cType.Size.Width;
                _mNormalPos.Y = _mNormalPos.Y + (int)cType.Size.Height;
                if ((_mNormalPos.X + iWidth) > rect.Width)
                    _mNormalPos.X = _mNormalPos.X - iWidth;
                if ((_mNormalPos.Y + iHeight) > rect.Height)
                    _mNormalPos.Y = _mNormalPos.Y - (iHeight + (int)cType.Size.Height);
            }
            private void ReLocate(Point location)
            {
                Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                int iWidth = Width, iHeight = Height;

                // The point is in client coordinates of the anchored control; each axis flips back
                // by the popup's own size when it overflows the primary working area.
                _mNormalPos = mPopup._control.PointToScreen(location);
                if ((_mNormalPos.X + iWidth) > rect.Width)
                    _mNormalPos.X = _mNormalPos.X - iWidth;
                if ((_mNormalPos.Y + iHeight) > rect.Height)
                    _mNormalPos.Y = _mNormalPos.Y - iHeight;
            }
            /// <summary>
            /// Places the popup 5 pixels below rect, aligned with its left edge. On a right
            /// overflow it shifts left so its right edge lines up with rect's right edge. On a
            /// bottom overflow it moves up by its height + rect height + 10, so its bottom sits 5
            /// pixels above rect's top.
            /// </summary>
            private void ReLocate(Rectangle rect)
            {
                Rectangle rScreen = Screen.PrimaryScreen.WorkingArea;
                Point tloc = new Point();
                tloc.X = rect.X;
                tloc.Y = rect.Bottom + 5;

                int iWidth = Width, iHeight = Height;
                _mNormalPos = mPopup._control.PointToScreen(tloc);
                if ((_mNormalPos.X + iWidth) > rScreen.Width)
                    _mNormalPos.X = _mNormalPos.X - (iWidth - rect.Width);
                if ((_mNormalPos.Y + iHeight) > rScreen.Height)
                    _mNormalPos.Y = _mNormalPos.Y - (iHeight + rect.Height + 10);
            }
            /// <summary>
            /// Runs once per fade tick and once directly from the constructors with null arguments.
            /// Fading in adds 10 until alpha is exactly 100, then stops the timer. Once _closing is
            /// set it subtracts 10 until 0, then closes. Example: closing at alpha 40 takes four
            /// steps down and a fifth tick to close.
            /// </summary>
            private void Showing(object sender, EventArgs e)
            {
                if (!_closing)
                {
                    // Exact equality works because _alpha starts at 0 and only moves in steps of
                    // 10.
                    if (_alpha == 100)
                    {
                        _timer.Stop();
                        return;
                    }
                    try
                    {
                        _alpha = _alpha + 10;
                        DrawTransparentBitmap();
                        SetBitmap(tBitmap);
                    }
                    catch (Exception eObj)
                    {
                        // Stopping the timer keeps a failing step from repeating on every tick.
                        Console.WriteLine(eObj.Message);
                        _timer.Stop();
                    }
                }
                else
                {
                    if (_alpha == 0)
                    {
                        // Unhooking before InvokeClose keeps a pending tick from stepping a form
                        // that is closing.
                        _timer.Stop();
                        _timer.Tick -= Showing;
                        InvokeClose();
                        return;
                    }
                    try
                    {
                        _alpha = _alpha - 10;
                        DrawTransparentBitmap();
                        SetBitmap(tBitmap);
                    }
                    catch (Exception eObj)
                    {
                        Console.WriteLine(eObj.Message);
                        _timer.Stop();
                    }
                }
            }
            /// <summary>
            /// With fading on, the same timer that faded in now fades out, starting from whatever
            /// alpha was reached; InvokeClose runs when alpha hits 0.
            /// </summary>
            internal void DoClose()
            {
                if (mPopup._animationSpeed > 0)
                {
                    _closing = true;
                    _timer.Start();
                }
                else
                {
                    InvokeClose();
                }
            }
            /// <summary>
            /// Closes the form held in the component's _form and sets that field to null so the
            /// next Show starts fresh. It removes this form from the owner chosen the same way as
            /// in the constructors, then closes this form.
            /// </summary>
            internal void InvokeClose()
            {
                var parent = mPopup;

                try
                {
                }
                finally
                {
                    parent._form.Close();
                    parent._form = null;
                    if (mPopup._parent != null)
                    {
                        Form oOwner = mPopup._parent.FindForm();
                        if (oOwner != null)
                            oOwner.RemoveOwnedForm(this);
                    }
                    else
                    {
                        if (mPopup._control != null)
                        {
                            Form oOwner = mPopup._control.FindForm();
                            if (oOwner != null)
                                oOwner.RemoveOwnedForm(this);
                        }
                    }
                    Close();
                }
            }
            /// <summary>
            /// Close timer tick; it goes through DoClose so an auto-close fades out like Hide does.
            /// </summary>
            void AutoClosing(object sender, EventArgs e)
            {
                DoClose();
            }
        }
        #endregion

        /// <summary>
        /// Four bytes in the order of the Win32 BLENDFUNCTION structure, passed by reference to
        /// UpdateLayeredWindow; the field order must stay as declared.
        /// </summary>
        private struct Blendfunction
        {
            public byte _blendOp;
            public byte _blendFlags;
            public byte _sourceConstantAlpha;
            public byte _alphaFormat;
        }
        #endregion
    }
}
