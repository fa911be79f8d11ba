using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using easySET.Views;
using easySET.Views.StartMenuViews;
using easySET.Views.Updater;
using Microsoft.CSharp;
using TaldaLix;
using TaldaLix.Translation;
using Xunit;

namespace Tests.easySET
{
    /// <summary>
    /// J20: at start the program finds a newer version on the update server; the About view's link opens the update
    /// dialog, which downloads the file, refuses it while its MD5 is not the one announced, and starts the installer
    /// only after the user agrees. The program runs as from its exe (Program.Main) in a domain of its own: the updater
    /// takes the installed version from the entry assembly, keeps the server setting from its first use and ends the
    /// program when it starts the installer.
    /// </summary>
    public class UpdateTests : IClassFixture<UpdateServerFixture>
    {
        private readonly UpdateServerFixture _server;

        public UpdateTests(UpdateServerFixture server)
        {
            _server = server;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int attempt = 0; attempt < 300 && !condition(); attempt++)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        [Fact]
        public void UpdateIsOfferedDownloadedCheckedAndInstalledOnlyWhenTheUserAgrees()
        {
            string binDirectory = Path.GetDirectoryName(typeof(UpdateTests).Assembly.Location);
            string work = Path.Combine(Path.GetTempPath(), "easySET-update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            string installed = Path.Combine(work, "installed");
            string setupName = "easySET-setup-" + Guid.NewGuid().ToString("N") + ".exe";

            // The installer: a small program that leaves a mark. Mono runs a .NET program that is started by its file.
            CompilerResults setup = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(work, setupName) },
                "class Setup { static void Main() { System.IO.File.WriteAllText(@\"" + installed + "\", \"done\"); } }");
            Assert.Empty(setup.Errors);
            byte[] setupBytes = File.ReadAllBytes(setup.PathToAssembly);
            string md5;
            using (var hash = MD5.Create())
            {
                md5 = hash.ComputeHash(setupBytes).ToHexString();
            }
            Version current = AssemblyName.GetAssemblyName(Path.Combine(binDirectory, "easySET.exe")).Version;
            var offered = new Version(current.Major + 1, 0, 0, 0);
            // The info lists the newest version first; an older update listed after it is not the one offered.
            var older = new Version(current.Major, current.Minor + 1, 0, 0);
            File.WriteAllText(Path.Combine(_server.RemoteDirectory, "easyset_update.xml"),
                "<items><item><version>" + offered + "</version><title>easySET</title><changelog>changes.txt</changelog>" +
                "<url>" + setupName + "</url><md5>" + md5 + "</md5></item>" +
                "<item><version>" + older + "</version><title>easySET</title><changelog>changes-older.txt</changelog>" +
                "<url>easySET-setup-older.exe</url><md5>" + md5 + "</md5></item></items>");
            File.WriteAllText(Path.Combine(_server.RemoteDirectory, "changes.txt"), "Changes in " + offered);
            // At first the server holds a damaged file.
            string serverSetup = Path.Combine(_server.RemoteDirectory, setupName);
            File.WriteAllBytes(serverSetup, setupBytes.Concat(new byte[] { 0 }).ToArray());

            foreach (string translation in Directory.GetFiles(binDirectory, "Translation_*.xxml"))
            {
                File.Copy(translation, Path.Combine(work, Path.GetFileName(translation)));
            }
            _server.WriteClientKey(work);
            // The program runs in the work folder, with its user settings and log there (Mono's folders follow XDG).
            string[] variables = { "EASYSET_UPDATE_SERVER", "XDG_DATA_HOME", "XDG_CONFIG_HOME" };
            string[] oldValues = variables.Select(Environment.GetEnvironmentVariable).ToArray();
            string oldDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = work;
            Environment.SetEnvironmentVariable(variables[0], _server.ServerAddress);
            Environment.SetEnvironmentVariable(variables[1], work);
            Environment.SetEnvironmentVariable(variables[2], work);

            AppDomain program = AppDomain.CreateDomain("easySET", null, new AppDomainSetup
            {
                ApplicationBase = binDirectory,
                ConfigurationFile = Path.Combine(binDirectory, "easySET.exe.config")
            });
            var run = new Thread(() => program.ExecuteAssembly(Path.Combine(binDirectory, "easySET.exe"))) { IsBackground = true };
            run.SetApartmentState(ApartmentState.STA);
            try
            {
                run.Start();
                var driver = (ProgramDriver)program.CreateInstanceAndUnwrap(typeof(ProgramDriver).Assembly.FullName, typeof(ProgramDriver).FullName);

                // The updater at start reads the update info and the change log; the start menu's About button shows it.
                Assert.True(WaitFor(() => driver.ReleaseNotes != string.Empty));
                Assert.Equal(offered, driver.OfferedVersion);
                Assert.Equal("Changes in " + offered, driver.ReleaseNotes);
                Assert.True(WaitFor(() => driver.AboutBubbleShown()));

                driver.OpenUpdateDialogFromAbout();

                // The damaged file is downloaded and refused.
                driver.ClickUpdateAction();
                Assert.Equal(driver.Translation(TranslationEntryId.Download_Error), driver.WaitForMessage());
                Assert.Equal(setupBytes.Length + 1, new FileInfo(driver.DownloadedFile).Length);
                driver.AnswerMessage(true);

                // Once the server holds the right file, it passes the check; the installer waits for the user's yes.
                File.WriteAllBytes(serverSetup, setupBytes);
                driver.ClickUpdateAction();
                string startQuestion = driver.Translation(TranslationEntryId.DownloadUpdateSuccessful) + Environment.NewLine +
                                       driver.Translation(TranslationEntryId.StartUpdateProgram);
                Assert.Equal(startQuestion, driver.WaitForMessage());
                Assert.Equal(setupBytes, File.ReadAllBytes(driver.DownloadedFile));
                driver.AnswerMessage(false);
                Thread.Sleep(1000);
                Assert.False(File.Exists(installed));

                // Asked again in the update dialog of the About view, the user agrees: the installer runs and the
                // program ends.
                driver.ClickUpdateAction();
                Assert.Equal(startQuestion, driver.WaitForMessage());
                driver.AnswerMessage(true);
                Assert.True(run.Join(30000));
                Assert.True(WaitFor(() => File.Exists(installed)));
                File.Delete(driver.DownloadedFile);
            }
            finally
            {
                Environment.CurrentDirectory = oldDirectory;
                for (int index = 0; index < variables.Length; index++)
                {
                    Environment.SetEnvironmentVariable(variables[index], oldValues[index]);
                }
                Directory.Delete(work, true);
            }
        }
    }

    /// <summary>
    /// Works the program in its own domain as a user would, on its UI thread. A click that opens a modal dialog is
    /// only started.
    /// </summary>
    public class ProgramDriver : MarshalByRefObject
    {
        private MainView _mainView;

        public Version OfferedVersion => AutoUpdater.Instance.AvailableUpdateVersion;

        public string ReleaseNotes => AutoUpdater.Instance.ReleaseUpdateNotes;

        public string DownloadedFile => AutoUpdater.Instance.TempFilePath;

        public string Translation(TranslationEntryId id)
        {
            return TranslationProvider.GetTranslation(id);
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private T OnUi<T>(Func<T> function)
        {
            return (T)_mainView.Invoke(function);
        }

        private void Start(object owner, string handler, params object[] arguments)
        {
            MethodInfo method = owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
            _mainView.BeginInvoke(new MethodInvoker(() => method.Invoke(owner, arguments)));
        }

        /// <summary>
        /// The open form of the given type, once it is there (and the start splash is gone).
        /// </summary>
        private Form WaitForForm(string typeName)
        {
            for (int attempt = 0; attempt < 300; attempt++)
            {
                _mainView = _mainView ?? Application.OpenForms.OfType<MainView>().FirstOrDefault(view => view.IsHandleCreated);
                Form form = _mainView == null ? null : OnUi(() =>
                    Application.OpenForms.OfType<MainSplashView>().Any() ? null :
                    Application.OpenForms.Cast<Form>().LastOrDefault(open => open.GetType().Name == typeName && open.Visible));
                if (form != null)
                {
                    return form;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException(typeName + " not shown");
        }

        public bool AboutBubbleShown()
        {
            StartMenu startMenu = WaitForForm(nameof(MainView)).Controls.OfType<StartMenu>().Single();
            return OnUi(() => ((ButtonStartMenu)Field(startMenu, "_buttonAboutBox")).BubbleVisible);
        }

        public void OpenUpdateDialogFromAbout()
        {
            StartMenu startMenu = WaitForForm(nameof(MainView)).Controls.OfType<StartMenu>().Single();
            Start(startMenu, "OnAboutBoxButtonClicked", Field(startMenu, "_buttonAboutBox"), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Form about = WaitForForm("AboutBoxView");
            var link = (LinkLabel)Field(about, "linkLabelUpdate");
            if (!OnUi(() => link.Visible))
            {
                throw new InvalidOperationException("The About view shows no update link.");
            }
            Start(about, "linkLabelUpdate_LinkClicked", link, null);
            WaitForForm("UpdateForm");
        }

        public void ClickUpdateAction()
        {
            Start(WaitForForm("UpdateForm"), "hButtonAction_Click", null, EventArgs.Empty);
        }

        public string WaitForMessage()
        {
            Form message = WaitForForm(nameof(MessageView));
            return OnUi(() => ((Label)Field(message, "lblMessageContent")).Text);
        }

        public void AnswerMessage(bool agree)
        {
            Form message = WaitForForm(nameof(MessageView));
            Start(message, agree ? "hButtonOkYes_Click" : "hButtonCancel_Click", null, EventArgs.Empty);
            try
            {
                for (int attempt = 0; attempt < 100 && !message.IsDisposed && OnUi(() => message.Visible); attempt++)
                {
                    Thread.Sleep(100);
                }
            }
            catch (Exception) when (_mainView.IsDisposed)
            {
                // The program has ended.
            }
        }
    }
}
