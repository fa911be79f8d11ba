/*
 * Lists the outcomes named for taking device changes, with NoChange as zero.
 */
namespace DomainModel.Parameter
{
    enum TakeDeviceChangeToDomainResult
    {
        NoChange,
        DeviceValueToDomain,
        DeviceValueToDomainUserUndone
    }
}
