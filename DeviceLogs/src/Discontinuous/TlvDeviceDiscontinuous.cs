/*
 * Turns TLV-encoded device event-log byte chunks into log entries, and keeps the parameter
 * snapshots found in them so that parameter values can be queried over time. Interpret parses each
 * chunk into top-level trees and hands event entries, file headers and parameter snapshots to
 * their interpreters. A ParaChanged event stamps the snapshot that preceded it in the same chunk
 * with the event time and stores it in the sorted snapshot list. After each data chunk, the model
 * history and the device-format cache are rebuilt from the stored snapshots, and then the new
 * entries are passed on. The query methods read the same snapshot list and caches, so their
 * answers reflect every chunk interpreted so far.
 */
using ExchangeData;
using System;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;
using ExchangeData.TLV;
using DomainModel;
using log4net;
using System.Linq;
using TaldaLix;
using DeviceLogs.Discontinuous.Entries;
using ExchangeData.DeviceIdentity;
using TLV;

namespace DeviceLogs.Discontinuous
{
    /// <summary>
    /// Per-instance state survives across Interpret calls: the snapshot list and the two derived
    /// caches grow with every chunk, while the most recent snapshot seen is tracked only inside a
    /// single call.
    /// </summary>
    public class TlvDeviceDiscontinuous : BaseDiscontinuous
    {

        #region Felder

        /// <summary>
        /// Holds snapshots keyed by the time of the first ParaChanged event that followed them,
        /// moved one second later on a collision. A snapshot with no such event in its own chunk
        /// never enters this list. Because the list is sorted, the time lookups can work by index.
        /// </summary>
        private readonly SortedList<DateTime, ParameterSnapShot> _parameterSnapshots =
            new SortedList<DateTime, ParameterSnapShot>();

        /// <summary>
        /// Supplies the device identity used to build a model per snapshot, and is the fallback
        /// model for device-format conversion. Its DeviceIdentity is read without a null check on
        /// ParaChanged events and on every cache rebuild.
        /// </summary>
        private IDomainModel _deviceModel;
        /// <summary>
        /// Verlauf der jeweiligen Modellversionen, die für diese TlvEventLogs gültig waren.
        /// </summary>
        private SortedList<DateTime, IDomainModel> _parameterModelHistory;
        /// <summary>
        /// Dict: Key: EventTime, Value: (Key: DataName, Value: Parameter(dauerhaft konvertiert in das Toolsformat, da in diesen Zeiten das Modell gültig war))
        /// </summary>
        private Dictionary<DateTime, Dictionary<DataName, ExchangeData.Objects.Data>> _contextModelParameterInDeviceFormat;

        #endregion

        #region Events

        /// <summary>
        /// Raised at the end of every Interpret call, whichever branch ran, including the warning
        /// paths for a wrong argument type or return code.
        /// </summary>
        public override event EventHandler<EventArgs> LogInterpretationDone;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// The model is stored as given. A null model fails on the first chunk with data, because
        /// the cache rebuild reads its DeviceIdentity unconditionally.
        /// </summary>
        public TlvDeviceDiscontinuous(IDomainModel deviceModel)
        {
            _parameterSnapshots.Clear();
            _deviceModel = deviceModel;
        }

        #endregion

        #region Interpretation

        /// <summary>
        /// Handles one read result: data chunks are parsed and interpreted, end-of-file or stop
        /// codes go to FinalInterpretation, and anything else is only logged.
        /// </summary>
        public override void Interpret(ReadLogEventArgs readLogEventArgs)
        {
            // A null argument or any other subtype gives null here and ends in the final warning;
            // the completion event still fires.
            var tlvReadLogEventArgs = readLogEventArgs as TlvReadLogEventArgs;

            if (tlvReadLogEventArgs != null)
            {
                // Die interpretierten Logeinträge dieser TLV-Datei:
                var interpretedLogsEntries = new List<LogEntry>();

                // letzter empfangener Snapshot:
                ParameterSnapShot tmpLastParameterSnapShot = null;

                if (tlvReadLogEventArgs.ReturnCode == TlvFileCallReturnCode.FileCallDataAvailable)
                {
                    if (tlvReadLogEventArgs.Bytes != null)
                    {
                        Log.Debug($"TlvDisconti: Byte stream mit {readLogEventArgs.Bytes.Length} bytes wird interpretiert. "
                        );

                        // Returns only complex trees. Bytes that cannot be parsed are stepped over
                        // during resynchronisation, so the list may be empty.
                        var tlvTrees = InterpretTlvEventLogsRawData(tlvReadLogEventArgs.Bytes);

                        // Trees are handled in stream order. A ParameterSnapShot tree replaces the
                        // remembered snapshot, and each later EventLogEntry receives that
                        // snapshot, so a ParaChanged entry is tied to the nearest snapshot before
                        // it in this chunk. The remembered snapshot starts as null in every call,
                        // so one from an earlier chunk is not reused.
                        foreach (var tlvTree in tlvTrees)
                        {
                            if (tlvTree != null)
                            {
                                // EventLog enthält WAS?
                                if (tlvTree.TlvTag == (ushort)TlvTag.EventLogEntry)
                                    InterpretTlvLogEntry(tlvTree, interpretedLogsEntries,
                                     tmpLastParameterSnapShot /* merken welches Modell zuletzt angegeben wurde!*/);
                                else if (tlvTree.TlvTag == (ushort)TlvTag.FileHeaderEventLog)
                                    InterpretFileEventLogHeader(tlvTree);
                                // FileParameterSnapshot enthält WELCHE Parameter zu was wann geloggt worden sind
                                else if (tlvTree.TlvTag == (ushort)TlvTag.ParameterSnapShot)
                                    tmpLastParameterSnapShot = InterpretParameterSnapShot(tlvTree);

                                else // Toplevel-Code wird NICHT so interpretiert:
                                    Log.Warn("Es wurde ein Tag: " + tlvTree.TlvTag +
                                             " gefunden, welches auf der untersten Ebene vom EventLog nicht erwartet wird.");
                            }
                        }

                        // Runs whenever the chunk carried bytes, even if no tree was recognised,
                        // so the caches are rebuilt once per data chunk.
                        FinishInterpretation(interpretedLogsEntries);
                    }
                    else
                        Log.Debug("Das TlvDisconti readLogEvent: " + tlvReadLogEventArgs + " enthält keine Daten.");
                }
                else if (tlvReadLogEventArgs.ReturnCode == TlvFileCallReturnCode.FileCallEof ||
                tlvReadLogEventArgs.ReturnCode == TlvFileCallReturnCode.FileCallStop)
                {
                    /*
                     * fertig eingelesen, denn die TLV-Datei ist hier am Ende. Oder das Device hat sich auf unsere Abfrage nicht mehr gemeldet und wir nehmen die Daten 
                     * bis hierhin.
                     */
                    FinalInterpretation();
                }
                else
                    Log.Warn($"Fehler beim Interpretieren, falscher ReturnCode: {tlvReadLogEventArgs.ReturnCode}");
            }
            else
                Log.Warn("Fehler in der Interpretation der Disconti-Logs: Der übergebene Parameter ist null oder vom falschen Typ.");

            LogInterpretationDone?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// LogList < File < Log oder oder Log < Data
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<ITlvObject> InterpretTlvSubEventLogs(byte[] data)
        {
            // Parses a payload into TLV nodes recursively. Each record is a 2-byte tag and a
            // 2-byte length, read with BitConverter in machine byte order, followed by that many
            // payload bytes. Complex tags recurse into their payload, and primitive tags keep the
            // raw bytes. Example: [01 00 03 00 AA BB CC] yields one node with tag 1 and the three
            // payload bytes, provided tag 1 is not a complex tag.
            var dataIn = 0;
            var tlvTrees = new List<ITlvObject>();

            // Needs four bytes for a header, so one to three trailing bytes are left unread
            // without any marker.
            while (data.Length >= dataIn + 2 + 2)
            {
                var tagId = BitConverter.ToUInt16(data, dataIn);
                var plLenData = BitConverter.ToUInt16(data, 2 + dataIn);

                // Example: at offset 10 with a length of 6, the record needs at least 20 bytes of
                // data in total.
                if (data.Length >= dataIn + 4 + plLenData)
                {
                    var plData = data.GetRange(4 + dataIn, plLenData);

                    if (TlvInterpreter.IsComplexTag(tagId))
                    {
                        var tlvTreesList = InterpretTlvSubEventLogs(plData);
                        // Null means the child level overran before yielding any node. The parent
                        // is recorded with the flag set, and parsing of this level stops.
                        if (tlvTreesList == null)
                        {
                            tlvTrees.Add(new TlvComplex(tagId, true));
                            break;
                        }
                        // A complex record whose payload yields no nodes is dropped, but its bytes
                        // are still skipped.
                        if (tlvTreesList.Count > 0)
                        {
                            ITlvObject l = new TlvComplex(tagId, tlvTreesList);
                            tlvTrees.Add(l);
                            // A corrupt child stops parsing at this level, so later siblings are
                            // not read.
                            if (l.IsCorrupt)
                                break;
                        }

                    }
                    else
                    {
                        tlvTrees.Add(new TlvPrimitive(tagId, plData));
                    }
                    // Moves past header and payload so that the next header is read directly after
                    // this record.
                    dataIn += 4 + plLenData;
                }
                else // komplette Nachricht nicht vorhanden
                {
                    // An overrun after at least one node keeps the nodes parsed so far and appends
                    // a flagged primitive carrying the tag, which marks where the data ended.
                    if (tlvTrees.Count > 0)
                    {
                        //Nachricht noch nicht komplett, komplette Nachricht abwarten
                        tlvTrees.Add(new TlvPrimitive(tagId, true));
                        break;
                    }
                    // With nothing parsed yet, the whole level is reported as null, which a
                    // recursive caller turns into a flagged complex.
                    tlvTrees = null;
                    break;
                }
            }

            // An empty input, or one shorter than a header, gives an empty list rather than null.
            return tlvTrees;
        }

        #endregion

        #region IDiscontinuousComponent-Methods

        /// <summary>
        /// Returns the snapshot stored at the index the lookup yields for the time. Returns null
        /// when the list is empty or the lookup gives -1.
        /// </summary>
        public override ParameterSnapShot GetSnapshotToEventTime(DateTime dateTime)
        {
            if (_parameterSnapshots.Count > 0)
            {
                var snapShotKey = _parameterSnapshots.FindLastKeyIndexSmallerThanOrEqualTo(dateTime);
                if (snapShotKey > -1)
                {
                    var snapShotStartKey = _parameterSnapshots.Keys[snapShotKey];
                    return _parameterSnapshots[snapShotStartKey];
                }
            }
            return null;
        }

        /// <summary>
        /// Collects one parameter's values from the snapshots between the indices found for the
        /// region start and end. Each snapshot contributes its base value at its own time stamp,
        /// then its recorded changes at their event times, and RemoveRedundantObjects thins the
        /// result.
        /// </summary>
        public override Dictionary<DateTime, ExchangeData.Objects.Data> GetParameterHistory(DataName dataName, DateTimeRoi regionOfInterest)
        {
            var paraHistory = new Dictionary<DateTime, ExchangeData.Objects.Data>();
            if (_parameterSnapshots.Count > 0)
            {
                // A stop index of -1 leaves the result empty.
                var rangeStopIndex = _parameterSnapshots.FindLastKeyIndexSmallerThanOrEqualTo(regionOfInterest.End);
                if (rangeStopIndex > -1)
                {
                    var rangeStartIndex =
                        _parameterSnapshots.FindLastKeyIndexSmallerThanOrEqualTo(regionOfInterest.Start);
                    if (rangeStartIndex < 0)
                        rangeStartIndex = 0;

                    // Both indices are inclusive, and a start of -1 has already been clamped to
                    // index 0.
                    for (var keyIndex = rangeStartIndex; keyIndex <= rangeStopIndex; keyIndex++)
                    {
                        var snapShot = _parameterSnapshots[_parameterSnapshots.Keys[keyIndex]];

                        // Snapshots without a time stamp contribute nothing, not even their
                        // changes.
                        if (snapShot.TimeStamp != null)
                        {
                            // Uses Add, so a key already present from an earlier snapshot's
                            // changes raises an exception.
                            if (snapShot.Parameters.ContainsKey(dataName))
                                paraHistory.Add((DateTime)snapShot.TimeStamp, snapShot.Parameters[dataName]);

                            // Changes are considered even when the snapshot's base parameters lack
                            // the name, unlike the overload without a region.
                            for (var subParaIndex = 0; subParaIndex < snapShot.ParameterChanges.Keys.Count; subParaIndex++)
                            {
                                var key = snapShot.ParameterChanges.Keys[subParaIndex];
                                if (snapShot.ParameterChanges[key].ContainsKey(dataName))
                                {
                                    // A change at the same time as an existing entry replaces it,
                                    // so for equal times the change wins over the base value.
                                    if (paraHistory.ContainsKey(key))
                                        paraHistory.Remove(key); // zusätzliche Paraänderung löst ggf Konflikt (mit gleicher Zeit ) auf 
                                    paraHistory.Add(key, snapShot.ParameterChanges[key][dataName]);
                                }
                            }
                        }
                    }
                }
            }

            return RemoveRedundantObjects(paraHistory);
        }

        /// <summary>
        /// Walks every snapshot in time order. A snapshot contributes its base value and its
        /// changes only when its base parameters contain the name, and it is keyed by the list key
        /// rather than by its TimeStamp property.
        /// </summary>
        public override Dictionary<DateTime, ExchangeData.Objects.Data> GetParameterHistory(DataName dataName)
        {
            var paraHistory = new Dictionary<DateTime, ExchangeData.Objects.Data>();

            if (_parameterSnapshots.Count > 0)
            {
                foreach (var dateTimeKey in _parameterSnapshots.Keys)
                {
                    var snapShot = _parameterSnapshots[dateTimeKey];
                    if (snapShot.Parameters.ContainsKey(dataName))
                    {
                        paraHistory.Add(dateTimeKey, snapShot.Parameters[dataName]);
                        foreach (var subParaKeyTime in snapShot.ParameterChanges.Keys)
                        {
                            // The indexer overwrites an entry at the same time, so a change at the
                            // snapshot's own time replaces its base value.
                            if (snapShot.ParameterChanges[subParaKeyTime].ContainsKey(dataName))
                                paraHistory[subParaKeyTime] = snapShot.ParameterChanges[subParaKeyTime][dataName];
                        }
                    }
                }
            }
            return RemoveRedundantObjects(paraHistory);
        }

        /// <summary>
        /// Looks up a ParaChanged entry's value in device format. It checks the cache built per
        /// change time first, then converts with the model valid at the entry's time, and falls
        /// back to the constructor model. Returns null when the cache has nothing and no model is
        /// available.
        /// </summary>
        public override ExchangeData.Objects.Data GetDataOfParaChangedLog(DataLogEntry curParaDataLogEntry)
        {
            var paraInDeviceFormat = GetContextModelParaDataOf(curParaDataLogEntry.TimeStamp, curParaDataLogEntry.Name);
            if (paraInDeviceFormat == null)
            {
                var contextModel = GetParameterModelOf(curParaDataLogEntry.TimeStamp);
                if (contextModel == null)
                    contextModel = _deviceModel;
                if (contextModel != null)
                {
                    ExchangeData.Objects.Data result = null;
                    // und jetzt von ItoE Werte in Eto I Werte konvertieren, falls diese VorParameter betroffen sind
                    switch (curParaDataLogEntry.Name)
                    {
                        case DataName.GeneralItoEAdjustment1:
                        case DataName.GeneralItoEAdjustment2:
                        case DataName.GeneralItoEAdjustment3:
                            {
                                // The payload value is unboxed as int. Values of 250 and above go
                                // through convertOldItoE_Value before conversion, and smaller
                                // values take the plain path below.
                                var value = (int)curParaDataLogEntry.Payload.Value;
                                if (value >= 250) //Bei Negativ-Offset (E>I) geht's los bei ca. 0.45 A
                                {
                                    result = contextModel.GetDataInDeviceFormat(curParaDataLogEntry.Name, new IntData(convertOldItoE_Value(value)));
                                }

                                break;
                            }
                    }
                    // A null result, from smaller values or from any other name, falls back to
                    // converting the entry's own payload.
                    return result ?? contextModel.GetDataInDeviceFormat(curParaDataLogEntry.Name, curParaDataLogEntry.Payload);
                }
            }

            return paraInDeviceFormat;
        }
        #endregion

        #region privateMethods

        /// <summary>
        /// Interpretiert die zu einem Filedata.rsp Aufruf zurückerhaltenen Byte-Bytes 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static List<ITlvObject> InterpretTlvEventLogsRawData(byte[] data)
        {
            //Datenbytesindex
            var dataIn = 0;
            // Scans a raw chunk for the three top-level complex tags and resynchronises byte by
            // byte over anything else. An unrecognised or unparseable position advances one byte,
            // so the next header is tried at the following offset; for example, an unknown tag at
            // offset 0 leads to a header read at offset 1. Only complex trees are returned.
            var tlvTrees = new List<ITlvObject>();

            while (data.Length >= dataIn + 2 + 2)
            {
                var tagId = BitConverter.ToUInt16(data, dataIn);
                var plLenData = BitConverter.ToUInt16(data, 2 + dataIn);

                // A length that overruns the chunk ends the scan, and the rest of the chunk is
                // dropped.
                if (data.Length < dataIn + 4 + plLenData)
                    break; //erst ab hier koennen nicht interpretierbare Daten folgen

                var plData = data.GetRange(4 + dataIn, plLenData);

                if (TlvInterpreter.IsComplexTag(tagId))
                {
                    // Other complex tags are not parsed and only advance one byte.
                    if (tagId == (ushort)TlvTag.EventLogEntry || tagId == (ushort)TlvTag.FileHeaderEventLog || tagId== (ushort)TlvTag.ParameterSnapShot)
                    {
                        var tlvTreesList = InterpretTlvSubEventLogs(plData);

                        // An overrun inside the payload gives a flagged complex and a one-byte
                        // step, so the bytes of this record are scanned again for a header.
                        if (tlvTreesList == null)
                        {
                            tlvTrees.Add(new TlvComplex(tagId, true));
                            dataIn++;
                        }
                        else if (tlvTreesList.Count > 0)
                        {
                            ITlvObject l = new TlvComplex(tagId, tlvTreesList);
                            tlvTrees.Add(l);
                            // wenn korrupt dann gehe zurück zur Algo-Schleife , dann wird die letzte Ebene der korrupten Tlv geszinkt:
                            if (l.IsCorrupt)
                                dataIn++;
                            else
                                dataIn += 4 + plLenData;
                        }
                        else
                            dataIn += 4 + plLenData;
                    }
                    else
                        dataIn++;
                }
                else if (TlvInterpreter.IsPrimitiveTag(tagId))
                {
                    // A time stamp primitive skips six bytes, the header plus two, whatever its
                    // length field says. Other primitives advance one byte.
                    if (tagId == (ushort)TlvTag.UnixTimeStamp)
                    {
                        dataIn += 4 + 2;
                    }
                    else
                        dataIn++;
                }
                else
                {
                    dataIn++;
                }
            }

            // Never null; the list is empty when no top-level record was recognised.
            return tlvTrees;
        }

        /// <summary>
        /// Es folgt zu jedem Eventlog solch ein FileEventLogHeader
        /// </summary>
        /// <param name="tlvObject"></param>
        private static void InterpretFileEventLogHeader(ITlvObject tlvObject)
        {
            // Non-complex objects are ignored, and the children are matched by tag.
            var tlvNar = tlvObject as TlvComplex;
            if (tlvNar != null)
            {
                TlvPrimitive firmwareVersionTlv = null;
                TlvPrimitive deviceSerialNrTlv = null;
                DateTime? generalDateTime = null;
                foreach (var tlvVar in tlvNar)
                {
                    if (tlvVar.TlvTag == 0x0d)
                        deviceSerialNrTlv = (TlvPrimitive)tlvVar;
                    else if (tlvVar.TlvTag == 0x0c)
                        firmwareVersionTlv = (TlvPrimitive)tlvVar;
                    else if (tlvVar.TlvTag == 0x0014)//Time in UnixTimestamp Format
                        generalDateTime = TlvDataDeserializer.DeserializeUnixTimeStamp(((TlvPrimitive)tlvVar).Value);
                }
            }
        }

        /// <summary>
        /// Parameter, die sich zum Zeitpunkt eines Events nicht geändert haben, werden nicht mitgeschrieben.
        /// Ein Parameter, der für einen Zeitpunkt überschrieben wurde (ParaChangedLog), kann im ParaChangedLog geändert werden
        /// </summary>
        /// <param name="tlvObject"></param>
        private static ParameterSnapShot InterpretParameterSnapShot(ITlvObject tlvObject)
        {
            // Builds a snapshot from the whole complex through TlvDataMapper, plus a separate list
            // of the primitive children that carry the two tags checked below. Top-level parsing
            // only yields TlvComplex trees, so the cast in the constructor call holds for the
            // objects Interpret passes.
            var tlv = tlvObject as TlvComplex;
            var paraTlvL = new List<TlvPrimitive>();

            if (tlv != null)
                foreach (var subInnu in tlv)
                {
                    if (subInnu.TlvTag == 0xE9) //233
                    {
                        var subTlv = (TlvPrimitive)subInnu;
                        paraTlvL.Add(subTlv);
                    }

                    if (subInnu.TlvTag == 0x0146) //326//geänderter SnapShot
                    {
                        var subTlv = (TlvPrimitive)subInnu;
                        paraTlvL.Add(subTlv);
                    }
                }

            var storedValues = new Dictionary<DataName, Exception>();
            return new ParameterSnapShot(
                TlvDataMapper.ConvertComplexesTlvToData(new List<TlvComplex>() { (TlvComplex)tlvObject }, storedValues), paraTlvL);
        }

        /// <summary>
        /// Reads one event entry's children by tag, with the last occurrence of each tag winning,
        /// and needs both the event type and a time stamp. Known types are then split into groups.
        /// ParaChanged updates the given snapshot and emits one entry per changed parameter.
        /// Headlight events and three value-carrying events emit enum entries, and other on, off or
        /// normal events emit plain entries. Every other path only logs a warning or adds nothing.
        /// </summary>
        private void InterpretTlvLogEntry(ITlvObject tlvObject, List<LogEntry> interpretedLogsEntries,
            ParameterSnapShot lastParameterSnapShot)
        {
            var tlvNar = tlvObject as TlvComplex;
            if (tlvNar != null)
            {
                TlvPrimitive eventType = null;
                DateTime? generalDateTime = null;
                TlvPrimitive eventValue = null;
                TlvPrimitive setName = null;
                TlvPrimitive eventEnumValue = null;

                foreach (var tlvVar in tlvNar)
                {
                    if (tlvVar.TlvTag == 0x16) //Eventype Tag
                        eventType = (TlvPrimitive)tlvVar;
                    else if (tlvVar.TlvTag == 0x0014) //Time in UnixTimestamp Format
                        generalDateTime = TlvDataDeserializer.DeserializeUnixTimeStamp(((TlvPrimitive)tlvVar).Value);
                    else if (tlvVar.TlvTag == 0x17) //Event-Wert
                        eventValue = (TlvPrimitive)tlvVar;
                    else if (tlvVar.TlvTag == 0x60) // SetName-Tag
                        setName = (TlvPrimitive)tlvVar;
                    else if (tlvVar.TlvTag == 0x19) //Enum-Wert des Events
                        eventEnumValue = (TlvPrimitive)tlvVar;
                }

                if (eventType != null && generalDateTime != null)
                {
                    ValuesEvent? eventTypeValue = null;

                    //Wert des Enums auswählen
                    var eventTypeNumber = TlvDataDeserializer.DeserializeIntValue(eventType.Value);

                    // Undefined numbers leave the value null and end in the warning below.
                    if (Enum.IsDefined(typeof(ValuesEvent), eventTypeNumber))
                        eventTypeValue = (ValuesEvent)eventTypeNumber;

                    if (eventTypeValue != null)
                    {
                        if (NameMapper.IsOnEvent((ValuesEvent)eventTypeValue) ||
                            NameMapper.IsOffEvent((ValuesEvent)eventTypeValue) ||
                            NameMapper.IsNormalEvent((ValuesEvent)eventTypeValue))
                        {
                            // ParaChanged adds entries only when it has a set name and a preceding
                            // snapshot. Otherwise, including the excluded ATO case below, the
                            // method ends without an entry.
                            if (NameMapper.IsNormalEvent((ValuesEvent)eventTypeValue) &&
                                ((ValuesEvent)eventTypeValue) == ValuesEvent.ParaChanged)
                            {
                                if (setName != null)
                                {
                                    if (lastParameterSnapShot != null)
                                    {
                                        // ATO devices whose snapshot version is below 2002 are
                                        // excluded here and produce no entry.
                                        if (!(_deviceModel.DeviceIdentity.GroupName == DeviceGroupName.ATO && lastParameterSnapShot.ParameterVersion < 2002))
                                        // bei ATO-Prüfstand ist für 1002 vorher das ParaChange Logformat abweichend: muss vor allen anderen final interpretiert werden.
                                        { 
                                            // Stamps and stores the snapshot at the first
                                            // ParaChanged event that follows it; later events
                                            // leave its time stamp unchanged.
                                            SetFixedTimeStampOfLastSnapshot((DateTime)generalDateTime, lastParameterSnapShot);

                                            var subParameters = GetParameterChangesFromEvent(tlvNar, setName);
                                            // Changes at the same event time are merged per
                                            // parameter, and a repeated name takes the newer
                                            // value.
                                            if (!lastParameterSnapShot.ParameterChanges.ContainsKey((DateTime)generalDateTime))
                                                lastParameterSnapShot.ParameterChanges[(DateTime)generalDateTime] =
                                                    new Dictionary<DataName, ExchangeData.Objects.Data>();
                                            foreach (var para in subParameters.Keys)
                                                lastParameterSnapShot.ParameterChanges[(DateTime)generalDateTime][para] = subParameters[para];

                                            CreateAndAddLogParameterChangeEntrys(interpretedLogsEntries,
                                                (DateTime)generalDateTime, subParameters);
                                            return;
                                        }
                                    }
                                    else
                                        Log.Warn("Es wurde ein ParameterChangedEventlogeintrag gefunden, dem kein Parametersnapshot zeitlich voraus ging: " +
                                                  eventTypeValue + " Dieser muss verworfen werden, weil er keinem konkreten Parametermodell zugeordent werden kann.");
                                }
                            }
                            else
                            {
                                // A headlight event with an enum child becomes an enum entry.
                                // Otherwise it is tested against the value-carrying events and
                                // finally added as a plain entry.
                                if (eventEnumValue != null)
                                {
                                    if (((ValuesEvent)eventTypeValue) == ValuesEvent.HeadlightTypeChanged ||
                                        ((ValuesEvent)eventTypeValue) == ValuesEvent.HeadlightVerticalChanged)
                                    {
                                        Type enumType = NameMapper.GetTypeOfEventValues((ValuesEvent)eventTypeValue);
                                        var enumValue =
                                            TlvDataDeserializer.DeserializeIntValue(eventEnumValue.Value);
                                        CreateAndAddLogEnumEntry(interpretedLogsEntries,
                                            (ValuesEvent)eventTypeValue, (DateTime)generalDateTime, enumType,
                                            enumValue);
                                        return;
                                    }
                                }

                                if (eventValue != null)
                                {
                                    // For these three events the numeric event value, not the enum
                                    // child, is stored as the enum value.
                                    if (((ValuesEvent)eventTypeValue) == ValuesEvent.OperationTimeValueReset ||
                                        ((ValuesEvent)eventTypeValue) == ValuesEvent.ControlRangeChanged ||
                                        ((ValuesEvent)eventTypeValue) == ValuesEvent.GSRCounterExceeded
                                        )
                                    {
                                        var enumType = NameMapper.GetTypeOfEventValues((ValuesEvent)eventTypeValue);
                                        var enumValue = TlvDataDeserializer.DeserializeIntValue(eventValue.Value);
                                        CreateAndAddLogEnumEntry(interpretedLogsEntries,
                                            (ValuesEvent)eventTypeValue, (DateTime)generalDateTime, enumType,
                                            enumValue);
                                        return;
                                    }
                                }
                                // Reached by every remaining on, off or normal event, and by the
                                // listed events when their value child is missing.
                                CreateAndAddLogEntry(interpretedLogsEntries,
                                    (ValuesEvent)eventTypeValue,
                                    (DateTime)generalDateTime);
                                return;
                            }
                        }
                        else
                        {
                            // Defined event types outside the three categories are dropped with a
                            // warning.
                            Log.Warn("Es wurde ein Eventtyp gefunden: " + eventTypeValue + ", der nicht interpretiert wird," +
                                     " da er weder den An-Aus-Ereignissen noch den normalen Ereignissen zugeordnet werden kann.");
                            return;
                        }
                    }
                    else
                    {
                        Log.Warn("Es wurde ein Eventlogeintrag gefunden, bei welchem der Value-Anteil (" + eventTypeNumber + ") nicht zugeordnet werden kann: " +
                                 generalDateTime);
                    }
                }
                else
                {
                    Log.Warn("Es wurde ein Eventlogeintrag gefunden, bei welchem nicht sowohl ein Event wie auch ein interpretierbarer Unixtimestamp vorhanden war.");
                }
            }
        }

        /// <summary>
        /// Sets the snapshot's time only once. If another snapshot already uses that time, the new
        /// one is moved one second later; for example, with a snapshot stored at 10:00:00 the next
        /// one lands at 10:00:01. The indexer replaces whatever is already stored at the final key.
        /// </summary>
        private void SetFixedTimeStampOfLastSnapshot(DateTime fixTimeStamp, ParameterSnapShot lastParameterSnapShot)
        {
            if (lastParameterSnapShot != null)
            {
                if (lastParameterSnapShot.TimeStamp == null)
                {
                    lastParameterSnapShot.TimeStamp = (_parameterSnapshots.ContainsKey(fixTimeStamp))
                        ? fixTimeStamp.AddSeconds(1)
                        : fixTimeStamp;
                    _parameterSnapshots[(DateTime)lastParameterSnapShot.TimeStamp] = lastParameterSnapShot;
                }
            }
        }

        private void FinalInterpretation()
        {
        }

        /// <summary>
        /// Rebuilds both caches from all snapshots collected so far before passing on this chunk's
        /// entries, so lookups made for those entries also see this chunk's snapshots.
        /// </summary>
        private void FinishInterpretation(List<LogEntry> interpretedLogsEntries)
        {
            SetParameterModelHistory(GetAllDifferentSnapshotVersions());
            BuildParameterEventLogsInformations(GetAllParameterSnapshots());

            // die interpretierten Logs eintragen, falls verfügbar
            CheckAndAddToLogList(interpretedLogsEntries.ToArray());

        }

        /// <summary>
        /// liefert die neuen Parameter, die zu einem ParaChanged-Log änderten
        /// </summary>
        /// <returns></returns>
        private static Dictionary<DataName, ExchangeData.Objects.Data> GetParameterChangesFromEvent(IEnumerable<ITlvObject> elements, TlvPrimitive setName)
        {
            //entferne andere, überflüssige Komponenten und setze Setnamen:
            var tlvL = new List<ITlvObject>(elements);
            // Strips the event's own header children by tag, walking backwards so that RemoveAt
            // does not shift entries still to be visited. It then puts the set name first and
            // wraps the rest in a new complex with a fixed tag, which TlvDataMapper maps.
            for (var index = tlvL.Count - 1; index >= 0; index--)
            {
                var innu = tlvL[index];
                if (innu.TlvTag == 0x16 || innu.TlvTag == 0x0014 || innu.TlvTag == 0x17 || innu.TlvTag == 0x18 ||
                    innu.TlvTag == 0x60 || innu.TlvTag == 0x19)
                    tlvL.RemoveAt(index);
            }
            tlvL.Insert(0, setName);
            var tlv = new TlvComplex((ushort)0x8003, tlvL);

            var occuredErrors = new Dictionary<DataName, Exception>();
            return TlvDataMapper.ConvertComplexesTlvToData(new List<TlvComplex>() { tlv }, occuredErrors);
        }

        /// <summary>
        /// Only logs an error, and adds nothing, when the event has no mapped DataName.
        /// </summary>
        private static void CreateAndAddLogEntry(List<LogEntry> interpretedLogsEntries, ValuesEvent valuesEvent, DateTime timeStamp)
        {
            var nEventDataName = NameMapper.GetEventDataName(valuesEvent);
            if (nEventDataName != null)
            {
                var nEventARGroups = NameMapper.GetEventGroups((DataName)nEventDataName);
                interpretedLogsEntries.Add(LogEntry.Get(timeStamp, (DataName)nEventDataName, nEventARGroups));
            }
            else Log.Error("Es wurde kein DataName für das Ereignis " + valuesEvent + " gefunden.");
        }

        /// <summary>
        /// Works like CreateAndAddLogEntry, but attaches the enum type and the integer value to the
        /// entry.
        /// </summary>
        private static void CreateAndAddLogEnumEntry(List<LogEntry> interpretedLogsEntries, ValuesEvent valuesEvent, DateTime timeStamp, Type enumType, int value)
        {
            var nEventDataName = NameMapper.GetEventDataName(valuesEvent);
            if (nEventDataName != null)
            {
                var nEventARGroups = NameMapper.GetEventGroups((DataName)nEventDataName);
                interpretedLogsEntries.Add(LogEntry.Get(timeStamp, (DataName)nEventDataName, nEventARGroups, enumType, value));
            }
            else Log.Error("Es wurde kein DataName für das Ereignis " + valuesEvent + " gefunden.");
        }

        /// <summary>
        /// Produces the entries for all changed parameters in one call, under the groups of
        /// ParameterChangedEvent.
        /// </summary>
        private static void CreateAndAddLogParameterChangeEntrys(List<LogEntry> interpretedLogsEntries, DateTime timeStamp, Dictionary<DataName, ExchangeData.Objects.Data> changedParameters)
        {
            var eventDataName = DataName.ParameterChangedEvent;
            var nEventARGroups = NameMapper.GetEventGroups(eventDataName);
            interpretedLogsEntries.AddRange(LogEntry.Get(timeStamp, nEventARGroups, changedParameters));
        }

        #endregion

        #region helpers

        /// <summary>
        /// Entfernt aufeinanderfolgende Einträge, deren Wert sich gegenüber dem vorigen nicht geändert hat.
        /// </summary>
        private static Dictionary<DateTime, ExchangeData.Objects.Data> RemoveRedundantObjects(Dictionary<DateTime, ExchangeData.Objects.Data> parameters)
        {
            // Compares each value in dictionary enumeration order with the value just before it,
            // whether that one was kept or not. Example: A, A, B, B, A keeps the first A, the
            // first B and the last A.
            var reducedParameters = new Dictionary<DateTime, ExchangeData.Objects.Data>();
            ExchangeData.Objects.Data previousData = null;
            foreach (var timeKey in parameters.Keys)
            {
                var currentData = parameters[timeKey];
                if (previousData == null || !previousData.HasSameValue(currentData))
                    reducedParameters.Add(timeKey, currentData);
                previousData = currentData;
            }
            return reducedParameters;
        }

        /// <summary>
        /// Returns a cached value only when both time and name match exactly, and null when the
        /// cache was never built.
        /// </summary>
        private ExchangeData.Objects.Data GetContextModelParaDataOf(DateTime timeStamp, DataName name)
        {
            if (_contextModelParameterInDeviceFormat == null)
                return null;

            if (_contextModelParameterInDeviceFormat.ContainsKey(timeStamp) && _contextModelParameterInDeviceFormat[timeStamp].ContainsKey(name))
                return _contextModelParameterInDeviceFormat[timeStamp][name];
            return null;
        }

        /// <summary>
        /// Returns the devicemodel, which was valid at given point of Parameterlog-Time
        /// </summary>
        /// <returns></returns>
        private IDomainModel GetParameterModelOf(DateTime eventLogStamp)
        {
            // Returns null when no chunk has been finished, when no model was built, or when the
            // lookup finds no entry for the time; the caller then falls back to the constructor
            // model.
            if (_parameterModelHistory == null)
                return null;

            if (_parameterModelHistory.Count > 0)
            {
                var refIndex = _parameterModelHistory.FindLastKeyIndexSmallerThanOrEqualTo(eventLogStamp);
                if (refIndex > -1)
                {
                    var key = _parameterModelHistory.Keys[refIndex];
                    return _parameterModelHistory[key];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the IdentityData which match the changing Parameter Data 
        /// </summary>
        /// <returns></returns>
        private List<ParameterSnapShot> GetAllDifferentSnapshotVersions()
        {
            // Keeps a snapshot only when its identity differs from the last one kept, walking in
            // time order. Example: identities A, A, B, A give A, B, A, so a return to an earlier
            // version starts a new period.
            var actualSnapshotChanges = new List<ParameterSnapShot>();
            foreach (var actSnapshot in _parameterSnapshots.Values)
            {
                if (actualSnapshotChanges.Count > 0)
                {
                    if (!actualSnapshotChanges.Last().IdentityEqualsTo(actSnapshot))
                        actualSnapshotChanges.Add(actSnapshot);
                }
                else
                    actualSnapshotChanges.Add(actSnapshot);
            }
            return actualSnapshotChanges;
        }

        private IEnumerable<ParameterSnapShot> GetAllParameterSnapshots()
        {
            return new List<ParameterSnapShot>(_parameterSnapshots.Values);
        }

        /// <summary>
        /// Rebuilds the time-to-model map. Each version change gets a model built from the
        /// constructor model's TLV identity combined with the snapshot's identity data, stored at
        /// the snapshot's time. If the device identity is not an ITlvDeviceIdentity, the map stays
        /// empty.
        /// </summary>
        private void SetParameterModelHistory(List<ParameterSnapShot> actualSnapshotChanges)
        {
            if (_parameterModelHistory == null)
                _parameterModelHistory = new SortedList<DateTime, IDomainModel>();
            else
                _parameterModelHistory.Clear();

            if (actualSnapshotChanges != null)
                if (actualSnapshotChanges.Count > 0)
                {
                    var tlvDeviceIdentity = _deviceModel.DeviceIdentity as ITlvDeviceIdentity;
                    if (tlvDeviceIdentity != null)
                    {
                        //jeden geänderten Snapshot bilden (aber ohne Parameter) und zwischenspeichern
                        foreach (var actSnapshotChange in actualSnapshotChanges)
                        {
                            // gilt ab Version => erstelle dafür ein Modell, für die Zeitstempel dieses Snapshots
                            ITlvDeviceIdentity snapShotDeviceIdentity = new TlvDeviceIdentity(tlvDeviceIdentity, actSnapshotChange.SnapshotIdentityData);
                            IDomainModel snapShotDeviceModel;

                            try
                            {
                                snapShotDeviceModel = DomainModel.DomainFactory.CreateDeviceModel(snapShotDeviceIdentity, true);

                            }
                            catch (Exception)
                            {
                                Log.Debug(
                                    "TlvDeviceDiscontinuous: Kann das aktuelle snapShotDeviceModel nicht bauen, weil zB. eine veraltete ParameterModellVersion nicht unterstützt wird. " +
                                    "Gerät: " + snapShotDeviceIdentity.DeviceName +
                                    " Parametermodellversion: " + snapShotDeviceIdentity.ParameterVersion);
                                // A version that the factory rejects gets no entry, so lookups in
                                // its period find the previous model or, before any model, none.
                                continue;
                            }

                            if (actSnapshotChange.TimeStamp != null)
                            {
                                _parameterModelHistory.Add((DateTime)actSnapshotChange.TimeStamp,
                                    snapShotDeviceModel);
                            }
                        }
                    }

                }
        }

        /// <summary>
        /// Fills the device-format cache, keyed by change time. For each snapshot of version 2002
        /// or later, it builds a model, loads it with the snapshot's parameters and then with each
        /// change set in turn, and converts every changed value with the model state after its
        /// change set. Any failure returns at once and leaves the entries from earlier snapshots in
        /// place; a factory exception here is not caught.
        /// </summary>
        private void BuildParameterEventLogsInformations(IEnumerable<ParameterSnapShot> allParameterSnapshots)
        {
            if (_contextModelParameterInDeviceFormat == null)
                _contextModelParameterInDeviceFormat =
                    new Dictionary<DateTime, Dictionary<DataName, ExchangeData.Objects.Data>>();
            else
                _contextModelParameterInDeviceFormat.Clear();

            // Unlike SetParameterModelHistory, this runs even with no snapshots, so the identity
            // is read on every finished chunk.
            var tlvDeviceIdentity = _deviceModel.DeviceIdentity as ITlvDeviceIdentity;
            if (tlvDeviceIdentity != null)
            {

                foreach (var contextSnapshot in allParameterSnapshots)
                {
                    if (contextSnapshot.ParameterVersion >= 2002) // also nur ab PM-Format 2002: FileParameterSnapshot Unterstützung
                    {
                        var snapShotDeviceModel = DomainFactory.CreateDeviceModel(
                        new TlvDeviceIdentity(tlvDeviceIdentity, contextSnapshot.SnapshotIdentityData), true);

                        // die ganzen SnapshotParameter sind aktuell im Device nicht vorhanden, deshalb für den Infodialog setzen:
                        if (!contextSnapshot.SnapshotParasAreGuilty(snapShotDeviceModel.GetAllParameters()))
                        {
                            Log.Error(
                                "Fehler bei der Überprüfung der SnapShotParameter in der LogEntriesView. Es sind nicht genug Parameter im Snapshot, um alle Parameter des Modells überschreiben zu können.");
                            return;
                        }

                        // The dictionary copy constructor hands the model its own dictionary
                        // rather than the snapshot's.
                        var paraValues = new Dictionary<DataName, ExchangeData.Objects.Data>(contextSnapshot.Parameters);
                        try
                        {
                            snapShotDeviceModel.SetParameters(paraValues, 1u);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Fehler beim Setzen der SnapshotParameter des SnapshotModells. In der Ansicht LogEntriesListView.", ex);
                            return;
                        }
                        // am ende die Änderungen der Parameter noch setzen
                        foreach (var changeParaTime in contextSnapshot.ParameterChanges.Keys)
                        {
                            try
                            {
                                // Change sets are applied cumulatively in key order, so each
                                // conversion sees all earlier changes of the same snapshot.
                                snapShotDeviceModel.SetParameters(contextSnapshot.ParameterChanges[changeParaTime], 1u);
                            }
                            catch (Exception ex)
                            {
                                Log.Error("Fehler beim Setzen der Parameteränderungen des SnapshotModells. Zur Zeit: " + changeParaTime, ex);
                                return;
                            }
                            foreach (var para in contextSnapshot.ParameterChanges[changeParaTime].Keys)
                            {
                                var paramInDeviceFormat = snapShotDeviceModel.GetDataInDeviceFormat(para,
                                    contextSnapshot.ParameterChanges[changeParaTime][para]);

                                // und jetzt entsprechend einfügen
                                if (!_contextModelParameterInDeviceFormat.ContainsKey(changeParaTime))
                                    _contextModelParameterInDeviceFormat.Add(changeParaTime,
                                        new Dictionary<DataName, ExchangeData.Objects.Data>()
                                        {
                                            {para, paramInDeviceFormat}
                                        });
                                else
                                {
                                    // A second value for the same parameter at the same time keeps
                                    // the first value and logs an error.
                                    if (!_contextModelParameterInDeviceFormat[changeParaTime].ContainsKey(para))
                                        _contextModelParameterInDeviceFormat[changeParaTime].Add(para,
                                            paramInDeviceFormat);
                                    else
                                        Log.Error("Fehler: Mehrmals dieselbe Parameteränderung zur gleichen Zeit geloggt. Parameteränderung: " +
                                                  para + " Zur Zeit: " + changeParaTime + " existiert bereits.");
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Maps an old-format value to a tool-scale value in steps of 5. Values up to 1000 become
        /// 100000 / value; larger ones become (value + 5) / 10 and are negated at the end. Then 100
        /// is subtracted, and a remainder of 1 or 2 rounds down while 3 or 4 rounds up. Example:
        /// 300 gives 333, then 233, then 230 + 5 = 235; 1234 gives 123, then 23, then 25, returned
        /// as -25.
        /// </summary>
        private static int convertOldItoE_Value(int iToEValue)
        {
            var result = iToEValue;

            var negOffset = false;
            // For inputs from 250 to 1000 the quotient lies between 100 and 400, so the value
            // after subtracting 100 is never negative. A zero input would divide by zero, but the
            // only caller passes 250 or more.
            if (result <= 1000)
            {
                result = 100000 / result;
            }
            else
            {
                result += 5;
                result /= 10;
                negOffset = true;
            }

            // Wert auf fixe Toolskala beziehen
            result -= 100;

            // Wert auf Schrittweite 5 Grad runden:
            var rest = result % 5;
            // rest * 10 >= 25 holds only for remainders 3 and 4. With non-negative values the
            // remainder stays between 0 and 4.
            if (rest != 0)
            {
                result -= rest;
                // und dann aufrunden, wenn schon fast 5 Schritte erkannt worden sind:
                if (rest * 10 >= 25)
                    result += 5;
            }

            if (negOffset)
                result *= -1;

            return result;
        }

        #endregion
    }
}
