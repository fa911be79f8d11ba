namespace ExchangeData.Objects
{
    /// <summary>
    /// Parameter könn(t)en anzeigen, dass sie einen Alarm auslösen.
    /// Das sind meist (fast immer?) Istwerte.
    /// </summary>
    public interface IAlarmParameter
    {
        /// <summary>
        /// TRUE, wenn ein Alarm anliegt, also der Wert nicht korrekt ist
        /// </summary>
        bool AlarmParameter { get; }
    }
}
