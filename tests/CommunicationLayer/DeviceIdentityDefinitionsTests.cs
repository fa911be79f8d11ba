/*
 * Checks DeviceIdentityDefinitions.VerifyDeviceIdentity on online TLV identities from one helper
 * that varies only model, firmware and connection type. A known model with its firmware is allowed
 * and gets its group and packet size, while firmware too low or an unknown model leaves
 * communication refused.
 */
using CommunicationLayer.DeviceIdentity;
using ExchangeData.DeviceIdentity;
using Xunit;

namespace Tests.CommunicationLayer
{
    public class DeviceIdentityDefinitionsTests
    {
        /// <summary>
        /// connectionType defaults to TcpIp, and no test here passes another value.
        /// </summary>
        private static TlvDeviceIdentityOnline Identity(string model, int firmware, ConnectionType connectionType = ConnectionType.TcpIp)
        {
            // The model string fills both of the first two constructor arguments; all other values
            // are the same for every case.
            return new TlvDeviceIdentityOnline(model, model, "DDA1234567", firmware, 2003, "127.0.0.1", ProtocolType.Tlv, connectionType);
        }

        [Fact]
        public void KnownDeviceIsAccepted()
        {
            var identity = Identity("TREND3", 200);

            DeviceIdentityDefinitions.VerifyDeviceIdentity(identity);

            Assert.True(identity.CommunicationIsAllowed);
            Assert.Equal(DeviceGroupName.Trend3, identity.GroupName);
            Assert.Equal(256u, identity.MaxPacketSize);
        }

        [Fact]
        public void FirmwareBelowTheSupportedVersionsIsRefused()
        {
            var identity = Identity("LAVI", 1008);

            DeviceIdentityDefinitions.VerifyDeviceIdentity(identity);

            Assert.False(identity.CommunicationIsAllowed);
        }

        [Fact]
        public void UnknownDeviceIsRefused()
        {
            var identity = Identity("UNKNOWN", 5000);

            DeviceIdentityDefinitions.VerifyDeviceIdentity(identity);

            Assert.False(identity.CommunicationIsAllowed);
        }
    }
}
