using System;

namespace CommunicationLayer.CommunicationInterface
{
    public sealed class DeviceParameterChangedEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Without an argument OptionalMessage is null, not empty: this assignment always replaces
        /// the field's initial value.
        /// </summary>
        public DeviceParameterChangedEventArgs(string optionalMessage = null)
        {
            _optionalMessage = optionalMessage;
        }

        #endregion

        #region Properties

        public string OptionalMessage => _optionalMessage;

        #endregion

        #region Fields

        private string _optionalMessage = string.Empty;

        #endregion
    }
}
