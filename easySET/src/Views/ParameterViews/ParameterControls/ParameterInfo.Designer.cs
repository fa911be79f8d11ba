namespace easySET.Views.ParameterViews.ParameterControls
{
    partial class ParameterInfo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterInfo));
            this._lblName = new System.Windows.Forms.Label();
            this._pnlUnit = new System.Windows.Forms.Panel();
            this._lblUnit = new System.Windows.Forms.Label();
            this._hLabelBox = new DorneMex.LayoutControls.HLabelBox();
            this._pnlUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblName
            // 
            this._lblName.AutoEllipsis = true;
            this._lblName.BackColor = System.Drawing.Color.Transparent;
            this._lblName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblName.Location = new System.Drawing.Point(5, 3);
            this._lblName.Margin = new System.Windows.Forms.Padding(0);
            this._lblName.Name = "_lblName";
            this._lblName.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this._lblName.Size = new System.Drawing.Size(105, 26);
            this._lblName.TabIndex = 1;
            this._lblName.Tag = "Name";
            this._lblName.Text = "ParaName";
            // 
            // _pnlUnit
            // 
            this._pnlUnit.BackColor = System.Drawing.Color.White;
            this._pnlUnit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_pnlUnit.BackgroundImage")));
            this._pnlUnit.Controls.Add(this._lblUnit);
            this._pnlUnit.Location = new System.Drawing.Point(280, 3);
            this._pnlUnit.Margin = new System.Windows.Forms.Padding(0);
            this._pnlUnit.MaximumSize = new System.Drawing.Size(43, 26);
            this._pnlUnit.Name = "_pnlUnit";
            this._pnlUnit.Size = new System.Drawing.Size(43, 26);
            this._pnlUnit.TabIndex = 6;
            this._pnlUnit.Tag = "Other";
            // 
            // _lblUnit
            // 
            this._lblUnit.BackColor = System.Drawing.Color.Transparent;
            this._lblUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblUnit.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblUnit.ForeColor = System.Drawing.Color.White;
            this._lblUnit.Location = new System.Drawing.Point(0, 0);
            this._lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this._lblUnit.Name = "_lblUnit";
            this._lblUnit.Size = new System.Drawing.Size(43, 26);
            this._lblUnit.TabIndex = 0;
            this._lblUnit.Text = "Unit";
            this._lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _hLabelBox
            // 
            this._hLabelBox.Location = new System.Drawing.Point(113, 3);
            this._hLabelBox.Name = "_hLabelBox";
            this._hLabelBox.Size = new System.Drawing.Size(160, 26);
            this._hLabelBox.TabIndex = 7;
            this._hLabelBox.Tag = "";
            this._hLabelBox.Text = "value";
            // 
            // ParameterInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._hLabelBox);
            this.Controls.Add(this._pnlUnit);
            this.Controls.Add(this._lblName);
            this.Name = "ParameterInfo";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Size = new System.Drawing.Size(345, 32);
            this._pnlUnit.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.Panel _pnlUnit;
        private System.Windows.Forms.Label _lblUnit;
        private DorneMex.LayoutControls.HLabelBox _hLabelBox;
    }
}
