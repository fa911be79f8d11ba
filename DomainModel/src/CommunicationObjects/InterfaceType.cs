namespace DomainModel.CommunicationObjects
{
    /// <summary>
    /// Sender ids of parameter changes, as the models' SetParameter/SetParameters take them.
    /// </summary>
    public static class InterfaceType
    {
        /// <summary>
        /// A change made in the user interface.
        /// </summary>
        public const uint Ui = 2;
    }
}
