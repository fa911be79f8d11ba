/*
 * Represents an RS-232 receipt passed between two transmitters, typed as a protocol-version-0
 * receipt message.
 */
namespace CommunicationLayer.TransmissionLayer
{
    internal class Rs232ReceiptObject : Rs232BaseAnswer
    {
        #region Constructors

        internal Rs232ReceiptObject(TransmitterId sender, TransmitterId recipient) : base(sender, recipient)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is nullable and unset by default, so a receipt can exist without any error code.
        /// </summary>
        internal Rs232ErrorCode? ErrorCode { get; set; }

        internal override Rs232MessageType Rs232MessageType => Rs232MessageType.ReceiptProtVersion0;

        #endregion
    }
}
