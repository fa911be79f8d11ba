/*
 * Finds which logs a device group can deliver for a given firmware version, and loads the
 * definitions from a per-group file beside the executing assembly the first time that group is
 * asked for. The three public static methods pass their work to one private instance. Its
 * dictionary maps group name to firmware version to a list of RciLog and FileLog entries. On the
 * first request for a group, ReadXml builds the file path, runs the file through
 * Crypto.DecryptFile, parses it as XML and merges each Firmware node's logs into that dictionary.
 * Lookups then look only at versions at or below the requested firmware, and the highest such
 * version wins, so a newer Firmware block overrides older definitions of the same log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using ExchangeData.DeviceIdentity;
using TaldaLix;
using log4net;

namespace ExchangeData.Logs
{
    /// <summary>
    ///     Diese Klasse liefert die Informationen, welche Informationen
    ///     von einem Gerät abgerufen werden können.
    /// </summary>
    public sealed class LoadLogs
    {
        #region fields

        /// <summary>
        /// Single instance, created by the static constructor; the public methods reach the cache
        /// only through it.
        /// </summary>
        private static readonly LoadLogs _instance;
        private static readonly ILog Log;
        private const string LogFileName = "Logs_";
        /// <summary>
        /// Cache keyed first by device group, then by the Version attribute of a Firmware node;
        /// each list holds the RciLog and FileLog entries parsed for that version. A group appears
        /// here only after at least one of its logs was parsed successfully.
        /// </summary>
        private Dictionary<DeviceGroupName, Dictionary<uint, List<BaseLog>>> _dictionary =
            new Dictionary<DeviceGroupName, Dictionary<uint, List<BaseLog>>>();

        private static LoadLogs Instance => _instance;

        #endregion

        #region init

        /// <summary>
        ///     Konstruktor(statisch)
        /// </summary>
        static LoadLogs()
        {
            _instance = new LoadLogs();
            // The logger is named after LoadLogs, the declaring type of the static constructor.
            Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        #endregion

        /// <summary>
        ///     Konstruktor
        /// </summary>
        private LoadLogs() { }

        /// <summary>
        ///     Gibt bei gefundenen Eintrag für den übergebenen <paramref name="logType"/> ein 
        ///    <see cref="RciLog"/> zurück.
        /// </summary>
        /// <param name="groupName">Gerätekoniguration</param>
        /// <param name="firmwareVersion">Firmware-Version</param>
        /// <param name="logType">Log-Typ des erwarteten Datensatzes</param>
        /// <returns><see cref="RciLog"/></returns>
        public static RciLog GetRciLog(DeviceGroupName groupName, uint firmwareVersion, LogType logType)
        {
            return Instance.InternalGetRciLog(groupName, firmwareVersion, logType);
        }

        /// <summary>
        ///     Gibt bei gefundenen Eintrag für den übergebenen <paramref name="logType"/> ein 
        ///    <see cref="FileLog"/> zurück.
        /// </summary>
        /// <param name="groupName">Gerätekonfiguration</param>
        /// <param name="firmwareVersion">Firmware-Version</param>
        /// <param name="logType">Log-Typ des erwarteten Datensatzes</param>
        /// <returns><see cref="FileLog"/></returns>
        public static FileLog GetFileLog(DeviceGroupName groupName, uint firmwareVersion, LogType logType)
        {
            return Instance.InternalGetFileLog(groupName, firmwareVersion, logType);
        }

        /// <summary>
        ///     Gibt bei gefundenen Logs eine Liste mit der neu stehenden Log by <paramref name="groupName"/> 
        ///     und <paramref name="firmwareVersion"/> zurück, ansonsten null. Die Datei zur angegebenen 
        ///     <paramref name="groupName"/> wird im Exe-Verzeichnis gesucht.
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="firmwareVersion"></param>
        /// <returns><see cref="List{BaseLog}"/></returns>
        public static List<BaseLog> GetLogs(DeviceGroupName groupName, uint firmwareVersion)
        {
            return Instance.InternalGetLogs(groupName, firmwareVersion);
        }

        /// <summary>
        /// Loads the group on first use, then returns the RciLog of the requested type from the
        /// highest firmware version not above firmwareVersion. Example: entries at versions 100,
        /// 200 and 300 with firmwareVersion 250 leave 100 and 200; 200 is tried first, and 100 only
        /// if 200 has no matching RciLog. Within one version the first matching entry in list order
        /// wins, because OrderByDescending keeps equal keys in their order. Returns null when the
        /// group could not be loaded or nothing matches.
        /// </summary>
        private RciLog InternalGetRciLog(DeviceGroupName groupName, uint firmwareVersion, LogType logType)
        {
            // A failed load adds no key, so a later call reads the file again.
            if (!_dictionary.ContainsKey(groupName))
                ReadXml(groupName);

            if (_dictionary.ContainsKey(groupName))
                return _dictionary[groupName]
                    .Select(pair => new {pair, version = pair.Key})
                    .Where(a => a.version <= firmwareVersion)
                    .SelectMany(a => _dictionary[groupName][a.version], (a, log) => new {a, log})
                    .Where(a => a.log.LogType == logType && a.log is RciLog)
                    .OrderByDescending(a => a.a.version)
                    .Select(a => a.log)
                    .FirstOrDefault() as RciLog;

            return null;
        }

        /// <summary>
        /// Same selection as InternalGetRciLog, but only FileLog entries count; an RciLog of the
        /// same LogType at a higher version does not hide a FileLog at a lower one.
        /// </summary>
        private FileLog InternalGetFileLog(DeviceGroupName groupName, uint firmwareVersion, LogType logType)
        {
            if (!_dictionary.ContainsKey(groupName))
                ReadXml(groupName);

            if (_dictionary.ContainsKey(groupName))
                return _dictionary[groupName]
                    .Select(pair => new {pair, version = pair.Key})
                    .Where(a => a.version <= firmwareVersion)
                    .SelectMany(a => _dictionary[groupName][a.version], (a, log) => new {a, log})
                    .Where(a => a.log.LogType == logType && a.log is FileLog)
                    .OrderByDescending(a => a.a.version)
                    .Select(a => a.log)
                    .FirstOrDefault() as FileLog;

            return null;
        }

        /// <summary>
        /// Builds one list with at most one entry per pair of LogType and runtime class, each taken
        /// from the newest version not above firmwareVersion. Returns null if the group has no
        /// cached data, and an empty list if every cached version is higher than firmwareVersion.
        /// </summary>
        private List<BaseLog> InternalGetLogs(DeviceGroupName groupName, uint firmwareVersion)
        {
            if (!_dictionary.ContainsKey(groupName))
                ReadXml(groupName);

            if (_dictionary.ContainsKey(groupName))
            {
                var logs = new List<BaseLog>();

                var firmwareVersions = from version in _dictionary[groupName].Keys
                                       where version <= firmwareVersion
                                       orderby version descending
                                       select version;
                // Versions are walked newest first, so the Any check below keeps the newest
                // definition. Example: an RciLog of type A at 200 and at 100 yields only the one
                // from 200, while a FileLog of type A at 100 is still added because its class
                // differs.
                foreach (uint version in firmwareVersions)
                {
                    foreach (BaseLog log in _dictionary[groupName][version])
                    {
                        if (!logs.Any(tmpLog => tmpLog.LogType == log.LogType && tmpLog.GetType() == log.GetType()))
                        {
                            logs.Add(log);
                        }
                    }
                }
                return logs;
            }

            return null;
        }

        /// <summary>
        ///     Einlesen der XML-Datei
        /// </summary>
        /// <param name="groupName"></param>
        private void ReadXml(DeviceGroupName groupName)
        {
            // The name is built from the constant prefix, the group name's string form and the
            // fixed extension, then placed in the directory of the executing assembly.
            var fileName = LogFileName + groupName + ".xxml";
            fileName = GetFullPath(fileName);

            ReadXml(fileName, groupName);
        }

        /// <summary>
        ///     Einlesen der unter <paramref name="path" /> übergebenen XML-Datei.
        /// </summary>
        /// <param name="path">Der Pfad der ausgelesen werden soll.</param>
        /// <param name="deviceGroupName">Der Name der DeviceGruppe</param>
        private void ReadXml(string path, DeviceGroupName deviceGroupName)
        {
            // GetFullPath returns an empty string when the assembly directory cannot be found,
            // which leads to the error branch below.
            if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
            {
                try
                {
                    // The file content goes through Crypto.DecryptFile, and the resulting bytes
                    // are what the XmlDocument loads.
                    byte[] bytes = Crypto.DecryptFile(path);

                    using (var ms = new System.IO.MemoryStream(bytes))
                    {
                        var xmlDocument = new XmlDocument();
                        xmlDocument.Load(ms);

                        ReadXml(xmlDocument, deviceGroupName);
                    }
                }
                catch (Exception ex)
                {
                    // Decryption and parse errors are only logged; the cache stays unchanged for
                    // this group.
                    Log.Error(ex.Message);
                }
            }
            else
            {
                Log.Error("Pfad ist leer oder Datei existiert nicht!");
            }
        }

        /// <summary>
        ///     Einlesen des <paramref name="document"/>.
        /// </summary>
        /// <param name="document">Dokument, dass an <see cref="XmlDocument"/> übergeben wird</param>
        /// <param name="deviceGroupName">Name der Geräte-Konfiguration</param>
        private void ReadXml(XmlDocument document, DeviceGroupName deviceGroupName)
        {
            try
            {
                // The path is relative to the document, so the root element must be named Logs and
                // the Firmware elements must be its direct children.
                XmlNodeList firmwareNodes = document.SelectNodes("Logs/Firmware");

                if (firmwareNodes != null && firmwareNodes.Count > 0)
                {
                    // Results are collected here first and merged into the cache only at the end,
                    // so a document that yields no valid log creates no entry for the group.
                    Dictionary<uint, List<BaseLog>> tmpDictionary = new Dictionary<uint, List<BaseLog>>();

                    var nodeList = from XmlNode c in firmwareNodes.OfType<XmlNode>()
                                   where c.Attributes != null
                                   select c;

                    // Each Firmware node has its own try block: a missing or unparsable Version
                    // attribute skips that node's logs but not the nodes after it.
                    foreach (XmlNode versionNode in nodeList)
                    {
                        try
                        {
                            uint version = GetVersionAttribute(versionNode);

                            //RciLogs
                            var rciNodes = from XmlNode c in versionNode.ChildNodes.OfType<XmlNode>()
                                           where c.Name == "RciLog"
                                           select c;

                            foreach (XmlNode readCommandNode in rciNodes)
                            {
                                RciLog rciLog = null;

                                try
                                {
                                    // Each attribute getter throws on a missing or malformed
                                    // attribute; the catch below logs it and skips only this
                                    // RciLog node.
                                    var logType = GetLogTypeAttribute(readCommandNode);
                                    var read = GetCommandAttribute(readCommandNode);
                                    var subRead = GetSubCommandAttribute(readCommandNode);
                                    var index = GetIndexAttribute(readCommandNode);
                                    var length = GetLengthAttribute(readCommandNode);
                                    var bytesPerBlock = GetBytesPerBlockAttribute(readCommandNode);
                                    // Without a SubRead attribute the constructor without a
                                    // sub-command is used; with one, its parsed value is passed as
                                    // well.
                                    rciLog = subRead == null
                                        ? new RciLog(logType, read, index, length, bytesPerBlock)
                                        : new RciLog(logType, read, subRead, index, length, bytesPerBlock);
                                }
                                catch (Exception ex)
                                {
                                    Log.Error(ex.Message);
                                }

                                if (rciLog != null)
                                {
                                    if (!tmpDictionary.ContainsKey(version))
                                    {
                                        tmpDictionary.Add(version, new List<BaseLog>());
                                    }

                                    // Contains relies on RciLog's equality, so a node that
                                    // compares equal to one already listed under this version is
                                    // dropped.
                                    if (!tmpDictionary[version].Contains(rciLog))
                                    {
                                        tmpDictionary[version].Add(rciLog);
                                    }
                                }
                            }

                            //FileLogs
                            var fileNodes = from XmlNode c in versionNode.ChildNodes.OfType<XmlNode>()
                                            where c.Name == "FileLog"
                                            select c;

                            foreach (XmlNode logType in fileNodes)
                            {
                                FileLog fileLog = null;

                                try
                                {
                                    // A FileLog needs only the Name attribute; any other
                                    // attributes on the node are ignored.
                                    fileLog = new FileLog(GetLogTypeAttribute(logType));
                                }
                                catch (Exception ex)
                                {
                                    Log.Error(ex.Message);
                                }

                                if (fileLog != null)
                                {
                                    if (!tmpDictionary.ContainsKey(version))
                                    {
                                        tmpDictionary.Add(version, new List<BaseLog>());
                                    }

                                    if (!tmpDictionary[version].Contains(fileLog))
                                    {
                                        tmpDictionary[version].Add(fileLog);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex.Message);
                        }
                    }

                    // Versions whose nodes produced no valid log never got a key in tmpDictionary
                    // and so leave the cache untouched.
                    if (tmpDictionary.Count > 0)
                    {
                        if (!_dictionary.ContainsKey(deviceGroupName))
                        {
                            _dictionary.Add(deviceGroupName, new Dictionary<uint, List<BaseLog>>());
                        }

                        foreach (uint version in tmpDictionary.Keys)
                        {
                            if (!_dictionary[deviceGroupName].ContainsKey(version))
                            {
                                _dictionary[deviceGroupName].Add(version, new List<BaseLog>());
                            }
                            // The parsed list replaces any list already stored for this version,
                            // while versions not in this document keep what they had.
                            _dictionary[deviceGroupName][version] = tmpDictionary[version];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-node blocks are only logged as well.
                Log.Error(ex.Message);
            }

            return;
        }

        /// <summary>
        ///     Gibt das Versions-Atrribut zurück.
        /// </summary>
        /// <param name="versionNode">Der in der Firmware-Version gefüllt werden soll.</param>
        /// <returns>Das gefüllte Version-Attribut.</returns>
        private static uint GetVersionAttribute(XmlNode versionNode)
        {
            // Attributes is null only for nodes that are not elements; for an element without
            // Version the indexer returns null and reading Value throws, which the caller's catch
            // handles. uint.Parse also throws for negative, non-numeric or too large text.
            if (versionNode.Attributes != null)
                return uint.Parse(versionNode.Attributes["Version"].Value);

            throw new ArgumentNullException(nameof(versionNode), "Das Attribut Version enthält keine Daten bzw. ist nicht vorhanden.");
        }

        /// <summary>
        ///     Gibt den Kommando-Wert zurück.
        /// </summary>
        /// <param name="readCommandNode">Quell-Node</param>
        /// <returns></returns>
        private static int GetCommandAttribute(XmlNode readCommandNode)
        {
            // Read is parsed as a signed int, unlike the StartPosition, Length and BytesPerBlock
            // values, which are parsed as uint.
            if (readCommandNode.Attributes != null)
                return int.Parse(readCommandNode.Attributes["Read"].Value);

            throw new ArgumentNullException(nameof(readCommandNode), "Das Attribut Read enthält keine Daten bzw. ist nicht vorhanden.");
        }

        /// <summary>
        ///     Gibt den Sub-Kommando-Wert zurück.
        /// </summary>
        /// <param name="readSubCommandNode">Quelle-Node</param>
        /// <returns></returns>
        private static int? GetSubCommandAttribute(XmlNode readSubCommandNode)
        {
            // Unlike the other getters, a missing SubRead attribute is allowed and returns null,
            // which selects the shorter RciLog constructor.
            if (readSubCommandNode.Attributes != null)
            {
                if (readSubCommandNode.Attributes["SubRead"] == null)
                    return null;
                return int.Parse(readSubCommandNode.Attributes["SubRead"].Value);
            }

            throw new ArgumentNullException(nameof(readSubCommandNode), "Es wurde ein leerer XML-Knoten übergeben.");
        }

        /// <summary>
        ///     Gibt den Index-Wert zurück.
        /// </summary>
        /// <param name="startPositionNode">Quell-Node</param>
        /// <returns></returns>
        private static uint GetIndexAttribute(XmlNode startPositionNode)
        {
            if (startPositionNode.Attributes != null)
                return uint.Parse(startPositionNode.Attributes["StartPosition"].Value);

            throw new ArgumentNullException(nameof(startPositionNode), "Das Attribut Index enthält keine Daten bzw. ist nicht vorhanden.");
        }

        /// <summary>
        ///     Gibt den Längen-Wert zurück.
        /// </summary>
        /// <param name="lengthNode">Quell-Node</param>
        /// <returns></returns>
        private static uint GetLengthAttribute(XmlNode lengthNode)
        {
            if (lengthNode.Attributes != null)
                return uint.Parse(lengthNode.Attributes["Length"].Value);

            throw new ArgumentNullException(nameof(lengthNode), "Das Attribut Length enthält keine Daten bzw. ist nicht vorhanden.");
        }

        /// <summary>
        ///     Gibt die Anzahl der Bytes pro Block als Atribut zurück.
        /// </summary>
        /// <param name="bytesPerBlockNode">Quell-Node</param>
        /// <returns></returns>
        private static uint GetBytesPerBlockAttribute(XmlNode bytesPerBlockNode)
        {
            if (bytesPerBlockNode.Attributes != null)
                return uint.Parse(bytesPerBlockNode.Attributes["BytesPerBlock"].Value);

            throw new ArgumentNullException(nameof(bytesPerBlockNode), "Das Attribut BytesPerBlock enthält keine Daten bzw. ist nicht vorhanden.");
        }

        /// <summary>
        ///     Gibt den Log-Type zurück.
        /// </summary>
        /// <param name="logTypeNode">Quell-Node</param>
        /// <returns></returns>
        private static LogType GetLogTypeAttribute(XmlNode logTypeNode)
        {
            // Enum.Parse matches the name case-sensitively, also accepts a numeric string, and
            // throws for any other text.
            if (logTypeNode.Attributes != null)
                return (LogType)Enum.Parse(typeof(LogType), logTypeNode.Attributes["Name"].Value);

            throw new ArgumentNullException(nameof(logTypeNode), "Das Attribut Name enthält keine Daten bzw. ist nicht vorhanden.");
        }

        /// <summary>
        ///     Gibt den vollständigen Pfad zurück.
        /// </summary>
        /// <param name="filename">Dateiname</param>
        /// <returns>Fillständiger Dateiname</returns>
        private static string GetFullPath(string filename)
        {
            // Directory of the assembly that contains LoadLogs, so the file is looked up next to
            // that assembly and not in the working directory.
            var dir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (string.IsNullOrEmpty(dir))
                return string.Empty;

            return System.IO.Path.Combine(dir, filename);
        }
    }
}
