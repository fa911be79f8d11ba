/*
 * Updates the firmware of a Carat device in the CARATFACELIFT group from a device update pack, one
 * controller after another over the RCI protocol header. ExecuteTask checks the device,
 * UpdateDeviceRciCarat checks the pack and picks its four images, and UpdateController runs the
 * bootloader sequence for one controller, writing the EEPROM and then the flash image through
 * WriteData. The progress fields hold a percentage window that each caller narrows before the next
 * write. WriteData reports progress inside that window and retries each page, and then the whole
 * image, on timeout or protocol header errors.
 */
namespace CommunicationLayer.TaskRunner.RciTasks
{
    using CommunicationInterface;
    using ExchangeData.DeviceIdentity;
    using ExchangeData.DeviceUpdate;
    using ExchangeData.Objects;
    using TaldaLix.IntelHexFile;
    using log4net;
    using ProtocolHeader;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;

    using TaldaLix;

    using Properties;

    using Exceptions;
    using ExchangeData.Enums;
    using ExchangeData;


    /// <summary>
    /// One-time task that drives the device update and raises DeviceUpdatedEventArgs(true) only
    /// after both controllers have been written and the application start has been sent.
    /// </summary>
    internal sealed class RciCaratDeviceUpdateTask : BaseAsyncTask
    {
        /// <summary>
        /// Receives the DeviceUpdateProgressedEventArgs raised by WriteData.
        /// </summary>
        private readonly CommunicationEvents _communicationEvents;

        private readonly DeviceUpdatePack _deviceUpdatePack;

        /// <summary>
        /// Sent with every progress event; it stays empty until UpdateDeviceRciCarat has accepted a
        /// pack.
        /// </summary>
        private string _updatePackName = string.Empty;

        /// <summary>
        /// Lower bound of the current progress window; WriteData reads it and it is reassigned
        /// before each write.
        /// </summary>
        private ushort _minProgress;

        /// <summary>
        /// Upper bound of the current progress window; with _minProgress it must be set before
        /// UpdateController or WriteData runs.
        /// </summary>
        private ushort _maxProgress = 100;

        #region Con- and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RciCaratDeviceUpdateTask"/> class.
        /// </summary>
        internal RciCaratDeviceUpdateTask(BaseTaskRunner baseTaskRunner, DeviceUpdatePack deviceUpdatePack, CommunicationEvents communicationEvents) : base(baseTaskRunner)
        {
            this._taskName = TaskName.DeviceUpdate;
            this._taskKind = TaskKind.OneTime;
            this._deviceUpdatePack = deviceUpdatePack;
            this._communicationEvents = communicationEvents;
        }
        #endregion

        /// <summary>
        /// The task execution
        /// </summary>
        internal override void ExecuteTask()
        {
            // A missing pack fails before any check of the device identity.
            if (this._deviceUpdatePack == null)
            {
                throw new DeviceUpdateException(Resources.ArgumentTypeWrongOrNull);
            }

            if (_baseTaskRunner.DeviceIdentity.ProtocolType == ExchangeData.DeviceIdentity.ProtocolType.Carat && _baseTaskRunner.DeviceIdentity.GroupName == DeviceGroupName.CARATFACELIFT)
            {
                // The task runs only for the Carat protocol, the CARATFACELIFT group, and these two
                // device ids. All other devices throw NotSupportedDevice.
                if (_baseTaskRunner.DeviceIdentity.Id == ExchangeData.DeviceIdentity.DeviceName.CaratEffT.GetEnumDescription() || _baseTaskRunner.DeviceIdentity.Id == ExchangeData.DeviceIdentity.DeviceName.CaratTec.GetEnumDescription())
                {
                    this.UpdateDeviceRciCarat(this._deviceUpdatePack);
                    return;
                }
            }
            throw new DeviceUpdateException(Resources.NotSupportedDevice);
             
        }

        /// <summary>
        /// publish update (destination device is ccRsCarat)
        /// </summary>
        /// <param name="deviceUpdatePack">Package of files needed for update</param>
        /// <exception cref="DeviceUpdateException">
        /// Update package is not intended for these device
        /// </exception>
        private void UpdateDeviceRciCarat(DeviceUpdatePack deviceUpdatePack)
        {
            // Both the pack's group and its device list must match the connected device; otherwise
            // nothing is sent and WrongUpdatePack is thrown.
            if (_baseTaskRunner.DeviceIdentity.GroupName == deviceUpdatePack.DeviceGroupName && deviceUpdatePack.DeviceNames.Contains(_baseTaskRunner.DeviceIdentity.Id))
            {
                Log.Info("Try to update " + _baseTaskRunner.DeviceIdentity.Id + " (" + _baseTaskRunner.DeviceIdentity.FirmwareVersion + ") with updatepack " + deviceUpdatePack.Name + " " + deviceUpdatePack.Version);
                this._updatePackName = deviceUpdatePack.Name;

                // FirstOrDefault can return null if the pack lacks a file type. All four images
                // are required before either controller is touched.
                var eepRomFile = deviceUpdatePack.Files.FirstOrDefault(d => d.Type == DeviceUpdateType.EepRom);
                var flashFile1 = deviceUpdatePack.Files.FirstOrDefault(d => d.Type == DeviceUpdateType.DeviceBase);
                // The two converter images are only checked for presence here and fetched again
                // below.
                if (eepRomFile == null || flashFile1 == null || !deviceUpdatePack.Files.Any(d => d.Type == DeviceUpdateType.EepromConverter) || !deviceUpdatePack.Files.Any(d => d.Type == DeviceUpdateType.FlashConverter))
                {
                    throw new DeviceUpdateException(Resources.WrongUpdatePack);
                }

                // The first controller fills 0 to 50 percent of the reported progress.
                this._minProgress = 0;
                this._maxProgress = 50;
                // Controller byte 0x02 is written with the EepRom and DeviceBase images.
                this.UpdateController(eepRomFile, flashFile1, 0x02);


                var eepRomFileConverter = deviceUpdatePack.Files.FirstOrDefault(d => d.Type == DeviceUpdateType.EepromConverter);
                var flashFileConverter = deviceUpdatePack.Files.FirstOrDefault(d => d.Type == DeviceUpdateType.FlashConverter);

                // The second controller, byte 0x01, fills 50 to 100 percent with the two converter
                // images.
                this._minProgress = 50;
                this._maxProgress = 100;
                this.UpdateController(eepRomFileConverter, flashFileConverter, 0x01);

                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.SendData(null, RciCommandFactory.GetRciCommand(CommandName.ApplicationStart, DeviceGroupName.CARATFACELIFT), 0x00000000);

                // A fixed pause follows the final application start, and then the header buffer is
                // cleared before the task reports success.
                Thread.Sleep(1000);
                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.ClearBuffer();

                this.OnTaskFinished(new DeviceUpdatedEventArgs(true));
            }
            else
            {
                throw new DeviceUpdateException(Resources.WrongUpdatePack);
            }
        }

        /// <summary>
        /// Update Controller
        /// </summary>
        /// <param name="eepRomFile">EepRom-File</param>
        /// <param name="flashFile">Flash-File</param>
        /// <param name="startControllerCommand">Controller start Byte</param>
        private void UpdateController(DeviceUpdateFile eepRomFile, DeviceUpdateFile flashFile, byte startControllerCommand)
        {
            //do Update
            var eepByteArray = IntelHexFileInterpreter.GetData(eepRomFile.Stream).Code;
            // Both Intel HEX images are parsed before the bootloader is started, so a bad file
            // fails before anything is sent to the device.
            var flashByteArray = IntelHexFileInterpreter.GetData(flashFile.Stream).Code;

            var pageSize = GetPageSize(_baseTaskRunner.DeviceIdentity.Id);

            var protocolHeaderToUse = ((RciTaskRunner)_baseTaskRunner).ProtocolHeader;

            // Starts the bootloader for the controller selected by startControllerCommand, then
            // pauses and clears the buffer before writing.
            protocolHeaderToUse.SendData(new List<DataBlock> { new DataBlock { startControllerCommand } }, new RciCommand(CommandName.BootloaderControlStart, new byte[] { 0xE8 }, RciCommandType.Write, ProtocolType.Carat), 0);
            Thread.Sleep(1000);
            ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.ClearBuffer();
            // tmp keeps the caller's upper bound; the window is split in half, with the EEPROM
            // image in the lower half and the flash image in the upper half.
            var tmp = _maxProgress;
            // For a window of 50 to 100 this gives (100 - 50) / 2 + 50 = 75, so the EEPROM write
            // reports 50 to 75.
            this._maxProgress = (ushort)(((tmp - _minProgress) / 2) + _minProgress);
            this.WriteData(eepByteArray, RciCommandFactory.GetRciCommand(CommandName.EepRomWrite, DeviceGroupName.CARATFACELIFT), pageSize);
            Thread.Sleep(2000);


            // _minProgress still holds the caller's lower bound here, so the flash write gets 75
            // to 100 in the same example; reassigning _minProgress earlier would shift this
            // midpoint.
            this._minProgress = (ushort)(((tmp - _minProgress) / 2) + _minProgress);
            this._maxProgress = tmp;
            this.WriteData(flashByteArray, RciCommandFactory.GetRciCommand(CommandName.FlashWrite, DeviceGroupName.CARATFACELIFT), pageSize);
            Thread.Sleep(1000);

            ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.SendData(null, RciCommandFactory.GetRciCommand(CommandName.ApplicationStart, DeviceGroupName.CARATFACELIFT), 0x00000000);

            Thread.Sleep(1000);
            ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.ClearBuffer();

            // A long fixed wait after the application start; the next controller's bootloader
            // start or the final application start only follows after it.
            Thread.Sleep(10000);
        }

        /// <summary>
        /// Gets the size of the page.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static uint GetPageSize(string id)
        {
            // CaratTec uses 256-byte pages and every other id uses 128, which includes CaratEffT,
            // the only other id that reaches this code.
            if (id == (ExchangeData.DeviceIdentity.DeviceName.CaratTec.GetEnumDescription()))
            {
                return (256);
            }
            else
            {
                return (128);
            }
        }

        /// <summary>
        /// Sends dataToSend page by page with rciCommand and updates the progress between
        /// _minProgress and _maxProgress; an exception escapes only after every retry level has
        /// been used up.
        /// </summary>
        private void WriteData(byte[] dataToSend, RciCommand rciCommand, uint pageSize)
        {
            // percent is declared outside the retry loop, so after a full restart no event is
            // raised again until the progress goes past the highest value already reported.
            var percent = _minProgress;
            // Up to six passes over the whole image; each pass starts again from the first page.
            for (int i = 5; i >= 0; i--)
            {
                try
                {
                    var splittedByte = dataToSend.Split(pageSize);
                    // Number of 128-byte blocks per page: 2 for a page size of 256 and 1 for a
                    // page size of 128.
                    var split = pageSize > 128 ? (int)(pageSize / 128) : 1;
                    for (var j = 0; j < splittedByte.Count; j++)
                    {
                        // Each page is split again into 128-byte DataBlocks, so a 256-byte page is
                        // sent as two blocks in one Interact call.
                        var android = new List<DataBlock>(splittedByte[j].Split(128).Select(c => new DataBlock(c.ToList())));
                        Log.Debug("Sende Updatesequenz: " + (j + 1) + "/" + splittedByte.Count);
                        // Up to three attempts per page before the error reaches the outer retry.
                        for (int count = 2; count >= 0; count--)
                        {
                            try
                            {
                                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Interact(android, rciCommand, j * split, 3, 1500);
                                // Example: window 0 to 25 with 10 pages gives (1 * 25) / 10 + 0 =
                                // 2 after the first page and 25 after the last; integer division
                                // rounds down.
                                var newPercent = (ushort)(((j + 1) * (_maxProgress - _minProgress) / splittedByte.Count) + _minProgress);
                                if (newPercent > percent)
                                {
                                    percent = newPercent;
                                    this._communicationEvents.OnDeviceUpdateProgressed(new DeviceUpdateProgressedEventArgs(_updatePackName, percent));
                                }

                                break;
                            }
                            catch (CommunicationTimeOutException exception)
                            {
                                // On the last attempt the exception is rethrown to the outer loop,
                                // which restarts the whole image.
                                if (count <= 0)
                                {
                                    throw;
                                }

                                Log.Warn("Fehler beim schreiben von Page " + (j + 1) + ": " + exception.Message);
                                Thread.Sleep(200);
                                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.ClearBuffer();
                            }
                            catch (RciProtocolHeaderException exception)
                            {
                                Log.Warn("Fehler beim schreiben von Page " + (j + 1) + ": " + exception.Message);

                                if (count <= 0)
                                {
                                    throw;
                                }
                                Thread.Sleep(200);
                                ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.ClearBuffer();
                            }
                        }
                    }
                    // Every page was accepted, so no further pass runs.
                    break;
                }
                catch (CommunicationTimeOutException)
                {
                    // After six failed passes the last exception is rethrown out of the update.
                    if (i <= 0)
                    {
                        Log.Warn("Fehler beim schreiben. Abbruch.");
                        throw;
                    }
                    Log.Warn("Fehler beim Update. Versuche erneut.");
                    ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.ClearBuffer();
                }
                catch (RciProtocolHeaderException)
                {
                    if (i <= 0)
                    {
                        Log.Warn("Fehler beim schreiben. Abbruch.");
                        throw;
                    }
                    Log.Warn("Fehler beim Update. Versuche erneut.");
                    ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.ClearBuffer();
                }
            }
        }

        /// <summary>The log</summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }
}
