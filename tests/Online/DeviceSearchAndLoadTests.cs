using System.Linq;
using DomainModel;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// J5 and J6 against the device stand-in: the search finds it on the network and over USB, and
    /// the found identity is loaded into a model holding the device's values.
    /// </summary>
    public class DeviceSearchAndLoadTests
    {
        [Fact]
        public void SearchFindsTheDeviceOnTheNetworkAndOverUsb()
        {
            using (var standIn = new RunningStandIn(usb: true))
            {
                var devices = RunningStandIn.Search(ConnectionType.Wlan, ConnectionType.Usb);

                Assert.NotNull(devices);
                var network = devices.Single(identity => identity.ConnectionType == ConnectionType.Wlan);
                Assert.Equal("127.0.0.1", network.Source);
                var usb = devices.Single(identity => identity.ConnectionType == ConnectionType.Usb);
                foreach (var identity in new[] { network, usb })
                {
                    Assert.Equal("TREND3", identity.Id);
                    Assert.Equal(standIn.Device.SerialNumber, identity.SerialNumber);
                    Assert.Equal(200, identity.FirmwareVersion);
                    Assert.Equal(2003, identity.ParameterVersion);
                    Assert.False(identity.Communication.Closed);
                }
            }
        }

        [Fact]
        public void FoundNetworkDeviceLoadsWithItsIdentityAndParameters()
        {
            using (var standIn = new RunningStandIn())
            {
                var identity = RunningStandIn.SearchOnNetwork();

                var model = RunningStandIn.Load(identity);

                Assert.NotNull(model);
                // The announced identity is completed by the one read from the device.
                Assert.Equal("TREND3", ((ITlvDeviceIdentity)model.DeviceIdentity).DistributionName);
                Assert.Equal(standIn.Device.SerialNumber, model.DeviceIdentity.SerialNumber);
                // The stand-in starts from the factory values of its table: 10 hPa inspiration pressure.
                Assert.Equal(1000, ((IntData)model.GetParameterData(DataName.Set1InspirationPressure)).Value);
            }
        }

        [Fact]
        public void LaviLoadsWithTheRulesOfItsTable()
        {
            using (new RunningStandIn(identity: device =>
            {
                device.Model = "LAVI";
                device.SerialNumber = "CDA1234567";
                device.FirmwareVersion = 1009;
                device.SetupFlags = 1;
            }))
            {
                var model = RunningStandIn.Load(RunningStandIn.SearchOnNetwork());

                // The table's dependency rules find every parameter they name, and the first read initialises the model.
                Assert.NotNull(model);
                Assert.Equal(DeviceGroupName.Lavi, model.DeviceIdentity.GroupName);
            }
        }
    }
}
