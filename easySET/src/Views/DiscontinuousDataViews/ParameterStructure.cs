using System.Collections.Generic;
using ExchangeData.Enums;
using easySET.LookupTablesXml;

namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// The parameters shown with a log entry: per parameter set its data names, and per therapy
    /// mode the names of its parameters without prefix.
    /// </summary>
    public class ParameterStructure
    {
        internal ParameterStructure(string id, Dictionary<ParameterSetName, List<DataName>> parameterSets, Dictionary<string, List<string>> therapyModes)
        {
            Id = id;
            ParameterSets = parameterSets;
            TherapyModes = therapyModes;
        }

        public string Id { get; }

        public Dictionary<ParameterSetName, List<DataName>> ParameterSets { get; }

        public Dictionary<string, List<string>> TherapyModes { get; }
    }
}
