/*
 * Keeps an in-memory map of patients keyed by GUID, which is filled from an XML lookup table and
 * written back to it, and links each patient to device serial numbers. LoadData fills the map.
 * SaveOnePatientData and DeleteSerialNumberReference each change the map and then rewrite the
 * whole table through SaveData. GetDeviceSpecificPatientModel finds the patient whose serial list
 * holds the device's serial, turns its stored strings into typed Data objects and passes them to a
 * domain model. On save GetXmlUserValueFromDataObject turns typed values into strings, and
 * ConvertToExchangePatientData parses them back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DomainModel;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using TaldaLix.AbstractDataTypes;
using log4net;

namespace easySET.LookupTablesXml
{
    public sealed class PatientDataProvider : BaseSingleton<PatientDataProvider>
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The only state of the provider. It stays empty until LoadData runs, so any lookup made
        /// before that finds no patient.
        /// </summary>
        private readonly Dictionary<Guid, Patient> _availablePatients = new Dictionary<Guid, Patient>();

        public void LoadData()
        {
            // Clearing first makes a reload replace the map rather than merge into it; if the
            // table cannot be read, the map stays empty.
            _availablePatients.Clear();

            var xmlData = XmlLookupTableInOut.ReadPatientData();
            if (xmlData != null)
            {
                foreach (var patient in xmlData.Patients)
                {
                    // Dictionary.Add throws if two patients in the XML share a Guid.
                    _availablePatients.Add(patient.Guid, patient);
                }
            }
        }

        /// <summary>
        /// Always serializes every patient, not only the one that changed, and reports the result
        /// of the XML write.
        /// </summary>
        private bool SaveData()
        {
            var nPatientData = new PatientDataXml
            {
                Patients = _availablePatients.Values.ToList()
            };

            return XmlLookupTableInOut.SavePatientData(nPatientData);
        }

        /// <summary>
        /// Any exception is logged and shown in a message box, and the caller gets null instead of
        /// a model.
        /// </summary>
        public PatientDataModel GetDeviceSpecificPatientModel(IDeviceIdentity curDeviceIdentity)
        {
            try
            {
                Logger.Debug("Patientenmodell erstellen");
                var nPatientDataModel = DomainFactory.CreatePatientModel(curDeviceIdentity);
                // An unknown or empty serial yields an empty exchange object rather than null.
                var patientDataAsExchange = GetOnePatientDataBySn(curDeviceIdentity.SerialNumber);

                // Init only runs when the factory returned a model; otherwise null is returned.
                nPatientDataModel?.Init(patientDataAsExchange.Guid, patientDataAsExchange.PatientData);
                return nPatientDataModel;
            }
            catch (Exception ex)
            {
                Logger.Error($"Fehler beim Erstellen des Patientenmodells. {ex}");
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// A null Guid creates a new patient with a fresh Guid, and an unknown Guid creates a new
        /// patient under that Guid. If a value has the wrong Data type, the ArgumentException from
        /// the conversion escapes after the new patient is already in the map but before it is
        /// saved.
        /// </summary>
        public bool SaveOnePatientData(Guid? curPatientGuid, Dictionary<DataName, Data> patientDataToSave, string serialNumber)
        {
            var nGuid = curPatientGuid ?? Guid.NewGuid();

            if (!_availablePatients.ContainsKey(nGuid))
            {
                var nPatient = new Patient {Guid = nGuid, Entries = new List<PatientDataEntry>(), DeviceSerialnumbers = new List<string>()};
                _availablePatients.Add(nPatient.Guid, nPatient);
            }
            OverridePatientDatas(_availablePatients[nGuid], patientDataToSave, serialNumber);

            return SaveData();
        }

        public bool DeleteSerialNumberReference(Guid curPatientGuid, string serialNumber)
        {
            // Returns false without saving when the patient is unknown or the serial is not linked
            // to it.
            if (IsSnReferenceAvailable(curPatientGuid, serialNumber))
            {
                _availablePatients[curPatientGuid].DeviceSerialnumbers.Remove(serialNumber);
                return SaveData();
            }
            return false;
        }

        public bool IsSnReferenceAvailable(Guid curPatientGuid, string serialNumber)
        {
            if (!_availablePatients.ContainsKey(curPatientGuid)) return false;

            // A null serial is never counted as linked.
            return serialNumber != null && _availablePatients[curPatientGuid].DeviceSerialnumbers.Contains(serialNumber);
        }

        /// <summary>
        /// If a serial is linked to several patients, the first one in dictionary enumeration order
        /// wins.
        /// </summary>
        private PatientDataAsExchange GetOnePatientDataBySn(string deviceIdentitySerialNumber)
        {
            if (deviceIdentitySerialNumber == string.Empty) return new PatientDataAsExchange();

            Patient resultPatient = null;
            foreach (var patient in _availablePatients.Values)
            {
                foreach (var patientSn in patient.DeviceSerialnumbers)
                {
                    if (deviceIdentitySerialNumber == patientSn)
                    {
                        resultPatient = patient;
                        // This break only leaves the inner loop, so the check below is needed to
                        // stop the outer loop.
                        break;
                    }
                }
                if (resultPatient != null) break;
            }
            if (resultPatient == null) return new PatientDataAsExchange();

            return ConvertToExchangePatientData(resultPatient);
        }

        /// <summary>
        /// Only keys present in patientData are touched. Stored entries for other keys stay as they
        /// are. For example, stored {GENDER:"M", X:"a"} with input {GENDER whose converted value is
        /// null} leaves only X:"a".
        /// </summary>
        private void OverridePatientDatas(Patient existingPatientData, Dictionary<DataName, Data> patientData, string serialNumber)
        {
            //add serialnumber if necessary
            if (serialNumber != null && !existingPatientData.DeviceSerialnumbers.Contains(serialNumber)) existingPatientData.DeviceSerialnumbers.Add(serialNumber);

            //override and add existing values
            foreach (DataName dataName in patientData.Keys)
            {
                var userValueToSave = GetXmlUserValueFromDataObject(dataName, patientData[dataName]);
                var curPatientDataEntry = existingPatientData.GetEntry(dataName);
                if (curPatientDataEntry != null)
                {
                    // A null converted value means the field was cleared, so the stored entry is
                    // removed instead of being kept with a null value.
                    if (userValueToSave != null)
                        curPatientDataEntry.Value = userValueToSave;
                    else
                        existingPatientData.Entries.Remove(curPatientDataEntry);
                }
                else if (userValueToSave != null)
                {
                    existingPatientData.Entries.Add(new PatientDataEntry { Id = dataName, Value = userValueToSave });
                }
            }
        }

        /// <summary>
        /// Maps each typed value to the string kept in XML. If the object is not the type expected
        /// for its DataName, it throws ArgumentException.
        /// </summary>
        private string GetXmlUserValueFromDataObject(DataName curDataName, Data curDataObject)
        {
            switch (curDataName)
            {
                #region EnumerationData

                case DataName.GENDER:
                    // Falls back to Value when the user has not set a value.
                    if (curDataObject is EnumerationData curEnumData) return curEnumData.UserValue ?? curEnumData.Value;
                    else throw new ArgumentException("Fehler beim Speichern von Patientendaten: Das DatenObjekt DataName:" + curDataName + " kann nicht auf den Typ: EnumerationData konvertiert werden.");

                #endregion
                #region DateTimeDataParameter

                case DataName.PATIENT_DATE_OF_BIRTH:
                    // Uses invariant culture so the string parses back the same way on machines
                    // with any locale; a null UserValue gives null, which removes the entry.
                    if (curDataObject is DateTimeDataParameter curDateData) return curDateData.UserValue?.ToString(CultureInfo.InvariantCulture); 
                    else throw new ArgumentException("Fehler beim Speichern von Patientendaten: Das DatenObjekt DataName:" + curDataName + " kann nicht auf den Typ: DateTimeDataParameter konvertiert werden.");

                #endregion
                #region Rest

                default:
                    if (curDataObject is StringDataParameter curData) return curData.UserValue; 
                    else throw new ArgumentException("Fehler beim Speichern von Patientendaten: Das DatenObjekt DataName:" + curDataName + " kann nicht auf den Typ: StringDataParameter konvertiert werden.");

                #endregion
            }
        }

        /// <summary>
        /// The inverse of GetXmlUserValueFromDataObject, building one Data object per stored entry.
        /// Dictionary.Add throws if a patient holds two entries with the same Id.
        /// </summary>
        private PatientDataAsExchange ConvertToExchangePatientData(Patient curPatient)
        {
            var resultDic = new Dictionary<DataName, Data>();
            foreach (var entry in curPatient.Entries)
            {
                switch (entry.Id)
                {
                    #region EnumerationData

                    case DataName.GENDER:
                        // The allowed choices are the names of GenderTypes, and the stored string
                        // fills the other three arguments.
                        var nData = new EnumerationData(entry.Value, Enum.GetNames(typeof(GenderTypes)), entry.Value, entry.Value);
                        resultDic.Add(entry.Id, nData);
                        break;

                    #endregion
                    #region DateTimeData

                    case DataName.PATIENT_DATE_OF_BIRTH:
                        DateTime? nDateTime = null;
                        try
                        {
                            // A date that fails to parse is logged, and the entry is still added
                            // with a null date.
                            nDateTime = entry.Value == null ? default(DateTime?) : DateTime.Parse(entry.Value, CultureInfo.InvariantCulture);
                        }
                        catch (FormatException)
                        {
                            Logger.Error("Unable to convert birthday date: " + entry.Value + "from patient data.");
                        }
                        resultDic.Add(entry.Id, new DateTimeDataParameter(nDateTime, nDateTime, nDateTime, default(DateTime?), default(DateTime?), false));
                        break;

                    #endregion
                    #region Rest
                    
                    default:
                        resultDic.Add(entry.Id, new StringDataParameter(entry.Value, entry.Value, entry.Value));
                        break;

                    #endregion
                }
            }

            return new PatientDataAsExchange(curPatient.Guid, resultDic);
        }
    }

    public class PatientDataXml
    {
        /// <summary>
        /// Each patient is written as a Patient element directly under the root.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Patient", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<Patient> Patients;
    }

    /// <summary>
    /// Guid is written as an attribute, serials as repeated SerialNumber elements and entries as
    /// repeated Entry elements.
    /// </summary>
    public class Patient
    {
        [System.Xml.Serialization.XmlAttribute]
        public Guid Guid;

        [System.Xml.Serialization.XmlElement("SerialNumber", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<string> DeviceSerialnumbers;

        [System.Xml.Serialization.XmlElement("Entry", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<PatientDataEntry> Entries;

        /// <summary>
        /// A linear search that returns the first entry with a matching Id, or null if none
        /// matches.
        /// </summary>
        public PatientDataEntry GetEntry(DataName iD)
        {
            foreach (PatientDataEntry curEntry in Entries)
            {
                if (iD == curEntry.Id) return curEntry;
            }
            return null;
        }
    }

    public class PatientDataEntry
    {
        [System.Xml.Serialization.XmlAttribute]
        public DataName Id;

        /// <summary>
        /// The value is stored as the element's text, with its DataName in the Id attribute.
        /// </summary>
        [System.Xml.Serialization.XmlText]
        public string Value;
    }
}
