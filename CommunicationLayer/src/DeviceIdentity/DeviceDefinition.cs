using System.Collections.Generic;
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.DeviceIdentity
{
    /// <summary>
    /// Beschreibt, welche Firmwareversionen eines Geräts unterstützt werden und mit welchem Protokoll,
    /// welcher Gerätegruppe und welcher Paketgröße mit ihm kommuniziert wird.
    /// </summary>
    internal sealed class DeviceDefinition
    {
        internal DeviceDefinition(string id, ProtocolType protocolType, DeviceGroupName groupName, bool noSupportOfHigherVersions, uint maxPacketSize, List<int> supportedVersions)
        {
            Id = id;
            ProtocolType = protocolType;
            GroupName = groupName;
            NoSupportOfHigherVersions = noSupportOfHigherVersions;
            MaxPacketSize = maxPacketSize;
            SupportedVersions = supportedVersions;
        }

        internal string Id { get; }

        internal ProtocolType ProtocolType { get; }

        internal DeviceGroupName GroupName { get; }

        internal bool NoSupportOfHigherVersions { get; }

        internal uint MaxPacketSize { get; }

        internal List<int> SupportedVersions { get; }
    }
}
