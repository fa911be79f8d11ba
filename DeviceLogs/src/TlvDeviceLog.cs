using System.Collections.Generic;
using DeviceLogs.Compliance;
using DeviceLogs.Continuous;
using DeviceLogs.Discontinuous;
using DeviceLogs.Statistic;
using DomainModel;
using ExchangeData.Logs;

namespace DeviceLogs
{
    /// <summary>
    /// The logs of a TLV device or of its card folder and files.
    /// </summary>
    public class TlvDeviceLog : BaseDeviceLog
    {
        public TlvDeviceLog(IDomainModel deviceModel)
            : base(deviceModel.DeviceIdentity, new TlvContinuous(deviceModel.DeviceIdentity), new TlvDeviceDiscontinuous(deviceModel),
                new TlvStatistic(), new TlvCompliance())
        {
        }

        /// <summary>
        /// Asks the device for all files of each log type, one after another; the files arrive
        /// through the LogRead event of the communication.
        /// </summary>
        public override void SynchronizeLogsWithDevice(List<LogType> logTypes)
        {
            if (CommunicationInterface == null)
            {
                Log.Warn("Logs können nicht gelesen werden: keine Verbindung zum Gerät.");
                return;
            }

            foreach (var logType in logTypes)
            {
                CommunicationInterface.ReadLog(new TlvLog(logType, new FirstCallMode(true)));
            }
        }
    }
}
