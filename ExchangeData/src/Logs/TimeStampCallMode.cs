using System;

namespace ExchangeData.Logs
{
    /// <summary>
    ///     Diese Klasse definiert den <see cref="BaseCallMode"/>, welcher die lt. <see cref="TimeStampCallMode.TimeStamp"/> 
    ///     Datei anfordert.
    /// </summary>
    public class TimeStampCallMode : BaseCallMode
    {
        #region field

        /// <summary>
        /// The DateTime is stored as given, including its Kind; no conversion to local or UTC time
        /// happens here.
        /// </summary>
        private readonly DateTime _timeStamp;

        #endregion

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="autoNext">
        ///     True gibt an, dass alle weiteren Datensätze gelesen werden sollen, 
        ///     sofern noch welche vorhanden sind.
        /// </param>
        /// <param name="timeStamp"><see cref="DateTime"/> der anzufordernden Datei.</param>
        public TimeStampCallMode(bool autoNext, DateTime timeStamp)
            : base(autoNext)
        {
            _timeStamp = timeStamp;
        }

        /// <summary>
        ///     Gibt das <see cref="DateTime"/> der Datei zurück.
        /// </summary>
        public DateTime TimeStamp => _timeStamp;
    }
}
