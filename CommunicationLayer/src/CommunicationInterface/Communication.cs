using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.TaskRunner;
using CommunicationLayer.TaskRunner.TlvTasks;

using ExchangeData.DeviceIdentity;
using ExchangeData.DeviceUpdate;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;
using ExchangeData.TLV;

using log4net;

using Microsoft.Win32.SafeHandles;

using TLV;

namespace CommunicationLayer.CommunicationInterface
{
    #region public enums

    /// <summary>
    /// Describes  the state the ConnectionChecker is in. 
    /// </summary>
    public enum StartConnectionCheck
    {
        /// <summary>True.</summary>
        True,
        /// <summary>False.</summary>
        False
    }

    #endregion

    /// <summary>
    /// This provides a user interface for communicating with a device (APM and TREND.vent).
    /// com.Open(deviceIdentity) opens a device and after that all methods can be used for
    /// sending data to the opened device.
    /// </summary>
    public sealed class Communication:IDisposable
    {
        #region private attributes

        /// <summary>
        /// The logger is named after the declaring type, which is taken through reflection, so the
        /// name stays correct if the class is renamed.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private BaseTaskRunner _baseTaskRunner;
        /// <summary>
        /// The lock object is static, so every Communication instance shares it when reading or
        /// writing its own closed flag.
        /// </summary>
        private static readonly object LockClosed = new object();
        private bool _closed;
        /// <summary>
        /// The handle wraps a zero pointer and owns it. The only place it is released is
        /// Dispose(true).
        /// </summary>
        private readonly SafeHandle _handle = new SafeFileHandle(IntPtr.Zero, true);
        private bool _disposed;
        /// <summary>
        ///  Starts the task that cyclically checks the communication.
        /// </summary>
        private ConnectionChecker _connectionChecker;
        #endregion

        #region public operators
        #endregion

        #region public attributes

        /// <summary>
        /// Returns the device identity associated with this communication.
        /// </summary>
        public IDeviceIdentityOnline DeviceIdentity { get; private set; }

        /// <summary>
        /// A list of events, which are raised after processing certain commands.
        /// </summary>
        public CommunicationEvents CommunicationEvents { get; private set; }

        /// <summary>
        /// Provides information, if the communication is open or closed.
        /// </summary>
        public bool Closed
        {
            get { lock(LockClosed) return _closed;}
            private set { lock(LockClosed) _closed = value;}
        }
        #endregion

        #region public operations
        #endregion

        #region internal operations

        /// <summary>
        /// Constructor. Only this class is allowed to create this class.
        /// </summary>
        /// <param name="baseTaskRunner"><see cref="BaseTaskRunner"/></param>
        /// <param name="deviceIdentity">A device identity.</param>
        /// <param name="communicationEvents">The events raised by this communication.</param>
        /// <param name="runConnectionCheck">Tells if the connection checker is started right away.</param>
        internal Communication(
            BaseTaskRunner baseTaskRunner,
            IDeviceIdentityOnline deviceIdentity,
            CommunicationEvents communicationEvents,
            StartConnectionCheck runConnectionCheck = StartConnectionCheck.True)
        {
            _baseTaskRunner = baseTaskRunner;
            DeviceIdentity = deviceIdentity;
            CommunicationEvents = communicationEvents;
            // UsbOnly connections get the USB checker subclass, and every other connection type
            // gets the base checker. Both work against the same task runner and events object.
            _connectionChecker = (deviceIdentity.ConnectionType == ConnectionType.UsbOnly) ? new UsbConnectionChecker(_baseTaskRunner, communicationEvents, this) : new ConnectionChecker(_baseTaskRunner, CommunicationEvents, this);
            // When StartConnectionCheck.False is passed, no one watches the link until
            // StartConnectionChecker is called.
            if(runConnectionCheck == StartConnectionCheck.True)
            {
                _connectionChecker.Start();
            }
        }
        #endregion

        #region addtional public operation

        /// <summary>
        /// Starts the task that cyclically checks the connection. Normally this is auto-started.
        /// Use this method after stopping the ConnectionChecker via the CommunicationEvents or
        /// the Variante parameter in the contructor.
        /// </summary>
        public void StartConnectionChecker()
        {
            // The Running guard prevents a second checker task from being queued on top of one
            // that is already running.
            if (!_connectionChecker.Running)
            {
                _connectionChecker.Start();
            }
        }

        /// <summary>
        /// Requests detailed device identify properties from device.
        /// The device indentity must normally not be read again,
        /// because it is read after the connection has been established
        /// and stored in the Device Identity. So doesn't use
        /// this method  unless you know exactly what you are doing!
        /// </summary>
        public void ReadDeviceIdentity()
        {
            // After Close the task runner is null, so each request quietly does nothing instead of
            // throwing.
            if(_baseTaskRunner?.TaskCreator != null)
            {
                var readDeviceIdentity = _baseTaskRunner.TaskCreator.GetReadDeviceIdentityTask();
                // The event args are cast with 'as', so args of an unexpected type reach
                // subscribers as null.
                readDeviceIdentity.Finished += (sender, args) => CommunicationEvents.OnDeviceIdentityRead(args as DeviceIdentityEventArgs);
                _baseTaskRunner.AddTask(readDeviceIdentity);
            }
        }

        /// <summary>
        /// Start ventilation. Only possible for continuous and home ventilator.
        /// </summary>
        public void StartVentilation()
        {
            _baseTaskRunner?.StartVentilation();
        }

        /// <summary>
        /// Stop ventilation. Only possible for continuous and home ventilator.
        /// </summary>
        public void StopVentilation()
        {
            _baseTaskRunner?.StopVentilation();
        }

        /// <summary>
        /// Delete device data.
        /// </summary>
        public void DeleteDeviceMemory()
        {
            // Unlike the other requests, this method has no null check on the task runner. Calling
            // it after Close throws a NullReferenceException.
            var readDeviceIdentity = _baseTaskRunner.TaskCreator.GetDeleteDeviceMemoryTask();
            readDeviceIdentity.Finished += (sender, args) => CommunicationEvents.OnDeviceDataDeleted(args as CommandSucceedEventArgs);
            _baseTaskRunner.AddTask(readDeviceIdentity);
        }

        /// <summary>
        /// Reset the device to factory settings. Raises the <see cref="CommunicationEvents.DeviceFactoryReset"/> event
        /// with <see cref="CommandSucceedEventArgs"/>.
        /// </summary>
        public void ResetToFactorySettings()
        {
            // This method also has no null check on the task runner, so it throws if called after
            // Close.
            var readDeviceIdentity = _baseTaskRunner.TaskCreator.GetSetFactorySettingsTask();
            readDeviceIdentity.Finished += (sender, args) => CommunicationEvents.OnFactoryReset(args as CommandSucceedEventArgs);
            _baseTaskRunner.AddTask(readDeviceIdentity);
        }

        /// <summary>
        /// Reads parameters from the device. Raises the <see cref="ReadParameterEventArgs"/> being thrown.
        /// </summary>
        public void ReadParameters(List<DataName> parameters)
        {
            if(_baseTaskRunner?.TaskCreator != null)
            {
                var readParameter = _baseTaskRunner.TaskCreator.GetReadParameterTask(parameters);
                readParameter.Finished += (sender, args) => CommunicationEvents.OnParameterRead(args as ReadParameterEventArgs);
                _baseTaskRunner.AddTask(readParameter);
            }
        }

        /// <summary>
        /// Sends device parameters.  Raises the <see cref="SentParameterEventArgs"/> being thrown.
        /// See <see cref="SentParameterEventArgs"/> for a list of exceptions.
        /// </summary>
        /// <param name="parameters">Parameters to be transfered.</param>
        /// <param name="tlvCommand">Optional tlv command used for sending.</param>
        public void SendParameters(Dictionary<DataName, Data> parameters, TlvTag? tlvCommand = null)
        {
            if (_baseTaskRunner?.TaskCreator != null)
            {
                var setDevice = _baseTaskRunner.TaskCreator.GetSendParameterTask(parameters, tlvCommand);
                setDevice.Finished += (sender, args) => CommunicationEvents.OnParameterSend(args as SentParameterEventArgs);
                _baseTaskRunner.AddTask(setDevice);
            }
        }

        /// <summary>
        /// Starts real time monitoring. It is cyclically polled from the
        /// device. The device does not need to be set into a special state.
        /// Raises the <see cref="ReadParameterEventArgs"/> being thrown.
        /// </summary>
        public void StartRealtimeMonitoring()
        {
            _baseTaskRunner?.StartRealtimeMonitoring();
        }

        /// <summary>
        /// Stop the real time monitoring task.
        /// </summary>
        public void StopRealtimeMonitoring()
        {
            _baseTaskRunner?.StopRealtimeMonitoring();
        }

        /// <summary>
        /// Read HOL log.
        /// </summary>
        /// <param name="log">Log to be read</param>
        public void ReadLog(BaseLog log)
        {
            if(_baseTaskRunner?.TaskCreator != null)
            {
                var readLog = _baseTaskRunner.TaskCreator.GetReadLogTask(log);
                readLog.Finished += (sender, args) => CommunicationEvents.OnLogRead(args as ReadLogEventArgs);
                _baseTaskRunner.AddTask(readLog);
            }
        }

        /// <summary>
        /// Sends a device update.
        /// </summary>
        /// <param name="deviceUpdatePack">Entire data for the device firmware update.</param>
        public void UpdateDevice(DeviceUpdatePack deviceUpdatePack)
        {
            if(_baseTaskRunner?.TaskCreator != null)
            {
                var deviceUpdate = _baseTaskRunner.TaskCreator.GetUpdateDeviceTask(deviceUpdatePack);
                deviceUpdate.Finished += (sender, args) => CommunicationEvents.OnDeviceUpdated(args as DeviceUpdatedEventArgs);
                _baseTaskRunner.AddTask(deviceUpdate);
            }
        }

        /// <summary>
        /// Stops all continuous tasks.
        /// </summary>
        public void StopContinuousTasks()
        {
            // The TaskCreator check only serves as a guard that the runner is still there. The
            // stop itself goes through the runner.
            if(_baseTaskRunner?.TaskCreator != null)
            {
                _baseTaskRunner.StopAllContinuousTasks();
            }
        }

        /// <summary>
        /// Restart continuous tasks after they have been stopped using <see cref="StopContinuousTasks"/>.
        /// </summary>
        public void RestartContinuousTasks()
        {
            if(_baseTaskRunner?.TaskCreator != null)
            {
                _baseTaskRunner.RestartContinuousTasks();
            }
        }

        /// <summary>
        /// Entry point for manual debugging only.
        /// Raises the <see cref="DebugEventArgs"/> being thrown.
        /// </summary>
        public void Debug(byte[] debugData)
        {
            if(_baseTaskRunner?.TaskCreator != null)
            {
                var debug = _baseTaskRunner.TaskCreator.GetDebugTask(debugData);
                debug.Finished += (sender, args) => CommunicationEvents.OnDebugDataReceived(args as DebugEventArgs);
                _baseTaskRunner.AddTask(debug);
            }
        }
        #endregion

        /// <summary>
        /// <see cref="IDisposable.Dispose()" />
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposes actual object.
        /// <see cref="IDisposable.Dispose()" />
        /// </summary>
        public void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, which makes disposal idempotent.
            if(_disposed)
            {
                return;
            }

            if(disposing)
            {
                Close();
                _handle.Dispose();
            }

            // Note disposing has been done.
            _disposed = true;
        }


        /// <summary>
        /// Attempts to restart communication. If it fails a new device
        /// needs to be found through device search.
        /// </summary>
        /// <returns>True is communication restart was successful.</returns>
        public bool RestartCommunication()
        {
            var success = _baseTaskRunner.Restart();
            // After a successful restart only TrendVent devices get real-time monitoring started
            // again. Other device groups have to start it themselves.
            if(success && DeviceIdentity.GroupName == DeviceGroupName.TrendVent)
            {
                StartRealtimeMonitoring();
            }
            return success;
        }

        /// <summary>
        /// Closes all Threads of this communication and thus
        /// closes the communication.
        /// </summary>
        public void Close()
        {
            // A second call to Close returns here, so the checker and runner are not stopped
            // twice.
            if(Closed)
            {
                return;
            }
            Log.Warn("Communication wird geschlossen.");
            // The checker is stopped before the runner is closed, because Stop goes through the
            // runner to remove the connection-check task.
            _connectionChecker?.Stop();
            _connectionChecker = null;
            _baseTaskRunner?.Close();
            _baseTaskRunner = null;
            DeviceIdentity = null;
            Closed = true;
            // The events object is set to null once closing is done, so a task that finishes late
            // and calls back through CommunicationEvents would dereference null.
            CommunicationEvents = null;
            Dispose();
        }
        
    }
}
