using ExchangeData.DeviceIdentity;
using Storage.Breathing;

namespace Storage
{
  /// <summary>
  ///   Given a device identity, the factory will return the FileDescription, which could be use for reading files of a
  ///   specific device.
  /// </summary>
  public static class FileDescriptionFactory
  {
    /// <summary>Given a identity, the respective supported FileDescription will be returned</summary>
    /// <param name="identity"></param>
    /// <returns></returns>
    public static BaseFileDescription GetFileDescription(IDeviceIdentity identity)
    {
      if (identity.DeviceName == DeviceName.Square10)
      {
        return new CswFileDescription();
      }
      // Any device other than Square10 yields null, so callers must handle a missing description.
      return null;
    }
  }
}
