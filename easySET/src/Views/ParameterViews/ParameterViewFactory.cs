using DomainModel;
using ExchangeData.DeviceIdentity;
using DorneMex.LayoutControls.QuatenoRibbon;
using System;

namespace easySET.Views.ParameterViews
{
    public static class ParameterViewFactory
    {
        /// <summary>
        /// curPatientModel is only passed on for Trend3. An unknown group throws
        /// ArgumentOutOfRangeException, and a null device model throws ArgumentNullException.
        /// </summary>
        public static BaseParameterView CreateParameterView(IDomainModel curDeviceModel, HRibbonPage ribbonPage, IDomainModel curPatientModel = null)
        {
            if (curDeviceModel != null)
            {
                switch (curDeviceModel.DeviceIdentity.GroupName)
                {
                    // Lavi devices use the Carat view.
                    case DeviceGroupName.Carat:
                    case DeviceGroupName.Lavi:
                        {
                            return new CaratProParameterView(curDeviceModel, ribbonPage);
                        }

                    case DeviceGroupName.Trend3:
                        {
                            return new Trend3ParameterView(curDeviceModel, curPatientModel, ribbonPage);
                        }

                    // CARATFACELIFT has its own view here, but ParameterPresetFactory has no case
                    // for it and throws.
                    case DeviceGroupName.CARATFACELIFT:
                        {
                            return new CaratFaceLiftParameterView(curDeviceModel, ribbonPage);
                        }

                    default:
                        throw new ArgumentOutOfRangeException(curDeviceModel.DeviceIdentity.GroupName.ToString(), " Das Gerätemodell konnte der Parameteransicht nicht zugewiesen werden. Das aktuelle Gerätemodell ist der Factory nicht bekannt.");
                }
            }
            else
            {
                throw new ArgumentNullException("curDeviceModel", " Für ein unbekanntes Gerätemodell kann keine gerätespezifische Parameteransicht erzeugt werden.");
            }
        }
    }
}
