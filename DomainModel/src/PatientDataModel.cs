using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel.Parameter;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace DomainModel
{
    /// <summary>
    /// Model of the patient data that belong to a device. Its parameters come from the domain
    /// definition of the device group; the values from the stored patient.
    /// </summary>
    public sealed class PatientDataModel : BaseDeviceModel
    {
        internal PatientDataModel(Dictionary<DataName, BaseParameter> patientParameters, IDeviceIdentity deviceIdentity)
            : base(patientParameters, deviceIdentity)
        {
        }

        /// <summary>
        /// The stored patient the values belong to; null for a new patient.
        /// </summary>
        public Guid? PatientGuid { get; private set; }

        /// <summary>
        /// Takes the stored values of the patient as the values of the model.
        /// </summary>
        public void Init(Guid? patientGuid, Dictionary<DataName, Data> patientData)
        {
            PatientGuid = patientGuid;

            lock (Parameter)
            {
                foreach (KeyValuePair<DataName, Data> entry in patientData)
                {
                    if (!Parameter.ContainsKey(entry.Key) || entry.Value?.Value == null)
                    {
                        continue;
                    }

                    Parameter[entry.Key].SetDeviceValue(entry.Value.Value);
                    Parameter[entry.Key].TakeDeviceChangeToDomain();
                }
            }
        }

        /// <summary>
        /// A stored date is given as value and user value, as the stored patient gives it: the parameter view shows
        /// a date's user value, the device search its value. A date still at its default stays without user value.
        /// </summary>
        public override Dictionary<DataName, Data> GetParameters(List<DataName> parameterNames)
        {
            lock (Parameter)
            {
                var parameters = base.GetParameters(parameterNames);
                foreach (var name in parameters.Keys.ToList())
                {
                    if (parameters[name] is DateTimeDataParameter date && date.UserValue == null && Parameter[name].HasDomainDiffersDefault())
                    {
                        parameters[name] = date.SetUserValue(date.Value);
                    }
                }
                return parameters;
            }
        }
    }
}
