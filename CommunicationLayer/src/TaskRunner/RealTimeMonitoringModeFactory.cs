/*
 * Chooses a real-time monitoring mode from the device's group name.
 */
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.TaskRunner
{
    internal static class RealTimeMonitoringModeFactory
    {
        #region methods

        /// <summary>
        /// RealtimeLogger gives Passive, ActiveRealtimeLogger gives PassiveIgnored, and any other
        /// group gives None. deviceIdentity must not be null, since GroupName is read right away.
        /// </summary>
        internal static RealTimeMonitoringMode GetMode(IDeviceIdentity deviceIdentity)
        {
            if (deviceIdentity.GroupName == DeviceGroupName.RealtimeLogger)
            {
                return RealTimeMonitoringMode.Passive;
            }
            if (deviceIdentity.GroupName == DeviceGroupName.ActiveRealtimeLogger)
            {
                return RealTimeMonitoringMode.PassiveIgnored;
            }
            return RealTimeMonitoringMode.None;
        }

        #endregion
    }
}
