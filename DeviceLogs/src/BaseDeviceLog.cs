using System;
using System.Collections.Generic;
using System.Reflection;
using CommunicationLayer.CommunicationInterface;
using DeviceLogs.Compliance;
using DeviceLogs.Continuous;
using DeviceLogs.Discontinuous;
using DeviceLogs.Statistic;
using ExchangeData.DeviceIdentity;
using ExchangeData.Logs;
using log4net;

namespace DeviceLogs
{
    /// <summary>
    /// The logs of one device session: the four interpreters, fed either by the communication of an
    /// online device (logs read after SynchronizeLogsWithDevice) or by a directory processor that
    /// calls the interpreters itself.
    /// </summary>
    public abstract class BaseDeviceLog
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly List<ReadLogEventArgs> _logEventsForSaving = new List<ReadLogEventArgs>();
        private Communication _communicationInterface;

        protected BaseDeviceLog(IDeviceIdentity deviceIdentity, IContinuous continuous, BaseDiscontinuous discontinuous,
            IStatistic statistic, TlvCompliance compliance)
        {
            DeviceIdentity = deviceIdentity;
            Continuous = continuous;
            Discontinuous = discontinuous;
            Statistic = statistic;
            Compliance = compliance;
        }

        /// <summary>
        /// Raised for every log block received from the device, before it is interpreted.
        /// </summary>
        public event EventHandler<LogEventArgs> LogsReceived;

        public IDeviceIdentity DeviceIdentity { get; }
        public IContinuous Continuous { get; }
        public BaseDiscontinuous Discontinuous { get; }
        public IStatistic Statistic { get; }
        public TlvCompliance Compliance { get; }

        /// <summary>
        /// The log blocks read from the device, kept for saving the session to a file.
        /// </summary>
        public List<ReadLogEventArgs> LogEventsForSaving
        {
            get
            {
                lock (_logEventsForSaving)
                {
                    return new List<ReadLogEventArgs>(_logEventsForSaving);
                }
            }
        }

        /// <summary>
        /// The communication of the online device; the logs it reads are passed to the
        /// interpreters. Null detaches the logs from the device.
        /// </summary>
        public Communication CommunicationInterface
        {
            get { return _communicationInterface; }
            set
            {
                // A closed communication has no events any more.
                if (_communicationInterface?.CommunicationEvents != null)
                {
                    _communicationInterface.CommunicationEvents.LogRead -= On_LogRead;
                }
                _communicationInterface = value;
                if (_communicationInterface != null)
                {
                    _communicationInterface.CommunicationEvents.LogRead += On_LogRead;
                }
            }
        }

        /// <summary>
        /// Reads the logs of the given types from the device over CommunicationInterface.
        /// </summary>
        public abstract void SynchronizeLogsWithDevice(List<LogType> logTypes);

        private void On_LogRead(object sender, ReadLogEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.Bytes != null)
            {
                lock (_logEventsForSaving)
                {
                    _logEventsForSaving.Add(e);
                }
            }

            if (e.LogType == LogType.ContinuousLogs)
            {
                LogsReceived?.Invoke(this, new LogEventArgs(e.LogType));
                Continuous.Interpret(e);
            }
            else if (e.LogType == LogType.DiscontinousLogs)
            {
                LogsReceived?.Invoke(this, new LogEventArgs(e.LogType));
                Discontinuous.Interpret(e);
            }
            else if (e.LogType == LogType.StatisticLogs)
            {
                LogsReceived?.Invoke(this, new LogEventArgs(e.LogType));
                Statistic.Interpret(e);
            }
            else if (e.LogType == LogType.ComplianceLogs)
            {
                LogsReceived?.Invoke(this, new LogEventArgs(e.LogType));
                Compliance.Interpret(e);
            }
            else
            {
                Log.Warn("Logs ohne Interpreter empfangen: " + e);
            }
        }
    }
}
