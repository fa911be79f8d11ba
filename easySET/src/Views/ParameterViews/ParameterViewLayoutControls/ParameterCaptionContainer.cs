/*
 * A user control that paints a gradient caption strip inside its top padding and hosts one
 * category's parameter content in a white box below it. The constructor picks that content: two or
 * more parameter sets get a tab container, exactly one gets a set container, and none leaves the
 * box empty. The collapse button flips a flag and reports the wanted size through FoldingChanged,
 * so the subscriber does the actual resize. RefreshAllContent and RefreshLayout forward to child
 * IParameterContainer controls, and RefreshLayout also stores the summed child heights that a
 * later expand reads. Most entry points first marshal themselves onto the UI thread with Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DomainModel;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls;
using easySET.LookupTablesXml;
using easySET.Views.ParameterViews.ParameterControls;

namespace easySET.Views.ParameterViews.ParameterViewLayoutControls
{
  public class ParameterCaptionContainer : UserControl, IParameterContainer
  {
    /// <summary>
    /// Damit die Daten aktualisiert werden können
    /// </summary>
    private readonly IDomainModel _parameterModel;

    /// <summary>
    /// Falls die Kategorie einklappbar ist
    /// </summary>
    private bool _isCollabsed;

    /// <summary>
    /// Carries the target size and the new collapsed flag; this control never changes its own
    /// Height on collapse.
    /// </summary>
    public event EventHandler<DorneMex.LayoutControls.QuatenoCaptionContainer.FoldingEventArgs> FoldingChanged;

    /// <summary>
    /// Write-only; OnPaint draws it at x = 10, centred vertically in the caption strip, and skips
    /// it when null.
    /// </summary>
    private Image _captionImage;

    /// <summary>
    /// Maps straight to the button's visibility; the designer starts the button hidden, so folding
    /// is off until this is set to true.
    /// </summary>
    public bool CanCollapse
    {
      get
      {
        return btnCollapse.Visible;
      }
      set
      {
        btnCollapse.Visible = value;
      }
    }

    public Image CaptionImage
    {
      set
      {
        _captionImage = value;
      }
    }

    /// <summary>
    /// Text colour used by OnPaint; InitializeDesign sets it to the theme white in the constructor.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DefaultValue(false)]
    [Category("Appearance")]
    [Description("Schriftfarbe vom Text.")]
    public System.Drawing.Color CaptionColor { get; set; }

    /// <summary>
    /// Filled in by RefreshLayout; the expand branch adds its height to the caption height.
    /// </summary>
    public Size PreferredContainerSize { get; set; }

    public string CaptionName { get; set; } = string.Empty;

    /// <summary>
    /// InitializeComponent must run before Init so white3dBox1 exists, and the model is stored
    /// before Init because Init passes it on; counterOfGuiltyTabs reaches only the tab container.
    /// </summary>
    public ParameterCaptionContainer(ParameterCategory parameterCategoryDefinition, IDomainModel curDeviceModel, DataName? counterOfGuiltyTabs = null)
    {
      this.InitializeComponent();
      this.InitializeDesign();

      this._parameterModel = curDeviceModel;

      Init(parameterCategoryDefinition, counterOfGuiltyTabs);
    }

    private void InitializeDesign()
    {
      this.Font = EasySetTheme.SegoeUiSemiBold10;
      CaptionColor = EasySetTheme.White;
    }

    private void Init(ParameterCategory parameterCategoryDefinition, DataName? counterOfGuiltyTabs)
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() => Init(parameterCategoryDefinition, counterOfGuiltyTabs)));
        return;
      }
      this.SuspendLayout();

      // Two or more sets get one tab per set.
      if (parameterCategoryDefinition.ParameterSets.Count > 1)
      {
        ParameterTabContainer tabContainer = new ParameterTabContainer(parameterCategoryDefinition, _parameterModel, counterOfGuiltyTabs);
        this.white3dBox1.PanelContent.Controls.Add(tabContainer);
        tabContainer.Dock = DockStyle.Fill;
      }

      else if (parameterCategoryDefinition.ParameterSets.Count > 0)
      {
        // Exactly one set is shown directly without tabs.
        ParameterSetContainer setContainer = new ParameterSetContainer(parameterCategoryDefinition.ParameterSets[0], this._parameterModel);
        this.white3dBox1.PanelContent.Controls.Add(setContainer);
        setContainer.Dock = DockStyle.Fill;
      }



      this.ResumeLayout();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() => OnPaint(e)));
        return;
      }

      base.OnPaint(e);

      // The bitmap covers only the caption strip, full width by Padding.Top (36 from the
      // designer); it is drawn off-screen and then copied to the control.
      Bitmap bitmap = new Bitmap(Width, Padding.Top);
      try
      {
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
          graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

          // An empty clip ends painting early; the finally block still disposes the bitmap.
          if (graphics.VisibleClipBounds.Width <= 0 || graphics.VisibleClipBounds.Height <= 0)
            return;

          using (System.Drawing.Drawing2D.LinearGradientBrush lbGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(graphics.VisibleClipBounds, Color.FromArgb(53, 53, 53), Color.FromArgb(102, 102, 102), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
          {
            graphics.FillRegion(lbGradientBrush, new Region(graphics.VisibleClipBounds));
          }

          Pen p = new Pen(CaptionColor, 1);
          // Centres the text: with a 36-pixel strip and a font height of 20, textSize is 16 and
          // the text starts at y = 8.
          float textSize = graphics.VisibleClipBounds.Height - Font.Height;
          graphics.DrawString(this.CaptionName, this.Font, p.Brush, 35, textSize / 2);

          if (_captionImage != null)
          {
            graphics.DrawImage(_captionImage, 10, (graphics.VisibleClipBounds.Height - _captionImage.Height) / 2, _captionImage.Width, _captionImage.Height);
          }

          p.Dispose();

          // Only the strip is copied, at the origin; everything below it is left to base painting
          // and the child controls.
          e.Graphics.DrawImage(bitmap, new Point(0, 0));
        }
      }
      finally
      {
        bitmap?.Dispose();
      }
    }

    private void btnCollapse_Click(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() => btnCollapse_Click(sender, e)));
        return;
      }

      // With no subscriber the click changes nothing, neither the flag nor the arrow image.
      if (FoldingChanged != null)
      {
        if (this._isCollabsed) // einblenden.
        {
          // Expanded height is caption plus stored content height, e.g. 36 + 250 = 286.
          var newHeight = this.Padding.Top + this.PreferredContainerSize.Height;
          this._isCollabsed = false;
          FoldingChanged(this, new DorneMex.LayoutControls.QuatenoCaptionContainer.FoldingEventArgs(new Size(this.Width, newHeight), this._isCollabsed));
          btnCollapse.BackgroundImage = easySET.Properties.Resources.Pfeil;
        }
        else
        {
          this._isCollabsed = true; // ausblenden.
          // Collapsed height is just the caption strip, Padding.Top.
          FoldingChanged(this, new DorneMex.LayoutControls.QuatenoCaptionContainer.FoldingEventArgs(new Size(this.Width, this.Padding.Top), this._isCollabsed));
          btnCollapse.BackgroundImage = easySET.Properties.Resources.Pfeil_runter;
        }
      }
    }

    private void ParameterCaptionContainer_Resize(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() => ParameterCaptionContainer_Resize(sender, e)));
        return;
      }

      // Keeps the button 3 pixels from the right edge; with a width of 448 and the 24-pixel button
      // it lands at x = 421, y = 6, which centres it in the 36-pixel strip.
      this.btnCollapse.Location = new Point(this.Width - btnCollapse.Width - 3, 6);
    }

    public void RefreshAllContent()
    {
      if (this.InvokeRequired == true)
      {
        this.Invoke(new MethodInvoker(this.RefreshAllContent));
        return;
      }

      // Only direct children of the content panel that implement IParameterContainer are
      // refreshed.
      foreach (IParameterContainer curChild in this.white3dBox1.PanelContent.Controls.OfType<IParameterContainer>())
      {
        curChild.RefreshAllContent();
      }
    }
    public void RefreshLayout()
    {
      if (this.InvokeRequired == true)
      {
        this.Invoke(new MethodInvoker(this.RefreshLayout));
        return;
      }

      // Width is the widest child MinimumSize and height is the sum of the children's preferred
      // heights.
      int width = 0;
      int curHeight = 0;

      foreach (Control curControl in this.white3dBox1.PanelContent.Controls)
      {
        IParameterContainer curIParaControl = curControl as IParameterContainer;

        if (curIParaControl != null)
        {
          // The child lays itself out before its sizes are read, so the values taken next come
          // from that pass.
          curIParaControl.RefreshLayout();
          if (width < curControl.MinimumSize.Width)
          {
            width = curControl.MinimumSize.Width;
          }
          curHeight += curIParaControl.PreferredContainerSize.Height;
        }
      }
      // Both minimum heights are padding only (1 for the box, 36 here), so the control can shrink
      // to its caption strip when collapsed.
      this.white3dBox1.MinimumSize = new Size(width + this.white3dBox1.Padding.Right, this.white3dBox1.Padding.Vertical);
      this.MinimumSize = new Size(this.white3dBox1.MinimumSize.Width, this.Padding.Vertical);

      // Example: widest child 300 and child heights 120 + 80 give 301 × 201 with the box padding
      // (0, 0, 1, 1).
      this.PreferredContainerSize = new Size(width + this.white3dBox1.Padding.Right, curHeight + this.white3dBox1.Padding.Bottom);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Vom Designer generiert

    private DorneMex.LayoutControls.White3DBox white3dBox1;
    private System.Windows.Forms.Button btnCollapse;
    private System.ComponentModel.IContainer components;


    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnCollapse = new System.Windows.Forms.Button();
      this.white3dBox1 = new DorneMex.LayoutControls.White3DBox();
      this.white3dBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnCollapse
      // 
      this.btnCollapse.BackColor = System.Drawing.Color.Transparent;
      this.btnCollapse.BackgroundImage = easySET.Properties.Resources.Pfeil;
      this.btnCollapse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btnCollapse.FlatAppearance.BorderSize = 0;
      this.btnCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.btnCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.btnCollapse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnCollapse.Location = new System.Drawing.Point(424, 6);
      this.btnCollapse.Margin = new System.Windows.Forms.Padding(0);
      this.btnCollapse.Name = "btnCollapse";
      this.btnCollapse.Size = new System.Drawing.Size(24, 24);
      this.btnCollapse.TabIndex = 2;
      this.btnCollapse.UseVisualStyleBackColor = false;
      this.btnCollapse.Visible = false;
      this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
      // 
      // white3dBox1
      // 
      this.white3dBox1.BackColor = System.Drawing.Color.White;
      this.white3dBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.white3dBox1.Location = new System.Drawing.Point(0, 36);
      this.white3dBox1.Margin = new System.Windows.Forms.Padding(0);
      this.white3dBox1.MinimumSize = new System.Drawing.Size(0, 50);
      this.white3dBox1.Name = "white3dBox1";
      this.white3dBox1.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
      // 
      // white3dBox1.PanelContent
      // 
      this.white3dBox1.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.white3dBox1.PanelContent.Location = new System.Drawing.Point(0, 0);
      this.white3dBox1.PanelContent.Name = "PanelContent";
      this.white3dBox1.PanelContent.Size = new System.Drawing.Size(447, 289);
      this.white3dBox1.PanelContent.TabIndex = 0;
      this.white3dBox1.Size = new System.Drawing.Size(448, 290);
      this.white3dBox1.TabIndex = 1;
      // 
      // ParameterCaptionContainer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.white3dBox1);
      this.Controls.Add(this.btnCollapse);
      this.DoubleBuffered = true;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "ParameterCaptionContainer";
      this.Padding = new System.Windows.Forms.Padding(0, 36, 0, 0);
      this.Size = new System.Drawing.Size(448, 326);
      this.Resize += new System.EventHandler(this.ParameterCaptionContainer_Resize);
      this.white3dBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
