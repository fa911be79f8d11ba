using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.TlvTransport;
using log4net;

namespace CommunicationLayer.TaskRunner
{
    /// <summary>
    /// Task runner that also owns the TLV transporter and shuts it down on Close.
    /// </summary>
    internal sealed class TlvTaskRunner : BaseTaskRunner
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region properties

        internal TlvTransporter Transporter { get; private set; }

        #endregion
        internal TlvTaskRunner(TlvTransporter tlvTransporter, CommunicationEvents communicationEvents, IDeviceIdentityOnline deviceIdentity) : base(communicationEvents, deviceIdentity)
        {
            this.Transporter = tlvTransporter;
            // Parameter change notices the device sends on its own.
            this.Transporter.ReceivedMessageFromDevice += On_ReceivedMessageFromDevice;
        }

        /// <summary>
        /// The device is only told to start; TLV devices have no cyclic read task.
        /// </summary>
        internal override void StartRealtimeMonitoring()
        {
            AddTask(TaskCreator.GetStartRtmTask());
        }

        internal override bool Restart()
        {
            return this.Transporter.Restart();
        }

        /// <summary>
        /// Stops the base runner first, then closes the transporter. After this the transporter is null.
        /// </summary>
        internal override void Close()
        {
            base.Close();
            Log.Debug("TlvTaskRunner beendet. Beende Kommunikation.");

            this.Transporter.ReceivedMessageFromDevice -= On_ReceivedMessageFromDevice;
            this.Transporter.Close();
            this.Transporter = null;
            Log.Debug("Kommunikation beendet.");
        }

        private void On_ReceivedMessageFromDevice(object sender, TransportEventArgs e)
        {
            CommunicationEvents?.OnDeviceParameterChanged(new DeviceParameterChangedEventArgs());
        }
    }
}
