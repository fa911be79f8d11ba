/*
 * Reports the result of sending a data package, as used by the FinishSent event. It pairs an error
 * code with the short package id, and both are fixed at construction.
 */
using System;

namespace CommunicationLayer.TransmissionLayer
{
    internal sealed class TransmissionResultEventArgs : EventArgs
    {
        private TransmissionErrorCode _transmissionErrorCode;
        private short _dataPackageId;

        internal TransmissionResultEventArgs(TransmissionErrorCode transmissionErrorCode, short dataPackageId)
        {
            _transmissionErrorCode = transmissionErrorCode;
            _dataPackageId = dataPackageId;
        }

        internal short DataPackageId
        {
            get { return _dataPackageId; }
        }

        internal TransmissionErrorCode TransmissionErrorCode
        {
            get { return _transmissionErrorCode; }
        }
    }
}
