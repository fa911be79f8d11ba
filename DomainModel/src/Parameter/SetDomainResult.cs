/*
 * Lists the outcomes named for setting a domain value, with NoChange as zero.
 */
namespace DomainModel.Parameter
{
    enum SetDomainResult
    {
        NoChange,
        ValueChanged,
        ValueChangedUserUndone,
        ValueChangedUserChanged,
        ValueChangedDeviceUndone,
        ValueChangedOtherUndone,
        ValueChangedUserChangedDeviceUndone
    }
}
