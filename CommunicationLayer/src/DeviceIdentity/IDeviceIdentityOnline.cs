using System;

using CommunicationLayer.CommunicationInterface;

using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;

namespace CommunicationLayer.DeviceIdentity
{
    /// <summary>
    /// Interface for the USB Device Identifier used to connect.
    /// </summary>
    public interface IDeviceIdentityOnline : IDeviceIdentity, IDisposable
    {
        /// <summary>
        /// Used for PC-Box together with RS232 adapter.
        /// </summary>
        ProtocolVersion Rs232ProtocolVersion { get; set; }

        /// <summary>
        /// Used for PC-Box together with RS232 adapter.
        /// </summary>
        bool SendAcknowledgeToDevice { get; set; }

        /// <summary>
        /// Returns the physical connection of a device
        /// is connected or not. In essence it represents the
        /// plugged/unplugged state.
        /// </summary>
        bool IsConnected { get; set; }

        /// <summary>
        /// The communication connected to this device.
        /// </summary>
        Communication Communication { get; set; }

        /// <summary>
        /// Status of VentilationStatus. Only relevant for TREND.vent devices.
        /// </summary>
        VentilationStatus VentilationStatus { get; set; }

        /// <summary>
        /// Useful for evaluating if device is network visible but busy.
        /// True is device is connected and not accessible.
        /// </summary>
        bool IsConnectionOccupied { get; set; }

        /// <summary>
        /// RoomNumber that should be available while communicating with device.
        /// </summary>
        string RoomNumber { get; set; }

        /// <summary>
        /// BedNumber that should be available while communicating with device.
        /// </summary>
        string BedNumber { get; set; }

        /// <summary>
        /// Marks if device connected is using VCP or EOU connection type.
        /// </summary>
        bool IsEthernetOverUsb { get; set; }

    }
}
