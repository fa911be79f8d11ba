/*
 * Shows four application settings, saving folder, interface language, tooltips on or off and the
 * COM ports searched by default, and writes each user change straight back to Settings.Default
 * with Save(). The constructor runs InitializeComponent, fills the controls from the stored
 * settings and the device searcher in InitControls, applies theme fonts and colours, then calls
 * UpdateLanguage, which translates texts, rebuilds the language combo and resizes the content
 * columns. A Settings.Default.PropertyChanged subscription keeps the path box in step with both
 * path buttons, and a port-change subscription from the device searcher rebuilds the port buttons
 * on the UI thread. StrapWidth and GetPreferredStrapWidth let a caller measure and set the width
 * of the left label column.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommunicationLayer;
using CommunicationLayer.DeviceSearch;
using easySET.LookupTablesXml;
using easySET.Properties;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.RenbelioCombo;
using DorneMex.LayoutControls.QuatenoRadioGroup;
using TaldaLix;
using TaldaLix.Translation;

namespace easySET.Views.StartMenuViews.SettingsView
{
    public partial class CommonSettings : UserControl
    {
        #region Fields

        /// <summary>
        /// Lower bound for the left label column, used by both the StrapWidth setter and
        /// GetPreferredStrapWidth.
        /// </summary>
        private const int MinStrapWidth = 138;
        /// <summary>
        /// Lower bound for the right content column, used by FitToContent.
        /// </summary>
        private const int MinContentWidth = 350;

        private int _strapWidth;

        /// <summary>
        /// Kept so UpdateLanguage can retranslate their captions and InitControls can activate the
        /// one matching ShowTooltips.
        /// </summary>
        private HRadioGroupButton _toolstripRadioBtnTrue;
        private HRadioGroupButton _toolstripRadioBtnFalse;
        /// <summary>
        /// One button per available port, rebuilt by UpdateRadioGroupComPorts; InitControls creates
        /// the list before the first rebuild, which would otherwise fail on Clear.
        /// </summary>
        private List<HRadioGroupButton> _radioBtnComPorts;

        /// <summary>
        /// Instance returned by DeviceSearcher.GetInstance(), source of the port list and of the
        /// port-change event.
        /// </summary>
        private readonly DeviceSearcher _deviceSearcher;

        #endregion

        #region Properties

        /// <summary>
        /// Write-only; values below MinStrapWidth are raised to it, e.g. 100 becomes 138 while 200
        /// stays 200, and the result goes to all four strap panels so every row's content starts at
        /// the same x.
        /// </summary>
        public int StrapWidth
        {
            set
            {
                _strapWidth = value;
                if (_strapWidth < MinStrapWidth)
                {
                    _strapWidth = MinStrapWidth;
                }
                _pnlStrapPath.Width = _strapWidth;
                _pnlStrapLanguage.Width = _strapWidth;
                _pnlStrapTooltips.Width = _strapWidth;
                _pnlStrapComPorts.Width = _strapWidth;
            }
        }

        #endregion

        #region Constructor

        public CommonSettings()
        {
            // Creates every control, so it must come before anything below touches them.
            InitializeComponent();

            _strapWidth = MinStrapWidth;

            // Must be assigned before InitControls, which reads AvailableRs232Ports through
            // UpdateRadioGroupComPorts.
            _deviceSearcher = DeviceSearcher.GetInstance();

            // Creates the tooltip radio buttons, which UpdateLanguage writes to, so it has to run
            // first.
            InitControls();

            // Theme fonts and colours here replace the values set in InitializeComponent.
            _lblPath.Font = EasySetTheme.SegoeUiRegular10;
            _lblPath.ForeColor = EasySetTheme.DarkGrey;

            _lblTooltip.Font = EasySetTheme.SegoeUiRegular10;
            _lblTooltip.ForeColor = EasySetTheme.DarkGrey;

            _lblComPorts.Font = EasySetTheme.SegoeUiRegular10;
            _lblComPorts.ForeColor = EasySetTheme.DarkGrey;

            _hLabelBoxPath.Font = EasySetTheme.SegoeUiRegular10;
            _hLabelBoxPath.TextColor = EasySetTheme.DarkGrey;

            _btnOpen.Font = EasySetTheme.SegoeUiRegular8;
            _btnOpen.ForeColor = EasySetTheme.White;
            _btnOpen.BackColor = Color.Transparent;
            _btnOpen.ButtonColor = EasySetTheme.DarkGrey;
            _btnOpen.HoverColor = EasySetTheme.Orange;
            _btnOpen.DisabledTextColor = EasySetTheme.LightGrey;
            _btnOpen.WithShadow = true;

            _btnStandardPath.Font = EasySetTheme.SegoeUiRegular8;
            _btnStandardPath.ForeColor = EasySetTheme.White;
            _btnStandardPath.BackColor = Color.Transparent;
            _btnStandardPath.ButtonColor = EasySetTheme.DarkGrey;
            _btnStandardPath.HoverColor = EasySetTheme.Orange;
            _btnStandardPath.DisabledTextColor = EasySetTheme.LightGrey;
            _btnStandardPath.WithShadow = true;

            _strapPath.Font = EasySetTheme.SegoeUiSemiBold10;
            _strapPath.TextColor = EasySetTheme.DarkGrey;

            _strapLanguage.Font = EasySetTheme.SegoeUiSemiBold10;
            _strapLanguage.TextColor = EasySetTheme.DarkGrey;

            _strapTooltips.Font = EasySetTheme.SegoeUiSemiBold10;
            _strapTooltips.TextColor = EasySetTheme.DarkGrey;

            _strapComPorts.Font = EasySetTheme.SegoeUiSemiBold10;
            _strapComPorts.TextColor = EasySetTheme.DarkGrey;


            _hComboLanguage.Font = EasySetTheme.SegoeUiRegular10;
            _hComboLanguage.EnabledTextColor = EasySetTheme.DarkGrey;
            _hComboLanguage.DisabledTextColor = EasySetTheme.NormalGrey;

            _hRadioGroupTooltips.Font = EasySetTheme.SegoeUiRegular10;
            _hRadioGroupTooltips.ItemsColor = EasySetTheme.DarkGrey;

            _hRadioGroupComPorts.Font = EasySetTheme.SegoeUiRegular10;
            _hRadioGroupComPorts.ItemsColor = EasySetTheme.DarkGrey;

            // Runs after the theme fonts are set because FitToContent measures preferred widths
            // with the current fonts.
            UpdateLanguage();

            // Both handlers stay attached for the lifetime of the settings object and the
            // searcher.
            Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
            _deviceSearcher.AvailableRs232PortsChanged += On_deviceSearcher_AvailableRs232PortsChanged;
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Change language of controls within this UserControl.
        /// </summary>
        public void UpdateLanguage()
        {
            // Strap captions get a trailing colon appended to the translated text.
            _strapPath.Text = TranslationProvider.GetTranslation(TranslationEntryId.A_User_Info_SpeicherPfad) + ":";
            _strapLanguage.Text = TranslationProvider.GetTranslation(TranslationEntryId.Language) + ":";
            _strapTooltips.Text = TranslationProvider.GetTranslation(TranslationEntryId.A_TT_Tooltips) + ":";
            _strapComPorts.Text = TranslationProvider.GetTranslation(TranslationEntryId.A_OP_COM_Suche) + ":";

            _lblPath.Text = TranslationProvider.GetTranslation(TranslationEntryId.A_User_Info_SpeicherPfad_Speichern) + ":";
            _btnOpen.Text = TranslationProvider.GetTranslation(TranslationEntryId.A_Option_Durchsuchen);
            _btnStandardPath.Text = TranslationProvider.GetTranslation(TranslationEntryId.A_Option_Standard);
            _lblTooltip.Text = TranslationProvider.GetTranslation(TranslationEntryId.A_TT_Frage);
            _lblComPorts.Text = TranslationProvider.GetTranslation(TranslationEntryId.A_OP_StdCOM) + ":";

            // Rebuilds the combo items and reselects the stored language without firing the change
            // handler.
            UpdateComboValues();

            _toolstripRadioBtnTrue.Text = TranslationProvider.GetTranslation(TranslationEntryId.Ja);
            _toolstripRadioBtnFalse.Text = TranslationProvider.GetTranslation(TranslationEntryId.Nein);

            // Text lengths changed above, so buttons, radio groups and content panels are resized
            // to match.
            FitToContent();
            Invalidate();
        }

        /// <summary>
        /// Returns the widest of MinStrapWidth and the four straps' PreferredWidth without applying
        /// it; e.g. widths 120, 150, 90 and 140 give 150, and all below 138 gives 138.
        /// </summary>
        public int GetPreferredStrapWidth()
        {
            var prefWidth = MinStrapWidth;

            if (_strapPath.PreferredWidth > prefWidth)
            {
                prefWidth = _strapPath.PreferredWidth;
            }
            if (_strapLanguage.PreferredWidth > prefWidth)
            {
                prefWidth = _strapLanguage.PreferredWidth;
            }
            if (_strapTooltips.PreferredWidth > prefWidth)
            {
                prefWidth = _strapTooltips.PreferredWidth;
            }
            if (_strapComPorts.PreferredWidth > prefWidth)
            {
                prefWidth = _strapComPorts.PreferredWidth;
            }

            return prefWidth;
        }

        #endregion

        #region Private

        /// <summary>
        /// Sizes the buttons and radio groups to their preferred sizes first, because the radio
        /// groups' new Size.Width feeds the maximum below; the content width is the widest element
        /// but at least 350, e.g. labels of 286, 297 and 303 with smaller others give 350.
        /// </summary>
        private void FitToContent()
        {
            _btnOpen.Width = _btnOpen.PreferredWidth;
            _btnStandardPath.Width = _btnStandardPath.PreferredWidth;
            _hRadioGroupTooltips.Size = _hRadioGroupTooltips.PreferredSize;
            _hRadioGroupComPorts.Size = _hRadioGroupComPorts.PreferredSize;

            var prefWidth = MinContentWidth;

            if (prefWidth < _lblPath.PreferredWidth)
            {
                prefWidth = _lblPath.PreferredWidth;
            }
            if (prefWidth < _hLabelBoxPath.PreferredWidth)
            {
                prefWidth = _hLabelBoxPath.PreferredWidth;
            }
            if (prefWidth < _hComboLanguage.PreferredWidth)
            {
                prefWidth = _hComboLanguage.PreferredWidth;
            }
            if (prefWidth < _lblTooltip.PreferredWidth)
            {
                prefWidth = _lblTooltip.PreferredWidth;
            }
            if (prefWidth < _hRadioGroupTooltips.Size.Width)
            {
                prefWidth = _hRadioGroupTooltips.Size.Width;
            }
            if (prefWidth < _lblComPorts.PreferredWidth)
            {
                prefWidth = _lblComPorts.PreferredWidth;
            }
            if (prefWidth < _hRadioGroupComPorts.Size.Width)
            {
                prefWidth = _hRadioGroupComPorts.Size.Width;
            }

            _pnlContentPath.Width = prefWidth;
            _pnlContentLanguage.Width = prefWidth;
            _pnlContentTooltip.Width = prefWidth;
            _pnlContentComPorts.Width = prefWidth;
        }

        private void InitControls()
        {
            var hlbBackgroundImages = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.LeftBorder, Resources.TextBox_LeftBorder},
                {HControlImageName.Center, Resources.TextBox_Center},
                {HControlImageName.RightBorder, Resources.TextBox_RightBorder}
            };
            _hLabelBoxPath.SetBackGroundImages(hlbBackgroundImages);

            // An empty stored path is replaced by the default and saved first, so DirectoryInfo
            // below always gets a non-empty path.
            if (Settings.Default.StandardSavingPath == string.Empty)
            {
                SetStandardSavingPath();
            }
            var info = new DirectoryInfo(Settings.Default.StandardSavingPath);
            // Creates the saving folder if it does not exist yet.
            if (!info.Exists) { info.Create(); }
            _hLabelBoxPath.Text = Settings.Default.StandardSavingPath;
            _hLabelBoxPath.TextAlign = ContentAlignment.MiddleLeft;

            var comboBackgroundImages = new Dictionary<HControlImageName, Image>
                {
                    {HControlImageName.Disabled, Resources.comboRounded_disabled}, 
                    {HControlImageName.MouseOver, Resources.comboRounded_rollover}, 
                    {HControlImageName.Pressed, Resources.comboRounded_rollover}, 
                    {HControlImageName.Normal, Resources.comboRounded_normal}, 
                };
            _hComboLanguage.SetBackGroundImages(comboBackgroundImages);
            _hComboLanguage.EnabledTextColor = Color.FromArgb(44, 44, 44);
            _hComboLanguage.TextAlign = ContentAlignment.MiddleLeft;

            // Also called again from UpdateLanguage once the combo has its final font.
            UpdateComboValues();

            _hRadioGroupTooltips.TopDownAlignment = false;
            // Removes any items the group already has before the two fixed buttons are added.
            _hRadioGroupTooltips.ClearItems();
            var radioBtnImages = new Dictionary<HControlImageName, Image>
                {
                    {HControlImageName.Disabled, Resources.Radiobutton_inactive}, 
                    {HControlImageName.Pressed, Resources.Radiobutton_active}, 
                    {HControlImageName.Normal, Resources.Radiobutton_normal}, 
                };
            _hRadioGroupTooltips.SetButtonImages(radioBtnImages);
            // The values true and false are what the tooltip handler casts back to bool; the
            // German captions are replaced by UpdateLanguage.
            _toolstripRadioBtnTrue = _hRadioGroupTooltips.AddButton(true, "Ja");
            _toolstripRadioBtnFalse = _hRadioGroupTooltips.AddButton(false, "Nein");
            _hRadioGroupTooltips.SelectedValueChanged += On_hRadioGroupTooltips_SelectedValueChanged;
            if (Settings.Default.ShowTooltips)
            {
                _toolstripRadioBtnTrue.IsActive = true;
            }
            else
            {
                _toolstripRadioBtnFalse.IsActive = true;
            }

            _hRadioGroupComPorts.ClearItems();
            _hRadioGroupComPorts.SetButtonImages(radioBtnImages);
            _hRadioGroupComPorts.TopDownAlignment = false;
            // Lets several ports be active at once; the handler reads them through SelectedValues.
            _hRadioGroupComPorts.MultipleChoise = true;
            _radioBtnComPorts = new List<HRadioGroupButton>();
            UpdateRadioGroupComPorts();
            _hRadioGroupComPorts.SelectedValueChanged += On_hRadioGroupComPorts_SelectedValueChanged;
        }

        /// <summary>
        /// Builds the default path as the user's Personal folder combined with
        /// Application.ProductName, stores it and saves; the setter raises PropertyChanged, so
        /// On_Settings_PropertyChanged updates the path box.
        /// </summary>
        private static void SetStandardSavingPath()
        {
            var standardPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName);
            Settings.Default.StandardSavingPath = standardPath;
            Settings.Default.Save();
        }

        /// <summary>
        /// Rebuilds the buttons from scratch, using each port name as both value and caption, then
        /// activates those named in PortRestriction; a null restriction leaves all inactive.
        /// </summary>
        private void UpdateRadioGroupComPorts()
        {
            _hRadioGroupComPorts.ClearItems();
            _radioBtnComPorts.Clear();
            foreach (var port in _deviceSearcher.AvailableRs232Ports)
            {
                _radioBtnComPorts.Add(_hRadioGroupComPorts.AddButton(port, port));
            }

            // E.g. ports COM1 and COM3 with restriction {COM3, COM5} activate only COM3; COM5 has
            // no button but stays stored until the next user change rewrites the list.
            foreach (var radioBtn in _radioBtnComPorts)
            {
                if (Settings.Default.PortRestriction != null)
                {
                    radioBtn.IsActive = Settings.Default.PortRestriction.Contains((string)radioBtn.Value);
                }
                else
                {
                    radioBtn.IsActive = false;
                }
            }
        }

        /// <summary>
        /// Each item shows the translated language name and carries the enum name as its value,
        /// which the combo handler parses back.
        /// </summary>
        private void UpdateComboValues()
        {
            var cbItems = new List<ComboBoxItem>();
            foreach (ThreeLetterIsoId language in TranslationProvider.AvailableLanguages)
            {
                cbItems.Add(new ComboBoxItem(TranslationMapping.GetTranslation(language), language.ToString()));
            }
            _hComboLanguage.SetItems(cbItems);

            // The handler is detached while SelectedIndex is set from the stored language so this
            // programmatic selection neither changes the language nor saves settings.
            _hComboLanguage.SelectedValueChanged -= On_hComboLanguage_SelectedValueChanged;
            _hComboLanguage.SelectedIndex = _hComboLanguage.IndexOf(Settings.Default.Language);
            _hComboLanguage.SelectedValueChanged += On_hComboLanguage_SelectedValueChanged;
        }

        #endregion

        #region Eventhandling

        /// <summary>
        /// Opens a folder dialog preset to the current path; only OK stores and saves the choice,
        /// and PropertyChanged then refreshes the path box.
        /// </summary>
        private void _btnOpen_MouseClick(object sender, MouseEventArgs e)
        {
            var dialog = new FolderBrowserDialog
                             {
                                 Description = "Standard Speicherpfad auswählen",
                                 SelectedPath = Settings.Default.StandardSavingPath
                             };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                Settings.Default.StandardSavingPath = dialog.SelectedPath;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Resets to the default folder; the path box follows through PropertyChanged.
        /// </summary>
        private void _btnStandardPath_MouseClick(object sender, MouseEventArgs e)
        {
            SetStandardSavingPath();
        }

        /// <summary>
        /// The event may be raised off the UI thread; Invoke re-enters this handler on the UI
        /// thread, and the return stops the calling thread from rebuilding the controls too.
        /// </summary>
        private void On_deviceSearcher_AvailableRs232PortsChanged(object sender, Rs232PortsEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<Rs232PortsEventArgs>(On_deviceSearcher_AvailableRs232PortsChanged), new object[] {sender, e});
                return;
            }

            UpdateRadioGroupComPorts();
        }

        private void On_hRadioGroupComPorts_SelectedValueChanged(object sender, EventArgs e)
        {
            // Every selected value is turned into its string port name, and the whole
            // PortRestriction is replaced; an empty selection stores an empty collection rather
            // than null.
            var selectedPorts = _hRadioGroupComPorts.SelectedValues.Cast<object>().Select(o => o.ToString()).ToList();
            var portRestriction = new StringCollection();
            portRestriction.AddRange(selectedPorts.ToArray());
            Settings.Default.PortRestriction = portRestriction;
            Settings.Default.Save();
        }

        private void On_hComboLanguage_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedIndex -1 means no item is chosen, so nothing is changed or saved.
            if (_hComboLanguage.SelectedIndex != -1)
            {
                // Parses the item's enum name back into ThreeLetterIsoId; the stored value is then
                // read back from TranslationProvider.CurrentLanguage, and retranslating the
                // controls is left to UpdateLanguage.
                TranslationMapping.CurrentLanguage =
                    (ThreeLetterIsoId)Enum.Parse(typeof(ThreeLetterIsoId), _hComboLanguage.SelectedItem.Value.ToString());
                Settings.Default.Language = TranslationProvider.CurrentLanguage.ToString();
                Settings.Default.Save();
            }
        }

        private void On_hRadioGroupTooltips_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedValue is one of the bool values given to AddButton in InitControls, so the
            // cast matches those two buttons.
            Settings.Default.ShowTooltips = (bool) _hRadioGroupTooltips.SelectedValue;
            Settings.Default.Save();
        }

        private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to StandardSavingPath are reflected; every other settings change is
            // ignored here.
            if (e.PropertyName == EasySetSettings.StandardSavingPath.ToString())
            {
                _hLabelBoxPath.Text = Settings.Default.StandardSavingPath;
            }
        }

        #endregion

        #endregion
    }
}
