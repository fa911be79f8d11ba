/*
 * Stops RTM on a CARATFACELIFT device by sending the RtmStop command built by RciCommandFactory
 * through the task runner's protocol header, once and without data blocks.
 */
using CommunicationLayer.Exceptions;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.RciProtocolMapper;
using CommunicationLayer.TaskRunner;
using ExchangeData.DeviceIdentity;
using CommunicationLayer.Properties;
using log4net;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Diese Klasse ist dafür zuständig den RTM zu stoppen
    /// </summary>
    internal sealed class RciCaratRtmStopTask : BaseAsyncTask
    {
        internal RciCaratRtmStopTask(BaseTaskRunner baseTaskRunner) : base(baseTaskRunner)
        {
            _taskName = TaskName.StopRtm;
            _taskKind = TaskKind.OneTime;
        }

        /// <summary>
        /// The Interact result is discarded, and exceptions propagate because nothing here catches
        /// them.
        /// </summary>
        internal override void ExecuteTask()
        {
            ((RciTaskRunner) _baseTaskRunner).ProtocolHeader.Interact(null,
                RciCommandFactory.GetRciCommand(CommandName.RtmStop, DeviceGroupName.CARATFACELIFT), 0, null, 500);

        }
    }
}
