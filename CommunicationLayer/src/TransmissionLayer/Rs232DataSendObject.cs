/*
 * Represents an RS-232 answer that carries a raw byte payload between two transmitters and reports
 * itself as a protocol-version-0 send message.
 */
namespace CommunicationLayer.TransmissionLayer
{
    internal class Rs232DataSendObject : Rs232BaseAnswer
    {
        #region Constructors

        internal Rs232DataSendObject(TransmitterId sender, TransmitterId recipient) : base(sender, recipient)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// This can be set after construction, so it stays null until assigned.
        /// </summary>
        internal byte[] Data { get; set; }

        internal override Rs232MessageType Rs232MessageType => Rs232MessageType.SendProtVersion0;

        #endregion
    }
}
