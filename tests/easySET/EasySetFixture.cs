using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using easySET.Properties;
using easySET.Views;
using TaldaLix;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using Xunit;

namespace Tests.easySET
{
    /// <summary>
    /// The program reads its translation files from its working directory. The tests run it in a
    /// folder of their own, with an English file without entries (as shipped) and a German file
    /// with one test entry, so that a language change shows in a view.
    /// </summary>
    public sealed class EasySetFixture : IDisposable
    {
        public const string GermanSettingsCaption = "deu:StartMn_Settings";

        private readonly string _oldDirectory;

        public EasySetFixture()
        {
            _oldDirectory = Environment.CurrentDirectory;
            WorkDirectory = Path.Combine(Path.GetTempPath(), "easySET-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(WorkDirectory);

            WriteTranslation("eng", string.Empty);
            WriteTranslation("deu",
                "  <Usage Name=\"UsedByPC\">\n" +
                "    <Category Name=\"MainMenu\">\n" +
                "      <Entry Id=\"StartMn_Settings\">" + GermanSettingsCaption + "</Entry>\n" +
                "    </Category>\n" +
                "  </Usage>\n");

            Environment.CurrentDirectory = WorkDirectory;
            // The translations are read anew from this folder, whatever an earlier test of this process read.
            typeof(BaseSingleton<TranslationProvider>).GetField("UniqueInstance", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new Lazy<TranslationProvider>(() => (TranslationProvider)Activator.CreateInstance(typeof(TranslationProvider), true)));
            // No update server is reached from the tests.
            Environment.SetEnvironmentVariable("EASYSET_UPDATE_SERVER", "127.0.0.1:1");

            // The tests start from the default settings: English, nothing saved yet.
            Settings.Default.Reset();
            Settings.Default.Language = "eng";
            Settings.Default.StandardSavingPath = Path.Combine(WorkDirectory, "saving");
            Settings.Default.Save();
        }

        public string WorkDirectory { get; }

        private void WriteTranslation(string language, string usages)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                         "<Translation xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" Name=\"" + language + "\">\n" +
                         usages +
                         "</Translation>\n";
            File.WriteAllBytes(Path.Combine(WorkDirectory, "Translation_" + language + ".xxml"), Crypto.EncryptBytes(Encoding.UTF8.GetBytes(xml)));
        }

        /// <summary>
        /// Runs the action on a single-threaded apartment thread, as the program's UI runs, and
        /// hands back what it throws.
        /// </summary>
        public static void RunOnUiThread(Action action)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw new TargetInvocationException(error);
            }
        }

        /// <summary>
        /// A main window as Program.Main makes it, shown, on a UI thread of its own.
        /// </summary>
        public static void RunProgram(Action<MainView> action)
        {
            RunOnUiThread(() =>
            {
                var mainView = (MainView)Activator.CreateInstance(typeof(MainView), true);
                try
                {
                    mainView.Show();
                    Pump(3000);
                    foreach (var splash in Application.OpenForms.OfType<MainSplashView>().ToList())
                    {
                        splash.Close();
                    }
                    action(mainView);
                }
                finally
                {
                    // The program's one device search would outlive the window and its UI thread; it
                    // starts afresh with the next window or search.
                    global::CommunicationLayer.DeviceSearch.DeviceSearcher.GetInstance().Stop();
                    mainView.Dispose();
                    ForgetDisposedViews();
                    // Nor does the next window's search call this one's device list.
                    ForgetClosedWindows(global::CommunicationLayer.DeviceSearch.DeviceSearcher.GetInstance());
                }
            });
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Invoke(object owner, string method, params object[] arguments)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, arguments);
        }

        public static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }


        /// <summary>
        /// The program has one main window; the windows of the tests before are gone and stop listening to
        /// the device search they shared.
        /// </summary>
        public static void ForgetClosedWindows(object searcher)
        {
            var field = searcher.GetType().GetField("DevicesChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            var handlers = (Delegate)field.GetValue(searcher);
            var open = handlers?.GetInvocationList().Where(handler => !(handler.Target is Control control && control.IsDisposed)).ToArray();
            field.SetValue(searcher, open == null || open.Length == 0 ? null : Delegate.Combine(open));
        }


        /// <summary>
        /// Answers the dialog of the given kind (and with which, the one it picks) that the action opens.
        /// </summary>
        public static void WhileOpen<TForm>(Action<TForm> answer, Action action, Func<TForm, bool> which = null) where TForm : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<TForm>().FirstOrDefault(form => form.Visible && (which == null || which(form)));
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Lets the message loop run for the given time.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The program's views listen to the settings and the user management for its whole run and
        /// never let go, since the program has one main window. The tests close windows; their views
        /// would still be called on a settings or user change, so they are taken off those events here, as are
        /// the views of the sessions they closed, which no window holds.
        /// </summary>
        public static void ForgetDisposedViews()
        {
            var users = BaseSingleton<global::easySET.UserManagement.UserManagement>.Instance;
            foreach (var handler in Field<Delegate>(users, "_userChanged")?.GetInvocationList() ?? new Delegate[0])
            {
                if (handler.Target is Control view && (view.IsDisposed || view.FindForm() == null))
                {
                    users.UserChanged -= (EventHandler<global::easySET.UserManagement.UserChangedArgs>)handler;
                }
            }
            var field = typeof(System.Configuration.ApplicationSettingsBase).GetField("PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                        ?? typeof(System.Configuration.ApplicationSettingsBase).GetField("_onPropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            var handlers = field?.GetValue(Settings.Default) as System.ComponentModel.PropertyChangedEventHandler;
            if (handlers == null)
            {
                return;
            }
            foreach (System.ComponentModel.PropertyChangedEventHandler handler in handlers.GetInvocationList())
            {
                var control = handler.Target as Control;
                if (control != null && (control.IsDisposed || control.FindForm()?.IsDisposed == true))
                {
                    Settings.Default.PropertyChanged -= handler;
                }
            }
        }

        public void Dispose()
        {
            // The settings are left as they are: the views still listen to them. The next run
            // starts again from the defaults.
            Environment.CurrentDirectory = _oldDirectory;
            try
            {
                Directory.Delete(WorkDirectory, true);
            }
            catch (IOException)
            {
            }
        }
    }

    [CollectionDefinition("easySET program")]
    public class EasySetCollection : ICollectionFixture<EasySetFixture>
    {
    }
}
