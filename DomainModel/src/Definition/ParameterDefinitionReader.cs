/*
 * Builds the parameter definition for one device from an XML file named after the device's group.
 * The file content comes from Crypto.DecryptFile and is parsed into one DeviceParameterDefinition
 * per DomainVersion node. The definition with the highest firmware version that is not above the
 * device's firmware is returned. Inside a DomainVersion node, the children of Definitions are kept
 * by Name as templates. Each Prefix section then adds parameters keyed by prefix plus name, either
 * by copying a template (Parameter elements) or by building one directly from the element through
 * GetAParameterOfXmlNode. Malformed input is mostly reported as XmlException.
 */
namespace DomainModel.Definition
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using DomainModel.Parameter;
    using ExchangeData.DeviceIdentity;
    using ExchangeData.Enums;
    using TaldaLix;

    /// <summary>
    /// Reads the Parameter of a xml file
    /// </summary>
    internal static class ParameterDefinitionReader
    {
        #region Internal Methods

        /// <summary>
        /// Returns the unique identifiyer of every parameter with the default value
        /// </summary>
        /// <param name="identity">the <see cref="IDeviceIdentity"/> of the device</param>
        /// <returns>Returns the unique identifiyer of every parameter with the default value</returns>
        internal static DeviceParameterDefinition GetParameterToDevice(IDeviceIdentity identity)
        {
            // Each call reads and parses the whole definition file again; the file name is
            // DomainDefinition_ followed by the group name and the .xxml extension.
            Dictionary<int, DeviceParameterDefinition> definitionPerFirmware = ReadParameterDefinition("DomainDefinition_" + identity.GroupName + ".xxml");

            // simple approach to get the right parameter definition, because only full firmware versions are used.
            // Therefore, get the index of the latest firmware definition and take this one.
            int latestDefinedFirmwareVersion = -1;
            foreach (int key in definitionPerFirmware.Keys)
            {
                // This keeps the highest defined version that is not above the device's firmware;
                // for example, with definitions for 1, 3 and 5 and a device on firmware 4, version
                // 3 is chosen. Keys below zero can never win because the search starts at -1.
                if (key > latestDefinedFirmwareVersion && key <= identity.FirmwareVersion)
                {
                    latestDefinedFirmwareVersion = key;
                }
            }

            // Reached when every defined version is newer than the device's firmware, or when the
            // file has no DomainVersion node at all.
            if (latestDefinedFirmwareVersion == -1)
            {
                // The message is the NoDefinitionForFirmware resource followed by the device's
                // firmware version.
                throw new ArgumentOutOfRangeException(Properties.Resources.NoDefinitionForFirmware + identity.FirmwareVersion);
            }

            return definitionPerFirmware[latestDefinedFirmwareVersion];
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the Parameter from the provided XML file
        /// </summary>
        /// <param name="filePath">the direct Path to the XML file</param>
        private static Dictionary<int, DeviceParameterDefinition> ReadParameterDefinition(string filePath)
        {
            // The document is loaded from the returned bytes in memory rather than from the path,
            // and the stream is disposed when parsing ends.
            using (MemoryStream mstream = new MemoryStream(Crypto.DecryptFile(filePath)))
            {
                XmlDocument domainDataDocument = new XmlDocument();

                // Load the XmlDocument with the XML.
                domainDataDocument.Load(XmlReader.Create(mstream));

                // Keyed by the FirmwareVersion attribute of each DomainVersion node.
                Dictionary<int, DeviceParameterDefinition> definitionPerFirmware = new Dictionary<int, DeviceParameterDefinition>();

                // there is a node for every firware which behaves well on a domain level
                foreach (XmlNode firmwareNode in domainDataDocument.GetElementsByTagName("DomainVersion"))
                {
                    if (firmwareNode.NodeType == XmlNodeType.Element)
                    {
                        // A missing or non-integer FirmwareVersion stops the whole read instead of
                        // skipping that node.
                        if (firmwareNode.Attributes["FirmwareVersion"] == null)
                        {
                            throw new XmlException(Properties.Resources.XMLExpectedAttributeName + "DomainVersion, FirmwareVersion");
                        }

                        int firmwareVersion;
                        if (!int.TryParse(firmwareNode.Attributes["FirmwareVersion"].Value, out firmwareVersion))
                        {
                            throw new XmlException(Properties.Resources.XMLUnableToCastToNumber + "FirmwareVersion" + firmwareNode.Attributes["FirmwareVersion"].Value);
                        }

                        // Dictionary.Add throws ArgumentException if two DomainVersion nodes share
                        // a FirmwareVersion.
                        definitionPerFirmware.Add(firmwareVersion, ReadFirmwareDefinition(firmwareNode));
                    }
                }

                return definitionPerFirmware;
            }
        }

        /// <summary>
        /// Reads the Parameter from the provided firmware node
        /// </summary>
        /// <param name="firmwareKnot">the firmware node where this parameter set acts with</param>
        private static DeviceParameterDefinition ReadFirmwareDefinition(XmlNode firmwareKnot)
        {
            // Templates are local to this firmware node, so a Prefix section can only reference
            // definitions from the same DomainVersion.
            DeviceParameterDefinition firmware = new DeviceParameterDefinition();

            // holds XmlKnots with their unique XmlKnot name as key to build combinations of definitions and prefixes
            Dictionary<string, BaseParameter> definitions = new Dictionary<string, BaseParameter>();

            // Children are handled in document order, so a Definitions section must come before
            // any Prefix section that references its names; children with other names are ignored.
            foreach (XmlNode subFirmwareKnot in firmwareKnot.ChildNodes)
            {
                if (subFirmwareKnot.Name == "Definitions")
                {
                    // add any unprefixed parameter to the params
                    foreach (XmlNode definitionKnot in subFirmwareKnot.ChildNodes)
                    {
                        // Non-element children such as comments are skipped.
                        if (definitionKnot.NodeType == XmlNodeType.Element)
                        {
                            if (definitionKnot.Attributes["Name"] == null)
                            {
                                throw new XmlException(Properties.Resources.XMLExpectedAttributeName + "Definitions, Name");
                            }

                            string xmlDefinitionName = definitionKnot.Attributes["Name"].Value;
                            // A repeated Name inside Definitions makes Dictionary.Add throw
                            // ArgumentException.
                            definitions.Add(xmlDefinitionName, GetAParameterOfXmlNode(definitionKnot));
                        }
                    }
                }
                else if (subFirmwareKnot.Name == "Prefix")
                {
                    if (subFirmwareKnot.Attributes["Name"] == null)
                    {
                        throw new XmlException(Properties.Resources.XMLExpectedAttributeName + "Prefix, Name");
                    }

                    string prefix = subFirmwareKnot.Attributes["Name"].Value;
                    foreach (XmlNode prefixedKnot in subFirmwareKnot.ChildNodes)
                    {
                        if (prefixedKnot.NodeType == XmlNodeType.Element)
                        {
                            // if its a regular parameter it uses a xml knot which was defined in the definitions knot
                            if (prefixedKnot.Name == "Parameter")
                            {
                                if (prefixedKnot.Attributes["Name"] == null)
                                {
                                    throw new XmlException(Properties.Resources.XMLExpectedAttributeName + "Parameter, Name");
                                }

                                // The named template is looked up with the indexer, and the result
                                // of GetShadowCopy is added in place of the stored template
                                // itself.
                                BaseParameter paraDefinition = definitions[prefixedKnot.Attributes["Name"].Value].GetShadowCopy();

                                if (paraDefinition == null)
                                {
                                    throw new XmlException(Properties.Resources.XMLNoDefinitionToPrefixParameter);
                                }

                                // The final DataName is the prefix joined to the element's Name;
                                // for example, prefix Set and Name InspirationTime give
                                // SetInspirationTime. Enum.Parse throws ArgumentException when no
                                // such member exists, and that exception is not wrapped into an
                                // XmlException here.
                                DataName completeParameterName = (DataName)Enum.Parse(typeof(DataName), prefix + prefixedKnot.Attributes["Name"].Value);
                                // AddParameter uses Dictionary.Add, so the same complete name
                                // twice in one firmware node throws.
                                firmware.AddParameter(completeParameterName, paraDefinition);
                            }
                            else
                            {
                                // Any element other than Parameter is a full parameter description
                                // inside the Prefix section and is built directly instead of from
                                // a template.
                                if (prefixedKnot.Attributes["Name"] == null)
                                {
                                    throw new XmlException(Properties.Resources.XMLExpectedAttributeName + "Definitions, Name");
                                }

                                string parameterName = prefix + prefixedKnot.Attributes["Name"].Value;
                                DataName datanameParameterName = (DataName)Enum.Parse(typeof(DataName), parameterName);
                                firmware.AddParameter(datanameParameterName, GetAParameterOfXmlNode(prefixedKnot));
                            }
                        }
                    }
                }
            }

            return firmware;
        }

        /// <summary>
        /// Gets a single <see cref="BaseParameter"/> instance described at the given XML node
        /// </summary>
        /// <param name="node">the <see cref="XmlNode"/> which describes the requested <see cref="BaseParameter"/></param>
        /// <returns>Returns the requested  <see cref="BaseParameter"/></returns>
        private static BaseParameter GetAParameterOfXmlNode(XmlNode node)
        {
            // The element name selects the parameter type. The attribute counts checked below
            // include the Name attribute, although Name is not read here.
            switch (node.Name)
            {
                case "DomainRegularParameter":
                    // The five required attributes are Name, DefaultValue, Minimum, Maximum and
                    // StepSize. Up to three of Unit, InternStepSize, OffValue, AutoValue,
                    // SecondStepSize and LevelOfSecStepSize may be added.
                    if (node.Attributes.Count < 5 || node.Attributes.Count > 8)
                    {
                        throw new XmlException("Es wird zwischen 6 und 8 Attribute in DomainRegularParameter erwartet, abhängig, ob Off und Autovalue oder die zweite Schrittweite und der Schwellwert dafür definiert sind.");
                    }

                    // Catch order matters here: FormatException and ArgumentException get their
                    // own messages. OverflowException from int.Parse, and the
                    // NullReferenceException from a missing required attribute, fall through to
                    // the last catch.
                    try
                    {
                        // Optional attributes become null when absent, while a missing required
                        // attribute fails when its Value is read.
                        int? offValue = node.Attributes["OffValue"] == null
                                            ? (int?)null
                                            : int.Parse(node.Attributes["OffValue"].Value);

                        int? autoValue = node.Attributes["AutoValue"] == null
                                             ? (int?)null
                                             : int.Parse(node.Attributes["AutoValue"].Value);

                        int valueDefault = int.Parse(node.Attributes["DefaultValue"].Value);
                        int valueMinGui = int.Parse(node.Attributes["Minimum"].Value);
                        int valueMaxGui = int.Parse(node.Attributes["Maximum"].Value);
                        // The device limits are read from the same Minimum and Maximum attributes
                        // as the GUI limits, so both ranges come out equal.
                        int valueMinDev = int.Parse(node.Attributes["Minimum"].Value);
                        int valueMaxDev = int.Parse(node.Attributes["Maximum"].Value);

                        // The Unit text must match a Unit member name exactly, since Enum.Parse is
                        // called without ignoring case; otherwise it throws ArgumentException.
                        ExchangeData.Enums.Unit? unit = node.Attributes["Unit"] == null
                                                            ? (ExchangeData.Enums.Unit?)null
                                                            : (ExchangeData.Enums.Unit)Enum.Parse(typeof(ExchangeData.Enums.Unit), node.Attributes["Unit"].Value);
                        int? convStepSize = node.Attributes["InternStepSize"] == null
                                                ? (int?)null
                                                : int.Parse(node.Attributes["InternStepSize"].Value);
                        int stepSizeGui = int.Parse(node.Attributes["StepSize"].Value);
                        int? secondStepValue = node.Attributes["SecondStepSize"] == null
                                                   ? (int?)null
                                                   : int.Parse(node.Attributes["SecondStepSize"].Value);
                        int? secondThresholdValue = node.Attributes["LevelOfSecStepSize"] == null
                                                   ? (int?)null
                                                   : int.Parse(node.Attributes["LevelOfSecStepSize"].Value);
                        // DefaultValue is parsed a second time for the eleventh constructor
                        // argument.
                        return new NumberRegular(
                            valueDefault,
                            valueMinGui,
                            valueMaxGui,
                            valueMinDev,
                            valueMaxDev,
                            unit,
                            convStepSize,
                            stepSizeGui,
                            secondStepValue,
                            secondThresholdValue,
                            int.Parse(node.Attributes["DefaultValue"].Value),
                            offValue,
                            autoValue,
                            false);
                    }
                    catch (FormatException formEx)
                    {
                        throw new XmlException(Properties.Resources.XMLUnableToCastToNumber + " , node.ToString()", formEx);
                    }
                    catch (ArgumentException argEx)
                    {
                        throw new XmlException(Properties.Resources.XMLUnableToCastToUnit, argEx);
                    }
                    catch (Exception exp)
                    {
                        throw new XmlException(Properties.Resources.XMLUnableToCastToDomainParameter, exp);
                    }

                case "DomainStringParameter":
                    // The two attributes are Name and DefaultValue.
                    if (node.Attributes.Count != 2)
                    {
                        throw new XmlException("Es werden genau zwei Attribute erwartet in DomainStringParameter");
                    }

                    try
                    {
                        return new StringParameter(node.Attributes["DefaultValue"].Value, null);
                    }
                    catch (Exception exp)
                    {
                        throw new XmlException(Properties.Resources.XMLUnableToCastToDomainParameter, exp);
                    }

                case "DomainEnumParameter":
                    if (node.Attributes.Count != 2)
                    {
                        throw new XmlException("Es werden genau zwei Attribute erwartet in DomainEnumParameter");
                    }

                    // An enum needs at least one child node, and each element child must be an
                    // AllowedValue with exactly one attribute.
                    if (node.ChildNodes.Count < 1)
                    {
                        throw new XmlException("Es wird mindestens ein weiterer Wert erwartet, der einen gültigen Wert für die Enumeration angibt");
                    }

                    List<string> allowedValues = new List<string>();
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            if (childNode.Name != "AllowedValue")
                            {
                                throw new XmlException("Es dürfen als Unterknoten nur AllowedValue Knoten angegeben werden");
                            }

                            if (childNode.Attributes.Count != 1)
                            {
                                throw new XmlException("Es wird genau ein Attribute erwartet in AllowedValue");
                            }

                            // Only the first attribute's value is taken, whatever that attribute
                            // is called.
                            allowedValues.Add(childNode.Attributes[0].Value);
                        }
                    }

                    try
                    {
                        return new StringEnumParameter(node.Attributes["DefaultValue"].Value, allowedValues.ToArray(), null);
                    }
                    catch (Exception exp)
                    {
                        throw new XmlException(Properties.Resources.XMLUnableToCastToDomainParameter, exp);
                    }

                case "DomainStringArrayParameter":
                    // The single attribute is Name; the values come only from Value child
                    // elements.
                    if (node.Attributes.Count != 1)
                    {
                        throw new XmlException("Es wird genau ein Attribut erwartet in DomainStringArrayParameter");
                    }

                    if (node.ChildNodes.Count < 1)
                    {
                        throw new XmlException("Es wird mindestens ein weiterer Wert erwartet, der einen gültigen Wert für die Aufzählung angibt");
                    }

                    List<string> availableValues = new List<string>();
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element)
                        {
                            if (childNode.Name != "Value")
                            {
                                throw new XmlException("Es dürfen als Unterknoten nur Value Knoten angegeben werden");
                            }

                            if (childNode.Attributes.Count != 1)
                            {
                                throw new XmlException("Es wird genau ein Attribute erwartet in Value");
                            }

                            availableValues.Add(childNode.Attributes[0].Value);
                        }
                    }

                    try
                    {
                        return new StringArrayParameter(availableValues.ToArray(), null);
                    }
                    catch (Exception exp)
                    {
                        throw new XmlException(Properties.Resources.XMLUnableToCastToDomainParameter, exp);
                    }

                case "DomainBoolParameter":
                    if (node.Attributes.Count != 2)
                    {
                        throw new XmlException("Es werden genau zwei Attribute erwartet in DomainBoolParameter");
                    }

                    try
                    {
                        // Any text other than exactly True, including lower-case true, yields
                        // false.
                        return new BoolParameter(node.Attributes["DefaultValue"].Value == "True", null);
                    }
                    catch (Exception exp)
                    {
                        throw new XmlException(Properties.Resources.XMLUnableToCastToDomainParameter, exp);
                    }

                case "DomainDateTimeParameter":
                    if (node.Attributes.Count != 2)
                    {
                        throw new XmlException("Es werden genau zwei Attribute erwartet in DomainDateTimeParameter");
                    }

                    try
                    {
                        // An empty DefaultValue keeps DateTime.MinValue, and text that TryParse
                        // rejects also ends as DateTime.MinValue, without an error.
                        DateTime defaultValue = DateTime.MinValue;
                        if (node.Attributes["DefaultValue"].Value != string.Empty)
                        {
                            DateTime.TryParse(node.Attributes["DefaultValue"].Value, out defaultValue);
                        }

                        return new DateTimeParameter(defaultValue, null, true, null, null);
                    }
                    catch (Exception exp)
                    {
                        throw new XmlException(Properties.Resources.XMLUnableToCastToDomainParameter, exp);
                    }

                // Any other element name, whether in Definitions or in a Prefix section, ends the
                // read with an XmlException.
                default:
                    throw new XmlException("Der übergebene Xmlknoten stellt keinen gültigen Parameter dar.");
            }
        }
        #endregion
    }
}
