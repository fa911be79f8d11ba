using System;
using System.Collections.Generic;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using TaldaLix;

namespace CommunicationLayer.Connection.Usb
{
    /// <summary>
    /// Beinhaltet einen USB-ConfigurationDescriptor mit allen enthaltenen Interface-Descriptors und Endpoint-Descriptors 
    /// </summary>
    sealed class UsbConfigurationDescriptor
    {
        #region Konfigurations-Deskriptor-Indizes und Bedeutung
        /// <summary>
        /// Offsets follow the standard USB configuration descriptor layout.
        /// </summary>
        private const byte IndexDescriptorSize = 0; //Größe des Descriptors in Byte
        private const byte IndexDescriptorType = 1; //Deskriptortyp: Configuration (Wert 0x02) oder Other (Wert 0x07)
        //Configuration Descriptor (ist ein Descriptor)
        private const byte SizeOfConfigurationDescriptor = 9; //Größe des Configuration Descriptors
        private const byte ValueConfigurationDescriptorType = 0x02; //Konstante für Configuration Descriptor als Typ
        private const byte IndexTotalLength = 2; //Gesamtlänge
        private const byte SizeTotalLength = 2; //Länge Byte zu Interpretation Gesamtlänge
        private const byte IndexNumberOfInterfaces = 4; //Anzahl Interfaces
        private const byte IndexConfigurationValue = 5; //bConfigurationValue
        private const byte IndexStringDescriptorIndex = 6; //Stringdescriptor-Index für die Namen der Stringdescriptoren
        private const byte IndexBitmapAttributes = 7; //Stromversorgungs-Attribute
        private const byte IndexMaxPower = 8; //Maximaler Leistungsverbrauch (Faktor 2 mA)
        private const byte MaxPowerMultiplier = 2;
        //Interface Descriptor (ist ein Descriptor)
        private const byte SizeOfInterfaceDescriptor = 9; //Größe des Interface Descriptors
        private const byte ValueInterfaceType = 0x04; //Konstante für Interface Descriptor als Typ
        private const byte IndexInInterfaceForNumberOfEndpoints = 4; //Anzahl an Endpoints
        //Endpoint Descriptor (ist der Rest nach dem Interfacedescriptor)
        private const byte SizeOfEndpointDescriptor = 7; //Größe des Endpoint Descriptors
        #endregion Konfigurations-Deskriptor-Indizes und Bedeutung

        #region Variablen

        private byte _value; //Identifikation über SetConfiguration
        private readonly List<UsbInterfaceDescriptor> _interfaces = new List<UsbInterfaceDescriptor>();
        private byte _bitmapAttributes; //Leistungsversorgung
        private ushort _maxPowerConsumption;  //max 500 mA
        private byte _indexOfStringDescriptor;

        #endregion Variablen

        #region Konstruktor

        /// <summary>
        /// Konstruktor für ConfigurationDescriptor von USB-Gerät
        /// </summary>
        /// <param name="configurationDescription">Die von der USB-Bibliothek übergebenen Bytes des ConfigurationDescriptors</param>
        internal UsbConfigurationDescriptor(byte[] configurationDescription)
        {
            InterpretConfigurationDescriptionBytes(configurationDescription);
        }

        #endregion Konstruktor

        #region Interpretation von ConfigurationDescription

        /// <summary>
        /// Interpretation der Bytes des Configuration-Deskriptors samt enthaltener Interface- und Endpoint-Deskriptoren
        /// </summary>
        /// <param name="configurationDescription">Bytes des Configuration-Deskriptors</param>
        private void InterpretConfigurationDescriptionBytes(byte[] configurationDescription)
        {
            if (configurationDescription.Length != 0)
            {
                // The first byte is the configuration descriptor's own length; child descriptors
                // start right after it, not after a fixed 9 bytes.
                int descriptorSize = configurationDescription[IndexDescriptorSize];  //Größe des Config-Deskriptors auslesen
                // Rejects input shorter than a full 9-byte header, of a wrong type, or whose
                // declared total length (little-endian at bytes 2-3) exceeds the bytes actually
                // received.
                if (descriptorSize >= SizeOfConfigurationDescriptor &&
                    configurationDescription[IndexDescriptorType] == ValueConfigurationDescriptorType &&
                    GetCodeFromByteStream(configurationDescription, IndexTotalLength, SizeTotalLength) <= configurationDescription.Length)
                {
                    _value = configurationDescription[IndexConfigurationValue];
                    _indexOfStringDescriptor = configurationDescription[IndexStringDescriptorIndex];
                    _bitmapAttributes = configurationDescription[IndexBitmapAttributes];
                    // bMaxPower counts in 2 mA units, so a raw 250 gives 500 mA; the ushort holds
                    // the doubled value without overflow.
                    _maxPowerConsumption = (ushort)(configurationDescription[IndexMaxPower] * MaxPowerMultiplier);

                    //zu betrachtenden Bereich der Config-Deskriptoren erhalten 
                    //Interface-/Endpoint-Deskriptoren auslesen
                    byte[] remainingDescriptorBytes = configurationDescription.GetRange(descriptorSize); // Interface-Deskriptoren + Endpoint-Deskriptoren auslesen
                    // Read before parsing so the count of interfaces actually found can be checked
                    // against it afterwards.
                    byte numberOfInterfaces = configurationDescription[IndexNumberOfInterfaces];
                    //Kind-Deskriptoren jeweils interpretieren und der Reihe nach in eigene Variablen speichern
                    while (remainingDescriptorBytes.Length > 2)
                    {
                        // Every descriptor starts with its length and type; that length is used to
                        // step to the next descriptor.
                        byte currentLength = remainingDescriptorBytes[IndexDescriptorSize];
                        if (currentLength == 0)
                            throw new ConnectionException(Resources.UsbInterpretConfigurationDescriptorFailed + " Der übergebene Bytestream kann nicht interpretiert werden, da der Stream nicht vollständig ist.");
                        switch (remainingDescriptorBytes[IndexDescriptorType])
                        {
                            // Only interface descriptors are kept; endpoints are taken as the
                            // fixed block that follows each interface.
                            case ValueInterfaceType:
                                if (currentLength >= SizeOfInterfaceDescriptor)
                                {
                                    byte numberOfEndpoints = remainingDescriptorBytes[IndexInInterfaceForNumberOfEndpoints];
                                    // Assumes the endpoints directly follow the interface, each
                                    // exactly 7 bytes; with 2 endpoints this takes bytes 9 to 22
                                    // and splits them into two arrays.
                                    var endpointDescriptors = remainingDescriptorBytes.GetRange(SizeOfInterfaceDescriptor, numberOfEndpoints * SizeOfEndpointDescriptor).Split((uint)SizeOfEndpointDescriptor);
                                    var interfaceDescriptor = new UsbInterfaceDescriptor(remainingDescriptorBytes.GetRange(0, currentLength), endpointDescriptors);
                                    _interfaces.Add(interfaceDescriptor);
                                    // Skips the interface and all its endpoints at once, e.g. 9 +
                                    // 2 * 7 = 23 bytes.
                                    remainingDescriptorBytes = remainingDescriptorBytes.GetRange(currentLength + numberOfEndpoints * SizeOfEndpointDescriptor);
                                }
                                else
                                    remainingDescriptorBytes = remainingDescriptorBytes.GetRange(currentLength);
                                break;
                            // Other descriptor types are skipped by their own length byte.
                            default:
                                remainingDescriptorBytes = remainingDescriptorBytes.GetRange(currentLength);
                                break;
                        }//switch (remainingDescriptorBytes[IndexDescriptorType])
                    }//while (remainingDescriptorBytes.Length > 2)
                    // Fails the whole parse when fewer or more interfaces were found than the
                    // header states.
                    if (_interfaces.Count != numberOfInterfaces)
                    {
                        throw new ConnectionException(Resources.UsbInterpretConfigurationDescriptorFailed + " Die Anzahl der enthaltenen Interfaces stimmt nicht mit der angebenen Anzahl von Interfaces überein.");
                    }
                }//if (descriptorSize >= SizeOfConfigurationDescriptor && 
                else
                    throw new ConnectionException(Resources.UsbInterpretConfigurationDescriptorFailed + " Der übergebene Bytestream kann nicht interpretiert werden, da der Stream nicht vollständig ist.");
            }//if (configurationDescription.Length != 0)
            else
                throw new ConnectionException(Resources.UsbInterpretConfigurationDescriptorFailed + " Der übergebene Bytestream kann nicht interpretiert werden, da der Stream nicht vollständig ist.");
        }

        /// <summary>
        /// Baut einen USB-Code aus einem übergebenen Bytestream aus den übergebenen Parametern zusammen
        /// </summary>
        /// <param name="byteStream">Bytestream aus dem ein Code zusammengebaut werden soll</param>
        /// <param name="index">Index des ersten Bytes im Bytestream bezüglich des zusammen zu setzenden Codes</param>
        /// <param name="size">Größe des Codes in Byte (min. 1, max 2)</param>
        /// <returns>Zusammengesetzter Wert aus Bytestream</returns>
        private static ushort GetCodeFromByteStream(byte[] byteStream, ushort index, ushort size)
        {
            // Returns 0 for an invalid size or too short a stream, which the caller's "<= length"
            // check then accepts.
            if (size == 0 || size > 2 || byteStream.Length < index + size)
            {
                return 0;
            }

            if (size == 1)
            {
                return byteStream[index];
            }

            if (size == 2)
            {
                // BitConverter follows the machine's byte order; on little-endian Windows this
                // matches USB's little-endian fields, e.g. bytes 0x20 0x00 give 32.
                return BitConverter.ToUInt16(byteStream.GetRange(index, size), 0);
            }

            return 0;
        }

        #endregion Interpretation von ConfigurationDescription

        #region Properties

        /// <summary>
        /// Liste von Interfacedeskriptoren, die dem Configuration Deskriptor zugeordnet sind.
        /// </summary>
        internal IList<UsbInterfaceDescriptor> Interfaces => _interfaces.AsReadOnly();

        /// <summary>
        /// Identifikationswert im KomponentenModus über SetConfiguration.
        /// </summary>
        internal byte Value => _value;

        /// <summary>
        /// Enthält die Informationen über die Bitmaske der verwendeten Stromversorgungsart.
        /// </summary>
        internal byte BitmapAttributes => _bitmapAttributes;

        /// <summary>
        /// Enthält die Informationen über die maximale gezogene Leistung.
        /// </summary>
        internal ushort MaxPowerConsumption => _maxPowerConsumption;

        /// <summary>
        /// Enthält den Index des dem Config-Deskriptor zugeordneten String-Deskriptors. Der Index 0 repräsentiert eine Verknüpfung mit Index 0 der verfügbaren String-Deskriptoren und somit auch die Namen dieser Stringdeskriptoren.
        /// </summary>
        internal byte IndexOfStringDescriptor => _indexOfStringDescriptor;

        #endregion
    }
}
