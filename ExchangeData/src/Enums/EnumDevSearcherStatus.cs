namespace ExchangeData.Enums
{
    public enum EnumDevSearcherStatus
    {
        /// <summary>
        /// Running is 0, so a default-initialised status reads as Running.
        /// </summary>
        Running,
        Paused,
        Stopped,
        // Other names of the members above
        Pause = Paused,
        Stop = Stopped,
        // Other names of the members above
        Start = Running,
        Search = Running
    }
}
