using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CommunicationLayer.DeviceIdentity;
using DeviceLogs;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.EventArgs;
using ExchangeData.TLV;
using TaldaLix.AbstractDataTypes;
using log4net;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;
using Storage.FileData.TlvFileDescriptions;

namespace Storage
{
    /// <summary>
    /// DirectoryProcessor, welcher viele Verzeichnisse der TLV-Directory Struktur erwartet.
    /// Aufgebaut auf das Verzeichnis deren Name der DateiNamen dieser in der Directory Struktur entspricht, jedoch der File-Endung vorangestellt wird.
    /// z.b.:
    /// Filename:           2-6-19-7-16-10.tlv
    /// DirectoryStructure: 2-6-19-7-16-10\ParameterFileData.tlv
    /// Directoryname:      2-6-19-7-16-10_deviceId\ParameterFileData.tlv"
    /// Bei der Datenerhaltung werden folgende Verzeichnisnamen verwendet, wenn ein zu diesem LogType entsprechender Ordner vorhanden ist:
    /// CONTI   -   ContiLogs
    /// EVENT   -   DiscontiLogs
    /// STAT    -   StatisticLogs
    /// </summary>
    public class TlvDirectoryProcessor: IDirectoryProcessor, IEquatable<TlvDirectoryProcessor>
    {
        #region Os-Eigenschaften

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
            .DeclaringType);
    
        #endregion

        #region static readonly Eigenschaften

        /// <summary>
        /// Dictionary, um von den unterstützten Ordnernamen der Directory-Struktur
        /// auf den LogType schließen zu können und umgekehrt
        /// </summary>
        private static readonly BiDictionary<string, LogType>
            DirectoryNames = new BiDictionary<string, LogType>
            {
                { "CONTI", LogType.ContinuousLogs},
                { "EVENT", LogType.DiscontinousLogs},
                { "STAT", LogType.StatisticLogs},
                { "THERAPY", LogType.ComplianceLogs}
            };

        /// <summary>
        /// Dictionary, um von den unterstützten LogFile-Namen der Directory Struktur
        /// auf den LogType schließen zu können und umgekehrt
        /// </summary>
        private static readonly Dictionary<LogType, string>
            FileNames = new Dictionary<LogType, string>
            {
                {LogType.ContinuousLogs, "CONTI"},
                {LogType.DiscontinousLogs, "EVENT"},
                {LogType.StatisticLogs, "STAT"},
                {LogType.ComplianceLogs, "TCOMP"}
            };
        #endregion

        #region Gekapselte Felder

        private readonly string _directoryPath;
        private readonly FileInfo _fileInfo;
        private readonly ConnectionType _connectionType;
        private readonly DateTime _dataCreationTimeStamp;

        #endregion

        #region Ereignisdeklarationen

        /// <summary>
        /// Triggerd, wenn durch den DirectoryProcessor eine DeviceIdentity erzeugt worden ist.
        /// </summary>
        public event EventHandler<DeviceIdentityArgs> FoundFileIdentity;

        /// <summary>
        /// Triggert, sobald aus der eingelesenen Datei geloggte Daten interpretiert wurden.
        /// </summary>
        public event EventHandler<LogEventArgs> LogsReceived;

        /// <summary>
        /// Trigger, falls das asynchrone Speichern der Tlv-Archiv-Datei noch läuft
        /// </summary>
        public event EventHandler<FileSavingEventArgs> SavingIsRunning;

        #endregion

        #region Properties

        /// <summary>
        /// Eigenschaft zum Auslesen des DirectoryPath, die durch den entsprechenden Konstruktor gesetzt wurde.
        /// </summary>
        public string DirectoryPath => _directoryPath;

        /// <summary>
        /// Eigenschaft zum Auslesen des FileInfo, die durch den entsprechenden Konstruktor gesetzt wurde.
        /// </summary>
        public FileInfo TlvFileInfo => _fileInfo;

        /// <summary>
        /// Eigenschaft zum Auslesen des DataCreationTimeStamp, die durch den entsprechenden Konstruktor gesetzt wurde.
        /// </summary>
        public DateTime DirectoryTimeStamp => _dataCreationTimeStamp;

        /// <summary>
        /// Eigenschaft zu Rückgabe des FileType, die durch den entsprechenden Konstruktor gesetzt wurde.
        /// </summary>
        public EnumFileSourceType FileType { get; }


        /// <summary>
        /// Zum Speichern des Dateizeitstempels einer ParameterFileData.tlv-Datei beim Speichern
        /// </summary>
        private DateTime? LastParameterFileWriteTime { get; set; }

        #endregion

        #region Konstruktoren und Destruktoren

        /// <summary>
        /// stellt Directoryverwaltung für TLV-Directorystruktur bereit.
        /// </summary>
        /// <param name="directoryPath">Pfad des einzulesenden Verzeichnisspeichers.</param>
        /// <param name="connectionType"></param>
        public TlvDirectoryProcessor(string directoryPath, ConnectionType connectionType)
        {
            _directoryPath = directoryPath;
            _connectionType = connectionType;
            FileType = EnumFileSourceType.TlvDirectory;

            var directoryInfo = new DirectoryInfo(_directoryPath);
            // The folder's creation time is part of equality, so two processors on the same path
            // differ if the folder was recreated in between.
            _dataCreationTimeStamp = directoryInfo.CreationTime;
        }

        /// <summary>
        /// Konstruktor, der erzwingt, das FileType und FileInfo angegegeben wird.
        /// </summary>
        /// <param name="curFileInfo"></param>
        /// <param name="connectionType"></param>
        public TlvDirectoryProcessor(FileInfo curFileInfo, ConnectionType connectionType)
        {
            _fileInfo = curFileInfo;
            // DirectoryPath becomes the file's folder, which Equals compares. FileType is then
            // chosen with the archive test first, then preset,
            // else plain TLV file.
            _directoryPath = curFileInfo.DirectoryName;
            _connectionType = connectionType;

            //Bestimme den FileType:
            if (FileOpening.IsTlvArchiveFileData(_fileInfo))
            {
                FileType = EnumFileSourceType.TlvArchive;
            }
            else if (FileOpening.IsTlvPresetData(_fileInfo))
            {
                FileType = EnumFileSourceType.PresetTlvFile;
            }
            else
            {
                FileType = EnumFileSourceType.TlvFile;
            }

            _dataCreationTimeStamp = curFileInfo.CreationTime;

        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// FoundFileIdentity is raised only when an identity was found; otherwise the caller gets
        /// no signal.
        /// </summary>
        public void StartReadingFileIdentity()
        {
            var deviceIdentity = GetFileIdentity();

            if (deviceIdentity == null)
            {
                return;
            }

            this.FoundFileIdentity?.Invoke(
                this, new DeviceIdentityArgs(deviceIdentity));
        }

        /// <summary>
        /// funktion, erhalten der Identity eines Directory.
        /// </summary>
        /// <returns></returns>
        public IDeviceIdentity GetFileIdentity()
        {
            // Every instance built from a FileInfo, archives included, takes the file branch and
            // needs IsTlvFileData to accept the file. Only directory instances produce
            // ConnectionType.Tlv.
            IDeviceIdentity retVal = null;

            //Wenn FileInfo gesetzt wurde, wird
            if (_fileInfo != null)
            {
                //Es wird, falls es eine gültige TlvFile ist, die IdentityKlasse für die FileBasierte TlvFile erzeugt.
                if (FileOpening.IsTlvFileData(_fileInfo))
                {
                    var psFileData = FileOpening.GetTlvFileId(_fileInfo);
                    if (psFileData != null)
                    {
                        retVal = new TlvDeviceIdentity(psFileData.RawData, _fileInfo.FullName,
                            ProtocolType.Tlv, ConnectionType.File, this);
                    }
                }
                //wenn das Verzeichnis gesetzt wurde kommt es auf den connectiontype vom IDirectoryProcessor an.
            }
            else if (DirectoryPath != string.Empty)
            {
                var psFileData = FileOpening.GetTlvFileId(DirectoryPath);
                if (psFileData != null)
                {
                    retVal = new TlvDeviceIdentity(psFileData.RawData, psFileData.FullName,
                        ProtocolType.Tlv, ConnectionType.Tlv, this);
                }
            }

            // Every identity passes VerifyDeviceIdentity before leaving this method.
            if (retVal != null)
            {
                //Sicherstellen, dass bei der TLV-Identity auch nur das gewünschte von Bord kommt.
                DeviceIdentityDefinitions.VerifyDeviceIdentity(retVal);
                return retVal;
            }

            return null;
        }

        /// <summary>
        /// Merges values so that the first source wins on duplicate keys: parameter file, then
        /// counters, then identity data, then SendDateTime from the parameter file's write time. A
        /// TlvFile contributes only its parameter part, and a preset file yields an empty
        /// dictionary.
        /// </summary>
        public Dictionary<DataName, Data> GetFileParameters()
        {
            var retVal = new Dictionary<DataName, Data>();

            TlvParameterFileData tlvFileData = null;
            TlvCounterFileData tlvCounterFileData = null;
            TlvDeviceIdFileData psFileData = null;

            switch (FileType)
            {
                case EnumFileSourceType.TlvArchive:
                case EnumFileSourceType.TlvDirectory:

                    var dirPath = string.Empty;

                    //Wenn der filetype ein archiv ist, muss erst entpackt werden:
                    switch (FileType)
                    {
                        case EnumFileSourceType.TlvArchive:
                            // Unpacking without subfolders is enough, because the parameter,
                            // counter and device-id files sit in the archive root. It still wipes
                            // and refills the Temp folder.
                            dirPath = UnpackTlvFileArchive(false);
                            break;
                        case EnumFileSourceType.TlvDirectory:
                            if (DirectoryPath != string.Empty)
                            {
                                dirPath = DirectoryPath;
                            }
                            break;
                    }

                    if (dirPath != string.Empty)
                    {
                        tlvFileData = FileOpening.GetTlvFileParameter(dirPath);
                        tlvCounterFileData = FileOpening.GetTlvCounterFile(dirPath);
                        psFileData = FileOpening.GetTlvFileId(dirPath);
                    }
                    break;

                case EnumFileSourceType.TlvFile:
                    if (FileOpening.IsTlvFileData(_fileInfo))
                    {
                        tlvFileData = FileOpening.GetTlvFileParameter(_fileInfo);
                    }
                    break;

                default:
                    break;
            }

            if (tlvFileData != null)
            {

                // Conversion errors per parameter are collected here but not passed on.
                var parsingTlvParameter = new Dictionary<DataName, Exception>();

                retVal = TlvDataMapper.ConvertComplexesTlvToData(
                    tlvFileData.ParameterGroups, parsingTlvParameter);
            }

            //Falls eine Counter-Datei vorhanden ist, packe die Counter ebenfalls rein.
            if (tlvCounterFileData != null)
            {
                var countersDictionary = tlvCounterFileData.CounterData;

                foreach (var counterDataKey in countersDictionary.Keys)
                {
                    if (!retVal.ContainsKey(counterDataKey))
                    {
                        retVal.Add(counterDataKey, countersDictionary[counterDataKey]);
                    }
                }
            }

            if (psFileData != null)
            {
                var identityParameters = new TlvDeviceIdentity(psFileData.RawData, psFileData.FullName,
                    ProtocolType.Tlv, ConnectionType.Tlv).IdentityData;

                foreach (var identityParameterKey in identityParameters.Keys)
                {
                    if (!retVal.ContainsKey(identityParameterKey))
                    {
                        retVal.Add(identityParameterKey, identityParameters[identityParameterKey]);
                    }
                }
            }

            //Dem Resultsetdictionary das letzte Schreibdatum hinzufügen
            if (tlvFileData != null)
            {
                if (tlvFileData.LastWriteTime.HasValue)
                {
                    // Kept so that SaveSdCardDeviceData can stamp the archive with this time.
                    LastParameterFileWriteTime = tlvFileData.LastWriteTime.Value;
                    //wenn das Datum nicht vorhanden ist, wird es geasdded. Nichts soll überschrieben werden
                    if (!retVal.ContainsKey(DataName.SendDateTime))
                    {
                        retVal.Add(DataName.SendDateTime, new DateTimeDataParameter(tlvFileData.LastWriteTime.Value,
                            null, null, null, null, true));
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Ruft die Interpretation der Devicelogs asynchron auf.
        /// </summary>
        /// <param name="deviceLog"></param>
        public void ReadDeviceLogsInTask(BaseDeviceLog deviceLog)
        {
            // The started task is not kept, so its completion and failure do not reach the caller.
            Task.Factory.StartNew(() => ReadDeviceLogs(deviceLog));
        }

        /// <summary>
        /// Ruft die Interpretation der Devicelogs synchron auf.
        /// </summary>
        /// <param name="deviceLog"></param>
        public void ReadDeviceLogs(BaseDeviceLog deviceLog)
        {
            // A null log target is ignored without notice.
            if (deviceLog == null)
            {
                return;
            }

            //Wenn das FileInfo-Objekt gefüllt ist, wirds entsprechend ausgelesen:
            if (_fileInfo != null)
            {
                //Falls eine TlvArchiveFile vorliegt, wird das Archiv zunächst entsprechend entpackt.
                if (FileType == EnumFileSourceType.TlvArchive)
                {
                    // Archives are unpacked with subfolders into the shared Temp folder, whose log
                    // folders are then read like a card directory. PresetTlvFile instances read no
                    // logs.
                    var directories = Directory.GetDirectories(UnpackTlvFileArchive(true));

                    InterpretDirLogs(directories, deviceLog);
                }
                //andernfalls ist es eine ganz normale Tlv-Datei, wo sie in gleicher Weise ausgelesen und gepolled werden kann.
                else if (FileType == EnumFileSourceType.TlvFile)
                {
                    InterpretTlvFileLogs(_fileInfo, deviceLog);
                }
            }
            //wenn das Directory-objekt gefüllt ist, kann man die directory als logdaten interpretierbare directory auslesen und das ganze polling darauf anwenden.
            else if (DirectoryPath != string.Empty)
            {
                var directories = Directory.GetDirectories(DirectoryPath);

                InterpretDirLogs(directories, deviceLog);
            }
        }

        /// <summary>
        /// Writes the archive in a fixed order: the first device-id file in the root, then every
        /// parameter and counter file in the root, then one folder record per subfolder with all
        /// its files. Unpacking with extractSubdirectoriesTo false depends on the root files coming
        /// before the first folder record.
        /// </summary>
        public void SaveSdCardDeviceData(string savingPath, bool encrypt)
        {
            var percentCopyDone = 0;

            var di = new DirectoryInfo(DirectoryPath);
            var encode = Encoding.Default;
            
            using(BinaryWriter writer = new BinaryWriter(File.Open(savingPath, FileMode.Create)))
            {

                // Only the first device-id file found is written. If there is none, the method
                // throws after the target file has already been created.
                bool encodeDevFileFound = false;
                //im Stamm-Verzeichnis: Einmal den DevId-File speichern
                foreach (var fileInFolder in di.GetFiles())
                {
                    var bytesFile = File.ReadAllBytes(fileInFolder.FullName);

                    if (TlvDeviceIdFileData.IsTlvDevIdFile(bytesFile))
                    {
                        encodeDevFileFound = true;
                        writer.Write(CreateBinaryStream(fileInFolder, bytesFile));
                        writer.Flush();
                        break;
                    }
                }

                if (!encodeDevFileFound)
                {
                    throw new Exception(
                        "Fehler. Es konnten keine Quelldateien zum Speichern von SD-Archivdaten ausfindig gemacht werden.");
                }

                // Progress is 13 after the device-id file and 26 after the parameter and counter
                // files. Each subfolder then adds (100 - 26) / (count + 1) by integer division.
                // Example: 3 subfolders add 74 / 4 = 18 each to reach 80, and the last step adds
                // 13 for 93.
                percentCopyDone += 13;

                SavingIsRunning?.Invoke(this, new FileSavingEventArgs(true, percentCopyDone));

                //nach dem devId aktiviert werden müssen die ParameterFileData und die ParameterCounterData
                foreach (var fileInFolder in di.GetFiles())
                {
                    var bytesFile = File.ReadAllBytes(fileInFolder.FullName);

                    // A file that matches both tests is written only once. Every root file is read
                    // whole just to test its type.
                    if (TlvParameterFileData.IsTlvParameterFile(bytesFile)
                        || TlvCounterFileData.IsTlvParameterCounterFile(bytesFile))
                    {
                        writer.Write(CreateBinaryStream(fileInFolder, bytesFile));
                        writer.Flush();
                    }
                }

                percentCopyDone += 13;

                SavingIsRunning?.Invoke(this,
                    new FileSavingEventArgs(true, percentCopyDone));

                //auswerten des Directory nach device-Log Files
                var subDirectories = di.GetDirectories();

                //wir brauchen noch einen Fortschrittsanteil fürs schreiben der Subdirectorys
                var subDirCopyPercent = (100 - percentCopyDone)/(subDirectories.Length + 1);

                foreach (var curSubDir in subDirectories)
                {
                    var devFileList = curSubDir.GetFiles();

                    // The "Folder*" prefix is how UnpackTlvFileArchive tells folder records from
                    // file records, so a root file name starting with it would be read as a
                    // folder.
                    var tlvFolderDataphrase = "Folder*" + curSubDir.Name;

                    // The length is the byte count in Encoding.Default, the same encoding the
                    // reader decodes with.
                    writer.Write(encode.GetBytes(tlvFolderDataphrase).Length);
                    writer.Write(encode.GetBytes(tlvFolderDataphrase));

                    // Counts every file of the subfolder without filtering by type. The reader
                    // expects exactly this many file records to follow.
                    writer.Write(devFileList.Length);

                    foreach (var devFileInFolder in devFileList)
                    {
                        var bytesFile = File.ReadAllBytes(devFileInFolder.FullName);

                        writer.Write(CreateBinaryStream(devFileInFolder, bytesFile));
                        writer.Flush();
                    }

                    percentCopyDone += subDirCopyPercent;
                    SavingIsRunning?.Invoke(this,
                        new FileSavingEventArgs(true, percentCopyDone));
                }
            }

            // LastParameterFileWriteTime is set only by GetFileParameters, so the archive gets the
            // parameter file's time only if that ran earlier on this instance. It is applied after
            // the writer is disposed, so closing the stream cannot overwrite it.
            if (LastParameterFileWriteTime.HasValue)
            {
                File.SetLastWriteTime(savingPath, LastParameterFileWriteTime.Value);
            }


            percentCopyDone += 13;
            SavingIsRunning?.Invoke(this,
                new FileSavingEventArgs(true, percentCopyDone));

            Log.Info(@"New TLV archive file saved in " + savingPath);
        }

        /// <summary>
        /// Builds one archive record: the Int32 byte length of the name, the name in
        /// Encoding.Default, the Int64 content length, the content, then a 16-byte MD5 over all
        /// bytes before it. Example: name "A.LOG" (5 bytes) with 100 content bytes gives 4 + 5 + 8
        /// + 100 + 16 = 133 bytes. UnpackTlvFileArchive reads exactly this layout, so both must
        /// change together.
        /// </summary>
        private static byte[] CreateBinaryStream(FileInfo file, byte[] fileContent)
        {
            var encode = Encoding.Default;

            using (var ms = new MemoryStream())
            {
                using (var writer = new BinaryWriter(ms))
                {
                    writer.Write(encode.GetBytes(file.Name).Length);
                    writer.Write(encode.GetBytes(file.Name));
                    // The reader takes this value as the count of content bytes that follow, so it
                    // has to equal fileContent.Length.
                    writer.Write(file.Length);
                    writer.Write(fileContent);
                    using (var md5Crypto = MD5.Create())
                    {
                        // At this point ms.ToArray() holds only the header and content written so
                        // far, so the checksum covers everything but itself. This is the same byte
                        // set the reader collects in bytesToCheck.
                        var checksum = md5Crypto.ComputeHash(ms.ToArray());

                        writer.Write(checksum);
                    }
                }
                return ms.ToArray();
            }
        }

        public void Close()
        {
            // Only instances built from an archive file clean up, and the Temp folder is the one
            // UnpackTlvFileArchive unpacks into.
            if (_fileInfo != null && FileType == EnumFileSourceType.TlvArchive)
            {
                if (Directory.Exists(UnpackFolder))
                {
                    Directory.Delete(UnpackFolder, true);
                }
            }
        }

        #endregion

        #region Öffentliche statische Methoden

        #endregion

        #region Private Methoden

        /// <summary>
        /// Liest ein Array von Verzeichnisnamen,
        /// in denen Tlv-Log-Files enthalten sind, und rereferenziert diese in die LogsAts.
        /// </summary>
        /// <param name="directories"></param>
        /// <param name="deviceLog"></param>
        private void InterpretDirLogs(string[] directories, BaseDeviceLog deviceLog)
        {
            // Folders are processed in descending ordinal order of their full paths. Any exception
            // is logged and rethrown wrapped in ApplicationException.
            try
            {
                /*Sortiere der Dirs von hinten anfangen, so dass
                  Logs, die bereits verarbeitet wurden, nicht mehr polled werden müssen
                */
                Array.Sort(directories, (a, b) => string.Compare(b, a, StringComparison.Ordinal));

                foreach (var curDir in directories)
                {
                    //Ermittle den Ordner deren Name unserer Log-DirectoryNames (bzw. den LogTypes entsprechen):
                    var actReadDir = new DirectoryInfo(curDir);

                    // A folder is read only if its name equals a key of DirectoryNames exactly,
                    // case included. All other folders are skipped.
                    foreach (var dirName in DirectoryNames.GetFirstElements)
                    {
                        if (actReadDir.Name != dirName) continue;

                        //Da ein Log-Ordner entdeckt wurde, kann hier in diesem Bereich geloggte Daten erhalten bekommen.
                        var actLogType = DirectoryNames[dirName];

                        var actLogFiles = new Dictionary<TlvLogFileHeaderInfo, string>();

                        //+Der Log-Typ ist unterstützt
                        //Allerdings sind diese bei der FNV-AT immernoch zufällige hexalphanummerische
                        //Orderstrukturen, weswegen mit den LOG-Filenamen immer ein Verweis auf den wirklichen Loginhalt möglich ist.
                        foreach (var logFile in Directory.GetFiles(curDir,
                            FileNames[actLogType] + @"???.LOG"))
                        {
                            // Files are picked by the FileNames prefix, e.g. CONTI001.LOG in CONTI
                            // and TCOMP001.LOG in THERAPY. A file whose header cannot be read, or
                            // names another log type, is ignored.
                            var tlvFileHeader = TlvLogFileHeaderInfo.InterpretLogFileHeader(logFile);

                            if (tlvFileHeader != null && tlvFileHeader.LogType == actLogType)
                            {
                                actLogFiles.Add(tlvFileHeader, logFile);
                            }

                        }

                        //wenn eine STATISTIK-Directory ausgelesen wird, ist eine zugehörige LASTSTAT.LOG vorhanden.
                        var statisticIndexifLoggerFile = Directory.GetFiles(curDir, "LASTSTAT.LOG");
                        TlvStatisticPointerFileData tlvStatisticPointerFileData = null;

                        // LASTSTAT.LOG is looked for in every log folder, not only STAT. When
                        // present, it switches continuous, statistic and compliance ordering to
                        // the file-number ring.
                        if (statisticIndexifLoggerFile.Length > 0)
                        {
                            tlvStatisticPointerFileData = TlvStatisticPointerFileData.InterpretLogFileHeader(statisticIndexifLoggerFile[0]);

                            if (tlvStatisticPointerFileData == null)
                            {
                                Log.Error( @"Fehler bei der Interpretation des LASTSTAT.LOG. Die Interpretation der Statistikdaten (also des gesamten STAT-Ordners) wird abgebrochen.");
                                // Skips this folder entirely, end packet included, and goes on
                                // with the next folder.
                                continue;
                            }
                        }

                        //Logfiles ordnungsgemäß aufsteigend orden
                        var actSortedLogFiles = GetSortedLogFiles(actLogFiles, actLogType, tlvStatisticPointerFileData);

                        foreach (var logHeader in actSortedLogFiles.Keys)
                        {
                            var bytes = File.ReadAllBytes(actSortedLogFiles[logHeader]);

                            var args = new TlvReadLogEventArgs(actLogType, bytes,
                                logHeader.FileNumber, TlvFileCallReturnCode.Ok);

                            if (actLogType == LogType.ContinuousLogs)
                            {
                                // LogsReceived is raised once per file, always before the matching
                                // Interpret call.
                                LogsReceived?.Invoke(this, new LogEventArgs(LogType.ContinuousLogs));

                                deviceLog.Continuous.Interpret(args);
                            }
                            else if (actLogType == LogType.DiscontinousLogs)
                            {
                                LogsReceived?.Invoke(this, new LogEventArgs(LogType.DiscontinousLogs));

                                deviceLog.Discontinuous.Interpret(args);
                            }
                            else if (actLogType == LogType.StatisticLogs)
                            {
                                LogsReceived?.Invoke(this, new LogEventArgs(LogType.StatisticLogs));

                                deviceLog.Statistic.Interpret(args);
                            }
                            else if (actLogType == LogType.ComplianceLogs)
                            {
                                LogsReceived?.Invoke(this, new LogEventArgs(LogType.ComplianceLogs));

                                deviceLog.Compliance.Interpret(args);
                            }
                        }

                        // The closing NoMoreBlocksReadOut packet goes only to the continuous and
                        // discontinuous interpreters. It is sent even when no file in the folder
                        // matched.
                        TlvReadLogEventArgs endEventArgs = new TlvReadLogEventArgs(
                            actLogType, null, null, 
                            TlvFileCallReturnCode.NoMoreBlocksReadOut);

                        //Wenn die Interpretation abgeschlossen ist,
                        //muss dies den Continuous und Discontinous-Streams bestätigt werden.
                        if (actLogType == LogType.ContinuousLogs)
                        {
                            LogsReceived?.Invoke(this, new LogEventArgs(LogType.ContinuousLogs));

                            deviceLog.Continuous.Interpret(endEventArgs);
                        }
                        else if (actLogType == LogType.DiscontinousLogs)
                        {
                            LogsReceived?.Invoke(this, new LogEventArgs(LogType.DiscontinousLogs));

                            deviceLog.Discontinuous.Interpret(endEventArgs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Fehler beim Interpretieren des Directory-Speichers.", ex);
                throw new ApplicationException("Error during directory storage interpretation.", ex);
            }
        }

        /// <summary>
        /// Orders the log files of one folder: continuous, statistic and compliance ascending by
        /// time, discontinuous descending. Callers rely on the dictionary's enumeration order,
        /// which here is the insertion order from ToDictionary since nothing is removed afterwards.
        /// Any other log type gives an empty result.
        /// </summary>
        private static Dictionary<TlvLogFileHeaderInfo, string> GetSortedLogFiles(Dictionary<TlvLogFileHeaderInfo, string> fileHeaders, LogType logType, TlvStatisticPointerFileData tlvStatisticPointerFileData)
        {
            Dictionary<TlvLogFileHeaderInfo, string> retVal = new Dictionary<TlvLogFileHeaderInfo, string>();

            switch (logType)
            {
                case LogType.ContinuousLogs:
                case LogType.StatisticLogs:
                case LogType.ComplianceLogs:
                    if (tlvStatisticPointerFileData != null)
                    {
                        //erstmal eine sortierung nach Tlv-Filenumber
                        var sortedDictionary = fileHeaders.OrderBy((i) => i.Key.FileNumber).ToDictionary((k) => k.Key, (v) => v.Value);
                        //rerefenzieren des Zeitstempels
                        foreach (var tlvFileInfoKey in sortedDictionary.Keys)
                        {
                            DateTime actTimestamp;

                            // With LASTSTAT.LOG the file numbers form a ring, the pointer names
                            // the newest file, and the offsets step one day per file. A number up
                            // to LastFileNumber lies that many days back: with LastFileNumber 10
                            // at day D, file 7 gets D - 3. A higher number belongs to the previous
                            // lap: file 12 gets D - (190 - 2) = D - 188.
                            if (tlvFileInfoKey.FileNumber <= tlvStatisticPointerFileData.LastFileNumber)
                            {
                                //wenn die actFileNumber kleiner ist, dann muss verrechnet werden:
                                // Highfilenumber = laset File logged before Filenumber of Datafile
                                actTimestamp = tlvStatisticPointerFileData.TimeStamp.AddDays(-1*(tlvStatisticPointerFileData.LastFileNumber - tlvFileInfoKey.FileNumber));
                            }
                            else
                            {
                                //dann spring Dateiindex von 191 auf 0, so dass beim letzten Timestamp damit inbegriffen wird.
                                actTimestamp = tlvStatisticPointerFileData.TimeStamp.AddDays(-1*(190  - (tlvFileInfoKey.FileNumber - tlvStatisticPointerFileData.LastFileNumber)));
                            }

                            // ChangeTimeStamp overwrites the header's time in place, so the keys
                            // of the caller's dictionary carry the derived times as well.
                            tlvFileInfoKey.ChangeTimeStamp(actTimestamp);
                        }

                        //danach nach den Datumswerten sortieren und die Sortierung wiederspiegeln.
                        retVal =
                            sortedDictionary.OrderBy((i) => i.Key.DateTime).ToDictionary((k) => k.Key, (v) => v.Value);
                    }
                    else
                    {
                        //nur Sortierung nach den Datumswerten, keine Referenzierung.
                        retVal =
                            fileHeaders.OrderBy((i) => i.Key.DateTime).ToDictionary((k) => k.Key, (v) => v.Value);
                    }
                    break;
                case LogType.DiscontinousLogs:
                    retVal =
                        fileHeaders.OrderByDescending((i) => i.Key.DateTime).ToDictionary((k) => k.Key, (v) => v.Value);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// The folder under the user's Personal folder that archives are unpacked into and that Close removes.
        /// </summary>
        private static string UnpackFolder => System.IO.Path.Combine(System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal), "easySET"), Definitions.TempFolderName);

        /// <summary>
        /// Template: http://msdn.microsoft.com/en-us/library/system.io.binaryreader(v=vs.110).aspx
        /// Methode, die ein .tlv-Archive-Image enthaltende Datei entpackt und dessen Inhalt in einem temporären Ordner ablegt.
        /// </summary>
        /// <param name="extractSubdirectoriesTo">true: entpackt auch temporäre Subdirectories, false: lässt die Subdirectorys im gepackten Zustand</param>
        private string UnpackTlvFileArchive(bool extractSubdirectoriesTo)
        {
            //Erstelle einen neuen Folder für die entpackten Daten
            var retValTarget = UnpackFolder;
            // This fixed folder under the user's Personal folder is wiped on every call. A second
            // unpack, even from another instance, removes the files of the first.
            if (Directory.Exists(retValTarget))
            {
                Directory.Delete(retValTarget, true);
            }
            var retVal = Directory.CreateDirectory(retValTarget);

            var encode = Encoding.Default;

            //Entpacke das SD-Card-Image
            using (var reader = new BinaryReader(File.Open(_fileInfo.FullName, FileMode.Open), encode))
            {
                // Consumed bytes are counted by hand, and each branch must add exactly what it
                // read. The loop ends only when this count reaches the stream length.
                var childFileOffset = 0;

                int fullFileSize = (int)reader.BaseStream.Length;
                
                while (childFileOffset < fullFileSize)
                {
                    //Erbe die Bytes für MD5-Prüfung
                    var bytesToCheck = new List<byte>();

                    //erhalte die Länge des Filenamens
                    var lengthFieldNameBytes = reader.ReadBytes(4);
                    bytesToCheck.AddRange(lengthFieldNameBytes);
                    var lengthFilename = BitConverter.ToInt32(lengthFieldNameBytes, 0);

                    // FIlename Auslesen
                    var fileNameBytes = reader.ReadBytes(lengthFilename);
                    bytesToCheck.AddRange(fileNameBytes);
                    childFileOffset += 4 + lengthFilename;

                    var encodedFileName = encode.GetString(fileNameBytes);

                    // Folder records carry no checksum and no content length. After the name comes
                    // an Int32 file count, followed by that many file records in the
                    // CreateBinaryStream layout.
                    if (encodedFileName.StartsWith("Folder*"))
                    {
                        //Wenn das Folder-Archivebyte auftaucht ist klar, dass es sich hierbei um ein Subdirectory mit logdaten handelt.
                        //Alles was danach kommt, ist entsprechend bis wieder ein File mit Folder*-Bytes davor aufkommt zu diesem Folder gehörig.
                        if (!extractSubdirectoriesTo)
                        {
                            // Parameter reading needs only the root files, which
                            // SaveSdCardDeviceData always writes before the first folder record.
                            // Stopping at the first folder therefore leaves the rest of the
                            // archive unread.
                            retVal.LastWriteTime = _fileInfo.LastWriteTime;
                            return retVal.FullName;
                        }
                        // The folder name is the record name with the "Folder*" marker removed,
                        // e.g. "Folder*CONTI" becomes the subfolder CONTI. InterpretDirLogs then
                        // recognises that folder by its name.
                        var childFolder = Directory.CreateDirectory(GetPathInsideFolder(retVal.FullName, encodedFileName.Replace("Folder*", "")));

                        var countFilesInFolder = reader.ReadInt32();
                        childFileOffset += 4;

                        for (int i = 0; i < countFilesInFolder; i++)
                        {
                            //Erbe die Bytes für MD5-Prüfung
                            var bytesToCheckChild = new List<byte>();

                            var lengthFilenameFolder = reader.ReadBytes(4);
                            bytesToCheckChild.AddRange(lengthFilenameFolder);
                            var lengthFilenameFolderInt = BitConverter.ToInt32(lengthFilenameFolder, 0);

                            var filenameFolder = reader.ReadBytes(lengthFilenameFolderInt);
                            bytesToCheckChild.AddRange(filenameFolder);

                            var lengthFilesize = reader.ReadBytes(8);
                            bytesToCheckChild.AddRange(lengthFilesize);
                            var lengthFilesizeLong = BitConverter.ToInt64(lengthFilesize, 0);

                            var fileBytes = reader.ReadBytes((int)lengthFilesizeLong);
                            bytesToCheckChild.AddRange(fileBytes);

                            //prüfe auf md5Prüfung
                            var checkSum = reader.ReadBytes(16);

                            // The checksum covers name length, name, size and content, matching
                            // what CreateBinaryStream hashed. A mismatch aborts the whole unpack
                            // and leaves the Temp folder partly filled.
                            if (!FileOpening.VerifiChecksum(checkSum, bytesToCheckChild.ToArray()))
                            {
                                throw new Exception(@"Checksum verification failed.");
                            }

                            var filenameFolderEncoded = encode.GetString(filenameFolder);
                            //Schreib die Datei zurück
                            File.WriteAllBytes(GetPathInsideFolder(childFolder.FullName, filenameFolderEncoded), fileBytes);

                            //weiterhopsen
                            childFileOffset += 4 + lengthFilenameFolderInt + 8 + (int)lengthFilesizeLong + 16;
                        }
                    }
                    else
                    {
                        //Ist nur eine einzelne Datei, Inhalt lesen und
                        var lengthFile2 = reader.ReadBytes(8);
                        bytesToCheck.AddRange(lengthFile2);

                        var lengthFile2Long = BitConverter.ToInt64(lengthFile2, 0);

                        var fileContent = reader.ReadBytes((int)lengthFile2Long);
                        bytesToCheck.AddRange(fileContent);

                        //prüfe auf md5Prüfung
                        var checkSum = reader.ReadBytes(16);

                        if (
                            !FileOpening.VerifiChecksum(checkSum, bytesToCheck.ToArray()))
                        {
                            throw new Exception(
                                @"Checksum verification failed.");
                        }

                        var entryFilePath = GetPathInsideFolder(retVal.FullName, encodedFileName);
                        File.WriteAllBytes(entryFilePath, fileContent);
                        // Each root file gets the archive's write time, and the folder gets the
                        // same time before the method returns.
                        File.SetLastWriteTime(entryFilePath, _fileInfo.LastWriteTime);

                        //weiterhopsen
                        childFileOffset += 8 + (int)lengthFile2Long + 16;
                    }
                }
            }

            retVal.LastWriteTime = _fileInfo.LastWriteTime;
            return retVal.FullName;
        }

        /// <summary>
        /// Bildet den Pfad eines Archiveintrags unterhalb des angegebenen Ordners.
        /// </summary>
        private static string GetPathInsideFolder(string baseFolder, string entryName)
        {
            // The trailing separator keeps a sibling such as "Temp2" from passing the prefix test
            // for "Temp".
            var basePath = System.IO.Path.GetFullPath(baseFolder).TrimEnd(
                System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            var fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, entryName));

            // Names from the archive are resolved to a full path first. A name with ".." or a
            // rooted path that leads outside baseFolder fails here and stops the unpack.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception(@"Invalid entry name in archive.");
            }

            return fullPath;
        }

        /// <summary>
        /// Methode, die eine TLV-Datei einliest und die LogFiles dieser interpretiert,
        /// wunderbar auch für große Datenmengen geeignet
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <param name="deviceLog"></param>
        private void InterpretTlvFileLogs(FileInfo fileInfo, BaseDeviceLog deviceLog)
        {
            // --> Lese die eingegebene FileTlv-Datei ein und interpretiere die Daten, incl. DeviceIdentity etc.
            var fileEntries = FileOpening.OpenTlvFileData(fileInfo.FullName, BaseTlvFileData.KindOf.TlvAnyFileData).ToList();

            // If the file holds several entries of one kind, the last one wins.
            TlvDeviceIdFileData psFileData = null;
            TlvEventLogsFileData psEventLogsFileData = null;
            TlvStatisticFileData psStatisticFileData = null;
            TlvTherapyCompFileData psComplianceFileData = null;

            foreach (var tlvFileData in fileEntries)
            {
                if (tlvFileData is TlvDeviceIdFileData)
                {
                    psFileData = tlvFileData as TlvDeviceIdFileData;
                }
                else if (tlvFileData is TlvEventLogsFileData)
                {
                    psEventLogsFileData = tlvFileData as TlvEventLogsFileData;
                }
                else if (tlvFileData is TlvStatisticFileData)
                {
                    psStatisticFileData = tlvFileData as TlvStatisticFileData;
                }
                else if (tlvFileData is TlvTherapyCompFileData)
                {
                    psComplianceFileData = tlvFileData as TlvTherapyCompFileData;
                }
            }

            // A file without a device-id entry is rejected with an ApplicationException even when
            // it holds logs.
            if (psFileData != null)
            {
                //Interpretiere auch die Logs des POg's...
                if (psEventLogsFileData != null && psEventLogsFileData.DiscontiLogsList.Count > 0)
                {
                    foreach (var logADirectory in psEventLogsFileData.DiscontiLogsList)
                    {
                        TlvReadLogEventArgs tlvReadLogTransfer = new TlvReadLogEventArgs(
                            LogType.DiscontinousLogs, logADirectory.Bytes,
                            null, TlvFileCallReturnCode.Ok);

                        LogsReceived?.Invoke(this, new LogEventArgs(LogType.DiscontinousLogs));

                        deviceLog.Discontinuous.Interpret(tlvReadLogTransfer);
                    }

                    // zum Abschluss ein Nulldaten Paket an den Patienten schicken, so dass nochmals
                    // tlvReadLogTransfer.PptReadCall aufgerufen wird
                    TlvReadLogEventArgs tlvReadLogTransferZero = new TlvReadLogEventArgs(
                        LogType.DiscontinousLogs, null,
                        null,
                        TlvFileCallReturnCode.NoMoreBlocksReadOut);

                    // The end packet is sent only after at least one event log. Statistic and
                    // compliance logs get none.
                    LogsReceived?.Invoke(this, new LogEventArgs(LogType.DiscontinousLogs));

                    deviceLog.Discontinuous.Interpret(tlvReadLogTransferZero);
                }

                if (psStatisticFileData!=null && psStatisticFileData.StatisticLogsList.Count > 0)
                {
                    foreach (var logADirectory in psStatisticFileData.StatisticLogsList)
                    {
                        TlvReadLogEventArgs tlvReadLogTransfer = new TlvReadLogEventArgs(
                            LogType.StatisticLogs, logADirectory.Bytes,
                            null, TlvFileCallReturnCode.Ok);

                        LogsReceived?.Invoke(this, new LogEventArgs(LogType.StatisticLogs));
                        deviceLog.Statistic.Interpret(tlvReadLogTransfer);
                    }
                }

                if (psComplianceFileData != null && psComplianceFileData.ComplianceLogsList.Count > 0)
                {
                    foreach (var logADirectory in psComplianceFileData.ComplianceLogsList)
                    {
                        TlvReadLogEventArgs tlvReadLogTransfer = new TlvReadLogEventArgs(
                            LogType.ComplianceLogs, logADirectory.Bytes,
                            null, TlvFileCallReturnCode.Ok);

                        LogsReceived?.Invoke(this, new LogEventArgs(LogType.ComplianceLogs));
                        deviceLog.Compliance.Interpret(tlvReadLogTransfer);
                    }
                }
            }
            else
            {
                var developerMessage = "Fehler beim Laden: " + Environment.NewLine + "Die Datei ist unvollständig.";
                Log.Error(developerMessage + Environment.NewLine + "TlvDeviceIdentity ist null.");

                throw new ApplicationException(developerMessage);
            }
        }

        #endregion

        #region Überschriebene Methoden

        /// <summary>
        /// Wird benötigt für die Methoden:
        /// 1) PlugInManager.GetDirectories() (PPT von Events)
        /// 2) LogSummaryViewmodel._timesList.Contains()
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires the exact type, so an instance of a derived class never equals this one.
            if (obj.GetType() != typeof(TlvDirectoryProcessor))
            {
                return false;
            }
            return Equals((TlvDirectoryProcessor)obj);
        }

        /// <summary>
        /// Wird benötigt für die Methoden:
        /// 1) LogSummaryViewmodel._timesList.Contains()
        /// bzw erstmal den Aufruf von Equals(otherDir)
        /// </summary>
        public bool Equals(TlvDirectoryProcessor other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            //Bei einem gültigen directoryPath ist ein direkt gleicher Wert, wenn er gleich ist.
            var directoryPath = Equals(other._directoryPath, _directoryPath);
            //wenn der Filetype identisch ist
            var fileType = Equals(other.FileType, FileType);
            //Und der Connectiontyp gleichermaßen übereinstimmt
            var connectionType = Equals(other._connectionType, _connectionType);
            //Wenn die Timestamps identisch sind, ist auch in 98% aller Fälle die Datei gleich
            var timestamp = other._dataCreationTimeStamp.Equals(_dataCreationTimeStamp);
            // These are the same four fields GetHashCode combines, so equal instances get equal
            // hash codes.
            return directoryPath && fileType && connectionType && timestamp;
        }

        /// <summary>
        /// Wird benötigt für die Methoden:
        /// 1) nichts soweit ich sehe
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-xor wrap on overflow instead of throwing.
            unchecked
            {
                var hashCode = _directoryPath != null ? _directoryPath.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ FileType.GetHashCode();
                hashCode = (hashCode * 397) ^ _connectionType.GetHashCode();
                hashCode = (hashCode * 397) ^ _dataCreationTimeStamp.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Wird benötigt für die Methoden:
        /// 1) nichts soweit ich sehe
        /// </summary>
        public static bool operator ==(TlvDirectoryProcessor left, TlvDirectoryProcessor right)
        {
            //wenn beide das Gleiche sind, sind beide gleich
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            //wenn einer von beiden null ist, kann nix identisch sein.
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }
            return left.Equals(right);
        }

        /// <summary>
        /// Wird benötigt für die Methoden:
        /// 1) nichts soweit ich sehe
        /// </summary>
        public static bool operator !=(TlvDirectoryProcessor left, TlvDirectoryProcessor right)
        {
            return !(left == right);
        }

        #endregion
    }
}
