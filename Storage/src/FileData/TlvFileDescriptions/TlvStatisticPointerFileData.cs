/*
 * Represents the LASTSTAT.LOG statistic pointer file, which holds the number and timestamp of the
 * last statistic log plus the serial number, device id and firmware version. The raw-byte
 * constructor parses the bytes into TLV objects and validates them. The list constructor only
 * serializes the given objects back to bytes. Both InterpretFileContent and InterpretLogFileHeader
 * flatten the stream with GetPrimitiveList and then pull each field by tag through the Get
 * helpers. InterpretLogFileHeader and IsStatisticPointerFile let callers test a file or buffer
 * before constructing an instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ExchangeData.TLV;
using log4net;
using TLV;

namespace Storage.FileData.TlvFileDescriptions
{
    internal class TlvStatisticPointerFileData : BaseTlvFileData
    {
        #region Logger

        private static readonly ILog Log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// The raw bytes and TLV list are set by both constructors. The five parsed fields below
        /// are filled only by the raw-byte constructor.
        /// </summary>
        private readonly byte[] _fileRawData;
        private readonly List<ITlvObject> _tlvDataList;
        private DateTime _stampOfLastStatLog;
        private int _numberOfLastStatLog;
        private string _deviceId;
        private string _serialNumber;
        private int _firmwareVersion;

        public override string Name => "LASTSTAT.LOG";
        public string SerialNumber => _serialNumber;
        public string DeviceId => _deviceId;
        public int FirmwareVersion => _firmwareVersion;

        public override int Length
        {
            get
            {
                // Reports zero instead of throwing when no raw bytes are held.
                if (_fileRawData == null) return 0;
                return _fileRawData.Length;
            }
        }

        public override byte[] RawData => _fileRawData;

        public List<ITlvObject> TlvDataList => _tlvDataList;

        public DateTime TimeStamp => _stampOfLastStatLog;
        public int LastFileNumber => _numberOfLastStatLog;

        public TlvStatisticPointerFileData(byte[] rawData)
        {
            _fileRawData = rawData;
            _tlvDataList = TlvInterpreter.InterpretTlvStream(rawData).ToList();

            // Throws if any of the five fields is missing, so an instance built from bytes always
            // has all of them set.
            if (!InterpretFileContent(_tlvDataList)) throw new ApplicationException("Fehler. Die Datei LastStat.Log konnte nicht korrekt interpretiert werden.");
        }

        /// <summary>
        /// No interpretation runs here. TimeStamp, LastFileNumber, SerialNumber, DeviceId and
        /// FirmwareVersion keep their default values (DateTime.MinValue, 0, null, null, 0) whatever
        /// the list contains.
        /// </summary>
        public TlvStatisticPointerFileData(List<ITlvObject> tlvDataList)
        {
            _tlvDataList = tlvDataList;
            _fileRawData = ConvertToRawData(tlvDataList);
        }

        #region integrity check

        /// <summary>
        /// Applies the same five-field check as the constructor, but returns null instead of
        /// throwing. The bytes are read once and parsed twice, first here and then again in the
        /// constructor. File read errors propagate to the caller.
        /// </summary>
        public static TlvStatisticPointerFileData InterpretLogFileHeader(string lastStatFileName)
        {
            var rawData = File.ReadAllBytes(lastStatFileName);
            var primitiveList = GetPrimitiveList(TlvInterpreter.InterpretTlvStream(rawData).ToList());
            var timestamp = GetTimeStamp(primitiveList);
            var value = GetValue(primitiveList);
            var serialNumber = GetSerialNumber(primitiveList);
            var deviceId = GetDeviceId(primitiveList);
            var firmwareVersion = GetFirmwareVersion(primitiveList);

            if (timestamp == null || value == null || string.IsNullOrEmpty(serialNumber) || string.IsNullOrEmpty(deviceId) || firmwareVersion == null)
            {
                return null;
            }

            return new TlvStatisticPointerFileData(rawData);
        }

        public static bool IsStatisticPointerFile(byte[] rawData)
        {
            var tlvList = TlvInterpreter.InterpretTlvStream(rawData).ToList();
            // Only top-level complexes are checked. A stream of bare primitives returns false even
            // if it holds the expected fields.
            return tlvList.OfType<TlvComplex>().Any(aTlvComplex => aTlvComplex.TlvTag == (ushort)TlvTag.FileHeaderStatisticContext);
        }

        #endregion

        #region Private helper methods 
        /// <summary>
        /// Fields are assigned one by one as they are found, so a partial file still fills what it
        /// has before the method returns false. Empty strings count as missing.
        /// </summary>
        private bool InterpretFileContent(IEnumerable<ITlvObject> tlvDataList)
        {
            var primitiveList = GetPrimitiveList(tlvDataList);
            var timestamp = GetTimeStamp(primitiveList);
            var value = GetValue(primitiveList);
            var serialNumber = GetSerialNumber(primitiveList);
            var deviceId = GetDeviceId(primitiveList);
            var firmwareVersion = GetFirmwareVersion(primitiveList);

            if (timestamp != null) _stampOfLastStatLog = timestamp.Value;
            if (value != null) _numberOfLastStatLog = value.Value;
            if (!string.IsNullOrEmpty(serialNumber)) _serialNumber = serialNumber;
            if (!string.IsNullOrEmpty(deviceId)) _deviceId = deviceId;
            if (firmwareVersion != null) _firmwareVersion = firmwareVersion.Value;

            return timestamp != null && value != null && !string.IsNullOrEmpty(serialNumber) && !string.IsNullOrEmpty(deviceId) && firmwareVersion != null;
        }

        /// <summary>
        /// Flattens one level. The children of every statistic-context complex and all top-level
        /// primitives go into one list, in stream order. Complexes with any other tag are logged
        /// and their contents dropped.
        /// </summary>
        private static IEnumerable<TlvPrimitive> GetPrimitiveList(IEnumerable<ITlvObject> tlvDataList)
        {
            var result = new List<TlvPrimitive>();

            foreach (var tlvObject in tlvDataList)
            {
                var complexCastTlv = tlvObject as TlvComplex;
                if (complexCastTlv != null)
                {
                    if (complexCastTlv.TlvTag == (ushort)TlvTag.FileHeaderStatisticContext)
                    {
                        result.AddRange(complexCastTlv.Select(o => o as TlvPrimitive));
                    }
                    else
                    {
                        Log.Error("Fehler bei der Identifizierung des HeaderTags einer LASTSTAT.LOG- Datei: "
                                     + complexCastTlv.TlvTag + " Erwartet wird: "
                                     + (ushort)TlvTag.FileHeaderStatisticContext);
                    }
                }
                else
                {
                    result.Add(tlvObject as TlvPrimitive);
                }
            }
            return result;
        }

        /// <summary>
        /// Like the other Get helpers, this returns the first primitive with the matching tag and
        /// returns null when the tag is absent. Later duplicates are ignored, which is the opposite
        /// of the last-wins rule in TlvLogFileHeaderInfo.
        /// </summary>
        private static string GetDeviceId(IEnumerable<TlvPrimitive> tlvPrimitives)
        {
            foreach (var tlvPrimitive in tlvPrimitives)
            {
                if (tlvPrimitive.TlvTag == (ushort)TlvTag.DeviceID)
                {
                    return TlvDataDeserializer.DeserializeStringValue(tlvPrimitive.Value);
                }
            }
            return null;
        }

        private static string GetSerialNumber(IEnumerable<TlvPrimitive> tlvPrimitives)
        {
            foreach (var tlvPrimitive in tlvPrimitives)
            {
                if (tlvPrimitive.TlvTag == (ushort)TlvTag.SerialNumber)
                {
                    return TlvDataDeserializer.DeserializeStringValue(tlvPrimitive.Value);
                }
            }
            return null;
        }

        private static int? GetFirmwareVersion(IEnumerable<TlvPrimitive> tlvPrimitives)
        {
            foreach (var tlvPrimitive in tlvPrimitives)
            {
                if (tlvPrimitive.TlvTag == (ushort)TlvTag.FirmwareVersion)
                {
                    return TlvDataDeserializer.DeserializeIntValue(tlvPrimitive.Value);
                }
            }
            return null;
        }

        private static DateTime? GetTimeStamp(IEnumerable<TlvPrimitive> tlvPrimitives)
        {
            foreach (var tlvPrimitive in tlvPrimitives)
            {
                if (tlvPrimitive.TlvTag == (ushort)TlvTag.UnixTimeStamp)
                {
                    return TlvDataDeserializer.DeserializeUnixTimeStamp(tlvPrimitive.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// The value read is the FileNumber tag, which becomes LastFileNumber.
        /// </summary>
        private static int? GetValue(IEnumerable<TlvPrimitive> tlvPrimitives)
        {
            foreach (var tlvPrimitive in tlvPrimitives)
            {
                if (tlvPrimitive.TlvTag == (ushort)TlvTag.FileNumber)
                {
                    return TlvDataDeserializer.DeserializeIntValue(tlvPrimitive.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// Concatenates each object's byte stream in list order. An empty list gives an empty
        /// array, so Length reports 0.
        /// </summary>
        private static byte[] ConvertToRawData(IEnumerable<ITlvObject> tlvDataList)
        {
            var result = new List<byte>();
            foreach (var tlvObject in tlvDataList)
            {
                result.AddRange(tlvObject.ToByteStream());
            }
            return result.ToArray();
        }

        #endregion

        public override string ToString()
        {
            // The date uses the current culture's short format.
            return Name + " (" + Length + ")" + " Stamp of last StatLogFile: " +
                   _stampOfLastStatLog.ToShortDateString() + " Last StatFileNumber: " + _numberOfLastStatLog;
        }
    }
}
