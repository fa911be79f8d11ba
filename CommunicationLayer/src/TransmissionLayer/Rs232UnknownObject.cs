/*
 * Represents a message whose type was not recognized. Its message id is optional and null by
 * default, and it reports the UnknownProtVersion0 type.
 */
namespace CommunicationLayer.TransmissionLayer
{
    internal class Rs232UnknownObject : Rs232BaseAnswer
    {
        internal uint? MessageId { get; private set; }

        public Rs232UnknownObject(TransmitterId sender, TransmitterId recipient, uint? messageId = null) : base(sender, recipient)
        {
            MessageId = messageId;
        }

        internal override Rs232MessageType Rs232MessageType
        {
            get { return Rs232MessageType.UnknownProtVersion0; }
        }
    }
}
