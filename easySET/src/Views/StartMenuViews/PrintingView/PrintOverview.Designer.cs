namespace easySET.Views.StartMenuViews.PrintingView
{
    partial class PrintOverview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DorneMex.LayoutControls.HCaption _hCaption;
        private DorneMex.LayoutControls.QuatenoButton _btnArrowLeft;
        private DorneMex.LayoutControls.QuatenoButton _btnArrowRight;
        private DorneMex.LayoutControls.HTextBox _hTBoxPrevNumber;
        private System.Windows.Forms.Label _lblPageTill;
        private DorneMex.LayoutControls.HSlider _hSliderZoom;
        private DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel _overViewScrollPanel;
        private OverviewPage _overviewPage;
        private DorneMex.LayoutControls.QuatenoButton _btnAutoZoomButton;
        private DorneMex.LayoutControls.InnerForm _pnlPlaceholder;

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
            this._lblPageTill = new System.Windows.Forms.Label();
            this._pnlPlaceholder = new DorneMex.LayoutControls.InnerForm();
            this._btnAutoZoomButton = new DorneMex.LayoutControls.QuatenoButton();
            this._overViewScrollPanel = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            this._hSliderZoom = new DorneMex.LayoutControls.HSlider();
            this._hTBoxPrevNumber = new DorneMex.LayoutControls.HTextBox();
            this._btnArrowRight = new DorneMex.LayoutControls.QuatenoButton();
            this._btnArrowLeft = new DorneMex.LayoutControls.QuatenoButton();
            this._hCaption = new DorneMex.LayoutControls.HCaption();
            this._overviewPage = new easySET.Views.StartMenuViews.PrintingView.OverviewPage();
            this.SuspendLayout();
            // 
            // _lblPageTill
            // 
            this._lblPageTill.AutoSize = true;
            this._lblPageTill.BackColor = System.Drawing.Color.Transparent;
            this._lblPageTill.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPageTill.ForeColor = System.Drawing.Color.White;
            this._lblPageTill.Location = new System.Drawing.Point(172, 6);
            this._lblPageTill.Margin = new System.Windows.Forms.Padding(0);
            this._lblPageTill.Name = "_lblPageTill";
            this._lblPageTill.Padding = new System.Windows.Forms.Padding(2, 5, 0, 0);
            this._lblPageTill.Size = new System.Drawing.Size(42, 21);
            this._lblPageTill.TabIndex = 4;
            this._lblPageTill.Text = "von 5";
            // 
            // _pnlPlaceholder
            // 
            this._pnlPlaceholder.BackColor = System.Drawing.Color.Transparent;
            this._pnlPlaceholder.DrawFrame = false;
            this._pnlPlaceholder.Location = new System.Drawing.Point(508, 0);
            this._pnlPlaceholder.Margin = new System.Windows.Forms.Padding(0);
            this._pnlPlaceholder.Name = "_pnlPlaceholder";
            this._pnlPlaceholder.Size = new System.Drawing.Size(21, 36);
            this._pnlPlaceholder.TabIndex = 10;
            // 
            // _btnAutoZoomButton
            // 
            this._btnAutoZoomButton.BackColor = System.Drawing.Color.Transparent;
            this._btnAutoZoomButton.BackgroundImage = global::easySET.Properties.Resources.Auto_fit_normal;
            this._btnAutoZoomButton.BorderOffset = 0;
            this._btnAutoZoomButton.ButtonColor = System.Drawing.Color.Transparent;
            this._btnAutoZoomButton.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this._btnAutoZoomButton.ForeColor = System.Drawing.Color.Transparent;
            this._btnAutoZoomButton.HoverColor = System.Drawing.Color.Transparent;
            this._btnAutoZoomButton.Location = new System.Drawing.Point(554, 6);
            this._btnAutoZoomButton.Margin = new System.Windows.Forms.Padding(0);
            this._btnAutoZoomButton.Name = "_btnAutoZoomButton";
            this._btnAutoZoomButton.Size = new System.Drawing.Size(26, 26);
            this._btnAutoZoomButton.TabIndex = 8;
            this._btnAutoZoomButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.On_btnAutoZoomButton_MouseClick);
            this._btnAutoZoomButton.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.On_btnAutoZoomButton_MouseDoubleClick);
            // 
            // _overViewScrollPanel
            // 
            this._overViewScrollPanel.BackColor = System.Drawing.Color.White;
            this._overViewScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._overViewScrollPanel.HorizontalScrolling = true;
            this._overViewScrollPanel.Location = new System.Drawing.Point(0, 36);
            this._overViewScrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this._overViewScrollPanel.Name = "_overViewScrollPanel";
            this._overViewScrollPanel.ScrollContent = null;
            this._overViewScrollPanel.ScrollContentHeight = 400;
            this._overViewScrollPanel.ScrollContentWidth = 706;
            this._overViewScrollPanel.ScrollHPosition = 0;
            this._overViewScrollPanel.ScrollingActive = true;
            this._overViewScrollPanel.ScrollVPosition = 0;
            this._overViewScrollPanel.Size = new System.Drawing.Size(621, 381);
            this._overViewScrollPanel.SmallHChange = 10;
            this._overViewScrollPanel.SmallVChange = 10;
            this._overViewScrollPanel.TabIndex = 6;
            // 
            // _hSliderZoom
            // 
            this._hSliderZoom.BackColor = System.Drawing.Color.Transparent;
            this._hSliderZoom.Location = new System.Drawing.Point(347, 5);
            this._hSliderZoom.Margin = new System.Windows.Forms.Padding(0);
            this._hSliderZoom.Name = "_hSliderZoom";
            this._hSliderZoom.Size = new System.Drawing.Size(139, 30);
            this._hSliderZoom.TabIndex = 5;
            this._hSliderZoom.Value = 0;
            // 
            // _hTBoxPrevNumber
            // 
            this._hTBoxPrevNumber.AlignBackgroundMarker = false;
            this._hTBoxPrevNumber.BackColor = System.Drawing.Color.Transparent;
            this._hTBoxPrevNumber.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this._hTBoxPrevNumber.DisabledTextColor = System.Drawing.Color.White;
            this._hTBoxPrevNumber.EnabledTextColor = System.Drawing.Color.White;
            this._hTBoxPrevNumber.Error = false;
            this._hTBoxPrevNumber.ErrorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this._hTBoxPrevNumber.ForeColor = System.Drawing.Color.White;
            this._hTBoxPrevNumber.Location = new System.Drawing.Point(127, 5);
            this._hTBoxPrevNumber.Margin = new System.Windows.Forms.Padding(0);
            this._hTBoxPrevNumber.Name = "_hTBoxPrevNumber";
            this._hTBoxPrevNumber.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this._hTBoxPrevNumber.Padding = new System.Windows.Forms.Padding(4, 0, 5, 5);
            this._hTBoxPrevNumber.PasswordChar = '\0';
            this._hTBoxPrevNumber.Size = new System.Drawing.Size(25, 26);
            this._hTBoxPrevNumber.TabIndex = 3;
            this._hTBoxPrevNumber.TextBoxCausesValidation = true;
            this._hTBoxPrevNumber.UseSystemPasswordChar = false;
            // 
            // _btnArrowRight
            // 
            this._btnArrowRight.BackColor = System.Drawing.Color.Transparent;
            this._btnArrowRight.BackgroundImage = global::easySET.Properties.Resources.Druckvorschau_Pfeil_rechts_normal;
            this._btnArrowRight.BorderOffset = 0;
            this._btnArrowRight.ButtonColor = System.Drawing.Color.Transparent;
            this._btnArrowRight.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this._btnArrowRight.ForeColor = System.Drawing.Color.Transparent;
            this._btnArrowRight.HoverColor = System.Drawing.Color.Transparent;
            this._btnArrowRight.Location = new System.Drawing.Point(221, 5);
            this._btnArrowRight.Margin = new System.Windows.Forms.Padding(0);
            this._btnArrowRight.Name = "_btnArrowRight";
            this._btnArrowRight.Size = new System.Drawing.Size(25, 25);
            this._btnArrowRight.TabIndex = 2;
            this._btnArrowRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.On_btnArrowRight_MouseClick);
            this._btnArrowRight.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.On_btnArrowRight_MouseDoubleClick);
            // 
            // _btnArrowLeft
            // 
            this._btnArrowLeft.BackColor = System.Drawing.Color.Transparent;
            this._btnArrowLeft.BackgroundImage = global::easySET.Properties.Resources.Druckvorschau_Pfeil_links_normal;
            this._btnArrowLeft.BorderOffset = 0;
            this._btnArrowLeft.ButtonColor = System.Drawing.Color.Transparent;
            this._btnArrowLeft.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this._btnArrowLeft.ForeColor = System.Drawing.Color.Transparent;
            this._btnArrowLeft.HoverColor = System.Drawing.Color.Transparent;
            this._btnArrowLeft.Location = new System.Drawing.Point(93, 5);
            this._btnArrowLeft.Margin = new System.Windows.Forms.Padding(0);
            this._btnArrowLeft.Name = "_btnArrowLeft";
            this._btnArrowLeft.Size = new System.Drawing.Size(25, 25);
            this._btnArrowLeft.TabIndex = 1;
            this._btnArrowLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.On_btnArrowLeft_MouseClick);
            this._btnArrowLeft.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.On_btnArrowLeft_MouseDoubleClick);
            // 
            // _hCaption
            // 
            this._hCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this._hCaption.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hCaption.Location = new System.Drawing.Point(0, 0);
            this._hCaption.Margin = new System.Windows.Forms.Padding(0);
            this._hCaption.Name = "_hCaption";
            this._hCaption.Padding = new System.Windows.Forms.Padding(4, 5, 15, 3);
            this._hCaption.Size = new System.Drawing.Size(621, 36);
            this._hCaption.TabIndex = 0;
            // 
            // _overviewPage
            // 
            this._overviewPage.BackColor = System.Drawing.Color.White;
            this._overviewPage.Location = new System.Drawing.Point(53, 53);
            this._overviewPage.Margin = new System.Windows.Forms.Padding(0);
            this._overviewPage.Name = "_overviewPage";
            this._overviewPage.Size = new System.Drawing.Size(476, 313);
            this._overviewPage.TabIndex = 7;
            this._overviewPage.ZoomValue = 0;
            // 
            // PrintOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this._pnlPlaceholder);
            this.Controls.Add(this._btnAutoZoomButton);
            this.Controls.Add(this._overviewPage);
            this.Controls.Add(this._overViewScrollPanel);
            this.Controls.Add(this._hSliderZoom);
            this.Controls.Add(this._lblPageTill);
            this.Controls.Add(this._hTBoxPrevNumber);
            this.Controls.Add(this._btnArrowRight);
            this.Controls.Add(this._btnArrowLeft);
            this.Controls.Add(this._hCaption);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrintOverview";
            this.Size = new System.Drawing.Size(621, 417);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
