using log4net;

namespace CommunicationLayer.TransmissionLayer
{
  /// <summary>
  /// The TREND4 TLV transport layer protocol specific error codes.
  /// </summary>
  internal enum UsbErrorCode : byte
  {
    /// <summary>
    /// The values are explicit with gaps; Busy keeps the value 5, the same as Rs232ErrorCode.Busy.
    /// </summary>
    Ok = 0,
    TimeOut = 3,
    Busy = 5,
    PacketTooBig = 6
  }
}
