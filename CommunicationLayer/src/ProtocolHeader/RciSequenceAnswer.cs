/*
 * Holds the reply received for one command and sequence number. Command and Sequence are fixed at
 * construction. DataBlock, ErrorCode and ChecksumError start unset or false and are filled in
 * later through their setters.
 */
using ExchangeData.Objects;

namespace CommunicationLayer.ProtocolHeader
{
    internal sealed class RciSequenceAnswer 
    {
        #region Constructors

        internal RciSequenceAnswer (RciCommand command, int sequence)
        {
            _command = command;
            _sequence = sequence;
            // A reply counts as checksum-clean until a caller sets ChecksumError.
            _checksumError = false;
        }

        #endregion

        #region Fieds

        private readonly int _sequence;
        private readonly RciCommand _command;
        private DataBlock _dataBlock;
        private RciDeviceError _errorCode;
        private bool _checksumError;
        #endregion

        #region Properties

        internal int Sequence
        {
            get { return _sequence; }
        }

        internal RciCommand Command
        {
            get { return _command; }
        }

        internal DataBlock DataBlock
        {
            get { return _dataBlock; }
            set { _dataBlock = value; }
        }

        internal RciDeviceError ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        internal bool ChecksumError
        {
            get { return _checksumError; }
            set { _checksumError = value; }
        }

        #endregion
    }
}
