using System.ComponentModel;
using System.Windows.Forms;

namespace easySET.Views.StartMenuViews
{
    partial class OptionPanel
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
            this.panelStrap = new System.Windows.Forms.Panel();
            this.strap = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this.panelContent = new easySET.Views.StartMenuViews.CustomOptionPanel();
            this.panelStrap.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStrap
            // 
            this.panelStrap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.panelStrap.Controls.Add(this.strap);
            this.panelStrap.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelStrap.Location = new System.Drawing.Point(0, 0);
            this.panelStrap.Margin = new System.Windows.Forms.Padding(0);
            this.panelStrap.Name = "panelStrap";
            this.panelStrap.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panelStrap.Size = new System.Drawing.Size(200, 150);
            this.panelStrap.TabIndex = 0;
            // 
            // strap
            // 
            this.strap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.strap.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.strap.Dock = System.Windows.Forms.DockStyle.Top;
            this.strap.Location = new System.Drawing.Point(0, 10);
            this.strap.Margin = new System.Windows.Forms.Padding(0);
            this.strap.Name = "strap";
            this.strap.Size = new System.Drawing.Size(200, 44);
            this.strap.TabIndex = 0;
            // 
            // panelContent
            // 
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            this.panelContent.TabIndex = 1;

            // 
            // OptionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelStrap);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OptionPanel";
            this.Size = new System.Drawing.Size(697, 150);
            this.panelStrap.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelStrap;
        private easySET.Views.StartMenuViews.SettingsView.Strap strap;
        private easySET.Views.StartMenuViews.CustomOptionPanel panelContent;
    }
}
