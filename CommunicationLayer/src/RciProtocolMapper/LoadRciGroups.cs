/*
 * Loads and caches, per device group, which RCI parameter names belong to each parameter group at
 * each firmware version, read from a decrypted XML file next to the executing assembly. Every
 * static getter forwards to the single instance, whose Internal methods load a device group's file
 * on first request and then answer from the nested cache of device group, parameter group,
 * firmware version and names. Backward-compatible groups gather the names of all versions up to
 * the device firmware, while the other groups pick one version's list. A file with no
 * ParameterGroup element is never cached, so each later request reads it again, and a missing file
 * throws RciProtocolHeaderException.
 */
namespace CommunicationLayer.RciProtocolMapper
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using System.Xml;
   using CommunicationLayer.Exceptions;
   using CommunicationLayer.Properties;
   using ExchangeData.DeviceIdentity;
   using TaldaLix;
   using log4net;

   /// <summary>
   /// Lädt die <see cref="RciParameterGroup"/>-Definitionen je <see cref="DeviceGroupName"/> aus XML-Dateien.
   /// </summary>
   internal sealed class LoadRciGroups
   {
      #region Fields

      /// <summary>
      /// Single shared instance; all cached data lives in its dictionary, so every static getter
      /// works on one cache for the lifetime of the process.
      /// </summary>
      private static readonly LoadRciGroups _instance;

      /// <summary>
      /// Logger.
      /// </summary>
      private static readonly ILog Log;

      /// <summary>
      /// Filename prefix of the <see cref="RciParameterGroup"/>s file.
      /// </summary>
      private const string RciParameterGroups = "RciGroups_";

      #endregion

      #region Constructors

      static LoadRciGroups()
      {
        // The private constructor does no work, so creating the instance before the logger is
        // assigned is harmless; Log is first used only inside ReadXml.
        _instance = new LoadRciGroups();
        Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
      }

      #endregion

      private static LoadRciGroups Instance
      {
        get { return _instance; }
      }

      private LoadRciGroups()
      {
      }

    #region Members

    /// <summary>
    /// Cache keyed by device group, then parameter group, then firmware version, each leaf holding
    /// distinct RCI names in file order. An entry for a device group exists only after its file has
    /// been read and held at least one ParameterGroup element.
    /// </summary>
    private Dictionary<DeviceGroupName, Dictionary<RciParameterGroup, Dictionary<uint, List<string>>>> _dictRciParaGroups = new Dictionary<DeviceGroupName, Dictionary<RciParameterGroup, Dictionary<uint, List<string>>>>();

      #endregion

      #region Methods

      /// <summary>
      /// Each entry point needs a non-null deviceIdentity, since its GroupName and firmware version
      /// are read on every call.
      /// </summary>
      internal static Dictionary<RciParameterGroup, List<string>> GetRciParameterGroups( IDeviceIdentity deviceIdentity )
      {
        return Instance.InternalGetRciParameterGroups(deviceIdentity);
      }

      internal static RciParameterGroup GetRciParaGroupByParaName( IDeviceIdentity deviceIdentity, string parameterName )
      {
        return Instance.InternalGetRciParaGroupByParaName(deviceIdentity, parameterName);
      }

      internal static RciParameterGroup GetRciParaGroupByGroupName(IDeviceIdentity deviceIdentity, string groupName)
      {
        return Instance.InternalGetRciParaGroupByGroupName(deviceIdentity, groupName);
      }

      internal static List<string> GetRciParameters( IDeviceIdentity deviceIdentity, RciParameterGroup parameterGroup )
      {
        return Instance.InternalGetRciParameters(deviceIdentity, parameterGroup);
      }

      /// <summary>
      /// Ermitteln aller definierter <see cref="RciParameterGroup"/>-Objekte.
      /// </summary>
      /// <returns>
      /// Eine <see cref="List{RciParameterGroup}"/> die alle definierten <see cref="RciParameterGroup"/>-Objekte enthält.
      /// Wenn das <paramref name="deviceIdentity"/> nicht bereit ist oder keine <see cref="DeviceGroupName"/>
      /// enthält wird <see langword="null"/> zurückgegeben.
      /// </returns>
      private Dictionary<RciParameterGroup, List<string>> InternalGetRciParameterGroups(IDeviceIdentity deviceIdentity)
      {
        // Lazy load: the first request for a device group reads its file, and a missing file makes
        // ReadXml throw straight through to the caller.
        if (!_dictRciParaGroups.ContainsKey(deviceIdentity.GroupName))
          ReadXml(deviceIdentity);

        // Checked again because a file without ParameterGroup elements leaves no entry, in which
        // case null is returned.
        if (_dictRciParaGroups.ContainsKey(deviceIdentity.GroupName))
        {
          Dictionary<RciParameterGroup, List<string>> rciParameterGroups = new Dictionary<RciParameterGroup, List<string>>();

          foreach (RciParameterGroup parameterGroup in _dictRciParaGroups[deviceIdentity.GroupName].Keys)
          {
            List<string> rciParameters = new List<string>();

            // Example: versions 100, 200 and 300 with firmware 250 yield the union of the 100 and
            // 200 lists with duplicates removed.
            if (parameterGroup.BackwardCompatible)
              rciParameters = _dictRciParaGroups[deviceIdentity.GroupName][parameterGroup].Where(version => version.Key <= deviceIdentity.FirmwareVersion)
                                                                 .SelectMany(parameter => parameter.Value)
                                                                 .Distinct()
                                                                 .ToList();
            else
            {
              // Non-compatible groups need an exact version match here; with versions 100 and 200
              // and firmware 250 no list is found and the group is left out. The list taken is the
              // cached instance itself, not a copy.
              if (_dictRciParaGroups[deviceIdentity.GroupName][parameterGroup].ContainsKey((uint)deviceIdentity.FirmwareVersion))
                rciParameters = _dictRciParaGroups[deviceIdentity.GroupName][parameterGroup][(uint)deviceIdentity.FirmwareVersion];
            }

            // Groups with no names for this firmware are omitted rather than added with an empty
            // list.
            if (rciParameters.Count > 0)
              rciParameterGroups.Add(parameterGroup, rciParameters);
          }

          return rciParameterGroups;
        }

        return null;
      }

      /// <summary>
      /// Suche <see cref="RciParameterGroup"/>.
      /// </summary>
      /// <param name="deviceIdentity">Geräteidentität zurzeit genutzte <see cref= "DeviceGroupName"/> </param>
      /// <param name="groupName">Gruppenname von dem das <see cref="RciParameterGroup"/>-Objekt gesucht werden soll.
      /// </param>
      /// <returns>
      /// Das für das <paramref name="groupName"/> gefundene <see cref="RciParameterGroup"/>-Objekt
      /// oder <see langword="null"/>.
      /// </returns>
      private RciParameterGroup InternalGetRciParaGroupByGroupName(IDeviceIdentity deviceIdentity, string groupName)
      {
        if (!_dictRciParaGroups.ContainsKey(deviceIdentity.GroupName))
          ReadXml(deviceIdentity);

        // Matches on GroupName with ordinal string equality; the first match in dictionary order
        // wins, and null is returned if none matches.
        if (_dictRciParaGroups.ContainsKey(deviceIdentity.GroupName))
          return _dictRciParaGroups[deviceIdentity.GroupName].Keys.Where(rciGroup => rciGroup.GroupName == groupName).
                                                 FirstOrDefault();
        return null;
      }

      /// <summary>
      /// Suche <see cref="RciParameterGroup"/> anhand eines enthaltenen <see cref="RciParameterGroup.RciName"/>.
      /// </summary>
      /// <param name="deviceIdentity">Geräteidentität wird für die Suche nach der verwendeten <see cref="DeviceGroupName"/> benutzt.</param>
      /// <param name="parameterName">Enthaltener &lt;RciName&gt; von dem das
      /// <see cref="RciParameterGroup"/>-Objekt gesucht werden soll.</param>
      /// <returns>Das für den <paramref name="parameterName"/> gefundene <see cref="RciParameterGroup"/>-Objekt order <see langword="null"/>,
      /// wenn kein Gefundened wurde.</returns>
      private RciParameterGroup InternalGetRciParaGroupByParaName(IDeviceIdentity deviceIdentity, string parameterName)
      {
        if (!_dictRciParaGroups.ContainsKey(deviceIdentity.GroupName))
          ReadXml(deviceIdentity);

        // Pairs each group with each cached version, keeps the versions that apply to the firmware
        // (up to it for backward-compatible groups, equal to it otherwise), expands them to names
        // and returns the first group holding parameterName. If a name appears in several groups,
        // the group enumerated first is returned.
        if (_dictRciParaGroups.ContainsKey(deviceIdentity.GroupName))
          return _dictRciParaGroups[deviceIdentity.GroupName].Keys
                                                           .SelectMany(paraGroup => _dictRciParaGroups[deviceIdentity.GroupName][paraGroup].Keys, (paraGroup, version) => new { paraGroup, version })
                                                           .Where(a => a.paraGroup.BackwardCompatible ? a.version <= deviceIdentity.FirmwareVersion : a.version == deviceIdentity.FirmwareVersion)
                                                           .SelectMany(a => _dictRciParaGroups[deviceIdentity.GroupName][a.paraGroup][a.version], (a, para) => new { a, para })
                                                           .Where(a => a.para == parameterName)
                                                           .Select(a => a.a.paraGroup)
                                                           .FirstOrDefault();
        return null;
      }


      /// <summary>
      /// Suche nach enthaltene <see cref="RciParameterGroup.RciName"/>-Listen.
      /// </summary>
      /// <param name="deviceIdentity">Geräteidentität zurzeit genutzte <see cref= "DeviceGroupName"/> </param>
      /// <param name="parameterGroup"><see cref="RciParameterGroup"/> von dem die enthaltenen
      /// <see cref="RciParameterGroup.RciName"/>-Listen gesucht werden soll.</param>
      /// <returns>Eine <see cref="List{String}"/> mit den enthaltenen <see cref="RciParameterGroup.RciName"/> für
      /// den <paramref name="parameterGroup"/> wird zurückgegeben oder <see langword="null"/>.</returns>
      private List<string> InternalGetRciParameters(IDeviceIdentity deviceIdentity, RciParameterGroup parameterGroup)
      {
        if (!_dictRciParaGroups.ContainsKey(deviceIdentity.GroupName))
          ReadXml(deviceIdentity);

        // parameterGroup must equal a cached key under whatever equality RciParameterGroup
        // defines; otherwise null is returned.
        if (_dictRciParaGroups.ContainsKey(deviceIdentity.GroupName) && _dictRciParaGroups[deviceIdentity.GroupName].ContainsKey(parameterGroup))
          if (parameterGroup.BackwardCompatible)
            return
               _dictRciParaGroups[deviceIdentity.GroupName][parameterGroup].Where(d => d.Key <= deviceIdentity.FirmwareVersion)
                 .SelectMany(d => d.Value)
                 .Distinct()
                 .ToList();
          else
          {
            // Unlike InternalGetRciParameterGroups, a non-compatible group here falls back to the
            // newest version not above the firmware: versions 100 and 200 with firmware 250 give
            // the 200 list, and firmware 50 gives null. Min needs at least one version key and
            // throws for a group that had no GroupVersion element.
            if (_dictRciParaGroups[deviceIdentity.GroupName][parameterGroup].Keys.Min() <= deviceIdentity.FirmwareVersion)
            {
              uint hightestVersion = _dictRciParaGroups[deviceIdentity.GroupName][parameterGroup].Keys.Where(version => version <= deviceIdentity.FirmwareVersion).Max();
              // Returns the cached list itself, so changes made by the caller alter the cache.
              return _dictRciParaGroups[deviceIdentity.GroupName][parameterGroup][hightestVersion];
            }
          }

        return null;
      }

      /// <summary>
      /// Liest die Werte für die <see cref="RciParameterGroup.RciName"/> aus einer XML-Datei mit den
      /// benötigten Daten.
      /// </summary>
      private void ReadXml(IDeviceIdentity deviceIdentity)
      {
        // The file name is the prefix, the group name's string form and the .xxml extension.
        string filename = RciParameterGroups + deviceIdentity.GroupName + ".xxml";
        filename = GetFullPath(filename);
        ReadXml(filename, deviceIdentity.GroupName);
      }
      /// <summary>
      /// Liest die Werte für die <see cref="RciParameterGroup.RciName"/> aus einer XML-Datei mit den
      /// benötigten Daten.
      /// </summary>
      /// <param name="path">Pfad der XML-Datei.</param>
      private void ReadXml(string path, DeviceGroupName deviceGroupName)
      {
        // An empty path, which GetFullPath returns when the assembly directory is unknown, also
        // takes the throwing branch.
        if (!string.IsNullOrEmpty(path) && File.Exists(path))
        {
          // The file content is decrypted in full and parsed from memory.
          using (MemoryStream ms = new MemoryStream(Crypto.DecryptFile(path)))
          {
            XmlDocument document = new XmlDocument();
            // A null resolver stops external DTDs and entities from being fetched during Load.
            document.XmlResolver = null;
            document.Load(ms);
            ReadXml(document, deviceGroupName);
          }
        }
        else
          throw new RciProtocolHeaderException(Resources.PathInvalid + path);
      }

      /// <summary>
      /// Liest die Werte für die <see cref="RciParameterGroup.RciName"/> aus einem XML-Dokument mit den
      /// benötigten Daten.
      /// </summary>
      /// <param name="document">XML-Dokument.</param>
      private void ReadXml(XmlDocument document, DeviceGroupName deviceGroupName)
      {
        // Expects a root ParameterGroups element with ParameterGroup children; any other shape
        // yields no nodes and leaves the cache untouched.
        var groupNodes = document.SelectNodes("ParameterGroups/ParameterGroup");

        if (groupNodes != null && groupNodes.Count > 0)
        {
          if (!_dictRciParaGroups.ContainsKey(deviceGroupName))
            _dictRciParaGroups.Add(deviceGroupName, new Dictionary<RciParameterGroup, Dictionary<uint, List<string>>>());

          // Each group is handled in its own try, so a malformed group is logged and skipped while
          // the rest load. A group whose key was already added keeps whatever versions were read
          // before the failure.
          foreach (XmlElement groupNode in groupNodes.OfType<XmlElement>().Where(c => c.Attributes != null))
          {
            try
            {
              // A missing Name attribute throws here and is caught below, skipping the group; an
              // empty name skips it silently.
              string groupName = groupNode.Attributes["Name"].Value;

              if (!string.IsNullOrEmpty(groupName))
              {
                // Optional attributes become null, or false for VirtualGroup, when absent; a
                // present but unparsable value throws and drops the whole group.
                int? writeCommand = GetWriteCommand( groupNode );
                int? readCommand = GetReadCommand( groupNode );
                int? subWriteCommand = GetWriteSubcommand( groupNode );
                int? subReadCommand = GetReadSubcommand( groupNode );
                byte[] optionalReadData = GetOptionalReadData( groupNode );
                bool isVirtualGroup = GetVirtualGroup( groupNode );
                int? maxSequences = GetMaxSequences( groupNode );
                bool? fillWithParameter = GetFillWithFfAttribute(groupNode);
                bool backwardCompatible = GetBackwardCompatible( groupNode );

                RciParameterGroup parameterGroup = new RciParameterGroup( groupName, writeCommand, readCommand, subWriteCommand, subReadCommand, optionalReadData, isVirtualGroup, maxSequences, fillWithParameter, backwardCompatible );

                // ParameterGroup elements that compare equal share one key, so their version lists
                // merge.
                if (!_dictRciParaGroups[deviceGroupName].ContainsKey(parameterGroup))
                  _dictRciParaGroups[deviceGroupName].Add(parameterGroup, new Dictionary<uint, List<string>>());

                // Only direct GroupVersion children are read; other child elements are ignored.
                foreach (XmlElement groupVersionNode in groupNode.ChildNodes.OfType<XmlElement>().Where(c => c.Name == "GroupVersion"))
                {
                  // Read outside the inner try, so a missing or non-numeric FirmwareVersion ends
                  // processing of this whole group through the outer catch.
                  uint firmwareVersion = GetFirmwareVersion(groupVersionNode);

                  // Repeated GroupVersion elements with the same number append to one list.
                  if (!_dictRciParaGroups[deviceGroupName][parameterGroup].ContainsKey(firmwareVersion))
                    _dictRciParaGroups[deviceGroupName][parameterGroup].Add(firmwareVersion, new List<string>());

                  // A bad Parameter element stops only the remaining names of this version; names
                  // read before it stay cached.
                  try
                  {
                    foreach (XmlElement parameterNode in groupVersionNode.ChildNodes.OfType<XmlElement>().Where(c => c.Name == "Parameter"))
                    {
                      string rciName = GetRciName( parameterNode );

                      // Keeps each version list free of duplicates while preserving first-seen
                      // order.
                      if (!_dictRciParaGroups[deviceGroupName][parameterGroup][firmwareVersion].Contains(rciName))
                        _dictRciParaGroups[deviceGroupName][parameterGroup][firmwareVersion].Add(rciName);
                    }
                  }
                  catch (Exception exception)
                  {
                    Log.Error(exception.Message);
                  }
                }
              }
            }
            catch (Exception exception)
            { 
              Log.Error(exception.Message);
            }
          }
        }
      }

      /// <summary>
      /// Reads the required RciName attribute; if it is absent, accessing Value on the null
      /// attribute throws, and the version's catch handles it.
      /// </summary>
      private static string GetRciName(XmlNode parameter)
      {
        if (parameter.Attributes != null)
          return parameter.Attributes["RciName"].Value;

        throw new ArgumentNullException("parameter", "XML-Knoten enthält keine Attribute.");
      }

      #region XML reader methods

      /// <summary>
      /// Each optional command getter returns null when the attribute is absent and otherwise uses
      /// int.Parse, which throws on non-numeric or out-of-range text. The ArgumentNullException
      /// branch applies only to nodes without an attribute collection.
      /// </summary>
      private static int? GetWriteCommand(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return
             groupNode.Attributes["Write"] == null ? (int?)null : int.Parse(groupNode.Attributes["Write"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }

      private static int? GetReadCommand(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return
             groupNode.Attributes["Read"] == null ? (int?)null : int.Parse(groupNode.Attributes["Read"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }

      private static int? GetWriteSubcommand(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return
             groupNode.Attributes["SubWrite"] == null ? (int?)null : int.Parse(groupNode.Attributes["SubWrite"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }

      private static int? GetReadSubcommand(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return
             groupNode.Attributes["SubRead"] == null ? (int?)null : int.Parse(groupNode.Attributes["SubRead"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }

      /// <summary>
      /// The attribute text is converted by the ToByteArray extension; an absent attribute yields
      /// null.
      /// </summary>
      private static byte[] GetOptionalReadData(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return
             groupNode.Attributes["OptionalReadData"] == null ? null :
                groupNode.Attributes["OptionalReadData"].Value.ToByteArray();

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }

      /// <summary>
      /// Absent means false; bool.Parse accepts True or False in any letter case and throws on
      /// other text.
      /// </summary>
      private static bool GetVirtualGroup(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return groupNode.Attributes["VirtualGroup"] != null && bool.Parse(groupNode.Attributes["VirtualGroup"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }

      private static int? GetMaxSequences(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return groupNode.Attributes["MaxSequences"] == null
             ? (int?)null
             : int.Parse(groupNode.Attributes["MaxSequences"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }

      /// <summary>
      /// Three states: null when absent, otherwise the parsed value.
      /// </summary>
      private static bool? GetFillWithFfAttribute(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return groupNode.Attributes["FillWithFf"] == null ? (bool?)null : bool.Parse(groupNode.Attributes["FillWithFf"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }
     
      /// <summary>
      /// Required: a missing BackwardCompatible attribute throws, and the caller's catch skips the
      /// group.
      /// </summary>
      private static bool GetBackwardCompatible( XmlNode groupNode )
      {
        if (groupNode.Attributes != null)
          return bool.Parse(groupNode.Attributes["BackwardCompatible"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }

      /// <summary>
      /// Parses the version of a GroupVersion element as an unsigned number, so negative or
      /// non-numeric text throws.
      /// </summary>
      private static uint GetFirmwareVersion(XmlNode groupNode)
      {
        if (groupNode.Attributes != null)
          return uint.Parse(groupNode.Attributes["FirmwareVersion"].Value);

        throw new ArgumentNullException("groupNode", "XML-Knoten enthält keine Attribute.");
      }
      #endregion

      #region Helper methods
      /// <summary>
      /// Liefert den vollen Pfad zu den <see cref="RciParameterGroup"/> XML-Datenbank.
      /// </summary>
      /// <param name="filename">Name der xml-Datei.</param>
      /// <returns>Der vollständige Pfad zur <see cref="RciParameterGroup"/>-XML-Datei oder <see cref="F:string.Empty"/>, wenn der Pfad
      /// zur Anwendung nicht ermittelt werden kann.</returns>
      private static string GetFullPath(string filename)
      {
         // Files are looked up beside the executing assembly, not in the working directory.
         string fullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        // An empty result makes ReadXml fail its file check and throw with nothing appended to the
        // message.
        if (String.IsNullOrEmpty(fullPath))
          return string.Empty;
        
        return Path.Combine( fullPath, filename );
       }

      #endregion
      #endregion

   }
}
