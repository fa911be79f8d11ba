/*
 * Checks that a network device is detected from its announcement, and that the device searcher
 * keeps its list of used devices correct. The first test passes an announcement's key-value pairs
 * to TLV detection and checks the identity it returns. The other two tests seed the shared
 * searcher singleton's UsedDevices, remove entries and check what is left. Because the searcher is
 * shared, each of these two tests resets its list to empty in a finally block, and the first of
 * them also puts back the connection types it changed.
 */
using System.Collections.Generic;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.DeviceSearch;
using ExchangeData.DeviceIdentity;
using Xunit;

namespace Tests.CommunicationLayer
{
    /// <summary>
    /// The device search's list of devices: network devices detected from their announcement, and
    /// devices removed from the list when their connection is lost.
    /// </summary>
    public class DeviceSearchTests
    {
        [Fact]
        public void AnnouncedDeviceWithoutSocketStateIsDetectedAsFree()
        {
            // The announcement has no key for the socket state, which is the case the test name
            // covers. The version text "2.00" is expected to come back as the number 200.
            var properties = new Dictionary<string, string>
            {
                { "Manufacturer", "Quateno" }, { "Model", "TREND3" }, { "SerialNumber", "DDA1234567" }, { "Type", "TREND3" },
                { "SoftwareVersion", "2.00" }, { "ParameterVersion", "2003" },
            };

            // The address and connection type are passed in directly, so nothing is scanned. The
            // identity owns a communication, which the finally block closes even when an assertion
            // fails.
            var identity = new TlvDeviceDetection().DetectDevice("127.0.0.1", ConnectionType.Wlan, properties);
            try
            {
                Assert.NotNull(identity);
                Assert.Equal("DDA1234567", identity.SerialNumber);
                Assert.Equal(200, identity.FirmwareVersion);
                Assert.False(identity.IsConnectionOccupied);
            }
            finally
            {
                identity?.Communication.Close();
            }
        }

        [Fact]
        public void TwoDevicesLostBeforeTheNextSearchAreBothRemoved()
        {
            var searcher = DeviceSearcher.GetInstance();
            Tests.easySET.EasySetFixture.ForgetClosedWindows(searcher);
            // While a search runs the one-shot search only returns the list; no search runs here.
            searcher.Stop();
            var first = new TlvDeviceIdentityOnline("TREND3", "TREND3", "DDA1234567", 200, 2003, "127.0.0.1", ProtocolType.Tlv, ConnectionType.Wlan);
            var second = new TlvDeviceIdentityOnline("TREND3", "TREND3", "DDA7654321", 200, 2003, "127.0.0.2", ProtocolType.Tlv, ConnectionType.Wlan);
            // Kept so the finally block can put back the searcher's connection types for later
            // tests.
            var connectionTypes = searcher.SearchConnectionTypes;
            searcher.UsedDevices = new List<IDeviceIdentityOnline> { first, second };
            // No USB device is offered to the driver stand-in, so the one-shot search finds nothing new.
            searcher.SearchConnectionTypes = ConnectionType.Usb;
            try
            {
                // Both removals are requested before any search runs. The following one-shot
                // search must apply both of them, not only the last one.
                searcher.RemoveIdentity(first);
                searcher.RemoveIdentity(second);

                searcher.GetAvailableDevices();

                Assert.Empty(searcher.UsedDevices);
            }
            finally
            {
                searcher.SearchConnectionTypes = connectionTypes;
                // The list is reset to empty rather than restored, so the singleton carries no
                // identities into later tests.
                searcher.UsedDevices = new List<IDeviceIdentityOnline>();
            }
        }

        [Fact]
        public void DevicesRemovedWhileTheListIsWalkedLeaveTheWalkWhole()
        {
            var searcher = DeviceSearcher.GetInstance();
            Tests.easySET.EasySetFixture.ForgetClosedWindows(searcher);
            searcher.Stop();
            var devices = new List<IDeviceIdentityOnline>
            {
                new TlvDeviceIdentityOnline("TREND3", "TREND3", "DDA1234567", 200, 2003, "127.0.0.1", ProtocolType.Tlv, ConnectionType.Wlan),
                new TlvDeviceIdentityOnline("TREND3", "TREND3", "DDA7654321", 200, 2003, "127.0.0.2", ProtocolType.Tlv, ConnectionType.Wlan),
                new TlvDeviceIdentityOnline("TREND3", "TREND3", "DDA1111111", 200, 2003, "127.0.0.3", ProtocolType.Tlv, ConnectionType.Wlan),
            };
            // The searcher gets a copy, so its removals leave the devices list intact for
            // comparing the order.
            searcher.UsedDevices = new List<IDeviceIdentityOnline>(devices);
            try
            {
                var walked = new List<IDeviceIdentityOnline>();
                // Each removal asked for applies the one asked for before it.
                foreach (var identity in searcher.UsedDevices)
                {
                    walked.Add(identity);
                    searcher.RemoveIdentity(identity);
                }

                // All three devices must be visited in their order: removing entries during the
                // foreach must neither throw on a changed collection nor skip an entry.
                Assert.Equal(devices, walked);
            }
            finally
            {
                searcher.UsedDevices = new List<IDeviceIdentityOnline>();
            }
        }
    }
}
