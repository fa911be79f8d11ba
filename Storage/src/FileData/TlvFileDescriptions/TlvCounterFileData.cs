using System.Collections.Generic;
using System.Linq;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using TLV;

namespace Storage.FileData.TlvFileDescriptions
{
  /// <summary>
  /// Counter file (COUNT.CFG): the counter primitives of the device, as the device answers them
  /// to GetCounter.
  /// </summary>
  public class TlvCounterFileData : BaseTlvFileData
  {
    private static readonly ushort[] CounterTags =
    {
      (ushort)TlvTag.CounterOperation, (ushort)TlvTag.CounterOperationFix, (ushort)TlvTag.CounterTherapyService,
      (ushort)TlvTag.CounterTherapyFix, (ushort)TlvTag.CounterTherapy, (ushort)TlvTag.CounterTurbine
    };

    private readonly byte[] _fileRawData;

    public TlvCounterFileData(byte[] rawData)
    {
      _fileRawData = rawData;
    }

    public override string Name
    {
      get { return Definitions.TlvParameterCounterFileName; }
    }

    public override int Length
    {
      get { return _fileRawData?.Length ?? 0; }
    }

    public override byte[] RawData
    {
      get { return _fileRawData; }
    }

    /// <summary>
    /// The counters as parameters, read like an answer to GetCounter.
    /// </summary>
    public Dictionary<DataName, Data> CounterData
    {
      get
      {
        var counterAnswer = new TlvComplex((ushort)TlvTag.AnswerGetCounter, TlvInterpreter.InterpretTlvStream(_fileRawData).ToList());
        return TlvDataMapper.ConvertComplexesTlvToData(new List<TlvComplex> { counterAnswer }, new Dictionary<DataName, System.Exception>());
      }
    }

    /// <summary>
    /// True when the stream holds counter primitives and besides them only the file CRC and the
    /// counter version.
    /// </summary>
    public static bool IsTlvParameterCounterFile(byte[] rawData)
    {
      var tlvObjects = TlvInterpreter.InterpretTlvStream(rawData).ToList();

      return tlvObjects.Any(tlvObject => CounterTags.Contains(tlvObject.TlvTag))
             && tlvObjects.All(tlvObject => tlvObject is TlvPrimitive
                                            && (CounterTags.Contains(tlvObject.TlvTag)
                                                || tlvObject.TlvTag == (ushort)TlvTag.FileCrc
                                                || tlvObject.TlvTag == (ushort)TlvTag.CounterVersion));
    }
  }
}
