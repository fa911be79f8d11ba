/*
 * Holds ribbon buttons side by side in an inner panel sized to fit them, and places that panel
 * left, centred or right within the strip. Adding a button, or a change reported by one, resizes
 * the panel and strip and realigns. In the change case it also raises VisibleContentChanged so the
 * owning group can follow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.RibbonControls
{
   public class RibbonButtonStrip : UserControl
   {
      private ContentAlignment _controlAlignment;

      private System.ComponentModel.IContainer components;

      private Panel pnlButtonHolder;

      public event EventHandler<EventArgs>     VisibleContentChanged;

      /// <summary>
      /// The width is the horizontal padding plus the sum of all button widths, and the height is
      /// the tallest button. Every control in the panel must be a RibbonButton.
      /// </summary>
      public Size                              PreferredSize
         {
         get
            {
            int maxHeight  = 0;

            int sumWidth   = Padding.Left + Padding.Right;

            foreach (var ctrl in pnlButtonHolder.Controls)
               {
               Size btnSize = ((RibbonButton)ctrl).PreferredSize;
               sumWidth += btnSize.Width;

               maxHeight = maxHeight < btnSize.Height ? btnSize.Height : maxHeight;
               }

            return new Size(sumWidth, maxHeight);
            }
         }

      public ContentAlignment ButtonAlignment
         {
         get => _controlAlignment;
         set
            {
            _controlAlignment = value;
            AlignControls();
            }
         }

      /// <summary>
      /// Reads or writes ImageSpaceUnified of the first button only. With no buttons it reports 0
      /// and ignores writes.
      /// </summary>
      public int ImageSpaceOfFirstButton
         {
         get
            {
            if (pnlButtonHolder.Controls.Count > 0)
               return ((RibbonButton)(object)pnlButtonHolder.Controls[0]).ImageSpaceUnified;

            return 0;
            }
         set
            {
            if (pnlButtonHolder.Controls.Count > 0)
               ((RibbonButton)(object)pnlButtonHolder.Controls[0]).ImageSpaceUnified = value;
            }
         }

      public RibbonButtonStrip()
         {
         InitializeComponent();
         }

      /// <summary>
      /// BringToFront makes the new button first in the z-order. With left docking it is therefore
      /// laid out after the buttons added before it, and to their right.
      /// </summary>
      public void AddRibbonButton(RibbonButton smallButton)
         {
         smallButton.VisibleContentChanged += On_ButtonContentChanged;

         smallButton.Dock = DockStyle.Left;

         pnlButtonHolder.Controls.Add(smallButton);

         smallButton.BringToFront();

         ResizeToContent();
         AlignControls();
         }

      /// <summary>
      /// Only the horizontal position changes, and the top, middle and bottom variants behave
      /// alike. For a strip 200 wide with no padding and a panel 120 wide, centre puts the panel at
      /// x 40 and right puts it at x 80.
      /// </summary>
      private void AlignControls()
         {
         switch (_controlAlignment)
            {
            case ContentAlignment.TopLeft:
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.BottomLeft:
               pnlButtonHolder.Location = new Point(0, 0);
               break;
            case ContentAlignment.TopCenter:
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.BottomCenter:
               pnlButtonHolder.Location = new Point((Width - Padding.Left - Padding.Right - pnlButtonHolder.Width) / 2, 0);
               break;
            case ContentAlignment.TopRight:
            case ContentAlignment.MiddleRight:
            case ContentAlignment.BottomRight:
               pnlButtonHolder.Location = new Point(Width - Padding.Right - pnlButtonHolder.Width, 0);
               break;
            }

         Refresh();
         }

      private void ResizeToContent()
         {
         pnlButtonHolder.Size = PreferredSize;
         Size = PreferredSize;

         Refresh();
         }

      /// <summary>
      /// Resizing comes before aligning so that the centre and right offsets use the new panel
      /// width.
      /// </summary>
      private void On_ButtonContentChanged(object sender, EventArgs e)
         {
         ResizeToContent();
         AlignControls();

         VisibleContentChanged?.Invoke(this, new EventArgs());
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
         pnlButtonHolder = new Panel();
         SuspendLayout();

         pnlButtonHolder.BackColor             = Color.Transparent;
         pnlButtonHolder.BackgroundImageLayout = ImageLayout.None;
         pnlButtonHolder.Location              = new Point(27, 0);
         pnlButtonHolder.Name                  = "pnlButtonHolder";
         pnlButtonHolder.Size                  = new Size(107, 71);
         pnlButtonHolder.TabIndex              = 1;

         AutoScaleDimensions   = new SizeF(96F, 96F);
         AutoScaleMode         = AutoScaleMode.Dpi;
         BackColor             = Color.Transparent;
         BackgroundImageLayout = ImageLayout.None;
         Controls.Add(pnlButtonHolder);
         DoubleBuffered        = true;
         Margin                = new Padding(0);
         Name                  = "RibbonSmallButtonStrip";
         Size                  = new Size(170, 71);
         ResumeLayout(false);
         }
      }
}
