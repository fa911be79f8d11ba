/*
 * Loads the program's own log4net configuration into a fresh repository and logs one unique debug
 * message. It then checks that the message reached easySET.log in the local application data
 * folder.
 */
using System;
using System.IO;
using easySET.Views;
using log4net;
using log4net.Config;
using Xunit;

namespace Tests.easySET
{
    public class DebugLogTests
    {
        [Fact]
        public void TheProgramsLogConfigurationWritesIntoTheFolderTheDebugLogsButtonOpens()
        {
            // The folder StartMenu's Debug-logs button opens.
            string dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Quateno_GmbH", "easySET");
            string config = typeof(MainView).Assembly.Location + ".config";
            // A uniquely named repository leaves the process's default log4net repository
            // untouched.
            var repository = LogManager.CreateRepository("easySET-debug-log-test-" + Guid.NewGuid().ToString("N"));
            XmlConfigurator.Configure(repository, new FileInfo(config));

            // The Guid keeps lines from earlier runs in the same file from satisfying the
            // assertion.
            string message = "debug log test " + Guid.NewGuid();
            LogManager.GetLogger(repository.Name, typeof(DebugLogTests)).Debug(message);
            // Shutdown closes the appenders, so the file is written out before it is read.
            repository.Shutdown();

            Assert.Contains(message, File.ReadAllText(Path.Combine(dataDirectory, "easySET.log")));
        }
    }
}
