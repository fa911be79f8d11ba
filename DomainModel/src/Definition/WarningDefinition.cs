/*
 * Flags a parameter value as a warning when it equals a fixed value listed for its DataName. Only
 * IntDataParameter data are checked, and InsFlowOffset, with warning value 0, is the only listed
 * entry.
 */
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Objects;
using TaldaLix;

namespace DomainModel.Definition
{
    /// <summary>
    /// Defines the values which occure warnings
    /// </summary>
    public static class WarningDefinition
    {
        private static Dictionary<DataName, int> _intValueWarning = new Dictionary<DataName, int>()
                                                                    {
                                                                        {DataName.InsFlowOffset, 0}
                                                                    };

        public static bool IsValueWarning(DataName dataName, Data data)
        {
            IntDataParameter dataParamter = data as IntDataParameter;
            if (dataParamter != null && _intValueWarning.ContainsKey(dataName))
            {
                int warningValue = _intValueWarning[dataName];
                // UserValue is compared when set and Value otherwise; for InsFlowOffset, a null
                // UserValue with Value 0 returns true.
                return (dataParamter.UserValue ?? dataParamter.Value) == warningValue;
            }

            return false;
        }
    }
}
