/*
 * Pairs a list of LogEntries with a list of Plots and exposes both through read-only properties.
 * The constructor stores the references it is given, so later changes to those lists show through
 * these properties.
 */
using System.Collections.Generic;

using DeviceLogs.Discontinuous.Entries;

namespace easySET.Views.DiscontinuousDataViews
{
    class Arrangements
    {
        List<LogEntries> _logEntriesList;
        List<Plots> _plotsList;

        internal Arrangements(List<LogEntries> logEntriesList, List<Plots> plotsList)
        {
           _logEntriesList = logEntriesList;
           _plotsList = plotsList;         
        }

        internal List<LogEntries> LogEntriesList
        {
            get
            {
                return _logEntriesList;
            }
        }

        internal List<Plots> PlotsList
        {
            get
            {
                return _plotsList;
            }
        }
    }
}
