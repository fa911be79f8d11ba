/*
 * Checks the device connection by reading its identity over the RCI 8-bit protocol, as a
 * continuous task with a pause set between runs. The first identity read returns 64 bytes. If
 * those bytes name the device as UPDATER, two more reads at offsets 1 and 2 are appended. Only a
 * total of 64 or 131 bytes is accepted, turned into an online device identity, checked against the
 * known definitions and reported. Any other reply throws.
 */
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.Exceptions;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.TaskRunner;
using ExchangeData;
using ExchangeData.Objects;
using TaldaLix;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Ließt die Geräteidentität aus
    /// </summary>
    internal sealed class RciConnectionCheckerTask : BaseAsyncTask
    {
        #region Concstructor

        internal RciConnectionCheckerTask(BaseTaskRunner baseTaskRunner)
            : base(baseTaskRunner)
        {
            _taskName = TaskName.ConnectionCheck;
            _taskKind = TaskKind.Continuous;
            // The pause value is handed to the base task for spacing between runs of this
            // continuous check.
            _pause = 2000;
        }

        #endregion

        #region Method

        internal override void ExecuteTask()
        {
            if (_baseTaskRunner.DeviceIdentity.ProtocolType == ExchangeData.DeviceIdentity.ProtocolType.RCI_8Bit)
            {
                ReadDeviceIdentityRciProtocol(_baseTaskRunner);
                return;
            }

            throw new DeviceIdentityReadException(Properties.Resources.NotSupportedProtocolType);
        }

        /// <summary>
        /// The method works on the runner passed in rather than the task's own field, so it relies
        /// on that runner being an RciTaskRunner.
        /// </summary>
        internal void ReadDeviceIdentityRciProtocol(BaseTaskRunner baseTaskRunner)
        {
            var dataBlocks =
                ((RciTaskRunner)baseTaskRunner).ProtocolHeader.Interact(null, RciCommandFactory.GetRciCommand(CommandName.DeviceIdentityRead, ExchangeData.DeviceIdentity.ProtocolType.RCI_8Bit), 0);
            // Only a 64-byte first reply is interpreted at all. Any other length falls through to
            // the exception at the end.
            if (dataBlocks.ToByteArray().Length == 64)
            {
                // The leading bytes are read as a null-terminated ASCII string and trailing spaces
                // are trimmed. The text UPDATER is the only value that triggers the extended read.
                if (dataBlocks.ToByteArray().NullTerminatedAsciiBytesToString(0, 29).TrimEnd() == "UPDATER")
                {
                    //Read offset 1
                    dataBlocks.AddRange(((RciTaskRunner)baseTaskRunner).ProtocolHeader.Interact(null, RciCommandFactory.GetRciCommand(CommandName.DeviceIdentityRead, ExchangeData.DeviceIdentity.ProtocolType.RCI_8Bit), 1));

                    //Read offset 2
                    dataBlocks.AddRange(((RciTaskRunner)baseTaskRunner).ProtocolHeader.Interact(null, RciCommandFactory.GetRciCommand(CommandName.DeviceIdentityRead, ExchangeData.DeviceIdentity.ProtocolType.RCI_8Bit), 2));
                }

                var data = dataBlocks.ToByteArray();
                // After the extended read the total must be exactly 0x83 (131) bytes, which is 67
                // more than the first 64. A mismatch throws below.
                if (data.Length == 0x40 || data.Length == 0x83)
                {
                    // The new identity is built from the raw bytes together with the runner's
                    // current identity. It is verified before listeners receive it.
                    var rciDeviceIdentity = new RciDeviceIdentityOnline(data, baseTaskRunner.DeviceIdentity);
                    DeviceIdentityDefinitions.VerifyDeviceIdentity(rciDeviceIdentity);
                    OnTaskFinished(new DeviceIdentityEventArgs(rciDeviceIdentity));
                    return;
                }
            }

            throw new DeviceIdentityReadException(Properties.Resources.InterpretDeviceIdentityStreamFailed);
        }

        #endregion
    }
}
