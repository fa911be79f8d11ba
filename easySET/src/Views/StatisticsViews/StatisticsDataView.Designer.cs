using DorneMex.LayoutControls;
using System;

namespace easySET.Views.StatisticsViews
{
    public partial class StatisticsDataView
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the control.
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
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (StatisticsDataView));
            this.white3DBox = new White3DBox();
            this.panelLoading = new System.Windows.Forms.Panel();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.white3DBox.SuspendLayout();
            this.panelLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // white3DBox
            // 
            this.white3DBox.BackColor = System.Drawing.Color.White;
            this.white3DBox.Controls.Add(this.panelLoading);
            this.white3DBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.white3DBox.Location = new System.Drawing.Point(1, 0);
            this.white3DBox.Name = "white3DBox";
            this.white3DBox.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.white3DBox.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.white3DBox.PanelContent.Location = new System.Drawing.Point(0, 0);
            this.white3DBox.PanelContent.Name = "PanelContent";
            this.white3DBox.PanelContent.Size = new System.Drawing.Size(843, 549);
            this.white3DBox.PanelContent.TabIndex = 0;
            this.white3DBox.Size = new System.Drawing.Size(844, 550);
            this.white3DBox.TabIndex = 1;
            // 
            // panelLoading
            // 
            this.panelLoading.Controls.Add(this.pictureBoxLoading);
            this.panelLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLoading.Location = new System.Drawing.Point(0, 0);
            this.panelLoading.Name = "panelLoading";
            this.panelLoading.Size = new System.Drawing.Size(843, 549);
            this.panelLoading.TabIndex = 0;
            this.panelLoading.Resize += new System.EventHandler(this.panelLoading_Resize);
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxLoading.Image =
                ((System.Drawing.Image) (resources.GetObject("pictureBoxLoading.Image")));
            this.pictureBoxLoading.InitialImage = null;
            this.pictureBoxLoading.Location = new System.Drawing.Point(337, 174);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(128, 128);
            this.pictureBoxLoading.TabIndex = 0;
            this.pictureBoxLoading.TabStop = false;
            // 
            // StatisticsDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.white3DBox);
            this.Name = "StatisticsDataView";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 3);
            this.Size = new System.Drawing.Size(846, 553);
            this.white3DBox.ResumeLayout(false);
            this.panelLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelLoading;
        private White3DBox white3DBox;
        private System.Windows.Forms.PictureBox pictureBoxLoading;

        #endregion
    }
}
