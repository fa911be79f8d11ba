namespace ExchangeData.DeviceUpdate
{
    /// <summary>
    /// Local copy of device update type.
    /// </summary>
    public enum DeviceUpdateType
    {
        /// <summary>
        /// The explicit numbers fix the values, so the order of members must not change their
        /// meaning.
        /// </summary>
        EEPROM = 0,
        Flash = 1,
        LanguageFile = 2,
        ControlFlash = 3,
        ControlEEPROM = 4,
        OperationFlash = 5,
        OperationEEPROM = 6,
        DeviceBase = 7,
        EepromConverter = 8,
        FlashConverter = 9,
        EepRom = EEPROM
    }
}
