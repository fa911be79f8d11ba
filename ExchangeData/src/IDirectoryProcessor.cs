using System;
using System.Collections.Generic;
using System.IO;
using ExchangeData.DeviceIdentity;
using ExchangeData.EventArgs;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace ExchangeData
{
    /// <summary>
    /// Reads identity, parameters and data from a directory or memory-card source, and reports
    /// progress through events.
    /// </summary>
    public interface IDirectoryProcessor
    {
        /// <summary>
        /// Raised when reading the identity from the file has produced a result.
        /// </summary>
        event EventHandler<DeviceIdentityArgs> FoundFileIdentity;

        /// <summary>
        /// Reports the save state and the percentage progress during SaveSdCardDeviceData.
        /// </summary>
        event EventHandler< FileSavingEventArgs > SavingIsRunning;

        string DirectoryPath { get; }

        /// <summary>
        /// Pfad der Datei
        /// </summary>
        FileInfo TlvFileInfo { get; }

        /// <summary>
        /// Zeitstempel des Ordners
        /// </summary>
        DateTime DirectoryTimeStamp { get; }
        
        /// <summary>
        /// Art der Datei
        /// </summary>
        EnumFileSourceType FileType { get; }

        /// <summary>
        /// Startet das Lesen des Headers im SD-Card Verzeichnis
        /// </summary>
        void StartReadingFileIdentity();

        /// <summary>
        /// Device Identifikationsdaten holen
        /// </summary>
        /// <returns></returns>
        IDeviceIdentity GetFileIdentity();

        /// <summary>
        /// Gibt die Parameter des Geräts zurück
        /// </summary>
        /// <returns></returns>
        Dictionary<DataName, Data> GetFileParameters();

        /// <summary>
        /// Speichert die Datei am in savingPath
        /// </summary>
        /// <param name="savingPath"></param>
        void SaveSdCardDeviceData( string savingPath, bool enctypt );

        /// <summary>
        /// Schließt den Datenstrom
        /// </summary>
        void Close();
    }
}
