namespace DeviceLogs.Discontinuous
{
    /// <summary>
    /// Category/group in log files for easier selection and reduce number of obscure names
    /// </summary>
    public enum EventGroupName
    {
        /// <summary>
        /// Invalid is the first member and so the default value of the enum; an unset group reads
        /// as Invalid rather than as a real category.
        /// </summary>
        Invalid,
        AccuInformation,
        Compliance,
        Humidifier,
        Information,
        OnOffTransitions,
        ParameterValue,
        Service,
        SingleMeasurement,
        TechnicalAlarm,
        TherapyAlarm,
        TherapyInformation,
        User,
        DeviceError,
        ManualOperations
    }
}
