/*
 * Draws one image on a transparent control, centred horizontally and placed a settable distance
 * below the top edge. Setting the image or the distance invalidates the control, so the next paint
 * uses the new value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.RibbonControls
{
   /// <summary>
   /// A picture on the ribbon page, centred horizontally and PicTopDistance below the top edge.
   /// </summary>
   public class RibbonPicture : UserControl
   {
      private Image _image;

      private int _picTopDistance;

      public RibbonPicture()
      {
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.UserPaint, true);
         // This style must be on before the next line, because WinForms refuses a transparent
         // BackColor on a control without it.
         SetStyle(ControlStyles.SupportsTransparentBackColor, true);
         BackColor = Color.Transparent;
         Margin = new Padding(0);
      }

      public Image Image
      {
         get => _image;
         set
         {
            _image = value;
            Invalidate();
         }
      }

      public int PicTopDistance
      {
         get => _picTopDistance;
         set
         {
            _picTopDistance = value;
            Invalidate();
         }
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);

         if (_image != null)
         {
            // The x position uses integer division: a 40-pixel image in a 100-pixel control starts
            // at (100 - 40) / 2 = 30. An image wider than the control gets a negative x and is
            // clipped on both sides, and a null image draws nothing.
            e.Graphics.DrawImage(_image, (Width - _image.Width) / 2, _picTopDistance, _image.Width, _image.Height);
         }
      }
   }
}
