using System;

namespace ExchangeData.Logs
{
    /// <summary>
    ///     Definiert die <see cref="ReadLogEventArgs"/>, welche für die 
    ///     <see cref="RciLog"/> und <see cref="FileLog"/> verwendet werden.
    /// </summary>
    public class ReadLogEventArgs : System.EventArgs
    {
        #region fields

        private readonly LogType _logType;
        /// <summary>
        /// The array is kept by reference, not copied, so changes by the caller remain visible to
        /// event handlers.
        /// </summary>
        private readonly byte[] _bytes;

        #endregion

        /// <summary>
        ///     Konstruktor
        /// </summary>
        public ReadLogEventArgs(LogType logType, byte[] bytes)
        {
            _logType = logType;
            _bytes = bytes;
        }

		/// <summary>
        ///     Gibt den <see cref="LogType"/> zurück.
        /// </summary>
        public LogType LogType => _logType;

		/// <summary>
        ///     Gibt die FileLog Dateninhalte zurück.
        /// </summary>
        public byte[] Bytes => _bytes;
    }
}
