/*
 * Wraps the parameter file as raw bytes together with the TLV complex groups found in it. Built
 * from groups, the bytes are the groups' byte streams joined in order. Built from bytes, the
 * groups are parsed out and the optional last-write time is kept; the time stays null for the
 * other constructor. IsTlvParameterFile checks raw bytes before this type is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TLV;

namespace Storage.FileData.TlvFileDescriptions
{
  public class TlvParameterFileData : BaseTlvFileData
  {
    private readonly byte[] _fileRawData;


    public TlvParameterFileData(List<TlvComplex> complexParameterGroups)
    {
      ParameterGroups = complexParameterGroups;
      _fileRawData    = ConvertToRawData(ParameterGroups);
    }

    public TlvParameterFileData(byte[] parameterBytes, DateTime? fileInfoLastWriteTime = null)
    {
      LastWriteTime = fileInfoLastWriteTime;

      _fileRawData    = parameterBytes;
      ParameterGroups = ConvertToComplexParameterSets(_fileRawData);
    }

    public override string Name
    {
      get { return Definitions.TlvParameterFileName; }
    }

    public override int Length
    {
      get { return _fileRawData?.Length ?? 0; }
    }

    public override byte[] RawData
    {
      get { return _fileRawData; }
    }

    public List<TlvComplex> ParameterGroups { get; }
    public DateTime?        LastWriteTime   { get; }

    /// <summary>
    /// Keeps, in stream order, the top-level objects that are complex with tag 32771 or that carry
    /// a command tag; everything else in the stream is dropped.
    /// </summary>
    private static List<TlvComplex> ConvertToComplexParameterSets(byte[] fileRawData)
    {
      List<TlvComplex> reval = new List<TlvComplex>();

      foreach (ITlvObject tlvObject in TlvInterpreter.InterpretTlvStream(fileRawData).ToList()) {
        if ((TlvInterpreter.IsComplexTag(tlvObject.TlvTag) && tlvObject.TlvTag == 32771) ||
            TlvInterpreter.IsCommandTag(tlvObject.TlvTag))
        {
          reval.Add(tlvObject as TlvComplex);
        }
      }

      return reval;
    }

    private static byte[] ConvertToRawData(IEnumerable<TlvComplex> complexParameterGroups)
    {
      List<byte> result = new List<byte>();

      foreach (var tlv in complexParameterGroups)
        result.AddRange(tlv.ToByteStream());

      return result.ToArray();
    }

    /// <summary>
    /// Returns false at the first top-level tag other than 32771 or 17; a stream that yields no
    /// objects counts as a parameter file.
    /// </summary>
    public static bool IsTlvParameterFile(byte[] rawData)
    {
      foreach (ITlvObject tlvObject in TlvInterpreter.InterpretTlvStream(rawData).ToList())
      {
        if ((tlvObject.TlvTag != 32771) && (tlvObject.TlvTag != 17))
          return false;
      }

      return true;
    }

    public override string ToString()
    {
      string reval = $"{Name} ({Length})";

      if (ParameterGroups != null) {
        reval += $" ComplexParameterSets: {ParameterGroups.Count}";
      }

      return reval;
    }
  }
}
