using System;
using System.Linq;

namespace CommunicationLayer.ProtocolHeader
{
    /// <summary>
    /// Specifies command type for RCI.
    /// </summary>
    internal enum RciCommandType
    {
        /// <summary>
        /// Command has attribute write.
        /// </summary>
        Write = 0x00,
        /// <summary>
        /// Command has attribute read.
        /// </summary>
        Read = 0x01,
    }


    /// <summary>
    /// <p>Specifies error code of header for response.</p>
    /// <p>For using strongly typed enums as bit fields</p>
    /// <p>http://msdn.microsoft.com/en-us/library/system.flagsattribute.aspx.</p> 
    /// </summary>
    [FlagsAttribute]
    internal enum RciDeviceError
    {
        /// <summary>
        /// Response with error free.
        /// </summary>
        Ok = 0x00,
        /// <summary>
        /// Command is invalid or unknown.
        /// </summary>
        CommandInvalidOrUnknown = 0x01,
        /// <summary>
        /// Sequence is invalid or repeated.
        /// </summary>
        SequenceInvalid = 0x02,
        /// <summary>
        /// Checksum is invalid.
        /// </summary>
        ChecksumInvalid = 0x04,
        /// <summary>
        /// Timeout between consecutive messages too long.
        /// </summary>
        TimeOut = 0x08,
        /// <summary>
        /// Data count wrong, doesn't match command.
        /// </summary>
        DataCountError = 0x10,
        /// <summary>
        /// Data wrong or invalid, value is out of range or invalid.
        /// </summary>
        DataError = 0x20,
        /// <summary>
        /// Execution not possible at the moment.
        /// </summary>
        DeviceBusy = 0x30,
        /// <summary>
        /// Answer is from a different device. Should never happen unless cable is switched or manipulated.
        /// </summary>
        FalseProtocol = 0x40,
         /// <summary>
        /// Wakeup character loss (indicates this is repeated message for wakeup).
        /// </summary>
        LastSequence = 0x50,
        /// <summary>
        /// Data change invalid, e.g. Contrast Change is not allowed when an unlocked is device.
        /// </summary>
        DataChangeInvalid = 0x60,
    }

    /// <summary>
    /// <p>Specifies error code of header for response.</p>
    /// <p>For using strongly typed enums as bit fields</p>
    /// <p>http://msdn.microsoft.com/en-us/library/system.flagsattribute.aspx.</p> 
    /// </summary>
    [FlagsAttribute]
    internal enum RciDeviceErrorCode16Bit
    {
        /// <summary>
        /// Response with error free.
        /// </summary>
        Ok = 0x00,

        /// <summary>
        /// Command is invalid or unknown.
        /// </summary>
        CommandInvalidOrUnknown = 0x01,

        /// <summary>
        /// Sequence is invalid or repeated.
        /// </summary>
        SequenceInvalid = 0x02,

        /// <summary>
        /// Checksum is invalid.
        /// </summary>
        ChecksumInvalid = 0x04,

        /// <summary>
        /// Timeout between consecutive messages too long.
        /// </summary>
        TimeOut = 0x08,

        /// <summary>
        /// Execution not possible at the moment.
        /// </summary>
        DeviceBusy = 0x80,

        /// <summary>
        /// Answer is from a different device. Should never happen unless cable is switched or manipulated.
        /// </summary>
        FalseProtocol = 0x90,

        /// <summary>
        /// Data wrong or invalid, value is out of range or invalid.
        /// </summary>
        DataError = 0xA0,

        /// <summary>
        /// Data count wrong, doesn't match command.
        /// </summary>
        DataCountError = 0xB0,

        /// <summary>
        /// Wakeup character loss (indicates this is repeated message for wakeup).
        /// </summary>
        LastSequence = 0xC0,

    }

    /// <summary>
    /// <p>Specifies error code of header for response.</p>
    /// <p>For using strongly typed enums as bit fields</p>
    /// <p>http://msdn.microsoft.com/en-us/library/system.flagsattribute.aspx.</p> 
    /// </summary>
    [FlagsAttribute]
    internal enum RciDeviceErrorCode8Bit
    {
        /// <summary>
        /// Response with error free.
        /// </summary>
        Ok = 0x00,

        /// <summary>
        /// Sequence is invalid or repeated.
        /// </summary>
        SequenceInvalid = 0x01,

        /// <summary>
        /// Checksum is invalid.
        /// </summary>
        ChecksumInvalid = 0x02,

        /// <summary>
        /// Data count wrong, doesn't match command.
        /// </summary>
        DataCountError = 0x04,

        /// <summary>
        /// Data wrong or invalid, value is out of range or invalid.
        /// </summary>
        DataError = 0x08,

        /// <summary>
        /// Data change invalid, e.g. Contrast Change is not allowed when an unlocked is device
        /// </summary>
        DataChangeError = 0x10,


        /// <summary>
        /// 8 bit command (not subcommand) of command id in Protocol is unknown.
        /// </summary>
        UnknownSubcommand = 0x20,

        /// <summary>
        /// Command is not allowed currently, e.g. August or ... mode is active.
        /// </summary>
        CommandNotAllowed = 0x40,

        /// <summary>
        /// Answer is from a different device. Should never happen unless cable is switched or manipulated.
        /// </summary>
        FalseProtocol = 0x90,
    }
}
