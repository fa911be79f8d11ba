/*
 * Exercises the domain models that DomainFactory.CreateDeviceModel returns for TLV identities.
 * DomainModelTests works on models alone: value checks and refusals, a dependent alarm limit,
 * event delivery after a failing subscriber, access rights per user group and the therapy modes a
 * table offers. DomainModelEchoTests builds the transport stack by hand over a real TCP loopback
 * socket to a peer thread that answers each command. SendParameters then runs through
 * TlvTaskRunner, TlvTransporter, TlvTransmission and TcpIpConnection, and the test sees how the
 * answer's values replace the pending ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.Connection.TcpIp;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.TaskRunner;
using CommunicationLayer.TlvTransport;
using CommunicationLayer.TransmissionLayer;
using DomainModel;
using DomainModel.Exceptions;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using TLV;
using Xunit;
using ProtocolType = ExchangeData.DeviceIdentity.ProtocolType;

namespace Tests.DomainModel
{
    /// <summary>
    /// The models as DomainFactory builds them: the DravaRen plug-in model of a CARATpro with
    /// parameter version 1001 and the table model (Trend32003) of a TREND3.
    /// </summary>
    public class DomainModelTests
    {
        /// <summary>
        /// Builds the CARATpro model most tests use; CreateDeviceModel is called with true and, as
        /// the first test asserts, gives a DravaRenModel for this identity.
        /// </summary>
        private static IDomainModel CaratPro1001()
        {
            var identity = new TlvDeviceIdentity("CARATpro", null, "CP0000001", 1000, 1001, "test", ProtocolType.Tlv, ConnectionType.CommTcpIp);
            return DomainFactory.CreateDeviceModel(identity, true);
        }

        /// <summary>
        /// Reads the pending user value of an int parameter; the cast throws InvalidCastException
        /// if the parameter is of another type.
        /// </summary>
        private static int? UserValue(IDomainModel model, DataName name)
        {
            return ((IntDataParameter)model.GetParameterData(name)).UserValue;
        }

        [Fact]
        public void PlugInModelAcceptsAChangeWithinTheRulesAndRefusesOneOutside()
        {
            var model = CaratPro1001();
            Assert.IsType<DravaRenModel>(model);

            // 20 lies within the plug-in's rules, so it becomes the user value at once.
            model.SetParameter(DataName.Set1RespirationFrequency, new IntData(20, null), 1);
            Assert.Equal(20, UserValue(model, DataName.Set1RespirationFrequency));

            // The plug-in model refuses by throwing: the ParameterException wraps the rule
            // violation as its inner exception, and the earlier value 20 is kept.
            var error = Assert.Throws<ParameterException>(() => model.SetParameter(DataName.Set1RespirationFrequency, new IntData(80, null), 1));
            Assert.IsType<ParameterValueNotAllowedException>(error.InnerException);
            Assert.Equal(20, UserValue(model, DataName.Set1RespirationFrequency));
        }

        [Fact]
        public void PlugInAppliesTheDependencyBetweenTheAlarmLimits()
        {
            var model = CaratPro1001();

            // The maximum stays at least one breath per minute above the minimum.
            model.SetParameter(DataName.Set1AlarmRespirationFrequencyMin, new IntData(40, null), 1);

            // The test never sets the maximum, so its 41 can only come from the model.
            Assert.Equal(40, UserValue(model, DataName.Set1AlarmRespirationFrequencyMin));
            Assert.Equal(41, UserValue(model, DataName.Set1AlarmRespirationFrequencyMax));
        }

        [Theory]
        [InlineData("CARATpro", 1000, 1001, DataName.Set1RespirationFrequency, 20, 22)]
        [InlineData("TREND3", 200, 2003, DataName.Set1InspirationPressure, 1200, 1300)]
        public void ModelStillReportsChangesAfterASubscriberFailed(string id, int firmware, int version, DataName name, int first, int second)
        {
            // The plug-in model and the table model each queue their events; the subscriber's
            // exception reaches the caller of the change that raised it.
            var identity = new TlvDeviceIdentity(id, null, "CDA1234567", firmware, version, "test", ProtocolType.Tlv, ConnectionType.CommTcpIp);
            // Each row is tried once with the CARATpro plug-in model and once with the TREND3
            // table model; first and second are different values for the same parameter.
            var model = DomainFactory.CreateDeviceModel(identity, true);
            var calls = 0;
            model.ParameterChangedByUser += (sender, e) =>
            {
                // The counter is raised before the check, so the throwing first call is counted
                // too.
                if (++calls == 1)
                {
                    throw new InvalidOperationException();
                }
            };

            Assert.Throws<InvalidOperationException>(() => model.SetParameter(name, new IntData(first, null), 1));
            model.SetParameter(name, new IntData(second, null), 1);

            // Two calls show that the failure on the first change did not stop the model from
            // raising the event for the second.
            Assert.Equal(2, calls);
        }

        [Fact]
        public void PlugInGivesTheAccessRightsOfTheUserGroup()
        {
            var model = CaratPro1001();

            // PinCode is hidden entirely from patients but readable and writable for
            // ServiceExtern; rights are flags, so read-write is the OR of Read and Write.
            Assert.Equal(EnumParaAccessRights.Invisible, model.GetAccessRights(ParameterUserGroup.Patient, DataName.PinCode));
            Assert.Equal(EnumParaAccessRights.Read | EnumParaAccessRights.Write, model.GetAccessRights(ParameterUserGroup.ServiceExtern, DataName.PinCode));
            // Inspiration pressure is visible to patients but read-only, and writable for medical
            // staff.
            Assert.Equal(EnumParaAccessRights.Read, model.GetAccessRights(ParameterUserGroup.Patient, DataName.Set1InspirationPressure));
            Assert.Equal(EnumParaAccessRights.Read | EnumParaAccessRights.Write, model.GetAccessRights(ParameterUserGroup.MedicalStaff, DataName.Set1InspirationPressure));
        }

        [Fact]
        public void TableModelRefusesAValueOutsideItsLimits()
        {
            // An offline model (file, snapshot) is a simplified model without checks: the rules
            // apply to a device's model.
            var identity = new TlvDeviceIdentityOnline("TREND3", null, "DDA1234567", 200, 2003, "127.0.0.1", ProtocolType.Tlv, ConnectionType.CommTcpIp);
            // false with this online identity gives the table model, ModelController, not a
            // plug-in model.
            var model = DomainFactory.CreateDeviceModel(identity, false);
            Assert.IsType<ModelController>(model);

            // 1200 is within the limits and becomes the user value.
            model.SetParameter(DataName.Set1InspirationPressure, new IntData(1200, null), 1);
            Assert.Equal(1200, ((ExtendedIntDataParameter)model.GetParameterData(DataName.Set1InspirationPressure)).UserValue);

            // above the maximum of 2500: the change is refused, the pending value stays
            model.SetParameter(DataName.Set1InspirationPressure, new IntData(3000, null), 1);
            // Unlike the plug-in model, the table model does not throw on a refused value; the
            // refusal shows only in the unchanged user value.
            Assert.Equal(1200, ((ExtendedIntDataParameter)model.GetParameterData(DataName.Set1InspirationPressure)).UserValue);
        }

        [Fact]
        public void LaviTableGivesAVariantWithoutItsOwnBranchTheDefaultModes()
        {
            // The LAVI tables know LAVI 30, 40 and 45; a LAVI 50 gets the modes of the default, LAVI 45.
            var identity = new TlvDeviceIdentity("LAVI", null, "CDA1234567", 1009, 2003, "test", ProtocolType.Tlv, ConnectionType.CommTcpIp);
            // The LAVI variant is given through the CHANNELCOUNT identity value as the int of a
            // SetupFlagsLavi member.
            identity.IdentityData = new Dictionary<DataName, Data> { { DataName.CHANNELCOUNT, new IntData((int)SetupFlagsLavi.Lavi50, null) } };

            var model = DomainFactory.CreateDeviceModel(identity, true);

            Assert.IsType<ModelController>(model);
            // The expected modes are compared as an ordered array, so order as well as content
            // must match.
            Assert.Equal(new[] { "TherapyMode_PCV", "TherapyMode_APCV", "TherapyMode_PSV", "TherapyMode_PSVS", "TherapyMode_CPAP" },
                ((EnumerationData)model.GetParameterData(DataName.Set1TherapyMode)).AllowedValues);
        }

        [Theory]
        [InlineData("CARATpro", 2002, 6, 9)]
        [InlineData("CARATpro", 2003, 6, 9)]
        [InlineData("LAVI", 2004, (int)SetupFlagsLavi.Lavi30, 7)]
        public void TableRulesKnowEveryTherapyModeItOffers(string id, int version, int channelCount, int modeCount)
        {
            // The table's rules branch on the therapy mode of the set; each mode it offers is one they name
            // and has its parameters.
            var identity = new TlvDeviceIdentityOnline(id, null, "CDA1234567", 3005, version, "127.0.0.1", ProtocolType.Tlv, ConnectionType.CommTcpIp);
            // ParameterVersion is given both to the constructor and in IdentityData, next to the
            // CHANNELCOUNT value from the row.
            identity.IdentityData = new Dictionary<DataName, Data> { { DataName.ParameterVersion, new IntData(version, null) }, { DataName.CHANNELCOUNT, new IntData(channelCount, null) } };
            var model = DomainFactory.CreateDeviceModel(identity, false);

            // The rows expect 9 modes for both CARATpro parameter versions and 7 for a LAVI 30.
            var modes = ((EnumerationData)model.GetParameterData(DataName.Set3TherapyMode)).AllowedValues;
            Assert.Equal(modeCount, modes.Length);
            foreach (var mode in modes)
            {
                // Each mode is set through an EnumerationData carrying the full list of allowed
                // modes.
                model.SetParameter(DataName.Set3TherapyMode, new EnumerationData(mode, modes), 1);
                var set = (EnumerationData)model.GetParameterData(DataName.Set3TherapyMode);
                // The check accepts the mode either as the pending user value or, when UserValue
                // is null, as the model's value.
                Assert.Equal(mode, set.UserValue ?? set.Value);
                // For the mode now set, the model must name at least one parameter of the
                // Application domain.
                Assert.NotEmpty(model.GetTherapyModeDataNames(DataName.Set3TherapyMode, Domain.Application));
            }
        }
    }

    /// <summary>
    /// A sent change of an online TREND3 model, answered by a loopback peer that echoes what it gets
    /// or answers with the values a device set instead.
    /// </summary>
    public class DomainModelEchoTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free loopback port, which ModelOnPeer reads back
        /// from LocalEndpoint; xUnit makes a new instance per test, so each test has its own
        /// listener.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public DomainModelEchoTests()
        {
            // Started in the constructor so the listener queues the model's connection even before
            // the peer thread calls AcceptTcpClient.
            _listener.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            // Keeps reading until count bytes have arrived, because NetworkStream.Read may return
            // fewer bytes than asked for.
            while (read < count)
            {
                read += stream.Read(buffer, read, count - read);
            }
            return buffer;
        }

        /// <summary>
        /// Answers every command with its answer tag, return code OK and the parameter sets it held,
        /// or those of the given values.
        /// </summary>
        private void EchoPeer(Dictionary<DataName, Data> answered)
        {
            // Serves a single connection and answers commands one after another until reading or
            // writing throws, which the caller's catch absorbs.
            using (var client = _listener.AcceptTcpClient())
            {
                var stream = client.GetStream();
                while (true)
                {
                    // The 4-byte header comes first because its bytes 2 and 3 hold the body length
                    // as a UInt16, read in the machine's byte order by BitConverter.
                    var header = ReadExactly(stream, 4);
                    var body = ReadExactly(stream, BitConverter.ToUInt16(header, 2));
                    // Header and body are joined again so the interpreter parses one whole
                    // command; Single requires the bytes to hold exactly one TLV object.
                    var request = (TlvCommand)TlvInterpreter.InterpretTlvStream(header.Concat(body).ToArray()).Single();
                    // Every answer starts with return code OK, so the model never sees a refusal
                    // from this peer.
                    var answer = new List<ITlvObject> { new TlvPrimitive((ushort)TlvTag.ReturnCode, new[] { (byte)ApplicationReturnCode.OK }) };
                    // With no values given, the parameter sets come from the request itself, so
                    // the peer takes what was sent; otherwise the given values are converted to
                    // TLV and the single entry of the result supplies the sets.
                    var sets = answered == null ? request : TlvDataMapper.ConvertDataToTlv(answered, true, false, new Dictionary<DataName, Exception>()).Values.Single();
                    answer.AddRange(sets.Where(tlv => tlv.TlvTag == (ushort)TlvTag.ParameterSet));
                    // The answer command's tag is the request's tag with bit 0x2000 set.
                    var bytes = new TlvCommand((ushort)(request.TlvTag | 0x2000), answer).ToByteStream();
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        private ModelController ModelOnPeer(Dictionary<DataName, Data> answered, out TlvDeviceIdentityOnline identity)
        {
            // The peer runs on a background thread so it cannot keep the test process alive; an
            // exception from the closed connection is expected and ignored.
            new Thread(() =>
            {
                try
                {
                    EchoPeer(answered);
                }
                catch (Exception)
                {
                    // the test ended and closed the connection
                }
            }) { IsBackground = true }.Start();
            var port = ((IPEndPoint)_listener.LocalEndpoint).Port;

            identity = new TlvDeviceIdentityOnline("TREND3", null, "DDA1234567", 200, 2003, "127.0.0.1", ProtocolType.Tlv, ConnectionType.CommTcpIp);
            // The stack is built from the connection up to the task runner and attached to the
            // identity, and only then is the model created from that identity.
            var transporter = new TlvTransporter(new TlvTransmission(new TcpIpConnection("127.0.0.1", port)));
            var events = new CommunicationEvents();
            identity.Communication = new Communication(new TlvTaskRunner(transporter, events, identity), identity, events, StartConnectionCheck.False);

            // With false and an online TREND3 identity the factory returns the table model, which
            // the cast relies on.
            return (ModelController)DomainFactory.CreateDeviceModel(identity, false);
        }

        [Fact]
        public void SentChangeIsTakenIntoTheModelAfterTheEcho()
        {
            // null makes the peer echo the sent values back.
            var model = ModelOnPeer(null, out var identity);
            var written = new ManualResetEvent(false);
            Dictionary<DataName, Data> writtenValues = null;
            // The handler keeps the written values and signals the event the test waits on for up
            // to 10 s.
            model.ParameterWrittenToDevice += (sender, e) =>
            {
                writtenValues = e.NewParameterValues;
                written.Set();
            };

            model.SetParameter(DataName.Set1InspirationPressure, new IntData(1200, null), 1);
            var pending = (ExtendedIntDataParameter)model.GetParameterData(DataName.Set1InspirationPressure);
            // Before sending, the model's value is still 1000 and 1200 is only pending as the user
            // value; SendParameters returns true because there is a change to send.
            Assert.Equal(1000, pending.Value);
            Assert.Equal(1200, pending.UserValue);
            Assert.True(model.SendParameters());

            Assert.True(written.WaitOne(10000));
            Assert.Equal(1200, ((IntData)writtenValues[DataName.Set1InspirationPressure]).Value);
            var taken = (ExtendedIntDataParameter)model.GetParameterData(DataName.Set1InspirationPressure);
            // After the answer, 1200 is the model's value and the pending user value is cleared.
            Assert.Equal(1200, taken.Value);
            Assert.Null(taken.UserValue);
            // nothing is left to send: the echoed value is the model's value now
            Assert.False(model.SendParameters());

            // Closing the communication releases the connection opened for this test.
            identity.Communication.Close();
        }

        [Fact]
        public void ValueTheDeviceSetInsteadOfTheSentOneIsTakenIntoTheModel()
        {
            // the device takes 1250 for the 1200 sent
            var model = ModelOnPeer(new Dictionary<DataName, Data> { { DataName.Set1InspirationPressure, new IntData(1250, null) } }, out var identity);
            var written = new ManualResetEvent(false);
            model.ParameterWrittenToDevice += (sender, e) => written.Set();

            // 1200 is sent, but the peer answers with the set built from 1250.
            model.SetParameter(DataName.Set1InspirationPressure, new IntData(1200, null), 1);
            Assert.True(model.SendParameters());

            Assert.True(written.WaitOne(10000));
            var taken = (ExtendedIntDataParameter)model.GetParameterData(DataName.Set1InspirationPressure);
            // The model takes the value from the device's answer, not the one it sent, and clears
            // the pending one.
            Assert.Equal(1250, taken.Value);
            Assert.Null(taken.UserValue);

            identity.Communication.Close();
        }
    }
}
