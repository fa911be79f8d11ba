/*
 * One-time job that sends the live-monitoring configuration command and checks that the device
 * answers with the matching answer tag. The result is only logged; ExecuteTask raises neither
 * Finished nor Failed.
 */
using System.Collections.Generic;
using System.Reflection;
using CommunicationLayer.TlvTransport;
using log4net;
using TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    internal sealed class TlvStartRtmTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly TlvTaskRunner _tlvTaskRunner;

        public TlvStartRtmTask(TlvTaskRunner baseTaskRunner)
            : base(baseTaskRunner)
        {
            _taskName = TaskName.StartRtm;
            _taskKind = TaskKind.OneTime;
            _tlvTaskRunner = baseTaskRunner;
        }

        internal override void ExecuteTask()
        {
            Log.Debug("Versuche das LiveMonitoring zu starten");

            // Repeat time (108) and repeat mode (107) switched on; the stop task sends both as 0.
            const ushort tag = (ushort) CMDTag.TLV_CMD_TAG_LIVEMONITORING_CMD;
            var tlvObjectList = new List<ITlvObject> {new TlvPrimitive(108, new byte[] {1}), new TlvPrimitive(107, new byte[] {1})};

            var command = new TlvCommand(tag, tlvObjectList);
            TransportEventArgs baseAnswer = _tlvTaskRunner.Transporter.Send(command, 5000);
            // Answers that are not a TlvCommand, such as transport errors, give null and go to the
            // error branch.
            var answer = baseAnswer.Value as TlvCommand;

            // A command with any other tag also counts as a failed start.
            if (answer != null && answer.TlvTag == (ushort)CMDTag.TLV_CMD_TAG_LIVEMONITORING_DATA)
            {
                Log.Debug("LiveMonitoring wurde erfolgreich gestartet.");
            }
            else
            {
                Log.Error("LiveMonitoring konnte nicht gestartet werden. Falsche Antwort vom Gerät");
            }
        }
    }
}
