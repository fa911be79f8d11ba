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
        // Names the other parts use
        Ble = 0x20,
        BmpFile = 0x40,
        OFFLINE = 0x400,
        OpticalLink = 0x800,
        RsStandard = 0x4000,
        SIMULATION = 0x8000,
        VirtualPrinter = 0x40000,
        WiFi = 0x80000,
        // Other names of the members above
        // The three online connections that MainView reads: network, USB and serial port.
        Bluetooth = TcpIp,
        HS = Usb,
        RSPP = Rs232,
        // The same three connections in Save as.
        PlugNPlug = TcpIp,
        HTC2002UsbConnection = Usb,
        HTC2002PciConnection = Rs232,
        // The feed line's memory card symbol and text.
        TcpIpServer = ChangeableDrive,
        CommTcpIp = TcpIp,
        CrestronAdvertising = TcpIp,
        Directory = ChangeableDrive,
        Drive = ChangeableDrive,
        Ethernet = TcpIp,
        File = HddFile,
        Tlv = ChangeableDrive,
        TlvFile = ChangeableDrive,
        TlvSdCard = ChangeableDrive,
        USB = Usb,
        UsbHid = Usb,
        UsbOnly = Usb,
        UsbStorage = ChangeableDrive,
        Wlan = TcpIp,
        newUsb = Usb
    }
}
