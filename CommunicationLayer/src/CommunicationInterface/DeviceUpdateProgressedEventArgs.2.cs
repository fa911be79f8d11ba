using System;

using CommunicationLayer.TaskRunner.RciTasks;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// This event can be raised while using the <see cref="Communication.UpdateDevice"/> method.
    /// Only raised in tasks <see cref="RciDeviceUpdateTask"/>.
    /// </summary>
    public sealed class DeviceUpdateProgressedEventArgs:EventArgs
    {
        #region private attributes
        private readonly int _progressInPercent;
        #endregion

        #region  public constructors
        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="progressInPercent">The update progress in percent.</param>
        public DeviceUpdateProgressedEventArgs(int progressInPercent)
        {
            // The value is stored unchecked. Zero means no progress and 100 means done.
            _progressInPercent = progressInPercent;
        }
        #endregion

        #region public operations
        /// <summary>
        /// Returns progress of device update in percent.
        /// Zero is no progress, 100 is done.
        /// </summary>
        public int ProgressInPercent
        {
            get { return _progressInPercent; }
        }
        #endregion
    }
}
