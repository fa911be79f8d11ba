/*
 * Describes one protocol command: its name, code bytes, bit type, read or write kind, optional
 * sequence limit, bytes per sequence and the header layout built for its bit type. The fields are
 * read-only except the protected header info, which derived classes replace. RepeatCode builds a
 * fresh array from Code on each read.
 */
using System.Collections.Generic;
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.ProtocolHeader
{
    internal class RciCommand
    {
        #region Fields

        private readonly CommandName _commandName;
        private readonly byte[] _commandCode;
        private readonly ProtocolType _rciBitType;
        private readonly RciCommandType _commandType;
        /// <summary>
        /// Null from the first constructor; only the second constructor, which always makes a Read
        /// command, sets it.
        /// </summary>
        private readonly uint? _sequenceMaxCount;
        private readonly uint? _byteSizePerSequence;
        /// <summary>
        /// Defaults to 16-bit header info. Each constructor replaces it only for Rci16Bit or
        /// Rci8Bit, so any other bit type keeps the 16-bit layout.
        /// </summary>
        protected RciHeaderInfo _headerInfo = new RciHeaderInfo(ProtocolType.Rci16Bit);

        #endregion

        #region Constructors

        internal RciCommand(CommandName commandName, byte[] commandCode, RciCommandType commandType, ProtocolType rciBitType, uint? byteSizePerSequence = null)
        {
            _commandName = commandName;
            _commandCode = commandCode;
            _commandType = commandType;
            _rciBitType = rciBitType;
            _sequenceMaxCount = null;
            _byteSizePerSequence = byteSizePerSequence;
            if (_rciBitType == ProtocolType.Rci16Bit||_rciBitType==ProtocolType.Rci8Bit)
            {
                _headerInfo = new RciHeaderInfo(_rciBitType);
            }
        }

        /// <summary>
        /// Unlike the first constructor, this one takes no command type and always builds a Read
        /// command with a sequence limit.
        /// </summary>
        internal RciCommand(CommandName commandName, byte[] commandCode, ProtocolType rciBitType, uint sequenceMaxCount, uint? byteSizePerSequence = null)
        {
            _commandName = commandName;
            _commandCode = commandCode;
            _commandType = RciCommandType.Read;
            _rciBitType = rciBitType;
            _sequenceMaxCount = sequenceMaxCount;
            _byteSizePerSequence = byteSizePerSequence;
            if (_rciBitType == ProtocolType.Rci16Bit || _rciBitType == ProtocolType.Rci8Bit)
            {
                _headerInfo = new RciHeaderInfo(_rciBitType);
            }
        }

        #endregion

        #region Properties
        internal RciHeaderInfo HeaderInfo
        {
            get { return _headerInfo; }
        }

        internal CommandName Name
        {
            get { return _commandName; }
        }

        internal byte[] Code
        {
            get { return _commandCode; }
        }

        /// <summary>
        /// Copy of Code with only the last byte raised by one, e.g. {0x10, 0x20} gives {0x10,
        /// 0x21}. An empty code gives an empty array, and a last byte of 255 makes Convert.ToByte
        /// throw OverflowException.
        /// </summary>
        internal byte[] RepeatCode
        {
            get
            {
                var repeatCode = new List<byte>();
                for (var i=0; i<_commandCode.Length; i++)
                {
                    repeatCode.Add(i+1 == _commandCode.Length
                        ? System.Convert.ToByte(System.Convert.ToInt16(_commandCode[i]) + 1) 
                        : _commandCode[i]);
                }
                return repeatCode.ToArray();
            }
        }

        internal RciCommandType CommandType
        {
            get { return _commandType; }
        }

        internal ProtocolType RciBitType
        {
            get { return _rciBitType; }
        }

        internal uint? SequenceMaxCount
        {
            get { return _sequenceMaxCount; }
        }

        internal uint? ByteSizePerSequence
        {
            get { return _byteSizePerSequence; }
        }

        #endregion
    }
}
