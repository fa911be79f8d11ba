namespace Storage.FileData.TlvFileDescriptions
{
  /// <summary>
  /// One file of a TLV device (identity, parameters, counters, logs) as it is kept on the card and
  /// as one record of a saved file: its name and its raw bytes.
  /// </summary>
  public abstract class BaseTlvFileData
  {
    /// <summary>
    /// Which records FileOpening.OpenTlvFileData returns.
    /// </summary>
    public enum KindOf
    {
      TlvAnyFileData,
      TlvDeviceIdFileData,
      TlvParameterFileData
    }

    public abstract string Name { get; }

    public abstract int Length { get; }

    public abstract byte[] RawData { get; }
  }
}
