using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorneMex.LayoutControls;

namespace easySET.Views.RibbonControls
{
   /// <summary>
   /// A ribbon group holding up to MaxCheckBoxes check boxes stacked from the top. Callers start
   /// a new group once IsFull is true. A separator image sits on the right edge.
   /// </summary>
   public class RibbonCheckBoxGroup : UserControl
   {
      private const int MaxCheckBoxes = 4;

      private const int CheckBoxHeight = 24;

      private bool _isEnabled = true;

      private System.ComponentModel.IContainer components;

      public RibbonCheckBoxGroup()
      {
         InitializeComponent();

         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.UserPaint, true);
      }

      public bool IsFull => Controls.OfType<HCheckBox>().Count() >= MaxCheckBoxes;

      /// <summary>
      /// Applies to all check boxes of the group.
      /// </summary>
      public bool Enabled
      {
         get => _isEnabled;
         set
         {
            _isEnabled = value;
            foreach (var checkBox in Controls.OfType<HCheckBox>())
            {
               checkBox.Enabled = _isEnabled;
            }
         }
      }

      /// <summary>
      /// Adds a check box below the earlier ones. Each new box is brought to front, so the Top
      /// docking stacks them in the order they were added.
      /// </summary>
      public HCheckBox AddCheckBox(object value, string text)
      {
         var checkBox = new HCheckBox(value, text)
         {
            Dock = DockStyle.Top,
            Height = CheckBoxHeight,
            BackColor = Color.Transparent
         };

         Controls.Add(checkBox);
         checkBox.BringToFront();

         return checkBox;
      }

      /// <summary>
      /// The widest check box plus the group padding and the separator.
      /// </summary>
      public int GetMinWidth()
      {
         int maxWidth = 0;
         foreach (var checkBox in Controls.OfType<HCheckBox>())
         {
            int width = checkBox.PreferredSize.Width;
            if (width > maxWidth)
            {
               maxWidth = width;
            }
         }

         return maxWidth + Padding.Horizontal + Properties.Resources.Ribbon_Separator.Width;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);

         var separator = Properties.Resources.Ribbon_Separator;
         // Drawn at native size against the right edge, from the top, like the button groups.
         e.Graphics.DrawImage(separator, Width - separator.Width, 0, separator.Width, separator.Height);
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
         Name                  = "RibbonCheckBoxGroup";
         Padding               = new Padding(15, 8, 15, 0);
         Size                  = new Size(150, 125);
         ResumeLayout(false);
      }
   }
}
