namespace easySET.Views.ContinuousDataViews
{
    partial class CurveEventInfoView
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
            this._curveInfoViewName = new CurveInfoViewName();
            this.SuspendLayout();
            // 
            // _curveInfoViewName
            // 
            this._curveInfoViewName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this._curveInfoViewName.Dock = System.Windows.Forms.DockStyle.Left;
            this._curveInfoViewName.Location = new System.Drawing.Point(0, 0);
            this._curveInfoViewName.Margin = new System.Windows.Forms.Padding(0);
            this._curveInfoViewName.MinimumSize = new System.Drawing.Size(0, 16);
            this._curveInfoViewName.Name = "_curveInfoViewName";
            this._curveInfoViewName.Size = new System.Drawing.Size(200, 20);
            this._curveInfoViewName.TabIndex = 1;
            // 
            // CurveEventInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._curveInfoViewName);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(0, 20);
            this.Name = "CurveEventInfoView";
            this.Size = new System.Drawing.Size(537, 20);
            this.ResumeLayout(false);
        }

        private CurveInfoViewName _curveInfoViewName;
    }
}
