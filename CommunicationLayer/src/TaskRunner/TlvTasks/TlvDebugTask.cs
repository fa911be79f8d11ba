/*
 * One-time job that parses the given raw bytes as a TLV stream, sends the first command found with
 * the same 5000 timeout as the other TLV tasks, and reports the answer through Finished as both
 * its byte stream and the answer object. Any failure is thrown, so the runner's worker loop logs
 * it and raises it as an exception event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Properties;
using CommunicationLayer.TlvTransport;
using log4net;
using TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    /// <summary>
    /// Sends the TLV command given as raw bytes and reports the device's answer.
    /// </summary>
    internal sealed class TlvDebugTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly TlvTaskRunner _curBaseTaskRunner;
        private readonly byte[] _debugData;

        internal TlvDebugTask(TlvTaskRunner curBaseTaskRunner, byte[] debugData)
            : base(curBaseTaskRunner)
        {
            _taskName = TaskName.Debug;
            _taskKind = TaskKind.OneTime;
            _curBaseTaskRunner = curBaseTaskRunner;
            _debugData = debugData;
        }

        internal override void ExecuteTask()
        {
            // Objects other than commands, and any later commands, are ignored.
            var command = TlvInterpreter.InterpretTlvStream(_debugData).OfType<TlvCommand>().FirstOrDefault();
            if (command == null)
            {
                throw new ArgumentException(Resources.ArgumentTypeWrongOrNull);
            }

            Log.Debug("# # # Sende Debug-Daten an das Gerät. TLV-Command-Tag: " + command.TlvTag.ToString("X4") + " # # #");
            TransportEventArgs baseAnswer = _curBaseTaskRunner.Transporter.Send(command, 5000);

            if (baseAnswer is TlvTransportEventArgs tlvAnswer)
            {
                OnTaskFinished(new TlvDebugEventArgs(tlvAnswer.Value.ToByteStream(), new List<ITlvObject> { tlvAnswer.Value }));
                return;
            }

            // A transport error is rethrown as its own exception; an answer of any other kind
            // becomes a generic one.
            var transportErrorEventArgs = baseAnswer as TransportErrorEventArgs;
            if (transportErrorEventArgs != null && transportErrorEventArgs.Value != null)
                throw transportErrorEventArgs.Value;
            throw new Exception("Unknown error in Debug Task.");
        }
    }
}
