namespace DorneMex.LayoutControls
{
    partial class HSlider
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HSlider";
            this.Size = new System.Drawing.Size(250, 30);
            this.EnabledChanged += new System.EventHandler(this.On_HSlider_EnabledChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.On_HSlider_MouseDown);
            this.MouseEnter += new System.EventHandler(this.On_HSlider_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.On_HSlider_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.On_HSlider_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.On_HSlider_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
