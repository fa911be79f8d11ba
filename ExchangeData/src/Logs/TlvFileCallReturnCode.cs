using System;

namespace ExchangeData.Logs
{
    /// <summary>
    /// Die Fehlercodes, die beim Rufen einer Datei auftreten können.
    /// </summary>
    [Flags]
    public enum TlvFileCallReturnCode
    {
        /// <summary>
        /// Es wurden zu den gewünschten Daten (im aufgerufenen Kanal) keine Datensätze gefunden.
        /// </summary>
        FoundNoData = 0b000001,

        /// <summary>
        /// Die Datei kann noch nicht geliefert werden, da sie gerade im non-burst-modus geschrieben wird.
        /// </summary>
        Busy = 0b00010,

        /// <summary>
        /// Es wurde bereits letzte verschlüsselte Datei gesendet, es ist kein Datensatz nach Datum und Zeit aufzufinden.
        /// </summary>
        EndOfLog = 0b00100,

        /// <summary>
        /// Die geöffnete Datei hat einen CRC Fehler.
        /// Bei wiederholtem Aufruf mit gleicher innerer Dateiadresse wird die nächste lesbare Datei ab dieser Adresse gesendet.
        /// </summary>
        CrcError = 0b01000,

        /// <summary>
        /// Die Datei ist (hoffentlich) Ok.
        /// </summary>
        Ok = 0b010000,

        /// <summary>
        /// Diese Art von Datei wird dort nicht unterstützt.
        /// </summary>
        NotSupportedLogType = 0b100000,
        FileCallStop = 0b1000000,
        ResponseOk = Ok,
        FileCallDataAvailable = Ok,
        FileCallEof = EndOfLog,
        NoMoreBlocksReadOut = EndOfLog,
        LogEnd = EndOfLog,
        NoMoreFiles = EndOfLog,
        FileNotFound = FoundNoData,
        LogTypeNotSupported = NotSupportedLogType

    }
}
