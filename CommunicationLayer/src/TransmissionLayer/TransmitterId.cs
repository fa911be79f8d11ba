namespace CommunicationLayer.TransmissionLayer
{
  /// <summary>
  /// The socket of a transmitter of the transmission layer.
  /// It is either the receiver or the transmitter of an message.
  /// </summary>
  internal enum TransmitterId : ushort
  {
    /// <summary>
    /// This is the NibpDevice's socket (Only available on NIBP devices)
    /// </summary>
    TREND4 = 50001, //0xC351

    /// <summary>
    /// This is the PC's socket.
    /// </summary>
    Pc = 0xFF00,

    /// <summary>
    /// This is the socket of all TLV devices (devices which send and receive TLV-messages).
    /// </summary>
    TlvDevices = 0xFF0F,

    /// <summary>
    /// This is the broadcast socket of the transmission layer.
    /// </summary>
    Broadcast = 0xFFFF
  }
}
