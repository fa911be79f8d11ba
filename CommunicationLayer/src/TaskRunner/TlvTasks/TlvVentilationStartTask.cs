using System;
using System.Collections.Generic;
using System.Reflection;
using CommunicationLayer.TlvTransport;
using ExchangeData.Objects;
using ExchangeData.TLV;
using log4net;
using TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    /// <summary>
    /// One-time task that sends the therapy start command and reports completion without checking
    /// the content of the answer.
    /// </summary>
    internal sealed class TlvVentilationStartTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly TlvTaskRunner _curBaseTaskRunner;

        internal TlvVentilationStartTask(TlvTaskRunner curBaseTaskRunner)
            : base(curBaseTaskRunner)
        {
            _taskName = TaskName.StartVentilation;
            _taskKind = TaskKind.OneTime;
            _curBaseTaskRunner = curBaseTaskRunner;
        }

        internal override void ExecuteTask()
        {
            Log.Debug("# # # Sende das Kommando 'Therapie Starten' an das Gerät TLV-Command-Tag: " +
                      (TlvTag) CMDTag.TLV_CMD_TAG_VENTILATION_CONTROL + "   " +
                      ((ushort) CMDTag.TLV_CMD_TAG_VENTILATION_CONTROL).ToString("X4") + " # # #");


            // Start and stop share the ventilation-control command tag and differ only in the
            // inner primitive: tag 230 with four 0xAA bytes here, tag 231 with four 0x55 bytes for
            // stop.
            const ushort commandTag = (ushort) CMDTag.TLV_CMD_TAG_VENTILATION_CONTROL;
            var tlvObjectList = new List<ITlvObject>{new TlvPrimitive(230,
                        new byte[4] {0xAA, 0xAA, 0xAA, 0xAA})};
            var command = new TlvCommand(commandTag, tlvObjectList);
            
            TransportEventArgs baseAnswer = _curBaseTaskRunner.Transporter.Send(command, 5000);

            // Any TLV answer counts as started; its content is not inspected.
            if (baseAnswer is TlvTransportEventArgs)
            {
                OnTaskFinished(new EventArgs());
            }else
            {
                var transportErrorEventArgs = baseAnswer as TransportErrorEventArgs;
                if (transportErrorEventArgs != null && transportErrorEventArgs.Value != null)
                    throw transportErrorEventArgs.Value;
                throw new Exception("Unknown error in Therapy Start Task.");
            }
        }
    }
}
