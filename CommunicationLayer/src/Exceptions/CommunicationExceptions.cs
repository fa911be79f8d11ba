using System;

namespace CommunicationLayer.Exceptions
{
    /// <summary>
    /// Fehler beim Öffnen, Senden oder Lesen einer Verbindung.
    /// </summary>
    public sealed class ConnectionException : Exception
    {
        public ConnectionException(string message) : base(message) { }

        public ConnectionException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Das Gerät hat innerhalb der Wartezeit nicht geantwortet.
    /// </summary>
    public sealed class CommunicationTimeOutException : Exception
    {
        public CommunicationTimeOutException() : base(Properties.Resources.SendDataTimeout) { }
    }

    /// <summary>
    /// Fehler im RCI-Protokollkopf (Kommando, Sequenz, Prüfsumme, Antwortcode).
    /// </summary>
    public sealed class RciProtocolHeaderException : Exception
    {
        public RciProtocolHeaderException(string message) : base(message) { }
    }

    /// <summary>
    /// Fehler beim Abbilden von RCI-Parametern auf Datennamen.
    /// </summary>
    public sealed class RciProtocolMapperException : Exception
    {
        public RciProtocolMapperException(string message) : base(message) { }
    }

    /// <summary>
    /// Fehler im TLV-Transport (Sitzung, Burst, Zeitüberschreitung).
    /// </summary>
    public sealed class TlvTransporterException : Exception
    {
        public TlvTransporterException(string message) : base(message) { }
    }

    /// <summary>
    /// Fehler beim Lesen der Geräteidentität.
    /// </summary>
    public sealed class DeviceIdentityReadException : Exception
    {
        public DeviceIdentityReadException(string message) : base(message) { }
    }

    /// <summary>
    /// Fehler beim Lesen von Parametern.
    /// </summary>
    public sealed class ParameterReadException : Exception
    {
        public ParameterReadException(string message) : base(message) { }
    }

    /// <summary>
    /// Fehler beim Schreiben von Parametern.
    /// </summary>
    public sealed class ParameterWriteException : Exception
    {
        public ParameterWriteException(string message) : base(message) { }
    }

    /// <summary>
    /// Fehler beim Lesen eines Logs.
    /// </summary>
    public sealed class LogReadException : Exception
    {
        public LogReadException(string message) : base(message) { }
    }

    /// <summary>
    /// Fehler beim Echtzeit-Monitoring.
    /// </summary>
    public sealed class RealTimeMonitoringException : Exception
    {
        public RealTimeMonitoringException(string message) : base(message) { }
    }

    /// <summary>
    /// Fehler beim Geräte-Update.
    /// </summary>
    public sealed class DeviceUpdateException : Exception
    {
        public DeviceUpdateException(string message) : base(message) { }
    }
}
