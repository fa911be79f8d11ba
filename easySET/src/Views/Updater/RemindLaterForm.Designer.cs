using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DorneMex.LayoutControls;
using DorneMex.LayoutControls.RenbelioCombo;
using DorneMex.LayoutControls.QuatenoRadioGroup;
using DorneMex.LayoutControls.QuatenoCaptionContainer;
using TaldaLix.Translation;

using easySET.Properties;

namespace easySET.Views.Updater
{
    class RemindLaterForm : Form
    {
        private AutoUpdater _autoUpdater;

        private System.ComponentModel.IContainer components = null;

        private DorneMex.QuatenoForm.SkinningManager skinningManager;
        private HFeedLine _hFeedLine;
        private HBorderPanel borderPanel;
        private HCaptionContainer hCaptionContainerRemindLater;
        private Label labelDescription;
        private Label labelActualVersion;
        private Label labelNewVersion;
        private Label labelAppTitle;
        private PictureBox pictureBoxDownload;
        private QuatenoCombo quatenoComboRemindTimer;
        private QuatenoButton hButtonOk;
        private HRadioGroupButton hRadioGroupButtonDownloadNow;
        private HRadioGroupButton hRadioGroupButtonRemindMeLater;

        /// <summary>
        /// The interval format chosen by the user to define how soon the user
        /// wants to be reminded about available software updates.
        /// </summary>
        public RemindLaterFormat RemindLaterFormat { get; private set; }

        /// <summary>
        /// The point of time as defined by the user when he wants to be reminded
        /// about available software updates.
        /// </summary>
        public int RemindLaterAt { get; private set; }

        private Font _textFont = new Font("Microsoft Sans Serif", 8.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));        
        private Font _textFontBold = new Font("Microsoft Sans Serif", 8.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Constructor of RemindLaterForm Modal dialog
        /// </summary>
        public RemindLaterForm()
        {
            InitializeComponent();
            skinningManager.ParentForm = this;
            _autoUpdater = AutoUpdater.Instance;

            hButtonOk.Text = TranslationProvider.GetTranslation(TranslationEntryId.Ok);
            hButtonOk.ForeColor = EasySetTheme.White;
            hRadioGroupButtonRemindMeLater.Text = TranslationProvider.GetTranslation(TranslationEntryId.RemindMeLater);
            hRadioGroupButtonRemindMeLater.Value = true;
            hRadioGroupButtonRemindMeLater.IsActive = true;
            hRadioGroupButtonRemindMeLater.TextOffsetX = 4;
            hRadioGroupButtonRemindMeLater.TextColor = Color.Black;
            hRadioGroupButtonRemindMeLater.Font = _textFont;
            hRadioGroupButtonDownloadNow.Text = TranslationProvider.GetTranslation(TranslationEntryId.DownloadNow);
            hRadioGroupButtonDownloadNow.Value = false;
            hRadioGroupButtonDownloadNow.IsActive = false;
            hRadioGroupButtonDownloadNow.TextOffsetX = 4;
            hRadioGroupButtonDownloadNow.TextColor = Color.Black;
            hRadioGroupButtonDownloadNow.Font = _textFontBold;

            hRadioGroupButtonRemindMeLater.Clicked += hRadioGroupButtons_Clicked;
            hRadioGroupButtonDownloadNow.Clicked += hRadioGroupButtons_Clicked;

            List<ComboBoxItem> comboRemindMeLaterItems = new List<ComboBoxItem>()
            {
                new ComboBoxItem("30 "+TranslationProvider.GetTranslation(TranslationEntryId.Minutes), 30),
                new ComboBoxItem("12 "+TranslationProvider.GetTranslation(TranslationEntryId.Hours), 60*12),
                new ComboBoxItem("1 "+TranslationProvider.GetTranslation(TranslationEntryId.Day), 60*24),
                new ComboBoxItem("2 "+TranslationProvider.GetTranslation(TranslationEntryId.Days), 60*24*2),
                new ComboBoxItem("4 "+TranslationProvider.GetTranslation(TranslationEntryId.Days), 60*24*4),
                new ComboBoxItem("8 "+TranslationProvider.GetTranslation(TranslationEntryId.Days), 60*24*8),
                new ComboBoxItem("10 "+TranslationProvider.GetTranslation(TranslationEntryId.Days), 60*24*10),
            };
            
            quatenoComboRemindTimer.SetItems(comboRemindMeLaterItems);
            quatenoComboRemindTimer.SelectedIndex = 0;
            
            Text = $"{_autoUpdater.AppTitle} {TranslationProvider.GetTranslation(TranslationEntryId.Updater)}";
            labelAppTitle.Text = _autoUpdater.AppTitle;
            labelActualVersion.Text = $"{TranslationProvider.GetTranslation(TranslationEntryId.ActualVersion)} {_autoUpdater.InstalledVersion}";
            labelNewVersion.Text = $"{TranslationProvider.GetTranslation(TranslationEntryId.NewVersion)} {_autoUpdater.AvailableUpdateVersion}";
            hCaptionContainerRemindLater.LeftCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.DoYouWantToDownloadUpdates);
            labelDescription.Text= TranslationProvider.GetTranslation(TranslationEntryId.DoYouWantToDownloadUpdatesExplanation);

            Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
        }

        private void hRadioGroupButtons_Clicked(object sender, EventArgs e)
        {
            bool isRemindMeLater = (bool)((HRadioGroupButton)sender).Value;
            quatenoComboRemindTimer.Enabled = isRemindMeLater;
            hRadioGroupButtonRemindMeLater.IsActive = isRemindMeLater;
            hRadioGroupButtonDownloadNow.IsActive = !isRemindMeLater;
            hRadioGroupButtonRemindMeLater.Refresh();
            hRadioGroupButtonDownloadNow.Refresh();
        }
        private void hButtonOk_Click(object sender, EventArgs e)
        {
            if (hRadioGroupButtonRemindMeLater.IsActive)
            {
                RemindLaterFormat = RemindLaterFormat.Minutes;
                RemindLaterAt = (int)quatenoComboRemindTimer.SelectedItem.Value;
                DialogResult = DialogResult.OK;
            } else
            {
                DialogResult = DialogResult.Abort;
            }
        }

        private void On_Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => On_Settings_PropertyChanged(sender, e)));
                return;
            }

            if(e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
            }
        }

        private void UpdateTranslations()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateTranslations));
                return;
            }

            hButtonOk.Text = TranslationProvider.GetTranslation(TranslationEntryId.Ok);
            hRadioGroupButtonRemindMeLater.Text = TranslationProvider.GetTranslation(TranslationEntryId.RemindMeLater);
            hRadioGroupButtonDownloadNow.Text = TranslationProvider.GetTranslation(TranslationEntryId.DownloadNow);
            Text = $"{_autoUpdater.AppTitle} {TranslationProvider.GetTranslation(TranslationEntryId.Updater)}";
            labelActualVersion.Text = $"{TranslationProvider.GetTranslation(TranslationEntryId.ActualVersion)} {_autoUpdater.InstalledVersion}";
            labelNewVersion.Text = $"{TranslationProvider.GetTranslation(TranslationEntryId.NewVersion)} {_autoUpdater.AvailableUpdateVersion}";
            hCaptionContainerRemindLater.LeftCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.DoYouWantToDownloadUpdates);
            labelDescription.Text = TranslationProvider.GetTranslation(TranslationEntryId.DoYouWantToDownloadUpdatesExplanation);
            foreach(ComboBoxItem itm in quatenoComboRemindTimer.Items)
            {
                if (itm.EqualsValue(30))
                    itm.Text = "30 " + TranslationProvider.GetTranslation(TranslationEntryId.Minutes);
                if (itm.EqualsValue(60 * 12))
                    itm.Text = "12 " + TranslationProvider.GetTranslation(TranslationEntryId.Hours);
                if (itm.EqualsValue(60 * 24))
                    itm.Text = "1 " + TranslationProvider.GetTranslation(TranslationEntryId.Day);
                if (itm.EqualsValue(60 * 24 * 2))
                    itm.Text = "2 " + TranslationProvider.GetTranslation(TranslationEntryId.Days);
                if (itm.EqualsValue(60 * 24 * 4))
                    itm.Text = "4 " + TranslationProvider.GetTranslation(TranslationEntryId.Days);
                if (itm.EqualsValue(60 * 24 * 8))
                    itm.Text = "8 " + TranslationProvider.GetTranslation(TranslationEntryId.Days);
                if (itm.EqualsValue(60 * 24 * 10))
                    itm.Text = "10 " + TranslationProvider.GetTranslation(TranslationEntryId.Days);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemindLaterForm));
            this.hCaptionContainerRemindLater = new DorneMex.LayoutControls.QuatenoCaptionContainer.HCaptionContainer();
            this.hRadioGroupButtonDownloadNow = new DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroupButton();
            this.hRadioGroupButtonRemindMeLater = new DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroupButton();
            this.quatenoComboRemindTimer = new DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo();
            this.labelDescription = new System.Windows.Forms.Label();
            this.skinningManager = new DorneMex.QuatenoForm.SkinningManager();
            this.borderPanel = new DorneMex.LayoutControls.HBorderPanel();
            this.hButtonOk = new DorneMex.LayoutControls.QuatenoButton();
            this.labelActualVersion = new System.Windows.Forms.Label();
            this.labelNewVersion = new System.Windows.Forms.Label();
            this.labelAppTitle = new System.Windows.Forms.Label();
            this.pictureBoxDownload = new System.Windows.Forms.PictureBox();
            this._hFeedLine = new DorneMex.LayoutControls.HFeedLine();
            this.hCaptionContainerRemindLater.PanelContent.SuspendLayout();
            this.hCaptionContainerRemindLater.SuspendLayout();
            this.borderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownload)).BeginInit();
            this.SuspendLayout();
            // 
            // hCaptionContainerRemindLater
            // 
            this.hCaptionContainerRemindLater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hCaptionContainerRemindLater.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.None;
            this.hCaptionContainerRemindLater.Font = new System.Drawing.Font("Arial", 9.75F);
            this.hCaptionContainerRemindLater.LeftCaptionText = "Do you want to download updates later?";
            this.hCaptionContainerRemindLater.LeftTextXpos = 4;
            this.hCaptionContainerRemindLater.Location = new System.Drawing.Point(159, 10);
            this.hCaptionContainerRemindLater.Margin = new System.Windows.Forms.Padding(0);
            this.hCaptionContainerRemindLater.MiddleCaptionText = null;
            this.hCaptionContainerRemindLater.MiddleTextXpos = 0;
            this.hCaptionContainerRemindLater.Name = "hCaptionContainerRemindLater";
            this.hCaptionContainerRemindLater.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            // 
            // hCaptionContainerRemindLater.PanelContent
            // 
            this.hCaptionContainerRemindLater.PanelContent.BackColor = System.Drawing.Color.White;
            this.hCaptionContainerRemindLater.PanelContent.Controls.Add(this.hRadioGroupButtonDownloadNow);
            this.hCaptionContainerRemindLater.PanelContent.Controls.Add(this.hRadioGroupButtonRemindMeLater);
            this.hCaptionContainerRemindLater.PanelContent.Controls.Add(this.quatenoComboRemindTimer);
            this.hCaptionContainerRemindLater.PanelContent.Controls.Add(this.labelDescription);
            this.hCaptionContainerRemindLater.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hCaptionContainerRemindLater.PanelContent.Location = new System.Drawing.Point(0, 30);
            this.hCaptionContainerRemindLater.PanelContent.Margin = new System.Windows.Forms.Padding(0);
            this.hCaptionContainerRemindLater.PanelContent.Name = "PanelContent";
            this.hCaptionContainerRemindLater.PanelContent.Size = new System.Drawing.Size(320, 165);
            this.hCaptionContainerRemindLater.PanelContent.TabIndex = 0;
            this.hCaptionContainerRemindLater.RightCaptionText = null;
            this.hCaptionContainerRemindLater.RightTextXpos = 0;
            this.hCaptionContainerRemindLater.Size = new System.Drawing.Size(320, 195);
            this.hCaptionContainerRemindLater.TabIndex = 5;
            // 
            // hRadioGroupButtonDownloadNow
            // 
            this.hRadioGroupButtonDownloadNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hRadioGroupButtonDownloadNow.BackColor = System.Drawing.Color.Transparent;
            this.hRadioGroupButtonDownloadNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.hRadioGroupButtonDownloadNow.IsActive = false;
            this.hRadioGroupButtonDownloadNow.Location = new System.Drawing.Point(7, 125);
            this.hRadioGroupButtonDownloadNow.Margin = new System.Windows.Forms.Padding(0);
            this.hRadioGroupButtonDownloadNow.Name = "hRadioGroupButtonDownloadNow";
            this.hRadioGroupButtonDownloadNow.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.hRadioGroupButtonDownloadNow.Size = new System.Drawing.Size(299, 27);
            this.hRadioGroupButtonDownloadNow.TabIndex = 10;
            this.hRadioGroupButtonDownloadNow.TextColor = System.Drawing.Color.Empty;
            this.hRadioGroupButtonDownloadNow.TextOffsetX = 10;
            this.hRadioGroupButtonDownloadNow.Value = null;
            // 
            // hRadioGroupButtonRemindMeLater
            // 
            this.hRadioGroupButtonRemindMeLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.hRadioGroupButtonRemindMeLater.BackColor = System.Drawing.Color.Transparent;
            this.hRadioGroupButtonRemindMeLater.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.hRadioGroupButtonRemindMeLater.IsActive = false;
            this.hRadioGroupButtonRemindMeLater.Location = new System.Drawing.Point(7, 91);
            this.hRadioGroupButtonRemindMeLater.Margin = new System.Windows.Forms.Padding(0);
            this.hRadioGroupButtonRemindMeLater.Name = "hRadioGroupButtonRemindMeLater";
            this.hRadioGroupButtonRemindMeLater.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.hRadioGroupButtonRemindMeLater.Size = new System.Drawing.Size(184, 27);
            this.hRadioGroupButtonRemindMeLater.TabIndex = 9;
            this.hRadioGroupButtonRemindMeLater.TextColor = System.Drawing.Color.Empty;
            this.hRadioGroupButtonRemindMeLater.TextOffsetX = 10;
            this.hRadioGroupButtonRemindMeLater.Value = null;
            // 
            // quatenoComboRemindTimer
            // 
            this.quatenoComboRemindTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.quatenoComboRemindTimer.BackColor = System.Drawing.Color.Transparent;
            this.quatenoComboRemindTimer.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.quatenoComboRemindTimer.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.quatenoComboRemindTimer.EnabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.quatenoComboRemindTimer.EnabledTextColor = System.Drawing.Color.Black;
            this.quatenoComboRemindTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.quatenoComboRemindTimer.Location = new System.Drawing.Point(199, 91);
            this.quatenoComboRemindTimer.Margin = new System.Windows.Forms.Padding(0);
            this.quatenoComboRemindTimer.Name = "quatenoComboRemindTimer";
            this.quatenoComboRemindTimer.SelectedIndex = -1;
            this.quatenoComboRemindTimer.ShowOrangeBorder = false;
            this.quatenoComboRemindTimer.Size = new System.Drawing.Size(116, 26);
            this.quatenoComboRemindTimer.TabIndex = 8;
            this.quatenoComboRemindTimer.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDescription.Location = new System.Drawing.Point(3, 8);
            this.labelDescription.MaximumSize = new System.Drawing.Size(316, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(306, 64);
            this.labelDescription.TabIndex = 6;
            this.labelDescription.Text = "You should download updates now. This only takes few minutes depending on your int" +
    "ernet connection and ensures you have latest version of the application.";
            // 
            // borderPanel
            // 
            this.borderPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.borderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
            this.borderPanel.Controls.Add(this.hButtonOk);
            this.borderPanel.Controls.Add(this.labelActualVersion);
            this.borderPanel.Controls.Add(this.labelNewVersion);
            this.borderPanel.Controls.Add(this.labelAppTitle);
            this.borderPanel.Controls.Add(this.pictureBoxDownload);
            this.borderPanel.Controls.Add(this.hCaptionContainerRemindLater);
            this.borderPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.borderPanel.Location = new System.Drawing.Point(5, 3);
            this.borderPanel.Name = "borderPanel";
            this.borderPanel.Size = new System.Drawing.Size(488, 259);
            this.borderPanel.TabIndex = 0;
            // 
            // hButtonOk
            // 
            this.hButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hButtonOk.BackColor = System.Drawing.Color.Transparent;
            this.hButtonOk.BorderOffset = 10;
            this.hButtonOk.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.hButtonOk.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.hButtonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.hButtonOk.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(14)))));
            this.hButtonOk.Location = new System.Drawing.Point(357, 215);
            this.hButtonOk.MinimumSize = new System.Drawing.Size(75, 31);
            this.hButtonOk.Name = "hButtonOk";
            this.hButtonOk.Size = new System.Drawing.Size(122, 31);
            this.hButtonOk.TabIndex = 21;
            this.hButtonOk.WithShadow = true;
            this.hButtonOk.Click += new System.EventHandler(this.hButtonOk_Click);
            // 
            // labelActualVersion
            // 
            this.labelActualVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelActualVersion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelActualVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelActualVersion.Location = new System.Drawing.Point(3, 70);
            this.labelActualVersion.Name = "labelActualVersion";
            this.labelActualVersion.Size = new System.Drawing.Size(155, 17);
            this.labelActualVersion.TabIndex = 20;
            this.labelActualVersion.Text = "Your Version: 1.0.0.0";
            this.labelActualVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNewVersion
            // 
            this.labelNewVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNewVersion.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F);
            this.labelNewVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelNewVersion.Location = new System.Drawing.Point(3, 52);
            this.labelNewVersion.Name = "labelNewVersion";
            this.labelNewVersion.Size = new System.Drawing.Size(155, 17);
            this.labelNewVersion.TabIndex = 19;
            this.labelNewVersion.Text = "New Version: 1.0.0.1";
            this.labelNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAppTitle
            // 
            this.labelAppTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAppTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.labelAppTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAppTitle.Location = new System.Drawing.Point(3, 9);
            this.labelAppTitle.Name = "labelAppTitle";
            this.labelAppTitle.Size = new System.Drawing.Size(155, 32);
            this.labelAppTitle.TabIndex = 18;
            this.labelAppTitle.Text = "easySET";
            this.labelAppTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxDownload
            // 
            this.pictureBoxDownload.Image = global::easySET.Properties.Resources.ClockBlack_80;
            this.pictureBoxDownload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxDownload.Location = new System.Drawing.Point(38, 100);
            this.pictureBoxDownload.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxDownload.MaximumSize = new System.Drawing.Size(80, 80);
            this.pictureBoxDownload.MinimumSize = new System.Drawing.Size(80, 80);
            this.pictureBoxDownload.Name = "pictureBoxDownload";
            this.pictureBoxDownload.Size = new System.Drawing.Size(80, 80);
            this.pictureBoxDownload.TabIndex = 17;
            this.pictureBoxDownload.TabStop = false;
            // 
            // _hFeedLine
            // 
            this._hFeedLine.BackColor = System.Drawing.Color.Transparent;
            this._hFeedLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._hFeedLine.ForeColor = System.Drawing.Color.White;
            this._hFeedLine.Location = new System.Drawing.Point(5, 262);
            this._hFeedLine.Margin = new System.Windows.Forms.Padding(0);
            this._hFeedLine.Name = "_hFeedLine";
            this._hFeedLine.Size = new System.Drawing.Size(488, 26);
            this._hFeedLine.TabIndex = 0;
            // 
            // RemindLaterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(498, 293);
            this.Controls.Add(this.borderPanel);
            this.Controls.Add(this._hFeedLine);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemindLaterForm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remind me later for update";
            this.hCaptionContainerRemindLater.PanelContent.ResumeLayout(false);
            this.hCaptionContainerRemindLater.PanelContent.PerformLayout();
            this.hCaptionContainerRemindLater.ResumeLayout(false);
            this.borderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDownload)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
