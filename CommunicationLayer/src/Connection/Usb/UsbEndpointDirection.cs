/*
 * Names USB endpoint directions: Out (host to device) is 0, In (device to host) is 1.
 */
namespace CommunicationLayer.Connection.Usb
{
    internal enum UsbEndpointDirection
    {
        Out = 0,
        In = 1
    }
}
