/*
 * Decides whether a device is supported: an identity allowed to communicate always is, and
 * otherwise only an ITlvDeviceIdentity can qualify, by connection type, group and firmware
 * version.
 */
using ExchangeData.DeviceIdentity;

namespace easySET
{
    static class DeviceSupportChecker
    {
        internal static DeviceSupport CheckDeviceSupport(IDeviceIdentity deviceIdentity)
        {
            if (deviceIdentity.CommunicationIsAllowed)
            {
                return DeviceSupport.Yes;
            }            

            ITlvDeviceIdentity tlvIdentity = deviceIdentity as ITlvDeviceIdentity;

            if (tlvIdentity != null)
            {
                // USB or optical link: supported unless the group is HDx_CPAP with firmware below
                // 1010, so firmware 1009 yields NoFirmwareSupport.
                if (tlvIdentity.ConnectionType == ConnectionType.Usb || deviceIdentity.ConnectionType == ConnectionType.OpticalLink)
                {
                    if (tlvIdentity.GroupName == DeviceGroupName.HDx_CPAP && tlvIdentity.FirmwareVersion < 1010)
                    {
                        return DeviceSupport.NoFirmwareSupport;
                    }

                    return DeviceSupport.Yes;
                }

                // Other links: Xeti_CPAP below 3005 needs newer firmware, while Xeti_CPAP at 3005
                // or above still ends as NotSupported.
                if (tlvIdentity.GroupName == DeviceGroupName.Xeti_CPAP && tlvIdentity.FirmwareVersion < 3005)
                {
                    return DeviceSupport.NoFirmwareSupport;
                }
            }            

            return DeviceSupport.NotSupported;
        }
    }
}
