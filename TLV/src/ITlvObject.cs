namespace TLV
{
    /// <summary>
    /// Shared shape of primitive and nested records. ObjectLength counts the 4-byte header plus the
    /// value.
    /// </summary>
    public interface ITlvObject
    {
        ushort TlvTag { get; }
        bool IsCorrupt { get; }
        ushort ValueLength { get; }
        ushort ObjectLength { get; }
        byte[] ToByteStream();
        string ToString();
    }
}
