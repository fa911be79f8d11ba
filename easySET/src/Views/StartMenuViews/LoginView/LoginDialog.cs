/*
 * Shows a modal service login form that sends the typed customer id and password to the shared
 * UserManagement instance. A successful CheckLogin closes the dialog with OK. A refusal marks both
 * text boxes, shows a translated error and leaves the dialog open for another try. Enter in the id
 * box moves focus to the password box, and Enter there runs the same handler as the login button.
 * The stay-logged check box is loaded from UserManagement and written back on each attempt. The
 * two links open LoginChangeForgetDialog modally with the id typed so far.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorneMex.QuatenoForm;
using DorneMex.LayoutControls;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;

namespace easySET.Views.StartMenuViews.LoginView
{
    /// <summary>
    /// Service login: customer id and password are checked by UserManagement, which changes the
    /// user type on success. The change and forget links open LoginChangeForgetDialog.
    /// </summary>
    public class LoginDialog : Form
    {
        #region PRIVATE VARIABLES

        /// <summary>
        /// Taken from BaseSingleton.Instance in the constructor. Every login check and the
        /// stay-logged flag go through this one object.
        /// </summary>
        private readonly UserManagement.UserManagement _userManagement;

        #endregion

        #region CONSTRUCTOR

        public LoginDialog()
        {
            // Must run first, so every control exists before the theme fonts, colors and handlers
            // below are applied; those values replace the designer's.
            InitializeComponent();

            _userManagement = BaseSingleton<UserManagement.UserManagement>.Instance;

            // Stays hidden until a login is refused.
            labelError.Visible = false;

            // Set fonts.
            labelCaption.Font = EasySetTheme.SegoeUiSemiBold10;
            labelCustomerId.Font = EasySetTheme.SegoeUiRegular10;
            labelPassword.Font = EasySetTheme.SegoeUiRegular10;
            labelError.Font = EasySetTheme.SegoeUiRegular10;
            checkBoxStayLogged.Font = EasySetTheme.SegoeUiRegular10;
            linkLabelChangePassword.Font = EasySetTheme.SegoeUiRegular8;
            linkLabelForgetPassword.Font = EasySetTheme.SegoeUiRegular8;
            hTextBoxCustomerId.Font = EasySetTheme.SegoeUiRegular10;
            hTextBoxPassword.Font = EasySetTheme.SegoeUiRegular10;
            quatenoButtonCancel.Font = EasySetTheme.SegoeUiRegular8;
            quatenoButtonLogin.Font = EasySetTheme.SegoeUiRegular8;

            // Set colors.
            labelCaption.ForeColor = EasySetTheme.DarkGrey;
            labelCustomerId.ForeColor = EasySetTheme.DarkGrey;
            labelPassword.ForeColor = EasySetTheme.DarkGrey;
            labelError.ForeColor = EasySetTheme.Orange;
            checkBoxStayLogged.ForeColor = EasySetTheme.DarkGrey;
            hTextBoxCustomerId.ForeColor = EasySetTheme.DarkGrey;
            hTextBoxPassword.ForeColor = EasySetTheme.DarkGrey;
            quatenoButtonCancel.ForeColor = EasySetTheme.White;
            quatenoButtonCancel.BackColor = Color.Transparent;
            quatenoButtonCancel.ButtonColor = EasySetTheme.DarkGrey;
            quatenoButtonCancel.HoverColor = EasySetTheme.Orange;
            quatenoButtonCancel.DisabledTextColor = EasySetTheme.LightGrey;
            quatenoButtonCancel.WithShadow = true;
            quatenoButtonLogin.ForeColor = EasySetTheme.White;
            quatenoButtonLogin.BackColor = Color.Transparent;
            quatenoButtonLogin.ButtonColor = EasySetTheme.DarkGrey;
            quatenoButtonLogin.HoverColor = EasySetTheme.Orange;
            quatenoButtonLogin.DisabledTextColor = EasySetTheme.LightGrey;
            quatenoButtonLogin.WithShadow = true;

            hTextBoxCustomerId.TextAlign = HorizontalAlignment.Left;
            hTextBoxPassword.TextAlign = HorizontalAlignment.Left;

            // Enter in the id box moves on to the password; Enter in the password box logs in.
            hTextBoxCustomerId.TextBox.KeyPress += hTextBoxCustomerId_KeyPress;
            hTextBoxPassword.TextBox.KeyPress += hTextBoxPassword_KeyPress;
            // Both boxes share one Enter handler that clears the error marks of the last attempt.
            hTextBoxCustomerId.TextBox.Enter += hTextBox_Enter;
            hTextBoxPassword.TextBox.Enter += hTextBox_Enter;

            // Starts from the stored flag, so a login with the box left untouched writes the same
            // value back.
            checkBoxStayLogged.Checked = _userManagement.StayLoged;
            hTextBoxCustomerId.TextBox.Focus();

            // Every visible text comes from the translation provider, because the designer sets no
            // Text on these controls.
            UpdateTranslations();
        }

        #endregion

        #region EVENTS

        private void hTextBoxCustomerId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress reports Enter as '\r'. Setting Handled keeps the text box from handling the
            // key itself.
            if (e.KeyChar.Equals('\r'))
            {
                e.Handled = true;
                hTextBoxPassword.TextBox.Focus();
            }
        }

        private void hTextBoxPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('\r'))
            {
                e.Handled = true;
                // Calls the click handler directly, so pressing Enter takes the same path as the
                // button, including the StayLoged write.
                quatenoButtonLogin_Click(quatenoButtonLogin, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Entering a box clears the error marks of the last attempt.
        /// </summary>
        private void hTextBox_Enter(object sender, EventArgs e)
        {
            hTextBoxCustomerId.Error = false;
            hTextBoxPassword.Error = false;
        }

        /// <summary>
        /// StayLoged is set before the check, because a successful CheckLogin stores the last
        /// user according to it. A refused login marks both boxes and keeps the dialog open.
        /// </summary>
        private void quatenoButtonLogin_Click(object sender, EventArgs e)
        {
            _userManagement.StayLoged = checkBoxStayLogged.Checked;

            if (_userManagement.CheckLogin(hTextBoxCustomerId.Text, hTextBoxPassword.Text))
            {
                // OK is what the caller of ShowDialog sees as a successful login.
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            hTextBoxCustomerId.Error = true;
            hTextBoxPassword.Error = true;
            // Fetched on each refusal, and the label stays visible until the dialog closes.
            labelError.Text = TranslationProvider.GetTranslation(TranslationEntryId.LvWrongNameOrPw);
            labelError.Visible = true;
        }

        private void quatenoButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel lets the caller tell a deliberate close apart from a success.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void linkLabelChangePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes false and the typed id. The using block disposes the child dialog, because a
            // form shown with ShowDialog is not disposed when it closes.
            using (var dialog = new LoginChangeForgetDialog(false, hTextBoxCustomerId.Text))
            {
                dialog.ShowDialog(this);
            }
        }

        private void linkLabelForgetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Differs from the change link only in the first argument, true instead of false.
            using (var dialog = new LoginChangeForgetDialog(true, hTextBoxCustomerId.Text))
            {
                dialog.ShowDialog(this);
            }
        }

        #endregion

        #region TRANSLATION

        private void UpdateTranslations()
        {
            labelCaption.Text = TranslationProvider.GetTranslation(TranslationEntryId.LvServiceLogin);
            // The field labels get a colon; the check box, links and buttons do not.
            labelCustomerId.Text = TranslationProvider.GetTranslation(TranslationEntryId.LvUserName) + ":";
            labelPassword.Text = TranslationProvider.GetTranslation(TranslationEntryId.LvPassword) + ":";
            checkBoxStayLogged.Text = TranslationProvider.GetTranslation(TranslationEntryId.LvStayLogged);
            linkLabelChangePassword.Text = TranslationProvider.GetTranslation(TranslationEntryId.LvChangePassword);
            linkLabelForgetPassword.Text = TranslationProvider.GetTranslation(TranslationEntryId.LvForgetPassword);
            quatenoButtonLogin.Text = TranslationProvider.GetTranslation(TranslationEntryId.MmLogin);
            quatenoButtonCancel.Text = TranslationProvider.GetTranslation(TranslationEntryId.captionCancel);
        }

        #endregion

        #region DESIGNER

        private IContainer components;
        private SkinningManager skinningManager1;
        private HBorderPanel hBorderPanel;
        private HTextBox hTextBoxCustomerId;
        private HTextBox hTextBoxPassword;
        private HFeedLine _hFeedLine;
        private Label labelCaption;
        private Label labelCustomerId;
        private Label labelPassword;
        private Label labelError;
        private CheckBox checkBoxStayLogged;
        private LinkLabel linkLabelChangePassword;
        private LinkLabel linkLabelForgetPassword;
        private QuatenoButton quatenoButtonLogin;
        private QuatenoButton quatenoButtonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Generated layout: the caption sits on the form above a border panel docked to the
        /// bottom, which holds all inputs, with the feed line docked at the panel's bottom edge.
        /// Tab order runs id, password, check box, login, cancel, then the two links. The password
        /// box masks its input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCaption = new Label();
            this.hBorderPanel = new HBorderPanel();
            this.hTextBoxCustomerId = new HTextBox();
            this.hTextBoxPassword = new HTextBox();
            this.labelCustomerId = new Label();
            this.labelPassword = new Label();
            this.labelError = new Label();
            this.checkBoxStayLogged = new CheckBox();
            this.linkLabelChangePassword = new LinkLabel();
            this.linkLabelForgetPassword = new LinkLabel();
            this.quatenoButtonLogin = new QuatenoButton();
            this.quatenoButtonCancel = new QuatenoButton();
            this._hFeedLine = new HFeedLine();
            this.skinningManager1 = new SkinningManager();
            this.hBorderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.Location = new Point(12, 25);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new Size(128, 20);
            this.labelCaption.TabIndex = 1;
            // 
            // hBorderPanel
            // 
            this.hBorderPanel.BackColor = Color.WhiteSmoke;
            this.hBorderPanel.BorderColor = Color.FromArgb(234, 234, 234);
            this.hBorderPanel.Controls.Add(this.hTextBoxCustomerId);
            this.hBorderPanel.Controls.Add(this.hTextBoxPassword);
            this.hBorderPanel.Controls.Add(this.labelCustomerId);
            this.hBorderPanel.Controls.Add(this.labelPassword);
            this.hBorderPanel.Controls.Add(this.checkBoxStayLogged);
            this.hBorderPanel.Controls.Add(this.linkLabelChangePassword);
            this.hBorderPanel.Controls.Add(this.linkLabelForgetPassword);
            this.hBorderPanel.Controls.Add(this.labelError);
            this.hBorderPanel.Controls.Add(this.quatenoButtonLogin);
            this.hBorderPanel.Controls.Add(this.quatenoButtonCancel);
            this.hBorderPanel.Controls.Add(this._hFeedLine);
            this.hBorderPanel.Dock = DockStyle.Bottom;
            this.hBorderPanel.Location = new Point(0, 56);
            this.hBorderPanel.Name = "hBorderPanel";
            this.hBorderPanel.Size = new Size(497, 267);
            this.hBorderPanel.TabIndex = 0;
            // 
            // hTextBoxCustomerId
            // 
            this.hTextBoxCustomerId.AlignBackgroundMarker = false;
            this.hTextBoxCustomerId.BackColor = Color.Transparent;
            this.hTextBoxCustomerId.DisabledBackColor = Color.FromArgb(255, 255, 255);
            this.hTextBoxCustomerId.DisabledTextColor = Color.FromArgb(147, 147, 147);
            this.hTextBoxCustomerId.EnabledTextColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxCustomerId.Error = false;
            this.hTextBoxCustomerId.ErrorBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxCustomerId.ForeColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxCustomerId.Location = new Point(200, 21);
            this.hTextBoxCustomerId.Margin = new Padding(0);
            this.hTextBoxCustomerId.Name = "hTextBoxCustomerId";
            this.hTextBoxCustomerId.NormalBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxCustomerId.Padding = new Padding(4, 0, 30, 3);
            this.hTextBoxCustomerId.PasswordChar = '\0';
            this.hTextBoxCustomerId.Size = new Size(281, 26);
            this.hTextBoxCustomerId.TabIndex = 0;
            this.hTextBoxCustomerId.TextBoxCausesValidation = true;
            this.hTextBoxCustomerId.UseSystemPasswordChar = false;
            // 
            // hTextBoxPassword
            // 
            this.hTextBoxPassword.AlignBackgroundMarker = false;
            this.hTextBoxPassword.BackColor = Color.Transparent;
            this.hTextBoxPassword.DisabledBackColor = Color.FromArgb(255, 255, 255);
            this.hTextBoxPassword.DisabledTextColor = Color.FromArgb(147, 147, 147);
            this.hTextBoxPassword.EnabledTextColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxPassword.Error = false;
            this.hTextBoxPassword.ErrorBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxPassword.ForeColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxPassword.Location = new Point(200, 62);
            this.hTextBoxPassword.Margin = new Padding(0);
            this.hTextBoxPassword.Name = "hTextBoxPassword";
            this.hTextBoxPassword.NormalBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxPassword.Padding = new Padding(4, 0, 30, 3);
            this.hTextBoxPassword.PasswordChar = '*';
            this.hTextBoxPassword.Size = new Size(281, 26);
            this.hTextBoxPassword.TabIndex = 1;
            this.hTextBoxPassword.TextBoxCausesValidation = true;
            this.hTextBoxPassword.UseSystemPasswordChar = false;
            // 
            // labelCustomerId
            // 
            this.labelCustomerId.AutoSize = true;
            this.labelCustomerId.Location = new Point(14, 26);
            this.labelCustomerId.Name = "labelCustomerId";
            this.labelCustomerId.Size = new Size(97, 16);
            this.labelCustomerId.TabIndex = 5;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(14, 67);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(99, 16);
            this.labelPassword.TabIndex = 6;
            // 
            // checkBoxStayLogged
            // 
            this.checkBoxStayLogged.AutoSize = true;
            this.checkBoxStayLogged.Location = new Point(200, 100);
            this.checkBoxStayLogged.Name = "checkBoxStayLogged";
            this.checkBoxStayLogged.Size = new Size(200, 20);
            this.checkBoxStayLogged.TabIndex = 2;
            // 
            // linkLabelChangePassword
            // 
            this.linkLabelChangePassword.AutoSize = true;
            this.linkLabelChangePassword.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelChangePassword.LinkColor = Color.FromArgb(44, 44, 44);
            this.linkLabelChangePassword.Location = new Point(200, 130);
            this.linkLabelChangePassword.Name = "linkLabelChangePassword";
            this.linkLabelChangePassword.Size = new Size(150, 16);
            this.linkLabelChangePassword.TabIndex = 5;
            this.linkLabelChangePassword.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelChangePassword_LinkClicked);
            // 
            // linkLabelForgetPassword
            // 
            this.linkLabelForgetPassword.AutoSize = true;
            this.linkLabelForgetPassword.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabelForgetPassword.LinkColor = Color.FromArgb(44, 44, 44);
            this.linkLabelForgetPassword.Location = new Point(200, 152);
            this.linkLabelForgetPassword.Name = "linkLabelForgetPassword";
            this.linkLabelForgetPassword.Size = new Size(150, 16);
            this.linkLabelForgetPassword.TabIndex = 6;
            this.linkLabelForgetPassword.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelForgetPassword_LinkClicked);
            // 
            // labelError
            // 
            this.labelError.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelError.AutoSize = true;
            this.labelError.Location = new Point(19, 176);
            this.labelError.MaximumSize = new Size(460, 0);
            this.labelError.MinimumSize = new Size(460, 0);
            this.labelError.Name = "labelError";
            this.labelError.Size = new Size(460, 17);
            this.labelError.TabIndex = 10;
            this.labelError.TextAlign = ContentAlignment.TopCenter;
            // 
            // quatenoButtonLogin
            // 
            this.quatenoButtonLogin.BackColor = Color.Transparent;
            this.quatenoButtonLogin.BorderOffset = 10;
            this.quatenoButtonLogin.ButtonColor = Color.FromArgb(44, 44, 44);
            this.quatenoButtonLogin.DisabledTextColor = Color.FromArgb(193, 193, 193);
            this.quatenoButtonLogin.ForeColor = Color.FromArgb(46, 46, 46);
            this.quatenoButtonLogin.HoverColor = Color.FromArgb(233, 93, 15);
            this.quatenoButtonLogin.Location = new Point(331, 200);
            this.quatenoButtonLogin.Name = "quatenoButtonLogin";
            this.quatenoButtonLogin.Size = new Size(150, 32);
            this.quatenoButtonLogin.TabIndex = 3;
            this.quatenoButtonLogin.Click += new EventHandler(this.quatenoButtonLogin_Click);
            // 
            // quatenoButtonCancel
            // 
            this.quatenoButtonCancel.BackColor = Color.Transparent;
            this.quatenoButtonCancel.BorderOffset = 10;
            this.quatenoButtonCancel.ButtonColor = Color.FromArgb(44, 44, 44);
            this.quatenoButtonCancel.DisabledTextColor = Color.FromArgb(193, 193, 193);
            this.quatenoButtonCancel.ForeColor = Color.FromArgb(46, 46, 46);
            this.quatenoButtonCancel.HoverColor = Color.FromArgb(233, 93, 15);
            this.quatenoButtonCancel.Location = new Point(16, 200);
            this.quatenoButtonCancel.Name = "quatenoButtonCancel";
            this.quatenoButtonCancel.Size = new Size(150, 32);
            this.quatenoButtonCancel.TabIndex = 4;
            this.quatenoButtonCancel.Click += new EventHandler(this.quatenoButtonCancel_Click);
            // 
            // _hFeedLine
            // 
            this._hFeedLine.BackColor = Color.Transparent;
            this._hFeedLine.Dock = DockStyle.Bottom;
            this._hFeedLine.ForeColor = Color.White;
            this._hFeedLine.Location = new Point(0, 241);
            this._hFeedLine.Margin = new Padding(0);
            this._hFeedLine.Name = "_hFeedLine";
            this._hFeedLine.Size = new Size(497, 26);
            this._hFeedLine.TabIndex = 11;
            // 
            // skinningManager1
            // 
            this.skinningManager1.ParentForm = this;
            // 
            // LoginDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(253, 253, 253);
            this.ClientSize = new Size(497, 323);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.hBorderPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.hBorderPanel.ResumeLayout(false);
            this.hBorderPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
