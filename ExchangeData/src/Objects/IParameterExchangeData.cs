namespace ExchangeData.Objects
{
    /// <summary>
    /// Diese Interface funktioniert nur Paras, die im Protokoll eindeutig identifizierbar sind.
    /// Für Paras, die weder ID noch Name im Protokoll haben (z.B. VolumeGuarantee), bleiben die Super-Methoden erhalten 
    /// </summary>
    public interface IParameterExchangeData
    {
        /// <summary>
        /// Der aktuelle Wert, der die GUI anzeigt, als ExchangeDataHolder
        /// </summary>
        Data CurrentUserValueAsExchangeData { get; }

        /// <summary>
        /// setzt den übergebenen Wert für den anzuzeigenden Wert in der GUI
        /// </summary>
        /// <param name="value">der zu setzende Wert</param>
        Data SetUserValue(object value);

        /// <summary>
        /// Holt den für die Synchronisation gedachten Wert
        /// </summary>
        Data GetSynchUserValue();

        /// <summary>
        /// TRUE, wenn der Wert vom letzten User-wert abweicht.
        /// </summary>
        bool ValueChange { get; }

        /// <summary>
        /// TRUE, wenn der Wert vom letzten Synchronisationswert abweicht
        /// </summary>
        bool UserChange { get; }
    }
}
