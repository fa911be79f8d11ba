/*
 * Provides one ribbon page: a body with a custom dark frame, plus a tab button that the page
 * creates for itself and exposes through Button for HRibbon to place. The constructor builds the
 * button bound to this page and gives it the tab background images. SetPageText and SetPageImages
 * only forward to that button. OnPaint draws a thin gradient strip at the bottom, then an outline,
 * then the dark fill.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DorneMex.Properties;

#endregion

namespace DorneMex.LayoutControls.QuatenoRibbon
{
    //region Public Class

    /// <summary>
    /// Ribbonseite
    /// </summary>
    public class HRibbonPage : UserControl
    {
        //Constructor
        public HRibbonPage()
        {
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // The button receives this page. HRibbon.AddPage later moves the button into the
            // ribbon's strip, while the page only keeps the reference.
            Button = new HRibbonPageButton(this);
            var imgDict = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.InactiveLeft, Resources.ribbon_Tab_inactive_LeftPart},
                {HControlImageName.InactiveCenter, Resources.ribbon_Tab_inactive_CenterPart},
                {HControlImageName.InactiveRight, Resources.ribbon_Tab_inactive_RightPart},
                {HControlImageName.ActiveLeft, Resources.ribbon_Tab_active_LeftPart},
                {HControlImageName.ActiveCenter, Resources.ribbon_Tab_active_CenterPart},
                {HControlImageName.ActiveRight, Resources.ribbon_Tab_active_RightPart},
                {HControlImageName.HoverLeft, Resources.ribbon_Tab_hover_LeftPart},
                {HControlImageName.HoverCenter, Resources.ribbon_Tab_hover_CenterPart},
                {HControlImageName.HoverRight, Resources.ribbon_Tab_hover_RightPart},
            };
            Button.SetBackGroundImages(imgDict);
        }

        /// <summary>
        /// Setzt Icons für den Page Button
        /// </summary>
        /// <param name="selectedImage">Bild,das bei Auswahl der Seite angezeigt wird</param>
        /// <param name="deselectedImage">Bild,das bei inaktiver Seite angezeigt wird</param>
        public void SetPageImages(Image selectedImage, Image deselectedImage)
        {
            Button.SetButtonImages(selectedImage,deselectedImage);
        }

        /// <summary>
        /// Setzt den Seitentext
        /// </summary>
        /// <param name="pageText"></param>
        public void SetPageText(string pageText)
        {
            Button.SetButtonText(pageText);
        }

        /// <summary>
        /// Set once in the constructor and never null afterward.
        /// </summary>
        public  HRibbonPageButton Button { get; private set; }

        /// <summary>
        /// Paint der Seite
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Three pixel rows, from Height-4 to Height-2. Example: at the designer size 700x90
            // these are rows 86 to 88.
            var rBottom = new Rectangle(0,
                Height - 4, Width, 3);
            // LinearGradientBrush throws for an empty rectangle, so nothing is painted when the
            // control is too small.
            if (rBottom.Width <= 0 || rBottom.Height <= 0)
                return;

            using (var gb = new LinearGradientBrush(rBottom, Color.FromArgb(8, 8, 8),
                Color.FromArgb(242, 242, 242), LinearGradientMode.Vertical))
                g.FillRegion(gb, new Region(rBottom));

            // Example at 700x90: the outline runs around (0,0)-(699,86). The fill drawn next
            // covers its top row, so only the left, right and bottom edges stay visible.
            var rMainBorder = new Rectangle(0, 0, Width - 1, Height - 4);
           using (var pen = new Pen(Color.FromArgb(8, 8, 8)))
            {
                g.DrawRectangle(pen, rMainBorder);
            }
            
            // Starts at x 1 and is 2 px narrower, so the outline's left and right columns are
            // kept.
            var rMainFill = new Rectangle(1, 0, Width - 2, Height - 4);
            if (rMainFill.Width <= 0 || rMainFill.Height <= 0)
                return;

            using (var gb = new LinearGradientBrush(rMainFill, Color.FromArgb(51, 51, 51),
                Color.FromArgb(36, 36, 36), LinearGradientMode.Vertical))
                g.FillRegion(gb, new Region(rMainFill));
        }

        //region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The bottom padding of 4 matches the area below Height-4 where the gradient strip is
        /// painted.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // HRibbonPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "HRibbonPage";
            Padding = new Padding(0, 1, 0, 4);
            Size = new Size(700, 90);
            ResumeLayout(false);
        }

        //endregion Component Designer generated code
    }

    //endregion  Public Class
}
