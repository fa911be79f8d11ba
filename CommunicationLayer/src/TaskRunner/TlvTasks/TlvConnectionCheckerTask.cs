using System;
using System.Reflection;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.TlvTransport;
using ExchangeData.Enums;
using ExchangeData.TLV;
using log4net;
using TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    /// <summary>
    /// Reads the device identity to see whether the device still answers. An answer is reported
    /// through Finished with the identity read (or none); a request that cannot be sent through Failed.
    /// </summary>
    internal sealed class TlvConnectionCheckerTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly TlvTaskRunner _curBaseTaskRunner;

        internal TlvConnectionCheckerTask(TlvTaskRunner curBaseTaskRunner)
            : base(curBaseTaskRunner)
        {
            _taskName = TaskName.ConnectionCheck;
            _taskKind = TaskKind.Continuous;
            _curBaseTaskRunner = curBaseTaskRunner;
        }

        internal override void ExecuteTask()
        {
            TransportEventArgs baseAnswer;
            try
            {
                baseAnswer = _curBaseTaskRunner.Transporter.Send(new TlvCommand((ushort) CMDTag.TLV_CMD_TAG_READ_DEVICE_IDENTITY), 5000);
            }
            catch (Exception ex)
            {
                Log.Error("ConnectionChecker: Anfrage konnte nicht gesendet werden.", ex);
                OnTaskFailed(new ExceptionEventArgs(ex));
                return;
            }

            if (baseAnswer is TlvTransportEventArgs tlvAnswer && tlvAnswer.Value is TlvCommand answer)
            {
                var deviceIdentity = new TlvDeviceIdentityOnline(answer, _curBaseTaskRunner.DeviceIdentity);
                // The answer carries the ventilation state (232), which the checker compares with the known one.
                var ventilation = TlvInterpreter.GetTlvPrimitiveValue((ushort)TlvTag.VentilationStatus, answer);
                deviceIdentity.VentilationStatus = ventilation == null || ventilation.Length == 0 ? _curBaseTaskRunner.DeviceIdentity.VentilationStatus
                    : ventilation[0] != 0 ? VentilationStatus.Running : VentilationStatus.Stopped;
                DeviceIdentityDefinitions.VerifyDeviceIdentity(deviceIdentity);
                OnTaskFinished(new DeviceIdentityEventArgs(deviceIdentity));
                return;
            }

            // No identity (e.g. timeout): the checker counts this against its trials.
            Log.Warn("ConnectionChecker: keine Geräteidentität erhalten. " + (baseAnswer as TransportErrorEventArgs)?.Value?.Message);
            OnTaskFinished(new DeviceIdentityEventArgs(null));
        }
    }
}
