using System;
using CommunicationLayer.Exceptions;
using ExchangeData.DeviceIdentity;
using TaldaLix;

namespace CommunicationLayer.RciProtocolMapper
{
  /// <summary>
  /// Stellt die Methode zum Interpretieren der RCI-Device-Id zur Verfügung
  /// </summary>
  public static class InterpretRciId
  {
    /// <summary>
    /// Interpretiert die eingegebenen Byte[] anhand des eingegebenen ProtocolType und gibt die ermittelten Werte zurück
    /// </summary>
    /// <param name="data">die Bytes, die anhand des eingegebenen ProtocolType interpretiert werden sollen</param>
    /// <param name="protocolType">der ProtocolType, welcher angibt, wie die Bytes interpretiert werden sollen</param>
    /// <returns>die interpretierten Werte in einer Instanz der Klasse RCIDeviceIdInterpretation</returns>
    public static RciDeviceIdInterpretation GetIdInfosFromByteArray(byte[] data, ProtocolType protocolType) {
      if (protocolType == ProtocolType.Rci8P)
        return GetRci8DeviceIdentity(data);
      throw new RciProtocolMapperException(Properties.Resources.NotSupportedProtocolType);
    }

    /// <summary>
    /// Interpretiert die eingegebenen Byte[] anhand des RCI8P ProtocolType und gibt die ermittelten Werte zurück
    /// </summary>
    /// <param name="data">die Bytes, die anhand des eingegebenen ProtocolType interpretiert werden sollen</param>
    /// <returns>die interpretierten Werte in einer Instanz der Klasse RCIDeviceIdInterpretation</returns>
    private static RciDeviceIdInterpretation GetRci8DeviceIdentity(byte[] data) {
      // Only 64-byte normal answers and 131-byte answers are accepted; any other length throws.
      if (data.Length == 64 || data.Length == 131) {
        int updateVersion = 0;
        // A 131-byte answer is treated as updater mode only if its first ID field reads "UPDATER";
        // otherwise the normal offsets are used.
        if (data.Length == 131) {
          if (GetUpdaterId(data) == "UPDATER") {
            updateVersion = GetUpdateVersion(data);
          }
        }
        // In updater mode the fields sit 64 bytes further on: ID at 64, version at 93, serial at
        // 96.
        string id = GetDeviceId(data, updateVersion != 0);
        int version = GetVersion(data, updateVersion != 0);
        string serialNumber = GetSerialNumber(data, updateVersion != 0);
        return new RciDeviceIdInterpretation(id, version, serialNumber);
      }
      throw new RciProtocolMapperException(Properties.Resources.DeviceIdentityStreamLengthInvalid);
    }

    private static string GetSerialNumber(byte[] data, bool updater) {
      // Serial number field is 32 bytes, at offset 32 or 96 in updater mode.
      return !updater ? 
      data.NullTerminatedAsciiBytesToString(32, 32) :
      data.NullTerminatedAsciiBytesToString(96, 32);
    }

    /// <summary>
    /// Ermittelt die Updaterversion
    /// </summary>
    /// <param name="data">die Daten mit der Deviceidentity eines Updaters</param>
    /// <returns>die Updaterversion</returns>
    private static int GetUpdateVersion(byte[] data) {
      // The updater version lies where a normal device stores its firmware version.
      return GetVersion(data, false);
    }

    private static int GetVersion(byte[] data, bool updater) {
      // Three bytes from offset 29 (or 93) are read into a four-byte buffer and taken as
      // little-endian; e.g. bytes E8 03 00 give 1000.
      int version = BitConverter.ToInt32(updater ? data.GetRange(93, 3, 4) : data.GetRange(29, 3, 4), 0);
      // Versions outside 1000 to 999999 are rejected as invalid.
      if (version >= 1000 && version <= 999999) {
        return version;
      }
      throw new RciProtocolMapperException(Properties.Resources.DeviceIdentityVersionNumberInvalid);
    }

    /// <summary>
    /// Ermittelt die Updater-Id
    /// </summary>
    /// <param name="data">die Daten mit der Deviceidentity eines Updaters</param>
    /// <returns>die Updater-Id als String</returns>
    private static string GetUpdaterId(byte[] data) {
      return GetDeviceId(data, false);
    }

    /// <summary>
    /// Ermittelt die DeviceId
    /// </summary>
    /// <param name="data">die Daten mit den Informationen zu Id etc.</param>
    /// <param name="updater">true wenn UPDATER-Modus, ansonsten false</param>
    /// <returns>die DeviceId</returns>
    private static string GetDeviceId(byte[] data, bool updater) {
      // ID field is 29 bytes, at offset 0 or 64 in updater mode, with trailing spaces removed; an
      // empty ID throws.
      string id = updater ? data.NullTerminatedAsciiBytesToString(64, 29).TrimEnd() : data.NullTerminatedAsciiBytesToString(0, 29).TrimEnd();
      if (!string.IsNullOrEmpty(id)) return id;
      throw new RciProtocolMapperException(Properties.Resources.DeviceIdentityIdEmpty);
    }
  }
}
