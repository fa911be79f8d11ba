/*
 * Task runner for the RCI protocol that owns an RciProtocolHeader. Closing it shuts down the base
 * runner first and only then closes the header and drops the reference.
 */
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.ProtocolHeader;
using log4net;
using System.Reflection;

namespace CommunicationLayer.TaskRunner
{
    internal sealed class RciTaskRunner : BaseTaskRunner
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region properties

        internal RciProtocolHeader ProtocolHeader { get; private set; }

        #endregion
        internal RciTaskRunner(RciProtocolHeader rciProtocolHeader, CommunicationEvents communicationEvents, IDeviceIdentityOnline deviceIdentity) : base(communicationEvents, deviceIdentity)
        {
            this.ProtocolHeader = rciProtocolHeader;
        }
        /// <summary>
        /// Call once: after the first call ProtocolHeader is null, so a second call would
        /// dereference null at the header close.
        /// </summary>
        internal override void Close()
        {
            base.Close();
            Log.Debug("RciTaskRunner beendet. Beende Kommunikation.");

            // The header is closed after base.Close() has stopped the runner, matching the order
            // of the two log messages.
            this.ProtocolHeader.Close();
            this.ProtocolHeader = null;
            Log.Debug("Kommunikation beendet.");
        }

    }
}
