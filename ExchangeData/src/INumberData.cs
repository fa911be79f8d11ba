namespace ExchangeData
{
    /// <summary>
    /// Datenobjekt für einen NumberSettings.
    /// 
    /// Definiert einen Settingswert und den erlaubten Wertebereich
    /// </summary>
    public interface INumberData
    {
        /// <summary>
        /// Min of current setting.
        /// </summary>
        int CurrentMin { get; }
        
        /// <summary>
        /// Max of current setting.
        /// </summary>
        int CurrentMax { get; }

        /// <summary>
        /// Untergrenze des abzubildenden Wertebereichs
        /// </summary>
        int Min { get; }

        /// <summary>
        /// Obergrenze des abzubildenden Wertebereichs
        /// </summary>
        int Max { get; }
        
        /// <summary>
        /// Wert
        /// </summary>
        int Value { get; }
    }
}
