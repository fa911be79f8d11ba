using System;
using CommunicationLayer.Properties;

namespace CommunicationLayer.Connection.Usb
{
    internal sealed class UsbEndpointDescriptor
    {
        #region Constants

        private const Byte IndexDescriptorSize = 0x00;
        private const Byte IndexDescriptorType = 0x01;
        private const Byte SizeOfEndpointDescriptor = 0x07;
        private const Byte ValueEndpointType = 0x05;
        private const Byte IndexEndpointAddress = 0x02;
        private const Byte IndexTransferType = 0x03;
        private const Byte IndexMaxPacketSize = 0x04;
        private const Byte IndexPollingInterval = 0x06;

        #endregion

        #region Constructor

        internal UsbEndpointDescriptor(byte[] endpointDescriptor)
        {
            // Accepts only a standard endpoint descriptor: at least 7 bytes, a length byte of 7
            // and descriptor type 5. Anything else throws; a null array throws
            // NullReferenceException here.
            if ((endpointDescriptor.Length >= SizeOfEndpointDescriptor) && (endpointDescriptor[IndexDescriptorSize] == SizeOfEndpointDescriptor) && (endpointDescriptor[IndexDescriptorType] == ValueEndpointType))
            {
                _address = endpointDescriptor[IndexEndpointAddress];
                // Bit 7 of the address byte gives the direction, e.g. 0x81 is In and 0x02 is Out.
                _direction = (endpointDescriptor[IndexEndpointAddress] & 0x80) > 0 ? UsbEndpointDirection.In : UsbEndpointDirection.Out;
                // Only the low two bits of the attributes byte hold the transfer type; higher bits
                // are dropped.
                _usbTransferType = (UsbTransferType)(endpointDescriptor[IndexTransferType] & 0x03);
                // Read in host byte order from offsets 4 and 5, e.g. 0x40 0x00 gives 64 on a
                // little-endian host.
                _maxPacketSize = BitConverter.ToUInt16(endpointDescriptor, IndexMaxPacketSize);
                _pollingInterval = endpointDescriptor[IndexPollingInterval];
            }
            else
                throw new Exceptions.ConnectionException(Resources.UsbInterpretEndpointDescriptorFailed + @" Der übergebene Bytestream kann nicht interpretiert werden, da der Stream nicht vollständig ist.");
        }

        #endregion

        #region Properties

        internal Byte Address => _address;

        internal UsbEndpointDirection Direction => _direction;

        internal UsbTransferType UsbTransferType => _usbTransferType;

        internal UInt16 MaxPacketSize => _maxPacketSize;

        internal Byte PollingInterval => _pollingInterval;

        #endregion

        #region Fields

        private readonly Byte _address;
        private readonly UsbEndpointDirection _direction;
        private readonly UsbTransferType _usbTransferType;
        private readonly UInt16 _maxPacketSize;
        private readonly Byte _pollingInterval;

        #endregion
    }
}
