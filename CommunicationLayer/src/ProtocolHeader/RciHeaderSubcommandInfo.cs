/*
 * Header layout for commands with a subcommand, adding SubCommand and SubCommandLength to the base
 * header info. Only Rci16Bit is accepted, and it fixes the values at 5 and 1. Any other type
 * throws RciProtocolHeaderException after the base constructor has already run.
 */
using ExchangeData.DeviceIdentity;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;

namespace CommunicationLayer.ProtocolHeader
{
    internal sealed class RciHeaderSubcommandInfo:RciHeaderInfo
    {
        #region Fields

        private readonly int _subCommand;
        private readonly int _subCommandLength;

        #endregion

        #region Constructors

        internal RciHeaderSubcommandInfo(ProtocolType rciBitType) : base(rciBitType)
        {
            // The switch has no case besides Rci16Bit, so Rci8Bit is rejected here too.
            switch(rciBitType)
            {
                case ProtocolType.Rci16Bit:
                    _subCommand = 5;
                    _subCommandLength = 1;
                    break;
                default:
                    throw new RciProtocolHeaderException(Resources.NotSupportedProtocolType);
            }
        }

        #endregion

        #region Properties

        internal int SubCommand
        {
            get { return _subCommand; }
        }

        internal int SubCommandLength
        {
            get { return _subCommandLength; }
        }

        #endregion
    }
}
