using System.Xml.Serialization;

namespace CommunicationLayer.TransmissionLayer
{
  /// <summary>
  /// This class represents integral values for the transmission layer.
  /// </summary>
  internal static class TlvTransmissionHelper
  {
    /// <summary>
    /// The number of packets which will be resend if no receipt packet is send from the remote site.
    /// </summary>
    internal const uint NumberOfResends = 3;

    /// <summary>
    /// The timeout interval of a transport layer.
    /// </summary>
    internal const uint TimeoutInterval = 5000;

    /// <summary>
    /// Wait time in ms after the device received a busy state from the remote site.
    /// </summary>
    internal const ushort WaitTimeAfterBusy = 1000;
  }

  /// <summary>
  /// This is the layer-wide result, separate from the byte codes each link sends.
  /// </summary>
  internal enum TransmissionErrorCode
  {
    Ok,
    Error,
    TimeOut
  }
}
