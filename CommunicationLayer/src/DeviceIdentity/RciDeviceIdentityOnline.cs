/*
 * Online form of an RCI device identity that adds the state of a live connection: the
 * Communication channel, connection and occupancy flags, protocol version, acknowledgement flag,
 * ventilation status, bed number and an ethernet-over-USB marker. The constructor that takes
 * another online identity copies only CommunicationIsAllowed from it, beyond what the base
 * constructor takes.
 */
using System.Collections.Generic;
using CommunicationLayer.CommunicationInterface;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Logs;

namespace CommunicationLayer.DeviceIdentity
{
    public class RciDeviceIdentityOnline : RciDeviceIdentity, IDeviceIdentityOnline
    {

        public RciDeviceIdentityOnline(byte[] data, string source, ProtocolType protocolType, ConnectionType connectionType) : base(data, source, protocolType, connectionType){}
        public RciDeviceIdentityOnline(byte[] data, string source, ProtocolType protocolType, ConnectionType connectionType, List<BaseLog> supportedLogs) : base(data, source, protocolType, connectionType, supportedLogs) { }
        public RciDeviceIdentityOnline(byte[] data, IDeviceIdentityOnline deviceIdentity) : base(data, deviceIdentity)
        {
            CommunicationIsAllowed = deviceIdentity.CommunicationIsAllowed;
        }

        public ProtocolVersion Rs232ProtocolVersion { get; set; }
        public bool SendAcknowledgeToDevice { get; set; }
        public bool IsConnected { get; set; }
        public bool CommunicationIsAllowed { get; set; }
        public Communication Communication { get; set; }
        public VentilationStatus VentilationStatus { get; set; }
        public bool IsConnectionOccupied { get; set; }
        public string BedNumber { get; set; }
        public bool IsEthernetOverUsb { get;set; }


        /// <summary>
        /// Communication is used without a null check, so it must be assigned before Dispose. It is
        /// released before the base data.
        /// </summary>
        public override void Dispose()
        {
            Communication.Dispose(); 
            base.Dispose();
        }
    }
}
