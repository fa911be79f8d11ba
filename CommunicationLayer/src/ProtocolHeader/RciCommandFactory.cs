/*
 * Builds an RciCommand for a command name, with a one-byte command code, a protocol type and, for
 * some commands, a command type and a trailing number passed to the constructor. One overload
 * picks by protocol bit width and handles only device identity reads. The other picks by device
 * group and covers the real-time, debug, update, flash, EEPROM and application-start commands. The
 * class holds no state, so each call builds a new RciCommand and the overloads can be called in
 * any order. Most unsupported combinations raise RciProtocolHeaderException with the command name
 * appended to a resource message.
 */
using ExchangeData.DeviceIdentity;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;

namespace CommunicationLayer.ProtocolHeader
{
    internal static class RciCommandFactory
    {
        #region Methods
        
        /// <summary>
        /// Returns null for any command other than DeviceIdentityRead. For that command, only the
        /// 16-bit form exists; asking for the 8-bit form throws.
        /// </summary>
        internal static RciCommand GetRciCommand(CommandName commandName, ProtocolType rciBitType)
        {
            // Any command except DeviceIdentityRead takes the default branch and returns null, so
            // callers of this overload must check for null rather than expect an exception.
            switch (commandName)
            {
                case CommandName.DeviceIdentityRead:
                    // A ProtocolType value that is neither Rci8Bit nor Rci16Bit matches no case,
                    // breaks out of both switches and reaches the null return at the end.
                    switch (rciBitType)
                    {
                        case ProtocolType.Rci8Bit:
                            // The message is the resource text followed by " (Kommando
                            // DeviceIdentityRead)", so the log shows which command was refused.
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + CommandName.DeviceIdentityRead + ")");
                        case ProtocolType.Rci16Bit:
                            return new RciCommand(commandName, new byte[] { 0x50 }, rciBitType, 1);
                    }
                    break;
                default:
                    return null;
            }
            // Reached only when rciBitType matched neither case in the inner switch.
            return null;
        }
        
        /// <summary>
        /// Maps a command and a device group to its command code. A pair that has no mapping throws
        /// instead of returning null.
        /// </summary>
        internal static RciCommand GetRciCommand(CommandName commandName, DeviceGroupName deviceGroupName)
        {
            // The command is checked first, then the device group. Each listed (command, group)
            // pair returns, and every result uses Rci16Bit whatever the group.
            switch(commandName)
            {
                // 0x60 is also the code DebugStart uses for Point2. Codes are chosen per group, so
                // the same byte can stand for different commands on different device groups.
                case CommandName.RtmStart:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.CARATFACELIFT:
                            // RtmStart for a group other than CARATFACELIFT falls through the break and
                            // reaches the throw after the switch.
                            return new RciCommand(commandName, new byte[] { 0x60 }, ProtocolType.Rci16Bit, 1);
                    }
                    break;
                // RtmRead has a different code per group: 0x68 for CARATFACELIFT and 0x40 for
                // Point2.
                case CommandName.RtmRead:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.CARATFACELIFT:
                            return new RciCommand(commandName, new byte[] { 0x68 },  ProtocolType.Rci16Bit, 1);
                        case DeviceGroupName.Point2:
                            // For POINT2, RtmRead is a Write command with no sequence limit, while
                            // the CARATFACELIFT form is a single-sequence Read.
                            return new RciCommand(commandName, new byte[] { 0x40 }, RciCommandType.Write, ProtocolType.Rci16Bit);
                        default:
                            // Only commandName goes into the message, not the device group, so the
                            // same command refused for two different groups gives identical text.
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                case CommandName.RtmStop:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.CARATFACELIFT:
                            return new RciCommand(commandName, new byte[] { 0x64 }, ProtocolType.Rci16Bit, 1);
                        default:
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                case CommandName.DebugStart:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.Point2:
                            return new RciCommand(commandName, new byte[] { 0x60 }, RciCommandType.Write, ProtocolType.Rci16Bit);
                        default:
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                case CommandName.UpdateStart:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.Point2:
                            // These overloads set no command type, so the constructor defaults it
                            // to Read, with a limit of two sequences.
                            return new RciCommand(commandName, new byte[] { 0xA0 }, ProtocolType.Rci16Bit, 2);
                        default:
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                // FlashRead and FlashDelete for Point2 pass RciCommandType.Read explicitly and no
                // trailing number, unlike UpdateStart, which omits the command type.
                case CommandName.FlashRead:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.Point2:
                            return new RciCommand(commandName, new byte[] { 0xF0 }, RciCommandType.Read, ProtocolType.Rci16Bit);
                        default:
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                case CommandName.FlashDelete:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.Point2:
                            return new RciCommand(commandName, new byte[] { 0xE4 }, RciCommandType.Read, ProtocolType.Rci16Bit);
                        default:
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                case CommandName.FlashWrite:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.Point2:
                            // Both groups use the same flash write code and send 128 bytes per
                            // sequence.
                            return new RciCommand(commandName, new byte[] { 0xF4 }, RciCommandType.Write, ProtocolType.Rci16Bit, 128);
                        case DeviceGroupName.CARATFACELIFT:
                            return new RciCommand(commandName, new byte[] { 0xF4 }, RciCommandType.Write, ProtocolType.Rci16Bit, 128);
                        default:
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                // EepRomWrite is mapped only for CARATFACELIFT, with code 0xEC, the Write type and
                // the same trailing 128 as FlashWrite.
                case CommandName.EepRomWrite:
                    switch(deviceGroupName)
                    {
                        case DeviceGroupName.CARATFACELIFT:
                            return new RciCommand(commandName, new byte[] { 0xEC }, RciCommandType.Write, ProtocolType.Rci16Bit, 128);
                        default:
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                // Both groups share code 0xFC and the Write type. They differ only in whether the
                // trailing number 2 is passed.
                case CommandName.ApplicationStart:
                    switch (deviceGroupName)
                    {
                        case DeviceGroupName.Point2:
                            // The POINT2 form is limited to two bytes per sequence, while the CARATFACELIFT form
                            // has no per-sequence size.
                            return new RciCommand(commandName, new byte[] { 0xFC }, RciCommandType.Write, ProtocolType.Rci16Bit, 2);
                        case DeviceGroupName.CARATFACELIFT:
                            return new RciCommand(commandName, new byte[] { 0xFC }, RciCommandType.Write, ProtocolType.Rci16Bit);
                        default:
                            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
                    }
                // Any command not listed here, including DeviceIdentityRead, throws in this
                // overload, whereas the other overload returns null for commands it does not know.
                default:
                    throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
            }
            // Ending with a throw instead of a return means this overload has no path that returns
            // null. Every non-returning case ends in an exception.
            throw new RciProtocolHeaderException(Resources.NotSupportRciCommand + " (Kommando " + commandName + ")");
        }
        
        #endregion
    }
}
