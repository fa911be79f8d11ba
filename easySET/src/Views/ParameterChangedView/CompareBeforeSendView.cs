/*
 * Shows a dialog that compares changed parameters on the PC side with those on the device. It lets
 * the user send the PC changes, take over the device changes, or cancel. The constructor runs the
 * designer setup and then moves the button panel, the caption container and the scroll panel into
 * the inner form. It then fills the content control from ChangedParaInfoFactory, sizes the window
 * to the content and the translated buttons, and enables each action only when there is something
 * to apply. Each action button first acts on the domain model, then stores the choice in
 * UserResult and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using easySET.UserManagement;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using DorneMex.QuatenoForm;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoCaptionContainer;
using DorneMex.LayoutControls.QuatenoScrollBar;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using CommunicationLayer.DeviceIdentity;
using DomainModel;


namespace easySET.Views.ParameterChangedView
{
    /// <summary>
    /// Shown modally. Callers read DialogResult first and UserResult only after OK.
    /// </summary>
    public class CompareBeforeSendView : Form
    {
        /// <summary>
        /// Domain model of the connected device. It supplies the change lists, and both actions are
        /// carried out on it.
        /// </summary>
        private readonly IDomainModel _deviceModel;
        /// <summary>
        /// Shared user-management instance, whose ActualUser decides which changes are counted and
        /// listed.
        /// </summary>
        private readonly UserManagement.UserManagement _userManagement;

        #region Designer stuff
        private IContainer components;
        private Label lblParaChangings;
        private HFeedLine _hFeedLine;
        private Panel pnlButtons;
        private InnerForm innerForm;
        private HScrollPanel hvScrollPanel;
        private HCaptionContainer captionContainer;
        private QuatenoButton _btnSendPcChanges;
        private Panel pnlBtnBrace;
        private QuatenoButton _btnCancel;
        private QuatenoButton _btnReceiveDeviceChanges;
        private CompareBeforeSendContent compareBeforeSendContent;
        private SkinningManager skinningManager;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The positions given here are replaced by the docking that the
        /// constructor sets up afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareBeforeSendView));
            this.lblParaChangings = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this._btnSendPcChanges = new DorneMex.LayoutControls.QuatenoButton();
            this.pnlBtnBrace = new System.Windows.Forms.Panel();
            this._btnCancel = new DorneMex.LayoutControls.QuatenoButton();
            this._btnReceiveDeviceChanges = new DorneMex.LayoutControls.QuatenoButton();
            this.hvScrollPanel = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            this.innerForm = new DorneMex.LayoutControls.InnerForm();
            this._hFeedLine = new DorneMex.LayoutControls.HFeedLine();
            this.captionContainer = new DorneMex.LayoutControls.QuatenoCaptionContainer.HCaptionContainer();
            this.skinningManager = new DorneMex.QuatenoForm.SkinningManager();
            this.compareBeforeSendContent = new easySET.Views.ParameterChangedView.CompareBeforeSendContent();
            this.pnlButtons.SuspendLayout();
            this.captionContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblParaChangings
            // 
            this.lblParaChangings.AutoSize = true;
            this.lblParaChangings.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParaChangings.Location = new System.Drawing.Point(22, 5);
            this.lblParaChangings.Name = "lblParaChangings";
            this.lblParaChangings.Size = new System.Drawing.Size(266, 23);
            this.lblParaChangings.TabIndex = 2;
            this.lblParaChangings.Text = "Parameteränderungen PC / Gerät";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnlButtons.Controls.Add(this._btnSendPcChanges);
            this.pnlButtons.Controls.Add(this.pnlBtnBrace);
            this.pnlButtons.Controls.Add(this._btnCancel);
            this.pnlButtons.Controls.Add(this._btnReceiveDeviceChanges);
            this.pnlButtons.Location = new System.Drawing.Point(8, 304);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(0, 13, 0, 13);
            this.pnlButtons.Size = new System.Drawing.Size(438, 56);
            this.pnlButtons.TabIndex = 1;
            // 
            // _btnSendPcChanges
            // 
            this._btnSendPcChanges.BackColor = System.Drawing.Color.Transparent;
            this._btnSendPcChanges.BorderOffset = 10;
            this._btnSendPcChanges.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._btnSendPcChanges.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this._btnSendPcChanges.Dock = System.Windows.Forms.DockStyle.Right;
            this._btnSendPcChanges.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this._btnSendPcChanges.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(15)))));
            this._btnSendPcChanges.Location = new System.Drawing.Point(168, 13);
            this._btnSendPcChanges.Margin = new System.Windows.Forms.Padding(0);
            this._btnSendPcChanges.Name = "_btnSendPcChanges";
            this._btnSendPcChanges.Size = new System.Drawing.Size(127, 30);
            this._btnSendPcChanges.TabIndex = 4;
            this._btnSendPcChanges.WithShadow = true;
            this._btnSendPcChanges.MouseClick += new System.Windows.Forms.MouseEventHandler(this._btnSendPcChanges_MouseClick);
            // 
            // pnlBtnBrace
            // 
            this.pnlBtnBrace.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnBrace.Location = new System.Drawing.Point(295, 13);
            this.pnlBtnBrace.Name = "pnlBtnBrace";
            this.pnlBtnBrace.Size = new System.Drawing.Size(16, 30);
            this.pnlBtnBrace.TabIndex = 3;
            // 
            // _btnCancel
            // 
            this._btnCancel.BackColor = System.Drawing.Color.Transparent;
            this._btnCancel.BorderOffset = 10;
            this._btnCancel.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._btnCancel.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this._btnCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this._btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this._btnCancel.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(15)))));
            this._btnCancel.Location = new System.Drawing.Point(0, 13);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(127, 30);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.WithShadow = true;
            this._btnCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this._btnCancel_MouseClick);
            // 
            // _btnReceiveDeviceChanges
            // 
            this._btnReceiveDeviceChanges.BackColor = System.Drawing.Color.Transparent;
            this._btnReceiveDeviceChanges.BorderOffset = 10;
            this._btnReceiveDeviceChanges.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._btnReceiveDeviceChanges.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this._btnReceiveDeviceChanges.Dock = System.Windows.Forms.DockStyle.Right;
            this._btnReceiveDeviceChanges.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this._btnReceiveDeviceChanges.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(15)))));
            this._btnReceiveDeviceChanges.Location = new System.Drawing.Point(311, 13);
            this._btnReceiveDeviceChanges.Margin = new System.Windows.Forms.Padding(0);
            this._btnReceiveDeviceChanges.Name = "_btnReceiveDeviceChanges";
            this._btnReceiveDeviceChanges.Size = new System.Drawing.Size(127, 30);
            this._btnReceiveDeviceChanges.TabIndex = 1;
            this._btnReceiveDeviceChanges.WithShadow = true;
            this._btnReceiveDeviceChanges.MouseClick += new System.Windows.Forms.MouseEventHandler(this._btnReceiveDeviceChanges_MouseClick);
            // 
            // hvScrollPanel
            // 
            this.hvScrollPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.hvScrollPanel.HorizontalScrolling = false;
            this.hvScrollPanel.Location = new System.Drawing.Point(472, 96);
            this.hvScrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.hvScrollPanel.Name = "hvScrollPanel";
            this.hvScrollPanel.ScrollContent = null;
            this.hvScrollPanel.ScrollContentHeight = 130;
            this.hvScrollPanel.ScrollContentWidth = 132;
            this.hvScrollPanel.ScrollHPosition = 0;
            this.hvScrollPanel.ScrollingActive = true;
            this.hvScrollPanel.ScrollVPosition = 0;
            this.hvScrollPanel.Size = new System.Drawing.Size(150, 104);
            this.hvScrollPanel.SmallHChange = 10;
            this.hvScrollPanel.SmallVChange = 10;
            this.hvScrollPanel.TabIndex = 0;
            // 
            // innerForm
            // 
            this.innerForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.innerForm.DrawFrame = true;
            this.innerForm.Location = new System.Drawing.Point(8, 242);
            this.innerForm.Margin = new System.Windows.Forms.Padding(0);
            this.innerForm.Name = "innerForm";
            this.innerForm.Padding = new System.Windows.Forms.Padding(10);
            this.innerForm.Size = new System.Drawing.Size(438, 51);
            this.innerForm.TabIndex = 4;
            // 
            // _hFeedLine
            // 
            this._hFeedLine.BackColor = System.Drawing.Color.Transparent;
            this._hFeedLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._hFeedLine.ForeColor = System.Drawing.Color.White;
            this._hFeedLine.Location = new System.Drawing.Point(0, 374);
            this._hFeedLine.Margin = new System.Windows.Forms.Padding(0);
            this._hFeedLine.Name = "_hFeedLine";
            this._hFeedLine.Size = new System.Drawing.Size(685, 25);
            this._hFeedLine.TabIndex = 0;
            // 
            // captionContainer
            // 
            this.captionContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.captionContainer.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.BottomToTop;
            this.captionContainer.IsCollapsed = false;
            this.captionContainer.LeftCaptionText = null;
            this.captionContainer.LeftTextXpos = 0;
            this.captionContainer.Location = new System.Drawing.Point(8, 96);
            this.captionContainer.Margin = new System.Windows.Forms.Padding(0);
            this.captionContainer.MiddleCaptionText = null;
            this.captionContainer.MiddleTextXpos = 0;
            this.captionContainer.Name = "captionContainer";
            this.captionContainer.Padding = new System.Windows.Forms.Padding(0, 36, 0, 0);
            this.captionContainer.PanelContent.Location = new System.Drawing.Point(0, 30);
            this.captionContainer.PanelContent.Margin = new System.Windows.Forms.Padding(0);
            this.captionContainer.PanelContent.Name = "PanelContent";
            this.captionContainer.PanelContent.Size = new System.Drawing.Size(200, 100);
            this.captionContainer.PanelContent.TabIndex = 0;
            this.captionContainer.RightCaptionText = null;
            this.captionContainer.RightTextXpos = 0;
            this.captionContainer.Size = new System.Drawing.Size(438, 136);
            this.captionContainer.TabIndex = 5;
            // 
            // skinningManager
            // 
            this.skinningManager.ParentForm = null;
            // 
            // compareBeforeSendContent
            // 
            this.compareBeforeSendContent.CategoryColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.compareBeforeSendContent.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.compareBeforeSendContent.Location = new System.Drawing.Point(472, 221);
            this.compareBeforeSendContent.Margin = new System.Windows.Forms.Padding(0);
            this.compareBeforeSendContent.Name = "compareBeforeSendContent";
            this.compareBeforeSendContent.ParameterChangedColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(15)))));
            this.compareBeforeSendContent.ParameterNormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.compareBeforeSendContent.Size = new System.Drawing.Size(150, 138);
            this.compareBeforeSendContent.TabIndex = 6;
            // 
            // CompareBeforeSendView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(685, 399);
            this.Controls.Add(this.compareBeforeSendContent);
            this.Controls.Add(this.captionContainer);
            this.Controls.Add(this.hvScrollPanel);
            this.Controls.Add(this.innerForm);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this._hFeedLine);
            this.Controls.Add(this.lblParaChangings);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(438, 207);
            this.Name = "CompareBeforeSendView";
            this.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Resize += new System.EventHandler(this.CompareBeforeSendView_Resize);
            this.pnlButtons.ResumeLayout(false);
            this.captionContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Set only by the two OK paths. After Cancel it still holds default(Results), which is
        /// SendPcChanges, so it means nothing unless DialogResult is OK.
        /// </summary>
        public Results UserResult { get; private set; }

        public enum Results
        {
            SendPcChanges,
            ReceiveDeviceChanges
        }

        #region Constructor

        public CompareBeforeSendView(IDomainModel deviceModel)
        {
            InitializeComponent();
            // The designer sets ParentForm to null, so the form is attached here, after
            // InitializeComponent.
            skinningManager.ParentForm = this;

            // Fonts are set before UpdateTranslations reads the buttons' PreferredWidth.
            InitializeDesign();

            // Must be assigned before BuildParaChangeArrangement and CheckButtonEnability, which
            // both read it.
            _deviceModel = deviceModel;
            _userManagement = BaseSingleton<UserManagement.UserManagement>.Instance;

            //position innerForm in the middle of the panel
            innerForm.Dock = DockStyle.Fill;
            // The buttons are docked at the bottom inside innerForm and take their height from
            // there.
            innerForm.BringToFront();
            innerForm.Controls.Add(pnlButtons);
            pnlButtons.Dock = DockStyle.Bottom;

            //prepare Parameter View Parts
            innerForm.Controls.Add(captionContainer);
            // WinForms docks controls at the front of the z-order last. BringToFront therefore
            // lets the Fill container take only the space left above the bottom-docked buttons.
            captionContainer.Dock = DockStyle.Fill;
            captionContainer.BringToFront();
            captionContainer.PanelContent.Controls.Add(hvScrollPanel);
            // Lines up the left caption with the parameter-name column of the content.
            captionContainer.LeftTextXpos = (int)compareBeforeSendContent.ParamNameTextDistance;

            hvScrollPanel.Dock = DockStyle.Fill;
            // The scroll panel hosts the content control and scrolls it vertically only, because
            // horizontal scrolling is off.
            hvScrollPanel.ScrollContent = compareBeforeSendContent;

            // Order: fill and size for the content, then translate and widen for the button texts.
            // Both steps only ever raise MinimumSize.Width, so the larger need wins.
            BuildParaChangeArrangement();
            UpdateTranslations();
            CheckButtonEnability();
        }

        private void CheckButtonEnability()
        {
            // Counts the changes per side for the current user.
            ChangedParasCounter counts = ChangedParaInfoFactory.GetCounter(_deviceModel, _userManagement.ActualUser);

            // Each button is enabled only if its side has at least one change. For example, 0 user
            // changes and 3 device changes leaves only Receive and Cancel usable.
            _btnSendPcChanges.Enabled = counts.User > 0;
            _btnReceiveDeviceChanges.Enabled = counts.Device > 0;
        }
        #endregion


        private void InitializeDesign()
        {
            lblParaChangings.Font = EasySetTheme.SegoeUiRegular13;

            lblParaChangings.ForeColor = EasySetTheme.DarkGrey;
            captionContainer.Font = EasySetTheme.SegoeUiSemiBold10;

            //Button Styles
            _btnCancel.Font = EasySetTheme.SegoeUiRegular8;
            _btnCancel.ForeColor = EasySetTheme.White;
            _btnCancel.BackColor = Color.Transparent;
            _btnCancel.ButtonColor = EasySetTheme.DarkGrey;
            _btnCancel.HoverColor = EasySetTheme.Orange;
            _btnCancel.DisabledTextColor = EasySetTheme.LightGrey;
            _btnCancel.WithShadow = true;

            _btnReceiveDeviceChanges.Font = EasySetTheme.SegoeUiRegular8;
            _btnReceiveDeviceChanges.ForeColor = EasySetTheme.White;
            _btnReceiveDeviceChanges.BackColor = Color.Transparent;
            _btnReceiveDeviceChanges.ButtonColor = EasySetTheme.DarkGrey;
            _btnReceiveDeviceChanges.HoverColor = EasySetTheme.Orange;
            _btnReceiveDeviceChanges.DisabledTextColor = EasySetTheme.LightGrey;
            _btnReceiveDeviceChanges.WithShadow = true;

            _btnSendPcChanges.Font = EasySetTheme.SegoeUiRegular8;
            _btnSendPcChanges.ForeColor = EasySetTheme.White;
            _btnSendPcChanges.BackColor = Color.Transparent;
            _btnSendPcChanges.ButtonColor = EasySetTheme.DarkGrey;
            _btnSendPcChanges.HoverColor = EasySetTheme.Orange;
            _btnSendPcChanges.DisabledTextColor = EasySetTheme.LightGrey;
            _btnSendPcChanges.WithShadow = true;
        }

        private void BuildParaChangeArrangement()
        {
            // The category list drives the content control. Its PreferredMinimumSize then sets the
            // scrollable height.
            List<ChangedParaInfoCategory> arr = ChangedParaInfoFactory.GetChangedParasArrangement(_deviceModel, _userManagement.ActualUser);
            compareBeforeSendContent.DataContent = arr;

            //Align scroll panel
            hvScrollPanel.ScrollContentHeight = compareBeforeSendContent.PreferredMinimumSize.Height;

            FitToContentSize();
        }

        /// <summary>
        /// Sizes the window to the content height, capped at the screen working area, and raises
        /// the minimum width to fit the content.
        /// </summary>
        private void FitToContentSize()
        {
            int screenHeight = Screen.GetWorkingArea(this).Height;
            // The fixed 40 plus the chrome below sum to 207 with the designer values
            // (40+25+30+56+36+10+10), which matches MinimumSize.Height.
            int dlgHeight = 40;

            //Panel parts
            dlgHeight += _hFeedLine.Height;

            dlgHeight += Padding.Top;
            dlgHeight += pnlButtons.Height;
            dlgHeight += captionContainer.Padding.Top;
            dlgHeight += innerForm.Padding.Top;
            dlgHeight += innerForm.Padding.Bottom;

            //centering and resize dialog to size of the content
            int getHeight = compareBeforeSendContent.PreferredMinimumSize.Height;

            // Example: content height 300 gives a height of 507. On a 1040-pixel working area the
            // top lands at (1040-507)/2 = 266. Content that does not fit gets the full
            // working-area height at y 0 and scrolls.
            if (getHeight + dlgHeight < screenHeight)
            {
                this.Height = getHeight + dlgHeight;
                this.Location = new Point(this.Location.X, (screenHeight - this.Height) / 2);
            }
            else
            {
                this.Height = screenHeight;
                this.Location = new Point(this.Location.X, 0);
            }

            int getWidth = 20; //Distances to the window borders and middle braces
            getWidth += compareBeforeSendContent.PreferredMinimumSize.Width;
            getWidth += innerForm.Padding.Left;
            getWidth += innerForm.Padding.Right;
            // The width is only raised, never lowered. Setting a larger MinimumSize also widens
            // the form itself.
            getWidth = getWidth > MinimumSize.Width ? getWidth : MinimumSize.Width;

            MinimumSize = new Size(getWidth, MinimumSize.Height);
        }

        private void UpdateTranslations()
        {
            lblParaChangings.Text = TranslationProvider.GetTranslation(TranslationEntryId.CompBeforeSendTitle);
            _btnReceiveDeviceChanges.Text = TranslationProvider.GetTranslation(TranslationEntryId.ReceiveDeviceChanges);
            _btnSendPcChanges.Text = TranslationProvider.GetTranslation(TranslationEntryId.SendPcChanges);
            _btnCancel.Text = TranslationProvider.GetTranslation(TranslationEntryId.Cancel);

            // Both action buttons share the wider preferred width so they look the same; Cancel
            // keeps its own width.
            int maxWidth = _btnReceiveDeviceChanges.PreferredWidth;
            if (maxWidth < _btnSendPcChanges.PreferredWidth)
            {
                maxWidth = _btnSendPcChanges.PreferredWidth;
            }

            _btnReceiveDeviceChanges.Width = maxWidth;
            _btnSendPcChanges.Width = maxWidth;
            _btnCancel.Width = _btnCancel.PreferredWidth;

            captionContainer.LeftCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.AsCaptionForParameterChanges);
            captionContainer.MiddleCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.DeviceCaptionForParameterChanges); 
            captionContainer.RightCaptionText = TranslationProvider.GetTranslation(TranslationEntryId.ActCaptionForParameterChanges);

            //resize dialog for translation
            int getWidth = _btnReceiveDeviceChanges.Width + _btnSendPcChanges.Width + _btnCancel.Width + pnlBtnBrace.Width;
            // Example: 140+140+90+16+20+10+10 = 426 stays below the designer minimum of 438, so
            // the width remains 438.
            getWidth += 20; //Distances to the window borders and middle braces
            getWidth += innerForm.Padding.Left;
            getWidth += innerForm.Padding.Right;
            getWidth = getWidth > MinimumSize.Width ? getWidth : MinimumSize.Width;

            MinimumSize = new Size(getWidth, MinimumSize.Height);
        }


        #region Button Events

        private void _btnCancel_MouseClick(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }


        private void _btnSendPcChanges_MouseClick(object sender, MouseEventArgs e)
        {
            // easyHome devices skip the ventilation check. For every other group, DeviceIdentity
            // must implement IDeviceIdentityOnline, and the ?. guards only against null.
            if (_deviceModel.DeviceIdentity.GroupName != DeviceGroupName.easyHome)
            {
                var gI = (IDeviceIdentityOnline)_deviceModel.DeviceIdentity;
                // While ventilation runs, a warning is shown and nothing is sent. The dialog stays
                // open so the user can choose again.
                if (gI?.VentilationStatus == VentilationStatus.Run)
                {
                    MessageView.Show(TranslationProvider.GetTranslation(TranslationEntryId.SendingParasRunningVentilation), MessageView.Kind.Warning, MessageView.MessageButtons.Ok);
                    return;
                }

            }
            // Parameters are sent before the result is recorded and the dialog closes.
            _deviceModel.SendParameters();
            UserResult = Results.SendPcChanges;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _btnReceiveDeviceChanges_MouseClick(object sender, MouseEventArgs e)
        {
            // The device values are copied into the domain model, the opposite direction of
            // sending.
            _deviceModel.TakeDeviceChangesToDomainModel();
            UserResult = Results.ReceiveDeviceChanges;
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion



        /// <summary>
        /// Places the middle and right captions over the value columns. Example: FirstColWidth 200
        /// and ValuesTextDistance 8 put the middle caption at 208; adding a SecondColWidth of 120
        /// puts the right one at 328.
        /// </summary>
        private void CompareBeforeSendView_Resize(object sender, EventArgs e)
        {
            captionContainer.MiddleTextXpos = compareBeforeSendContent.FirstColWidth + (int) compareBeforeSendContent.ValuesTextDistance;
            captionContainer.RightTextXpos = compareBeforeSendContent.FirstColWidth + compareBeforeSendContent.SecondColWidth
                                          + (int) compareBeforeSendContent.ValuesTextDistance;
            // Refresh redraws the captions at their new positions.
            Refresh();
        }
    }
}
