/*
 * Event data for a received binary payload: the bytes, their accompanying TLV metadata and a CRC
 * error flag, each fixed at construction.
 */
using ExchangeData.TLV;
using TLV;

namespace CommunicationLayer.TlvTransport
{
    internal sealed class DataTransportEventArgs : TransportEventArgs
    {
        private readonly TlvComplex _binaryMetaData;
        private readonly bool _crcError;

        internal DataTransportEventArgs(byte[] value, TlvComplex binaryMetaData, bool crcError) : base(value)
        {
            _binaryMetaData = binaryMetaData;
            _crcError = crcError;
        }

        internal byte[] Value => (byte[])_value;

        internal TlvComplex BinaryMetaData => _binaryMetaData;

        internal bool CrcError => _crcError;
    }
}
