/*
 * Shows the settings section for the company logo: a header strip on the left and, on the right, a
 * preview of the current logo, its file path, and buttons to choose or remove it. The constructor
 * builds the designer layout, applies theme fonts and colours, sets translated texts, and then
 * shows either the stored logo or the result of clearing the path. Choosing a file or removing the
 * logo writes `CompanyLogoPath` to the application settings and saves it. The preview is then
 * reloaded through `PictureHelper`. A handler on the settings' `PropertyChanged` event copies any
 * new path into the path box, so the box follows changes made from any source.
 */
using easySET.Facilities;
using easySET.Properties;
using DorneMex.LayoutControls;
using TaldaLix.Translation;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.StartMenuViews.SettingsView
{
    public class LayoutSettings : UserControl
    {
        #region Fields
        /// <summary>
        /// Lower bound for the header strip width; both `StrapWidth` and `GetPreferredStrapWidth`
        /// clamp to it.
        /// </summary>
        private const int MinStrapWidth = 138;

        private int _strapWidth;

        private IContainer components;
        private Panel _pnlOptionLogo;
        private Panel _pnlContentLogo;
        private Label _lblCompanyLogo;
        private Panel _pnlStrapLogo;
        private Strap _strapLogo;
        private HLabelBox _hLblBoxLogoPath;
        private Label _lblOptionalPath;
        private Label _lblAddInfo;
        private Panel _pnlButtons;
        private QuatenoButton hButtonSearchCompanyLogo;
        private Panel pnlButtonSplitter;
        private QuatenoButton hButtonDeleteCompanyLogo;
        private PictureBox _picBoxLogo;
        private Panel _pnlPbox;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Write-only; values below the minimum are raised to it, e.g. 100 becomes 138, while 183
        /// is kept, and the result is applied to the strap panel's width.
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

                _pnlStrapLogo.Width = _strapWidth;
            }
        }
        #endregion Properties

        #region Methods
        #region Constructors
        public LayoutSettings()
        {
            // Must come first, because every later step uses the controls created here.
            InitializeComponent();
            _strapWidth = MinStrapWidth;

            InitControls();
            UpdateLanguage();

            // Subscribes to the shared settings object so the path box is updated whenever the
            // logo path is saved, including by `HandleLogoSelection` and `ResetLogo` below.
            Properties.Settings.Default.PropertyChanged += OnSettings_PropertyChanged;

            // If the logo check fails, the stored path is cleared and saved before the preview is
            // loaded.
            if (!PictureHelper.VerifyLogoImage())
            {
                ResetLogo();
            }
            else
            {
                SetPicBoxImage();
            }
        }
        #endregion Constructors


        /// <summary>
        /// Replaces the designer's fonts and colours with theme values, gives the path box its
        /// border images, and fills it with the saved path.
        /// </summary>
        private void InitControls()
        {
            _strapLogo.Font = EasySetTheme.SegoeUiSemiBold10;
            _strapLogo.TextColor = EasySetTheme.DarkGrey;

            _lblCompanyLogo.Font = EasySetTheme.SegoeUiRegular10;
            _lblCompanyLogo.ForeColor = EasySetTheme.DarkGrey;

            _lblOptionalPath.Font = EasySetTheme.SegoeUiRegular10;
            _lblOptionalPath.ForeColor = EasySetTheme.DarkGrey;

            _lblAddInfo.Font = EasySetTheme.SegoeUiRegular8;
            _lblAddInfo.ForeColor = EasySetTheme.DarkGrey;

            hButtonDeleteCompanyLogo.Font = EasySetTheme.SegoeUiRegular8;
            hButtonDeleteCompanyLogo.ForeColor = EasySetTheme.White;
            hButtonDeleteCompanyLogo.BackColor = Color.Transparent;
            hButtonDeleteCompanyLogo.ButtonColor = EasySetTheme.DarkGrey;
            hButtonDeleteCompanyLogo.HoverColor = EasySetTheme.Orange;
            hButtonDeleteCompanyLogo.DisabledTextColor = EasySetTheme.LightGrey;
            hButtonDeleteCompanyLogo.WithShadow = true;

            hButtonSearchCompanyLogo.Font = EasySetTheme.SegoeUiRegular8;
            hButtonSearchCompanyLogo.ForeColor = EasySetTheme.White;
            hButtonSearchCompanyLogo.BackColor = Color.Transparent;
            hButtonSearchCompanyLogo.ButtonColor = EasySetTheme.DarkGrey;
            hButtonSearchCompanyLogo.HoverColor = EasySetTheme.Orange;
            hButtonSearchCompanyLogo.DisabledTextColor = EasySetTheme.LightGrey;
            hButtonSearchCompanyLogo.WithShadow = true;

            _hLblBoxLogoPath.Font = EasySetTheme.SegoeUiRegular10;
            _hLblBoxLogoPath.TextColor = EasySetTheme.DarkGrey;
            var imageDictionary = new System.Collections.Generic.Dictionary<HControlImageName, Image>
            {
                { HControlImageName.TextBox_Left_Disabled, Properties.Resources.TextBox_LeftBorder_Disabled },
                { HControlImageName.TextBox_Center_Disabled, Properties.Resources.TextBox_Center_Disabled },
                { HControlImageName.TextBox_Right_Disabled, Properties.Resources.TextBox_RightBorder_Disabled },
                { HControlImageName.TextBox_Left_Normal, Properties.Resources.TextBox_LeftBorder },
                { HControlImageName.TextBox_Center_Normal, Properties.Resources.TextBox_Center },
                { HControlImageName.TextBox_Right_Normal, Properties.Resources.TextBox_RightBorder },
            };
            _hLblBoxLogoPath.SetBackGroundImages(imageDictionary);
            _hLblBoxLogoPath.Text = Properties.Settings.Default.CompanyLogoPath;
            _hLblBoxLogoPath.TextAlign = ContentAlignment.MiddleLeft;
        }
        /// <summary>
        /// Returns the larger of 138 and the strap's measured text width, e.g. a header measuring
        /// 160 yields 160, one measuring 90 yields 138.
        /// </summary>
        public int GetPreferredStrapWidth()
        {
            int strapWidth = MinStrapWidth;

            if (_strapLogo.PreferredWidth > strapWidth)
                strapWidth = _strapLogo.PreferredWidth;

            return strapWidth;
        }

        public void UpdateLanguage()
        {
            _strapLogo.Text = TranslationProvider.GetTranslation(TranslationEntryId.Company_Header) + ":";
            _lblCompanyLogo.Text = TranslationProvider.GetTranslation(TranslationEntryId.CompanyLogo_Label);
            _lblOptionalPath.Text = TranslationProvider.GetTranslation(TranslationEntryId.OptionalPath_Label);
            _lblAddInfo.Text = TranslationProvider.GetTranslation(TranslationEntryId.AdditionalInfo_Label);
            hButtonDeleteCompanyLogo.Text = TranslationProvider.GetTranslation(TranslationEntryId.RemoveLogo_Label);
            hButtonSearchCompanyLogo.Text = TranslationProvider.GetTranslation(TranslationEntryId.Select_Btn);

            // Runs after the texts change, so button widths follow the length of the translated
            // labels.
            FitToContent();

            Invalidate();
        }

        /// <summary>
        /// Resizes each button to the width it reports as preferred for its current text.
        /// </summary>
        private void FitToContent()
        {
            hButtonDeleteCompanyLogo.Width = hButtonDeleteCompanyLogo.PreferredWidth;
            hButtonSearchCompanyLogo.Width = hButtonSearchCompanyLogo.PreferredWidth;
        }

        private void HandleLogoSelection()
        {
            var openDlg = new OpenFileDialog
            {
                Title = TranslationProvider.GetTranslation(TranslationEntryId.SelectNewLogo),
                Filter = "Image files|*.jpg;*.jpeg;*.png;*.gif;*.bmp",
            };

            if (openDlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // The path is stored and saved before the preview is reloaded, because
                    // `SetPicBoxImage` takes the image from `PictureHelper`, not from the dialog.
                    // Any exception in these steps is shown in a message box instead of
                    // propagating.
                    Properties.Settings.Default.CompanyLogoPath = openDlg.FileName;
                    Properties.Settings.Default.Save();

                    SetPicBoxImage();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unknown error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Shows the logo at one third of its pixel size, capped at 200 x 67. E.g. 900 x 300 gives
        /// 300 x 100, capped to 200 x 67; 300 x 150 gives 100 x 50, used as is. The width goes to
        /// the picture box and the height to its panel, which the left-docked box fills vertically,
        /// and Zoom layout keeps the aspect ratio inside that area.
        /// </summary>
        private void SetPicBoxImage()
        {
            var loadLogoImage = PictureHelper.LoadLogoImage();
            var maxSize = new Size(200, 67);
            var logoSize = new Size((loadLogoImage.Width / 3), (loadLogoImage.Height / 3));

            _picBoxLogo.Width = logoSize.Width > maxSize.Width ? maxSize.Width : logoSize.Width;
            _pnlPbox.Height = logoSize.Height > maxSize.Height ? maxSize.Height : logoSize.Height;

            _picBoxLogo.BackgroundImage = loadLogoImage;
        }

        private void ResetLogo()
        {
            Properties.Settings.Default.CompanyLogoPath = string.Empty;
            Properties.Settings.Default.Save();

            SetPicBoxImage();
        }

        /// <summary>
        /// Single and double clicks on each button trigger the same action.
        /// </summary>
        private void hButtonSearchCompanyLogo_Click(object sender, EventArgs e)
        {
            HandleLogoSelection();
        }

        private void hButtonSearchCompanyLogo_DoubleClick(object sender, EventArgs e)
        {
            HandleLogoSelection();
        }

        private void hButtonDeleteCompanyLogo_Click(object sender, EventArgs e)
        {
            ResetLogo();
        }

        private void hButtonDeleteCompanyLogo_DoubleClick(object sender, EventArgs e)
        {
            ResetLogo();
        }

        private void OnSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Settings are matched by comparing the property name with the enum member's name.
            if (e.PropertyName == EasySetSettings.CompanyLogoPath.ToString())
            {
                _hLblBoxLogoPath.Text = Properties.Settings.Default.CompanyLogoPath;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are laid out from the last added to the first. So `_lblCompanyLogo`,
        /// added last to the content panel, sits at the top, and the delete button sits left of the
        /// splitter and the search button. The strap panel, added last to the outer panel, takes
        /// the left edge before the content panel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlOptionLogo = new Panel();
            _pnlContentLogo = new Panel();
            _pnlButtons = new Panel();
            hButtonSearchCompanyLogo = new QuatenoButton();
            pnlButtonSplitter = new Panel();
            hButtonDeleteCompanyLogo = new QuatenoButton();
            _lblAddInfo = new Label();
            _hLblBoxLogoPath = new HLabelBox();
            _lblOptionalPath = new Label();
            _pnlPbox = new Panel();
            _picBoxLogo = new PictureBox();
            _lblCompanyLogo = new Label();
            _pnlStrapLogo = new Panel();
            _strapLogo = new Strap();
            _pnlOptionLogo.SuspendLayout();
            _pnlContentLogo.SuspendLayout();
            _pnlButtons.SuspendLayout();
            _pnlPbox.SuspendLayout();
            ((ISupportInitialize)_picBoxLogo).BeginInit();
            _pnlStrapLogo.SuspendLayout();
            SuspendLayout();

            // _pnlOptionLogo
            _pnlOptionLogo.BackColor = Color.White;
            _pnlOptionLogo.Controls.Add(_pnlContentLogo);
            _pnlOptionLogo.Controls.Add(_pnlStrapLogo);
            _pnlOptionLogo.Dock = DockStyle.Fill;
            _pnlOptionLogo.Location = new Point(0, 0);
            _pnlOptionLogo.Name = "_pnlOptionLogo";
            _pnlOptionLogo.Size = new Size(799, 310);
            _pnlOptionLogo.TabIndex = 3;

            // _pnlContentLogo
            _pnlContentLogo.BackgroundImageLayout = ImageLayout.None;
            _pnlContentLogo.Controls.Add(_pnlButtons);
            _pnlContentLogo.Controls.Add(_lblAddInfo);
            _pnlContentLogo.Controls.Add(_hLblBoxLogoPath);
            _pnlContentLogo.Controls.Add(_lblOptionalPath);
            _pnlContentLogo.Controls.Add(_pnlPbox);
            _pnlContentLogo.Controls.Add(_lblCompanyLogo);
            _pnlContentLogo.Dock = DockStyle.Fill;
            _pnlContentLogo.Location = new Point(183, 0);
            _pnlContentLogo.Margin = new Padding(0);
            _pnlContentLogo.MaximumSize = new Size(500, 0);
            _pnlContentLogo.Name = "_pnlContentLogo";
            _pnlContentLogo.Padding = new Padding(15, 19, 15, 0);
            _pnlContentLogo.Size = new Size(500, 310);
            _pnlContentLogo.TabIndex = 2;

            // _pnlButtons
            _pnlButtons.Controls.Add(hButtonSearchCompanyLogo);
            _pnlButtons.Controls.Add(pnlButtonSplitter);
            _pnlButtons.Controls.Add(hButtonDeleteCompanyLogo);
            _pnlButtons.Dock = DockStyle.Top;
            _pnlButtons.Location = new Point(15, 208);
            _pnlButtons.Name = "_pnlButtons";
            _pnlButtons.Size = new Size(470, 30);
            _pnlButtons.TabIndex = 6;

            // hButtonSearchCompanyLogo
            hButtonSearchCompanyLogo.BackColor = Color.Transparent;
            hButtonSearchCompanyLogo.BorderOffset = 10;
            hButtonSearchCompanyLogo.ButtonColor = Color.FromArgb(44, 44, 44);
            hButtonSearchCompanyLogo.DisabledTextColor = Color.FromArgb(193, 193, 193);
            hButtonSearchCompanyLogo.Dock = DockStyle.Left;
            hButtonSearchCompanyLogo.ForeColor = Color.FromArgb(46, 46, 46);
            hButtonSearchCompanyLogo.HoverColor = Color.FromArgb(233, 93, 15);
            hButtonSearchCompanyLogo.Location = new Point(116, 0);
            hButtonSearchCompanyLogo.Name = "hButtonSearchCompanyLogo";
            hButtonSearchCompanyLogo.Size = new Size(101, 30);
            hButtonSearchCompanyLogo.TabIndex = 5;
            hButtonSearchCompanyLogo.Click += hButtonSearchCompanyLogo_Click;
            hButtonSearchCompanyLogo.DoubleClick += hButtonSearchCompanyLogo_DoubleClick;

            // pnlButtonSplitter
            pnlButtonSplitter.Dock = DockStyle.Left;
            pnlButtonSplitter.Location = new Point(101, 0);
            pnlButtonSplitter.Name = "pnlButtonSplitter";
            pnlButtonSplitter.Size = new Size(15, 30);
            pnlButtonSplitter.TabIndex = 6;

            // hButtonDeleteCompanyLogo
            hButtonDeleteCompanyLogo.BackColor = Color.Transparent;
            hButtonDeleteCompanyLogo.BorderOffset = 10;
            hButtonDeleteCompanyLogo.ButtonColor = Color.FromArgb(44, 44, 44);
            hButtonDeleteCompanyLogo.DisabledTextColor = Color.FromArgb(193, 193, 193);
            hButtonDeleteCompanyLogo.Dock = DockStyle.Left;
            hButtonDeleteCompanyLogo.ForeColor = Color.FromArgb(46, 46, 46);
            hButtonDeleteCompanyLogo.HoverColor = Color.FromArgb(233, 93, 15);
            hButtonDeleteCompanyLogo.Location = new Point(0, 0);
            hButtonDeleteCompanyLogo.Name = "hButtonDeleteCompanyLogo";
            hButtonDeleteCompanyLogo.Size = new Size(101, 30);
            hButtonDeleteCompanyLogo.TabIndex = 4;
            hButtonDeleteCompanyLogo.Click += hButtonDeleteCompanyLogo_Click;
            hButtonDeleteCompanyLogo.DoubleClick += hButtonDeleteCompanyLogo_DoubleClick;

            // _lblAddInfo
            _lblAddInfo.AutoSize = true;
            _lblAddInfo.Dock = DockStyle.Top;
            _lblAddInfo.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblAddInfo.ForeColor = Color.FromArgb(44, 44, 44);
            _lblAddInfo.Location = new Point(15, 185);
            _lblAddInfo.Name = "_lblAddInfo";
            _lblAddInfo.Padding = new Padding(0, 0, 0, 10);
            _lblAddInfo.Size = new Size(405, 23);
            _lblAddInfo.TabIndex = 5;
            _lblAddInfo.Text = "(mögliche Dateiformate: jpg, png, gif, bmp / optimale Bildgröße: 300 x 200 px)";

            // _hLblBoxLogoPath
            _hLblBoxLogoPath.BackColor = Color.Transparent;
            _hLblBoxLogoPath.Dock = DockStyle.Top;
            _hLblBoxLogoPath.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _hLblBoxLogoPath.ForeColor = Color.FromArgb(44, 44, 44);
            _hLblBoxLogoPath.Location = new Point(15, 159);
            _hLblBoxLogoPath.Name = "_hLblBoxLogoPath";
            _hLblBoxLogoPath.Size = new Size(470, 26);
            _hLblBoxLogoPath.TabIndex = 3;
            _hLblBoxLogoPath.TextColor = Color.FromArgb(44, 44, 44);

            // _lblOptionalPath
            _lblOptionalPath.AutoSize = true;
            _lblOptionalPath.Dock = DockStyle.Top;
            _lblOptionalPath.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblOptionalPath.ForeColor = Color.FromArgb(44, 44, 44);
            _lblOptionalPath.Location = new Point(15, 113);
            _lblOptionalPath.Name = "_lblOptionalPath";
            _lblOptionalPath.Padding = new Padding(0, 19, 0, 10);
            _lblOptionalPath.Size = new Size(151, 46);
            _lblOptionalPath.TabIndex = 4;
            _lblOptionalPath.Text = "Anderes Bild verwenden:";

            // _pnlPbox
            _pnlPbox.Controls.Add(_picBoxLogo);
            _pnlPbox.Dock = DockStyle.Top;
            _pnlPbox.Location = new Point(15, 46);
            _pnlPbox.Name = "_pnlPbox";
            _pnlPbox.Size = new Size(470, 67);
            _pnlPbox.TabIndex = 8;

            // _picBoxLogo
            _picBoxLogo.BackgroundImage = Properties.Resources.Logo_Quateno_650px;
            _picBoxLogo.BackgroundImageLayout = ImageLayout.Zoom;
            _picBoxLogo.Dock = DockStyle.Left;
            _picBoxLogo.Location = new Point(0, 0);
            _picBoxLogo.Name = "_picBoxLogo";
            _picBoxLogo.Size = new Size(200, 67);
            _picBoxLogo.TabIndex = 7;
            _picBoxLogo.TabStop = false;

            // _lblCompanyLogo
            _lblCompanyLogo.AutoSize = true;
            _lblCompanyLogo.Dock = DockStyle.Top;
            _lblCompanyLogo.Font = new Font("Segoe UI", 9.75F);
            _lblCompanyLogo.ForeColor = Color.FromArgb(44, 44, 44);
            _lblCompanyLogo.Location = new Point(15, 19);
            _lblCompanyLogo.Name = "_lblCompanyLogo";
            _lblCompanyLogo.Padding = new Padding(0, 0, 0, 10);
            _lblCompanyLogo.Size = new Size(214, 27);
            _lblCompanyLogo.TabIndex = 2;
            _lblCompanyLogo.Text = "Verwendetes Bild für den Ausdruck:";

            // _pnlStrapLogo
            _pnlStrapLogo.BackColor = Color.FromArgb(242, 242, 242);
            _pnlStrapLogo.Controls.Add(_strapLogo);
            _pnlStrapLogo.Dock = DockStyle.Left;
            _pnlStrapLogo.Location = new Point(0, 0);
            _pnlStrapLogo.Margin = new Padding(0);
            _pnlStrapLogo.Name = "_pnlStrapLogo";
            _pnlStrapLogo.Padding = new Padding(0, 10, 0, 0);
            _pnlStrapLogo.Size = new Size(183, 310);
            _pnlStrapLogo.TabIndex = 0;

            // _strapLogo
            _strapLogo.BackColor = Color.FromArgb(242, 242, 242);
            _strapLogo.BackgroundImageLayout = ImageLayout.None;
            _strapLogo.Dock = DockStyle.Top;
            _strapLogo.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _strapLogo.Location = new Point(0, 10);
            _strapLogo.Margin = new Padding(0);
            _strapLogo.Name = "_strapLogo";
            _strapLogo.Size = new Size(183, 44);
            _strapLogo.TabIndex = 0;
            _strapLogo.TextColor = Color.FromArgb(44, 44, 44);

            // LayoutSettings
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(_pnlOptionLogo);
            Margin = new Padding(3, 3, 3, 0);
            MinimumSize = new Size(0, 129);
            Name = "LayoutSettings";
            Size = new Size(799, 310);
            _pnlOptionLogo.ResumeLayout(false);
            _pnlContentLogo.ResumeLayout(false);
            _pnlContentLogo.PerformLayout();
            _pnlButtons.ResumeLayout(false);
            _pnlPbox.ResumeLayout(false);
            ((ISupportInitialize)_picBoxLogo).EndInit();
            _pnlStrapLogo.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion Methods
    }
}
