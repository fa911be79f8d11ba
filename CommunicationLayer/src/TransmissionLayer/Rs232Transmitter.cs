namespace CommunicationLayer.TransmissionLayer
{
  /// <summary>
  /// The message types of the serial transmission protocol versions 0 and 1.
  /// </summary>
  internal enum Rs232MessageType : byte
  {
    /// <summary>
    /// Both Unknown members share 0x00, so converting byte 0 back to a name cannot tell the
    /// protocol versions apart. Version 1 codes are the version 0 codes with 0x10 set.
    /// </summary>
    UnknownProtVersion0 = 0x00,
    SendProtVersion0 = 0x01,
    ReceiptProtVersion0 = 0x03,
    UnknownProtVersion1 = 0x00,
    SendProtVersion1 = 0x11,
    ReceiptProtVersion1 = 0x13
  }

  /// <summary>
  /// The error codes of the serial transmission protocol version 1.
  /// </summary>
  internal enum Rs232ErrorCode : byte
  {
    /// <summary>
    /// The values are implicit (0 to 5) and go on the wire as bytes, so reordering members changes
    /// the protocol.
    /// </summary>
    Ok,
    UnknownDataType,
    ChecksumError,
    TimeOut,
    TlvSyntaxError,
    Busy
  }
}
