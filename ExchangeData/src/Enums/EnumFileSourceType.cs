using System;

namespace ExchangeData.Enums
{
    /// <summary>
    /// Die verschiedene Herkunftsquellen der FileProviders
    /// </summary>
    public enum EnumFileSourceType
    {
        /// <summary>
        /// Dateien auf der SD-Karte
        /// </summary>
        SdFileData,
        /// <summary>
        /// Dateien auf dem Beatmungsgerät
        /// </summary>
        DeviceFileData,
        /// <summary>
        /// Eingeladene Dateien
        /// </summary>
        PresetFileData,
        /// <summary>
        /// Dateien auf der SD-Karte
        /// </summary>
        SdFolderStructure,
        /// <summary>
        /// Datei wird im Memory gehalten
        /// </summary>
        Unknown,
        // Names the other parts use
        SmartSet33File,
        // Other names of the members above
        PresetTlvFile = PresetFileData,
        TlvArchive = SdFileData,
        lst = SdFileData,
        TlvDirectory = SdFolderStructure,
        TlvFile = DeviceFileData,
        tlv = DeviceFileData
    }
}
