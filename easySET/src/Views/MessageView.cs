/*
 * Shows a themed modal message dialog and reports which button closed it. The static Show builds
 * an instance, sets the caption icon and translated title from the Kind, picks which buttons are
 * visible and gives them translated captions and one shared width, sets the message text, derives
 * the minimum form width from the visible buttons, and then blocks in ShowDialog. The click
 * handlers and the FormClosing handler write the outcome into the static Result, which Show
 * returns. InitButtons must run before SetMinSize, because SetMinSize relies on the visibility and
 * widths that InitButtons sets.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using easySET.Properties;
using TaldaLix.Translation;

namespace easySET.Views
{
    public partial class MessageView : Form
    {
        /// <summary>
        /// Chooses the caption-bar icon and the translated window title in InitMessageType.
        /// </summary>
        public enum Kind
        {
            Info,
            Warning,
            Error
        }

        /// <summary>
        /// Chooses which buttons InitButtons shows and what the OK/Yes button reports when clicked.
        /// </summary>
        public enum MessageButtons
        {
            Ok,
            OkCancel,
            YesNo,
            YesNoCancel
        }

        #region member

        /// <summary>
        /// Static, so it is shared by every MessageView. A click handler or FormClosing sets it,
        /// and Show reads it after ShowDialog returns. If Show catches an exception, it returns
        /// whatever value an earlier dialog left here.
        /// </summary>
        private static DialogResult Result { get; set; }

        /// <summary>
        /// Per-instance flag that lets FormClosing tell a button close apart from a close through
        /// the caption bar or keyboard.
        /// </summary>
        private bool ButtonClose { get; set; }

        /// <summary>
        /// Static copy of the chosen button set, written by InitButtons and read by
        /// hButtonOkYes_Click to choose between OK and Yes.
        /// </summary>
        private static MessageButtons _messageButtons;

        /// <summary>
        /// Lower bound for the form's minimum width. The designer's MinimumSize also uses it.
        /// </summary>
        private const int MinWidth = 298;
        #endregion

        #region Construction
        public MessageView()
        {
            InitializeComponent();

            // Binds the skinning manager to this form.
            skinningManager.ParentForm = this;
            // These runtime settings replace the colours and fonts set in the designer with the
            // theme values.
            hButtonOkYes.WithShadow = true;
            hButtonOkYes.Font = EasySetTheme.SegoeUiRegular8;
            hButtonOkYes.ForeColor = EasySetTheme.White;
            hButtonOkYes.BackColor = System.Drawing.Color.Transparent;
            hButtonOkYes.ButtonColor = EasySetTheme.DarkGrey;
            hButtonOkYes.HoverColor = EasySetTheme.Orange;
            hButtonOkYes.DisabledTextColor = EasySetTheme.LightGrey;

            hButtonNo.WithShadow = true;
            hButtonNo.Font = EasySetTheme.SegoeUiRegular8;
            hButtonNo.ForeColor = EasySetTheme.White;
            hButtonNo.BackColor = System.Drawing.Color.Transparent;
            hButtonNo.ButtonColor = EasySetTheme.DarkGrey;
            hButtonNo.HoverColor = EasySetTheme.Orange;
            hButtonNo.DisabledTextColor = EasySetTheme.LightGrey;

            lblMessageContent.Font = EasySetTheme.SegoeUiRegular10;

            hButtonCancel.WithShadow = true;
            hButtonCancel.Font = EasySetTheme.SegoeUiRegular8;
            hButtonCancel.ForeColor = EasySetTheme.White;
            hButtonCancel.BackColor = System.Drawing.Color.Transparent;
            hButtonCancel.ButtonColor = EasySetTheme.DarkGrey;
            hButtonCancel.HoverColor = EasySetTheme.Orange;
            hButtonCancel.DisabledTextColor = EasySetTheme.LightGrey;
        }
        internal static DialogResult Show(string message, Kind kindOfMessage, MessageButtons buttons = MessageButtons.Ok)
        {
            try
            {
                // Any exception raised while building or showing the dialog is caught below and
                // shown in a plain MessageBox instead.
                var messageview = new MessageView { ShowIcon = true};
                messageview.InitMessageType(kindOfMessage);
                messageview.InitButtons(buttons);
                messageview.SetMessageText(message);
                messageview.TopMost = true;
                messageview.SetMinSize();
                messageview.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return Result;
        }

        /// <summary>
        /// Sums the width and horizontal margins of each button that is set visible, then applies
        /// MinWidth as a floor. With OkCancel and buttons 99 px wide, this gives 99+5+5 + 99+4+4 =
        /// 216, which is below 298, so the minimum size becomes 298×200.
        /// </summary>
        private void SetMinSize()
        {
            int buttonwidth = 0;
            foreach (DorneMex.LayoutControls.QuatenoButton con in flowLayoutPanel.Controls.OfType<DorneMex.LayoutControls.QuatenoButton>())
            {
                // IsControlVisible is used because Control.Visible reports false while the parent
                // form is not yet shown, and this runs before ShowDialog.
                if (IsControlVisible(con))
                {
                    buttonwidth += con.Width + con.Margin.Left + con.Margin.Right;
                }
            }
            buttonwidth = buttonwidth > MinWidth ? buttonwidth : MinWidth;
            MinimumSize = new System.Drawing.Size(buttonwidth, 200);
        }

        /// <summary>
        /// Returns the larger of the running maximum and the measured width of the button's
        /// caption. For example, a maximum of 20 and a caption measuring 35 px returns 35.
        /// </summary>
        private static int GetMaxTextWidth(DorneMex.LayoutControls.QuatenoButton button, int maxTextWidth)
        {
            var textSize = TextRenderer.MeasureText(button.Text, button.Font);
            if (textSize.Width <= maxTextWidth)
            {
                return maxTextWidth;
            }
            else
            {
                return textSize.Width;
            }
        }

        private void InitButtons(MessageButtons messageButtons)
        {
            try
            {
                // Stored statically before the switch so that the OK/Yes handler can map its click
                // correctly.
                _messageButtons = messageButtons;
                // Starting floor for the widest caption. Each case raises it only for the buttons
                // it shows.
                int maxButtonWitdh = 20;
                switch (messageButtons)
                {
                    case MessageButtons.Ok:
                        hButtonOkYes.Visible = true;
                        hButtonNo.Visible = false;
                        hButtonCancel.Visible = false;
                        hButtonOkYes.Text = TranslationProvider.GetTranslation(TranslationEntryId.Ok);
                        maxButtonWitdh = GetMaxTextWidth(hButtonOkYes, maxButtonWitdh);
                        break;
                    case MessageButtons.OkCancel:
                        hButtonOkYes.Visible = true;
                        hButtonNo.Visible = false;
                        hButtonCancel.Visible = true;
                        hButtonOkYes.Text = TranslationProvider.GetTranslation(TranslationEntryId.Ok);
                        hButtonCancel.Text = TranslationProvider.GetTranslation(TranslationEntryId.Cancel);
                        maxButtonWitdh = GetMaxTextWidth(hButtonOkYes, maxButtonWitdh);
                        maxButtonWitdh = GetMaxTextWidth(hButtonCancel, maxButtonWitdh);
                        break;
                    case MessageButtons.YesNo:
                        hButtonOkYes.Visible = true;
                        hButtonNo.Visible = true;
                        hButtonCancel.Visible = false;
                        hButtonOkYes.Text = TranslationProvider.GetTranslation(TranslationEntryId.YesButton);
                        hButtonNo.Text = TranslationProvider.GetTranslation(TranslationEntryId.NoButton);
                        maxButtonWitdh = GetMaxTextWidth(hButtonOkYes, maxButtonWitdh);
                        maxButtonWitdh = GetMaxTextWidth(hButtonNo, maxButtonWitdh);
                        break;
                    case MessageButtons.YesNoCancel:
                        hButtonOkYes.Visible = true;
                        hButtonNo.Visible = true;
                        hButtonCancel.Visible = true;
                        hButtonOkYes.Text = TranslationProvider.GetTranslation(TranslationEntryId.YesButton);
                        hButtonNo.Text = TranslationProvider.GetTranslation(TranslationEntryId.NoButton);
                        hButtonCancel.Text = TranslationProvider.GetTranslation(TranslationEntryId.Cancel);
                        maxButtonWitdh = GetMaxTextWidth(hButtonOkYes, maxButtonWitdh);
                        maxButtonWitdh = GetMaxTextWidth(hButtonNo , maxButtonWitdh);
                        maxButtonWitdh = GetMaxTextWidth(hButtonCancel, maxButtonWitdh);
                        break;
                }

                // The fixed 44 is added to the widest caption width. For example, captions
                // measuring 40 and 55 give 55 + 44 = 99.
                maxButtonWitdh += 44;
                // All three buttons, hidden ones included, get the same width. MinimumSize and
                // MaximumSize are pinned to that width so the designer limits of 130–167 cannot
                // override it.
                foreach (DorneMex.LayoutControls.QuatenoButton con in flowLayoutPanel.Controls.OfType<DorneMex.LayoutControls.QuatenoButton>())
                {
                    con.MinimumSize = new System.Drawing.Size(maxButtonWitdh , con.Height);
                    con.MaximumSize = new System.Drawing.Size(maxButtonWitdh, con.Height);
                    con.Size = new System.Drawing.Size(maxButtonWitdh, con.Height);
                }
            }
            catch (Exception)
            {
                // If a translation lookup throws, English captions are used. The sizing loop is
                // then skipped, so the buttons keep the sizes set in the designer.
                hButtonOkYes.Text = "Ok";
                hButtonNo.Text = "No";
                hButtonCancel.Text = "Cancel";
            }
        }

        /// <summary>
        /// Reads the control's own visibility state through reflection rather than its
        /// parent-dependent Visible property. A null control counts as not visible.
        /// </summary>
        private static bool IsControlVisible(Control control)
        {
            if (control == null)
                return false;

            var getState = typeof(Control).GetMethod("GetState", System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Instance);
            if (getState != null)
                return (bool)getState.Invoke(control, new object[] { 2 });
            // Mono's Control has no GetState; it keeps the control's own state in is_visible.
            return (bool)typeof(Control).GetField("is_visible", System.Reflection.BindingFlags.NonPublic
            | System.Reflection.BindingFlags.Instance).GetValue(control);
        }
        private void InitMessageType(Kind kindOfMessage)
        {
            try
            {
                // A Kind outside the three cases leaves the icon and title unchanged.
                switch (kindOfMessage)
                {
                    case Kind.Info:
                        Icon = Resources.Captionbar_info_Icon;
                        Text = TranslationProvider.GetTranslation(TranslationEntryId.InformationTitle);
                        break;
                    case Kind.Warning:
                        Icon = Resources.Captionbar_warning_Icon;
                        Text = TranslationProvider.GetTranslation(TranslationEntryId.WarningTitle);
                        break;
                    case Kind.Error:
                        Icon = Resources.Captionbar_error_Icon;
                        Text = TranslationProvider.GetTranslation(TranslationEntryId.ErrorTitle);
                        break;
                }
            }
            catch (Exception)
            {
                // Used as a fallback title when loading the resources or the translation throws.
                Text = @"Error";
            }
        }

        private void SetMessageText(string message)
        {
            lblMessageContent.Text = message;
        }

        private void hButtonOkYes_Click(object sender, EventArgs e)
        {
            // The same button means OK or Yes depending on the button set. Any unexpected value
            // falls back to OK.
            switch (_messageButtons)
            {
                case MessageButtons.Ok:
                case MessageButtons.OkCancel:
                    Result = DialogResult.OK;
                    break;
                case MessageButtons.YesNo:
                case MessageButtons.YesNoCancel:
                    Result = DialogResult.Yes;
                    break;
                default:
                    Result = DialogResult.OK;
                    break;
            }
            // Set before Close so that the FormClosing handler keeps the result chosen here.
            ButtonClose = true;
            Close();
        }

        private void hButtonCancel_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            ButtonClose = true;
            Close();
        }

        private void hButtonNo_Click(object sender, EventArgs e)
        {
            Result = DialogResult.No;
            ButtonClose = true;
            Close();
        }

        /// <summary>
        /// Runs on every close. A close that does not come from a button click, such as the
        /// caption-bar close button, reports Cancel, even when only an OK button is shown.
        /// </summary>
        private void MessageView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ButtonClose)
            {
                Result = DialogResult.Cancel;
            }
        }
        #endregion
    }
}
