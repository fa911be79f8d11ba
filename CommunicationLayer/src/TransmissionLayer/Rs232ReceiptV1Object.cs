/*
 * Protocol version 1 receipt message. It adds the message id given at construction to its sender
 * and recipient and reports the ReceiptProtVersion1 type.
 */
namespace CommunicationLayer.TransmissionLayer
{
    internal sealed class Rs232ReceiptV1Object : Rs232ReceiptObject
    {
        internal int MessageId { get; private set; }

        internal Rs232ReceiptV1Object(TransmitterId sender, TransmitterId recipient, int messageId) : base(sender, recipient)
        {
            MessageId = messageId;
        }

        internal override Rs232MessageType Rs232MessageType
        {
            get { return Rs232MessageType.ReceiptProtVersion1; }
        }
    }
}
