namespace ExchangeData.Logs
{
    /// <summary>
    ///     Diese Klasse definiert den <see cref="BaseCallMode"/>, welcher innerhalb der
    ///     Klasse <see cref="TlvLog"/> verwendet werden kann.
    /// </summary>
    public abstract class BaseCallMode
    {
        #region const

        /// <summary>
        /// Fixed when the object is built; a call mode cannot be switched between single and
        /// continued reading later.
        /// </summary>
        private readonly bool _autoNext;

        #endregion

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="autoNext">
        ///     True gibt an, dass alle weiteren Datensätze gelesen werden sollen, 
        ///     sofern noch welche vorhanden sind.
        /// </param>
        protected BaseCallMode(bool autoNext)
        {
            _autoNext = autoNext;
        }

        /// <summary>
        ///     True gibt an, dass alle weiteren Datensätze gelesen werden sollen, 
        ///     sofern noch welche vorhanden sind.
        /// </summary>
        public bool AutoNext => _autoNext;

        /// <summary>
        ///     Gibt den Namen der Klasse zurück.
        /// </summary>
        public override string ToString()
        {
            // Yields the concrete subclass name, for example "NextCallMode", which
            // TlvReadLogEventArgs.ToString prints.
            return GetType().Name;
        }
    }
}
