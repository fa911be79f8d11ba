/*
 * Names the four USB transfer types, numbered 0 to 3 as in USB endpoint descriptors.
 */
namespace CommunicationLayer.Connection.Usb
{
    internal enum UsbTransferType
    {
        Control = 0,
        Isochronous = 1,
        Bulk = 2,
        Interrupt = 3
    }
}
