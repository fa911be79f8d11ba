namespace DravaRen.Types
{
    /// <summary>
    /// Enumeration der Einheiten der Parameter.
    /// </summary>
    public enum ParameterUnit
    {
        /// <summary>
        /// Values are implicit and follow declaration order, so new units belong at the end.
        /// </summary>
        none,
        Pa,
        hPa,
        mbar,
        cmH2O,
        ml,
        l,
        ml_min,
        l_min,
        bpm,
        ms,
        s,
        h,
        percent,
        l_s,

        // Spellings used by the device tables of the plug-ins.
        HectoPascal = hPa,
        Milliliter = ml,
        mlBTPS = ml,
        LiterPerMinute = l_min,
        lpmBTPS = l_min,
        LiterPerSecond = l_s,
        PerMinute = bpm,
        Millisecond = ms,
        Second = s,
        Seconds = s,
        Percent = percent,
        Counts = none,
    }
}
