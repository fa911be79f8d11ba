using easySET.UserManagement;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using log4net;
using System;

namespace easySET.Views.ParameterViews
{
    public static class ParameterPresetFactory
    {
        /// <summary>
        /// Carat, Trend3 and Lavi all get TLV presets. Any other group throws
        /// ArgumentOutOfRangeException, and a null model throws ArgumentNullException.
        /// </summary>
        public static BaseParameterPresets GetParameterPresets(DomainModel.IDomainModel deviceModel)
        {
            if (deviceModel != null)
            {
                switch (deviceModel.DeviceIdentity.GroupName)
                {
                    // Adding a device group here also requires that TlvParameterPresets handles
                    // its model.
                    case DeviceGroupName.Carat:
                    case DeviceGroupName.Trend3:
                    case DeviceGroupName.Lavi:
                        {
                            return new TlvParameterPresets(deviceModel);
                        }

                    default:
                        throw new ArgumentOutOfRangeException(deviceModel.DeviceIdentity.GroupName.ToString(), " Das Gerätemodell konnte keinem ParameterPreset zugewiesen werden. Das aktuelle Gerätemodell ist der Factory nicht bekannt.");
                }
            }
            else
            {
                throw new ArgumentNullException("deviceModel", "Für ein unbekanntes Gerätemodell kann kein ParameterPreset erzeugt werden.");
            }
        }
    }
}
