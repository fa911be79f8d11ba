/*
 * Starts the Windows Forms application on its main window and sends exceptions that escape the UI
 * to an error dialog.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using easySET.Views;

namespace easySET
{
    static class Program
    {
        /// <summary>
        /// Windows Forms requires a single-threaded apartment for the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Handlers are registered before Application.Run: ThreadException catches UI-thread
            // exceptions, and UnhandledException catches those from other threads.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Application.Run(MainView.Instance);
            }
            catch (Exception ex)
            {
                // Reached only if Run itself throws; the message joins the text, the inner
                // exception and the stack trace.
                MessageView.Show(ex.Message + Environment.NewLine + ex.InnerException + Environment.NewLine + ex.StackTrace,
                    MessageView.Kind.Error, MessageView.MessageButtons.Ok);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageView.Show(e.Exception.Message + " " + e.Exception.StackTrace, MessageView.Kind.Error, MessageView.MessageButtons.Ok);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var error = e.ToString();
            var ex = e.ExceptionObject as Exception;
            if (ex != null)
                error = ex.Message + " " + ex.StackTrace;
            // The runtime still ends the process after this event, so the dialog only reports the
            // error.
            MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
