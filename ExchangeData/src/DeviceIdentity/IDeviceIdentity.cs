/*
 * Describes an identified device: its id, serial number, firmware and parameter versions, group
 * and device name, connection and protocol, the identity data keyed by DataName and the logs it
 * supports. Most members can be set, and an identity must be disposed.
 */
using System;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;

namespace ExchangeData.DeviceIdentity
{
    public interface IDeviceIdentity : IDisposable
    {
        string Id { get; }

        int FirmwareVersion { get; }

        IDirectoryProcessor DirectoryProcessor { get; set; }

        bool NoSupportOfHigherVersions { get; set; }

        /// <summary>
        /// ConnectionType and ProtocolType are flags enums, so one value can combine several bits.
        /// </summary>
        ConnectionType ConnectionType { get; set; }

        IEnumerable<BaseLog> SupportedLogs { get; }

        DeviceGroupName GroupName { get; set; }
        DeviceName DeviceName { get; set; }

        string DeviceNameExtern { get; set; }

        Dictionary<DataName, Objects.Data> IdentityData { get; set; }


        ProtocolType ProtocolType { get; set; }


        string SerialNumber { get; }


        string Source { get; }

        /// <summary>
        /// Größe des Telegrammbuffers des Datenträgers
        /// </summary>
        uint MaxPacketSize { get; set; }

        int ParameterSetupFlags { get; set; }

        int ParameterVersion { get; }

        bool CommunicationIsAllowed { get; set; }

    }
}
