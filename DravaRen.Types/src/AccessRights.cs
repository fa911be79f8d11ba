namespace DravaRen.Types
{
    /// <summary>
    /// This enum contains the access rights
    /// to parameters of groups of people.
    /// </summary>
    public enum AccessRights
    {
        /// <summary>
        /// These are distinct numbered values, not bit flags. ReadWrite is 5, while Read | Write
        /// would give 3.
        /// </summary>
        Invisible = 0,
        Read = 1,
        Reset = 2,
        Write = 3,
        ReadReset = 4,
        ReadWrite = 5,
        ReadResetWrite = 6,
        ResetWrite = 7,
        /// <summary>
        /// Dynamic means the right is not a fixed value and is decided by the implementation.
        /// </summary>
        Dynamic = 8,

        // Spellings used by the device tables of the plug-ins.
        arNoAccess = Invisible,
        arReadOnly = Read,
        arReadWrite = ReadWrite,
        arWritableInServiceMode = ReadReset,
        arWritableAfterLogin = ReadResetWrite,
        arReadWriteOnPower = ReadWrite,
        arInvalid = Dynamic,
    }
}
