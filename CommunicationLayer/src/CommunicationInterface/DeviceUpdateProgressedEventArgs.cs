using System;

namespace CommunicationLayer.CommunicationInterface
{
    public sealed class DeviceUpdateProgressedEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Neither value is checked; progressInPercent is passed on as given, so subscribers cannot
        /// rely on it lying between 0 and 100.
        /// </summary>
        public DeviceUpdateProgressedEventArgs(string updatePackName, int progressInPercent)
        {
            _updatePackName = updatePackName;
            _progressInPercent = progressInPercent;
        }

        #endregion

        #region Properties

        public int ProgressInPercent => _progressInPercent;

        public string UpdatePackName => _updatePackName;

        #endregion

        #region Fields

        private readonly string _updatePackName;
        private readonly int _progressInPercent;

        #endregion
    }
}
