/*
 * Builds a header record for a TLV log file. The file number comes from three characters of the
 * file name, the log type from the tag of the first root TLV object, and the timestamp, serial
 * number and device id from that root's children. InterpretLogFileHeader performs every step and
 * returns null after logging an error if any of them fails. Once built, the record changes only
 * through ChangeTimeStamp.
 */
#region

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ExchangeData.Logs;
using ExchangeData.TLV;
using log4net;
using TLV;

#endregion

namespace Storage.FileData.TlvFileDescriptions
{
    public class TlvLogFileHeaderInfo
    {
        #region logger

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        private LogType _logType;
        private string _deviceId;
        private string _serialNumber;
        private DateTime _dateTime;
        private int _fileNumber;

        public TlvLogFileHeaderInfo(LogType logType, string deviceId, string serialNumber,
            DateTime dateTime, int fileNumber)
        {
            _logType = logType;
            _fileNumber = fileNumber;
            _dateTime = dateTime;
            _serialNumber = serialNumber;
            _deviceId = deviceId;
        }

        /// <summary>
        /// This is the only mutator. The log type, ids and file number stay as they were given to
        /// the constructor.
        /// </summary>
        public void ChangeTimeStamp(DateTime newStamp)
        {
            _dateTime = newStamp;
        }

        public int FileNumber { get { return _fileNumber; } }
        public DateTime DateTime { get { return _dateTime; } }
        public string SerialNumber { get { return _serialNumber; } }
        public string DeviceId { get { return _deviceId; } }
        public LogType LogType { get { return _logType; } }

        public override string ToString()
        {
            // ToShortDateString formats with the current culture, so the text differs between
            // machines.
            return FileNumber + " " + DateTime.ToShortDateString();
        }

        public static TlvLogFileHeaderInfo InterpretLogFileHeader(string logFileName)
        {
            int fileNumber;
            // Takes the three characters that end four characters before the end of the path. For
            // a name ending in "042.LOG", the slice starts at '0', giving "042" and a file number
            // of 42. A name shorter than seven characters makes Substring throw instead of
            // reaching the error log.
            if (int.TryParse(logFileName.Substring(logFileName.Length - 7, 3), out fileNumber))
            {

                // Read errors from File.ReadAllBytes propagate to the caller. An empty file skips
                // all parsing and ends in the error log.
                var fileData = File.ReadAllBytes(logFileName);
                LogType? logType = null;
                if (fileData.Length > 0)
                {
                    // Only the first root object is examined. Any further root objects in the
                    // stream are ignored.
                    var tlvRootObjects = TlvInterpreter.InterpretTlvStream(fileData, 0, 0x0001).ToList();
                    if (tlvRootObjects.Count >= 1)
                    {
                        var rootTlvObject = tlvRootObjects[0];
                        if (rootTlvObject != null)
                        {
                            if (rootTlvObject.TlvTag == (ushort)TlvTag.FileHeaderContiLog)
                            {
                                logType = LogType.ContinuousLogs;
                            }
                            else if (rootTlvObject.TlvTag == (ushort)TlvTag.FileHeaderEventLog)
                            {
                                logType = LogType.DiscontinousLogs;
                            }
                            else if (rootTlvObject.TlvTag == (ushort)TlvTag.FileHeaderHistogramLog)
                            {
                                logType = LogType.StatisticLogs;
                            }
                            else if (rootTlvObject.TlvTag == (ushort)TlvTag.FileHeaderTComp)
                            {
                                logType = LogType.ComplianceLogs;
                            }

                            // Only the four header tags above produce a log type. Any other root
                            // tag falls through to the error log and null.
                            if (logType != null)
                            {
                                // The header fields live in the root's children, so a root that is
                                // not a TlvComplex cannot yield a header and ends in null.
                                var complex = rootTlvObject as TlvComplex;
                                if (complex != null)
                                {
                                    DateTime? dateTime = null;
                                    string serialNumber = string.Empty;
                                    string deviceId = string.Empty;

                                    // Each matching child overwrites the earlier value, so if a
                                    // tag repeats, its last occurrence wins. A child carrying one
                                    // of these tags must be a TlvPrimitive, or the cast throws.
                                    foreach (var tlvObject in complex)
                                    {
                                        if (tlvObject.TlvTag == (ushort)TlvTag.UnixTimeStamp)
                                        {
                                            dateTime = TlvDataDeserializer.DeserializeUnixTimeStamp(((TlvPrimitive)(tlvObject)).Value);
                                        }
                                        else if (tlvObject.TlvTag == (ushort)TlvTag.SerialNumber)
                                        {
                                            serialNumber = TlvDataDeserializer.DeserializeStringValue(((TlvPrimitive)(tlvObject)).Value);
                                        }
                                        else if (tlvObject.TlvTag == (ushort)TlvTag.DeviceID)
                                        {
                                            deviceId = TlvDataDeserializer.DeserializeStringValue(((TlvPrimitive)(tlvObject)).Value);
                                        }
                                    }

                                    // All three fields are required, and an empty string counts as
                                    // missing, just like an absent tag.
                                    if (dateTime != null && !string.IsNullOrEmpty(serialNumber) && !string.IsNullOrEmpty(deviceId))
                                    {
                                        return new TlvLogFileHeaderInfo(logType.Value, deviceId, serialNumber, dateTime.Value, fileNumber);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Every failed check in the nested conditions ends here, including a file name whose
            // slice is not numeric.
            Log.Error("Fehler. Der LogFileHeader der Datei: " + logFileName + " konnte nicht interpretiert werden.");
            return null;
        }
    }
}
