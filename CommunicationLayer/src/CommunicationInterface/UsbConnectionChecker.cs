using CommunicationLayer.TaskRunner;

using USBIOCOMLib;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// Provides a mechanism for checking the status of a usb communication. 
    /// </summary>
    internal class UsbConnectionChecker : ConnectionChecker
    {
        /// <summary>
        ///  Instance variable to deal with legacy USB Reader
        /// </summary>
        private USBIOInterface3Class _usbPnPNotification;

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        /// <param name="taskRunner">The task runner.</param>
        /// <param name="communicationEvents">The communication events which is used to generate events.</param>
        /// <param name="communication">The communication which is connected to device.</param>
        public UsbConnectionChecker(BaseTaskRunner taskRunner, CommunicationEvents communicationEvents, Communication communication)
            : base(taskRunner, communicationEvents, communication)
        {
        }
    }
}
