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

        // Spellings used by the device tables of the plug-ins.
        ugPatient = Patient,
        ugMedStaff = MedicalStaff,
        ugExternalService = ServiceExtern,
        ugIntService = ServiceIntern,
        ugAny = Developer,
    }
}
