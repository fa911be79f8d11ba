using System;
using System.IO;
using System.Reflection;
using log4net;

namespace DeviceLogs.Facilities
{
    /// <summary>
    /// The folder in which the interpreted logs keep their data (see <see cref="TempFile"/>).
    /// </summary>
    public static class TempFileFunctions
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static string TempDirectory
        {
            get { return Path.Combine(Path.GetTempPath(), "easySET", "DeviceLogs"); }
        }

        /// <summary>
        /// Creates a new empty file with a unique name in the temp folder and returns its path.
        /// </summary>
        public static string CreateTempFile()
        {
            Directory.CreateDirectory(TempDirectory);
            var path = Path.Combine(TempDirectory, Guid.NewGuid().ToString("N") + ".tmp");
            File.WriteAllBytes(path, new byte[0]);
            return path;
        }

        /// <summary>
        /// Deletes all files of the temp folder; a file still in use is left and logged.
        /// </summary>
        public static void ClearTempDir()
        {
            if (!Directory.Exists(TempDirectory))
            {
                return;
            }

            foreach (var file in Directory.GetFiles(TempDirectory))
            {
                try
                {
                    File.Delete(file);
                }
                catch (IOException ex)
                {
                    Log.Warn("Temporäre Datei " + file + " konnte nicht gelöscht werden.", ex);
                }
            }
        }
    }
}
