using System.Reflection;
using CommunicationLayer.DeviceIdentity;
using DomainModel.Definition;
using ExchangeData.DeviceIdentity;
using log4net;

namespace DomainModel
{
    /// <summary>
    /// Creates the model that fits a device: the table based ModelController for TLV devices
    /// with a known parameter version, CaratFacelift for the RCI device and DravaRenModel where
    /// the device rules come from a DravaRen plug-in.
    /// </summary>
    public static class DomainFactory
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Creates the model of the device. An online device, unless alwaysOffline is set, gets its
        /// communication, so that the model's first parameter read starts.
        /// </summary>
        /// <returns>The model, or null if the device is not supported.</returns>
        public static IDomainModel CreateDeviceModel(IDeviceIdentity identity, bool alwaysOffline)
        {
            IDeviceIdentityOnline onlineIdentity = alwaysOffline ? null : identity as IDeviceIdentityOnline;
            BaseDeviceModel model;

            if (identity.GroupName == DeviceGroupName.CARATFACELIFT)
            {
                model = new CaratFacelift(ParameterDefinitionReader.GetParameterToDevice(identity).ParameterDefinition, identity);
            }
            else if (ModelController.IsParaModellVersionKnown(identity))
            {
                return new ModelController(identity, alwaysOffline);
            }
            else if (identity.Id == "CARATpro")
            {
                model = new DravaRenModel(identity);
            }
            else
            {
                Logger.Warn("Kein Gerätemodell für " + identity.Id + ", Parameterversion " + identity.ParameterVersion);
                return null;
            }

            if (onlineIdentity?.Communication != null)
            {
                model.CommunicationInterface = onlineIdentity.Communication;
            }

            return model;
        }

        /// <summary>
        /// Creates the model of the patient data of the device group.
        /// </summary>
        public static PatientDataModel CreatePatientModel(IDeviceIdentity identity)
        {
            return new PatientDataModel(ParameterDefinitionReader.GetParameterToDevice(identity).ParameterDefinition, identity);
        }
    }
}
