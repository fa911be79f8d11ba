/*
 * Command that also carries a one-byte subcommand code. Both constructors pass their other
 * arguments to the matching RciCommand constructor. They then overwrite the header info with a
 * 16-bit subcommand header, whatever bit type was given.
 */
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.ProtocolHeader
{
    internal sealed class RciSubcommand:RciCommand
    {
        #region Fields

        private readonly byte _subCommandCode;
        #endregion

        #region Constructors

        internal RciSubcommand(CommandName commandName, byte[] commandCode, byte subCommandCode, RciCommandType commandType, ProtocolType rciBitType, uint? byteSizePerSequence = null)
            : base(commandName, commandCode, commandType, rciBitType, byteSizePerSequence)
        {
            // Runs after the base constructor has set its own header, so this one replaces it.
            // Rci16Bit is passed rather than rciBitType because RciHeaderSubcommandInfo throws for
            // any other type.
            _headerInfo = new RciHeaderSubcommandInfo(ProtocolType.Rci16Bit);
            _subCommandCode = subCommandCode;
        }

        internal RciSubcommand(CommandName commandName, byte[] commandCode, byte subCommandCode, ProtocolType rciBitType, uint sequenceMaxCount, uint? byteSizePerSequence = null)
            : base(commandName, commandCode, rciBitType, sequenceMaxCount, byteSizePerSequence)
        {
            _headerInfo = new RciHeaderSubcommandInfo(ProtocolType.Rci16Bit);
            _subCommandCode = subCommandCode;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Settable flag, false until assigned.
        /// </summary>
        internal bool SubCommandEcho { get; set; }

        internal byte SubCommandCode
        {
            get { return _subCommandCode; }
        }

        #endregion
    }
}
