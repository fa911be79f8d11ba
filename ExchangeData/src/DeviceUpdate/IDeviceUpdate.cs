/*
 * Describes an update by name and version, with the device group, device names and firmware
 * versions it lists.
 */
using System.Collections.Generic;
using ExchangeData.DeviceIdentity;

namespace ExchangeData.DeviceUpdate
{
    public interface IDeviceUpdate
    {
        string Name { get; }

        int Version { get; }

        DeviceGroupName DeviceGroupName { get; }

        List<string> DeviceNames { get; }

        List<int> AllowedFirmwareVersions { get; }

    }
}
