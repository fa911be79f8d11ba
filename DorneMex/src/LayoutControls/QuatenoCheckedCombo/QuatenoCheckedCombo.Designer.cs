namespace DorneMex.LayoutControls.QuatenoCheckedCombo
{
    partial class QuatenoCheckedCombo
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // QuatenoCheckedCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "QuatenoCheckedCombo";
            this.Size = new System.Drawing.Size(153, 26);
            this.EnabledChanged += new System.EventHandler(this.On_QuatenoCheckedCombo_EnabledChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.On_QuatenoCheckedCombo_MouseDown);
            this.MouseLeave += new System.EventHandler(this.On_QuatenoCheckedCombo_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.On_QuatenoCheckedCombo_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
