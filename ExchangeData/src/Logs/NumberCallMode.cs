namespace ExchangeData.Logs
{
    /// <summary>
    ///     Diese Klasse definiert den <see cref="BaseCallMode"/>, welcher die 
    ///     angegebene Dateinummer anfordert.
    /// </summary>
    public class NumberCallMode : BaseCallMode
    {
        #region fields

        /// <summary>
        /// Stored as given; no range check is made, so zero or negative numbers pass through
        /// unchanged.
        /// </summary>
        private readonly int _number;

        #endregion

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="autoNext">
        ///     True gibt an, dass alle weiteren Datensätze gelesen werden sollen, 
        ///     sofern noch welche vorhanden sind.
        /// </param>
        /// <param name="number">Nummer der angeforderten Datei.</param>
        public NumberCallMode(bool autoNext, int number)
            : base(autoNext)
        {
            // The number is used alongside the autoNext flag and does not affect it.
            _number = number;
        }

        /// <summary>
        ///     Gibt die Nummer zurück.
        /// </summary>
        public int Number => _number;
    }
}
