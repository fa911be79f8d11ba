using System;

using CommunicationLayer.DeviceIdentity;
using ExchangeData.EventArgs;
using ExchangeData.Logs;
using TaldaLix;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// All events for communication can be found here.
    /// </summary>
    public sealed class CommunicationEvents
    {
        #region private attributes

        /// <summary>
        /// <see cref="DeviceIdentityEventArgs"/> 
        /// </summary>
        private EventHandler<DeviceIdentityEventArgs> _deviceIdentityRead;
        /// <summary>
        /// <see cref="ReadParameterEventArgs"/>
        /// </summary>
        private EventHandler<ReadParameterEventArgs> _parameterRead;
        /// <summary>
        /// A parameter in the device has been changed.
        /// See <see cref="DeviceParameterChangedEventArgs"/> for the new value.
        /// </summary>
        private EventHandler<DeviceParameterChangedEventArgs> _deviceParameterChanged;
        /// <summary>
        /// <see cref="SentParameterEventArgs"/>
        /// </summary>
        private EventHandler<SentParameterEventArgs> _parameterSent;
        /// <summary>
        /// <see cref="ReadLogEventArgs"/>
        /// </summary>
        private EventHandler<ReadLogEventArgs> _logRead;
        /// <summary>
        /// <see cref="ReadRtmEventArgs"/>
        /// </summary>
        private EventHandler<ReadRtmEventArgs> _rtmRead;
        /// <summary>
        /// <see cref="DeviceUpdatedEventArgs"/>
        /// </summary>
        private EventHandler<DeviceUpdatedEventArgs> _deviceUpdated;
        /// <summary>
        /// <see cref="DeviceUpdateProgressedEventArgs"/>
        /// </summary>
        private EventHandler<DeviceUpdateProgressedEventArgs> _deviceUpdateProgressed;
        /// <summary>
        /// <see cref="ExceptionEventArgs"/>
        /// </summary>
        private EventHandler<ExceptionEventArgs> _exceptionOccurred;
        /// <summary>
        /// <see cref="DebugEventArgs"/>
        /// </summary>
        private EventHandler<DebugEventArgs> _debugDataReceived;

        /// <summary>
        /// <see cref="ConnectionCheckerEventArgs"/>
        /// </summary>
        private EventHandler<ConnectionCheckerEventArgs> _connectionCheckerNotified;

        /// <summary>
        /// Occupation state of the connection has changed.
        /// </summary>
        private EventHandler<EventArgs<bool>> _connectionCheckerOccupationChanged;

        /// <summary>
        /// <see cref="CommandSucceedEventArgs"/>
        /// </summary>
        private EventHandler<CommandSucceedEventArgs> _deviceDataDeleted;

        /// <summary>
        /// <see cref="CommandSucceedEventArgs"/>
        /// </summary>
        private EventHandler<CommandSucceedEventArgs> _deviceFactoryReset;
        #endregion

        #region public operators
        /// <summary>
        /// <see cref="DeviceIdentityEventArgs"/> 
        /// </summary>
        public event EventHandler<DeviceIdentityEventArgs> DeviceIdentityRead
        {
            // Handlers are stored in a private delegate field so that the internal On methods can
            // raise the event through the Raise extension.
            add { _deviceIdentityRead += value; }
            remove { _deviceIdentityRead -= value; }
        }

        /// <summary>
        /// <see cref="ReadParameterEventArgs"/>
        /// </summary>
        public event EventHandler<ReadParameterEventArgs> ParameterRead
        {
            add { _parameterRead += value; }
            remove { _parameterRead -= value; }
        }

        /// <summary>
        /// A parameter in the device has been changed.
        /// See <see cref="DeviceParameterChangedEventArgs"/> for the new value.
        /// </summary>
        public event EventHandler<DeviceParameterChangedEventArgs> DeviceParameterChanged
        {
            add { _deviceParameterChanged += value; }
            remove { _deviceParameterChanged -= value; }
        }

        /// <summary>
        /// <see cref="SentParameterEventArgs"/>
        /// </summary>
        public event EventHandler<SentParameterEventArgs> ParameterSent
        {
            add { _parameterSent += value; }
            remove { _parameterSent -= value; }
        }

        /// <summary>
        /// <see cref="ReadLogEventArgs"/>
        /// </summary>
        public event EventHandler<ReadLogEventArgs> LogRead
        {
            add { _logRead += value; }
            remove { _logRead -= value; }
        }

        /// <summary>
        /// <see cref="LogEventArgs"/>
        /// </summary>
        public event EventHandler<LogEventArgs> LogSequenceRead;

        /// <summary>
        /// <see cref="ReadRtmEventArgs"/>
        /// </summary>
        public event EventHandler<ReadRtmEventArgs> RtmRead
        {
            add { _rtmRead += value; }
            remove { _rtmRead -= value; }
        }

        /// <summary>
        /// <see cref="DeviceUpdatedEventArgs"/>
        /// </summary>
        public event EventHandler<DeviceUpdatedEventArgs> DeviceUpdated
        {
            add { _deviceUpdated += value; }
            remove { _deviceUpdated -= value; }
        }

        /// <summary>
        /// <see cref="DeviceUpdateProgressedEventArgs"/>
        /// </summary>
        public event EventHandler<DeviceUpdateProgressedEventArgs> DeviceUpdateProgressed
        {
            add { _deviceUpdateProgressed += value; }
            remove { _deviceUpdateProgressed -= value; }
        }

        /// <summary>
        /// <see cref="ExceptionEventArgs"/>
        /// </summary>
        public event EventHandler<ExceptionEventArgs> ExceptionOccurred
        {
            add { _exceptionOccurred += value; }
            remove { _exceptionOccurred -= value; }
        }

        /// <summary>
        /// <see cref="DebugEventArgs"/>
        /// </summary>
        public event EventHandler<DebugEventArgs> DebugDataReceived
        {
            add { _debugDataReceived += value; }
            remove { _debugDataReceived -= value; }
        }

        /// <summary>
        /// <see cref="ConnectionCheckerEventArgs"/>
        /// </summary>
        public event EventHandler<ConnectionCheckerEventArgs> ConnectionCheckerNotified
        {
            add { _connectionCheckerNotified += value; }
            remove { _connectionCheckerNotified -= value; }
        }

        /// <summary>
        /// Connection lost. Also triggers even if the Communication connection has been disposed.
        /// </summary>
        public event EventHandler<IDeviceIdentityOnline> ConnectionLost;

        /// <summary>
        /// Occupation state of the connection has changed.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ConnectionCheckerOccupationChanged
        {
            add { _connectionCheckerOccupationChanged += value; }
            remove { _connectionCheckerOccupationChanged -= value; }
        }

        /// <summary>
        /// <see cref="CommandSucceedEventArgs"/>
        /// </summary>
        public event EventHandler<CommandSucceedEventArgs> DeviceDataDeleted
        {
            add { _deviceDataDeleted += value; }
            remove { _deviceDataDeleted -= value; }
        }

        /// <summary>
        /// <see cref="CommandSucceedEventArgs"/>
        /// </summary>
        public event EventHandler<CommandSucceedEventArgs> DeviceFactoryReset
        {
            add { _deviceFactoryReset += value; }
            remove { _deviceFactoryReset -= value; }
        }

        #endregion

        #region public attributes

        #endregion

        #region public operations
        #endregion

        #region internal operations
        /// <summary>
        /// Is raised when the device identity is read from the device.
        /// </summary>
        internal void OnDeviceIdentityRead(DeviceIdentityEventArgs deviceIdentityEventArgs)
        {
            // Raise is called directly on a field that may be null when nobody has subscribed, so
            // its behaviour with no handlers depends on the Raise extension.
            _deviceIdentityRead.Raise(this, deviceIdentityEventArgs);
        }

        /// <summary>
        /// Is raised when device parameter are read from the device.
        /// </summary>
        /// <param name="readParameterEventArgs">New parameters read from device.</param>
        internal void OnParameterRead(ReadParameterEventArgs readParameterEventArgs)
        {
            _parameterRead.Raise(this, readParameterEventArgs);
        }

        /// <summary>
        /// A parameter was changed in the device.
        /// The changes are not yet set in the RehaDatabase, but the
        /// device confirmed the change to the host.
        /// </summary>
        /// <param name="deviceParameterChangedEventArgs">The changed parameters.</param>
        internal void OnDeviceParameterChanged(DeviceParameterChangedEventArgs deviceParameterChangedEventArgs)
        {
            _deviceParameterChanged.Raise(this, deviceParameterChangedEventArgs);
        }

        /// <summary>
        /// After attempting to send parameters to device, this event is raised.
        /// This can be either in one answer or in several sequences.
        /// For each sequence the information, if the send attempts were successful, 
        /// and which parameters were changed by this particular sequence, is stored 
        /// at this event.
        /// </summary>
        /// <param name="sentParameterEventArgs">Event information for send parameters event.</param>
        internal void OnParameterSend(SentParameterEventArgs sentParameterEventArgs)
        {
            _parameterSent.Raise(this, sentParameterEventArgs);
        }

        /// <summary>
        /// Is raised when logs are read from the device.
        /// </summary>
        /// <param name="readLogArgs">New logs read from device.</param>
        internal void OnLogRead(ReadLogEventArgs readLogArgs)
        {
            _logRead.Raise(this, readLogArgs);
        }

        /// <summary>
        /// Internally used for testing of sequence logs.
        /// </summary>
        /// <param name="readLogSequenceArgs">The log sequence read.</param>
        internal void OnLogSequenceRead(LogEventArgs readLogSequenceArgs)
        {
            // This event has no private backing field, so it is raised with a null-conditional
            // invoke; with no subscriber nothing happens.
            LogSequenceRead?.Invoke(this, readLogSequenceArgs);
        }

        /// <summary>
        /// Is raised when realtime parameters (rtm) are read from the device.
        /// </summary>
        /// <param name="readRtmEventArgs">New rtm read from device.</param>
        internal void OnRtmRead(ReadRtmEventArgs readRtmEventArgs)
        {
            _rtmRead.Raise(this, readRtmEventArgs);
        }
        /// <summary>
        /// Is raised when the update to the device is finished
        /// </summary>
        /// <param name="deviceUpdatedEventArgs">The update state</param>
        internal void OnDeviceUpdated(DeviceUpdatedEventArgs deviceUpdatedEventArgs)
        {
            _deviceUpdated.Raise(this, deviceUpdatedEventArgs);
        }

        /// <summary>
        /// Is raised when the update to the device has progressed.
        /// </summary>
        /// <param name="deviceUpdateProgressedEventArgs">The update progress in percent</param>
        internal void OnDeviceUpdateProgressed(DeviceUpdateProgressedEventArgs deviceUpdateProgressedEventArgs)
        {
            _deviceUpdateProgressed.Raise(this, deviceUpdateProgressedEventArgs);
        }

        /// <summary>
        /// An exception has been recognized by the communication.
        /// The Communication might not work properly after that raising it!
        /// Raised by ConnectionChecker if an exception has been recognized
        /// and by the update task (if the CommunicationInterface.Update
        /// method has been used for updating).
        /// </summary>
        /// <param name="exceptionEventArgs">The exception information</param>
        internal void OnExceptionOccurred(ExceptionEventArgs exceptionEventArgs)
        {
            _exceptionOccurred.Raise(this, exceptionEventArgs);
        }

        /// <summary>
        /// Is raised when debug data is received. Determined by raw data characteristics.
        /// </summary>
        /// <param name="debugDataReceived">The debug data</param>
        internal void OnDebugDataReceived(DebugEventArgs debugDataReceived)
        {
            _debugDataReceived.Raise(this, debugDataReceived);
        }

        /// <summary>
        /// Is raised when the ConnectionChecker has checked the connection to the device.
        /// </summary>
        /// <param name="connectionCheckerNotified">The connection checker information</param>
        internal void OnConnectionCheckerNotified(ConnectionCheckerEventArgs connectionCheckerNotified)
        {
            _connectionCheckerNotified.Raise(this, connectionCheckerNotified);
        }

        /// <summary>
        /// Is raised when the ConnectionChecker notices a Connectionloss.
        /// </summary>
        /// <param name="senderObject">The sender object.</param>
        /// <param name="deviceIdentity">The device identity.</param>
        internal void OnConnectionLost(object senderObject, IDeviceIdentityOnline deviceIdentity)
        {
            // Communication connection is either closed or disposed, so set it unconnected here.
            deviceIdentity.IsConnected = false;
            // IsConnected is cleared before subscribers run, so a handler that inspects the
            // identity already sees it as unconnected. The sender is passed through from the
            // caller rather than being this events object.
            ConnectionLost?.Invoke(senderObject, deviceIdentity);
        }

        /// <summary>
        /// Is raised when the ConnectionChecker has checked the connection to the device occupation state.
        /// </summary>
        /// <param name="connectionCheckerNotified">The occupation state</param>
        internal void OnConnectionCheckerOccupationChanged(EventArgs<bool> connectionCheckerNotified)
        {
            // The bool in the event args carries the new occupation state.
            _connectionCheckerOccupationChanged.Raise(this, connectionCheckerNotified);
        }


        /// <summary>
        ///  Is raised when the device data was deleted.
        /// </summary>
        /// <param name="deviceDeletedEventArgs">The command state</param>
        internal void OnDeviceDataDeleted(CommandSucceedEventArgs deviceDeletedEventArgs)
        {
            _deviceDataDeleted.Raise(this, deviceDeletedEventArgs);
        }

        /// <summary>
        ///  Is raised when the device was sucessfully reset to factory settings.
        /// </summary>
        /// <param name="factoryResetEventArgs">The command state</param>
        internal void OnFactoryReset(CommandSucceedEventArgs factoryResetEventArgs)
        {
            _deviceFactoryReset.Raise(this, factoryResetEventArgs);
        }
        #endregion

        #region private operations
        #endregion

        #region private attributes
        #endregion
    }
}
