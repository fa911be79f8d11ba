using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml;
using CommunicationLayer.Exceptions;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using TaldaLix;
using log4net;

namespace CommunicationLayer.RciProtocolMapper
{
  /// <summary>
  /// Ordnet die ExchangeData DataNamen den RCI-Namen zu und enthält alle zur Zuordnung notwendigen Methoden
  /// </summary>
  internal sealed class RciDataNameMapper
  {
    #region Variablen
    /// <summary>
    /// Single shared instance created in the static constructor; its caches are filled lazily on
    /// first lookup per device group.
    /// </summary>
    private static readonly RciDataNameMapper _instance;
    /// <summary>
    /// Log Instanz
    /// </summary>
    private static readonly ILog Log;

    private const string DomainGroupFileName = "RciDataNameMapping_";

    /// <summary>
    /// Per device group, per firmware version, DataName to RCI name; filled together with the
    /// reverse map below so both always hold the same groups and versions.
    /// </summary>
    private readonly Dictionary<DeviceGroupName, Dictionary<uint, Dictionary<DataName, string>>> _dictionaryDataNames = new Dictionary<DeviceGroupName, Dictionary<uint, Dictionary<DataName, string>>>();
    /// <summary>
    /// Reverse of the map above: per device group, per firmware version, RCI name to DataName.
    /// </summary>
    private readonly Dictionary<DeviceGroupName, Dictionary<uint, Dictionary<string, DataName>>> _dictionaryRciNames = new Dictionary<DeviceGroupName, Dictionary<uint, Dictionary<string, DataName>>>();
    #endregion

    private static RciDataNameMapper Instance { get { return _instance; } }

    static RciDataNameMapper()
    {
      _instance = new RciDataNameMapper();

      #region Log
      Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
      #endregion
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    private RciDataNameMapper() {
    }

    /// <summary>
    /// Gibt den DataName zu einem RCI-Namen zurück
    /// </summary>
    /// <param name="deviceIdentity">die deviceIdentity des Tools</param>
    /// <param name="rciName">der RCI-Name</param>
    /// <returns>der entsprechende DataName oder null, falls keine Zuordnung vorhanden ist</returns>
    internal static DataName? GetDataName(IDeviceIdentity deviceIdentity, string rciName) {
      return Instance.InternalGetDataName(deviceIdentity, rciName);
    }

    /// <summary>
    /// Gibt den RCI-Namen zu einem DataName zurück
    /// </summary>
    /// <param name="deviceIdentity">die deviceIdentity des Tools</param>
    /// <param name="dataName">der DataName</param>
    /// <returns>der entsprechende RCI-Name oder null, falls keine Zuordnung vorhanden ist</returns>
    internal static string GetRciName(IDeviceIdentity deviceIdentity, DataName dataName) {
      return Instance.InternalGetRciName(deviceIdentity, dataName);
    }

    /// <summary>
    /// Gibt den DataName zu einem RCI-Namen zurück
    /// </summary>
    /// <param name="deviceIdentity">die deviceIdentity des Tools</param>
    /// <param name="rciName">der RCI-Name</param>
    /// <returns>der entsprechende DataName oder null, falls keine Zuordnung vorhanden ist</returns>
    private DataName? InternalGetDataName(IDeviceIdentity deviceIdentity, string rciName) {
      // The XML of a group is read only on the first lookup for that group; a missing file throws
      // from here.
      if (!_dictionaryRciNames.ContainsKey(deviceIdentity.GroupName))
        ReadXml(deviceIdentity);
      if (_dictionaryRciNames.ContainsKey(deviceIdentity.GroupName)) {
        // Versions are tried from newest to oldest, so the newest entry not above the device
        // firmware wins. Example: entries 1000 and 2000, device 1500, so only 1000 is searched;
        // device 2500 searches 2000 first, then falls back to 1000.
        foreach (var firmware in _dictionaryRciNames[deviceIdentity.GroupName].Keys.OrderByDescending(c => c)) {
          // Entries newer than the device firmware never apply; a name missing in the newest
          // matching version is still looked up in older ones.
          if (firmware <= deviceIdentity.FirmwareVersion) {
            if (_dictionaryRciNames[deviceIdentity.GroupName][firmware].ContainsKey(rciName))
              return _dictionaryRciNames[deviceIdentity.GroupName][firmware][rciName];
          }
        }
      }
      // Also reached when the file held no Firmware elements, since then no group entry was added.
      return null;
    }

    /// <summary>
    /// Gibt den RCI-Namen zu einem DataName zurück
    /// </summary>
    /// <param name="deviceIdentity">die deviceIdentity des Tools</param>
    /// <param name="dataName">der DataName</param>
    /// <returns>der entsprechende RCI-Name oder null, falls keine Zuordnung vorhanden ist</returns>
    private string InternalGetRciName(IDeviceIdentity deviceIdentity, DataName dataName) {
      // Same lazy load and newest-first search as InternalGetDataName, in the other direction.
      if (!_dictionaryDataNames.ContainsKey(deviceIdentity.GroupName))
        ReadXml(deviceIdentity);
      if (_dictionaryDataNames.ContainsKey(deviceIdentity.GroupName)) {
        foreach (var firmware in _dictionaryDataNames[deviceIdentity.GroupName].Keys.OrderByDescending(c => c)) {
          if (firmware <= deviceIdentity.FirmwareVersion) {
            if (_dictionaryDataNames[deviceIdentity.GroupName][firmware].ContainsKey(dataName))
                return _dictionaryDataNames[deviceIdentity.GroupName][firmware][dataName];
          }
        }
      }
      return null;
    }

    private void ReadXml(IDeviceIdentity deviceIdentity) {
      // File name is the fixed prefix plus the group name, e.g. "RciDataNameMapping_" followed by
      // the group and ".xxml", next to the executing assembly.
      string filename = $"{DomainGroupFileName}{deviceIdentity.GroupName}.xxml";
      filename = GetFullPath(filename);
      ReadXml(filename, deviceIdentity.GroupName);
    }

    /// <summary>
    /// Liest das XML-Document ein
    /// </summary>
    /// <param name="path">der Pfad zum XML-Document</param>
    /// <param name="deviceGroupName">der Gerätetyp</param>
    private void ReadXml(string path, DeviceGroupName deviceGroupName)
    {
      // An empty path also covers the case where the assembly directory could not be found.
      if (!string.IsNullOrEmpty(path) && File.Exists(path)) {
        // The file is stored encrypted and is decrypted fully into memory before parsing.
        using (MemoryStream stream = new MemoryStream(Crypto.DecryptFile(path))) {
          XmlDocument document = new XmlDocument();
          // No resolver, so external entities and DTDs referenced by the file are not fetched.
          document.XmlResolver = null;
          document.Load(stream);
          ReadXml(document, deviceGroupName);
        }
      } else {
        throw new RciProtocolHeaderException(Properties.Resources.PathInvalid + path);
      }
    }

    private void ReadXml(XmlDocument document, DeviceGroupName deviceGroupName) {
      var firmwareVersions = document.SelectNodes("RciDataNameMapping/Firmware");
      // Group entries are added only when at least one Firmware element exists; otherwise the
      // group stays unloaded and every lookup retries reading the file.
      if (firmwareVersions != null && firmwareVersions.Count > 0) {
        if (!_dictionaryDataNames.ContainsKey(deviceGroupName)) {
          _dictionaryDataNames.Add(deviceGroupName, new Dictionary<uint, Dictionary<DataName, string>>());
        }
        if (!_dictionaryRciNames.ContainsKey(deviceGroupName)) {
          _dictionaryRciNames.Add(deviceGroupName, new Dictionary<uint, Dictionary<string, DataName>>());
        }
        foreach (var node in firmwareVersions.OfType<XmlElement>().Where(c => c.Attributes != null)) {
          // A faulty Firmware element or Parameter is logged and skips the rest of that element;
          // Parameters read before the fault stay in the maps.
          try {
            var firmware = GetFirmwareVersion(node);
            if (!_dictionaryDataNames[deviceGroupName].ContainsKey(firmware)) {
              _dictionaryDataNames[deviceGroupName].Add(firmware, new Dictionary<DataName, string>());
            }
            if (!_dictionaryRciNames[deviceGroupName].ContainsKey(firmware)) {
              _dictionaryRciNames[deviceGroupName].Add(firmware, new Dictionary<string, DataName>());
            }
            foreach (var property in node.ChildNodes.OfType<XmlElement>().Where(c => c.Name == "Parameter")) {
              var dataName = GetDataName(property);
              var rciName = GetRciName(property);
              // Duplicate Parameters overwrite earlier ones; several DataNames sharing one RCI
              // name leave only the last in the reverse map.
              _dictionaryDataNames[deviceGroupName][firmware][dataName] = rciName;
              _dictionaryRciNames[deviceGroupName][firmware][rciName] = dataName;
            }
          } catch (Exception ex) {
            Log.Error(ex.Message);
            continue;
          }
        }
      }
    }

    /// <summary>
    /// Ermittelt aus einem XML-Parameter die Firmwareversion
    /// </summary>
    /// <param name="firmwareNode">der zu Grunde liegende XML-Knoten</param>
    /// <returns>die Firmwareversion</returns>
    private static uint GetFirmwareVersion(XmlNode firmwareNode) {
      // Throws if the Version attribute is missing or not an unsigned integer; the caller logs and
      // skips the element.
      if (firmwareNode.Attributes != null) return UInt32.Parse(firmwareNode.Attributes["Version"].Value);
      throw new ArgumentNullException("firmwareNode", "XML-Knoten enthält keine Attribute.");
    }

    /// <summary>
    /// Ermittelt aus einem XML-Parameter den RCI-Namen
    /// </summary>
    /// <param name="parameter">der zu Grunde liegende XML-Knoten</param>
    /// <returns>der umgewandelte RCI-Name</returns>
    private static string GetRciName(XmlNode parameter) {
      if (parameter.Attributes != null) {
        if (parameter.Attributes["RciName"] != null)
          return parameter.Attributes["RciName"].Value;
        // A missing RciName attribute maps to an empty string rather than failing.
        return string.Empty;
      }
      throw new ArgumentNullException("parameter", "XML-Knoten enthält keine Attribute.");
    }

    /// <summary>
    /// Ermittelt aus einem XML-Parameter den DataName
    /// </summary>
    /// <param name="parameter">der zu Grunde liegende XML-Knoten</param>
    /// <returns>der umgewandelte DataName</returns>
    private static DataName GetDataName(XmlNode parameter) {
      DataName dataName;
      if (parameter.Attributes != null) {
        try {
          // A missing DataName attribute or an unknown enum name ends up as InvalidCastException.
          dataName = (DataName)Enum.Parse(typeof(DataName), parameter.Attributes["DataName"].Value);
        } catch {
          throw new InvalidCastException("Der DataName aus xml " + parameter.Attributes["DataName"].Value + " konnte nicht in ein Objekt des Typs DataName umgewandelt werden.");
        }
      } else {
        throw new ArgumentNullException("parameter", "XML-Knoten enthält keine Attribute.");
      }
      return dataName;
    }

    /// <summary>
    /// Gibt den vollständigen Pfad zu einer Datei des aktuellen Programmpfads zurück.
    /// </summary>
    /// <param name="filename">der Dateiname zu dem der vollständige Pfad geholt werden soll</param>
    /// <returns>der vollständige Pfad zur Eingabedatei</returns>
    private static string GetFullPath(string filename) {
      // Directory of the executing assembly, not the working directory.
      string myFilepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      if (String.IsNullOrEmpty(myFilepath))
        return String.Empty;
      return Path.Combine(myFilepath, filename);
    }
  }
}
