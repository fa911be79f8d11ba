/*
 * Paints the strip behind the ribbon tab buttons by stretching the inactive tab center image
 * across the whole panel.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DorneMex.Properties;

#endregion

namespace DorneMex.LayoutControls.QuatenoRibbon
{
    public class HRibbonButtonPanel : UserControl
    {
        //Member
        private Image _centerBackground;              //Wird als Hintergrundbild gezeichnet

        //Constructor
        public HRibbonButtonPanel()
        {
            InitializeComponent();
            // Loaded once at construction; OnPaint draws nothing if the resource is null.
            _centerBackground = Resources.ribbon_Tab_inactive_CenterPart;
        }

        /// <summary>
        /// Paint des Panels
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            using (var ia = new ImageAttributes())
            {
                // TileFlipXY keeps GDI+ from blending transparent pixels into the image edges when
                // it is stretched.
                ia.SetWrapMode(WrapMode.TileFlipXY);
                // Bounds is in parent coordinates, so the image is drawn offset by Location; at
                // the docked location (0,0) it covers the client area.
                if (_centerBackground != null)
                    g.DrawImage(_centerBackground, Bounds, 0, 0, _centerBackground.Width, _centerBackground.Height,
                        GraphicsUnit.Pixel, ia);
            }
        }

        //region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // HRibbonButtonPanel
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "HRibbonButtonPanel";
            Size = new Size(112, 24);
            ResumeLayout(false);
        }

        //endregion Component Designer generated code
    }
}
