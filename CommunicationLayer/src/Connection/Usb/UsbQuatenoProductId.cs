namespace CommunicationLayer.Connection.Usb
{
    enum UsbQuatenoProductId : ushort
    {
        /// <summary>
        /// These IDs are matched against the USB product ID.
        /// </summary>
        TRENDvent = 0x82D0,       // Product Id of TREND.vent.
        TLVDevice = 0x82D1        // Product Id of TLV device.
    }
}
