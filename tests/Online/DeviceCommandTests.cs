using System;
using System.Diagnostics;
using System.Threading;
using CommunicationLayer;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using ExchangeData.Enums;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// J21: the device commands through the Communication of the found network device, as MainView
    /// and the start menu send them, and the connection checker.
    /// </summary>
    public class DeviceCommandTests
    {
        [Fact]
        public void CommandsAreAnsweredByTheDevice()
        {
            using (var standIn = new RunningStandIn())
            {
                var identity = RunningStandIn.SearchOnNetwork();
                var communication = identity.Communication;

                // Set from the event handler on whatever thread raises the event; WaitOne blocks
                // the test thread for up to 5 s and returns false on timeout.
                var factoryReset = new ManualResetEvent(false);
                CommandSucceedEventArgs factoryResetArgs = null;
                communication.CommunicationEvents.DeviceFactoryReset += (sender, e) =>
                {
                    factoryResetArgs = e;
                    factoryReset.Set();
                };
                communication.ResetToFactorySettings();
                Assert.True(factoryReset.WaitOne(5000));
                // The event arriving is not enough: its arguments must also report that the
                // command succeeded.
                Assert.True(factoryResetArgs.CommandSucceed);

                var deleted = new ManualResetEvent(false);
                CommandSucceedEventArgs deletedArgs = null;
                communication.CommunicationEvents.DeviceDataDeleted += (sender, e) =>
                {
                    deletedArgs = e;
                    deleted.Set();
                };
                communication.DeleteDeviceMemory();
                Assert.True(deleted.WaitOne(5000));
                Assert.True(deletedArgs.CommandSucceed);

                // The ventilation state comes back through the connection checker, as MainView shows it.
                var ventilation = new AutoResetEvent(false);
                communication.CommunicationEvents.ConnectionCheckerNotified += (sender, e) =>
                {
                    if (e.Message == ConnectionCheckerMessage.ConnectionToDeviceAlive)
                    {
                        // Only alive notifications copy the reported status onto the identity;
                        // other checker messages are ignored.
                        identity.VentilationStatus = e.DeviceIdentity.VentilationStatus;
                        ventilation.Set();
                    }
                };
                communication.StartConnectionChecker();
                communication.StartVentilation();
                Assert.True(ventilation.WaitOne(10000));
                Assert.True(standIn.Device.VentilationOn);
                Assert.Equal(VentilationStatus.Running, identity.VentilationStatus);

                communication.StopVentilation();
                Assert.True(ventilation.WaitOne(10000));
                Assert.False(standIn.Device.VentilationOn);
                Assert.Equal(VentilationStatus.Stopped, identity.VentilationStatus);
            }
        }

        [Fact]
        public void RealtimeMonitoringStartsAndStops()
        {
            using (var standIn = new RunningStandIn())
            {
                var communication = RunningStandIn.SearchOnNetwork().Communication;
                // Both answer texts are watched from before the first command is sent.
                using (var answered = new LogWatch("LiveMonitoring wurde erfolgreich gestartet.", "LiveMonitoring wurde erfolgreich gestoppt."))
                {
                    communication.StartRealtimeMonitoring();
                    Assert.True(answered.Seen(0, 5000));

                    communication.StopRealtimeMonitoring();
                    Assert.True(answered.Seen(1, 5000));
                }
            }
        }

        [Fact]
        public void ConnectionCheckerReportsWhenTheDeviceStops()
        {
            using (var standIn = new RunningStandIn())
            {
                var identity = RunningStandIn.SearchOnNetwork();
                var lost = new ManualResetEvent(false);
                identity.Communication.CommunicationEvents.ConnectionLost += (sender, e) => lost.Set();
                identity.Communication.StartConnectionChecker();
                // The checker's first round reads the identity.
                Thread.Sleep(1000);
                Assert.False(lost.WaitOne(0));

                // Measures the time from the stop to the loss report; if the check fails, the
                // elapsed time is given as the assertion message.
                var stopped = Stopwatch.StartNew();
                standIn.Device.Stop();

                Assert.True(lost.WaitOne(30000));
                Assert.False(identity.IsConnected);
                Assert.True(stopped.Elapsed < TimeSpan.FromSeconds(30), stopped.Elapsed.ToString());
            }
        }
    }
}
