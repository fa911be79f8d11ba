/*
 * Declares the states a transport's send side and receive side can be in, and the kinds of
 * transport session.
 */
namespace CommunicationLayer.TlvTransport
{
  internal enum TransportSendState
  {
    SendBigData,
    SendNormal,
    Initialized,
    SendFinished,
    Finished,
    Interrupted
  }

  internal enum TransportReceiveState
  {
    ReceiveBigData,
    ReceiveNormal,
    Initialized,
    Finished,
    Interrupted
  }

  internal enum TransportSessionType
  {
    Tlv,
    Data,
    Unknown
  }
}
