using System;
using System.Collections.Generic;
using TaldaLix;

namespace CommunicationLayer.Connection.Usb
{
    /// <summary>
    /// Parses the 18-byte standard USB device descriptor from a raw byte stream, reading every
    /// field at a fixed offset.
    /// </summary>
    internal sealed class UsbDeviceDescriptor
    {
        #region Constants

        private const UInt16 LengthIndex = 0x0000;
        private const UInt16 LengthSize = 1;
        private const UInt16 DescriptorTypeIndex = 0x0001;
        private const UInt16 DescriptorTypeSize = 1;
        private const UInt16 BcdUsbIndex = 0x0002;
        private const UInt16 BcdUsbSize = 2;
        private const UInt16 DeviceClassIndex = 0x004;
        private const UInt16 DeviceClassSize = 1;
        private const UInt16 DeviceSubClassIndex = 0x005;
        private const UInt16 DeviceSubClassSize = 1;
        private const UInt16 DeviceProtocolIndex = 0x0006;
        private const UInt16 DeviceProtocolSize = 1;
        private const UInt16 MaxPacketSizeIndex = 0x0007;
        private const UInt16 MaxPacketSizeSize = 1;
        private const UInt16 VendorIdIndex = 0x0008;
        private const UInt16 VendorIdSize = 0x0002;
        private const UInt16 ProductIdIndex = 0x000A;
        private const UInt16 ProductIdSize = 0x0002;
        private const UInt16 BcdDeviceIndex = 0x0000C;
        private const UInt16 BcdDeviceSize = 0x0002;
        private const UInt16 ManufacturerStringDesIndexIndex = 0x000E;
        private const UInt16 ManufacturerStringDesIndexSize = 1;
        private const UInt16 ProductStringDesIndexIndex = 0x000F;
        private const UInt16 ProductStringDesSize = 1;
        private const UInt16 SerialNumberStringDesIndexIndex = 0x0010;
        private const UInt16 SerialNumberStringDesIndexSize = 1;
        private const UInt16 NumOfConfigurationsIndex = 0x0011;
        private const UInt16 NumOfConfigurationsSize = 1;
        /// <summary>
        /// Standard device descriptor size; a null or shorter stream marks the description invalid.
        /// </summary>
        private const UInt16 UsbDeviceDescriptionLength = 0x012;//18

        #endregion

        #region Properties

        internal UInt16 Length { get; private set; }
        internal UInt16 DescriptorType { get; private set; }
        internal UInt16 BcdUsb { get; private set; }
        internal UInt16 DeviceClass { get; private set; }
        internal UInt16 DeviceSubClass { get; private set; }
        internal UInt16 DeviceProtocol { get; private set; }
        internal UInt16 MaxPacketSize { get; private set; }
        internal UInt16 VendorId { get; private set; }
        internal UInt16 ProductId { get; private set; }
        internal UInt16 BcdDevice { get; private set; }
        internal UInt16 ManufacturerStringDescriptionIndex { get; private set; }
        internal UInt16 ProductStringDescriptionIndex { get; private set; }
        internal UInt16 SerialNumberStringDescriptionIndex { get; private set; }
        internal UInt16 NumberOfConfigurations { get; private set; }
        internal string Path { get; private set; }
        internal bool ValidDescription { get; private set; }
        /// <summary>
        /// The only publicly settable property: configuration descriptors are attached after
        /// construction, and the constructor leaves this null.
        /// </summary>
        internal List<UsbConfigurationDescriptor> ConfigurationDescriptors { get; set; }

        #endregion

        #region Constructor

        internal UsbDeviceDescriptor(byte[] deviceDescriptionByteStream, string path)
        {
            // ValidDescription only reflects null or short input. Parsing continues regardless,
            // and any field past the end of the stream comes out as 0.
            ValidDescription = deviceDescriptionByteStream != null && deviceDescriptionByteStream.Length >= UsbDeviceDescriptionLength;
            Length = GetCodeFromByteStream(deviceDescriptionByteStream, LengthIndex, LengthSize);
            DescriptorType = GetCodeFromByteStream(deviceDescriptionByteStream, DescriptorTypeIndex, DescriptorTypeSize);
            BcdUsb = GetCodeFromByteStream(deviceDescriptionByteStream, BcdUsbIndex, BcdUsbSize);
            DeviceClass = GetCodeFromByteStream(deviceDescriptionByteStream, DeviceClassIndex, DeviceClassSize);
            DeviceSubClass = GetCodeFromByteStream(deviceDescriptionByteStream, DeviceSubClassIndex, DeviceSubClassSize);
            DeviceProtocol = GetCodeFromByteStream(deviceDescriptionByteStream, DeviceProtocolIndex, DeviceProtocolSize);
            MaxPacketSize = GetCodeFromByteStream(deviceDescriptionByteStream, MaxPacketSizeIndex, MaxPacketSizeSize);
            VendorId = GetCodeFromByteStream(deviceDescriptionByteStream, VendorIdIndex, VendorIdSize);
            ProductId = GetCodeFromByteStream(deviceDescriptionByteStream, ProductIdIndex, ProductIdSize);
            BcdDevice = GetCodeFromByteStream(deviceDescriptionByteStream, BcdDeviceIndex, BcdDeviceSize);
            ManufacturerStringDescriptionIndex = GetCodeFromByteStream(deviceDescriptionByteStream, ManufacturerStringDesIndexIndex, ManufacturerStringDesIndexSize);
            ProductStringDescriptionIndex = GetCodeFromByteStream(deviceDescriptionByteStream, ProductStringDesIndexIndex, ProductStringDesSize);
            SerialNumberStringDescriptionIndex = GetCodeFromByteStream(deviceDescriptionByteStream, SerialNumberStringDesIndexIndex, SerialNumberStringDesIndexSize);
            NumberOfConfigurations = GetCodeFromByteStream(deviceDescriptionByteStream, NumOfConfigurationsIndex, NumOfConfigurationsSize);
            Path = path;
        }

        #endregion

        #region Helper

        /// <summary>
        /// Reads a one- or two-byte field at index. Returns 0 for a null stream, a size other than
        /// 1 or 2, or a range past the end, so a 0 can also mean missing data.
        /// </summary>
        private static UInt16 GetCodeFromByteStream(byte[] byteStream, UInt16 index, UInt16 size)
        {
            // index + size is computed as int, so it cannot wrap around for UInt16 arguments.
            if ((byteStream == null) || (size == 0) || (size > 2) || (byteStream.Length < index + size))
                return 0;

            if (size == 1)
                return byteStream[index];

            if (size == 2)
                return BitConverter.ToUInt16(byteStream.GetRange(index, size), 0);
            return 0;
        }
    #endregion
    }
}
