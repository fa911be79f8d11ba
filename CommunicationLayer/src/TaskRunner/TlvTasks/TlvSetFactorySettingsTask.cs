using System;
using System.Reflection;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.TlvTransport;
using ExchangeData.Objects;
using ExchangeData.TLV;
using log4net;
using TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    /// <summary>
    /// One-time task that asks the device to reset to factory settings and reports whether the
    /// device confirmed it.
    /// </summary>
    internal sealed class TlvSetFactorySettingsTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly TlvTaskRunner _curBaseTaskRunner;

        internal TlvSetFactorySettingsTask(TlvTaskRunner curBaseTaskRunner)
            : base(curBaseTaskRunner)
        {
            _taskName = TaskName.ResetToFactorySettings;
            _taskKind = TaskKind.OneTime;
            _curBaseTaskRunner = curBaseTaskRunner;
        }

        internal override void ExecuteTask()
        {
            Log.Debug("# # # Sende das Kommando 'Werkseinstellungen Setzen' an das Gerät TLV-Command-Tag: " +
                      (TlvTag) CMDTag.TLV_CMD_TAG_SET_FACTORY_SETTINGS + "   " +
                      ((ushort) CMDTag.TLV_CMD_TAG_SET_FACTORY_SETTINGS).ToString("X4") + " # # #");

            var command = new TlvCommand((ushort)CMDTag.TLV_CMD_TAG_SET_FACTORY_SETTINGS);
            TransportEventArgs baseAnswer = _curBaseTaskRunner.Transporter.Send(command, 5000);

            var answerEvent = baseAnswer as TlvTransportEventArgs;

            if (answerEvent != null)
            {
                var answerCmd = answerEvent.Value as TlvCommand;
                // Only a direct-call answer is checked for a return code; other TLV answers fall
                // through to the plain EventArgs result.
                if (answerCmd != null && answerCmd.TlvTag == ((ushort)TlvTag.DIRECT_CALL_ANSWER_TAG))
                {
                    var check =
                        TlvDataDeserializer.GetDataObject((ushort) TlvTag.DIRECT_CALL_RETURN_CODE,
                            TlvInterpreter.GetTlvPrimitiveValue((ushort) TlvTag.DIRECT_CALL_RETURN_CODE,
                                answerCmd), false) as StringData;

                    // Success requires the return code string to be exactly "OK", compared
                    // ordinally and case-sensitively.
                    if (check != null && check.Value == "OK")
                    {
                        OnTaskFinished(new CommandSucceedEventArgs(true));
                        return;
                    }
                }
                // Reached for a wrong tag, a missing or non-string return code, or any code other
                // than "OK"; callers tell failure apart by the absence of CommandSucceedEventArgs.
                OnTaskFinished(new EventArgs());
            }
            else
            {
                // A null answer also lands here and ends in the generic exception.
                var transportErrorEventArgs = baseAnswer as TransportErrorEventArgs;
                if (transportErrorEventArgs != null && transportErrorEventArgs.Value != null)
                    throw transportErrorEventArgs.Value;
                throw new Exception("Unknown error in SetFactorySettings Task.");
            }
        }
    }
}
