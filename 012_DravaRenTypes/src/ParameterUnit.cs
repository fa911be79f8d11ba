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
        percent
    }
}
