using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace DeviceLogs.Discontinuous
{
    /// <summary>
    /// Carries the entries of one change batch to handlers of EntriesAdded or EntriesRemoved; the
    /// array is handed over as is, without a copy.
    /// </summary>
    public class DiscontinuousLogEventArgs : EventArgs
    {

        public DiscontinuousLogEventArgs(Entries.LogEntry[] entries)
        {
            LogEntries = entries;

        }
        public Entries.LogEntry[] LogEntries { get; private set; }
    }

    /// <summary>
    /// Time-sorted store of log entries keyed by timestamp, with several entries allowed per key.
    /// All reads and writes of Logs go through _lockLog.
    /// </summary>
    public abstract class BaseDiscontinuous
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Key is the entry's TimeStamp, which for a timed entry is its start. The list at a key is
        /// never left empty because RemoveFromLogList drops the key with its last entry.
        /// </summary>
        protected SortedList<DateTime, List<Entries.LogEntry>> Logs = new SortedList<DateTime, List<Entries.LogEntry>>();
        protected EventHandler<DiscontinuousLogEventArgs> _entriesAdded;
        protected EventHandler<DiscontinuousLogEventArgs> _entriesRemoved;
        /// <summary>
        /// Grows only, in first-seen order, as entries are added; removing entries never removes a
        /// group. It is read and written outside _lockLog.
        /// </summary>
        private readonly List<EventGroupName> _activeEventGroups = new List<EventGroupName>();
        private readonly object _lockLog = new object();

        public abstract event EventHandler<EventArgs> LogInterpretationDone;
        public abstract void Interpret(ReadLogEventArgs readLogEventArgs);

        public event EventHandler<DiscontinuousLogEventArgs> EntriesAdded
        {
            add { _entriesAdded += value; }
            remove { _entriesAdded -= value; }
        }

        public event EventHandler<DiscontinuousLogEventArgs> EntriesRemoved
        {
            add { _entriesRemoved += value; }
            remove { _entriesRemoved -= value; }
        }

        public List<EventGroupName> ActiveEventGroups
        {
            get { return _activeEventGroups; }
        }

        public abstract ParameterSnapShot GetSnapshotToEventTime(DateTime dateTime);


        /// <summary>
        /// Liefert die Tage zurück indenen ein/mehrere Ereignis(e) erfasst wurden. Die Zeit wird mit 00:00 Uhr stehen gelassen. Der erste
        /// Tag ist die erste Ziffer in der Liste usw. Die nächsten Tage werden nachgetragen.
        /// 
        /// Dann wird geprüft, ob für dieses Tag schon ein Ereignis vorhanden war. Wenn ja, dann wird kein neuen Eintrag gemacht, sonst 
        /// wird ein neuer Eintrag gemacht...
        /// </summary>
        /// <param name="blockedDataNames">Alle un-angezeigte Datennamen müssen noch an dieser Stelle ausgeschlossen werden - wird in der GUI geprüft und hier mitgegeben.</param>
        public IList<DateTime> GetDaysOfAllEventLogs(HashSet<DataName> blockedDataNames)
        {
            // Used as a sorted set; the byte value has no meaning.
            var list = new SortedList<DateTime, byte>();

            var dateCurrent = DateTime.MinValue;

            lock (_lockLog)
            {

                foreach (var curTime in Logs.Keys)
                {
                    // Keys come in ascending order, so this skips later timestamps on a day
                    // already handled. It also skips days already filled in by a timed entry that
                    // runs past midnight.
                    if (curTime.Date <= dateCurrent) continue;

                    dateCurrent = curTime.Date;
                    // A day already added through an earlier entry's span needs no second look.
                    if (list.ContainsKey(dateCurrent)) continue;

                    // Copy, so removing blocked names does not change the stored list.
                    var entries = new List<Entries.LogEntry>(Logs[curTime]);
                    entries.RemoveAll(c => blockedDataNames.Contains(c.Name)); // es muss an dieser Stelle geprüft werden, welche Daten nicht mehr angezeigt werden, deswegen die Liste in der GUI angucken und hier mitgeben!
                    if (entries.Count  > 0 )
                    {
                        foreach (var entry in entries)
                        {
                            // für diesen Tag existiert noch kein Eintrag - pflege in die Liste wo Einträge exisitieren Nachtrag
                            if (!list.ContainsKey(dateCurrent))
                            {
                                list.Add(dateCurrent, 0);
                            }


                            var timeLog = entry as Entries.TimeLogEntry;
                            if (timeLog != null)
                            {
                                // wenn der Zeitstempel im nächsten Tag geht...dann pflege eintrag auch für diesen Tag...

                                if (timeLog.End.Date > dateCurrent.Date)
                                {
                                    // dateCurrent ends on the span's last day, so the outer loop
                                    // then skips keys on the days already added.
                                    dateCurrent = dateCurrent.AddDays(1);
                                    for (; dateCurrent.Date <= timeLog.End.Date; dateCurrent = dateCurrent.AddDays(1))
                                    {
                                        if (!list.ContainsKey(dateCurrent))
                                        {
                                            list.Add(dateCurrent, 0);
                                        }

                                    }
                                    dateCurrent = dateCurrent.AddDays(-1);


                                }
                            }
                        }


                    }
                }
            }
            return list.Keys;
        }



        /// <summary>
        /// Liefert die Tage zurück indenen ein/mehrere Ereignis(e) erfasst wurden. Die Zeit wird mit 00:00 Uhr stehen gelassen. Der erste
        /// Tag ist die erste Ziffer in der Liste usw. Die nächsten Tage werden nachgetragen.
        /// 
        /// Dann wird geprüft, ob für dieses Tag schon ein gefilterten Ereignis vorhanden war. Wenn ja, dann wird kein neuen Eintrag gemacht, sonst 
        /// wird ein neuer Eintrag gemacht...
        /// </summary>
        public IList<DateTime> GetDaysOfAllFilteredEventLogs(List<EventGroupName> filterGroups, HashSet<DataName> blockedDataNames)
        {
            var list = new SortedList<DateTime, byte>();

            var dateCurrent = DateTime.MinValue;

            lock (_lockLog)
            {

                foreach (var curTime in Logs.Keys)
                {
                    // Same day walk as GetDaysOfAllEventLogs, but a day counts only if an entry
                    // shares at least one group with filterGroups.
                    if (curTime.Date <= dateCurrent) continue;

                    dateCurrent = curTime.Date;
                    if (list.ContainsKey(dateCurrent)) continue;

                    var entries = new List<Entries.LogEntry>(Logs[curTime]);
                    entries.RemoveAll(c => blockedDataNames.Contains(c.Name)); // es muss an dieser Stelle geprüft werden, welche Daten nicht mehr angezeigt werden, deswegen die Liste in der GUI angucken und hier mitgeben!
                    if (entries.Count > 0)
                    {
                        foreach (var entry in entries)
                        {
                            // An entry whose groups miss the filter adds no day and does not
                            // stretch over the following days.
                            if (filterGroups.Intersect(entry.GroupNames).Count() > 0)
                            {
                                // für diesen Tag existiert noch kein (gefilterten) Eintrag - pflege in die Liste wo (gefilterten) Einträge exisitieren Nachtrag
                                if (!list.ContainsKey(dateCurrent))
                                {
                                    list.Add(dateCurrent, 0);
                                }


                                var timeLog = entry as Entries.TimeLogEntry;
                                if (timeLog != null)
                                {
                                    // wenn der Zeitstempel im nächsten Tag geht...dann pflege eintrag auch für diesen Tag...

                                    if (timeLog.End.Date > dateCurrent.Date)
                                    {
                                        dateCurrent = dateCurrent.AddDays(1);
                                        for (; dateCurrent.Date <= timeLog.End.Date; dateCurrent = dateCurrent.AddDays(1))
                                        {
                                            if (!list.ContainsKey(dateCurrent))
                                            {
                                                list.Add(dateCurrent, 0);
                                            }

                                        }
                                        dateCurrent = dateCurrent.AddDays(-1);


                                    }
                                }
                            }
                        }
                    }

                }
            }
            return list.Keys;
        }

        /// <summary>
        /// Liefert eine Liste zurück ab der (ersten!) Zeit eines Objekts bis zum Ende der (1. auftauchenden) Zeit des zweiten Objektes,
        /// sofern das zweite Objekt im (optionalen) ROI auftaucht
        /// </summary>
        /// <param name="eventNameStart">Das erste Objekt</param>
        /// <param name="eventNameEnd">Das zweite Objekt</param>
        /// <param name="roi">optionaler Zeitraum</param>
        /// <returns>Liste von Zeiten (start/end) wo die Bedingung erfüllt ist</returns>
        public IList<DateTimeRoi> GetEventHistory(DataName eventNameStart, DataName eventNameEnd, DateTimeRoi roi)
        {

            var returnValue = new List<DateTimeRoi>();

            DateTime? start = null;
            DateTime? end = null;

            lock (_lockLog)
            {
                foreach (var curTime in Logs.Keys)
                {

                    // Keys are sorted, so once a key passes roi.End no later key can fall in the
                    // region.
                    if (roi.End < curTime)
                    {
                        break;
                    }

                    if (roi.IsTimeInRegion(curTime))
                    {
                        // Checks both names on every entry, so one timestamp can set start and end
                        // together; if one entry has both names, a span of zero length is
                        // recorded.
                        foreach (var entry in new List<Entries.LogEntry>(Logs[curTime]))
                        {
                            // A later start before any end replaces the earlier one, so each span
                            // runs from the last start seen to the first end after it.
                            if (entry.Name == eventNameStart)
                            {
                                start = curTime;
                            }

                            if (entry.Name == eventNameEnd)
                            {
                                end = curTime;
                            }

                        }

                        if (start != null && end != null)
                        {

                            // falls ein end vor einem start kommt...dann löschen und neu suchen (z.B. wenn die Geräte-Zeit umgestellt wurde
                            if (end < start)
                            {
                                end = null;
                            }
                            else
                            {
                                returnValue.Add(new DateTimeRoi(start.Value, end.Value));
                                start = null;
                                end = null;
                            }
                        }
                    }
                }


            }




            return returnValue;
        }

        /// <summary >
        /// Sortiert "discontinuous-Logs" nach ihre Event-GroupNames (Filter) und DataNames (Blockierte Datanames). DataNames(EreignisNamen) werden in einer Liste zusammengefasst. 
        /// Dann nach der List(sortedlist) wird in der Dict gepackt. Letztendlich ergibt die Dictzeiger auf diese List.
        /// </summary>
        public SortedList<DateTime, List<Entries.LogEntry>> GetDiscontinuousLogEntries(List<EventGroupName> groupFilterList, HashSet<DataName> blockedDataNames, DateTimeRoi region)
        {
            var returnValue = new SortedList<DateTime, List<Entries.LogEntry>>();

            lock (_lockLog)
            {
                foreach (var curTime in Logs.Keys)
                {
                    // Stop early: no later key can be inside region.
                    if (region.End < curTime)
                    {
                        break;
                    }

                    if (region.IsTimeInRegion(curTime))
                    {
                        var entries = new List<Entries.LogEntry>(Logs[curTime]); // Kopie
                        entries.RemoveAll(c => blockedDataNames.Contains(c.Name)); // blockdDataNames sind die unangekreutzten Events/EreignisNamen
                        foreach (var entry in entries)
                        {
                            // An entry is kept only if it shares a group with groupFilterList;
                            // with an empty filter list nothing is returned.
                            if (groupFilterList.Intersect(entry.GroupNames).Count() > 0)
                            {
                                // The returned lists are new, but they hold the same entry objects
                                // as the store.
                                if (returnValue.ContainsKey(curTime))
                                {
                                    returnValue[curTime].Add(entry);
                                }
                                else
                                {
                                    returnValue.Add(curTime, new List<Entries.LogEntry> { entry });
                                }
                            }
                        }
                    }


                }

            }

            return returnValue;   
        }

        /// <summary>
        /// Fügt zu Logs die newEntries hintzu.
        /// - Neue TimeLogEntries werden "gemergt" daher ggf. null zurück oder der neu nach alt erzeugte gemergte Entry
        /// - Bestehende durch das "mergen" nicht weiter benögtigte Eintäge werden gelöscht
        /// - Für den Daten-Austausch zum GUI werden alle "Gemergte" TimeLogEntries und alle zwecks Merge gelöschte TimeLogEntries in eine Liste gepackt und in "DiscontinuousLogEventArgs"-Objekts eingepackt und ...
        /// - an das GUI weiter geschickt (OnEntriesAdded(new DiscontinuousLogEventArgs(resultAdd.ToArray())); OnEntriesRemoved(new DiscontinuousLogEventArgs(resultRemove.ToArray()));)
        /// </summary>
        protected void CheckAndAddToLogList(Entries.LogEntry[] newEntries)
        {
            // Null is an error; an empty array changes nothing and raises no events.
            if (newEntries == null)
                throw new ArgumentNullException();

            if (newEntries.Length == 0)
                return;

            var resultAdd = new List<Entries.LogEntry>();
            var resultRemove = new List<Entries.LogEntry>();

            // Events are raised after the lock is released, so handlers can call back into this
            // class without holding it.
            lock (_lockLog)
            {
                foreach (var newEntry in newEntries)
                {
                    Entries.TimeLogEntry mergedEntry = null;
                    if (newEntry is Entries.TimeLogEntry)
                    {
                        List<Entries.LogEntry> removedEntries;
                        // Each merge is made against the store with earlier entries of the same
                        // batch already added, so entries in one batch can merge with each other.
                        mergedEntry = MergeTimeEntries((Entries.TimeLogEntry)newEntry, out removedEntries);

                        resultRemove.AddRange(removedEntries);
                    }

                    // On a merge, the merged entry is stored in place of the new one and the old
                    // entries it absorbed are reported as removed.
                    if (mergedEntry != null)
                    {
                        AddToLogList(mergedEntry);
                        resultAdd.Add(mergedEntry);
                    }
                    else
                    {
                        var isStored = newEntry != null && Logs.ContainsKey(newEntry.TimeStamp) && Logs[newEntry.TimeStamp].Contains(newEntry);
                        AddToLogList(newEntry);
                        if (!isStored)
                            resultAdd.Add(newEntry);
                    }
                }
            }

            // Added is raised before Removed, so a listener briefly sees the merged entry beside
            // the entries it replaced.
            if (resultAdd.Count > 0)
                OnEntriesAdded(new DiscontinuousLogEventArgs(resultAdd.ToArray()));

            if (resultRemove.Count > 0)
                OnEntriesRemoved(new DiscontinuousLogEventArgs(resultRemove.ToArray()));
        }

        private void AddToLogList(Entries.LogEntry newEntry)
        {
            // Null entries are dropped silently.
            if (newEntry == null || Logs == null)
                return;

            // An entry that is already stored at the same timestamp is logged and not stored
            // again; List.Contains uses the entry's Equals.
            if (Logs.ContainsKey(newEntry.TimeStamp) && Logs[newEntry.TimeStamp].Contains(newEntry))
            {
                Log.Warn("Der neue Eintrag: " + newEntry.Name + " ist in dem Speicher zu der Zeit " + newEntry.TimeStamp + " schon vorhanden!");
                return;
            }
            else if (Logs.ContainsKey(newEntry.TimeStamp))
            {
                Logs[newEntry.TimeStamp].Add(newEntry);
            }
            else
            {
                Logs.Add(newEntry.TimeStamp, new List<Entries.LogEntry>(new[] { newEntry }));
            }

            AddNewEventGroup(newEntry);
        }

        private void AddNewEventGroup(Entries.LogEntry newEntry)
        {
            foreach (var groupName in newEntry.GroupNames)
            {
                if (!_activeEventGroups.Contains(groupName))
                {
                    _activeEventGroups.Add(groupName);
                }
            }
        }

        /// <summary>
        /// Expects the entry to be stored at its TimeStamp; if the key is missing, the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private void RemoveFromLogList(Entries.LogEntry oldEntry)
        {
            Logs[oldEntry.TimeStamp].Remove(oldEntry);
            if (Logs[oldEntry.TimeStamp].Count == 0)
            {
                Logs.Remove(oldEntry.TimeStamp);
            }
        }

        /// <summary>
        /// Finds the first stored timed entry with the same name whose interval overlaps the given
        /// one, and builds an entry covering both. It then runs again on the result until nothing
        /// overlaps. Returns null when there is no overlap; removedEntries lists every stored entry
        /// that was absorbed.
        /// </summary>
        private Entries.TimeLogEntry MergeTimeEntries(Entries.TimeLogEntry logEntryToMerge, out List<Entries.LogEntry> removedEntries)
        {
            Entries.TimeLogEntry merged = null;
            Entries.LogEntry copied = null;

            removedEntries = new List<Entries.LogEntry>();
            if (logEntryToMerge == null)
                return merged; // null, weil keine Merge!

            // reingehende Eintraege mit alten mergen

            foreach (var timeEntry in Logs)
            {
                // Entries starting after the new entry's end cannot overlap it, so the scan stops
                // there.
                if (timeEntry.Key > logEntryToMerge.End)
                    break;

                foreach (var entry in timeEntry.Value)
                {
                    // Skips the very same object. Because merged entries are never stored here,
                    // this matters only if the caller passes a stored entry.
                    if (entry == logEntryToMerge)
                        continue;

                    var timeLogEntry = entry as Entries.TimeLogEntry;
                    if (timeLogEntry != null &&
                        timeLogEntry.Name == logEntryToMerge.Name &&
                        timeLogEntry.IsPartiallyInLogInterval(logEntryToMerge))
                    {
                        var mergedStart = timeLogEntry.TimeStamp < logEntryToMerge.TimeStamp ? timeLogEntry.TimeStamp : logEntryToMerge.TimeStamp;
                        // The end is the later of the two ends. Example: 10:00–10:05 and
                        // 10:03–10:10 give start 10:00, duration 10 min.
                        var duration = timeLogEntry.End > logEntryToMerge.End ? timeLogEntry.End - mergedStart : logEntryToMerge.End - mergedStart;
                        copied = timeLogEntry;

                        // The merged entry takes its group names from the new entry, not from the
                        // stored one.
                        merged = (Entries.TimeLogEntry)Entries.LogEntry.Get(mergedStart, logEntryToMerge.Name, logEntryToMerge.GroupNames, duration);
                        break;
                    }
                }

                if (merged != null)
                {
                    break;
                }
            }

            if (merged != null)
            {
                // Remove before recursing so the absorbed entry is not found again.
                RemoveFromLogList(copied);
                removedEntries.Add(copied);

                List<Entries.LogEntry> furtherRemovedEntries;
                var temp = MergeTimeEntries(merged, out furtherRemovedEntries);
                // If nothing further merges, the first merged entry is returned; removedEntries
                // then holds only the one absorbed entry.
                if (temp != null)
                {
                    removedEntries.AddRange(furtherRemovedEntries);
                    return temp;
                }
            }

            return merged;
        }

        /// <summary>
        /// Alle TimeEntries > duration kommen hier raus
        /// </summary>
        /// <param name="log">Nach bestimme DateTime Zeiten sortierte Events als LogEntry-Liste</param>
        /// <param name="minDuration">Zeitpreferenz</param>
        /// <returns>LogEntry-Liste mit Zeiten > eingestellte Zeitpreferenz </returns>
        public static List<Entries.LogEntry> ExtractLogsWithDuration(SortedList<DateTime, List<Entries.LogEntry>> log, TimeSpan minDuration)
        {
            var resultList = new List<Entries.LogEntry>();
            foreach (var entry in log.SelectMany(valuePair => valuePair.Value))
            {
                var entryAsTimeEntry = entry as Entries.TimeLogEntry;
                // Only timed entries are kept; the bound is inclusive.
                if (entryAsTimeEntry != null && entryAsTimeEntry.Duration >= minDuration)
                {
                    resultList.Add(entryAsTimeEntry);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Alle Timeentries, bei denen die duration > minDuration ist und die in direkter
        /// folge nur durch maximalen Zeitabstand gap getrennt sind. Wird z.B. verwendet für
        /// Langsamfahrt
        /// Dabei kann diese Operation auch problematisch werden, wenn normale Fluktuation
        /// vorliegt, weil dann das Fahrzeug wiederholt ganz kurzzeitig deutlich über den
        /// geforderten gap-Wert beschleunigt.
        /// </summary>
        public static List<Entries.LogEntry> ExtractLogsWithDurationIgnoreGap(SortedList<DateTime, List<Entries.LogEntry>> log, TimeSpan minDuration, TimeSpan gap)
        {
            // Untimed entries stay in the result unchanged. This copy is merged and reordered,
            // while the input log is left as it is.
            var resultList = new List<Entries.LogEntry>(log.SelectMany(c => c.Value));
            var finished = false;
            while (!finished)
            {
                var finishedWithThisIteration = true;

                // Es gibt speziell bei den Island-Emus das Problem, daß große Werte häufiger als gap auseinander liegen.
                // Beim Langsamfahren müsste ich min 3min auf 5% MaxV x10 Werte ignorieren.
                // Für die Sensor-App und 20 min Test ist das auch ein echtes Problem, weil jeweils ~3 min zwischen den Stationen liegen.
                // Daher das Ignorieren von fehlenden Werden in der Betrachtung (hotfix fürs Pflichtenheft).
                for (int iI = 0; iI < resultList.Count; ++iI)
                {
                    for (int iJ = iI + 1; iJ < resultList.Count; ++iJ)
                    {
                        var entryI = resultList[iI] as Entries.TimeLogEntry;
                        var entryJ = resultList[iJ] as Entries.TimeLogEntry;
                        if (entryI != null && entryJ != null && entryI.Name == entryJ.Name)
                        {
                            // Two entries join when they overlap or the space between them is at
                            // most gap. Example: gap 1 min, A 10:00–10:04, B 10:05–10:09 give
                            // 10:04+1 = 10:05, not before B's start, so they join into 10:00–10:09.
                            if (entryI.End + gap >= entryJ.TimeStamp
                                && entryJ.End + gap >= entryI.TimeStamp)
                            {
                                var start = entryI.TimeStamp <= entryJ.TimeStamp ? entryI.TimeStamp : entryJ.TimeStamp;
                                var end = entryI.End >= entryJ.End ? entryI.End : entryJ.End;
                                var newEntry = Entries.LogEntry.Get(start, entryI.Name, entryI.GroupNames, end - start);
                                // iJ > iI, so the higher index is removed first so that iI still
                                // points to the right item.
                                resultList.RemoveAt(iJ);
                                resultList.RemoveAt(iI);
                                resultList.Add(newEntry);
                                // After each merge the scan starts over from the beginning until a
                                // full pass finds nothing to merge. The cost is at least quadratic
                                // per pass.
                                finishedWithThisIteration = false;
                                break;
                            }
                        }
                    }

                    if (!finishedWithThisIteration)
                    {
                        break;
                    }
                }

                finished = finishedWithThisIteration;
            }
            // Short entries are dropped only after merging, so short pieces that join into a long
            // run are kept.
            for (int i = resultList.Count - 1; i >= 0; --i)
            {
                var timeEntry = resultList[i] as Entries.TimeLogEntry;
                if (timeEntry != null && timeEntry.Duration < minDuration)
                {
                    resultList.RemoveAt(i);
                }
            }

            return resultList;
        }

        #region Virtuelle Prototypen

        public abstract Dictionary<DateTime, Data> GetParameterHistory(DataName dataName, DateTimeRoi regionOfInterest);
        public abstract Dictionary<DateTime, Data> GetParameterHistory(DataName dataName);
        public abstract Data GetDataOfParaChangedLog(Entries.DataLogEntry curDataLogEntry);
        #endregion

        #region Event-Methoden
        public void OnEntriesRemoved(DiscontinuousLogEventArgs discontinuousLogEventArgs)
        {
            // Copying the delegate to a local keeps the null check and the call on the same value
            // if a handler is removed in between.
            var handler = _entriesRemoved;
            if (handler != null)
                handler(this, discontinuousLogEventArgs);
        }

        public void OnEntriesAdded(DiscontinuousLogEventArgs discontinuousLogEventArgs)
        {
            var handler = _entriesAdded;
            if (handler != null)
                handler(this, discontinuousLogEventArgs);
        }
        #endregion
    }
}
