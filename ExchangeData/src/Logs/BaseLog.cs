namespace ExchangeData.Logs
{
    /// <summary>
    ///     Die Klasse <see cref="BaseLog"/> beschreibt die Gemeinsamkeiten zwischen einem 
    ///     <see cref="RciLog"/> und einem <see cref="FileLog"/>.
    /// </summary>
    public class BaseLog
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="logType">Typ des Logs</param>
        public BaseLog(LogType logType)
        {
            // The setter is protected so that subclasses may set the type, but outside code
            // cannot.
            LogType = logType;
        }

        /// <summary>
        ///     <see cref="LogType"/>
        /// </summary>
        public LogType LogType { get; protected set; }
    }
}
