namespace CommunicationLayer.RciProtocolMapper
{
  /// <summary>
  /// RciDeviceIdInterpretation enthält Informationen zu einem RCI-Device.
  /// Die enthaltenen Informationen wurden per RCI-Device-Identifikation ermittelt.
  /// </summary>
  public sealed class RciDeviceIdInterpretation
  {
    /// <summary>
    /// Values are set once in the constructor and never change.
    /// </summary>
    private readonly string _id;
    private readonly int _firmwareVersion;
    private readonly string _serialNumber;

    public RciDeviceIdInterpretation(string id, int firmwareVersion, string serialNumber) {
      _id = id;
      _firmwareVersion = firmwareVersion;
      _serialNumber = serialNumber;
    }

    /// <summary>
    /// Holt die Id des Geräts
    /// </summary>
    public string Id {
      get { return _id; }
    }

    /// <summary>
    /// Holt die Firmwareversion des Geräts
    /// </summary>
    public int FirmwareVersion {
      get { return _firmwareVersion; }
    }

    /// <summary>
    /// Serial number as read from the identification bytes.
    /// </summary>
    public string SerialNumber {
      get { return _serialNumber; }
    }
  }
}
