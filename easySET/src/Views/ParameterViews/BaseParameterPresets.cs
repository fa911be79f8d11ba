/*
 * Abstract base declaring loading and saving of parameter presets, each reporting through a
 * ParameterPresetResult.
 */
using ExchangeData;
using easySET.LookupTablesXml;

namespace easySET.Views.ParameterViews
{
    public abstract class BaseParameterPresets
    {
        #region Public methods

        public abstract ParameterPresetResult LoadPresets();
        public abstract ParameterPresetResult SavePresets();

        #endregion

       
    }
}
