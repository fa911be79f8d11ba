/*
 * Lays out a ribbon group of two button columns, paints the group name centred near the bottom and
 * draws a separator image at the right edge. Buttons or whole strips can be added to either
 * column. Each addition, each change of group name or alignment, and each VisibleContentChanged
 * from a strip runs ResizeToContent and then AlignControls. That recomputes the group size, the
 * column widths and the strips' first-button image spacing together. The name only takes up room
 * once GroupName is set, because only its setter measures the text.
 */
using easySET.Properties;

using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.RibbonControls
{
   public class RibbonButtonGroup : UserControl
   {
      private string _groupName;

      private bool   _isEnabled = true;

      private Color  _textColor = EasySetTheme.LightGrey;

      /// <summary>
      /// Holds the measured size of the group name, which stays 1×1 until GroupName is set. It
      /// feeds the width in PreferredSize and the text centring in OnPaint.
      /// </summary>
      private SizeF   _groupNameSize = new SizeF(1, 1);

      private const int RibbonControlTextLine = 0;

      private ContentAlignment _controlAlignmentColOne;

      private ContentAlignment _controlAlignmentColTwo;

      private System.ComponentModel.IContainer components;

      private RibbonButtonColumn _ribbonButtonColumn1;

      private RibbonButtonColumn _ribbonButtonColumn2;

      /// <summary>
      /// The width is the larger of the name width and both column widths together, plus horizontal
      /// padding. With the designer values (columns 113×119 and 125×119, padding 15,6,15,0) and a
      /// name narrower than 238, this gives 238+30 = 268 by 119+6 = 125.
      /// </summary>
      public Size PreferredSize
         {
         get
            {
            int sumWidth = System.Convert.ToInt32(_groupNameSize.Width);

            int height = Padding.Vertical;

            // The height follows the taller of the two columns.
            height = height < _ribbonButtonColumn1.PreferredSize.Height + Padding.Vertical ? _ribbonButtonColumn1.PreferredSize.Height + Padding.Vertical : height;
            height = height < _ribbonButtonColumn2.PreferredSize.Height + Padding.Vertical ? _ribbonButtonColumn2.PreferredSize.Height + Padding.Vertical : height;

            sumWidth = sumWidth < _ribbonButtonColumn1.PreferredSize.Width + _ribbonButtonColumn2.PreferredSize.Width ? _ribbonButtonColumn1.PreferredSize.Width + _ribbonButtonColumn2.PreferredSize.Width : sumWidth;

            return new Size(sumWidth + Padding.Horizontal, height);
            }
         }

      /// <summary>
      /// Applies to the strips in both columns and switches the name colour, which takes effect on
      /// the next paint.
      /// </summary>
      public bool Enabled
      {
         get => _isEnabled;
         set
         {
            _isEnabled = value;

            foreach (var ctrl in _ribbonButtonColumn1.Controls)
            {
               ((Control) ctrl).Enabled = _isEnabled;
            }

            foreach (var ctrl in _ribbonButtonColumn2.Controls)
            {
               ((Control) ctrl).Enabled = _isEnabled;
            }

            _textColor = _isEnabled ? NormalTextColor : DisabledTextColor;
         }
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.Category("Appearance")]
      [System.ComponentModel.Description("Normale Textfarbe.")]
      public Color NormalTextColor { get; set; }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
      [System.ComponentModel.Browsable(true)]
      [System.ComponentModel.DefaultValue(false)]
      [System.ComponentModel.Category("Appearance")]
      [System.ComponentModel.Description("Disabled Textfarbe.")]
      public Color DisabledTextColor { get; set; }

      public string GroupName
      { 
         get => _groupName;
         set
         {
            _groupName = value;

            // The text is measured with the group's current Font, so Font should already hold its
            // final value. The constructor sets it in InitializeDesign.
            using (var graphics = CreateGraphics())
            {
               _groupNameSize = graphics.MeasureString(_groupName, Font).ToSize();
            }

            ResizeToContent();

            AlignControls();

            Invalidate();
         }
      }

      public ContentAlignment ButtonAlignmentColOne
      {
         get => _controlAlignmentColOne;
         set
         {
            _controlAlignmentColOne = value;
            ResizeToContent();
            AlignControls();
         }
      }

      public ContentAlignment ButtonAlignmentColTwo
      {
         get => _controlAlignmentColTwo;
         set
         {
            _controlAlignmentColTwo = value;
            ResizeToContent();
            AlignControls();
         }
      }

      public RibbonButtonGroup()
         {
         InitializeComponent();

         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.UserPaint, true);
         SetStyle(ControlStyles.Selectable, true);

         InitializeDesign();

         // The alignments are written to the fields, not the properties, so construction does not
         // trigger a resize or alignment pass.
         _controlAlignmentColOne = ContentAlignment.MiddleLeft;

         _controlAlignmentColTwo = ContentAlignment.MiddleLeft;
         }

      public void InitializeDesign()
         {
         NormalTextColor    = EasySetTheme.LightGrey;
         DisabledTextColor  = EasySetTheme.NormalGrey;
         Font               = EasySetTheme.SegoeUiRegular10;
         }

      /// <summary>
      /// Wraps a single button in a new strip docked to the top of column one. The strips stack
      /// vertically, and the column's height is the sum of theirs. Subscribing to the strip lets
      /// later button changes resize the group.
      /// </summary>
      public void AddRibbonButtonColOne(RibbonButton smallButton)
         {
         var  curRibbonButtonStrip = new RibbonButtonStrip();

         curRibbonButtonStrip.VisibleContentChanged += On_ButtonContentChanged;

         curRibbonButtonStrip.AddRibbonButton(smallButton);

         curRibbonButtonStrip.Dock = DockStyle.Top;

         _ribbonButtonColumn1.Controls.Add(curRibbonButtonStrip);

         ResizeToContent();

         AlignControls();
         }

      /// <summary>
      /// Works the same as AddRibbonButtonColOne, but for the second column.
      /// </summary>
      public void AddRibbonButtonColTwo(RibbonButton smallButton)
         {
         var  curRibbonButtonStrip = new RibbonButtonStrip();

         curRibbonButtonStrip.VisibleContentChanged += On_ButtonContentChanged;

         curRibbonButtonStrip.AddRibbonButton(smallButton);

         curRibbonButtonStrip.Dock = DockStyle.Top;

         _ribbonButtonColumn2.Controls.Add(curRibbonButtonStrip);

         ResizeToContent();

         AlignControls();
         }

      /// <summary>
      /// Adds a caller-built strip to column one unchanged, apart from docking it to the top and
      /// subscribing to its content changes.
      /// </summary>
      public void AddButtonStripColOne(RibbonButtonStrip smallButtonStrip)
         {
         smallButtonStrip.VisibleContentChanged += On_ButtonContentChanged;

         smallButtonStrip.Dock = DockStyle.Top;

         _ribbonButtonColumn1.Controls.Add(smallButtonStrip);

         ResizeToContent();

         AlignControls();
         }

      public void AddButtonStripColTwo(RibbonButtonStrip smallButtonStrip)
         {
         smallButtonStrip.VisibleContentChanged += On_ButtonContentChanged;

         smallButtonStrip.Dock = DockStyle.Top;

         _ribbonButtonColumn2.Controls.Add(smallButtonStrip);

         ResizeToContent();

         AlignControls();
         }

      /// <summary>
      /// The group size must be set before ResizeColumns, which reads Size.Width to share out spare
      /// width. Refresh then repaints at once.
      /// </summary>
      private void ResizeToContent()
         {
         Size = PreferredSize;

         ResizeColumns();

         Refresh();
         }

      /// <summary>
      /// The columns get their preferred size first, and spare width exists only when the group
      /// name is wider than both columns together. For example, a name 400 wide with columns of 100
      /// and 200 gives availableWidth 400. Column one becomes (int)(400×100/300) = 133 and column
      /// two 266, keeping the 1:2 ratio, and truncation can leave a pixel unused.
      /// </summary>
      private void ResizeColumns()
         {
         _ribbonButtonColumn1.Size = _ribbonButtonColumn1.PreferredSize;
         _ribbonButtonColumn2.Size = _ribbonButtonColumn2.PreferredSize;

         int sumColWidth = _ribbonButtonColumn1.Size.Width + _ribbonButtonColumn2.Size.Width;
         int availableWidth = Size.Width - Padding.Horizontal;

         // This check keeps the division below away from empty columns and a non-positive width.
         if (availableWidth > 0 && sumColWidth > 0)
         {
            if (sumColWidth < availableWidth)
            {
               var factorColOne = (float)_ribbonButtonColumn1.Size.Width / sumColWidth;

               _ribbonButtonColumn1.Width = (int)(availableWidth * factorColOne);

               var factorColTwo = (float)_ribbonButtonColumn2.Size.Width / sumColWidth;

               _ribbonButtonColumn2.Width = (int)(availableWidth * factorColTwo);
            }
         }
         }

      private void AlignControls()
         {
         AlignColumnControls(_ribbonButtonColumn1, ButtonAlignmentColOne);
         AlignColumnControls(_ribbonButtonColumn2, ButtonAlignmentColTwo);
         }

      /// <summary>
      /// For left alignments, every strip's first button gets the largest first-button image space
      /// in the column, so their texts start at the same x. For example, image spaces of 16 and 24
      /// both become 24. Centred and right alignments only pass the alignment on and leave image
      /// spaces unchanged.
      /// </summary>
      private void AlignColumnControls(RibbonButtonColumn curRibbonButtonColumn, ContentAlignment buttonAlignment)
         {
         var maxImageSpaceOfFirstButton = 0;

         foreach (RibbonButtonStrip ctrl in curRibbonButtonColumn.Controls)
            {
            ctrl.ButtonAlignment = buttonAlignment;

            maxImageSpaceOfFirstButton = maxImageSpaceOfFirstButton > ctrl.ImageSpaceOfFirstButton ? maxImageSpaceOfFirstButton : ctrl.ImageSpaceOfFirstButton;
            }

         if (buttonAlignment == ContentAlignment.BottomLeft || buttonAlignment == ContentAlignment.MiddleLeft || buttonAlignment == ContentAlignment.TopLeft)
            foreach (var ctrl in curRibbonButtonColumn.Controls)
               ((RibbonButtonStrip)ctrl).ImageSpaceOfFirstButton = maxImageSpaceOfFirstButton;
         }

      protected override void OnPaint(PaintEventArgs e)
         {
         base.OnPaint(e);

         var graphics = e.Graphics;

         graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

         using (var fontBrush = new SolidBrush(_textColor))
         {
            // The name is centred horizontally using the size measured in GroupName and drawn one
            // font height above the bottom edge.
            graphics.DrawString(_groupName, Font, fontBrush, Width / 2f - _groupNameSize.Width / 2, Height - Font.Height);
         }

         var separator = Resources.Ribbon_Separator;

         // The separator is drawn at its own size, flush with the top right corner.
         graphics.DrawImage(separator, Width - separator.Width, 0, separator.Width, separator.Height);
         }
         
      /// <summary>
      /// A strip raises this when its buttons' visible content changes, and the whole group is then
      /// resized and realigned.
      /// </summary>
      private void On_ButtonContentChanged(object sender, System.EventArgs e)
         {
         ResizeToContent();

         AlignControls();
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
         _ribbonButtonColumn2 = new RibbonButtonColumn();
         _ribbonButtonColumn1 = new RibbonButtonColumn();
         SuspendLayout();

         _ribbonButtonColumn2.BackColor             = Color.Transparent;
         _ribbonButtonColumn2.BackgroundImageLayout = ImageLayout.None;
         _ribbonButtonColumn2.Dock                  = DockStyle.Left;
         _ribbonButtonColumn2.Location              = new Point(128, 6);
         _ribbonButtonColumn2.Margin                = new Padding(0);
         _ribbonButtonColumn2.Name                  = "_ribbonButtonColumn2";
         _ribbonButtonColumn2.Size                  = new Size(125, 119);
         _ribbonButtonColumn2.TabIndex              = 1;

         _ribbonButtonColumn1.BackColor             = Color.Transparent;
         _ribbonButtonColumn1.BackgroundImageLayout = ImageLayout.None;
         _ribbonButtonColumn1.Dock                  = DockStyle.Left;
         _ribbonButtonColumn1.Location              = new Point(15, 6);
         _ribbonButtonColumn1.Margin                = new Padding(0);
         _ribbonButtonColumn1.Name                  = "_ribbonButtonColumn1";
         _ribbonButtonColumn1.Size                  = new Size(113, 119);
         _ribbonButtonColumn1.TabIndex              = 0;

         AutoScaleDimensions   = new SizeF(96F, 96F);
         AutoScaleMode         = AutoScaleMode.Dpi;
         BackColor             = Color.Transparent;
         BackgroundImageLayout = ImageLayout.None;
         Controls.Add(_ribbonButtonColumn2);
         Controls.Add(_ribbonButtonColumn1);
         DoubleBuffered        = true;
         Margin                = new Padding(0);
         Name                  = "RibbonButtonGroup";
         Padding               = new Padding(15, 6, 15, 0);
         Size                  = new Size(268, 125);
         ResumeLayout(false);
         }
      }
}
