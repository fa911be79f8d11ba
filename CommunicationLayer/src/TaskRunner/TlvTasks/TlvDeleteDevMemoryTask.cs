/*
 * Sends the delete-device-memory TLV command through the runner's transporter and turns the reply
 * into a task outcome. ExecuteTask builds a command holding one operation primitive and waits on
 * Send for the answer. It reports success through OnTaskFinished with
 * CommandSucceedEventArgs(true) only when the reply has the matching reply tag and a return-code
 * string equal to "OK". Any other TLV answer finishes the task with plain EventArgs, while a
 * transport error is rethrown.
 */
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using CommunicationLayer.TlvTransport;
using ExchangeData.Objects;
using ExchangeData.TLV;
using System;
using System.Collections.Generic;
using TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    #region Using Directives


    
    using log4net;
    using System.Reflection;

    #endregion Using Directives
    internal sealed class TlvDeleteDevMemoryTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly TlvTaskRunner _curBaseTaskRunner;

        /// <summary>
        /// The runner is also kept in a field, so that ExecuteTask can reach its Transporter.
        /// </summary>
        internal TlvDeleteDevMemoryTask(TlvTaskRunner curBaseTaskRunner) : base(curBaseTaskRunner)
        {
            _taskName = TaskName.DeleteDeviceMemory;
            _taskKind = TaskKind.OneTime;
            _curBaseTaskRunner = curBaseTaskRunner;
        }

        internal override void ExecuteTask()
        {
            Log.Debug("# # # Sende das Kommando 'Gerätespeicher Löschen' an das Gerät" +
                     " TLV-Command-Tag: " + (TlvTag)TlvTagDefintions.A_TLV_COMMAND_DELETE_DEVICE_MEMORY + "  " +
                     $" {TlvTagDefintions.A_TLV_COMMAND_DELETE_DEVICE_MEMORY:X4} # # #");
            // TLV COMM
            int tlvCommand = TlvTagDefintions.A_TLV_COMMAND_DELETE_DEVICE_MEMORY;
            var tlvComplex = new List<ITlvObject>
                                 {
                                     new TlvPrimitive(TlvTagDefintions.A_TLV_TAG_OPERATION,
                                                      new byte[] { TlvTagDefintions.A_VALUE_READ_WRITE })
                                 };

            var tlv = new TlvCommand((ushort)tlvCommand, tlvComplex);
            // Send returns the answer directly, so ExecuteTask blocks until it comes back. The
            // answer is then handled either as a TLV answer or as a transport error.
            var answer = _curBaseTaskRunner.Transporter.Send(tlv, 5000);
            if (answer is TlvTransportEventArgs)
            {
                // If the payload is not a TlvCommand, answerV is null and the task falls through
                // to the plain-EventArgs finish below.
                var answerV = (answer as TlvTransportEventArgs).Value as TlvCommand;
                if (answerV is TlvCommand)
                {
                    if (answerV.TlvTag == TlvTagDefintions.A_TLV_COMMAND_DELETE_DEVICE_MEMORY_REPLY)
                    {
                        var valueString =
                            TlvDataDeserializer.GetDataObject(
                                TlvTagDefintions.A_TLV_TAG_RETURN_CODE,
                                TlvInterpreter.GetTlvPrimitiveValue(1, answerV),
                                false) as StringData;
                        // A status that is not StringData, or any text other than "OK", counts as
                        // not succeeded.
                        if (valueString != null && valueString.Value == "OK")
                        {
                            OnTaskFinished(new CommandSucceedEventArgs(true));
                            return;
                        }
                    }
                }
                OnTaskFinished(new EventArgs());
                return;
            }

            // This point is reached only when the answer is not a TLV answer. A transport error
            // that carries an exception rethrows it; anything else raises a generic exception.
            var teArgs = answer as TransportErrorEventArgs;
            if (teArgs != null && teArgs.Value != null)
            {
                throw teArgs.Value;
            }
            throw new Exception("Unknown error in DeleteDeviceMemory Task.");
        }
    }
}
