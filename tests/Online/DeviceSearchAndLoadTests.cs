using System;
using System.Linq;
using System.Windows.Forms;
using DomainModel;
using easySET.Views.StartMenuViews;
using easySET.Views.StartMenuViews.DevSearchView;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using Xunit;
using static Tests.easySET.EasySetFixture;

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
        public void SelectedDeviceThatLeavesTheListIsNoLongerTheOneToLoad()
        {
            using (var standIn = new RunningStandIn(usb: true))
            {
                RunProgram(mainView =>
                {
                    var searchView = Field<DeviceSearchingView>(Field<StartMenu>(mainView, "_startMenuView"), "_curDevSearchView");
                    Func<FoundDevicePanel> usb = () => All(searchView).OfType<FoundDevicePanel>().FirstOrDefault(panel => panel.DeviceIdentity.ConnectionType == ConnectionType.Usb);
                    for (int i = 0; i < 150 && usb() == null; i++)
                    {
                        Pump(200);
                    }
                    Invoke(searchView, "On_FoundDevPanel_Clicked", usb(), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                    // The device goes away: its entry leaves the list once the connection checker misses it.
                    standIn.Device.Stop();
                    for (int i = 0; i < 300 && usb() != null; i++)
                    {
                        Pump(200);
                    }
                    Assert.Null(usb());
                    Assert.True(!Field<Control>(searchView, "_btnLoadDevice").Enabled || All(searchView).OfType<FoundDevicePanel>().Any(panel => panel.IsSelected));
                });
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
