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
