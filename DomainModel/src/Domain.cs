namespace DomainModel
{
    // ReSharper disable once InconsistentNaming
    public enum Domain
    {
        /// <summary>
        /// Members of this enum carry no shown use.
        /// </summary>
        Application,

        Device,

        // Domains that easySET's views pass; no context answers for them.
        None,
        Therapy,

        // The names easySET's parameter permissions use for the two contexts.
        DEVICE = Device,
        USER = Application
    }
}
