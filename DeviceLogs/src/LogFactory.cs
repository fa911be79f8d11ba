using DomainModel;
using ExchangeData.DeviceIdentity;

namespace DeviceLogs
{
    public static class LogFactory
    {
        /// <summary>
        /// The log interpreters for the device of the model; null for a device without TLV logs.
        /// </summary>
        public static BaseDeviceLog CreateInterpreter(IDomainModel deviceModel)
        {
            if (deviceModel?.DeviceIdentity is ITlvDeviceIdentity)
            {
                return new TlvDeviceLog(deviceModel);
            }
            return null;
        }
    }
}
