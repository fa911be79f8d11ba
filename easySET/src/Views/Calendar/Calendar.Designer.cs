namespace easySET.Views.Calendar
{
    partial class Calendar
    {
        /// <summary>
        /// Benötigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            hCheckedTreeCalendar = new DorneMex.LayoutControls.QuatenoTreeView.HSortedCheckedTree();
            SuspendLayout();
            // 
            // hCheckedTreeCalendar
            // 
            hCheckedTreeCalendar.BackColor = System.Drawing.Color.Transparent;
            hCheckedTreeCalendar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            hCheckedTreeCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            hCheckedTreeCalendar.FolderTextColorChecked = System.Drawing.Color.Empty;
            hCheckedTreeCalendar.FolderTextColorDisabled = System.Drawing.Color.Empty;
            hCheckedTreeCalendar.FolderTextColorHover = System.Drawing.Color.Empty;
            hCheckedTreeCalendar.FolderTextColorUnchecked = System.Drawing.Color.Empty;
            hCheckedTreeCalendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            hCheckedTreeCalendar.Location = new System.Drawing.Point(10, 15);
            hCheckedTreeCalendar.Margin = new System.Windows.Forms.Padding(0);
            hCheckedTreeCalendar.Name = "hCheckedTreeCalendar";
            hCheckedTreeCalendar.NonFolderTextColorChecked = System.Drawing.Color.Empty;
            hCheckedTreeCalendar.NonFolderTextColorDisabled = System.Drawing.Color.Empty;
            hCheckedTreeCalendar.NonFolderTextColorHover = System.Drawing.Color.Empty;
            hCheckedTreeCalendar.NonFolderTextColorUnchecked = System.Drawing.Color.Empty;
            hCheckedTreeCalendar.Size = new System.Drawing.Size(133, 116);
            hCheckedTreeCalendar.TabIndex = 3;
            // 
            // Calendar
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(hCheckedTreeCalendar);
            DoubleBuffered = true;
            Margin = new System.Windows.Forms.Padding(0);
            Name = "Calendar";
            Padding = new System.Windows.Forms.Padding(10, 15, 5, 15);
            Size = new System.Drawing.Size(148, 146);
            ResumeLayout(false);
        }

        #endregion

        private DorneMex.LayoutControls.QuatenoTreeView.HSortedCheckedTree hCheckedTreeCalendar;
    }
}
