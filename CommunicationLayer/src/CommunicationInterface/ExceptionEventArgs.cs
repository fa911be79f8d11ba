using System;

namespace CommunicationLayer.CommunicationInterface
{
    public sealed class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            // Stored unchecked, so subscribers may receive a null Exception.
            _exception = exception;
        }

        public Exception Exception => _exception;

        private readonly Exception _exception;
    }
}
