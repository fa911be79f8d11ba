using System.Windows.Forms;

namespace easySET.Views.ParameterViews.ParameterControls
{
    partial class ParameterCombo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new Label();
            this._lblUnit = new System.Windows.Forms.Label();
            this._pnlUnit = new System.Windows.Forms.Panel();
            this.quatenoCombo1 = new global::DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo();
            this._pnlUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblName.Location = new System.Drawing.Point(5, 3);
            this.lblName.Margin = new System.Windows.Forms.Padding(0);
            this.lblName.Name = "lblName";
            this.lblName.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblName.Size = new System.Drawing.Size(105, 26);
            this.lblName.TabIndex = 0;
            this.lblName.Tag = "Name";
            this.lblName.Text = "ParaNameCombo";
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
            // _pnlUnit
            // 
            this._pnlUnit.BackgroundImage = global::easySET.Properties.Resources.Para_Einheit;
            this._pnlUnit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._pnlUnit.Controls.Add(this._lblUnit);
            this._pnlUnit.Location = new System.Drawing.Point(286, 3);
            this._pnlUnit.Margin = new System.Windows.Forms.Padding(0);
            this._pnlUnit.MaximumSize = new System.Drawing.Size(50, 26);
            this._pnlUnit.Name = "_pnlUnit";
            this._pnlUnit.Size = new System.Drawing.Size(50, 26);
            this._pnlUnit.TabIndex = 4;
            this._pnlUnit.Tag = "Other";
            // 
            // quatenoCombo1
            // 
            this.quatenoCombo1.BackColor = System.Drawing.Color.Transparent;
            this.quatenoCombo1.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.quatenoCombo1.DisabledTextColor = System.Drawing.Color.Gray;
            this.quatenoCombo1.EnabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.quatenoCombo1.EnabledTextColor = System.Drawing.Color.Empty;
            this.quatenoCombo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.quatenoCombo1.Location = new System.Drawing.Point(126, 3);
            this.quatenoCombo1.Margin = new System.Windows.Forms.Padding(0);
            this.quatenoCombo1.Name = "quatenoCombo1";
            this.quatenoCombo1.SelectedIndex = -1;
            this.quatenoCombo1.ShowOrangeBorder = false;
            this.quatenoCombo1.Size = new System.Drawing.Size(160, 26);
            this.quatenoCombo1.TabIndex = 3;
            this.quatenoCombo1.Tag = "DataControl";
            this.quatenoCombo1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ParameterCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._pnlUnit);
            this.Controls.Add(this.quatenoCombo1);
            this.Controls.Add(this.lblName);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ParameterCombo";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Size = new System.Drawing.Size(353, 32);
            this._pnlUnit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Label lblName;
        private Label _lblUnit;
        private DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo quatenoCombo1;
        private Panel _pnlUnit;
    }
}
