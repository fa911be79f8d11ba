/*
 * Base class for a transmission that wraps a BaseConnection and listens to its read and
 * connection-lost events. Subclasses provide sending, read handling and the received-data and
 * send-result events. Close detaches the handlers, marks the transmission closed and closes the
 * connection. It drops the connection reference unless a restart follows. Restart closes, resets
 * the same connection and attaches the handlers again, so it needs BaseConnection to be non-null.
 */
using System;
using System.Reflection;
using CommunicationLayer.Connection;
using log4net;

namespace CommunicationLayer.TransmissionLayer
{
    internal abstract class BaseTransmission
    {
        internal event EventHandler ConnectionLost;

        internal abstract event EventHandler<ReadDataEventArgs> DataReceived;

        internal abstract event EventHandler<TransmissionResultEventArgs> FinishSent;

        internal abstract void Send(byte[] data, short id);

        protected abstract void BaseConnection_Read(object sender, ReadDataEventArgs e);

        /// <summary>
        /// There is one logger for all subclasses, named after BaseTransmission, which reflection
        /// reports as the declaring type.
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public BaseConnection BaseConnection;

        protected bool IsEventHandlerRegistered;

        protected bool Closed;

        protected BaseTransmission(BaseConnection baseConnection)
        {
            BaseConnection = baseConnection;
        }

        /// <summary>
        /// Requires BaseConnection to be non-null. After a close with isRestartDue false it is
        /// null.
        /// </summary>
        internal virtual void Close(bool isRestartDue = false)
        {
            UnregisterEventHandler();
            Closed = true;
            BaseConnection.Close();
            if (!isRestartDue)
            {
                BaseConnection = null;
            }
        }

        internal virtual bool Restart()
        {
            // Passing true keeps the connection reference, which Reset on the next line needs.
            Close(true);
            BaseConnection.Reset();
            RegisterEventHandler();
            // Closed tracks whether the reset actually reopened the connection, and the same value
            // is returned.
            Closed = !BaseConnection.IsOpen;
            return BaseConnection.IsOpen;
        }

        protected virtual void RegisterEventHandler()
        {
            if (!IsEventHandlerRegistered && (BaseConnection != null))
            {
                BaseConnection.Read += BaseConnection_Read;
                BaseConnection.ConnectionLost += BaseConnection_ConnectionLost;
            }
        }

        protected virtual void UnregisterEventHandler()
        {
            if (IsEventHandlerRegistered && (BaseConnection != null))
            {
                BaseConnection.Read -= BaseConnection_Read;
                BaseConnection.ConnectionLost -= BaseConnection_ConnectionLost;
            }
        }

        private void BaseConnection_ConnectionLost(object sender, EventArgs e)
        {
            // The local copy lets the null check and the call use the same delegate. Without
            // subscribers nothing is raised.
            var handler = ConnectionLost;
            handler?.Invoke(sender, e);
        }
    }
}
