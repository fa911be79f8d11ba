/*
 * Codes 0 to 3 report success variants, and 15 to 30 run consecutively from CommandNotExecuted, so
 * 4 to 14 name no member. UnknownError is 65535, and Ok, Pending and NoMoreFiles only alias
 * existing values.
 */
namespace ExchangeData.TLV
{
    public enum ApplicationReturnCode
    {
        OK,
        OK_AnswerFollowsInBurstTransfer,
        OK_Wait,
        OK_ParameterSetComplete = 3,
        CommandNotExecuted = 15,
        CommandUnknown,
        ParameterSetIncomplete,
        ParameterSetInplausible,
        ParameterSetUnknown,
        NotImplemented,
        WrongCommandSequenc,
        CRCError,
        SerialNumberAlreadySet,
        DeviceBusy,
        FileNotFound,
        UniversalError,
        DataNotPressent,
        WrongSender,
        TLV_Error,
        PermissionDenied,
        UnknownError = ushort.MaxValue,
        Ok = OK,
        Pending = OK_Wait,
        NoMoreFiles = DataNotPressent
    }
}
