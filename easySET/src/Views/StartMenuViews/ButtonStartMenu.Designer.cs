namespace easySET.Views.StartMenuViews
{
    partial class ButtonStartMenu
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Alle verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            // ButtonStartMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ButtonStartMenu";
            this.Size = new System.Drawing.Size(157, 36);
            this.EnabledChanged += new System.EventHandler(this.ButtonStartMenu_EnabledChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonStartMenu_MouseDown);
            this.MouseEnter += new System.EventHandler(this.ButtonStartMenu_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ButtonStartMenu_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonStartMenu_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
