using System;

using CommunicationLayer.DeviceIdentity;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// This class provides information for a ConnectionChecker event.
    /// </summary>
    public sealed class ConnectionCheckerEventArgs : EventArgs
    {
        #region public attributes

        /// <summary>
        /// The device indentity of the device is it has been changed in the Connection Checker.
        /// </summary>
        public IDeviceIdentityOnline DeviceIdentity { get; }

        /// <summary>
        /// What is the message of the connection checker is going to tell the user?
        /// </summary>
        public ConnectionCheckerMessage CheckerMessage { get; }
        #endregion

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public ConnectionCheckerEventArgs(IDeviceIdentityOnline deviceIdentity, ConnectionCheckerMessage checkerMessage)
        {
            // For DeviceChanged this is the identity of the newly seen device, not the one
            // originally opened.
            DeviceIdentity = deviceIdentity;
            CheckerMessage = checkerMessage;
        }
    }
}

namespace CommunicationLayer
{
    /// <summary>
    /// The errors which can be reported.
    /// </summary>
    public enum ConnectionCheckerMessage
    {
        /// <summary>
        /// The reason for the connection checker event is a device has been changed.<br/>
        /// <see cref="CommunicationInterface.ConnectionCheckerEventArgs.DeviceIdentity"/> holds the new device identity.
        /// </summary>
        DeviceChanged,
        /// <summary>
        /// The reason for the connection checker event is that the ventilation status
        /// has been changed.<br/>
        /// <see cref="CommunicationInterface.ConnectionCheckerEventArgs.DeviceIdentity"/> holds the new ventilation status.
        /// </summary>
        VentilationStatusChanged,
        /// <summary>
        /// The reason for the connection checker event is that device has been disconnected.<br/>
        /// <see cref="CommunicationInterface.ConnectionCheckerEventArgs.DeviceIdentity"/> holds the device identity of the disconnected device.
        /// </summary>
        DeviceRemoved,
    }
}
