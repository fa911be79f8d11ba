using easySET.Views.ParameterViews.ParameterControls;
using TaldaLix.Translation;
using System.Drawing;
namespace easySET.Views.StatisticsViews
{
    partial class ComplianceView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private OpenDoorsCombo comboDaysRange;
        private System.Windows.Forms.Label labelDate;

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
            comboDaysRange = new OpenDoorsCombo();
            labelDate = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // comboDaysRange
            // 
            comboDaysRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            comboDaysRange.BackColor = System.Drawing.Color.Transparent;
            comboDaysRange.DisabledBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            comboDaysRange.DisabledTextColor = System.Drawing.Color.FromArgb(119, 119, 119);
            comboDaysRange.EnabledBackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            comboDaysRange.EnabledTextColor = System.Drawing.Color.FromArgb(44, 44, 44);
            comboDaysRange.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            comboDaysRange.Location = new System.Drawing.Point(30, 29);
            comboDaysRange.Margin = new System.Windows.Forms.Padding(0);
            comboDaysRange.Name = "comboDaysRange";
            comboDaysRange.SelectedIndex = -1;
            comboDaysRange.ShowOrangeBorder = false;
            comboDaysRange.Size = new System.Drawing.Size(236, 26);
            comboDaysRange.TabIndex = 3;
            comboDaysRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDate
            // 
            labelDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            labelDate.Location = new System.Drawing.Point(0, 6);
            labelDate.Name = "labelDate";
            labelDate.Size = new System.Drawing.Size(300, 23);
            labelDate.TabIndex = 2;
            labelDate.Text = "17.10.2018";
            labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComplianceView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(comboDaysRange);
            Controls.Add(labelDate);
            Name = "ComplianceView";
            Size = new System.Drawing.Size(300, 459);
            ResumeLayout(false);

        }

        #endregion
    }
}
