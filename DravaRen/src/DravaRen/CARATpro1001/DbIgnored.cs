/*
 * Keeps a fixed list of two parameter IDs, filled in the constructor, which GetIgnoredParameterIds
 * hands out.
 */
using System.Collections.Generic;

namespace DravaRen.CARATpro1001
{
    class DbIgnored
    {
        private List<PID> _ignoredParameters;

        public DbIgnored()
        {
            _ignoredParameters = new List<PID>();

            _ignoredParameters.Add(PID.User_SummerTimeSwitchMode);
            _ignoredParameters.Add(PID.Device_ParameterUpdateConversion);
        }

        public List<PID> GetIgnoredParameterIds()
        {
            // Returns the live list, not a copy, so any change a caller makes shows up in later
            // calls.
            return _ignoredParameters;
        }

        private void Add(PID parameterId)
        {
            _ignoredParameters.Add(parameterId);
        }
    }
}
