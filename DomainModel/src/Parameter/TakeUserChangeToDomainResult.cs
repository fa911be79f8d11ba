/*
 * Lists the outcomes named for taking user changes, with NoChange as zero.
 */
namespace DomainModel.Parameter
{
    enum TakeUserChangeToDomainResult
    {
        NoChange,
        UserValueToDomain,
        UserValueToDomainDeviceUndone
    }
}
