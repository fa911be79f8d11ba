/*
 * Reads the connected device's identity over the RCI protocol as a one-time task and reports it
 * through OnTaskFinished. ExecuteTask accepts only the RCI protocol type of the runner's current
 * device identity. The read sends a DeviceIdentityRead command through the RciTaskRunner's
 * protocol header and checks the size of the reply. For an updater reply it makes two further
 * reads and appends their blocks. The combined bytes are parsed into an RciDeviceIdentityOnline,
 * checked by DeviceIdentityDefinitions and passed on in DeviceIdentityEventArgs. Any size mismatch
 * throws DeviceIdentityReadException.
 */
using System;
using System.Collections.Generic;
using TaldaLix;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.Exceptions;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.Properties;
using ExchangeData.Objects;
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Representation of an asynchronous RCI/VarioLink read device identity operation.
    /// </summary>
    /// <seealso cref="BaseAsyncTask" />
    internal sealed class RciDeviceIdentityReadTask : BaseAsyncTask
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RciDeviceIdentityReadTask"/> class.
        /// </summary>
        /// <param name="baseTaskRunner">The related <see cref="BaseTaskRunner"/>.</param>
        internal RciDeviceIdentityReadTask(BaseTaskRunner baseTaskRunner)
            : base(baseTaskRunner)
        {
            // Tells the runner this task reads the device identity once rather than repeating.
            _taskName = TaskName.ReadDeviceIdentity;
            _taskKind = TaskKind.OneTime;
        }


        #endregion
        #region Methodes

        /// <summary>
        /// Executes the task.
        /// </summary>
        /// <exception cref="DeviceIdentityReadException"></exception>
        internal override void ExecuteTask()
        {
            // The protocol type comes from the identity the runner already holds, so that identity
            // has to be set before the task runs.
            if (_baseTaskRunner.DeviceIdentity.ProtocolType == ProtocolType.RCIProtocol)
            {
                ReadDeviceIdentityRciProtocol(_baseTaskRunner);
            }
            else
            {
                throw new DeviceIdentityReadException(Resources.NotSupportedProtocolType);
            }
        }

        /// <summary>
        /// Reads the device identity rci protocol.
        /// </summary>
        /// <param name="baseTaskRunner">The related <see cref="BaseTaskRunner"/>.</param>
        /// <exception cref="DeviceIdentityReadException"></exception>
        internal void ReadDeviceIdentityRciProtocol(BaseTaskRunner baseTaskRunner)
        {
            // The cast requires the runner to be an RciTaskRunner. The command is sent with no
            // payload (null) and the reply blocks are collected in order.
            List<DataBlock> dataBlocks =
                ((RciTaskRunner)baseTaskRunner).ProtocolHeader.Interact(null,
                                                                        RciCommandFactory.GetRciCommand(
                                                                            CommandName.DeviceIdentityRead,
                                                                            ProtocolType.RCIProtocol));

            // The first reply must be exactly 64 bytes. Any other size fails here, before anything
            // is parsed.
            if (dataBlocks.ToByteArray().Length == 64)
            {
                // Bytes 0 to 28 are read as a null-terminated ASCII string with trailing
                // whitespace trimmed. If that equals UPDATER, two more reads are made with the
                // extra arguments 1 and 2, and their blocks are appended after the first reply so
                // it stays at offset 0.
                if (dataBlocks.ToByteArray().NullTerminatedAsciiBytesToString(0, 29).TrimEnd() == "UPDATER")
                {
                    List<DataBlock> dataBlocks2 =
                        ((RciTaskRunner)baseTaskRunner).ProtocolHeader.Interact(null,
                            RciCommandFactory.GetRciCommand(CommandName.DeviceIdentityRead,
                                ProtocolType.RCIProtocol), 1);
                    dataBlocks.AddRange(dataBlocks2);

                    dataBlocks2 =
                        ((RciTaskRunner)baseTaskRunner).ProtocolHeader.Interact(null,
                            RciCommandFactory.GetRciCommand(CommandName.DeviceIdentityRead,
                                ProtocolType.RCIProtocol), 2);
                    dataBlocks.AddRange(dataBlocks2);
                }

                var responseBytes = dataBlocks.ToByteArray();

                // The accepted totals are 64, a single reply, or 131, which is 64 plus 67 bytes
                // from the two extra reads together. An updater reply whose extra reads give any
                // other total fails here.
                if (responseBytes.Length == 64 || responseBytes.Length == 131)
                {
                    IDeviceIdentityOnline deviceIdentity = new RciDeviceIdentityOnline(responseBytes, baseTaskRunner.DeviceIdentity);

                    // Verification runs before the event, so the identity is checked before it is
                    // handed on.
                    DeviceIdentityDefinitions.VerifyDeviceIdentity(deviceIdentity);

                    OnTaskFinished(new DeviceIdentityEventArgs(deviceIdentity));
                }
                else
                {
                    throw new DeviceIdentityReadException(Resources.InterpretDeviceIdentityStreamFailed);
                }
            }
            else
            {
                throw new DeviceIdentityReadException(Resources.InterpretDeviceIdentityStreamFailed);
            }
        } 
        #endregion
    }
}
