/*
 * Downloads update files from an SFTP server, authenticating with a private key decrypted from a
 * local file through Crypto.DecryptFile when the class is initialized.
 * DownloadSftpEasySetUpdateData fetches the update info file and can leave its connection open in
 * _sftpClient. DownloadSftpTextFromFileName then reuses that connection for one text file and
 * always closes it. SftpDownLoader downloads a named file into memory asynchronously and reports
 * percentages through DownloadProgressChanged. It stops early when its state becomes Cancelled or
 * Error, and writes the target file only on success.
 */
using log4net;
using Renci.SshNet;
using Renci.SshNet.Sftp;
using System;
using System.IO;
using System.Net.Sockets;
using System.Reflection;

namespace TaldaLix.UpdateServer
    {
    public static class SftpConnection
    {

        #region UpDate-Server

        #region members

        private const string Host = "download.updates.example";

        // The setting EASYSET_UPDATE_SERVER ("host:port") points the update at another server, e.g. one on this machine.
        private static readonly string[] UpdateServer = (Environment.GetEnvironmentVariable("EASYSET_UPDATE_SERVER") ?? Host + ":22").Split(':');
        private const string Username = "sftp-user";

        //currently not used. Stattdessen Private-Key-Datei auf dem Update-Server für den Client "EasySetter" 
        private const string Password = "currentlyNotUsed";

        /// <summary>
        /// Resolves the key file against the current working directory, decrypts it whole into
        /// memory and parses the plaintext as an SSH private key. A missing file is logged and
        /// raised as a plain Exception; decryption or parse failures are logged and rethrown with
        /// their original stack.
        /// </summary>
        private static PrivateKeyFile LoadPrivateKeyFile()
        {
            FileInfo privateKeyFile = new FileInfo(@".\d10705-2.xkey");
            if (!privateKeyFile.Exists)
            {
                Log.ErrorFormat("Fehler in Sftp-Connection: Die Private Key-Datei d10705-2.xkey mit dem Pfad: " + privateKeyFile.FullName + " konnte nicht gefunden werden.", MethodBase.GetCurrentMethod());
                throw new Exception("Error in Sftp-Connection: No Private-Key-File in root directory found.");
            }
            try
            {
                using (var sftpKeyMemoryStream = new MemoryStream(Crypto.DecryptFile(privateKeyFile.FullName)))
                {
                    return new PrivateKeyFile(sftpKeyMemoryStream);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error during decrypting of an *xkey  private key file: " + privateKeyFile.Name + "\n" + ex.Message + "\n" + ex.StackTrace, ex);
                throw;
            }
        }

        // Achtung: Der Username für den downloadServer darf maximal 32 Zeichen enthalten.
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region EasySetter-Methoden Update-Server

        /// <summary>
        /// Static initializers run in textual order, and Log is declared above this field, so Log
        /// is ready when LoadPrivateKeyFile uses it; moving this field above Log would leave Log
        /// null there. A missing or undecryptable key file surfaces as a
        /// TypeInitializationException when the class is used.
        /// </summary>
        private static readonly PrivateKeyFile _easySetPrivateKey = LoadPrivateKeyFile();
        private const string RemoteDirectory = "/easyset/";
        private const string EasySetUpdateInfo = "easyset_update.xml";
        /// <summary>
        /// Holds a connected client between a DownloadSftpEasySetUpdateData call with keepOpened
        /// set and the next DownloadSftpTextFromFileName, which disconnects it and sets this field
        /// back to null.
        /// </summary>
        private static SftpClient _sftpClient;

        /// <summary>
        /// Lists RemoteDirectory and reads the first entry whose name equals EasySetUpdateInfo
        /// exactly; if none matches, the empty array is returned. With keepOpened, the connected
        /// client is handed to _sftpClient instead of being closed, so the caller should follow
        /// with DownloadSftpTextFromFileName, which closes it.
        /// </summary>
        public static byte[] DownloadSftpEasySetUpdateData(bool keepOpened = false)
        {
            var easySetDownloadData = new byte[] { };
            var sftp = new SftpClient(UpdateServer[0], int.Parse(UpdateServer[1]), Username, _easySetPrivateKey);
            try
            {
                sftp.Connect();
                //ls - ist ein normalerweise kurzer Befehl. Wird eine unbeabsichtigte Trennung bei der Ausführung des Befehls erkannt,
                //scheint das Protokoll haengen zu bleiben, bis das Betriebssystem  die abgeschnittene Verbindung loest... (Timeout nach ca. 20 Sekunden).
                var directoryListing = sftp.ListDirectory(RemoteDirectory);
                foreach (var file in directoryListing)
                {
                    if (file.Name == EasySetUpdateInfo)
                    {
                        easySetDownloadData = sftp.ReadAllBytes(file.FullName);
                        break;
                    }
                }
                //Bei aktueller Erkennung muss Verbindung für den (sehr) folgenden Download geöffnet bleiben!
                if (keepOpened)
                {
                    _sftpClient = sftp;
                }
                else
                {
                    sftp.Disconnect();
                }
            }
            catch (SocketException sockEx)
            {
                // Only socket errors are caught here: the client is disconnected, the kept-open
                // reference is dropped, and the error is logged and rethrown wrapped in a new
                // Exception. Other exceptions pass through unchanged.
                sftp.Disconnect();
                _sftpClient = null;
                Log.Error("UpdateServer Verbindungsfehler:  Eventuelle Zeitüberschreitung beim Verbindungsaufbau.",
                    sockEx);
                throw new Exception(
                    "UpdateServer Verbindungsfehler:  Eventuelle Zeitüberschreitung beim Verbindungsaufbau.", sockEx);
            }
            return easySetDownloadData;
        }

        public static string DownloadSftpTextFromFileName(string releaseNotesFileName)
        {
            string releaseNotes = string.Empty;
            //Bei aktueller Erkennung ist Verbindung für den folgenden Download geöffnet! Bei sehr selten auftretender Fehlerkonstellation muss neu verbunden werden.
            var sftp = _sftpClient ?? new SftpClient(UpdateServer[0], int.Parse(UpdateServer[1]), Username, _easySetPrivateKey);
            try
            {
                // A reused client is normally still connected; a new client, or one whose
                // connection dropped, is connected here.
                if (!sftp.IsConnected)
                {
                    sftp.Connect();
                }
                var directoryListing = sftp.ListDirectory(RemoteDirectory);
                foreach (var file in directoryListing)
                {
                    if (file.Name == releaseNotesFileName)
                    {
                        releaseNotes = sftp.ReadAllText(file.FullName);
                        break;
                    }
                }
            }
            catch (SocketException sockEx)
            {
                // Socket errors are only logged, so the caller gets an empty string, just as when
                // no file matches.
                Log.Error("UpdateServer Verbindungsfehler:  Eventuelle Zeitüberschreitung beim Verbindungsaufbau. " + sockEx.StackTrace,
                    sockEx);
            }
            finally
            {
                // Runs on every path, so a kept-open connection serves exactly one call and the
                // next call builds a new client.
                sftp.Disconnect();
                _sftpClient = null;
            }
            return releaseNotes;
        }

        #endregion

        #region Updatedatei-Download

        public enum DownloadResult
        {
            Unknown,
            Succeed,
            Cancelled,
            Error
        }

        /// <summary>
        /// DownLoadState has a public setter so a caller can set Cancelled while DownloadUpdateFile
        /// polls; the SFTP error event sets Error the same way.
        /// </summary>
        public class SftpDownLoader
        {
            public DownloadResult DownLoadState { get; set; }

            public event EventHandler<SftpDownloadProgressEventArgs> DownloadProgressChanged;

            /// <summary>
            /// Resets the state, checks that the file exists under RemoteDirectory, then downloads
            /// it into a MemoryStream while polling every 40 ms. Returns Succeed after writing
            /// targetFilePath, and Cancelled or Error if the state changed while polling. Returns
            /// Error when the file is missing or any exception occurs.
            /// </summary>
            public DownloadResult DownloadUpdateFile(string remoteFileName, string targetFilePath)
            {
                DownLoadState = DownloadResult.Unknown;
                DownloadResult returnValue;
                try
                {
                    using (var sftp = new SftpClient(UpdateServer[0], int.Parse(UpdateServer[1]), Username, _easySetPrivateKey))
                    {
                        sftp.ErrorOccurred += On_SftpErrorOccurred;
                        sftp.Connect();
                        var remoteFileFullPath = Path.Combine(RemoteDirectory, remoteFileName);
                        if (sftp.Exists(remoteFileFullPath))
                        {
                            // Get the file
                            var updateFileSize = sftp.GetAttributes(remoteFileFullPath).Size;
                            using (var updateFileMemoryStream = new MemoryStream())
                            {
                                // The whole file is buffered in memory. Each poll reports
                                // DownloadedBytes as a percentage of the size read above, e.g. 512
                                // of 2048 bytes gives 25. The loop ends when the download
                                // completes or the state turns Cancelled or Error.
                                var result = sftp.BeginDownloadFile(remoteFileFullPath, updateFileMemoryStream); // Download asynchronously

                                // NOTE: Never use the IAsyncResult object outside the DownloadFile method, it is a local variable and will disappear when the process continues.
                                // See http://stackoverflow.com/questions/3782058/how-to-use-iasyncresult-in-another-method.

                                if (result is SftpDownloadAsyncResult sftpUploadAsyncResult)
                                    do
                                    {
                                        // Update the GUI with the percent
                                        var completedPercent = (int)((long)(sftpUploadAsyncResult.DownloadedBytes * 100) / updateFileSize);
                                        // Fire the event out to the progress change delegate

                                        DownloadProgressChanged?.Invoke(this, new SftpDownloadProgressEventArgs(completedPercent));

                                        // Pause so we don't overload the user with constant updates.
                                        System.Threading.Thread.Sleep(40); //Innerhalb des Events  auf jeden Fall (50 war zu viel -> kein direkter Abbruch möglich).
                                    } while ((!sftpUploadAsyncResult.IsCompleted) &&
                                             (DownLoadState != DownloadResult.Cancelled && DownLoadState != DownloadResult.Error));
                                // On cancel or error the download is abandoned without
                                // EndDownloadFile, and nothing is written to targetFilePath.
                                if (DownLoadState == DownloadResult.Cancelled || DownLoadState == DownloadResult.Error)
                                {
                                    returnValue = DownLoadState;
                                }
                                else
                                {
                                    // EndDownloadFile completes the asynchronous download before
                                    // the buffered bytes are copied out; FileMode.Create replaces
                                    // any existing file at targetFilePath.
                                    sftp.EndDownloadFile(result);
                                    var target = new FileStream(targetFilePath, FileMode.Create, FileAccess.Write);
                                    updateFileMemoryStream.WriteTo(target);
                                    target.Close();
                                    updateFileMemoryStream.Close();
                                    returnValue = DownloadResult.Succeed;
                                }
                            }
                        }
                        else
                        {
                            Log.Error("Fehler. Die Download-Datei konnte auf dem UpdateServer -Ablageort nicht gefunden werden.");
                            returnValue = DownloadResult.Error;
                        }
                        sftp.Disconnect();
                        sftp.ErrorOccurred -= On_SftpErrorOccurred;
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Fehler beim Download einer Updatedatei. ", e);
                    returnValue = DownloadResult.Error;
                }
                return returnValue;
            }

            /// <summary>
            /// Setting Error makes the polling loop stop at its next check, so DownloadUpdateFile
            /// returns Error.
            /// </summary>
            void On_SftpErrorOccurred(object sender, Renci.SshNet.Common.ExceptionEventArgs exceptionEventArgs)
            {
                Log.Error("Fehlermeldung über das On_SftpErrorOccurred-Event beim Download einer Updatedatei. ",
                    exceptionEventArgs.Exception);
                DownLoadState = DownloadResult.Error;
            }
        }
        #endregion

        #endregion

    }

    /// <summary>
    /// Carries the integer percentage computed in DownloadUpdateFile; the value is set only by the
    /// constructor.
    /// </summary>
    public class SftpDownloadProgressEventArgs : EventArgs
    {
        public SftpDownloadProgressEventArgs(int progressPercentage)
        {
            ProgressPercentage = progressPercentage;
        }
        public int ProgressPercentage
        {
            get;
            private set;
        }
    }
}
