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
        ManualOperations,

        // Groups that easySET's event views and print name (appended, so no earlier value moves).
        Abbruch,
        CarTriggered,
        CustomerAlarm,
        CybTriggered,
        Error,
        EventLoss,
        EventReflect,
        Events,
        FiberCut,
        HighReflectEnd,
        LastEntry,
        LastSuccessfullyTransferedSeriesStarted,
        LineEnd,
        LossEnd,
        OpticalError,
        RampOhneManuelleTherapieVorgabe,
        RampTherapieAnderungsmotivLeakErkennung,
        ReflectEnd,
        Serial,
        SetModification,
        SpecialEventOfDay,
        SplitterBegin,
        SplitterEnd,
        StartedDevice,
        StoppedDevice,
        TakenOverFromPreviousVentSeries,
        ThresholdCrossing,
        TransientErrorEnd,

        // The names easySET's views and print use for the groups above.
        Alarm = TechnicalAlarm,
        Battery = AccuInformation,
        DeviceOnOff = OnOffTransitions,
        ParameterChanged = ParameterValue,
        KeyLock = User,
        MeasureCarinaPoint = SingleMeasurement,
        Ventilation = TherapyAlarm,
        VentilationInformation = TherapyInformation,
        TreatmentInformation = Compliance,
        ManualOperation = ManualOperations
    }
}
