namespace CommunicationLayer
{
    /// <summary>
    /// Specifies a TLV command to send and read.
    /// </summary>
    internal enum CommandName
    {
        /// <summary>
        /// Reads the device identity.
        /// </summary>
        DeviceIdentityRead,
        /// <summary>
        /// Reads parameters from the device.
        /// </summary>
        ParameterRead,
        /// <summary>
        /// Sends parameter to the device.
        /// </summary>
        ParameterWrite,
        /// <summary>
        /// Reads state logs and error logs.
        /// </summary>
        LogRead,
        /// <summary>
        /// Starts cyclic realtime parameter transfer (up to 500ms).
        /// </summary>
        RtmStart,
        /// <summary>
        /// Reads realtime parameters while in RTM mode.
        /// </summary>
        RtmRead,
        /// <summary>
        /// Stops cyclic realtime parameter transfer.
        /// </summary>
        RtmStop,
        /// <summary>
        /// Starts the device debug output messages.
        /// </summary>
        DebugStart,
        /// <summary>
        /// Stops the device debug output messages.
        /// </summary>
        DebugStop,
        /// <summary>
        /// Starts the device´s calibration mode.
        /// </summary>
        CalibrationStart,
        /// <summary>
        /// Gets the state of the device calibration.
        /// </summary>
        CalibrationState,
        /// <summary>
        /// Starts the update of the device software.
        /// </summary>
        UpdateStart,
        /// <summary>
        /// Starts the microphone test of the device.
        /// </summary>
        MicrophoneTestStart,
        /// <summary>
        /// Reads from the device flash memory.
        /// </summary>
        FlashRead,
        /// <summary>
        /// Deletes the device flash memory.
        /// </summary>
        FlashDelete,
        /// <summary>
        /// Writes to the device flash memory.
        /// </summary>
        FlashWrite,
        /// <summary>
        /// Starts application mode.
        /// </summary>
        ApplicationStart,
        /// <summary>
        /// Starts bootloader control.
        /// </summary>
        BootloaderControlStart,
        /// <summary>
        /// Starts bootloader operation.
        /// </summary>
        BootloaderOperationStart,
        /// <summary>
        /// Writes to the specified device address in the EEPROM memory.
        /// </summary>
        EepRomWrite,
        /// <summary>
        /// Gets device identification.
        /// </summary>
        ProcessorIdentify,
    }
}
