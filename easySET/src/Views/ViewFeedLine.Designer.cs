namespace easySET.Views
{
    partial class ViewFeedLine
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
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxLoadingBar = new System.Windows.Forms.PictureBox();
            this.LblLoadingBar = new System.Windows.Forms.Label();
            this.pnlLoadingBar = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingBar)).BeginInit();
            this.pnlLoadingBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxLoadingBar
            // 
            this.pictureBoxLoadingBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxLoadingBar.Image = global::easySET.Properties.Resources.Ladeanzeige_198x21;
            this.pictureBoxLoadingBar.Location = new System.Drawing.Point(266, 0);
            this.pictureBoxLoadingBar.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxLoadingBar.MaximumSize = new System.Drawing.Size(200, 20);
            this.pictureBoxLoadingBar.MinimumSize = new System.Drawing.Size(0, 20);
            this.pictureBoxLoadingBar.Name = "pictureBoxLoadingBar";
            this.pictureBoxLoadingBar.Size = new System.Drawing.Size(200, 20);
            this.pictureBoxLoadingBar.TabIndex = 0;
            this.pictureBoxLoadingBar.TabStop = false;
            // 
            // LblLoadingBar
            // 
            this.LblLoadingBar.AutoSize = true;
            this.LblLoadingBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.LblLoadingBar.Location = new System.Drawing.Point(262, 0);
            this.LblLoadingBar.Name = "LblLoadingBar";
            this.LblLoadingBar.Padding = new System.Windows.Forms.Padding(0, 3, 4, 0);
            this.LblLoadingBar.Size = new System.Drawing.Size(4, 16);
            this.LblLoadingBar.TabIndex = 1;
            this.LblLoadingBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlLoadingBar
            // 
            this.pnlLoadingBar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right;
            this.pnlLoadingBar.Controls.Add(this.LblLoadingBar);
            this.pnlLoadingBar.Controls.Add(this.pictureBoxLoadingBar);
            this.pnlLoadingBar.Location = new System.Drawing.Point(31, 3);
            this.pnlLoadingBar.MaximumSize = new System.Drawing.Size(466, 0);
            this.pnlLoadingBar.MinimumSize = new System.Drawing.Size(200, 20);
            this.pnlLoadingBar.Name = "pnlLoadingBar";
            this.pnlLoadingBar.Size = new System.Drawing.Size(466, 20);
            this.pnlLoadingBar.TabIndex = 2;
            // 
            // ViewFeedLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlLoadingBar);
            this.Name = "ViewFeedLine";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.Size = new System.Drawing.Size(500, 26);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ViewFeedLine_MouseClick);
            this.MouseLeave += new System.EventHandler(this.ViewFeedLine_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FeedLine_MouseMove);
            this.Resize += new System.EventHandler(this.ViewFeedLine_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoadingBar)).EndInit();
            this.pnlLoadingBar.ResumeLayout(false);
            this.pnlLoadingBar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxLoadingBar;
        private System.Windows.Forms.Label LblLoadingBar;
        private System.Windows.Forms.Panel pnlLoadingBar;



    }
}
