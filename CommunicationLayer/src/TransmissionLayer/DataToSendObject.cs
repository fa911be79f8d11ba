/*
 * Pairs an outgoing byte buffer with a short receipt id. Both are set once in the constructor and
 * are read-only after that.
 */
namespace CommunicationLayer.TransmissionLayer
{
    internal class DataToSendObject
    {
        private short _receiptId;
        private byte[] _buffer;

        internal DataToSendObject(short receiptId, byte[] buffer)
        {
            _receiptId = receiptId;
            _buffer = buffer;
        }

        internal byte[] Buffer
        {
            get { return _buffer; }
        }

        internal short ReceiptId
        {
            get { return _receiptId; }
        }
    }
}
