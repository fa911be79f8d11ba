/*
 * Identifies TLV devices in two ways. The first DetectDevice talks to a live connection: it builds
 * a TLV transmission suited to the connection type and requests the device identity. On an answer
 * it wraps that identity in a TlvDeviceIdentityOnline and attaches a Communication whose
 * connection check is started. The second DetectDevice builds an identity purely from advertised
 * key/value properties, sends nothing, and attaches a Communication over TCP/IP whose connection
 * check is not started. Both return null when no usable identity results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Connection;
using CommunicationLayer.Connection.Rs232;
using CommunicationLayer.Connection.TcpIp;
using CommunicationLayer.Connection.Usb;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.TaskRunner;
using CommunicationLayer.TlvTransport;
using CommunicationLayer.TransmissionLayer;
using ExchangeData.DeviceIdentity;
using ExchangeData.TLV;
using log4net;
using TLV;

namespace CommunicationLayer.DeviceSearch
{
    internal sealed class TlvDeviceDetection : BaseDeviceDetection
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        internal override IDeviceIdentityOnline DetectDevice(BaseConnection baseConnection)
        {
            //get serial rs232 connection
            (baseConnection as Rs232Connection)?.SetBaudrate115200();

            // RS232 links are switched to 115200 baud first; the transmission class then depends
            // on the connection type, and USB gets the two extra true arguments.
            BaseTransmission tlvTransmission = null;
            if (baseConnection is Rs232Connection)
                tlvTransmission = new Rs232TlvTransmission(baseConnection);
            else if (baseConnection is UsbConnection)
                tlvTransmission = new TlvTransmission(baseConnection, true, true);
            else if (baseConnection is TcpIpConnection)
                tlvTransmission = new TlvTransmission(baseConnection);

            var tlvTransporter = new TlvTransporter(tlvTransmission);

            Log.Debug($"# # # DeviceSearcher ließt die Geräteidentität vom Gerät. TLV-Command-Tag: {TlvTag.DeviceIdentityRead} {(ushort) TlvTag.DeviceIdentityRead:X4} # # #");
            var transportEvent = tlvTransporter.Send(new TlvCommand((ushort) TlvTag.DeviceIdentityRead));

            // If the first request makes the transporter report a switch to protocol version 1,
            // the request is sent once more under that version, and only the second reply is
            // evaluated.
            if (transportEvent is TlvTransportProtocolChangedEventArgs changedEvent
                && changedEvent.Value == ProtocolVersion.V1)
            {
                Log.Debug($"# # # DeviceSearcher ließt die Geräteidentität mit Protokollversion 1 erneut vom Gerät. TLV-Command-Tag: {TlvTag.DeviceIdentityRead} {(ushort) TlvTag.DeviceIdentityRead:X4} # # #");
                transportEvent = tlvTransporter.Send(new TlvCommand((ushort) TlvTag.DeviceIdentityRead));
            }

            // Only a TlvTransportEventArgs counts as an answer; any other event, including a
            // second protocol change, yields null.
            if (transportEvent is TlvTransportEventArgs transportEventArgs)
            {
                // USB sources get a "USB " prefix in the identity's source text, and the
                // transporter's current protocol version is recorded in the identity.
                var tlvDeviceIdentity = new TlvDeviceIdentityOnline(transportEventArgs.Value as TlvCommand,
                    (baseConnection is UsbConnection)
                        ? "USB " + baseConnection.Source
                        : baseConnection.Source,
                    ProtocolType.Tlv, baseConnection.Type, tlvTransporter.TranspProtocolVersion);

                // Verification runs before the Communication is attached; the identity and its
                // Communication then reference each other.
                DeviceIdentityDefinitions.VerifyDeviceIdentity(tlvDeviceIdentity);
                var communicationEvents = new CommunicationEvents();
                var communication = new Communication(new TlvTaskRunner(tlvTransporter, communicationEvents, tlvDeviceIdentity), tlvDeviceIdentity, communicationEvents, StartConnectionCheck.True);
                tlvDeviceIdentity.Communication = communication;
                return tlvDeviceIdentity;
            }

            Log.Debug("Kein Gerät gefunden/erkannt. Schließe die aktuelle Verbindung.");
            return null;
        }

        internal IDeviceIdentityOnline DetectDevice(string source, ConnectionType connectionType, IReadOnlyDictionary<string, string> properties)
        {
            // Only CrestronAdvertising entries with a non-empty source are handled; anything else
            // falls through to the warning and null.
            if (!string.IsNullOrEmpty(source) && connectionType == ConnectionType.CrestronAdvertising)
            {
                properties.TryGetValue("Model", out string model);
                properties.TryGetValue("SerialNumber", out string serialNumber);
                properties.TryGetValue("Type", out string type);
                properties.TryGetValue("Room", out string room);
                properties.TryGetValue("Bed", out string bed);

                // Missing or unparsable numbers become 0. Port is matched case-sensitively, while
                // the version and Socket keys ignore case. Dots, and for the software version also
                // the letter C, are removed before parsing, so "1.05" becomes 105 and "2.1"
                // becomes 21.
                int.TryParse(properties.FirstOrDefault(p => p.Key.Equals("Port")).Value, out int port);
                int.TryParse(properties.FirstOrDefault(p => p.Key.Equals("SoftwareVersion", StringComparison.CurrentCultureIgnoreCase)).Value?.Replace(".", string.Empty).Replace("C", string.Empty), out int softwareVersion);
                int.TryParse(properties.FirstOrDefault(p => p.Key.Equals("ParameterVersion", StringComparison.CurrentCultureIgnoreCase)).Value?.Replace(".", string.Empty), out int parameterVersion);
                // Socket is true only when the advertised value equals the text of
                // TcpIpConnectionState.ConnectedState; a missing key gives false.
                var socket = properties.FirstOrDefault(p => p.Key.Equals("Socket", StringComparison.CurrentCultureIgnoreCase)).Value?.Equals(TcpIpConnectionState.ConnectedState.ToString()) == true;
                
                if (!string.IsNullOrEmpty(model) && !string.IsNullOrEmpty(serialNumber))
                {
                    // Every occurrence of ".local" is removed from the serial number.
                    serialNumber = serialNumber.Replace(".local", string.Empty);

                    model = model.ToUpperInvariant();

                    var ethernetOverUsb = false;
                    // A source whose first three characters are "169", such as a 169.254.x.x
                    // link-local address, marks the device as reached over Ethernet over USB.
                    if (!string.IsNullOrWhiteSpace(source) && source.Length >= 3)
                    {
                        ethernetOverUsb = source.Substring(0, 3) == "169";
                    }

                    var tlvDeviceIdentity = new TlvDeviceIdentityOnline(model, type, serialNumber, softwareVersion, parameterVersion, source, ProtocolType.Tlv, connectionType, socket)
                    {
                        RoomNumber = room,
                        BedNumber = bed,
                        IsEthernetOverUsb = ethernetOverUsb,
                    };

                    // A port of 0, whether advertised or left by a failed parse, falls back to
                    // 6543.
                    var tlvTransmission = new TlvTransmission(new TcpIpConnection(source, port != default(int) ? port : 6543));

                    var tlvTransporter1 = new TlvTransporter(tlvTransmission);

                    var communicationEvents = new CommunicationEvents();
                    var communication = new Communication(new TlvTaskRunner(tlvTransporter1, communicationEvents, tlvDeviceIdentity), tlvDeviceIdentity, communicationEvents, StartConnectionCheck.False);
                    tlvDeviceIdentity.Communication = communication;

                    DeviceIdentityDefinitions.VerifyDeviceIdentity(tlvDeviceIdentity);

                    // Only identities whose Id after verification is TREND3 or LAVI, ignoring
                    // case, are returned; any other identity is dropped together with the
                    // Communication built for it and ends at the warning below.
                    if (tlvDeviceIdentity.Id.Equals("TREND3", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return tlvDeviceIdentity;
                    }

                    if (tlvDeviceIdentity.Id.Equals("LAVI", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return tlvDeviceIdentity;
                    }
                }
            }

            Log.Warn("Es konnte von der Quelle " + source + " kein gültiges Quateno Gerät ausgelesen werden.");
            return null;
        }
    }
}
