namespace ExchangeData.Logs
{
    /// <summary>
    ///     Definiert die <see cref="TlvReadLogEventArgs"/>, welche von 
    ///     den TLV-basierten Streams verwendet werden.
    /// </summary>
	public class TlvReadLogEventArgs :  ReadLogEventArgs
	{
        #region fields

        /// <summary>
        /// Null when the event was raised without a file number; ToString then leaves the
        /// FileNumber part out.
        /// </summary>
        private readonly int? _fileNumber;

        #endregion

        /// <summary>
        ///     Konstruktor
        /// </summary>
        public TlvReadLogEventArgs(LogType logType, byte[] bytes, BaseCallMode mode, TlvFileCallReturnCode returnCode)
            : base(logType, bytes)
        {
            Mode = mode;
            ReturnCode = returnCode;
            _fileNumber = null;
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        public TlvReadLogEventArgs(LogType logType, byte[] bytes, BaseCallMode mode, int fileNumber, TlvFileCallReturnCode returnCode)
            : base(logType, bytes)
        {
            Mode = mode;
            ReturnCode = returnCode;
            _fileNumber = fileNumber;
        }

        /// <summary>
        ///     Konstruktor
        /// </summary>
        public TlvReadLogEventArgs(LogType logType, byte[] bytes, int fileNumber, TlvFileCallReturnCode returnCode)
            : base(logType, bytes)
        {
            // This overload carries no call mode, so readers of Mode must handle null.
            Mode = null;
            ReturnCode = returnCode;
            _fileNumber = fileNumber;
        }

        /// <summary>
        ///     Gibt die FileNumber zurück.
        /// </summary>
        public int? FileNumber => _fileNumber;

        /// <summary>
        ///     Gibt den <see cref="TlvFileCallReturnCode"/> zurück.
        /// </summary>
        public TlvFileCallReturnCode ReturnCode { get; }

        /// <summary>
        ///     Gibt die <see cref="BaseCallMode"/> zurück.
        /// </summary>
        public BaseCallMode Mode { get; }

        /// <summary>
        ///     Gibt den Informationen über die Klasse als <see cref="string"/> zurück.
        /// </summary>
        /// <returns>Ergebnis</returns>
        public override string ToString()
        {
            // Example: file number 7 is printed as "007"; Bytes prints its length or "null", never
            // the content.
            return 
                "Logtyp: " + LogType 
                  + " ReturnCode: " + ReturnCode
                  + " CallMode: " + (Mode != null ? Mode.ToString() : "null")
                  + (FileNumber != null ? " FileNumber: " + FileNumber.Value.ToString("000") : "")
                  + " Bytes: " + (Bytes != null ? Bytes.Length.ToString() : "null");
        }
    }
}
