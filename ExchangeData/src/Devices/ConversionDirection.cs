/*
 * Names which way a conversion runs: device to domain or back.
 */
using ExchangeData.Logs;
using TLV;

namespace ExchangeData.Devices
{
    internal enum ConversionDirection
    {
        DeviceToDomain,
        DomainToDevice
    }
}
