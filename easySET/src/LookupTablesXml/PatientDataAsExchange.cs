using System;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace easySET.LookupTablesXml
{
    /// <summary>
    /// Repräsentiert die Daten eines Patienten als Wörterbuch mit den Enum-Werten der Daten als Key und den Daten an sich als Value.
    /// Die GUID muss immer gesetzt sein außer, es wird zur Erzeugung eines neuen Patienten verwendet.
    /// </summary>
    public class PatientDataAsExchange
    {
        public Guid? Guid => _guid;
        private readonly Nullable<Guid> _guid;
        public Dictionary<DataName, Data> PatientData { get; }

        /// <summary>
        /// No guid, so only for creating a new patient; starts with an empty data dictionary.
        /// </summary>
        public PatientDataAsExchange()
        {
            _guid = null;
            PatientData = new Dictionary<DataName, Data>();
        }

        /// <summary>
        /// Stores guid and patientData as given; a null guid marks data for a new patient.
        /// </summary>
        public PatientDataAsExchange(Guid? guid, Dictionary<DataName, Data> patientData)
        {
            _guid = guid;
            PatientData = patientData;
        }
    }
}
