using System.Collections.Generic;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;
using TaldaLix;
using USBIOCOMLib;

namespace CommunicationLayer.Connection.Usb
{
    /// <summary>
    /// Beinhaltet die USB-Konstanten, um ein USB-Gerät im USB-Treiber auszulesen zu können
    /// </summary>
    public static class UsbDetectFunctions
    {
        #region USB-Konstanten

        /// <summary>
        /// Klassen-GUID des USB-Treibers zur Aufzählung der Geräte
        /// </summary>
        internal const string ClassGuid = "{B6F13F3F-47AC-4d3c-9075-82A4399CAD71}";

        /// <summary>
        /// USB-Vendor-Id
        /// </summary>
        private const int QuatenoVendorId = 5418; //entspricht 0x152A

        #endregion USB-Konstanten

        #region Öffentliche Funktionen

        /// <summary>
        /// Durchsucht die USB-Geräte und gibt die OK-Geräte zurück
        /// </summary>
        /// <returns>Aufzählung der OK-Geräte</returns>
        public static List<ushort> GetDevicePorts()
        {
            var tempUsbInterface = new USBIOInterface3Class();
            // Only the count is used; ports are returned as indices 0 to count-1 without checking
            // vendor or product.
            tempUsbInterface.EnumerateDevices(ClassGuid, out int numberOfDevices);

            var availablePortsList = new List<ushort>();
            //Zählen Sie die Anzahl der verfügbaren USB-Ports in Ihrem USB-Root-Hub
            for (ushort i = 0; i < numberOfDevices; i++)
            {
                availablePortsList.Add(i);
            }

            return availablePortsList;
        }

        #endregion Öffentliche Funktionen

        #region Interne Funktionen

        /// <summary>
        /// Prüft, ob die erfassten DeviceId und die VendorId richtig sind
        /// </summary>
        /// <returns>Die Daten sind gültig / nicht gültig</returns>
        internal static bool CheckDescriptionIds(UsbDeviceDescriptor deviceDescriptor)
        {
            // A device is accepted only with a valid descriptor, the expected vendor id and a
            // product id defined in UsbQuatenoProductId.
            if (deviceDescriptor != null && deviceDescriptor.ValidDescription &&
                deviceDescriptor.VendorId == QuatenoVendorId &&
                typeof(UsbQuatenoProductId).IsEnumDefined(deviceDescriptor.ProductId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Auslesen des Gerätedeskriptors
        /// </summary>
        /// <param name="deviceNumber">GerätePortNummer</param>
        /// <returns></returns>
        internal static UsbDeviceDescriptor GetDeviceDescriptor(int deviceNumber)
        {
            try
            {
                var tempUsbInterface = new USBIOInterface3Class();
                // Each descriptor read opens its own driver instance for the given device index.
                tempUsbInterface.OpenDevice(deviceNumber, out int tempResult);
                if (tempResult != 0)
                {
                    throw new ConnectionException(Resources.UsbThesyconOpenDeviceFailed + " " + tempUsbInterface.ErrorText(tempResult));
                }

                int bufferSize = 4096;
                System.Array buffer = new byte[bufferSize];
                // bufferSize is passed in as capacity and comes back as the number of bytes
                // actually written, so the range below trims the unused tail.
                tempUsbInterface.GetDeviceDescriptor(ref buffer, ref bufferSize, out tempResult);
                if (tempResult != 0)
                {
                    throw new ConnectionException(Resources.UsbThesyconGetDeviceDescriptorFailed + " " + tempUsbInterface.ErrorText(tempResult));
                }
                var deviceDescriptor = new UsbDeviceDescriptor(((byte[])buffer).GetRange(0, bufferSize), tempUsbInterface.DevicePathName);

                var configurationDescriptors = new List<UsbConfigurationDescriptor>();
                // One configuration descriptor is read per configuration the device reports, each
                // by its index.
                for (byte i = 0; i < deviceDescriptor.NumberOfConfigurations; i++)
                {
                    configurationDescriptors.Add(GetConfigurationDescriptor(deviceNumber, i));
                }
                deviceDescriptor.ConfigurationDescriptors = configurationDescriptors;
                return deviceDescriptor;
            }
            catch (ConnectionException)
            {
                // ConnectionExceptions pass through unchanged; only other errors are wrapped.
                throw;
            }
            catch (System.Exception ex)
            {
                throw new ConnectionException(Resources.UsbGetDeviceDescriptorFailed, ex);
            }
        }

        /// <summary>
        /// Auslesen des Konfigurationsdeskriptors
        /// </summary>
        /// <param name="deviceNumber">GerätePortNummer</param>
        /// <param name="configDescriptorIndex">Index des Configuration-Deskriptors. Bisher unterstützt das Device nur einen Configuration-Deskriptor, dieser hat den Index 0.</param>
        /// <returns></returns>
        private static UsbConfigurationDescriptor GetConfigurationDescriptor(int deviceNumber, byte configDescriptorIndex)
        {
            try
            {
                var tempUsbInterface = new USBIOInterface3Class();
                tempUsbInterface.OpenDevice(deviceNumber, out int tempResult);
                if (tempResult != 0)
                {
                    throw new ConnectionException(Resources.UsbThesyconOpenDeviceFailed + " " + tempUsbInterface.ErrorText(tempResult));
                }
                int bufferSize = 4096;
                System.Array buffer = new byte[bufferSize];
                // Same capacity-in, length-out handling as for the device descriptor; the parser
                // then checks the trimmed bytes.
                tempUsbInterface.GetConfigurationDescriptor(ref buffer, ref bufferSize, configDescriptorIndex, out tempResult);
                if (tempResult != 0)
                {
                    throw new ConnectionException(Resources.UsbThesyconGetConfigurationDescriptorFailed + " " + tempUsbInterface.ErrorText(tempResult));
                }
                return new UsbConfigurationDescriptor(((byte[])buffer).GetRange(0, bufferSize));
            }
            catch (ConnectionException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new ConnectionException(Resources.UsbGetConfigurationDescriptorFailed, ex);
            }
        }

        #endregion Interne Funktionen
    }
}
