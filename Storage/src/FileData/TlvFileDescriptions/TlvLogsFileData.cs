/*
 * Joins the blocks of one log type into the bytes saved as a single record, and wraps such a
 * record back into a single log entry. Each subclass fixes the record's file name, and the log
 * type it uses when reading back.
 */
using System.Collections.Generic;
using System.Linq;
using ExchangeData.Logs;

namespace Storage.FileData.TlvFileDescriptions
{
  /// <summary>
  /// Log files of one type saved in one record: the log blocks one after another. Read back, the
  /// record is one block holding all of them.
  /// </summary>
  public abstract class TlvLogsFileData : BaseTlvFileData
  {
    private readonly byte[] _fileRawData;

    protected TlvLogsFileData(List<ReadLogEventArgs> logs)
    {
      Logs = logs;
      // Blocks without bytes are skipped and the rest are joined in list order, e.g. blocks of 10
      // and 6 bytes give 16 bytes.
      _fileRawData = logs.Where(log => log.Bytes != null).SelectMany(log => log.Bytes).ToArray();
    }

    protected TlvLogsFileData(LogType logType, byte[] rawData)
    {
      _fileRawData = rawData;
      // The whole record becomes one entry, so any block boundaries from before saving are lost.
      Logs = new List<ReadLogEventArgs> { new ReadLogEventArgs(logType, rawData) };
    }

    protected List<ReadLogEventArgs> Logs { get; }

    public override int Length
    {
      get { return _fileRawData.Length; }
    }

    public override byte[] RawData
    {
      get { return _fileRawData; }
    }
  }

  public class TlvEventLogsFileData : TlvLogsFileData
  {
    public TlvEventLogsFileData(List<ReadLogEventArgs> logs) : base(logs) { }

    public TlvEventLogsFileData(byte[] rawData) : base(LogType.DiscontinousLogs, rawData) { }

    public override string Name
    {
      get { return Definitions.TlvEventLogFileName; }
    }

    /// <summary>
    /// The same list the base class holds, whether it came from the blocks or from the read-back
    /// record.
    /// </summary>
    public List<ReadLogEventArgs> DiscontiLogsList
    {
      get { return Logs; }
    }
  }

  public class TlvStatisticFileData : TlvLogsFileData
  {
    public TlvStatisticFileData(List<ReadLogEventArgs> logs) : base(logs) { }

    public TlvStatisticFileData(byte[] rawData) : base(LogType.StatisticLogs, rawData) { }

    public override string Name
    {
      get { return Definitions.TlvStatLogFileName; }
    }

    public List<ReadLogEventArgs> StatisticLogsList
    {
      get { return Logs; }
    }
  }

  public class TlvTherapyCompFileData : TlvLogsFileData
  {
    public TlvTherapyCompFileData(List<ReadLogEventArgs> logs) : base(logs) { }

    public TlvTherapyCompFileData(byte[] rawData) : base(LogType.ComplianceLogs, rawData) { }

    public override string Name
    {
      get { return Definitions.TlvTherapyComplianceFileName; }
    }

    public List<ReadLogEventArgs> ComplianceLogsList
    {
      get { return Logs; }
    }
  }
}
