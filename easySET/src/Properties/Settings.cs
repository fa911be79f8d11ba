using System.Configuration;

namespace easySET.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono's settings provider writes a setting that still holds its default value as an
        /// empty value, so the next start would read an empty Language or ShowTooltips. Each value
        /// is handed back to its setting before saving (without a change event), so it is written
        /// as it is.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                var value = this[property.Name];
                if (value != null)
                {
                    PropertyValues[property.Name].PropertyValue = value;
                }
            }
            base.Save();
        }
    }
}
