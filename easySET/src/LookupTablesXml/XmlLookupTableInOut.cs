/*
 * Loads encrypted XML files into object graphs with XmlSerializer. Crypto.DecryptFile turns a
 * .xxml file into bytes that are deserialized from memory, and the device-specific arrangement
 * file names are built from the device group name. Patient data is read from and written to a path
 * chosen by GetPatientDataFullPath; saving serializes the data, encrypts it with
 * Crypto.EncryptBytes and overwrites the file. The classes below define the arrangement's XML
 * shape: categories hold sets and parameters, sets hold groups, and groups hold parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using easySET.Properties;
using ExchangeData.DeviceIdentity;
using TaldaLix;
using log4net;
using log4net.Config;

namespace easySET.LookupTablesXml
{
    internal static class XmlLookupTableInOut
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        public static ParameterArrangement ReadDeviceSpecificParameterArrangement(IDeviceIdentity identity)
        {
            // For group AutoSV the file name is GuiParameterArrangement_AutoSV.xxml. A missing
            // file or invalid XML is not caught here.
            using (var ms = new MemoryStream(Crypto.DecryptFile("GuiParameterArrangement_" + identity.GroupName + ".xxml")))
            {
                var ser = new XmlSerializer(typeof(ParameterArrangement));
                return (ParameterArrangement)ser.Deserialize(ms);
            }
        }
        
        /// <summary>
        /// Uses the same ParameterArrangement type as the main layout, read from the popup file for
        /// the group.
        /// </summary>
        public static ParameterArrangement ReadDeviceSpecificParameterPopupArrangement(IDeviceIdentity identity)
        {
            using (var ms = new MemoryStream(Crypto.DecryptFile("GuiParameterPopupArrangement_" + identity.GroupName + ".xxml")))
            {
                var ser = new XmlSerializer(typeof(ParameterArrangement));
                return (ParameterArrangement)ser.Deserialize(ms);
            }
        }


        #region PatientData
        //PatientData
        public static PatientDataXml ReadPatientData()
        {
            var fullPath = GetPatientDataFullPath("PatientData.xxml");
            // When the file is absent, the path is logged at info level and null is returned, so
            // callers must expect null.
            if (!String.IsNullOrEmpty(fullPath) && File.Exists(fullPath))
            {
                using (var ms = new MemoryStream(Crypto.DecryptFile(fullPath)))
                {
                    var ser = new XmlSerializer(typeof(PatientDataXml));
                    return (PatientDataXml)ser.Deserialize(ms);
                }
            }
            Logger.InfoFormat("No XXML patient data file found here: " + fullPath, MethodBase.GetCurrentMethod());
            return null;
        }

        /// <summary>
        /// Returns false for null input, and true once the encrypted file is written. I/O errors
        /// are thrown rather than turned into false.
        /// </summary>
        public static bool SavePatientData(PatientDataXml patientData)
        {
            if (patientData != null)
            {
                var fullPath = GetPatientDataFullPath("PatientData.xxml");
                if (!String.IsNullOrEmpty(fullPath))
                {
                    using (var ms = new MemoryStream())
                    {
                        var ser = new XmlSerializer(typeof(PatientDataXml));
                        ser.Serialize(ms, patientData);
                        Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                        File.WriteAllBytes(fullPath, Crypto.EncryptBytes(ms.ToArray()));
                        return true;
                    }
                }
            }
            return false;
        }

        private static string GetPatientDataFullPath(string filename)
        {
            // The configured folder is used only if it already exists; otherwise the path is
            // Documents, then the product name, then the file name.
            if (Directory.Exists(Settings.Default.StandardSavingPath))
            {
                return Path.Combine(Settings.Default.StandardSavingPath, filename);
            }
                
            // This fallback folder is not created here; saving creates it before writing if the
            // folder does not exist yet.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                System.Windows.Forms.Application.ProductName,
                filename);
        }
        #endregion
    }
    
    public class ParameterArrangement
    {
        /// <summary>
        /// With XmlElement on a list, each category appears as a repeated child element with no
        /// wrapping element.
        /// </summary>
        [XmlElement("ParameterCategory", Form = XmlSchemaForm.Unqualified)]
        public List<ParameterCategory> ParameterCategories;
    }

    public class ParameterCategory
    {
        [XmlAttribute]
        public ParameterCategoryName Id;

        [XmlElement("ParameterSet", Form = XmlSchemaForm.Unqualified)]
        public List<ParameterSet> ParameterSets;

        /// <summary>
        /// A category can hold parameters directly, next to or instead of parameter sets.
        /// </summary>
        [XmlElement("Parameter", Form = XmlSchemaForm.Unqualified)]
        public List<Parameter> Parameters;
    }

    public class ParameterSet
    {
        [XmlAttribute]
        public ParameterSetName Id;
        [XmlAttribute]
        public FlowDirection FlowDirection;

        [XmlElement("ParameterGroup", Form = XmlSchemaForm.Unqualified)]
        public List<ParameterGroup> ParameterGroups;
    }

    public class ParameterGroup
    {
        [XmlAttribute]
        public ParameterGroupName Id;

        /// <summary>
        /// XmlSerializer keeps this initializer when the attribute is absent, so group names are
        /// shown unless the XML sets false.
        /// </summary>
        [XmlAttribute]
        public bool ShowGroupName = true;

        [XmlAttribute]
        public FlowDirection FlowDirection;

        [XmlElement("Parameter", Form = XmlSchemaForm.Unqualified)]
        public List<Parameter> Parameters;
    }

    public class Parameter
    {
        [XmlAttribute]
        public ExchangeData.Enums.DataName Id;

        [XmlAttribute]
        public FlowDirection FlowDirection;

        /// <summary>
        /// Style entries are ParameterStyle enum values written as element text;
        /// GetTranslation(ParameterStyle) gives their labels.
        /// </summary>
        [XmlElement("ParameterStyle", Form = XmlSchemaForm.Unqualified)]
        public List<ParameterStyle> ParameterStyles;
    }
}
