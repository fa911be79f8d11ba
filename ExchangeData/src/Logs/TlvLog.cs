namespace ExchangeData.Logs
{
    /// <summary>
    ///     Definiert den <see cref="TlvLog"/>, welcher ein Log für das TLV-Verfahren
    ///     beschreibt.
    /// </summary>
    public class TlvLog : BaseLog
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="logType">Typ des Logs</param>
        /// <param name="mode">CallMode</param>
        public TlvLog(LogType logType, BaseCallMode mode)
            : base(logType)
        {
            // Mode may be null; this class does not check it.
            Mode = mode;
        }

        /// <summary>
        ///     Gibt den <see cref="BaseCallMode"/> zurück.
        /// </summary>
        public BaseCallMode Mode { get; }
    }
}
