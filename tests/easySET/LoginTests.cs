using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorneMex.LayoutControls;
using easySET.Printings;
using easySET.Properties;
using easySET.UserManagement;
using easySET.Views;
using easySET.Views.StartMenuViews;
using easySET.Views.StartMenuViews.LoginView;
using easySET.Views.Updater;
using TaldaLix.Translation;
using Xunit;
using static Tests.easySET.EasySetFixture;
using Users = easySET.UserManagement.UserManagement;

namespace Tests.easySET
{
    /// <summary>
    /// Service login and logout. The program holds no built-in customer id, so every login is
    /// refused; a test that needs a user puts one in place itself, in the private table of ids
    /// that may log in, and takes it out again.
    /// </summary>
    [Collection("easySET program")]
    public class LoginTests
    {
        private const string TestId = "T-4711";
        private const string TestPassword = "Start-123";
        private const string NewPassword = "Changed#456";

        private static Dictionary<string, string> BuiltInIds(Users users)
        {
            return Field<Dictionary<string, string>>(users, "_customerIdHashs");
        }

        private static void EnterLogin(LoginDialog dialog, string id, string password)
        {
            Field<HTextBox>(dialog, "hTextBoxCustomerId").Text = id;
            Field<HTextBox>(dialog, "hTextBoxPassword").Text = password;
            Invoke(dialog, "quatenoButtonLogin_Click", dialog, EventArgs.Empty);
        }

        [Fact]
        public void WithoutABuiltInIdEveryLoginIsRefused()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                Users users = Users.Instance;
                Assert.Empty(BuiltInIds(users));

                using (var dialog = new LoginDialog())
                {
                    dialog.Show();
                    // An id of the program's internal service list: not an id that may log in.
                    EnterLogin(dialog, "66020", TestPassword);

                    Assert.True(dialog.Visible);
                    Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                    Label error = Field<Label>(dialog, "labelError");
                    Assert.True(error.Visible);
                    Assert.Equal(TranslationProvider.GetTranslation(TranslationEntryId.LvWrongNameOrPw), error.Text);
                    Assert.True(Field<HTextBox>(dialog, "hTextBoxCustomerId").Error);
                    Assert.Equal(UserType.Normal, users.ActualUser);
                }
            });
        }

        [Fact]
        public void PasswordChangeIsRefusedForAWrongOldPasswordOrABadNewOne()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                Users users = Users.Instance;
                BuiltInIds(users)[TestId] = PasswordHash.CreateHash(TestPassword);
                try
                {
                    using (var dialog = new LoginChangeForgetDialog(false, TestId))
                    {
                        dialog.Show();
                        Label error = Field<Label>(dialog, "labelError");
                        Action<string, string, string> change = (oldPassword, newPassword, again) =>
                        {
                            Field<HTextBox>(dialog, "hTextBoxOldPassword").Text = oldPassword;
                            Field<HTextBox>(dialog, "hTextBoxNewPassword").Text = newPassword;
                            Field<HTextBox>(dialog, "hTextBoxNewPasswordAgain").Text = again;
                            Invoke(dialog, "quatenoButtonChange_Click", dialog, EventArgs.Empty);
                        };

                        change("wrong-pw", NewPassword, NewPassword);
                        Assert.Contains(TranslationProvider.GetTranslation(TranslationEntryId.changePasswordValidationError), error.Text);
                        change(TestPassword, NewPassword, NewPassword + "x");
                        Assert.Contains(TranslationProvider.GetTranslation(TranslationEntryId.changePasswordWrongNewPasswordAgain), error.Text);
                        // 6 to 16 characters of the allowed set.
                        change(TestPassword, "abc12", "abc12");
                        Assert.Contains(TranslationProvider.GetTranslation(TranslationEntryId.changePasswordWrongNewPassword), error.Text);

                        Assert.True(dialog.Visible);
                        Assert.True(string.IsNullOrEmpty(Settings.Default.Auths));
                        Assert.False(users.CheckLogin(TestId, NewPassword, true));
                    }
                }
                finally
                {
                    BuiltInIds(users).Remove(TestId);
                }
            });
        }

        [Fact]
        public void LoginChangesTheUserTypeAPasswordChangeIsKeptAndLogoutReturnsToNormal()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                ClosedWindows.Detach();
                Users users = Users.Instance;
                BuiltInIds(users)[TestId] = PasswordHash.CreateHash(TestPassword);
                // A main window of its own (not the program's single instance, which other tests
                // close): its start menu and status bar follow the user.
                var mainView = (MainView)Activator.CreateInstance(typeof(MainView), true);
                try
                {
                    mainView.Show();
                    EasySetFixture.Pump(500);
                    var startMenu = Field<StartMenu>(mainView, "_startMenuView");
                    var loginButton = Field<Control>(startMenu, "_buttonLogin");
                    var debugLogsButton = Field<Control>(startMenu, "_buttonDebugLogs");
                    var buttonTexts = Field<System.Collections.IDictionary>(startMenu, "_menuButtonList");
                    var feedLine = Field<ViewFeedLine>(mainView, "feedLine");
                    Assert.False(debugLogsButton.Visible);

                    // The start menu's Login opens the login dialog; the user tries a wrong
                    // password first, then changes the password from the dialog and logs in with
                    // the new one.
                    var steps = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
                    Step<LoginDialog>(steps, d => EnterLogin(d, TestId, "wrong-pw"));
                    Step<LoginDialog>(steps, d =>
                    {
                        Assert.True(Field<Label>(d, "labelError").Visible);
                        Assert.Equal(UserType.Normal, users.ActualUser);
                        Invoke(d, "linkLabelChangePassword_LinkClicked", d, null);
                    });
                    Step<LoginChangeForgetDialog>(steps, d =>
                    {
                        Assert.Equal(TestId, Field<HTextBox>(d, "hTextBoxCustomerId").Text);
                        Field<HTextBox>(d, "hTextBoxOldPassword").Text = TestPassword;
                        Field<HTextBox>(d, "hTextBoxNewPassword").Text = NewPassword;
                        Field<HTextBox>(d, "hTextBoxNewPasswordAgain").Text = NewPassword;
                        Invoke(d, "quatenoButtonChange_Click", d, EventArgs.Empty);
                    });
                    // The success message; the change dialog then closes itself.
                    steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().Name.Contains("MessageBox"), f => f.Close()));
                    Step<LoginDialog>(steps, d => EnterLogin(d, TestId, NewPassword));

                    Exception stepError = null;
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                        if (stepError != null && top != null && top != mainView)
                        {
                            // A failed step: the dialogs are closed one by one.
                            top.Close();
                            return;
                        }
                        if (steps.Count == 0 || top == null || !steps.Peek().Item1(top))
                        {
                            return;
                        }
                        // A step that opens a modal dialog returns only when it closes: it runs
                        // after the tick, so that the next ticks come from the dialog's loop.
                        var step = steps.Dequeue();
                        mainView.BeginInvoke((Action)(() =>
                        {
                            try
                            {
                                step.Item2(top);
                            }
                            catch (Exception ex)
                            {
                                stepError = ex;
                            }
                        }));
                    };
                    timer.Start();
                    Invoke(startMenu, "OnLoginLogoutButtonClicked", loginButton, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    timer.Stop();
                    EasySetFixture.Pump(200);

                    Assert.Null(stepError);
                    Assert.Empty(steps);
                    Assert.Equal(UserType.Service, users.ActualUser);
                    Assert.Equal(TestId, users.ActualCustomerId);
                    Assert.Equal(UserType.Service, Field<UserType>(feedLine, "_userType"));
                    Assert.Contains(TestId, feedLine.ServiceTextToolTip);
                    Assert.True(debugLogsButton.Visible);
                    Assert.Equal(TranslationEntryId.EasySetMenuButtonText_Logout, buttonTexts[loginButton]);

                    // The new password is kept in the user settings file, and a program started
                    // afresh (a new user management reading the settings) takes it.
                    Assert.False(string.IsNullOrEmpty(Settings.Default.Auths));
                    Assert.Equal(Settings.Default.Auths, new Settings().Auths);
                    var restarted = (Users)Activator.CreateInstance(typeof(Users), true);
                    BuiltInIds(restarted)[TestId] = BuiltInIds(users)[TestId];
                    Assert.True(restarted.CheckLogin(TestId, NewPassword, true));
                    Assert.False(restarted.CheckLogin(TestId, "wrong-pw", true));

                    // Logout from the same button: back to the Normal user.
                    Invoke(startMenu, "OnLoginLogoutButtonClicked", loginButton, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    EasySetFixture.Pump(200);

                    Assert.Equal(UserType.Normal, users.ActualUser);
                    Assert.Equal(string.Empty, users.ActualCustomerId);
                    Assert.Equal(UserType.Normal, Field<UserType>(feedLine, "_userType"));
                    Assert.False(debugLogsButton.Visible);
                    Assert.Equal(TranslationEntryId.EasySetMenuButtonText_Login, buttonTexts[loginButton]);
                    Assert.Equal(string.Empty, new Settings().LastUser);
                }
                finally
                {
                    BuiltInIds(users).Remove(TestId);
                    Field<StringDictionary>(users, "_passwordHashs").Remove(TestId);
                    if (users.ActualUser != UserType.Normal)
                    {
                        users.Logout();
                    }
                    Settings.Default.Auths = string.Empty;
                    Settings.Default.Save();
                    mainView.Dispose();
                    ClosedWindows.Detach();
                }
            });
        }

        private static void Step<T>(Queue<Tuple<Func<Form, bool>, Action<Form>>> steps, Action<T> action) where T : Form
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is T, f => action((T)f)));
        }
    }

    /// <summary>
    /// The program's windows listen to its settings, user management, printer and updater for the
    /// whole run of the program. A test that closes a window of its own takes the handlers of its
    /// closed controls off them again, so that no later change reaches a disposed control.
    /// </summary>
    internal static class ClosedWindows
    {
        public static void Detach()
        {
            foreach (object publisher in new object[] { Settings.Default, Users.Instance, Printer.Instance, AutoUpdater.Instance })
            {
                for (Type type = publisher.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var handlers = field.GetValue(publisher) as Delegate;
                        if (handlers == null)
                        {
                            continue;
                        }
                        foreach (Delegate handler in handlers.GetInvocationList())
                        {
                            if ((handler.Target as Control)?.IsDisposed == true)
                            {
                                handlers = Delegate.Remove(handlers, handler);
                            }
                        }
                        field.SetValue(publisher, handlers);
                    }
                }
            }
        }
    }
}
