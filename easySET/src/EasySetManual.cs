/*
 * Looks up the .chm help manuals in a relative program directory and opens the one matching the
 * current interface language through the operating system's shell. German, French, Italian and
 * Turkish have their own manual, and any other language gets English. OpenManual gathers the paths
 * first, then picks one, and OpenInShell launches it.
 */
using System.IO;
using System.Reflection;
using TaldaLix.Translation;
using log4net;

namespace easySET
{
    internal class EasySetManual
    {
        static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Opens a file or folder as the Windows shell does. Mono's shell start cannot open a
        /// document or a folder, so there the desktop's opener (xdg-open) is asked to.
        /// </summary>
        internal static void OpenInShell(string path)
        {
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
            {
                // Backslashes become the platform separator, and the path is wrapped in quotes so
                // that a path with spaces reaches xdg-open as one argument.
                System.Diagnostics.Process.Start("xdg-open", "\"" + path.Replace('\\', Path.DirectorySeparatorChar) + "\"");
            }
            else
            {
                System.Diagnostics.Process.Start(path);
            }
        }

        internal static void OpenManual()
        {
            FileInfo[] fInfo = new FileInfo[0];
            DirectoryInfo dirInfo = new DirectoryInfo(".\\");
            // Each path stays empty unless a file with exactly that name is found, so empty means
            // that language's manual is absent.
            string helpPathDEU = string.Empty;
            string helpPathENG = string.Empty;
            string helpPathFRA = string.Empty;
            string helpPathIT = string.Empty;
            string helpPathTUR = string.Empty;

            if (dirInfo.Exists)
            {
                // Only the top directory is searched, not its subfolders.
                fInfo = dirInfo.GetFiles("*.chm");
            }
            else
            { Logger.ErrorFormat("Error: No program directory found! ", new object[0]); }

            // An empty result is only logged; the language checks below then find every path empty
            // and open nothing.
            if (fInfo.Length == 0)
            { Logger.ErrorFormat("No help files found in " + dirInfo.FullName, MethodBase.GetCurrentMethod()); }
            else
            {
                // Names are matched exactly and case-sensitively, other .chm files are ignored,
                // and a missing manual just leaves its path empty.
                for (int i = 0; i <= fInfo.Length - 1; i++)
                {
                    switch (fInfo[i].Name)
                    {
                        case @"easySET_help_DEU.chm":
                            helpPathDEU = fInfo[i].FullName;
                            break;
                        case @"easySET_help_ENG.chm":
                            helpPathENG = fInfo[i].FullName;
                            break;
                        case @"easySET_help_FRA.chm":
                            helpPathFRA = fInfo[i].FullName;
                            break;
                        case @"easySET_help_ITA.chm":
                            helpPathIT = fInfo[i].FullName;
                            break;
                        case @"easySET_help_TUR.chm":
                            helpPathTUR = fInfo[i].FullName;
                            break;
                    }
                }
            }

            // Each language branch returns without falling back: with German selected and no
            // German manual, nothing opens, not even the English one.
            if (TranslationProvider.CurrentLanguage == ThreeLetterIsoId.deu)
            {
                if (helpPathDEU != string.Empty)
                {
                    OpenInShell(helpPathDEU);
                }

                return;
            }

            if (TranslationProvider.CurrentLanguage == ThreeLetterIsoId.fra)
            {
                if (helpPathFRA != string.Empty)
                {
                    OpenInShell(helpPathFRA);
                }

                return;
            }

            if (TranslationProvider.CurrentLanguage == ThreeLetterIsoId.ita)
            {
                if (helpPathIT != string.Empty)
                {
                    OpenInShell(helpPathIT);
                }

                return;
            }

            if (TranslationProvider.CurrentLanguage == ThreeLetterIsoId.tur)
            {
                if (helpPathTUR != string.Empty)
                {
                    OpenInShell(helpPathTUR);
                }                
            }
            else
            {
                // Any other current language, English included, opens the English manual if it is
                // present.
                if (helpPathENG != string.Empty)
                {
                    OpenInShell(helpPathENG);
                }
            }
        }
    }
}
