using System.Reflection;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using CommunicationLayer.TlvTransport;
using ExchangeData.TLV;
using log4net;
using TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    /// <summary>
    /// One-time task that reads the device identity over TLV and reports it through OnTaskFinished,
    /// or throws when no TLV answer arrives.
    /// </summary>
    internal sealed class TlvDeviceIdentityReadTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly TlvTaskRunner _curBaseTaskRunner;

        internal TlvDeviceIdentityReadTask(TlvTaskRunner curBaseTaskRunner)
            : base(curBaseTaskRunner)
        {
            _taskName = TaskName.ReadDeviceIdentity;
            _taskKind = TaskKind.OneTime;
            _curBaseTaskRunner = curBaseTaskRunner;
        }


        internal override void ExecuteTask()
        {
            GetDeviceIdentity();
        }


        /// <summary>
        /// Liest die TLV-Identität des Gerätes aus.
        /// </summary>
        private void GetDeviceIdentity()
        {
            Log.Debug("# # # Lese die Geräteidentität vom Gerät. TLV-Command-Tag: " +
                      (TlvTag) CMDTag.TLV_CMD_TAG_READ_DEVICE_IDENTITY + " " +
                      ((ushort) CMDTag.TLV_CMD_TAG_READ_DEVICE_IDENTITY).ToString("X4") + " # # #");


            // Blocks for up to the 5000 passed to Send; the type of the result decides between
            // success and the error path below.
            TransportEventArgs baseAnswer =
                _curBaseTaskRunner.Transporter.Send(new TlvCommand((ushort) CMDTag.TLV_CMD_TAG_READ_DEVICE_IDENTITY), 5000);


            if (baseAnswer is TlvTransportEventArgs)
            {
                // Any TLV answer counts as success and is combined with the runner's current
                // DeviceIdentity; a Value that is not a TlvCommand is passed on as null.
                OnTaskFinished(new DeviceIdentityEventArgs(new TlvDeviceIdentityOnline(baseAnswer.Value as TlvCommand,_curBaseTaskRunner.DeviceIdentity)));
            }
            else
            {
                // A transport error carrying an exception rethrows it; anything else, including a
                // null answer, ends in DeviceIdentityReadException.
                var transportErrorEventArgs = baseAnswer as TransportErrorEventArgs;
                if (transportErrorEventArgs != null && transportErrorEventArgs.Value != null)
                    throw transportErrorEventArgs.Value;

                throw new DeviceIdentityReadException(Resources.UnknownType);
            }
        }
    }
}
