/*
 * Flashes new firmware onto a device over the RCI 8-bit protocol from an update pack. ExecuteTask
 * rejects a null pack or another protocol. UpdateDeviceRci8Bit goes on only when the pack's device
 * group and device names match the connected device and the group is Point2. UpdatePoint2 then
 * puts the device into loader mode, erases the flash, writes the firmware page by page and
 * restarts the application, in that order. The result of UpdatePoint2 goes to OnTaskFinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Exceptions;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.TaskRunner;
using ExchangeData;
using ExchangeData.DeviceUpdate;
using ExchangeData.Objects;
using TaldaLix;
using log4net;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    /// <summary>
    /// Hauptklasse für das Flash des Tpd-Gerätes bzw. des TpdBattery-Akkus
    /// </summary>
    internal sealed class RciTherapyDeviceUpdateTask : BaseAsyncTask
    {
        #region Private constants

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Private fields

        private readonly CommunicationEvents _communicationEvents;
        private readonly DeviceUpdatePack _deviceUpdatePack;

        #endregion

        #region Constructor

        internal RciTherapyDeviceUpdateTask(BaseTaskRunner baseTaskRunner, DeviceUpdatePack deviceUpdatePack,
            CommunicationEvents communicationEvents)
            : base(baseTaskRunner)
        {
            _taskName = TaskName.DeviceUpdate;
            _taskKind = TaskKind.OneTime;
            _deviceUpdatePack = deviceUpdatePack;
            _communicationEvents = communicationEvents;
        }

        #endregion

        #region Method

        internal override void ExecuteTask()
        {
            if (_deviceUpdatePack == null)
            {
                throw new DeviceUpdateException(Properties.Resources.ArgumentTypeWrongOrNull);
            }

            if (_baseTaskRunner.DeviceIdentity.ProtocolType == ExchangeData.DeviceIdentity.ProtocolType.RCI_8Bit)
            {
                UpdateDeviceRci8Bit(_deviceUpdatePack);
                return;
            }

            throw new DeviceUpdateException(Properties.Resources.NotSupportedProtocolType);
        }

        private void UpdateDeviceRci8Bit(DeviceUpdatePack deviceUpdatePack)
        {
            // When the group or the device id does not match, or the group is not Point2, the
            // method returns without raising OnTaskFinished.
            if (_baseTaskRunner.DeviceIdentity.GroupName == deviceUpdatePack.DeviceGroupName)
            {
                if (deviceUpdatePack.DeviceNames.Contains(_baseTaskRunner.DeviceIdentity.Id))
                {
                    Log.Info("Try to update " + _baseTaskRunner.DeviceIdentity.Id + " (" + _baseTaskRunner.DeviceIdentity.FirmwareVersion + ") with updatepack " + deviceUpdatePack.Name + " " + deviceUpdatePack.Version);

                    if (_baseTaskRunner.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.Point2)
                    {
                        OnTaskFinished(UpdatePoint2(deviceUpdatePack));
                    }
                }
            }
        }

        private DeviceUpdatedEventArgs UpdatePoint2(DeviceUpdatePack deviceUpdatePack)
        {
            // Only a pack with exactly one file of type Flash is written. Any other pack returns
            // null, and that null is what reaches OnTaskFinished.
            if (deviceUpdatePack.Files.Count == 1 && deviceUpdatePack.Files[0].Type == DeviceUpdateType.Flash)
            {
                // Put device in loader mode
                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(null, RciCommandFactory.GetRciCommand(CommandName.UpdateStart, ExchangeData.DeviceIdentity.DeviceGroupName.Point2));

                // The loader-mode command is sent without retry, so an exception here ends the
                // update before the flash is erased.
                DeviceUpdateFile deviceUpdateFile = deviceUpdatePack.Files[0];

                // delete flash
                TaldaLix.ExtensionMethods.RetryAction<RciProtocolHeaderException>(() =>
                {
                    ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(null, RciCommandFactory.GetRciCommand(CommandName.FlashDelete, ExchangeData.DeviceIdentity.DeviceGroupName.Point2), 0, null, 6000);
                }, 3);

                //Split Firmware into Flash-Pages of 256 Bytes
                List<byte[]> flashPages = deviceUpdateFile.Stream.Split(256).ToList();
                for (int page = 0; page < flashPages.Count; page++)
                {
                    // Each 256-byte page is sent as two 128-byte data blocks in one write.
                    byte[] flashPage = flashPages[page];

                    //Split 256 Bytes of Flash-Page into blocks of 128 Bytes for the PointIIs protocol
                    List<DataBlock> dataBlocks = new List<DataBlock>(flashPage.Split(128).Select(c => new DataBlock(c.ToList())));

                    // The write offset is page * 2, counting in 128-byte blocks, so page 3 is
                    // written at offset 6. Timeouts and protocol header errors go through the
                    // TaldaLix retry helper, while any other exception ends the update with part
                    // of the flash written.
                    TaldaLix.ExtensionMethods.RetryAction<CommunicationTimeOutException, RciProtocolHeaderException>(() =>
                    {
                        ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(dataBlocks, RciCommandFactory.GetRciCommand(CommandName.FlashWrite, ExchangeData.DeviceIdentity.DeviceGroupName.Point2), page * 2, 1, 500);
                    }, 3);
                }

                //Reset Device: ApplicationStart
                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(new List<DataBlock>() { new DataBlock() { 0x00, 0x00 }, new DataBlock() { 0x00, 0x00 } }, RciCommandFactory.GetRciCommand(CommandName.ApplicationStart, ExchangeData.DeviceIdentity.DeviceGroupName.Point2), 0, 1);

                // Thread.Sleep blocks the task thread for one second after the restart command,
                // before success is reported.
                Thread.Sleep(1000);

                // Success is reported once every step has returned without an exception.
                return new DeviceUpdatedEventArgs(true);
            }

            return null;
        }

        #endregion
    }
}
