using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorneMex.LayoutControls.RenbelioCombo;
using easySET.Properties;
using easySET.Views;
using easySET.Views.StartMenuViews;
using easySET.Views.StartMenuViews.SettingsView;
using TaldaLix.Translation;
using Xunit;

namespace Tests.easySET
{
    [Collection("easySET program")]
    public class MainViewTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void MainWindowShowsItsStartMenuAndExitClosesIt()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                // As Program.Main creates it.
                MainView mainView = MainView.Instance;
                mainView.Show();
                // The splash comes up once the window is shown and closes itself.
                EasySetFixture.Pump(4000);

                StartMenu startMenu = mainView.Controls.OfType<StartMenu>().Single();
                Assert.True(mainView.Visible);
                Assert.True(startMenu.Visible);
                Assert.Same(startMenu, mainView.Controls[0]);
                Assert.Empty(Application.OpenForms.OfType<MainSplashView>());

                // Exit in the start menu closes the window; there is no session with unsent changes.
                startMenu.GetType().GetMethod("OnExitButtonClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(startMenu, new object[] { startMenu, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                EasySetFixture.Pump(200);

                Assert.True(mainView.IsDisposed);
            });
        }

        [Fact]
        public void SettingsStillAtTheirDefaultAreKeptBySaving()
        {
            Settings.Default.Save();

            // A second instance reads the user settings file afresh.
            var saved = new Settings();
            Assert.True(saved.ShowTooltips);
            Assert.Equal(0u, saved.EventCountBeforeAfter);
            Assert.Equal(Settings.Default.Language, saved.Language);
        }

        [Fact]
        public void LanguageChangeIsKeptInTheUserSettingsAndFollowedByTheSettingsView()
        {
            EasySetFixture.RunOnUiThread(() =>
            {
                EasySetFixture.ForgetDisposedViews();
                using (var form = new Form())
                {
                    var settingsView = new SettingsMainView { Dock = DockStyle.Fill };
                    form.Controls.Add(settingsView);
                    form.Show();
                    EasySetFixture.Pump(200);

                    var caption = Field<StartMnDialogCaption>(settingsView, "_settingsCaption");
                    var combo = Field<QuatenoCombo>(Field<CommonSettings>(settingsView, "_commonSettings"), "_hComboLanguage");
                    Assert.Equal(TranslationEntryId.StartMn_Settings.ToString(), caption.Text);

                    combo.SelectedIndex = combo.IndexOf(ThreeLetterIsoId.deu.ToString());
                    EasySetFixture.Pump(100);

                    Assert.Equal(ThreeLetterIsoId.deu, TranslationProvider.CurrentLanguage);
                    Assert.Equal(EasySetFixture.GermanSettingsCaption, caption.Text);
                    // Kept in the user settings file: read back from it.
                    Settings.Default.Reload();
                    Assert.Equal("deu", Settings.Default.Language);

                    combo.SelectedIndex = combo.IndexOf(ThreeLetterIsoId.eng.ToString());
                    EasySetFixture.Pump(100);

                    Assert.Equal(TranslationEntryId.StartMn_Settings.ToString(), caption.Text);
                    Settings.Default.Reload();
                    Assert.Equal("eng", Settings.Default.Language);
                }
            });
        }
    }
}
