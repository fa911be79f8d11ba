namespace DravaRen.Types
{
    /// <summary>
    /// Enumeration der Userrgruppen.
    /// </summary>
    public enum UserGroup
    {
        /// <summary>
        /// Values are implicit and start at 0 for Patient, so reordering members changes their
        /// stored numbers.
        /// </summary>
        Patient,
        MedicalStaff,
        ServiceExtern,
        ServiceIntern,
        Developer,
    }
}
