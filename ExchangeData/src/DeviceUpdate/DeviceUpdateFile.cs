namespace ExchangeData.DeviceUpdate
{
    /// <summary>
    /// One file of a <see cref="DeviceUpdatePack"/>: its content and the memory it is written to.
    /// </summary>
    public class DeviceUpdateFile
    {
        public DeviceUpdateFile(DeviceUpdateType type, byte[] stream)
        {
            Type = type;
            Stream = stream;
        }

        public DeviceUpdateType Type { get; }

        public byte[] Stream { get; }
    }
}
