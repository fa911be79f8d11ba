using System.Collections.Generic;
using ExchangeData.DeviceIdentity;

namespace ExchangeData.DeviceUpdate
{
    /// <summary>
    /// A firmware update for the devices of one group: the files to send and the devices they fit.
    /// </summary>
    public class DeviceUpdatePack : IDeviceUpdate
    {
        public DeviceUpdatePack(string name, int version, DeviceGroupName deviceGroupName, List<string> deviceNames, List<int> allowedFirmwareVersions, List<DeviceUpdateFile> files)
        {
            Name = name;
            Version = version;
            DeviceGroupName = deviceGroupName;
            DeviceNames = deviceNames;
            AllowedFirmwareVersions = allowedFirmwareVersions;
            Files = files;
        }

        public string Name { get; }

        public int Version { get; }

        public DeviceGroupName DeviceGroupName { get; }

        /// <summary>
        /// Ids of the devices the pack fits.
        /// </summary>
        public List<string> DeviceNames { get; }

        public List<int> AllowedFirmwareVersions { get; }

        public List<DeviceUpdateFile> Files { get; }
    }
}
