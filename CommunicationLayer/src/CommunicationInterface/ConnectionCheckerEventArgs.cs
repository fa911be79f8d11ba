using System;
using CommunicationLayer.DeviceIdentity;

namespace CommunicationLayer.CommunicationInterface
{
    public sealed class ConnectionCheckerEventArgs : EventArgs
    {
        #region Constructor

        public ConnectionCheckerEventArgs(IDeviceIdentityOnline deviceIdentity, ConnectionCheckerMessage message)
        {
            _deviceIdentity = deviceIdentity;
            _message = message;
        }

        #endregion

        #region Properties

        public ConnectionCheckerMessage Message => _message;

        public IDeviceIdentityOnline DeviceIdentity => _deviceIdentity;

        #endregion
        
        #region Fields

        private IDeviceIdentityOnline _deviceIdentity;
        private ConnectionCheckerMessage _message;

        #endregion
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
        /// <summary>
        /// The device still answers the connection checker; <see cref="CommunicationInterface.ConnectionCheckerEventArgs.DeviceIdentity"/>
        /// holds its current ventilation status (raised as <see cref="VentilationStatusChanged"/>).
        /// </summary>
        ConnectionToDeviceAlive = VentilationStatusChanged,
    }
}
