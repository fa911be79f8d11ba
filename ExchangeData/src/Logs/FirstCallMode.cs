namespace ExchangeData.Logs
{
    /// <summary>
    ///     Diese Klasse definiert den <see cref="BaseCallMode"/>, welcher die erste 
    ///     Datei anfordert.
    /// </summary>
    public class FirstCallMode : BaseCallMode
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="autoNext">
        ///     True gibt an, dass alle weiteren Datensätze gelesen werden sollen, 
        ///     sofern noch welche vorhanden sind.
        /// </param>
        public FirstCallMode(bool autoNext)
            : base(autoNext)
        {
        }
    }
}
