using System;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// This event can be raised while using the <see cref="Communication.UpdateDevice"/> method.
    /// </summary>
    public sealed class DeviceUpdatedEventArgs:EventArgs
    {
        #region private attributes
        /// <summary>
        /// False means the update was interrupted or failed.
        /// </summary>
        private readonly bool _deviceUpdated;
        #endregion

        #region  public constructors
        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="deviceUpdated">Return if device has been successfully updated or not.</param>
        public DeviceUpdatedEventArgs(bool deviceUpdated)
        {
            _deviceUpdated = deviceUpdated;
        }
        #endregion

        #region public operations
        /// <summary>
        /// True is device has been successfully updated.<br/>
        /// False if the updated process has been interrupted or failed.
        /// </summary>
        public bool DeviceUpdated
        {
            get { return _deviceUpdated; }
        }
        #endregion
    }
}
