using CommunicationLayer.TlvTransport;

namespace CommunicationLayer.TaskRunner
{
    /// <summary>
    /// Implemented by the communication view to 
    /// receive an incomming message.
    /// </summary>
    internal interface IReceiverView
    {
        /// <summary>
        /// The communication view receives each incoming transport message through this method.
        /// </summary>
        void ReceiveMessageFromMessage(TransportEventArgs transportEventArgs);
    }
}
