namespace DomainModel
{
    // ReSharper disable once InconsistentNaming
    public enum Domain
    {
        /// <summary>
        /// Members of this enum carry no shown use.
        /// </summary>
        Application,

        Device
    }
}
