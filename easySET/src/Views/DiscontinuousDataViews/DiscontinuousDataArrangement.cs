/*
 * Answers layout questions about discontinuous device log entries from per-device-group mapping
 * files: which parameter structure belongs to an entry type and data name, and which data names
 * and entry types are plotted. The three public static methods forward to the shared instance.
 * Each private counterpart first loads the group's file through the ReadXml chain if the group is
 * not cached yet, going from file path to decrypted bytes to XmlDocument to one parsed
 * Arrangements per firmware version. Parsed results are kept in _arrangements, keyed by device
 * group and then by firmware version, and reused for the life of the instance. Every lookup uses
 * the highest stored firmware version not above the device's own, so a file only needs entries for
 * versions where the mapping changes.
 */
namespace easySET.Views.DiscontinuousDataViews
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using DeviceLogs.Discontinuous;
    using easySET.LookupTablesXml;
    using ExchangeData.DeviceIdentity;
    using ExchangeData.Enums;
    using TaldaLix;
    using TaldaLix.AbstractDataTypes;

    /// <summary>
    /// Callers use the static methods, which reach the one shared object through Instance, rather
    /// than holding an instance themselves.
    /// </summary>
    public sealed class DiscontinuousDataArrangement : BaseSingleton<DiscontinuousDataArrangement>
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Combined with the device group name and the .xxml extension to form the mapping file
        /// name, so a group whose name prints as Foo reads GuiDiscontinuousEntryMappings_Foo.xxml.
        /// </summary>
        private const string Prefix = "GuiDiscontinuousEntryMappings_";

        /// <summary>
        /// Cache of device group to firmware version to parsed arrangement. A group key is created
        /// only when a Firmware element is stored, so an inner dictionary is never empty and
        /// Keys.Min() in the lookups cannot run on an empty set. A group whose file could not be
        /// read, or had no Firmware elements, never gets a key, so every later lookup for it tries
        /// to read the file again.
        /// </summary>
        private Dictionary<DeviceGroupName, Dictionary<uint, Arrangements>> _arrangements =
            new Dictionary<DeviceGroupName, Dictionary<uint, Arrangements>>();

        /// <summary>
        /// Private, so code outside the class cannot create a second instance with new.
        /// </summary>
        private DiscontinuousDataArrangement()
        {
        }

        /// <summary>
        /// Returns null when nothing matches; see InternalGetStructure for how the match is chosen.
        /// </summary>
        public static ParameterStructure GetStructure(IDeviceIdentity deviceIdentity, EventGroupName entryType, DataName dataName)
        {
            return Instance.InternalGetStructure(deviceIdentity, entryType, dataName);
        }

        public static List<DataName> GetPlotsDataName(IDeviceIdentity deviceIdentity, EventGroupName entryType)
        {
            return Instance.InternalGetPlotsDataName(deviceIdentity, entryType);
        }

        public static List<EventGroupName> GetPlotEntryTypes(IDeviceIdentity deviceIdentity)
        {
            return Instance.InternalGetPlotEntryTypes(deviceIdentity);
        }

        /// <summary>
        /// Loads the group on first use, picks the firmware arrangement, and searches its log entry
        /// mappings in two passes. The first pass wants a mapping that lists dataName explicitly
        /// under entryType. Only if none does, the second pass takes the first mapping that
        /// declares entryType without any data names, which covers every data name of that entry
        /// type. Within a pass, document order decides. Returns null when the group is unknown, the
        /// device firmware is below every stored version, or neither pass matches.
        /// </summary>
        private ParameterStructure InternalGetStructure(IDeviceIdentity deviceIdentity, EventGroupName entryType,
                                                     DataName dataName)
        {
            // Only a missing group triggers loading; a group already cached is never read again,
            // even if its file changes on disk.
            if (!_arrangements.ContainsKey(deviceIdentity.GroupName))
            {
                ReadXml(deviceIdentity);
            }

            // The Min check rejects devices older than the oldest listed firmware; without it,
            // Max() below would run on an empty sequence and throw. With stored versions 100, 200
            // and 350 and device firmware 50, the method returns null.
            if (_arrangements.ContainsKey(deviceIdentity.GroupName) &&
                _arrangements[deviceIdentity.GroupName].Keys.Min() <= deviceIdentity.FirmwareVersion)
            {
                // Nearest lower-or-equal version: with stored versions 100, 200 and 350 and device
                // firmware 300 this picks 200, and any firmware of 350 or above picks 350.
                var version =
                    _arrangements[deviceIdentity.GroupName].Keys.Where(key => key <= deviceIdentity.FirmwareVersion)
                        .Max();
                if (_arrangements[deviceIdentity.GroupName][version] != null)
                {
                    var arrangement = _arrangements[deviceIdentity.GroupName][version];
                    if (arrangement.LogEntriesList != null)
                    {
                        foreach (var logEntry in arrangement.LogEntriesList)
                        {
                            if (logEntry.EntryTypeDataNames.ContainsKey(entryType) &&
                                logEntry.EntryTypeDataNames[entryType].Contains(dataName))
                            {
                                return logEntry.ParameterStructure;
                            }
                        }

                        // Fallback pass. EntryTypes only holds entry types that were declared
                        // without DataName children, so this pass finds generic mappings after the
                        // specific ones have failed.
                        foreach (var logEntry in arrangement.LogEntriesList)
                        {
                            if (logEntry.EntryTypes.Contains(entryType))
                            {
                                return logEntry.ParameterStructure;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same loading and version selection as InternalGetStructure. It returns the data
        /// names of the first plot mapping in document order that contains entryType, or null if
        /// none does. If two plot mappings list the same entry type, the later one is never
        /// reached.
        /// </summary>
        private List<DataName> InternalGetPlotsDataName(IDeviceIdentity deviceIdentity, EventGroupName entryType)
        {
            if (!_arrangements.ContainsKey(deviceIdentity.GroupName))
            {
                ReadXml(deviceIdentity);
            }

            if (_arrangements.ContainsKey(deviceIdentity.GroupName) &&
                _arrangements[deviceIdentity.GroupName].Keys.Min() <= deviceIdentity.FirmwareVersion)
            {
                var version =
                    _arrangements[deviceIdentity.GroupName].Keys.Where(key => key <= deviceIdentity.FirmwareVersion)
                        .Max();
                if (_arrangements[deviceIdentity.GroupName][version] != null)
                {
                    var arrangement = _arrangements[deviceIdentity.GroupName][version];
                    if (arrangement.PlotsList != null)
                    {
                        foreach (var plot in arrangement.PlotsList)
                        {
                            if (plot.EntryTypeDataNames.ContainsKey(entryType))
                            {
                                return plot.EntryTypeDataNames[entryType];
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Collects the entry types of every plot mapping in the chosen arrangement. Keys are
        /// appended plot by plot without removing repeats, so an entry type listed in two plot
        /// mappings appears twice. Null means that no group, no suitable firmware version or no
        /// plot list was found.
        /// </summary>
        private List<EventGroupName> InternalGetPlotEntryTypes(IDeviceIdentity deviceIdentity)
        {
            if (!_arrangements.ContainsKey(deviceIdentity.GroupName))
            {
                ReadXml(deviceIdentity);
            }

            if (_arrangements.ContainsKey(deviceIdentity.GroupName) &&
                _arrangements[deviceIdentity.GroupName].Keys.Min() <= deviceIdentity.FirmwareVersion)
            {
                var version =
                    _arrangements[deviceIdentity.GroupName].Keys.Where(key => key <= deviceIdentity.FirmwareVersion)
                        .Max();
                if (_arrangements[deviceIdentity.GroupName][version] != null)
                {
                    var arrangement = _arrangements[deviceIdentity.GroupName][version];
                    if (arrangement.PlotsList != null)
                    {
                        var names = new List<EventGroupName>();
                        foreach (var plot in arrangement.PlotsList)
                        {
                            names.AddRange(plot.EntryTypeDataNames.Keys);
                        }
                        return names;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the file name beside the executing assembly and hands over to the path
        /// overload, which stores into _arrangements under this group.
        /// </summary>
        private void ReadXml(IDeviceIdentity deviceIdentity)
        {
            var fileName = Prefix + deviceIdentity.GroupName + ".xxml";
            fileName = GetFullPath(fileName);
            ReadXml(fileName, deviceIdentity.GroupName);
        }

        /// <summary>
        /// Any exception from decrypting, loading or parsing is caught and logged here, for example
        /// unknown enum names, unparsable versions or missing attributes. Lookups then see the
        /// group as missing and return null. Firmware elements fully parsed before the failure stay
        /// stored, so a file that fails partway through can leave the group partly filled.
        /// </summary>
        private void ReadXml(string path, DeviceGroupName deviceGroupName)
        {
            // An empty path comes from GetFullPath when the assembly directory cannot be
            // determined.
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                try
                {
                    //Datei entschlüsseln
                    byte[] binaryFile = Crypto.DecryptFile(path);

                    // The decrypted bytes are wrapped in a stream so XmlDocument can parse them
                    // without a file path.
                    using (MemoryStream stream = new MemoryStream(binaryFile))
                    {
                        XmlDocument mappingsDocument = new XmlDocument();
                        mappingsDocument.Load(stream);

                        ReadXml(mappingsDocument, deviceGroupName);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                }
            }
            else
            {
                Log.Error("Pfad ist leer oder Datei existiert nicht!");
            }
        }

        /// <summary>
        /// Turns each Firmware element into one Arrangements made of log entry mappings and plot
        /// mappings, and stores it under the group and version. Element names are matched exactly,
        /// and child elements with other names are skipped silently.
        /// </summary>
        private void ReadXml(XmlDocument document, DeviceGroupName deviceGroupName)
        {
            /*
             * "Firmware"-Elemente müssen nicht in aufsteigender Reihenfolge vorliegen, es müssen aber auch nicht alle gelistet sein, z.B. wenn sich im Mapping nichts ändert
             */

            /*
             * Erst alle Firmware-Versionen auslesen
             */
            var firmwares = document.SelectNodes("Arrangements/Firmware");
            // A document without Firmware elements adds nothing, so the group stays uncached and
            // is read again on the next lookup.
            if (firmwares != null && firmwares.Count > 0)
            {
                /*
                 * Alle "Firmware"-Elemente durchlaufen
                 */
                foreach (var firmwareXmlElement in firmwares.OfType<XmlElement>().Where(c => c.Attributes != null))
                {
                    // The Version attribute is parsed as an unsigned integer; Version="200" gives
                    // key 200.
                    var firmwareVersion = GetFirmwareVersion(firmwareXmlElement);
                    var logEntries = new List<LogEntries>();
                    /*
                     * -> Parameterstrukturen für Logbucheinträge auslesen 
                     */
                    var entryParameterStructureMappings = firmwareXmlElement.SelectSingleNode("EntryParameterStructureMappings");
                    if (entryParameterStructureMappings != null)
                    {
                        /*
                         * Alle "LogEntryParameterStructureMapping"-Elemente iterieren
                         */
                        foreach (var logEntryParameterStructureMapping in
                                 entryParameterStructureMappings.ChildNodes.OfType<XmlElement>()
                                     .Where(c => c.Name == "LogEntryParameterStructureMapping"))
                        {
                            // The Id text is passed unchanged to both ParameterStructure and
                            // LogEntries.
                            var id = GetId(logEntryParameterStructureMapping);

                            /*
                             * EntryTypes und DataNames einlesen
                             */
                            var entryTypes = new List<EventGroupName>();
                            Dictionary<EventGroupName, List<DataName>> entryTypesDataNames =
                                new Dictionary<EventGroupName, List<DataName>>();

                            var logEntries2 = logEntryParameterStructureMapping.SelectSingleNode("LogEntries");
                            if (logEntries2 != null)
                            {
                                foreach (var entryType in logEntries2.ChildNodes.OfType<XmlElement>()
                                             .Where(c => c.Name == "EntryType"))
                                {
                                    // An EntryType with DataName children goes into
                                    // entryTypesDataNames as a specific mapping. One without any
                                    // goes into entryTypes as a generic mapping, which
                                    // InternalGetStructure uses as its fallback. Repeated
                                    // EntryType elements with the same name merge their data
                                    // names, and repeated names are kept once.
                                    var entryName = GetEntryType(entryType);
                                    var dataNameNodeList = entryType.SelectNodes("DataName");
                                    if (dataNameNodeList != null && dataNameNodeList.Count > 0)
                                    {
                                        for (int i = 0; i < dataNameNodeList.Count; i++)
                                        {
                                            if (dataNameNodeList[i] is XmlElement dataNameElement)
                                            {
                                                var dataName = GetDataName(dataNameElement);
                                                if (!entryTypesDataNames.ContainsKey(entryName))
                                                {
                                                    entryTypesDataNames[entryName] = new List<DataName>();
                                                }
                                                if (!entryTypesDataNames[entryName].Contains(dataName))
                                                {
                                                    entryTypesDataNames[entryName].Add(dataName);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!entryTypes.Contains(entryName))
                                        {
                                            entryTypes.Add(entryName);
                                        }
                                    }
                                }
                            }

                            /*
                             * ParameterStructure einlesen
                             */
                            Dictionary<string, List<string>> therapyModes = new Dictionary<string, List<string>>();
                            // Therapy-mode parameters stay as the raw text of
                            // DataNameWithoutPrefix. Parameter sets below are converted to
                            // DataName values.
                            Dictionary<ParameterSetName, List<DataName>> parameterSets =
                                new Dictionary<ParameterSetName, List<DataName>>();
                            var parameterStructureNode =
                                logEntryParameterStructureMapping.SelectSingleNode("ParameterStructure");
                            if (parameterStructureNode != null)
                            {
                                var activeTherapyMode = parameterStructureNode.SelectSingleNode("ActiveTherapyMode");
                                if (activeTherapyMode != null)
                                {
                                    // Names of the modes in this ActiveTherapyMode block, used
                                    // below to give each of them the overall parameters.
                                    var activeTherapyModes = new List<string>();
                                    foreach (var therapyMode in
                                             activeTherapyMode.ChildNodes.OfType<XmlElement>()
                                                 .Where(c => c.Name == "TherapyMode"))
                                    {
                                        var therapyModeName = GetTherapyModeName(therapyMode);
                                        // A TherapyMode name that appears more than once merges
                                        // its parameters into one list.
                                        if (!therapyModes.ContainsKey(therapyModeName))
                                        {
                                            therapyModes[therapyModeName] = new List<string>();
                                        }
                                        activeTherapyModes.Add(therapyModeName);
                                        var parameters = therapyMode.SelectNodes("DataNameWithoutPrefix");
                                        if (parameters != null && parameters.Count > 0)
                                        {
                                            for (int i = 0; i < parameters.Count; i++)
                                            {
                                                // Elements with empty text are skipped, and a
                                                // repeated value is kept once per mode.
                                                if (parameters[i] is XmlElement overallStructureElement &&
                                                    !string.IsNullOrEmpty(overallStructureElement.InnerText))
                                                {
                                                    var value = overallStructureElement.InnerText;
                                                    if (!therapyModes[therapyModeName].Contains(value))
                                                    {
                                                        therapyModes[therapyModeName].Add(value);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // OverallParameter values are appended to every therapy mode
                                    // of this block, after that mode's own values. Example: mode A
                                    // with [x], mode B with [y] and overall [z, x] give A = [x, z]
                                    // and B = [y, z, x].
                                    var overallParameter = activeTherapyMode.SelectSingleNode("OverallParameter");
                                    if (overallParameter != null)
                                    {
                                        var overallParameters = overallParameter.SelectNodes("DataNameWithoutPrefix");
                                        if (overallParameters != null && overallParameters.Count > 0)
                                        {
                                            for (int i = 0; i < overallParameters.Count; i++)
                                            {
                                                if (overallParameters[i] is XmlElement overallElement &&
                                                    !string.IsNullOrEmpty(overallElement.InnerText))
                                                {
                                                    var value = overallElement.InnerText;
                                                    foreach (var mode in activeTherapyModes)
                                                    {
                                                        if (!therapyModes[mode].Contains(value))
                                                        {
                                                            therapyModes[mode].Add(value);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Only ParameterSet elements directly under ParameterStructure
                                // count. An unknown Name makes GetParameterSetName throw
                                // XmlException, which aborts the rest of the file.
                                foreach (var parameterSet in
                                         parameterStructureNode.ChildNodes.OfType<XmlElement>()
                                             .Where(c => c.Name == "ParameterSet"))
                                {
                                    var set = GetParameterSetName(parameterSet);
                                    // Only the first ParameterSet with a given name is read, and
                                    // later ones with that name are ignored completely. Unlike the
                                    // other lists, data names inside a set are not de-duplicated
                                    // and keep document order.
                                    if (!parameterSets.ContainsKey(set))
                                    {
                                        parameterSets[set] = new List<DataName>();
                                        var dataNames = parameterSet.SelectNodes("DataName");
                                        if (dataNames != null)
                                        {
                                            for (int i = 0; i < dataNames.Count; i++)
                                            {
                                                if (dataNames[i] is XmlElement dataNameElement)
                                                {
                                                    var dataName = GetDataName(dataNameElement);
                                                    parameterSets[set].Add(dataName);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Built even when ParameterStructure is absent, in which case both the
                            // set and mode dictionaries are empty.
                            var parameterStructure = new ParameterStructure(id, parameterSets, therapyModes);
                            var logEntryMapping = new LogEntries(id, entryTypes, entryTypesDataNames, parameterStructure);
                            logEntries.Add(logEntryMapping);
                        }
                    }

                    /*
                     * -> Parameterstrukturen für Plots auslesen 
                     */
                    var plots = new List<Plots>();
                    // Each plot mapping pairs a group of entry types with one shared list of data
                    // names.
                    var entryPlotStructureMappings = firmwareXmlElement.SelectSingleNode("EntryPlotStructureMappings");
                    if (entryPlotStructureMappings != null)
                    {
                        /*
                         * Alle "EntryPlotStructureMapping"-Elemente iterieren
                         */
                        foreach (var entryPlotStructureMapping in
                                 entryPlotStructureMappings.ChildNodes.OfType<XmlElement>()
                                     .Where(c => c.Name == "EntryPlotStructureMapping"))
                        {
                            var id = GetId(entryPlotStructureMapping);

                            /*
                             * EntryTypes und DataNames einlesen
                             */
                            var entryTypes = new List<EventGroupName>();
                            var dataNames = new List<DataName>();

                            var entryTypesNode = entryPlotStructureMapping.SelectSingleNode("EntryTypes");

                            if (entryTypesNode != null)
                            {
                                foreach (var entryType in entryTypesNode.ChildNodes.OfType<XmlElement>()
                                             .Where(c => c.Name == "EntryType"))
                                {
                                    var entryName = GetEntryType(entryType);
                                    // De-duplicating here keeps the dictionary Add below from
                                    // throwing on a repeated key.
                                    if (!entryTypes.Contains(entryName))
                                    {
                                        entryTypes.Add(entryName);
                                    }
                                }
                            }

                            var plotStructureNode = entryPlotStructureMapping.SelectSingleNode("PlotStructure");

                            if (plotStructureNode != null)
                            {
                                // Only DataName elements directly under PlotStructure count, and
                                // repeated names are kept once.
                                foreach (var dataNameNode in plotStructureNode.ChildNodes.OfType<XmlElement>()
                                             .Where(c => c.Name == "DataName"))
                                {
                                    var dataName = GetDataName(dataNameNode);
                                    if (!dataNames.Contains(dataName))
                                    {
                                        dataNames.Add(dataName);
                                    }
                                }
                            }

                            /*
                             * DataNames pro EntryType einlesen
                             */
                            var entryTypesDataNames = new Dictionary<EventGroupName, List<DataName>>();
                            foreach (var entryType in entryTypes)
                            {
                                // Every entry type of this mapping gets the same list object, not
                                // a copy. EntryTypes A and B with PlotStructure d1, d2 give {A →
                                // [d1, d2], B → [d1, d2]}.
                                entryTypesDataNames.Add(entryType, dataNames);
                            }

                            var plot = new Plots(id, entryTypesDataNames);
                            plots.Add(plot);
                        }
                    }

                    /*
                     * -> Listen miteinander kombinieren und als Arrangement zur Firmwareversion speichern
                     */
                    var arrangement = new Arrangements(logEntries, plots);
                    /*
                     * Wenn es keinen Gruppeneintrag in der Dictionary gibt, wird ein Eintrag angelegt
                     */
                    if (!_arrangements.ContainsKey(deviceGroupName))
                    {
                        _arrangements[deviceGroupName] = new Dictionary<uint, Arrangements>();
                    }
                    /*
                     * Wenn es noch keinen Eintrag für diese Firmwareversion gibt, wird ein Eintrag angelegt
                     */
                    if (!_arrangements[deviceGroupName].ContainsKey(firmwareVersion))
                    {
                        _arrangements[deviceGroupName][firmwareVersion] = arrangement;
                    }
                }
            }
        }

        /// <summary>
        /// Enum.IsDefined with the Name text is case-sensitive and accepts only declared member
        /// names, so a misspelling or numeric text throws XmlException instead of producing an
        /// undeclared value.
        /// </summary>
        private static ParameterSetName GetParameterSetName(XmlNode node)
        {
            if (node != null && node.Attributes != null && Enum.IsDefined(typeof(ParameterSetName), node.Attributes["Name"].Value))
            {
                return (ParameterSetName)Enum.Parse(typeof(ParameterSetName), node.Attributes["Name"].Value);
            }
            throw new XmlException("Es wurde ein leeres XML-Element übergeben oder ein der enthaltene ParameterSetName ist nicht definiert.");
        }

        /// <summary>
        /// Non-numeric text throws FormatException and negative text throws OverflowException;
        /// either aborts the file parse in ReadXml(path, deviceGroupName).
        /// </summary>
        private static uint GetFirmwareVersion(XmlNode groupNode)
        {
            if (groupNode.Attributes != null)
            {
                return uint.Parse(groupNode.Attributes["Version"].Value);
            }
            throw new ArgumentNullException(nameof(groupNode), @"Das Attribut Version enthält keine Daten bzw. ist nicht vorhanden.");
        }

        /// <summary>
        /// The text is returned as is; ids are not checked for uniqueness here.
        /// </summary>
        private static string GetId(XmlNode groupNode)
        {
            if (groupNode.Attributes != null)
            {
                return groupNode.Attributes["Id"].Value;
            }
            throw new ArgumentNullException(nameof(groupNode), @"Das Attribut Id enthält keine Daten bzw. ist nicht vorhanden.");
        }

        /// <summary>
        /// The element text must name a DataName member; see GetDataNameFromString for what is
        /// accepted.
        /// </summary>
        private static DataName GetDataName(XmlElement dataNameElement)
        {
            if (dataNameElement != null)
            {
                return GetDataNameFromString(dataNameElement.InnerText);
            }
            throw new XmlException("Es wurde ein leeres XML-Element übergeben.");
        }

        /// <summary>
        /// The name is returned as raw text and not checked against any enum, so any spelling
        /// creates its own therapy mode entry.
        /// </summary>
        private static string GetTherapyModeName(XmlNode therapyModeElement)
        {
            if (therapyModeElement != null && therapyModeElement.Attributes != null)
            {
                return therapyModeElement.Attributes["Name"].Value;
            }
            throw new XmlException("Es wurde ein leeres XML-Element übergeben bzw. das Element enthält keine Attribute.");
        }

        private static DataName GetAttributeDataName(XmlNode dataNameElement)
        {
            if (dataNameElement != null && dataNameElement.Attributes != null)
            {
                return GetDataNameFromString(dataNameElement.Attributes["Name"].Value);
            }
            throw new XmlException("Es wurde ein leeres XML-Element übergeben bzw. das Element enthält keine Attribute.");
        }

        /// <summary>
        /// There is no IsDefined check here, unlike GetEntryType and GetParameterSetName, so
        /// Enum.Parse decides. Unknown names throw ArgumentException, and numeric text such as "7"
        /// is accepted even when no member has that value.
        /// </summary>
        private static DataName GetDataNameFromString(string dataName)
        {
            return (DataName)Enum.Parse(typeof(DataName), dataName);
        }

        /// <summary>
        /// IsDefined is checked first, so an unknown entry type name gives XmlException rather than
        /// an undeclared enum value.
        /// </summary>
        private static EventGroupName GetEntryType(XmlNode entryTypeElement)
        {
            if (entryTypeElement != null && entryTypeElement.Attributes != null &&
                Enum.IsDefined(typeof(EventGroupName), entryTypeElement.Attributes["Name"].Value))
            {
                return (EventGroupName)Enum.Parse(typeof(EventGroupName), entryTypeElement.Attributes["Name"].Value);
            }
            throw new XmlException("Es wurde ein leeres XML-Element übergeben oder ein der enthaltene EntryType ist nicht definiert.");
        }

        /// <summary>
        /// Mapping files are looked up in the directory of the executing assembly. When that
        /// directory cannot be determined, the result is an empty string, which ReadXml(path,
        /// deviceGroupName) logs as an error without reading anything.
        /// </summary>
        private static string GetFullPath(string filename)
        {
            var location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (string.IsNullOrEmpty(location))
            {
                return string.Empty;
            }
            return Path.Combine(location, filename);
        }
    }
}
