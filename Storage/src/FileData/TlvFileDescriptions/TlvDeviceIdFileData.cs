/*
 * Wraps one device identification file so it can be handled both as raw bytes and as a list of TLV
 * objects. Each constructor receives one form and derives the other once, so RawData and
 * TlvDataList agree at construction. Later changes to a list passed in are not carried into the
 * stored bytes. IsTlvDevIdFile lets callers test raw bytes before choosing this type.
 */
using System.Collections.Generic;
using System.Linq;
using ExchangeData.DeviceIdentity;
using TLV;

namespace Storage.FileData.TlvFileDescriptions
{
  public class TlvDeviceIdFileData : BaseTlvFileData
  {
    private readonly byte[] _fileRawData;


    public TlvDeviceIdFileData(List<ITlvObject> tlvDataList)
    {
      TlvDataList  = tlvDataList;
      _fileRawData = ConvertToRawData(tlvDataList);
    }

    public TlvDeviceIdFileData(byte[] rawData)
    {
      _fileRawData = rawData;

      TlvDataList = TlvInterpreter.InterpretTlvStream(rawData).ToList();
    }

    public TlvDeviceIdFileData(TlvDeviceIdentity deviceIdentity)
    {
      TlvDataList  = deviceIdentity.TlvDataList;
      _fileRawData = ConvertToRawData(TlvDataList);
    }

    public override string Name
    {
      get { return Definitions.TlvDeviceIdName; }
    }

    public override int Length
    {
      // Reports zero instead of throwing when the raw data is null.
      get { return _fileRawData?.Length ?? 0; }
    }

    public override byte[] RawData
    {
      get { return _fileRawData; }
    }

    public IEnumerable<ITlvObject> TlvDataList { get; }
    public string FullName { get; set; }

    /// <summary>
    /// Concatenates each object's byte stream in list order; an empty list gives an empty array.
    /// </summary>
    private static byte[] ConvertToRawData(IEnumerable<ITlvObject> tlvDataList)
    {
      List<byte> result = new List<byte>();

      foreach (var tlvData in tlvDataList)
        result.AddRange(tlvData.ToByteStream());

      return result.ToArray();
    }

    /// <summary>
    /// Parses the whole stream and returns true only when primitives with each of the tags 12, 13,
    /// 14, 15 and 16 all occur. Their order, repeats, other tags and complex objects do not affect
    /// the result.
    /// </summary>
    public static bool IsTlvDevIdFile(byte[] rawData)
    {
      bool hasFileID       = false;
      bool hasFileIDLen    = false;
      bool hasDevIDLen     = false;
      bool hasDevName      = false;
      bool hasSWVersionLen = false;

      foreach (var tlvObject in TlvInterpreter.InterpretTlvStream(rawData).ToList()) {
        TlvPrimitive tlvPrimitive = tlvObject as TlvPrimitive;
        if (tlvPrimitive != null) {
          switch (tlvPrimitive.TlvTag) {
          case 12:
            hasFileID = true;
            break;
          case 13:
            hasFileIDLen = true;
            break;
          case 15:
            hasDevName = true;
            break;
          case 16:
            hasDevIDLen = true;
            break;
          case 14:
            hasSWVersionLen = true;
            break;
          }
        }
      }

      return hasFileID && hasFileIDLen && hasDevName && hasDevIDLen && hasSWVersionLen;
    }

    public override string ToString()
    {
      string reval = string.Format("{0} ({1})", Name, Length);

      if (TlvDataList != null) {
        reval += $" TlvDataList.Count: {TlvDataList.Count()}";
      }

      return reval;
    }
  }
}
