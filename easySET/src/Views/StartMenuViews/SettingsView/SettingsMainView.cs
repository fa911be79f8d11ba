/*
 * Builds the settings screen: a caption above a tab control whose two tabs each host an
 * HScrollPanel wrapping a CommonSettings or LayoutSettings page. The constructor must run
 * InitializeComponent first, because it creates the caption and tab control. Only then are the
 * panels and pages created, the tabs added, the texts translated and the strap width fitted. A
 * PropertyChanged handler on the application settings repeats translation and strap fitting
 * whenever the language changes, since translated labels can change the width the pages prefer.
 */
using easySET.Printings;
using easySET.Properties;
using DorneMex.LayoutControls.QuatenoScrollBar;
using DorneMex.LayoutControls.QuatenoTab;
using TaldaLix.Translation;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.StartMenuViews.SettingsView
{
    public class SettingsMainView : UserControl
    {
        HScrollPanel _commonScrollPanel;
        HScrollPanel _layoutScrollPanel;

        CommonSettings _commonSettings;
        LayoutSettings _layoutSettings;

        QuatenoTabPage _tabButtonCommon;
        QuatenoTabPage _tabButtonLayout;

        private System.ComponentModel.IContainer components;
        StartMnDialogCaption _settingsCaption;


        Panel _pnlPadding;
        QuatenoTab _SettingsTab;

        public SettingsMainView()
        {
            InitializeComponent();

            // Begin SettingsTab
            _commonScrollPanel = new HScrollPanel();
            _layoutScrollPanel = new HScrollPanel();

            _commonSettings = new CommonSettings();
            _layoutSettings = new LayoutSettings();

            // Einstellungstabs
            InitSettingsTab();

            // This must come after InitSettingsTab, because it writes to _tabButtonCommon and
            // _tabButtonLayout, which stay null until AddTabPage returns them.
            UpdateTranslations();

            Properties.Settings.Default.PropertyChanged += On_Settings_PropertyChanged;

            FitStrapWidth();
        }

        void InitSettingsTab()
        {
            _settingsCaption.Font = EasySetTheme.SegoeUiRegular18;
            _settingsCaption.TextColor = EasySetTheme.White;

            _commonScrollPanel.ScrollContent = _commonSettings;
            // The scroll height is read once from the page's current height. Later size changes of
            // the page are not passed on to the panel here.
            _commonScrollPanel.ScrollContentHeight = _commonSettings.Height;

            _layoutScrollPanel.ScrollContent = _layoutSettings;
            _layoutScrollPanel.ScrollContentHeight = _layoutSettings.Height;


            _SettingsTab.BorderDesign = QuatenoTab.BorderAppearance.NoBorder;

            _commonScrollPanel.ShowLeftBackgroundBorder = true;
            _layoutScrollPanel.ShowLeftBackgroundBorder = true;

            // The key is the enum name and the visible text is the translation, so SelectTab by
            // key keeps working after a language switch.
            _tabButtonCommon = _SettingsTab.AddTabPage(TranslationEntryId.Setting_Common.ToString(), TranslationProvider.GetTranslation(TranslationEntryId.Setting_Common), _commonScrollPanel);
            SetTabButtonDesign(_tabButtonCommon);

            _tabButtonLayout = _SettingsTab.AddTabPage(TranslationEntryId.Setting_Layout.ToString(), TranslationProvider.GetTranslation(TranslationEntryId.Setting_Layout), _layoutScrollPanel);
            SetTabButtonDesign(_tabButtonLayout);

            _SettingsTab.BackColor = Color.FromArgb(242, 242, 242);
            _SettingsTab.SelectTab(_tabButtonCommon.Key);
        }

        static void SetTabButtonDesign(QuatenoTabPage curTabButton)
        {
            curTabButton.SelectedFont = EasySetTheme.SegoeUiSemiBold10;
            curTabButton.DeselectedFont = EasySetTheme.SegoeUiRegular10;

            curTabButton.SelectedColor = EasySetTheme.Orange;
            curTabButton.DeselectedColor = EasySetTheme.DarkGrey;
        }

        void UpdateTranslations()
        {
            _settingsCaption.Text = TranslationProvider.GetTranslation(TranslationEntryId.StartMn_Settings);

            _tabButtonCommon.Text = TranslationProvider.GetTranslation(TranslationEntryId.Setting_Common);
            _tabButtonLayout.Text = TranslationProvider.GetTranslation(TranslationEntryId.Setting_Layout);

            _commonSettings.UpdateLanguage();
            _layoutSettings.UpdateLanguage();

            Invalidate();
        }

        void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Language setting is handled; other setting changes are ignored by this
            // view.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
                FitStrapWidth();
            }
        }

        /// <summary>
        /// Uses the larger of the two pages' preferred strap widths for the tab control, both
        /// panels and both pages, so labels line up across tabs. Example: common 120 and layout 150
        /// give 150 everywhere.
        /// </summary>
        void FitStrapWidth()
        {
            int commonStrapWidth = _commonSettings.GetPreferredStrapWidth();
            int layoutStrapWidth = _layoutSettings.GetPreferredStrapWidth();

            if (layoutStrapWidth > commonStrapWidth) commonStrapWidth = layoutStrapWidth;

            _SettingsTab.LeftSpace = commonStrapWidth;
            _commonScrollPanel.LeftSpace = commonStrapWidth;
            _layoutScrollPanel.LeftSpace = commonStrapWidth;

            _commonSettings.StrapWidth = commonStrapWidth;
            _layoutSettings.StrapWidth = commonStrapWidth;

            Invalidate();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsMainView));
            this._pnlPadding = new System.Windows.Forms.Panel();
            this._SettingsTab = new DorneMex.LayoutControls.QuatenoTab.QuatenoTab();
            this._settingsCaption = new easySET.Views.StartMenuViews.StartMnDialogCaption();
            this._pnlPadding.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlPadding
            // 
            this._pnlPadding.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlPadding.Controls.Add(this._SettingsTab);
            this._pnlPadding.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlPadding.Location = new System.Drawing.Point(0, 70);
            this._pnlPadding.Margin = new System.Windows.Forms.Padding(0);
            this._pnlPadding.Name = "_pnlPadding";
            this._pnlPadding.Padding = new System.Windows.Forms.Padding(15, 10, 15, 10);
            this._pnlPadding.Size = new System.Drawing.Size(721, 599);
            this._pnlPadding.TabIndex = 1;
            // 
            // _SettingsTab
            // 
            this._SettingsTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this._SettingsTab.Location = new System.Drawing.Point(15, 10);
            this._SettingsTab.Name = "_SettingsTab";
            this._SettingsTab.Size = new System.Drawing.Size(691, 579);
            this._SettingsTab.TabIndex = 0;
            // 
            // _settingsCaption
            // 
            this._settingsCaption.CaptionImage = ((System.Drawing.Image)(resources.GetObject("_settingsCaption.CaptionImage")));
            this._settingsCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this._settingsCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._settingsCaption.Location = new System.Drawing.Point(0, 0);
            this._settingsCaption.Margin = new System.Windows.Forms.Padding(0);
            this._settingsCaption.Name = "_settingsCaption";
            this._settingsCaption.Size = new System.Drawing.Size(721, 70);
            this._settingsCaption.TabIndex = 0;
            // 
            // SettingsMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlPadding);
            this.Controls.Add(this._settingsCaption);
            this.DoubleBuffered = true;
            this.Name = "SettingsMainView";
            this.Size = new System.Drawing.Size(721, 669);
            this._pnlPadding.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
