/*
 * Maps a device group, an RCI parameter name and a firmware version to the parameter layout that
 * applies, reading the layouts on demand from a per-group file beside the assembly. One private
 * instance holds a cache keyed by group, then parameter name, then the lowest firmware version
 * from which an entry applies. The first lookup for a group reads its file through
 * Crypto.DecryptFile, parses each Parameter node into typed parameter infos and merges them into
 * the cache. Later lookups for that group are answered from memory. A lookup returns the entry for
 * the exact firmware version, or else the one for the closest lower version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using TaldaLix;
using log4net;

namespace CommunicationLayer.RciProtocolMapper {
    public class LoadRciParameterInfos {
        /// <summary>
        /// Created once; the static GetRciParamaterInfo goes through this instance, so the cache is
        /// shared by all callers for the life of the process.
        /// </summary>
        private static readonly LoadRciParameterInfos _instance = new LoadRciParameterInfos();
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Konstanten

        /// <summary>
        /// ReadXml appends the group name and ".xxml", so a group named G is read from
        /// RciParameters_G.xxml in the assembly directory.
        /// </summary>
        private const string RciParameterInfoFileName = "RciParameters_";

        #endregion

        #region Singleton

        private static LoadRciParameterInfos Instance {
            get { return _instance; }
        }

        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so
        /// _instance is created on first use of the class.
        /// </summary>
        static LoadRciParameterInfos() { }

        #endregion

        /// <summary>
        /// Group -&gt; RCI parameter name -&gt; firmware version from which the info applies -&gt;
        /// info. A group key is added only when its file has at least one Parameter node, so a
        /// group whose file has none is read again on every lookup.
        /// </summary>
        private Dictionary<DeviceGroupName, Dictionary<string, Dictionary<uint, BaseRciParameterInfo>>>
            _dictRciParaInfo =
                new Dictionary<DeviceGroupName, Dictionary<string, Dictionary<uint, BaseRciParameterInfo>>>();

        private LoadRciParameterInfos() {
        }

        /// <summary>
        ///     Gibt die RciParamaterInfo zurück.
        /// </summary>
        /// <param name="deviceIdentity">Gerätespezifikation eines Gerätes z.B. DeviceGroupName und Version</param>
        /// <param name="rciParameterName">RciParameterName</param>
        /// <returns>Falls vorhanden, die RciParameterInfo</returns>
        internal static BaseRciParameterInfo GetRciParamaterInfo(IDeviceIdentity deviceIdentity,
            string rciParameterName) {
            return Instance.PrivateGetRciParamaterInfo(deviceIdentity, rciParameterName);
        }

        /// <summary>
        ///     Gibt die RciParamaterInfo zurück.
        /// </summary>
        /// <param name="deviceIdentity">Gerätespezifikation eines Gerätes z.B. DeviceGroupName und Version</param>
        /// <param name="rciParameterName">RciParameterName</param>
        /// <returns>Falls vorhanden, die RciParameterInfo</returns>
        private BaseRciParameterInfo PrivateGetRciParamaterInfo(IDeviceIdentity deviceIdentity,
            string rciParameterName) {
            // If the file is missing, ReadXml throws and nothing is cached for the group, so the
            // next lookup tries again.
            if (!_dictRciParaInfo.ContainsKey(deviceIdentity.GroupName)) {
                ReadXml(deviceIdentity);
            }
            // Continues only if some stored version is at or below the device's firmware; for
            // example, with entries for 100 and 200, firmware 50 fails here and gets null.
            if (_dictRciParaInfo.ContainsKey(deviceIdentity.GroupName) &&
                _dictRciParaInfo[deviceIdentity.GroupName].ContainsKey(rciParameterName) &&
                _dictRciParaInfo[deviceIdentity.GroupName][rciParameterName].Count > 0 &&
                _dictRciParaInfo[deviceIdentity.GroupName][rciParameterName].Keys.Min() <=
                (uint) deviceIdentity.FirmwareVersion) {
                if (_dictRciParaInfo[deviceIdentity.GroupName][rciParameterName]
                    .ContainsKey((uint) deviceIdentity.FirmwareVersion)) {
                    return
                        _dictRciParaInfo[deviceIdentity.GroupName][rciParameterName][
                            (uint) deviceIdentity.FirmwareVersion];
                }
                // There is no exact entry, so this takes the highest stored version below the
                // firmware. The Min check above ensures at least one such key exists, so Max never
                // sees an empty sequence. With entries 100 and 200, firmware 150 gets 100 and
                // firmware 250 gets 200.
                uint nextLowerVersion =
                    _dictRciParaInfo[deviceIdentity.GroupName][rciParameterName].Keys.Where(
                        number => number < (uint) deviceIdentity.FirmwareVersion).Max();
                if (_dictRciParaInfo[deviceIdentity.GroupName][rciParameterName].ContainsKey(nextLowerVersion)) {
                    return _dictRciParaInfo[deviceIdentity.GroupName][rciParameterName][nextLowerVersion];
                }
            }
            return null;
        }

        /// <summary>
        ///     Lädt die RciParameter für gegebene DeviceGroup
        /// </summary>
        /// <param name="deviceIdentity">Gerätespezifikation eines Gerätes z.B. DeviceGroupName und Version</param>
        private void ReadXml(IDeviceIdentity deviceIdentity) {
            string xmlpath = RciParameterInfoFileName + deviceIdentity.GroupName + ".xxml";
            // GetFullPath returns an empty string when the assembly directory cannot be found, and
            // the next overload rejects that as an invalid path.
            xmlpath = GetFullPath(xmlpath);
            ReadXml(xmlpath, deviceIdentity.GroupName);
        }

        /// <summary>
        ///     Lädt die RciParameter aus der xml-Datei
        /// </summary>
        /// <param name="path">welche Xml-Datei</param>
        /// <param name="deviceGroupName">Zu welcher DeviceGroup gehört die Xml-Datei.</param>
        private void ReadXml(string path, DeviceGroupName deviceGroupName) {
            if (!string.IsNullOrEmpty(path) && File.Exists(path)) {
                // The file is passed through Crypto.DecryptFile, and the resulting bytes are
                // parsed as XML from memory.
                using (MemoryStream stream = new MemoryStream(Crypto.DecryptFile(path))) {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, the parser does not fetch external resources such as DTDs
                    // or external entities named in the document.
                    document.XmlResolver = null;
                    document.Load(stream);
                    ReadXml(document, deviceGroupName);
                }
            }
            else {
                // The RciProtocolHeaderException carries the path and propagates out of
                // GetRciParamaterInfo to the caller.
                throw new RciProtocolHeaderException(Resources.PathInvalid + path);
            }
        }

        /// <summary>
        ///     Lädt die RciParameter aus der XmlDocument.
        /// </summary>
        /// <param name="document">XmlDocument</param>
        private void ReadXml(XmlDocument document, DeviceGroupName deviceGroupName) {
            // Only Parameter elements directly under a root RciParameters element are read; if
            // there are none, no group entry is created.
            XmlNodeList xmlNodeList = document.SelectNodes("RciParameters/Parameter");
            if (xmlNodeList != null && xmlNodeList.Count > 0) {
                if (!_dictRciParaInfo.ContainsKey(deviceGroupName)) {
                    _dictRciParaInfo.Add(deviceGroupName,
                        new Dictionary<string, Dictionary<uint, BaseRciParameterInfo>>());
                }
                foreach (XmlNode node in xmlNodeList) {
                    // Each Parameter node has its own try. Any exception, such as a missing
                    // attribute, a number that fails to parse or a missing Conversion or Unit, is
                    // logged; that node is skipped and the remaining nodes still load.
                    try {
                        if (node.Attributes != null) {
                            // If the RciName attribute is missing, the indexer yields null and
                            // .Value throws, which the catch below logs.
                            string rciName = node.Attributes["RciName"].Value;
                            if (!string.IsNullOrEmpty(rciName)) {
                                // Definitions are gathered here and merged only after every child
                                // element succeeds, so one failing child drops the whole parameter
                                // instead of leaving it half added.
                                Dictionary<string, Dictionary<uint, BaseRciParameterInfo>> dictTemp =
                                    new Dictionary<string, Dictionary<uint, BaseRciParameterInfo>>();
                                dictTemp.Add(rciName, new Dictionary<uint, BaseRciParameterInfo>());
                                // Each child element is one value definition that applies from its
                                // FirmwareVersion attribute onward; the element name selects the
                                // info type.
                                foreach (XmlElement element in node.ChildNodes.OfType<XmlElement>()) {
                                    // die firmwareVersion, von der die para-Info gilt
                                    BaseRciParameterInfo paraInfo = null;
                                    uint firmwareVersion = GetFirmwareVersion(element);
                                    // Within one Parameter node, the first definition for a
                                    // firmware version wins; later ones with the same version are
                                    // skipped without parsing.
                                    if (!dictTemp[rciName].ContainsKey(firmwareVersion)) {
                                        uint index = GetIndex(element);
                                        uint length = GetLength(element);
                                        uint? bitmask = GetBitmask(element);
                                        string s = element.Name;
                                        // An element name not listed below leaves paraInfo null,
                                        // and that null is still stored for its firmware version,
                                        // so lookups for that version return null.
                                        switch (s) {
                                            case "StringValueDefinition":
                                                paraInfo = new StringRciParameterInfo(index, length,
                                                    GetUnicode(element), bitmask);
                                                break;
                                            case "IntValueDefinition":
                                                paraInfo = new IntRciParameterInfo(index, length, bitmask,
                                                    GetUnit(element), GetConversionFactor(element));
                                                break;
                                            case "BoolValueDefinition":
                                                paraInfo = new BoolRciParameterInfo(index, length, bitmask);
                                                break;
                                            case "FixPointValueDefinition":
                                                paraInfo = new FixPointRciParameterInfo(index, length, bitmask,
                                                    GetConversionFactor(element).Value, GetUnit(element).Value);
                                                break;
                                            case "IntEnumValueDefinition": {
                                                // Maps raw RCI values to the reported integer. Each
                                                // child gives a RciValue attribute and its value as
                                                // inner text, both parsed as int; the first child
                                                // for a given RciValue wins.
                                                Dictionary<int, int> conversion = new Dictionary<int, int>();
                                                foreach (
                                                    XmlElement ele in element.ChildNodes.OfType<XmlElement>()) {
                                                    int rciValue = int.Parse(ele.Attributes["RciValue"].Value);
                                                    int value = int.Parse(ele.InnerText);
                                                    if (!conversion.ContainsKey(rciValue)) {
                                                        conversion.Add(rciValue, value);
                                                    }
                                                }
                                                paraInfo = new IntEnumRciParameterInfo(index, length,
                                                    bitmask, conversion, GetUnit(element));
                                            }
                                                break;
                                            // Same scheme as the int enum, but the inner text is
                                            // kept as the reported string and no unit is read.
                                            case "StringEnumValueDefinition": {
                                                Dictionary<int, string> conversion =
                                                    new Dictionary<int, string>();
                                                foreach (
                                                    XmlElement ele in element.ChildNodes.OfType<XmlElement>()) {
                                                    int rciValue = int.Parse(ele.Attributes["RciValue"].Value);
                                                    string value = ele.InnerText;
                                                    if (!conversion.ContainsKey(rciValue)) {
                                                        conversion.Add(rciValue, value);
                                                    }
                                                }
                                                paraInfo = new StringEnumRciParameterInfo(index, length,
                                                    bitmask, conversion);
                                            }
                                                break;
                                            case "StringBitArrayValueDefinition": {
                                                // Keys are bit numbers taken from the Bit attribute;
                                                // values are the names the deserializer reports when
                                                // that bit is found set.
                                                Dictionary<int, string> conversion =
                                                    new Dictionary<int, string>();
                                                foreach (XmlElement ele in element.ChildNodes.OfType<XmlElement>()) {
                                                    int bit = int.Parse(ele.Attributes["Bit"].Value);
                                                    string value = ele.InnerText;
                                                    if (!conversion.ContainsKey(bit)) {
                                                        conversion.Add(bit, value);
                                                    }
                                                }
                                                paraInfo = new StringBitArrayRciParameterInfo(index, length,
                                                    bitmask, conversion);
                                            }
                                                break;
                                        }
                                        dictTemp[rciName].Add(firmwareVersion, paraInfo);
                                    }
                                }
                                // dictTemp only ever holds rciName, so this loop runs once and
                                // adding under rciName matches the rci key checked. Existing cache
                                // entries are kept, so when several Parameter nodes share an
                                // RciName, the earliest definition for each firmware version wins.
                                foreach (string rci in dictTemp.Keys) {
                                    if (!_dictRciParaInfo[deviceGroupName].ContainsKey(rci)) {
                                        _dictRciParaInfo[deviceGroupName].Add(rciName,
                                            new Dictionary<uint, BaseRciParameterInfo>());
                                    }
                                    foreach (uint firmware in dictTemp[rci].Keys) {
                                        if (!_dictRciParaInfo[deviceGroupName][rci].ContainsKey(firmware)) {
                                            _dictRciParaInfo[deviceGroupName][rci].Add(firmware,
                                                dictTemp[rci][firmware]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        // Only the message is logged; the node that failed is not identified.
                        Log.Error(ex.Message);
                    }
                }
            }
        }

        #region private XmlNodeHelfer

        /// <summary>
        /// Each helper reads one attribute of a value-definition element. A required attribute that
        /// is absent makes .Value throw, and parse failures also throw; both end in the per-node
        /// catch in ReadXml.
        /// </summary>
        private static uint GetFirmwareVersion(XmlNode paraInfo) {
            if (paraInfo.Attributes != null) {
                return uint.Parse(paraInfo.Attributes["FirmwareVersion"].Value);
            }
            throw new ArgumentNullException("paraInfo", "XML-Knoten enthält keine Attribute.");
        }

        private static uint GetIndex(XmlNode paraInfo) {
            if (paraInfo.Attributes != null) {
                return uint.Parse(paraInfo.Attributes["Index"].Value);
            }
            throw new ArgumentNullException("paraInfo", "XML-Knoten enthält keine Attribute.");
        }

        private static uint GetLength(XmlNode paraInfo) {
            if (paraInfo.Attributes != null) {
                return uint.Parse(paraInfo.Attributes["Length"].Value);
            }
            throw new ArgumentNullException("paraInfo", "XML-Knoten enthält keine Attribute.");
        }

        /// <summary>
        /// Unicode is optional and defaults to false, which selects ASCII decoding; when present,
        /// it must parse as true or false.
        /// </summary>
        private static bool GetUnicode(XmlNode paraInfo) {
            if (paraInfo.Attributes != null) {
                if (paraInfo.Attributes["Unicode"] != null) {
                    return bool.Parse(paraInfo.Attributes["Unicode"].Value);
                }
                return false;
            }
            throw new ArgumentNullException("paraInfo", "XML-Knoten enthält keine Attribute.");
        }

        /// <summary>
        /// Bitmask is optional and parsed as a decimal uint, so a hex form such as 0xFF fails to
        /// parse; null means no masking.
        /// </summary>
        private static uint? GetBitmask(XmlNode paraInfo) {
            if (paraInfo.Attributes != null) {
                if (paraInfo.Attributes["Bitmask"] != null) {
                    return uint.Parse(paraInfo.Attributes["Bitmask"].Value);
                }
                return null;
            }
            throw new ArgumentNullException("paraInfo", "XML-Knoten enthält keine Attribute.");
        }

        /// <summary>
        /// Conversion is optional and must fit a ushort, from 0 to 65535.
        /// </summary>
        private static ushort? GetConversionFactor(XmlNode paraInfo) {
            if (paraInfo.Attributes != null) {
                if (paraInfo.Attributes["Conversion"] != null) {
                    return ushort.Parse(paraInfo.Attributes["Conversion"].Value);
                }
                return null;
            }
            throw new ArgumentNullException("paraInfo", "XML-Knoten enthält keine Attribute.");
        }

        /// <summary>
        /// Unit is optional; when present, it must name a member of the Unit enum, matched
        /// case-sensitively.
        /// </summary>
        private static Unit? GetUnit(XmlNode paraInfo) {
            if (paraInfo.Attributes != null) {
                if (paraInfo.Attributes["Unit"] != null) {
                    return
                        (Unit)
                            Enum.Parse(typeof(Unit), paraInfo.Attributes["Unit"].Value);
                }
                return null;
            }
            throw new ArgumentNullException("paraInfo", "XML-Knoten enthält keine Attribute.");
        }

        #endregion

        /// <summary>
        ///     Gibt den Pfad der Datei im Assemblyverzeichnis zurück.
        /// </summary>
        private static string GetFullPath(string filename) {
            // The file is looked for next to the executing assembly, not in the current working
            // directory.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (string.IsNullOrEmpty(path)) {
                return string.Empty;
            }
            return Path.Combine(path, filename);
        }
    }
}
