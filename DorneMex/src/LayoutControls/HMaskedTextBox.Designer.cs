namespace DorneMex.LayoutControls
{
    partial class HMaskedTextBox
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
            this.components = new System.ComponentModel.Container();
            this._maskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._pnlErrorProvider = new System.Windows.Forms.Panel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // _maskedTextBox
            // 
            this._maskedTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this._maskedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._maskedTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._maskedTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._maskedTextBox.ForeColor = System.Drawing.Color.DimGray;
            this._maskedTextBox.Location = new System.Drawing.Point(4, 8);
            this._maskedTextBox.Margin = new System.Windows.Forms.Padding(0);
            this._maskedTextBox.Name = "_maskedTextBox";
            this._maskedTextBox.Size = new System.Drawing.Size(133, 15);
            this._maskedTextBox.TabIndex = 0;
            this._maskedTextBox.Text = "value";
            this._maskedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._maskedTextBox.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this._maskedTextBox_MaskInputRejected);
            this._maskedTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._maskedTextBox_KeyPress);
            this._maskedTextBox.Leave += new System.EventHandler(this._maskedTextBox_Leave);
            // 
            // _pnlErrorProvider
            // 
            this._pnlErrorProvider.BackColor = System.Drawing.Color.Transparent;
            this._pnlErrorProvider.Dock = System.Windows.Forms.DockStyle.Right;
            this._pnlErrorProvider.Location = new System.Drawing.Point(117, 0);
            this._pnlErrorProvider.Name = "_pnlErrorProvider";
            this._pnlErrorProvider.Size = new System.Drawing.Size(20, 8);
            this._pnlErrorProvider.TabIndex = 3;
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkRate = 1000;
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // HMaskedTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._pnlErrorProvider);
            this.Controls.Add(this._maskedTextBox);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HMaskedTextBox";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 5, 3);
            this.Size = new System.Drawing.Size(167, 26);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MaskedTextBox _maskedTextBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel _pnlErrorProvider;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
