using System;
using DomainModel;

namespace easySET.Views
{
    /// <summary>
    /// Carries the device model of a selected session and its patient model; both are null when
    /// the session is closed.
    /// </summary>
    public class ParameterModelEventArgs : EventArgs
    {
        public ParameterModelEventArgs(IDomainModel deviceModel, IDomainModel patientModel)
        {
            DeviceModel = deviceModel;
            PatientModel = patientModel;
        }

        public IDomainModel DeviceModel { get; private set; }

        public IDomainModel PatientModel { get; private set; }
    }
}
