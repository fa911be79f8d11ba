using System.Collections.Generic;
using DeviceLogs.Discontinuous;
using ExchangeData.Enums;

namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// One LogEntryParameterStructureMapping of the entry mappings file: the entry types it
    /// applies to, alone or with their data names, and the parameter structure shown for them.
    /// </summary>
    class LogEntries
    {
        internal LogEntries(string id, List<EventGroupName> entryTypes, Dictionary<EventGroupName, List<DataName>> entryTypeDataNames, ParameterStructure parameterStructure)
        {
            Id = id;
            EntryTypes = entryTypes;
            EntryTypeDataNames = entryTypeDataNames;
            ParameterStructure = parameterStructure;
        }

        internal string Id { get; }

        internal List<EventGroupName> EntryTypes { get; }

        internal Dictionary<EventGroupName, List<DataName>> EntryTypeDataNames { get; }

        internal ParameterStructure ParameterStructure { get; }
    }
}
