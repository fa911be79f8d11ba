namespace ExchangeData.Logs
{
    /// <summary>
    ///     Diese Klasse definiert den <see cref="BaseCallMode"/>, welcher die nächste Datei anfordert.
    /// </summary>
    public class NextCallMode : BaseCallMode
    {
        /// <summary> 
        ///     Konstruktor
        /// </summary>
        /// <param name="autoNext">
        ///     True gibt an, dass alle weiteren Datensätze gelesen werden sollen, 
        ///     sofern noch welche vorhanden sind.
        /// </param>
        public NextCallMode(bool autoNext)
            : base(autoNext)
        {   
        }
    }
}
