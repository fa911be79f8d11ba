/*
 * Runs a fixed-size dialog where a user enters a user name, the current password and a new
 * password twice, and the dialog asks the UserManagement singleton to store the change. The
 * constructor builds the controls, applies the theme fonts and colors, wires the Enter-key and
 * focus handlers, and sets the translated texts. Pressing Enter moves focus from field to field,
 * and on the last field it runs the same handler as the Change button. That handler collects each
 * failed check as a ValidationError bit and calls ChangeCustomerPassword only when every check
 * passes. Otherwise it marks the affected text boxes and lists one message per failure in
 * labelError, and entering any text box clears the marks again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DorneMex.QuatenoForm;
using DorneMex.LayoutControls;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using easySET.UserManagement;

namespace easySET.Views.StartMenuViews.LoginView
{
    public class LoginChangeForgetDialog : Form
    {

        #region ENUM ValidationError

        /// <summary>
        /// Bit flags, so one click can report several failures at once. For example, a wrong old
        /// password together with mismatching new passwords gives 2 | 4 = 6, and labelError then
        /// shows both messages.
        /// </summary>
        [Flags]
        internal enum ValidationError
        {
            /// <summary>
            /// Zero means no bit is set. A click where every check passes and the change succeeds
            /// leaves the value at zero, so no message is built.
            /// </summary>
            Uninitialized = 0,
            None = 1,
            UncorrectOldValidation = 2,
            UnidenticalNewPassword = 4,
            WrongNewPassword = 8,
            UndefinedError = 16,
        }

        #endregion

        #region PRIVATE VARIABLES

        /// <summary>
        /// Taken from BaseSingleton in the constructor. CheckOldPassword and the Change handler
        /// both use it for the login check and for the password change.
        /// </summary>
        private readonly UserManagement.UserManagement _userManagement;

        /// <summary>
        /// Anchored at both ends, so the whole new password must be 6 to 16 characters taken only
        /// from ASCII letters, digits and the listed symbols. "Abc_12345" (9 characters) matches.
        /// "abc12" (5 characters) fails on length, and any umlaut fails on the character set.
        /// </summary>
        private readonly string _passwordRegex = @"^[0-9a-zA-Z\|#""\(\)\[\]\{\}\?\!\$\\%&§\/\=\*\+~,\.;\:\<\>\-_]{6,16}$";

        private bool _forget;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// If customerId is non-empty, it is written into the user name box and focus goes to the
        /// old password box. Otherwise focus starts on the user name box. The forget flag only
        /// chooses which text UpdateTranslations puts on the old password label.
        /// </summary>
        public LoginChangeForgetDialog(bool forget, string customerId = null)
        {
            // Initialize.
            InitializeComponent();

            // Get UserManagement.
            _userManagement = BaseSingleton<UserManagement.UserManagement>.Instance;

            // Manage parameter.
            _forget = forget;

            // Set validation to false.
            labelError.Visible = false;

            // Set fonts.
            labelCaption.Font = EasySetTheme.SegoeUiSemiBold10;
            // These theme fonts and colors replace the ones assigned in InitializeComponent, so
            // they must be set after that call.
            labelCustomerId.Font = EasySetTheme.SegoeUiRegular10;
            labelOldPassword.Font = EasySetTheme.SegoeUiRegular10;
            labelNewPassword.Font = EasySetTheme.SegoeUiRegular10;
            labelNewPasswordAgain.Font = EasySetTheme.SegoeUiRegular10;
            labelError.Font = EasySetTheme.SegoeUiRegular10;
            labelInformation.Font = EasySetTheme.SegoeUiRegular8;
            hTextBoxCustomerId.Font = EasySetTheme.SegoeUiRegular10;
            hTextBoxOldPassword.Font = EasySetTheme.SegoeUiRegular10;
            hTextBoxNewPassword.Font = EasySetTheme.SegoeUiRegular10;
            hTextBoxNewPasswordAgain.Font = EasySetTheme.SegoeUiRegular10;
            quatenoButtonCancel.Font = EasySetTheme.SegoeUiRegular8;
            quatenoButtonChange.Font = EasySetTheme.SegoeUiRegular8;

            // Set colors.
            labelCaption.ForeColor = EasySetTheme.DarkGrey;
            labelCustomerId.ForeColor = EasySetTheme.DarkGrey;
            labelOldPassword.ForeColor = EasySetTheme.DarkGrey;
            labelNewPassword.ForeColor = EasySetTheme.DarkGrey;
            labelNewPasswordAgain.ForeColor = EasySetTheme.DarkGrey;
            labelInformation.ForeColor = EasySetTheme.DarkGrey;
            labelError.ForeColor = EasySetTheme.Orange;
            hTextBoxNewPassword.ForeColor = EasySetTheme.DarkGrey;
            hTextBoxNewPasswordAgain.ForeColor = EasySetTheme.DarkGrey;
            hTextBoxOldPassword.ForeColor = EasySetTheme.DarkGrey;
            hTextBoxCustomerId.ForeColor = EasySetTheme.DarkGrey;
            quatenoButtonCancel.ForeColor = EasySetTheme.White;
            quatenoButtonCancel.BackColor = Color.Transparent;
            quatenoButtonCancel.ButtonColor = EasySetTheme.DarkGrey;
            quatenoButtonCancel.HoverColor = EasySetTheme.Orange;
            quatenoButtonCancel.DisabledTextColor = EasySetTheme.LightGrey;
            quatenoButtonCancel.WithShadow = true;
            quatenoButtonChange.ForeColor = EasySetTheme.White;
            quatenoButtonChange.BackColor = Color.Transparent;
            quatenoButtonChange.ButtonColor = EasySetTheme.DarkGrey;
            quatenoButtonChange.HoverColor = EasySetTheme.Orange;
            quatenoButtonChange.DisabledTextColor = EasySetTheme.LightGrey;
            quatenoButtonChange.WithShadow = true;

            hTextBoxCustomerId.TextAlign = HorizontalAlignment.Left;
            hTextBoxOldPassword.TextAlign = HorizontalAlignment.Left;
            hTextBoxNewPassword.TextAlign = HorizontalAlignment.Left;
            hTextBoxNewPasswordAgain.TextAlign = HorizontalAlignment.Left;

            // Register key and enter events.
            hTextBoxOldPassword.TextBox.KeyPress += hTextBoxOldPassword_KeyPress;
            hTextBoxNewPassword.TextBox.KeyPress += hTextBoxNewPassword_KeyPress;
            hTextBoxNewPasswordAgain.TextBox.KeyPress += hTextBoxNewPasswordAgain_KeyPress;
            hTextBoxCustomerId.TextBox.KeyPress += hTextBoxCustomerId_KeyPress;

            // Focusing any of the four boxes clears the red error marks from earlier validation.
            hTextBoxNewPassword.TextBox.Enter += hTextBoxNewPassword_Enter;
            hTextBoxOldPassword.TextBox.Enter += hTextBoxOldPassword_Enter;
            hTextBoxCustomerId.TextBox.Enter += hTextBoxCustomerId_Enter;
            hTextBoxNewPasswordAgain.TextBox.Enter += hTextBoxNewPasswordAgain_Enter;

            // Focus for TextBox.
            if (!string.IsNullOrEmpty(customerId))
            {
                hTextBoxCustomerId.Text = customerId;
                hTextBoxOldPassword.TextBox.Focus();
            }
            else
            {
                hTextBoxCustomerId.TextBox.Focus();
            }

            // Set translations.
            UpdateTranslations(forget);

        }

        #endregion

        #region BUTTON

        /// <summary>
        /// '\r' is the Enter key. Setting Handled stops the character from being processed further,
        /// and focus moves on to the old password box.
        /// </summary>
        private void hTextBoxCustomerId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('\r'))
            {
                e.Handled = true;
                hTextBoxOldPassword.TextBox.Focus();
            }
        }

        /// <summary>
        /// Enter in the old password box moves focus to the new password box.
        /// </summary>
        private void hTextBoxOldPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('\r'))
            {
                e.Handled = true;
                hTextBoxNewPassword.TextBox.Focus();
            }
        }

        /// <summary>
        /// Enter in the new password box moves focus to the repeat box.
        /// </summary>
        private void hTextBoxNewPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('\r'))
            {
                e.Handled = true;
                hTextBoxNewPasswordAgain.TextBox.Focus();
            }
        }

        /// <summary>
        /// Enter in the last box calls the Change click handler directly, so it behaves exactly
        /// like pressing the button, including closing the dialog on success.
        /// </summary>
        private void hTextBoxNewPasswordAgain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter
            if (e.KeyChar.Equals('\r'))
            {
                e.Handled = true;
                quatenoButtonChange_Click(quatenoButtonChange, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the error marks on all four boxes, not just this one. labelError stays visible
        /// with its last text until the next Change click rewrites or hides it.
        /// </summary>
        private void hTextBoxCustomerId_Enter(object sender, EventArgs e)
        {
            // Validation Error.
            this.BackgroundValidationTextBoxes(false);

            // New Passwort Error.
            this.BackgroundNewPasswordTextBoxes(false);
        }

        private void hTextBoxOldPassword_Enter(object sender, EventArgs e)
        {
            // Validation Error.
            this.BackgroundValidationTextBoxes(false);

            // New Passwort Error.
            this.BackgroundNewPasswordTextBoxes(false);
        }

        private void hTextBoxNewPassword_Enter(object sender, EventArgs e)
        {
            // Validation Error.
            this.BackgroundValidationTextBoxes(false);

            // New Passwort Error.
            this.BackgroundNewPasswordTextBoxes(false);
        }

        private void hTextBoxNewPasswordAgain_Enter(object sender, EventArgs e)
        {
            // Validation Error.
            this.BackgroundValidationTextBoxes(false);

            // New Passwort Error.
            this.BackgroundNewPasswordTextBoxes(false);
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Validation order: the old password check runs first on every click, then the new
        /// passwords must match, and only then is the pattern tested. Because of this, mismatching
        /// new passwords never also report a pattern error. The password change is attempted only
        /// when the passwords match, the pattern fits and the old login is valid.
        /// </summary>
        private void quatenoButtonChange_Click(object sender, EventArgs e)
        {
            // Starts at zero so that the later checks can OR their bits in.
            ValidationError error = ValidationError.Uninitialized;

            // Check old password.
            bool passwordCheck = CheckOldPassword();
            // Plain assignment is enough here because error is still zero at this point.
            if (!passwordCheck)
                error = ValidationError.UncorrectOldValidation;

            // Identic new passwords.
            if (this.IdenticNewPassword())
            {
                // Check new password pattern.
                if (this.CheckNewPassword())
                {
                    // Check old password.
                    if (passwordCheck)
                    {
                        // Change old password with new password.
                        if (_userManagement.ChangeCustomerPassword(hTextBoxCustomerId.Text, hTextBoxOldPassword.Text, hTextBoxNewPassword.Text))
                        {
                            // Show success.
                            MessageBox.Show(TranslationProvider.GetTranslation(TranslationEntryId.changePasswordChangeSuccesful), "easySet", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // Close window.
                            Close();
                        }
                        else
                        {
                            // Change password error.
                            error |= ValidationError.UndefinedError;
                        }
                    }
                }
                else
                    error |= ValidationError.WrongNewPassword;
            }
            else
                error |= ValidationError.UnidenticalNewPassword;

            // Show validation.
            string errorMessage = string.Empty;

            // Wrong old password.
            if ((error & ValidationError.UncorrectOldValidation) == ValidationError.UncorrectOldValidation)
            {
                // Make visualization.
                this.BackgroundValidationTextBoxes(true);

                // Create error message.
                errorMessage += TranslationProvider.GetTranslation(TranslationEntryId.changePasswordValidationError) + Environment.NewLine;
            }

            // Not identic new password.
            if ((error & ValidationError.UnidenticalNewPassword) == ValidationError.UnidenticalNewPassword)
            {
                // Make visualization.
                this.BackgroundNewPasswordTextBoxes(true);

                // Create error message.
                errorMessage += TranslationProvider.GetTranslation(TranslationEntryId.changePasswordWrongNewPasswordAgain) + Environment.NewLine;
            }

            // Wrong new password.
            if ((error & ValidationError.WrongNewPassword) == ValidationError.WrongNewPassword)
            {
                // Make visualization.
                this.BackgroundNewPasswordTextBoxes(true);

                // Create error message.
                errorMessage += TranslationProvider.GetTranslation(TranslationEntryId.changePasswordWrongNewPassword) + Environment.NewLine;
            }

            // Set only when all three checks passed but ChangeCustomerPassword returned false. All
            // four boxes are marked, because the failing input cannot be narrowed down.
            if ((error & ValidationError.UndefinedError) == ValidationError.UndefinedError)
            {
                // Make visualization.
                this.BackgroundValidationTextBoxes(true);
                this.BackgroundNewPasswordTextBoxes(true);

                // Create error message.
                errorMessage += TranslationProvider.GetTranslation(TranslationEntryId.changePasswordChangeError) + Environment.NewLine;
            }

            // No error.
            if ((error & ValidationError.None) == ValidationError.None)
            {
                // Make visualization.
                this.BackgroundValidationTextBoxes(false);
                this.BackgroundNewPasswordTextBoxes(false);
            }

            // Check if we show error or not.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                // Each message ends with a newline. labelError has a fixed width of 460, so long
                // messages wrap and the label grows downward.
                labelError.Visible = true;
                labelError.Text = errorMessage;
            }
            else
            {
                // An empty message means no check failed, so any earlier error text is hidden.
                labelError.Visible = false;
            }
        }

        /// <summary>
        /// Marks or clears the user name and old password boxes, the pair that CheckLogin verifies.
        /// </summary>
        private void BackgroundValidationTextBoxes(bool error)
        {
            // Change background color CustomerId.
            hTextBoxCustomerId.Error = error;

            // Change background color Old Password.
            hTextBoxOldPassword.Error = error;
        }

        /// <summary>
        /// Marks or clears both new password boxes together, since a mismatch or a pattern failure
        /// involves both.
        /// </summary>
        private void BackgroundNewPasswordTextBoxes(bool error)
        {
            // Change background color New Password.
            hTextBoxNewPassword.Error = error;

            // Change background color Repeat New Password.
            hTextBoxNewPasswordAgain.Error = error;
        }

        /// <summary>
        /// Passes the raw box texts, without trimming, to CheckLogin, so leading or trailing spaces
        /// count as part of the id or password.
        /// </summary>
        private bool CheckOldPassword()
        {
            // Get login data.
            string id = hTextBoxCustomerId.Text;
            string password = hTextBoxOldPassword.Text;

            // Check login.
            return _userManagement.CheckLogin(id, password, true);
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison. Two empty boxes count as identical, and the length
        /// rule in the pattern check rejects them afterwards.
        /// </summary>
        private bool IdenticNewPassword()
        {
            // Get both passwords and check similarity.
            return hTextBoxNewPassword.Text == hTextBoxNewPasswordAgain.Text;
        }

        /// <summary>
        /// Requires the two new passwords to match as well as the pattern. A new Regex is built
        /// from _passwordRegex on every call.
        /// </summary>
        private bool CheckNewPassword()
        {
            // Password check.
            if (this.IdenticNewPassword() && (new Regex(_passwordRegex)).Match(hTextBoxNewPassword.Text).Success)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Closes without calling UserManagement, so nothing is changed.
        /// </summary>
        private void quatenoButtonCancel_Click(object sender, EventArgs e)
        {
            // Do nothing -> just close the window.
            Close();
        }

        #endregion

        #region TRANSLATION

        /// <summary>
        /// Update GUI translations.
        /// </summary>
        private void UpdateTranslations(bool forget)
        {
            // The Change button reuses the caption entry for its text. These texts replace the
            // fixed ones set in InitializeComponent.
            labelCaption.Text = TranslationProvider.GetTranslation(TranslationEntryId.changePasswordCaption);
            labelCustomerId.Text = TranslationProvider.GetTranslation(TranslationEntryId.username);
            // In forget mode the old password row gets the loginForgot text instead of the
            // oldPassword text, while the checks stay the same.
            labelOldPassword.Text = TranslationProvider.GetTranslation((forget) ? TranslationEntryId.loginForgot : TranslationEntryId.oldPassword);
            labelNewPassword.Text = TranslationProvider.GetTranslation(TranslationEntryId.newPassword);
            labelNewPasswordAgain.Text = TranslationProvider.GetTranslation(TranslationEntryId.newPasswordAgain);
            labelInformation.Text = TranslationProvider.GetTranslation(TranslationEntryId.errorPasswordFormatError);
            quatenoButtonChange.Text = TranslationProvider.GetTranslation(TranslationEntryId.changePasswordCaption);
            quatenoButtonCancel.Text = TranslationProvider.GetTranslation(TranslationEntryId.captionCancel);
        }

        #endregion

        #region DESIGNER

        private IContainer components;
        private SkinningManager skinningManager1;
        private HBorderPanel hBorderPanel;
        private HTextBox hTextBoxOldPassword;
        private HTextBox hTextBoxCustomerId;
        private HFeedLine _hFeedLine;
        private Label labelNewPasswordAgain;
        private Label labelNewPassword;
        private Label labelOldPassword;
        private Label labelCustomerId;
        private Label labelError;
        private Label labelInformation;
        private Label labelCaption;
        private QuatenoButton quatenoButtonChange;
        private QuatenoButton quatenoButtonCancel;
        private HTextBox hTextBoxNewPasswordAgain;
        private HTextBox hTextBoxNewPassword;

        /// <summary>
        /// Disposes the designer container when disposing is true, then hands off to Form.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control. All inputs, labels and buttons go inside hBorderPanel, which is
        /// docked at the bottom, while labelCaption sits on the form above it. Tab order runs from
        /// the user name (0) through the old password, new password and repeat boxes to Change (4).
        /// The password boxes mask input with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCaption = new Label();
            this.hBorderPanel = new HBorderPanel();
            this.hTextBoxNewPasswordAgain = new HTextBox();
            this.hTextBoxNewPassword = new HTextBox();
            this.quatenoButtonChange = new QuatenoButton();
            this.quatenoButtonCancel = new QuatenoButton();
            this.labelError = new Label();
            this.labelInformation = new Label();
            this.labelNewPasswordAgain = new Label();
            this.labelNewPassword = new Label();
            this.labelOldPassword = new Label();
            this.labelCustomerId = new Label();
            this._hFeedLine = new HFeedLine();
            this.hTextBoxOldPassword = new HTextBox();
            this.hTextBoxCustomerId = new HTextBox();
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
            this.labelCaption.Text = "Passwort ändern";
            // 
            // hBorderPanel
            // 
            this.hBorderPanel.BackColor = Color.WhiteSmoke;
            this.hBorderPanel.BorderColor = Color.FromArgb(234, 234, 234);
            this.hBorderPanel.Controls.Add(this.hTextBoxNewPasswordAgain);
            this.hBorderPanel.Controls.Add(this.hTextBoxNewPassword);
            this.hBorderPanel.Controls.Add(this.quatenoButtonChange);
            this.hBorderPanel.Controls.Add(this.quatenoButtonCancel);
            this.hBorderPanel.Controls.Add(this.labelError);
            this.hBorderPanel.Controls.Add(this.labelInformation);
            this.hBorderPanel.Controls.Add(this.labelNewPasswordAgain);
            this.hBorderPanel.Controls.Add(this.labelNewPassword);
            this.hBorderPanel.Controls.Add(this.labelOldPassword);
            this.hBorderPanel.Controls.Add(this.labelCustomerId);
            this.hBorderPanel.Controls.Add(this._hFeedLine);
            this.hBorderPanel.Controls.Add(this.hTextBoxOldPassword);
            this.hBorderPanel.Controls.Add(this.hTextBoxCustomerId);
            this.hBorderPanel.Dock = DockStyle.Bottom;
            this.hBorderPanel.Location = new Point(0, 56);
            this.hBorderPanel.Name = "hBorderPanel";
            this.hBorderPanel.Size = new Size(497, 327);
            this.hBorderPanel.TabIndex = 0;
            // 
            // hTextBoxNewPasswordAgain
            // 
            this.hTextBoxNewPasswordAgain.AlignBackgroundMarker = false;
            this.hTextBoxNewPasswordAgain.BackColor = Color.Transparent;
            this.hTextBoxNewPasswordAgain.DisabledBackColor = Color.FromArgb(255, 255, 255);
            this.hTextBoxNewPasswordAgain.DisabledTextColor = Color.FromArgb(147, 147, 147);
            this.hTextBoxNewPasswordAgain.EnabledTextColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxNewPasswordAgain.Error = false;
            this.hTextBoxNewPasswordAgain.ErrorBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxNewPasswordAgain.ForeColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxNewPasswordAgain.Location = new Point(200, 143);
            this.hTextBoxNewPasswordAgain.Margin = new Padding(0);
            this.hTextBoxNewPasswordAgain.Name = "hTextBoxNewPasswordAgain";
            this.hTextBoxNewPasswordAgain.NormalBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxNewPasswordAgain.Padding = new Padding(4, 0, 30, 3);
            this.hTextBoxNewPasswordAgain.PasswordChar = '*';
            this.hTextBoxNewPasswordAgain.Size = new Size(281, 26);
            this.hTextBoxNewPasswordAgain.TabIndex = 3;
            this.hTextBoxNewPasswordAgain.TextBoxCausesValidation = true;
            this.hTextBoxNewPasswordAgain.UseSystemPasswordChar = false;
            // 
            // hTextBoxNewPassword
            // 
            this.hTextBoxNewPassword.AlignBackgroundMarker = false;
            this.hTextBoxNewPassword.BackColor = Color.Transparent;
            this.hTextBoxNewPassword.DisabledBackColor = Color.FromArgb(255, 255, 255);
            this.hTextBoxNewPassword.DisabledTextColor = Color.FromArgb(147, 147, 147);
            this.hTextBoxNewPassword.EnabledTextColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxNewPassword.Error = false;
            this.hTextBoxNewPassword.ErrorBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxNewPassword.ForeColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxNewPassword.Location = new Point(200, 103);
            this.hTextBoxNewPassword.Margin = new Padding(0);
            this.hTextBoxNewPassword.Name = "hTextBoxNewPassword";
            this.hTextBoxNewPassword.NormalBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxNewPassword.Padding = new Padding(4, 0, 30, 3);
            this.hTextBoxNewPassword.PasswordChar = '*';
            this.hTextBoxNewPassword.Size = new Size(281, 26);
            this.hTextBoxNewPassword.TabIndex = 2;
            this.hTextBoxNewPassword.TextBoxCausesValidation = true;
            this.hTextBoxNewPassword.UseSystemPasswordChar = false;
            // 
            // quatenoButtonChange
            // 
            this.quatenoButtonChange.BackColor = Color.Transparent;
            this.quatenoButtonChange.BorderOffset = 10;
            this.quatenoButtonChange.ButtonColor = Color.FromArgb(44, 44, 44);
            this.quatenoButtonChange.DisabledTextColor = Color.FromArgb(193, 193, 193);
            this.quatenoButtonChange.ForeColor = Color.FromArgb(46, 46, 46);
            this.quatenoButtonChange.HoverColor = Color.FromArgb(233, 93, 15);
            this.quatenoButtonChange.Location = new Point(331, 260);
            this.quatenoButtonChange.Name = "quatenoButtonChange";
            this.quatenoButtonChange.Size = new Size(150, 32);
            this.quatenoButtonChange.TabIndex = 4;
            this.quatenoButtonChange.Click += new EventHandler(this.quatenoButtonChange_Click);
            // 
            // quatenoButtonCancel
            // 
            this.quatenoButtonCancel.BackColor = Color.Transparent;
            this.quatenoButtonCancel.BorderOffset = 10;
            this.quatenoButtonCancel.ButtonColor = Color.FromArgb(44, 44, 44);
            this.quatenoButtonCancel.DisabledTextColor = Color.FromArgb(193, 193, 193);
            this.quatenoButtonCancel.ForeColor = Color.FromArgb(46, 46, 46);
            this.quatenoButtonCancel.HoverColor = Color.FromArgb(233, 93, 15);
            this.quatenoButtonCancel.Location = new Point(16, 260);
            this.quatenoButtonCancel.Name = "quatenoButtonCancel";
            this.quatenoButtonCancel.Size = new Size(150, 32);
            this.quatenoButtonCancel.TabIndex = 11;
            this.quatenoButtonCancel.Click += new EventHandler(this.quatenoButtonCancel_Click);
            // 
            // labelError
            // 
            this.labelError.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelError.AutoSize = true;
            this.labelError.Font = new Font("Microsoft Sans Serif", 10F);
            this.labelError.ForeColor = Color.Red;
            this.labelError.Location = new Point(19, 218);
            this.labelError.MaximumSize = new Size(460, 0);
            this.labelError.MinimumSize = new Size(460, 0);
            this.labelError.Name = "labelError";
            this.labelError.Size = new Size(460, 17);
            this.labelError.TabIndex = 10;
            this.labelError.Text = "Passwörter sind nicht identisch!";
            this.labelError.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelInformation
            // 
            this.labelInformation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelInformation.AutoSize = true;
            this.labelInformation.Location = new Point(21, 178);
            this.labelInformation.MaximumSize = new Size(460, 0);
            this.labelInformation.MinimumSize = new Size(460, 0);
            this.labelInformation.Name = "labelInformation";
            this.labelInformation.Size = new Size(460, 26);
            this.labelInformation.TabIndex = 9;
            this.labelInformation.Text = "Ihr Passwort darf 6 Zeichen bis 16 Zeichen enthalten. Sie können Groß-\r\nund Kleinbuchstaben sowie Zahlen und Sonderzeichen (|#\"()[]{}?!$\\/%&=*+~,.;:<>-_) verwenden.";
            this.labelInformation.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelNewPasswordAgain
            // 
            this.labelNewPasswordAgain.AutoSize = true;
            this.labelNewPasswordAgain.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelNewPasswordAgain.Location = new Point(14, 149);
            this.labelNewPasswordAgain.Name = "labelNewPasswordAgain";
            this.labelNewPasswordAgain.Size = new Size(142, 16);
            this.labelNewPasswordAgain.TabIndex = 8;
            this.labelNewPasswordAgain.Text = "Passwort wiederholen:";
            // 
            // labelNewPassword
            // 
            this.labelNewPassword.AutoSize = true;
            this.labelNewPassword.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelNewPassword.Location = new Point(14, 108);
            this.labelNewPassword.Name = "labelNewPassword";
            this.labelNewPassword.Size = new Size(109, 16);
            this.labelNewPassword.TabIndex = 7;
            this.labelNewPassword.Text = "Neues Passwort:";
            // 
            // labelOldPassword
            // 
            this.labelOldPassword.AutoSize = true;
            this.labelOldPassword.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelOldPassword.Location = new Point(14, 67);
            this.labelOldPassword.Name = "labelOldPassword";
            this.labelOldPassword.Size = new Size(99, 16);
            this.labelOldPassword.TabIndex = 6;
            this.labelOldPassword.Text = "Altes Passwort:";
            // 
            // labelCustomerId
            // 
            this.labelCustomerId.AutoSize = true;
            this.labelCustomerId.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelCustomerId.Location = new Point(14, 26);
            this.labelCustomerId.Name = "labelCustomerId";
            this.labelCustomerId.Size = new Size(97, 16);
            this.labelCustomerId.TabIndex = 5;
            this.labelCustomerId.Text = "Benutzername:";
            // 
            // _hFeedLine
            // 
            this._hFeedLine.BackColor = Color.Transparent;
            this._hFeedLine.Dock = DockStyle.Bottom;
            this._hFeedLine.ForeColor = Color.White;
            this._hFeedLine.Location = new Point(0, 301);
            this._hFeedLine.Margin = new Padding(0);
            this._hFeedLine.Name = "_hFeedLine";
            this._hFeedLine.Size = new Size(497, 26);
            this._hFeedLine.TabIndex = 4;
            // 
            // hTextBoxOldPassword
            // 
            this.hTextBoxOldPassword.AlignBackgroundMarker = false;
            this.hTextBoxOldPassword.BackColor = Color.Transparent;
            this.hTextBoxOldPassword.DisabledBackColor = Color.FromArgb(255, 255, 255);
            this.hTextBoxOldPassword.DisabledTextColor = Color.FromArgb(147, 147, 147);
            this.hTextBoxOldPassword.EnabledTextColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxOldPassword.Error = false;
            this.hTextBoxOldPassword.ErrorBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxOldPassword.ForeColor = Color.FromArgb(44, 44, 44);
            this.hTextBoxOldPassword.Location = new Point(200, 62);
            this.hTextBoxOldPassword.Margin = new Padding(0);
            this.hTextBoxOldPassword.Name = "hTextBoxOldPassword";
            this.hTextBoxOldPassword.NormalBackColor = Color.FromArgb(235, 235, 235);
            this.hTextBoxOldPassword.Padding = new Padding(4, 0, 30, 3);
            this.hTextBoxOldPassword.PasswordChar = '*';
            this.hTextBoxOldPassword.Size = new Size(281, 26);
            this.hTextBoxOldPassword.TabIndex = 1;
            this.hTextBoxOldPassword.TextBoxCausesValidation = true;
            this.hTextBoxOldPassword.UseSystemPasswordChar = false;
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
            // skinningManager1
            // 
            this.skinningManager1.ParentForm = this;
            // 
            // LoginChangeForgetDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(253, 253, 253);
            this.ClientSize = new Size(497, 383);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.hBorderPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginChangeForgetDialog";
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
