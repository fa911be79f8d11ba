using System;

namespace DomainModel.CustomEventArgs
{
    /// <summary>
    /// Hands on the model of a chosen device together with the model of its patient data.
    /// </summary>
    public class ParameterModelEventArgs : EventArgs
    {
        public ParameterModelEventArgs(IDomainModel deviceModel, IDomainModel patientModel)
        {
            DeviceModel = deviceModel;
            PatientModel = patientModel;
        }

        public IDomainModel DeviceModel { get; }

        public IDomainModel PatientModel { get; }
    }
}
