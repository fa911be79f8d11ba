namespace easySET.Views.ParameterViews.ParameterControls
{
    partial class ParameterTextBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeRegisterListener();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._lblName = new System.Windows.Forms.Label();
            this._pnlUnit = new DorneMex.LayoutControls.PanelDoubleBuffered();
            this._lblUnit = new System.Windows.Forms.Label();
            this._hTextBox = new DorneMex.LayoutControls.HTextBox();
            this._pnlReset = new DorneMex.LayoutControls.PanelDoubleBuffered();
            this._pnlOther = new DorneMex.LayoutControls.PanelDoubleBuffered();
            this._pnlUnit.SuspendLayout();
            this._pnlOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblName
            // 
            this._lblName.AutoEllipsis = true;
            this._lblName.BackColor = System.Drawing.Color.White;
            this._lblName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblName.ForeColor = System.Drawing.Color.DarkGray;
            this._lblName.Location = new System.Drawing.Point(5, 3);
            this._lblName.Margin = new System.Windows.Forms.Padding(0);
            this._lblName.Name = "lblName";
            this._lblName.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this._lblName.Size = new System.Drawing.Size(105, 26);
            this._lblName.TabIndex = 0;
            this._lblName.Tag = "Name";
            this._lblName.Text = "ParaNameTextBox";
            // 
            // _pnlUnit
            // 
            this._pnlUnit.BackColor = System.Drawing.Color.White;
            this._pnlUnit.BackgroundImage = global::easySET.Properties.Resources.Para_Einheit;
            this._pnlUnit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._pnlUnit.Controls.Add(this._lblUnit);
            this._pnlUnit.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlUnit.Location = new System.Drawing.Point(0, 0);
            this._pnlUnit.Margin = new System.Windows.Forms.Padding(0);
            this._pnlUnit.MaximumSize = new System.Drawing.Size(50, 26);
            this._pnlUnit.MinimumSize = new System.Drawing.Size(50, 26);
            this._pnlUnit.Name = "_pnlUnit";
            this._pnlUnit.Size = new System.Drawing.Size(50, 26);
            this._pnlUnit.TabIndex = 5;
            // 
            // _lblUnit
            // 
            this._lblUnit.BackColor = System.Drawing.Color.Transparent;
            this._lblUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblUnit.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblUnit.ForeColor = System.Drawing.Color.White;
            this._lblUnit.Location = new System.Drawing.Point(0, 0);
            this._lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this._lblUnit.Name = "_lblUnit";
            this._lblUnit.Size = new System.Drawing.Size(50, 26);
            this._lblUnit.TabIndex = 0;
            this._lblUnit.Text = "Unit";
            this._lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _hTextBox
            // 
            this._hTextBox.AlignBackgroundMarker = false;
            this._hTextBox.BackColor = System.Drawing.Color.White;
            this._hTextBox.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._hTextBox.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this._hTextBox.EnabledTextColor = System.Drawing.Color.DarkGray;
            this._hTextBox.Error = false;
            this._hTextBox.ErrorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this._hTextBox.ForeColor = System.Drawing.Color.DarkGray;
            this._hTextBox.Location = new System.Drawing.Point(126, 3);
            this._hTextBox.Margin = new System.Windows.Forms.Padding(0);
            this._hTextBox.MinimumSize = new System.Drawing.Size(100, 0);
            this._hTextBox.Name = "_hTextBox";
            this._hTextBox.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this._hTextBox.Padding = new System.Windows.Forms.Padding(5, 0, 5, 3);
            this._hTextBox.PasswordChar = '\0';
            this._hTextBox.Size = new System.Drawing.Size(160, 26);
            this._hTextBox.TabIndex = 6;
            this._hTextBox.Tag = "DataControl";
            this._hTextBox.TextBoxCausesValidation = true;
            this._hTextBox.UseSystemPasswordChar = false;
            // 
            // _pnlReset
            // 
            this._pnlReset.BackColor = System.Drawing.Color.White;
            this._pnlReset.BackgroundImage = global::easySET.Properties.Resources.reset_trash_normal;
            this._pnlReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._pnlReset.Cursor = System.Windows.Forms.Cursors.Default;
            this._pnlReset.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlReset.Location = new System.Drawing.Point(50, 0);
            this._pnlReset.Margin = new System.Windows.Forms.Padding(0);
            this._pnlReset.MaximumSize = new System.Drawing.Size(25, 26);
            this._pnlReset.MinimumSize = new System.Drawing.Size(25, 26);
            this._pnlReset.Name = "_pnlReset";
            this._pnlReset.Size = new System.Drawing.Size(25, 26);
            this._pnlReset.TabIndex = 7;
            this._pnlReset.MouseClick += new System.Windows.Forms.MouseEventHandler(this._pnlReset_MouseClick);
            this._pnlReset.MouseLeave += new System.EventHandler(this._pnlReset_MouseLeave);
            this._pnlReset.MouseHover += new System.EventHandler(this._pnlReset_MouseHover);
            // 
            // _pnlOther
            // 
            this._pnlOther.BackColor = System.Drawing.Color.White;
            this._pnlOther.Controls.Add(this._pnlReset);
            this._pnlOther.Controls.Add(this._pnlUnit);
            this._pnlOther.Location = new System.Drawing.Point(286, 3);
            this._pnlOther.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOther.Name = "_pnlOther";
            this._pnlOther.Size = new System.Drawing.Size(75, 26);
            this._pnlOther.TabIndex = 8;
            // 
            // ParameterTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._pnlOther);
            this.Controls.Add(this._hTextBox);
            this.Controls.Add(this._lblName);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ParameterTextBox";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Size = new System.Drawing.Size(365, 32);
            this._pnlUnit.ResumeLayout(false);
            this._pnlOther.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.Label _lblUnit;
        private DorneMex.LayoutControls.HTextBox _hTextBox;
        private DorneMex.LayoutControls.PanelDoubleBuffered _pnlUnit;
        private DorneMex.LayoutControls.PanelDoubleBuffered _pnlReset;
        private DorneMex.LayoutControls.PanelDoubleBuffered _pnlOther;
    }
}
