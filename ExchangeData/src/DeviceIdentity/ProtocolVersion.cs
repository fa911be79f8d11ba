namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// Unknown is -1, so the default value of zero means Rs232Null, not unknown.
    /// </summary>
    public enum ProtocolVersion
    {
        Unknown = -1,

        /// <summary>
        /// RCI over USB
        /// </summary>
        Rs232Null = 0,

        /// <summary>
        /// Ab Flash Anwendungsversion 1.0.15.M
        /// Quittung wird per Telegrammheader quittiert (und nicht wie bisher innerhalb des TLVs)
        /// </summary>
        Rs232One = 1,
        // Other names of the members above
        Rs232None = Rs232Null,
        Rs232V1 = Rs232One,
        V1 = Rs232One,
        Version1 = Rs232One
    }
}
