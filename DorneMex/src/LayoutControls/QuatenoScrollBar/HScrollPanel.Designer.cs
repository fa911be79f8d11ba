namespace DorneMex.LayoutControls.QuatenoScrollBar
{
  partial class HScrollPanel
  {
    private System.ComponentModel.IContainer components = (System.ComponentModel.IContainer) null;
    private System.Windows.Forms.Panel _pnlScrollableContent;
    private QuatenoVScrollBar _quatenoVScrollBar;
    private QuatenoHScrollBar _quatenoHScrollBar;
    private System.Windows.Forms.Panel _pnlBottomScrollerWithEdge;
    private System.Windows.Forms.Panel _pnlScrollEdge;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this._pnlScrollableContent = new System.Windows.Forms.Panel();
      this._pnlBottomScrollerWithEdge = new System.Windows.Forms.Panel();
      this._quatenoHScrollBar = new QuatenoHScrollBar();
      this._pnlScrollEdge = new System.Windows.Forms.Panel();
      this._quatenoVScrollBar = new QuatenoVScrollBar();
      this._pnlBottomScrollerWithEdge.SuspendLayout();
      this.SuspendLayout();
      this._pnlScrollableContent.BackColor = System.Drawing.Color.Transparent;
      this._pnlScrollableContent.Location = new System.Drawing.Point(0, 0);
      this._pnlScrollableContent.Margin = new System.Windows.Forms.Padding(0);
      this._pnlScrollableContent.MinimumSize = new System.Drawing.Size(10, 10);
      this._pnlScrollableContent.Name = "_pnlScrollableContent";
      this._pnlScrollableContent.Size = new System.Drawing.Size(123, 130);
      this._pnlScrollableContent.TabIndex = 1;
      this._pnlBottomScrollerWithEdge.Controls.Add((System.Windows.Forms.Control) this._quatenoHScrollBar);
      this._pnlBottomScrollerWithEdge.Controls.Add((System.Windows.Forms.Control) this._pnlScrollEdge);
      this._pnlBottomScrollerWithEdge.Dock = System.Windows.Forms.DockStyle.Bottom;
      this._pnlBottomScrollerWithEdge.Location = new System.Drawing.Point(0, 178);
      this._pnlBottomScrollerWithEdge.Margin = new System.Windows.Forms.Padding(0);
      this._pnlBottomScrollerWithEdge.Name = "_pnlBottomScrollerWithEdge";
      this._pnlBottomScrollerWithEdge.Size = new System.Drawing.Size(208, 18);
      this._pnlBottomScrollerWithEdge.TabIndex = 4;
      this._quatenoHScrollBar.ChannelColor = System.Drawing.Color.FromArgb(30, 30, 30);
      this._quatenoHScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
      this._quatenoHScrollBar.LargeChange = 0;
      this._quatenoHScrollBar.LeftArrowHover = DorneMex.Properties.Resources.left_hover;
      this._quatenoHScrollBar.LeftArrowNormal = DorneMex.Properties.Resources.left_normal;
      this._quatenoHScrollBar.LeftArrowPress = DorneMex.Properties.Resources.left_press;
      this._quatenoHScrollBar.Location = new System.Drawing.Point(0, 0);
      this._quatenoHScrollBar.Margin = new System.Windows.Forms.Padding(0);
      this._quatenoHScrollBar.Maximum = 100;
      this._quatenoHScrollBar.Minimum = 0;
      this._quatenoHScrollBar.Name = "_quatenoHScrollBar";
      this._quatenoHScrollBar.RepeatInterval = 50;
      this._quatenoHScrollBar.RightArrowHover = DorneMex.Properties.Resources.right_hover;
      this._quatenoHScrollBar.RightArrowNormal = DorneMex.Properties.Resources.right_normal;
      this._quatenoHScrollBar.RightArrowPress = DorneMex.Properties.Resources.right_press;
      this._quatenoHScrollBar.Size = new System.Drawing.Size(190, 18);
      this._quatenoHScrollBar.SmallChange = 10;
      this._quatenoHScrollBar.TabIndex = 3;
      this._quatenoHScrollBar.ThumbLeftHover = DorneMex.Properties.Resources.Hori_ScrollThumb_Left_hover;
      this._quatenoHScrollBar.ThumbLeftImage = DorneMex.Properties.Resources.Hori_ScrollThumb_Left;
      this._quatenoHScrollBar.ThumbLeftPress = DorneMex.Properties.Resources.Hori_ScrollThumb_Left_press;
      this._quatenoHScrollBar.ThumbLeftSpanHover = DorneMex.Properties.Resources.Hori_ScrollThumb_Span_hover;
      this._quatenoHScrollBar.ThumbLeftSpanImage = DorneMex.Properties.Resources.Hori_ScrollThumb_Span;
      this._quatenoHScrollBar.ThumbLeftSpanPress = DorneMex.Properties.Resources.Hori_ScrollThumb_Span_press;
      this._quatenoHScrollBar.ThumbMiddleHover = DorneMex.Properties.Resources.Hori_ScrollThumb_Middle_hover;
      this._quatenoHScrollBar.ThumbMiddleImage = DorneMex.Properties.Resources.Hori_ScrollThumb_Middle;
      this._quatenoHScrollBar.ThumbMiddlePress = DorneMex.Properties.Resources.Hori_ScrollThumb_Middle_press;
      this._quatenoHScrollBar.ThumbRightHover = DorneMex.Properties.Resources.Hori_ScrollThumb_Right_hover;
      this._quatenoHScrollBar.ThumbRightImage = DorneMex.Properties.Resources.Hori_ScrollThumb_Right;
      this._quatenoHScrollBar.ThumbRightPress = DorneMex.Properties.Resources.Hori_ScrollThumb_Right_press;
      this._quatenoHScrollBar.ThumbRightSpanHover = DorneMex.Properties.Resources.Hori_ScrollThumb_Span_hover;
      this._quatenoHScrollBar.ThumbRightSpanImage = DorneMex.Properties.Resources.Hori_ScrollThumb_Span;
      this._quatenoHScrollBar.ThumbRightSpanPress = DorneMex.Properties.Resources.Hori_ScrollThumb_Span_press;
      this._quatenoHScrollBar.Value = 0;
      this._quatenoHScrollBar.Scroll += new System.EventHandler(this._quatenoHScrollBar_Scroll);
      this._quatenoHScrollBar.VisibleChanged += new System.EventHandler(this._quatenoHScrollBar_VisibleChanged);
      this._pnlScrollEdge.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
      this._pnlScrollEdge.Dock = System.Windows.Forms.DockStyle.Right;
      this._pnlScrollEdge.Location = new System.Drawing.Point(190, 0);
      this._pnlScrollEdge.Name = "_pnlScrollEdge";
      this._pnlScrollEdge.Size = new System.Drawing.Size(18, 18);
      this._pnlScrollEdge.TabIndex = 0;
      this._quatenoVScrollBar.ChannelColor = System.Drawing.Color.FromArgb(30, 30, 30);
      this._quatenoVScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
      this._quatenoVScrollBar.DownArrowHover = DorneMex.Properties.Resources.down_hover;
      this._quatenoVScrollBar.DownArrowNormal = DorneMex.Properties.Resources.down_normal;
      this._quatenoVScrollBar.DownArrowPress = DorneMex.Properties.Resources.down_press;
      this._quatenoVScrollBar.Location = new System.Drawing.Point(190, 0);
      this._quatenoVScrollBar.Margin = new System.Windows.Forms.Padding(0);
      this._quatenoVScrollBar.Maximum = 100;
      this._quatenoVScrollBar.Minimum = 0;
      this._quatenoVScrollBar.Name = "_quatenoVScrollBar";
      this._quatenoVScrollBar.RepeatInterval = 50;
      this._quatenoVScrollBar.Size = new System.Drawing.Size(18, 178);
      this._quatenoVScrollBar.SmallChange = 10;
      this._quatenoVScrollBar.TabIndex = 2;
      this._quatenoVScrollBar.ThumbBottomHover = DorneMex.Properties.Resources.ScrollBar_Bottom_hover;
      this._quatenoVScrollBar.ThumbBottomImage = DorneMex.Properties.Resources.ScrollBar_Bottom;
      this._quatenoVScrollBar.ThumbBottomPress = DorneMex.Properties.Resources.ScrollBar_Bottom_press;
      this._quatenoVScrollBar.ThumbBottomSpanHover = DorneMex.Properties.Resources.ScrollBar_Span_hover;
      this._quatenoVScrollBar.ThumbBottomSpanImage = DorneMex.Properties.Resources.ScrollBar_Span;
      this._quatenoVScrollBar.ThumbBottomSpanPress = DorneMex.Properties.Resources.ScrollBar_Span_press;
      this._quatenoVScrollBar.ThumbMiddleHover = DorneMex.Properties.Resources.ScrollBar_Middle_hover;
      this._quatenoVScrollBar.ThumbMiddleImage = DorneMex.Properties.Resources.ScrollBar_Middle;
      this._quatenoVScrollBar.ThumbMiddlePress = DorneMex.Properties.Resources.ScrollBar_Middle_press;
      this._quatenoVScrollBar.ThumbTopHover = DorneMex.Properties.Resources.ScrollBar_Top_hover;
      this._quatenoVScrollBar.ThumbTopImage = DorneMex.Properties.Resources.ScrollBar_Top;
      this._quatenoVScrollBar.ThumbTopPress = DorneMex.Properties.Resources.ScrollBar_Top_press;
      this._quatenoVScrollBar.ThumbTopSpanHover = DorneMex.Properties.Resources.ScrollBar_Span_hover;
      this._quatenoVScrollBar.ThumbTopSpanImage = DorneMex.Properties.Resources.ScrollBar_Span;
      this._quatenoVScrollBar.ThumbTopSpanPress = DorneMex.Properties.Resources.ScrollBar_Span_press;
      this._quatenoVScrollBar.UpArrowHover = DorneMex.Properties.Resources.up_hover;
      this._quatenoVScrollBar.UpArrowNormal = DorneMex.Properties.Resources.up_normal;
      this._quatenoVScrollBar.UpArrowPress = DorneMex.Properties.Resources.up_press;
      this._quatenoVScrollBar.Value = 0;
      this._quatenoVScrollBar.Scroll += new System.EventHandler(this._quatenoVScrollBar_Scroll);
      this._quatenoVScrollBar.VisibleChanged += new System.EventHandler(this._quatenoVScrollBar_VisibleChanged);
      this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
      this.Controls.Add((System.Windows.Forms.Control) this._quatenoVScrollBar);
      this.Controls.Add((System.Windows.Forms.Control) this._pnlBottomScrollerWithEdge);
      this.Controls.Add((System.Windows.Forms.Control) this._pnlScrollableContent);
      this.DoubleBuffered = true;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "HScrollPanel";
      this.Size = new System.Drawing.Size(208, 196);
      this.Resize += new System.EventHandler(this.HvScrollPanel_Resize);
      this._pnlBottomScrollerWithEdge.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
