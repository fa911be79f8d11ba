using System.Collections.Generic;
using DeviceLogs.Discontinuous;
using ExchangeData.Enums;

namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// One EntryPlotStructureMapping of the entry mappings file: the data names plotted for each
    /// of its entry types.
    /// </summary>
    class Plots
    {
        internal Plots(string id, Dictionary<EventGroupName, List<DataName>> entryTypeDataNames)
        {
            Id = id;
            EntryTypeDataNames = entryTypeDataNames;
        }

        internal string Id { get; }

        internal Dictionary<EventGroupName, List<DataName>> EntryTypeDataNames { get; }
    }
}
