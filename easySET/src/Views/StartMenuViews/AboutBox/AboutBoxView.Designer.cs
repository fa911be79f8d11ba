using System.Drawing;
using System.Windows.Forms;
using easySET.Properties;
using DorneMex.LayoutControls;
using TaldaLix.Translation;
using DorneMex.QuatenoForm;

namespace easySET.Views.StartMenuViews.AboutBox
{
    partial class AboutBoxView
    {
        private System.ComponentModel.IContainer components = null;
        private HFeedLine _hFeedLine;
        private PictureBox pictureBoxLogo;
        private Label labelVersion;
        private PictureBox pictureBoxQuatenoLogo;
        private Label labelCopyright;
        private Label labelAddressBold;
        private Label labelAddress;
        private HBorderPanel panelGrey;
        private PictureBox pictureBoxEasySet;
        private LinkLabel linkLabelQuateno;
        private SkinningManager skinningManager1;
        private LinkLabel linkLabelUpdate;
        private PictureBox pictureBoxCE;
        private PictureBox pictureBoxManual;
        private Panel panel1;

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

        private void InitializeComponent()
        {
            panelGrey = new HBorderPanel();
            panel1 = new Panel();
            linkLabelUpdate = new LinkLabel();
            labelVersion = new Label();
            pictureBoxManual = new PictureBox();
            pictureBoxCE = new PictureBox();
            linkLabelQuateno = new LinkLabel();
            pictureBoxEasySet = new PictureBox();
            pictureBoxLogo = new PictureBox();
            labelAddress = new Label();
            labelAddressBold = new Label();
            labelCopyright = new Label();
            pictureBoxQuatenoLogo = new PictureBox();
            _hFeedLine = new HFeedLine();
            skinningManager1 = new SkinningManager();
            panelGrey.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxManual).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxCE).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxEasySet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxQuatenoLogo).BeginInit();
            SuspendLayout();
            // 
            // panelGrey
            // 
            panelGrey.BackColor = Color.WhiteSmoke;
            panelGrey.BorderColor = Color.FromArgb(234, 234, 234);
            panelGrey.Controls.Add(panel1);
            panelGrey.Controls.Add(pictureBoxManual);
            panelGrey.Controls.Add(pictureBoxCE);
            panelGrey.Controls.Add(linkLabelQuateno);
            panelGrey.Controls.Add(pictureBoxEasySet);
            panelGrey.Controls.Add(pictureBoxLogo);
            panelGrey.Controls.Add(labelAddress);
            panelGrey.Controls.Add(labelAddressBold);
            panelGrey.Controls.Add(labelCopyright);
            panelGrey.Controls.Add(pictureBoxQuatenoLogo);
            panelGrey.Dock = DockStyle.Bottom;
            panelGrey.Location = new Point(0, 15);
            panelGrey.Margin = new Padding(1);
            panelGrey.Name = "panelGrey";
            panelGrey.Size = new Size(464, 240);
            panelGrey.TabIndex = 9;
            // 
            // panel1
            // 
            panel1.Controls.Add(linkLabelUpdate);
            panel1.Controls.Add(labelVersion);
            panel1.Location = new Point(12, 167);
            panel1.Name = "panel1";
            panel1.Size = new Size(178, 70);
            panel1.TabIndex = 14;
            // 
            // linkLabelUpdate
            // 
            linkLabelUpdate.ActiveLinkColor = Color.Blue;
            linkLabelUpdate.DisabledLinkColor = Color.Blue;
            linkLabelUpdate.Dock = DockStyle.Top;
            linkLabelUpdate.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            linkLabelUpdate.ForeColor = Color.Blue;
            linkLabelUpdate.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLabelUpdate.LinkColor = Color.Blue;
            linkLabelUpdate.Location = new Point(0, 38);
            linkLabelUpdate.Name = "linkLabelUpdate";
            linkLabelUpdate.Size = new Size(178, 22);
            linkLabelUpdate.TabIndex = 11;
            linkLabelUpdate.TabStop = true;
            linkLabelUpdate.Text = "Update available";
            linkLabelUpdate.TextAlign = ContentAlignment.TopCenter;
            linkLabelUpdate.Visible = false;
            linkLabelUpdate.VisitedLinkColor = Color.Blue;
            linkLabelUpdate.LinkClicked += linkLabelUpdate_LinkClicked;
            // 
            // labelVersion
            // 
            labelVersion.Dock = DockStyle.Top;
            labelVersion.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelVersion.ForeColor = Color.FromArgb(44, 44, 44);
            labelVersion.Location = new Point(0, 0);
            labelVersion.Name = "labelVersion";
            labelVersion.RightToLeft = RightToLeft.No;
            labelVersion.Size = new Size(178, 38);
            labelVersion.TabIndex = 4;
            labelVersion.Text = "Version 1.1.12345.123456 Beta";
            labelVersion.TextAlign = ContentAlignment.TopCenter;
            // 
            // pictureBoxManual
            // 
            pictureBoxManual.BackgroundImage = Resources.Symbol_Handbuch_lesen_klein;
            pictureBoxManual.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBoxManual.Location = new Point(199, 193);
            pictureBoxManual.Margin = new Padding(0);
            pictureBoxManual.Name = "pictureBoxManual";
            pictureBoxManual.Size = new Size(30, 30);
            pictureBoxManual.TabIndex = 13;
            pictureBoxManual.TabStop = false;
            // 
            // pictureBoxCE
            // 
            pictureBoxCE.Image = Resources.CE_0123;
            pictureBoxCE.Location = new Point(248, 194);
            pictureBoxCE.Margin = new Padding(0);
            pictureBoxCE.Name = "pictureBoxCE";
            pictureBoxCE.Size = new Size(66, 29);
            pictureBoxCE.TabIndex = 12;
            pictureBoxCE.TabStop = false;
            // 
            // linkLabelQuateno
            // 
            linkLabelQuateno.ActiveLinkColor = Color.FromArgb(44, 44, 44);
            linkLabelQuateno.AutoSize = true;
            linkLabelQuateno.DisabledLinkColor = Color.FromArgb(44, 44, 44);
            linkLabelQuateno.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            linkLabelQuateno.ForeColor = Color.FromArgb(44, 44, 44);
            linkLabelQuateno.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLabelQuateno.LinkColor = Color.FromArgb(44, 44, 44);
            linkLabelQuateno.Location = new Point(196, 164);
            linkLabelQuateno.Name = "linkLabelQuateno";
            linkLabelQuateno.Size = new Size(155, 17);
            linkLabelQuateno.TabIndex = 10;
            linkLabelQuateno.TabStop = true;
            linkLabelQuateno.Text = "www.vendor-site.example";
            linkLabelQuateno.VisitedLinkColor = Color.FromArgb(44, 44, 44);
            linkLabelQuateno.LinkClicked += linkLabelQuateno_LinkClicked;
            // 
            // pictureBoxEasySet
            // 
            pictureBoxEasySet.Image = Resources.easySet_86px;
            pictureBoxEasySet.Location = new Point(53, 139);
            pictureBoxEasySet.Margin = new Padding(0);
            pictureBoxEasySet.Name = "pictureBoxEasySet";
            pictureBoxEasySet.Size = new Size(86, 25);
            pictureBoxEasySet.TabIndex = 9;
            pictureBoxEasySet.TabStop = false;
            // 
            // pictureBoxLogo
            // 
            pictureBoxLogo.Image = Resources.EasySetLogo_120px;
            pictureBoxLogo.Location = new Point(37, 16);
            pictureBoxLogo.Margin = new Padding(0);
            pictureBoxLogo.Name = "pictureBoxLogo";
            pictureBoxLogo.Size = new Size(120, 120);
            pictureBoxLogo.TabIndex = 1;
            pictureBoxLogo.TabStop = false;
            // 
            // labelAddress
            // 
            labelAddress.AutoSize = true;
            labelAddress.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelAddress.ForeColor = Color.FromArgb(44, 44, 44);
            labelAddress.Location = new Point(196, 126);
            labelAddress.Name = "labelAddress";
            labelAddress.Size = new Size(181, 34);
            labelAddress.TabIndex = 8;
            labelAddress.Text = "Sample Street 1        \r\n12345 Sampletown, Germany";
            // 
            // labelAddressBold
            // 
            labelAddressBold.AutoSize = true;
            labelAddressBold.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelAddressBold.ForeColor = Color.FromArgb(44, 44, 44);
            labelAddressBold.Location = new Point(196, 105);
            labelAddressBold.Name = "labelAddressBold";
            labelAddressBold.Size = new Size(137, 17);
            labelAddressBold.TabIndex = 7;
            labelAddressBold.Text = "SAMPLE VENDOR GmbH";
            // 
            // labelCopyright
            // 
            labelCopyright.AutoSize = true;
            labelCopyright.Font = new Font("Segoe UI Symbol", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelCopyright.ForeColor = Color.FromArgb(44, 44, 44);
            labelCopyright.Location = new Point(196, 79);
            labelCopyright.Name = "labelCopyright";
            labelCopyright.Size = new Size(254, 17);
            labelCopyright.TabIndex = 6;
            labelCopyright.Text = "Copyright © 2021 Alle Rechte vorbehalten";
            // 
            // pictureBoxQuatenoLogo
            // 
            pictureBoxQuatenoLogo.Image = Resources.Logo_Quateno_160px;
            pictureBoxQuatenoLogo.Location = new Point(199, 16);
            pictureBoxQuatenoLogo.Margin = new Padding(0);
            pictureBoxQuatenoLogo.Name = "pictureBoxQuatenoLogo";
            pictureBoxQuatenoLogo.Size = new Size(160, 53);
            pictureBoxQuatenoLogo.TabIndex = 5;
            pictureBoxQuatenoLogo.TabStop = false;
            // 
            // _hFeedLine
            // 
            _hFeedLine.BackColor = Color.Transparent;
            _hFeedLine.Dock = DockStyle.Bottom;
            _hFeedLine.ForeColor = Color.White;
            _hFeedLine.Location = new Point(0, 255);
            _hFeedLine.Margin = new Padding(0);
            _hFeedLine.Name = "_hFeedLine";
            _hFeedLine.Size = new Size(464, 26);
            _hFeedLine.TabIndex = 0;
            // 
            // skinningManager1
            // 
            skinningManager1.ParentForm = this;
            // 
            // AboutBoxView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(253, 253, 253);
            ClientSize = new Size(464, 281);
            Controls.Add(panelGrey);
            Controls.Add(_hFeedLine);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MaximumSize = new Size(480, 320);
            MinimizeBox = false;
            MinimumSize = new Size(480, 320);
            Name = "AboutBoxView";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            panelGrey.ResumeLayout(false);
            panelGrey.PerformLayout();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBoxManual).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxCE).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxEasySet).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogo).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxQuatenoLogo).EndInit();
            ResumeLayout(false);
        }
    }
}
