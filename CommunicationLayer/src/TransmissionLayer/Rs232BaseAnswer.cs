/*
 * Base for decoded RS-232 messages: it holds the sender, the recipient and a settable
 * checksum-error flag, and each subclass reports its own message type.
 */
namespace CommunicationLayer.TransmissionLayer
{
    internal abstract class Rs232BaseAnswer

    {
        internal bool ChecksumError
        {
            get; set;
        }

        internal TransmitterId Sender
        {
            get;
            set;
        }

        internal TransmitterId Recipient
        {
            get;
            set;
        }

        internal abstract Rs232MessageType Rs232MessageType { get; }

        protected Rs232BaseAnswer(TransmitterId  sender, TransmitterId recipient)
        {
            Sender = sender;
            Recipient = recipient;
        }
    }
}
