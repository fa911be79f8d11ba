/*
 * Protocol version 1 send message. It adds the message id given at construction to its sender and
 * recipient and reports the SendProtVersion1 type.
 */
namespace CommunicationLayer.TransmissionLayer
{
    internal sealed class Rs232DataSendV1Object : Rs232DataSendObject
    {
        internal int MessageId { get; private set; }

        internal Rs232DataSendV1Object(TransmitterId sender, TransmitterId recipient, int messageId) : base(sender, recipient)
        {
            MessageId = messageId;
        }

        internal override Rs232MessageType Rs232MessageType
        {
            get { return Rs232MessageType.SendProtVersion1; }
        }
    }
}
