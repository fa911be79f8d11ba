/*
 * Stacks RibbonButtonStrip controls in one column of a ribbon group and reports the size they
 * need, so the owning group can fit the column to its strips.
 */
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.RibbonControls
{
   public class RibbonButtonColumn : UserControl
   {
      private System.ComponentModel.IContainer components;

      public RibbonButtonColumn()
         {
         InitializeComponent();
         }

      /// <summary>
      /// The height is the sum of all strip heights and the width is the widest strip, so strips of
      /// 113×24 and 90×24 give 113×48. Every child must be a RibbonButtonStrip, or the cast throws
      /// an InvalidCastException.
      /// </summary>
      public Size PreferredSize
         {
         get
            {
            int maxWidth  = 0;
            int sumHeight = 0;

            foreach (var ctrl in Controls)
               {
               Size ctrlSize = ((RibbonButtonStrip)ctrl).PreferredSize;

               sumHeight += ctrlSize.Height;

               maxWidth = maxWidth < ctrlSize.Width ? ctrlSize.Width : maxWidth;
               }

            return new Size(maxWidth, sumHeight);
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
         SuspendLayout();
         AutoScaleDimensions   = new SizeF(96F, 96F);
         AutoScaleMode         = AutoScaleMode.Dpi;
         BackColor             = Color.Transparent;
         BackgroundImageLayout = ImageLayout.None;
         DoubleBuffered        = true;
         Margin                = new Padding(0);
         Name                  = "RibbonButtonColumn";
         ResumeLayout(false);
         }
   }
}
