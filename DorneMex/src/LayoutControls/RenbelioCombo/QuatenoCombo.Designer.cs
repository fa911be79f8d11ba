namespace DorneMex.LayoutControls.RenbelioCombo
{
    partial class QuatenoCombo
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The popup is no child of the combo: it goes with it.
            if (disposing)
                _animatedPopup.Dispose();
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // QuatenoCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "QuatenoCombo";
            this.Size = new System.Drawing.Size(153, 26);
            this.EnabledChanged += new System.EventHandler(this.On_QuatenoCombo_EnabledChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.On_QuatenoCombo_MouseDown);
            this.MouseLeave += new System.EventHandler(this.On_QuatenoCombo_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.On_QuatenoCombo_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
