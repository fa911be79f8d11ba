/*
 * Probes a connection for an RCI device by sending a device identity read and judging the reply by
 * its length and name field. A 64-byte reply is a candidate. If its name reads "UPDATER", it is
 * kept only when updaters are requested, and two more reads are appended first. An accepted reply
 * becomes an online identity wired to a Communication whose task runner reuses the probing header.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Connection;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.TaskRunner;
using ExchangeData.DeviceIdentity;
using ExchangeData.Objects;
using TaldaLix;
using log4net;

namespace CommunicationLayer.DeviceSearch
{
    internal sealed class RciDetectDevice : BaseDeviceDetection
    {
        internal override IDeviceIdentityOnline DetectDevice(BaseConnection baseConnection)
        {
            // The base-class entry point never reports updaters.
            return DetectDevice(baseConnection, false);
        }

        internal IDeviceIdentityOnline DetectDevice(BaseConnection baseConnection, bool findRciUpdateDevices)
        {
            // The header built here is reused by the task runner, so later traffic runs over the
            // same connection and timeout.
            var rci = new RciProtocolHeader(baseConnection, new TimeSpan(0, 0, 0, 0, 600), true);
            var rciDeviceIdentityResult =
                rci.Interact(null, RciCommandFactory.GetRciCommand(CommandName.DeviceIdentityRead, ProtocolType.Rci),
                    0, waitTime: 500);
            //Ist RCI Updater
            if (rciDeviceIdentityResult.ToByteArray().Length == 64)
            {
                // The name is taken from the first 29 bytes, read up to a null and with trailing
                // spaces trimmed.
                if (rciDeviceIdentityResult.ToByteArray().NullTerminatedAsciiBytesToString(0, 29).TrimEnd() == "UPDATER")
                {
                    if (findRciUpdateDevices)
                    {
                        rciDeviceIdentityResult.AddRange(rci.Interact(null, RciCommandFactory.GetRciCommand(
                            CommandName.DeviceIdentityRead, ProtocolType.Rci), 1, waitTime: 500));
                        rciDeviceIdentityResult.AddRange(rci.Interact(null, RciCommandFactory.GetRciCommand(
                            CommandName.DeviceIdentityRead, ProtocolType.Rci), 2, waitTime: 500));
                    }
                }
                // An updater counts only when asked for; its identity is then the 131 bytes read.
                if (findRciUpdateDevices || rciDeviceIdentityResult.ToByteArray().NullTerminatedAsciiBytesToString(0, 29).TrimEnd() != "UPDATER")
                {
                    var rciResult = rciDeviceIdentityResult.ToByteArray();

                    //Ist RCI gültiges Gerät
                    if ((rciResult.Length == 64 || rciResult.Length == 131))
                    {
                        var rciDeviceIdentity = new RciDeviceIdentityOnline(rciResult,
                            baseConnection.Source, ProtocolType.Rci, baseConnection.Type);

                        var communicationEvents = new CommunicationEvents();
                        var communication = new Communication(new RciTaskRunner(rci, communicationEvents, rciDeviceIdentity),
                            rciDeviceIdentity, communicationEvents, StartConnectionCheck.True);
                        // Linking back before returning gives the caller an identity that can talk
                        // to the device at once.
                        rciDeviceIdentity.Communication = communication;
                        return rciDeviceIdentity;
                    }
                }
            }
            // Reached when the first reply is not 64 bytes, an updater was not asked for, or the
            // combined length fails the check.
            return null;
        }
    }
}
