using System;

namespace ExchangeData.Logs
{
    /// <summary>
    ///     Definiert die <see cref="LogEventArgs"/>, welche für die 
    ///     <see cref="RciLog"/> und <see cref="FileLog"/> verwendet werden.
    /// </summary>
    public class LogEventArgs : System.EventArgs
    {
        #region fields

        /// <summary>
        /// Only the log type is carried; events built from this class have no payload.
        /// </summary>
        private readonly LogType _logType;

        #endregion

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="logType">Typ des Logs</param>
        public LogEventArgs(LogType logType)
        {
            _logType = logType;
        }

        /// <summary>
        ///     Gibt den <see cref="LogType"/> zurück.
        /// </summary>
        public LogType LogType => _logType;
    }
}
