namespace CommunicationLayer.DeviceSearch
{
    /// <summary>
    /// State machine enum for device search. 
    /// </summary>
    internal enum DeviceSearchState
    {
        /// <summary>
        /// This enum holds the states of the device search state machine.
        /// </summary>
        Apm,
        Ci,
        Exception,
        NoDevice,
        DeviceIdentity,
    }
}
