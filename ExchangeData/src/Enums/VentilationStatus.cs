namespace ExchangeData.Enums
{
    public enum VentilationStatus
    {      // Zustände aus den Blick in die Ventilation

        /// <summary>
        /// Stopped is 0, so a default status reads as stopped rather than Unknown.
        /// </summary>
        Stopped,     // Ruhe
        Running,     // Ventilation
        Unknown,     // Erkennung noch nicht erfolgt
        // Names the other parts use
        DisableMeasurement,
        disconnected,
        // Other names of the members above
        NotAvailable = Unknown,
        Run = Running,
        Ventilation = Running
    }
}
