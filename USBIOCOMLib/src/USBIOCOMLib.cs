/*
 * Declares the integer constants a .NET caller uses with this USB I/O library. Four enums are bit
 * flags: device options, a pipe option, info report bits and statistics reset bits. Four more are
 * plain codes: request recipient, request type, device power state and pipe type. The last enum is
 * the table of status codes. The types hold no state and call nothing; callers combine flag
 * members with bitwise OR and compare or switch on the rest.
 */
namespace USBIOCOMLib
{
    /// <summary>
    /// Each option sets one bit (1, 2, 4), so they combine freely; for example, resetting and
    /// unconfiguring on close is 1 | 2 = 3. The type carries no Flags attribute, so ToString on
    /// such a combination yields "3" rather than the member names.
    /// </summary>
    public enum _USBIOCOM_DEVICE_OPTION_FLAGS
    {
        USBIOCOM_RESET_DEVICE_ON_CLOSE = 1,
        USBIOCOM_UNCONFIGURE_ON_CLOSE = 2,
        USBIOCOM_ENABLE_REMOTE_WAKEUP = 4,
    }

    /// <summary>
    /// Holds a single flag at bit 16 (0x00010000 = 65536), so ORing it into an int leaves bits 0
    /// through 15 unchanged.
    /// </summary>
    public enum _USBIOCOM_PIPE_OPTION_FLAGS
    {
        USBIOCOM_SHORT_TRANSFER_OK = 0x00010000,
    }

    /// <summary>
    /// Each report flag is a single bit (bits 4, 5 and 8), so one is tested with a bitwise AND
    /// against a reported value, e.g. (info &amp; 0x20) != 0, and the three can appear together in
    /// one word.
    /// </summary>
    public enum _USBIOCOM_INFO_FLAGS
    {
        USBIOCOM_INFOFLAG_CHECKED_BUILD = 0x00000010,
        USBIOCOM_INFOFLAG_DEMO_VERSION = 0x00000020,
        USBIOCOM_INFOFLAG_LIGHT_VERSION = 0x00000100,
    }

    public enum _USBIOCOM_QUERY_PIPE_STATISTICS_FLAGS
    {
        USBIOCOM_QPS_FLAG_RESET_BYTES_TRANSFERRED = 1,
        USBIOCOM_QPS_FLAG_RESET_REQUESTS_SUCCEEDED = 2,
        USBIOCOM_QPS_FLAG_RESET_REQUESTS_FAILED = 4,
        /// <summary>
        /// Equals 1 | 2 | 4 = 7, the union of the three single-counter flags; other mixes such as 1
        /// | 4 = 5 are valid bit patterns that simply have no member name.
        /// </summary>
        USBIOCOM_QPS_FLAG_RESET_ALL_COUNTERS = (USBIOCOM_QPS_FLAG_RESET_BYTES_TRANSFERRED | USBIOCOM_QPS_FLAG_RESET_REQUESTS_SUCCEEDED | USBIOCOM_QPS_FLAG_RESET_REQUESTS_FAILED),
    }

    /// <summary>
    /// Recipients are sequential codes 0 to 3, not bits: ORing Interface (1) with Endpoint (2)
    /// gives 3, which reads as Other, so exactly one member must be chosen.
    /// </summary>
    public enum _USBIOCOM_REQUEST_RECIPIENT
    {
        USBIOCOM_RecipientDevice = 0,
        USBIOCOM_RecipientInterface = 1,
        USBIOCOM_RecipientEndpoint = 2,
        USBIOCOM_RecipientOther = 3,
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 of a field of this type matches no member.
    /// </summary>
    public enum _USBIOCOM_REQUEST_TYPE
    {
        USBIOCOM_RequestTypeClass = 1,
        USBIOCOM_RequestTypeVendor = 2,
    }
    
    /// <summary>
    /// Only D0 is given a value; C# numbers each following member one higher, so D1 = 1, D2 = 2 and
    /// D3 = 3, and reordering the members would change those numbers.
    /// </summary>
    public enum _USBIOCOM_DEVICE_POWER_STATE
    {
        USBIOCOM_DevicePowerStateD0 = 0,
        USBIOCOM_DevicePowerStateD1,
        USBIOCOM_DevicePowerStateD2,
        USBIOCOM_DevicePowerStateD3,
    }

    /// <summary>
    /// Control is pinned to 0 and the rest follow by implicit increment: Isochronous 1, Bulk 2,
    /// Interrupt 3. Inserting a member in the middle would shift every later value.
    /// </summary>
    public enum _USBIOCOM_PIPE_TYPE
    {
        USBIOCOM_PipeTypeControl = 0,
        USBIOCOM_PipeTypeIsochronous,
        USBIOCOM_PipeTypeBulk,
        USBIOCOM_PipeTypeInterrupt,
    }

    /// <summary>
    /// Status codes are written as unsigned hex literals; each one above int.MaxValue needs
    /// unchecked((int)...) to compile as an int member, and the cast reinterprets its bits as a
    /// negative number. Every member except success has its top bit set, so success is the only
    /// non-negative value in the table.
    /// </summary>
    public enum _USBIOCOM_ERR_CODES
    {
        /// <summary>
        /// Zero is the one success code; every other member is below zero, so a sign test on a
        /// value of this type separates success from the listed failures.
        /// </summary>
        USBIO_ERR_SUCCESS                               = 0x00000000,
        /// <summary>
        /// Worked example: 0xE0000001 is 3758096385 unsigned; subtracting 2^32 gives -536870911,
        /// the int this member holds and the number shown when it is printed as an int.
        /// </summary>
        USBIO_ERR_CRC                                   = unchecked((int)0xE0000001),
        USBIO_ERR_BTSTUFF                               = unchecked((int)0xE0000002),
        USBIO_ERR_DATA_TOGGLE_MISMATCH                  = unchecked((int)0xE0000003),
        USBIO_ERR_STALL_PID                             = unchecked((int)0xE0000004),
        USBIO_ERR_DEV_NOT_RESPONDING                    = unchecked((int)0xE0000005),
        USBIO_ERR_PID_CHECK_FAILURE                     = unchecked((int)0xE0000006),
        USBIO_ERR_UNEXPECTED_PID                        = unchecked((int)0xE0000007),
        USBIO_ERR_DATA_OVERRUN                          = unchecked((int)0xE0000008),
        USBIO_ERR_DATA_UNDERRUN                         = unchecked((int)0xE0000009),
        /// <summary>
        /// The two reserved entries still occupy 0xE000000A and 0xE000000B, so those values resolve
        /// to member names rather than bare numbers.
        /// </summary>
        USBIO_ERR_RESERVED1				                = unchecked((int)0xE000000A),
        USBIO_ERR_RESERVED2				                = unchecked((int)0xE000000B),
        USBIO_ERR_BUFFER_OVERRUN			            = unchecked((int)0xE000000C),
        USBIO_ERR_BUFFER_UNDERRUN                       = unchecked((int)0xE000000D),
        USBIO_ERR_NOT_ACCESSED                          = unchecked((int)0xE000000F),
        USBIO_ERR_FIFO                                  = unchecked((int)0xE0000010),
        USBIO_ERR_XACT_ERROR                            = unchecked((int)0xE0000011),
        USBIO_ERR_BABBLE_DETECTED                       = unchecked((int)0xE0000012),
        USBIO_ERR_DATA_BUFFER_ERROR                     = unchecked((int)0xE0000013),
        USBIO_ERR_ENDPOINT_HALTED                       = unchecked((int)0xE0000030),
        USBIO_ERR_NO_MEMORY                             = unchecked((int)0xE0000100),
        USBIO_ERR_INVALID_URB_FUNCTION                  = unchecked((int)0xE0000200),
        USBIO_ERR_INVALID_PARAMETER                     = unchecked((int)0xE0000300),
        USBIO_ERR_ERROR_BUSY                            = unchecked((int)0xE0000400),
        USBIO_ERR_REQUEST_FAILED                        = unchecked((int)0xE0000500),
        USBIO_ERR_INVALID_PIPE_HANDLE                   = unchecked((int)0xE0000600),
        USBIO_ERR_NO_BANDWIDTH                          = unchecked((int)0xE0000700),
        USBIO_ERR_INTERNAL_HC_ERROR                     = unchecked((int)0xE0000800),
        USBIO_ERR_ERROR_SHORT_TRANSFER                  = unchecked((int)0xE0000900),
        USBIO_ERR_BAD_START_FRAME                       = unchecked((int)0xE0000A00),
        USBIO_ERR_ISOCH_REQUEST_FAILED                  = unchecked((int)0xE0000B00),
        USBIO_ERR_FRAME_CONTROL_OWNED                   = unchecked((int)0xE0000C00),
        USBIO_ERR_FRAME_CONTROL_NOT_OWNED               = unchecked((int)0xE0000D00),
        USBIO_ERR_NOT_SUPPORTED                         = unchecked((int)0xE0000E00),
        USBIO_ERR_INVALID_CONFIGURATION_DESCRIPTOR      = unchecked((int)0xE0000F00),
        USBIO_ERR_INSUFFICIENT_RESOURCES                = unchecked((int)0xE8001000),
        USBIO_ERR_SET_CONFIG_FAILED                     = unchecked((int)0xE0002000),
        USBIO_ERR_USBD_BUFFER_TOO_SMALL                 = unchecked((int)0xE0003000),
        USBIO_ERR_USBD_INTERFACE_NOT_FOUND              = unchecked((int)0xE0004000),
        USBIO_ERR_INVALID_PIPE_FLAGS                    = unchecked((int)0xE0005000),
        USBIO_ERR_USBD_TIMEOUT                          = unchecked((int)0xE0006000),
        USBIO_ERR_DEVICE_GONE                           = unchecked((int)0xE0007000),
        USBIO_ERR_STATUS_NOT_MAPPED                     = unchecked((int)0xE0008000),
        USBIO_ERR_CANCELED                              = unchecked((int)0xE0010000),
        USBIO_ERR_ISO_NOT_ACCESSED_BY_HW                = unchecked((int)0xE0020000),
        USBIO_ERR_ISO_TD_ERROR                          = unchecked((int)0xE0030000),
        USBIO_ERR_ISO_NA_LATE_USBPORT                   = unchecked((int)0xE0040000),
        USBIO_ERR_ISO_NOT_ACCESSED_LATE                 = unchecked((int)0xE0050000),
        /// <summary>
        /// Declaration order differs from numeric order here: this value, 0xE0001000, is smaller
        /// than the 0xE0010000 to 0xE0050000 entries just above it, so code that relies on the
        /// listing order should not assume sorted values.
        /// </summary>
        USBIO_ERR_FAILED				                = unchecked((int)0xE0001000),
        USBIO_ERR_INVALID_INBUFFER                      = unchecked((int)0xE0001001),
        USBIO_ERR_INVALID_OUTBUFFER                     = unchecked((int)0xE0001002),
        USBIO_ERR_OUT_OF_MEMORY                         = unchecked((int)0xE0001003),
        USBIO_ERR_PENDING_REQUESTS                      = unchecked((int)0xE0001004),
        USBIO_ERR_ALREADY_CONFIGURED                    = unchecked((int)0xE0001005),
        USBIO_ERR_NOT_CONFIGURED                        = unchecked((int)0xE0001006),
        USBIO_ERR_OPEN_PIPES                            = unchecked((int)0xE0001007),
        USBIO_ERR_ALREADY_BOUND                         = unchecked((int)0xE0001008),
        USBIO_ERR_NOT_BOUND                             = unchecked((int)0xE0001009),
        USBIO_ERR_DEVICE_NOT_PRESENT                    = unchecked((int)0xE000100A),
        USBIO_ERR_CONTROL_NOT_SUPPORTED                 = unchecked((int)0xE000100B),
        USBIO_ERR_TIMEOUT                               = unchecked((int)0xE000100C),
        USBIO_ERR_INVALID_RECIPIENT                     = unchecked((int)0xE000100D),
        USBIO_ERR_INVALID_TYPE                          = unchecked((int)0xE000100E),
        USBIO_ERR_INVALID_IOCTL                         = unchecked((int)0xE000100F),
        USBIO_ERR_INVALID_DIRECTION                     = unchecked((int)0xE0001010),
        USBIO_ERR_TOO_MUCH_ISO_PACKETS                  = unchecked((int)0xE0001011),
        USBIO_ERR_POOL_EMPTY                            = unchecked((int)0xE0001012),
        USBIO_ERR_PIPE_NOT_FOUND                        = unchecked((int)0xE0001013),
        USBIO_ERR_INVALID_ISO_PACKET                    = unchecked((int)0xE0001014),
        USBIO_ERR_OUT_OF_ADDRESS_SPACE                  = unchecked((int)0xE0001015),
        USBIO_ERR_INTERFACE_NOT_FOUND                   = unchecked((int)0xE0001016),
        USBIO_ERR_INVALID_DEVICE_STATE                  = unchecked((int)0xE0001017),
        USBIO_ERR_INVALID_PARAM                         = unchecked((int)0xE0001018),
        USBIO_ERR_DEMO_EXPIRED                          = unchecked((int)0xE0001019),
        USBIO_ERR_INVALID_POWER_STATE                   = unchecked((int)0xE000101A),
        USBIO_ERR_POWER_DOWN                            = unchecked((int)0xE000101B),
        USBIO_ERR_VERSION_MISMATCH                      = unchecked((int)0xE000101C),
        USBIO_ERR_SET_CONFIGURATION_FAILED              = unchecked((int)0xE000101D),
        USBIO_ERR_ADDITIONAL_EVENT_SIGNALLED            = unchecked((int)0xE000101E),
        USBIO_ERR_INVALID_PROCESS                       = unchecked((int)0xE000101F),
        USBIO_ERR_DEVICE_ACQUIRED                       = unchecked((int)0xE0001020),
        USBIO_ERR_DEVICE_OPENED                         = unchecked((int)0xE0001021),
        USBIO_ERR_VID_RESTRICTION                       = unchecked((int)0xE0001080),
        USBIO_ERR_ISO_RESTRICTION                       = unchecked((int)0xE0001081),
        USBIO_ERR_BULK_RESTRICTION                      = unchecked((int)0xE0001082),
        USBIO_ERR_EP0_RESTRICTION                       = unchecked((int)0xE0001083),
        USBIO_ERR_PIPE_RESTRICTION                      = unchecked((int)0xE0001084),
        USBIO_ERR_PIPE_SIZE_RESTRICTION                 = unchecked((int)0xE0001085),
        USBIO_ERR_CONTROL_RESTRICTION                   = unchecked((int)0xE0001086),
        USBIO_ERR_INTERRUPT_RESTRICTION                 = unchecked((int)0xE0001087),
        USBIO_ERR_DEVICE_NOT_FOUND			            = unchecked((int)0xE0001100),
        USBIO_ERR_DEVICE_NOT_OPEN			            = unchecked((int)0xE0001102),
        USBIO_ERR_NO_SUCH_DEVICE_INSTANCE               = unchecked((int)0xE0001104),
        USBIO_ERR_INVALID_FUNCTION_PARAM                = unchecked((int)0xE0001105),
        USBIO_ERR_LOAD_SETUP_API_FAILED                 = unchecked((int)0xE0001106),
        USBIO_ERR_DEVICE_ALREADY_OPENED                 = unchecked((int)0xE0001107),
        /// <summary>
        /// From here the codes form a separate run, 0xE000A001 upward in steps of one through
        /// 0xE000A011.
        /// </summary>
        USBIO_ERR_NOT_ENUMERATED			            = unchecked((int)0xE000A001),
        USBIO_ERR_TOO_MANY_INTERFACES			        = unchecked((int)0xE000A002),
        USBIO_ERR_NO_INTERFACE				            = unchecked((int)0xE000A003),
        USBIO_ERR_START_THREAD_FAILED			        = unchecked((int)0xE000A004),
        USBIO_ERR_NO_DATA				                = unchecked((int)0xE000A005),
        USBIO_ERR_BUFFER_TOO_SMALL			            = unchecked((int)0xE000A006),
        USBIO_ERR_THREAD_IS_RUNNING			            = unchecked((int)0xE000A007),
        USBIO_ERR_INVALID_PIPE_TYPE			            = unchecked((int)0xE000A008),
        USBIO_ERR_NO_BUFFER			                    = unchecked((int)0xE000A009),
        USBIO_ERR_BUFFER_TOO_LARGE  			        = unchecked((int)0xE000A00A),
        USBIO_ERR_WRITE_NOT_STARTED			            = unchecked((int)0xE000A00B),
        USBIO_ERR_READ_NOT_STARTED			            = unchecked((int)0xE000A00C),
        USBIO_ERR_INVALID_ISO_BUFFER			        = unchecked((int)0xE000A00D),
        USBIO_ERR_STATUS_ARRAY_TOO_SMALL		        = unchecked((int)0xE000A00E),
        USBIO_ERR_INVALID_ARRAY				            = unchecked((int)0xE000A00F),
        USBIO_ERR_DEVICE_ALREADY_OPEN			        = unchecked((int)0xE000A010),
        /// <summary>
        /// Casting an int to this enum succeeds even when no member has that value, so a code
        /// received at run time can be checked with Enum.IsDefined before its name is shown.
        /// </summary>
        USBIO_ERR_ALREADY_CALLED			            = unchecked((int)0xE000A011)
    }
}
