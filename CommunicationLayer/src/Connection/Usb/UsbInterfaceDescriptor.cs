using System;
using System.Collections.Generic;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;

namespace CommunicationLayer.Connection.Usb
{
    /// <summary>
    /// Parses a 9-byte interface descriptor together with its endpoint descriptors. At most one In
    /// (read) and one Out (write) endpoint are allowed.
    /// </summary>
    internal sealed class UsbInterfaceDescriptor
    {
        #region Constants

        private const Byte IndexDescriptorSize = 0x00;
        private const Byte IndexDescriptorType = 0x01;
        private const Byte SizeOfInterfaceDescriptor = 0x09;
        private const Byte ValueInterfaceType = 0x04;
        private const Byte IndexInterfaceNumber = 0x02;
        private const Byte IndexAlternateSetting = 0x03;
        private const Byte IndexNumberOfEndpoints = 0x04;
        private const Byte IndexInterfaceClass = 0x05;
        private const Byte IndexInterfaceSubclass = 0x06;
        private const Byte IndexInterfaceProtocol = 0x07;
        private const Byte IndexStringDescriptorIndex = 0x08;

        #endregion

        #region Constructor

        internal UsbInterfaceDescriptor(byte[] interfaceDescriptor, IEnumerable<byte[]> endpointsBytestream)
        {
            // Requires at least 9 bytes, a length byte of 9 and descriptor type 4; anything else
            // throws with the incomplete-stream message.
            if ((interfaceDescriptor.Length >= SizeOfInterfaceDescriptor) && (interfaceDescriptor[IndexDescriptorSize] == SizeOfInterfaceDescriptor) && (interfaceDescriptor[IndexDescriptorType] == ValueInterfaceType))
            {
                _interfaceNumber = interfaceDescriptor[IndexInterfaceNumber];
                _alternateSetting = interfaceDescriptor[IndexAlternateSetting];
                _interfaceClass = interfaceDescriptor[IndexInterfaceClass];
                _interfaceSubclass = interfaceDescriptor[IndexInterfaceSubclass];
                _interfaceProtocol = interfaceDescriptor[IndexInterfaceProtocol];
                _indexOfStringDescriptor = interfaceDescriptor[IndexStringDescriptorIndex];

                var numberOfEndpoints = 0;

                // Each stream is parsed by UsbEndpointDescriptor, which throws on malformed input
                // and so aborts construction of this interface.
                foreach (var singleEndpointDescriptor in endpointsBytestream)
                {
                    var endpoint = new UsbEndpointDescriptor(singleEndpointDescriptor);

                    if (endpoint.Direction == UsbEndpointDirection.In)
                    {
                        numberOfEndpoints++;

                        // A second In endpoint throws rather than replacing the first, so
                        // ReadEndpoint is never ambiguous.
                        if (_readEndpoint == null)
                            _readEndpoint = endpoint;
                        else
                            throw new ConnectionException(Resources.UsbInterpretInterfaceDescriptorFailed + @" Ein Leseendpunkt ist bereits vorhanden.");
                    }

                    else if (endpoint.Direction == UsbEndpointDirection.Out)
                    {
                        numberOfEndpoints++;

                        if (_writeEndpoint == null)
                            _writeEndpoint = endpoint;
                        else
                            throw new ConnectionException(Resources.UsbInterpretInterfaceDescriptorFailed + @" Ein Schreibendpunkt ist bereits vorhanden.");
                    }
                }

                // The count declared at offset 4 must equal the parsed count. E.g. declaring 2
                // endpoints while passing only one stream throws; declaring 0 with no streams
                // leaves both endpoints null.
                if ((interfaceDescriptor[IndexNumberOfEndpoints] != numberOfEndpoints))
                    throw new ConnectionException(Resources.UsbInterpretInterfaceDescriptorFailed + @" Die Anzahl der enthaltenen Endpunkte stimmt nicht mit der angebenen Anzahl von Endpunkten überein.");
            }
            else
                throw new ConnectionException(Resources.UsbInterpretInterfaceDescriptorFailed + @" Der übergebene Bytestream kann nicht interpretiert werden, da der Stream nicht vollständig ist.");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null when the interface has no Out endpoint; ReadEndpoint is likewise null without an In
        /// endpoint.
        /// </summary>
        internal UsbEndpointDescriptor WriteEndpoint => _writeEndpoint; //ausgehend vom PC

        internal UsbEndpointDescriptor ReadEndpoint => _readEndpoint; //eingehend zum PC

        internal Byte InterfaceNumber => _interfaceNumber;

        internal Byte AlternateSetting => _alternateSetting;

        internal Byte InterfaceClass => _interfaceClass;

        internal Byte InterfaceSubclass => _interfaceSubclass;

        internal Byte InterfaceProtocol => _interfaceProtocol;

        internal Byte IndexOfStringDescriptor => _indexOfStringDescriptor;

        #endregion

        #region Fields

        private readonly Byte _interfaceNumber;
        private readonly Byte _alternateSetting;
        private readonly Byte _interfaceClass;
        private readonly Byte _interfaceProtocol;
        private readonly Byte _interfaceSubclass;
        private readonly Byte _indexOfStringDescriptor;
        private readonly UsbEndpointDescriptor _writeEndpoint;
        private readonly UsbEndpointDescriptor _readEndpoint;

        #endregion
    }
}
