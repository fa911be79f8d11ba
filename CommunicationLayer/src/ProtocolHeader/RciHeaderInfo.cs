using ExchangeData.DeviceIdentity;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;

namespace CommunicationLayer.ProtocolHeader
{
    /// <summary>
    /// Layout of an RCI header after the command code: sequence number (1 byte for 8 bit, 2 bytes
    /// for 16 bit), status byte (command type in a request, <see cref="RciDeviceError"/> in an
    /// answer), data length (1 byte). A CRC-CCITT over header and data ends each sequence.
    /// </summary>
    internal class RciHeaderInfo
    {
        #region Fields

        private readonly int _sequenceLength;

        #endregion

        #region Constructors

        internal RciHeaderInfo(ProtocolType rciBitType)
        {
            switch (rciBitType)
            {
                case ProtocolType.Rci16Bit:
                    _sequenceLength = 2;
                    break;
                case ProtocolType.Rci8Bit:
                    _sequenceLength = 1;
                    break;
                default:
                    throw new RciProtocolHeaderException(Resources.NotSupportedProtocolType);
            }
        }

        #endregion

        #region Properties

        internal int SequenceLength => _sequenceLength;

        internal int StatusLength => 1;

        internal int DataLengthLength => 1;

        internal int ChecksumLength => 2;

        /// <summary>
        /// The data length is one byte, so a sequence carries at most 255 data bytes.
        /// </summary>
        internal int MaxDataLength => byte.MaxValue;

        #endregion
    }
}
