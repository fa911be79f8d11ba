/*
 * Tests of the program's main window, its start menu's Tutorial and its settings. Handlers are
 * reached by reflection and called with a left single click, and window work runs on the fixture's
 * UI thread, with Pump letting queued messages run before each check. The Exit test shows and then
 * ends the program's single main window. The Tutorial test starts a help viewer and stops it
 * again. The language test shows a settings view in a form of its own, switches to German and back
 * to English, and reads the choice back from the user settings file each time.
 */
using System;
using System.IO;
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
using static Tests.easySET.EasySetFixture;

namespace Tests.easySET
{
    /// <summary>
    /// Tests sharing this collection name are run by xUnit one after another, so these never
    /// overlap with the login tests that use the same program singletons.
    /// </summary>
    [Collection("easySET program")]
    public class MainViewTests
    {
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
                // Index 0 of a Controls collection is the front of the z-order, so the start menu
                // lies on top of the window's other controls.
                Assert.Same(startMenu, mainView.Controls[0]);
                Assert.Empty(Application.OpenForms.OfType<MainSplashView>());

                // Exit in the start menu closes the window; there is no session with unsent changes.
                startMenu.GetType().GetMethod("OnExitButtonClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(startMenu, new object[] { startMenu, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                // Closing and disposing happen through queued window messages, which Pump lets run
                // before disposal is checked.
                EasySetFixture.Pump(200);

                Assert.True(mainView.IsDisposed);
            });
        }

        [Fact]
        public void TutorialOpensTheHelpFileOfTheLanguage()
        {
            // The help files lie beside the program, which starts from its own folder.
            string oldDirectory = Environment.CurrentDirectory;
            // Relative help file paths resolve against the current directory; the finally block
            // restores it even when an assertion fails.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(MainView).Assembly.Location);
            try
            {
                // The handler is static, so it is invoked with a null target and a newly made
                // button as sender.
                RunOnUiThread(() => typeof(StartMenu).GetMethod("OnManualsButtonClicked", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new ButtonStartMenu(ButtonStartMenu.KindOfStartButton.Normal), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }));
                // The viewer is a separate process that needs time to start before its command
                // line can be found.
                System.Threading.Thread.Sleep(3000);

                // The viewer the desktop opens it with shows the English file, the fixture's language.
                var viewers = Directory.GetDirectories("/proc").Where(d => File.Exists(Path.Combine(d, "cmdline")))
                    .Where(d => { try { return File.ReadAllText(Path.Combine(d, "cmdline")).Contains("easySET_help_ENG.chm"); } catch (IOException) { return false; } })
                    .Select(d => System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(d)))).ToList();
                // Each process whose command line names the English help file counts; all are
                // killed so no viewer outlives the test.
                Assert.NotEmpty(viewers);
                viewers.ForEach(viewer => viewer.Kill());
            }
            finally
            {
                Environment.CurrentDirectory = oldDirectory;
            }
        }

        [Fact]
        public void SettingsStillAtTheirDefaultAreKeptBySaving()
        {
            Settings.Default.Save();

            // A second instance reads the user settings file afresh.
            var saved = new Settings();
            Assert.True(saved.ShowTooltips);
            // The setting is unsigned, hence the uint literal.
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
                    // In the fixture's English the caption equals the entry id's own name.
                    Assert.Equal(TranslationEntryId.StartMn_Settings.ToString(), caption.Text);

                    // Picking the German item switches the language, and Pump lets the change
                    // handlers redraw the caption.
                    combo.SelectedIndex = combo.IndexOf(ThreeLetterIsoId.deu.ToString());
                    EasySetFixture.Pump(100);

                    Assert.Equal(ThreeLetterIsoId.deu, TranslationProvider.CurrentLanguage);
                    Assert.Equal(EasySetFixture.GermanSettingsCaption, caption.Text);
                    // Kept in the user settings file: read back from it.
                    Settings.Default.Reload();
                    // Reload discards values held in memory, so this passes only if the change was
                    // written to the file.
                    Assert.Equal("deu", Settings.Default.Language);

                    // Switching back to English leaves the language as the fixture set it for the
                    // tests that follow.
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
