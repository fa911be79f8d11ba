namespace DravaRen.Types
{
    /// <summary>
    /// Enumeration der Datentypen der Parameter.
    /// </summary>
    public enum ParameterDataType
    {
        /// <summary>
        /// The numbers are implicit and start at 0 in declaration order, so inserting a member
        /// shifts every later value.
        /// </summary>
        Int,
        Bool,
        Enum,
        String,
        TimeStamp,
        ArrayInt
    }
}
