using System;

namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// Flags, so one value can combine several connection types. For example, Usb | TcpIp gives
    /// 0x0C.
    /// </summary>
    [Flags]
    public enum ConnectionType
    {
        HddFile   = 0x00000001,
        Rs232 = 0x00000002,
        Usb   = 0x00000004,
        TcpIp = 0x00000008,
        ChangeableDrive = 0x00000010,
    }
}
