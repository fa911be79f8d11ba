/*
 * Unit tests for the exchange-data types: DateTimeRoi interval arithmetic with its inclusive
 * edges, value comparison of DateTimeData, a round trip of a parameter dictionary through
 * TlvDataMapper, the byte stream and TlvInterpreter, and reading a TlvDeviceIdentity from an
 * identification answer. Each test builds its own inputs and shares nothing but the fixed Noon
 * instant. The mapper tests pass one exceptions dictionary through every conversion step, so a
 * failure on any single parameter shows up in one Assert.Empty or ContainsKey check instead of as
 * a thrown exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using TLV;
using Xunit;

namespace Tests.ExchangeData
{
    public class DateTimeRoiTests
    {
        /// <summary>
        /// Common base instant; the examples below count hours and minutes from it, so results can
        /// be compared exactly.
        /// </summary>
        private static readonly DateTime Noon = new DateTime(2024, 3, 1, 12, 0, 0);

        [Fact]
        public void IntersectionOfOverlappingRegions()
        {
            // a covers 12:00 to 14:00 and b covers 13:00 to 16:00, so the overlap starts at b's
            // start, 13:00, and ends at a's end, 14:00: a span of one hour.
            var a = new DateTimeRoi(Noon, TimeSpan.FromHours(2));
            var b = new DateTimeRoi(Noon.AddHours(1), TimeSpan.FromHours(3));

            var intersection = a.GetIntersection(b);

            Assert.Equal(Noon.AddHours(1), intersection.Start);
            Assert.Equal(TimeSpan.FromHours(1), intersection.RoiTimeSpan);
            Assert.True(a.Intersects(b));
        }

        [Fact]
        public void RegionsThatOnlyTouchShareTheEdgeButNoTime()
        {
            // This constructor takes an end instead of a span: a ends at 13:00 exactly where b
            // starts, so the two share one instant and no duration.
            var a = new DateTimeRoi(Noon, Noon.AddHours(1));
            var b = new DateTimeRoi(Noon.AddHours(1), Noon.AddHours(2));

            // HasPartsInRegion counts the shared edge while Intersects does not.
            Assert.True(a.HasPartsInRegion(b));
            Assert.False(a.Intersects(b));
            // An intersection of touching regions, like one of regions a day apart, comes back as
            // an object with a zero span, so RoiTimeSpan can be read without a null check.
            Assert.Equal(TimeSpan.Zero, a.GetIntersection(b).RoiTimeSpan);
            Assert.Equal(TimeSpan.Zero, a.GetIntersection(new DateTimeRoi(Noon.AddDays(1), TimeSpan.FromHours(1))).RoiTimeSpan);
        }

        [Fact]
        public void TimeOnTheEdgeIsInTheRegion()
        {
            var roi = new DateTimeRoi(Noon, TimeSpan.FromMinutes(30));

            // Both ends are inclusive: 12:00 and 12:30 lie in the half-hour region, while one tick
            // past 12:30 does not.
            Assert.True(roi.IsTimeInRegion(Noon));
            Assert.True(roi.IsTimeInRegion(Noon.AddMinutes(30)));
            Assert.False(roi.IsTimeInRegion(Noon.AddMinutes(30).AddTicks(1)));
            // The shift is given in seconds: -600 moves the start ten minutes earlier, to 11:50.
            Assert.Equal(Noon.AddMinutes(-10), roi.GetShiftedRegion(-600).Start);
        }
    }

    public class DateTimeDataTests
    {
        [Fact]
        public void EqualDatesHaveTheSameValue()
        {
            var clock = new DateTime(2024, 3, 1, 8, 30, 15);

            // Only the held instant is compared, so a DateTimeDataParameter matches a plain
            // DateTimeData with the same clock; one second apart they differ.
            Assert.True(new DateTimeData(clock).HasSameValue(new DateTimeData(clock)));
            Assert.True(new DateTimeDataParameter(clock).HasSameValue(new DateTimeData(clock)));
            Assert.True(new DateTimeData(clock).ValueIsTheSameAs(clock));
            Assert.False(new DateTimeData(clock).HasSameValue(new DateTimeData(clock.AddSeconds(1))));
        }
    }

    public class TlvDataMapperTests
    {
        [Fact]
        public void ParameterSetMappedToTlvAndBackIsUnchanged()
        {
            var clock = new DateTime(2024, 3, 1, 8, 30, 15);
            // One entry for each kind of data the mapper must carry: an integer with a unit, a
            // fixed-point value, an enumeration sent as its name string, a string and a clock.
            var data = new Dictionary<DataName, Data>
            {
                { DataName.Set1InspirationPressure, new IntData(1850, Unit.PressureUnit_Pa) },
                { DataName.Set1RespirationFrequency, new FixPointData(155, 1, Unit.BeatsPerMinute) },
                { DataName.Set1TherapyMode, new StringData(ValuesTherapyMode.TherapyMode_PCV.ToString()) },
                { DataName.SerialNumber, new StringData("DDA1234567") },
                { DataName.DeviceClock, new DateTimeData(clock) }
            };
            var exceptions = new Dictionary<DataName, Exception>();

            // The result is keyed by TlvParameterGroup, one command per group; the therapy
            // parameters of set 1 go out under the SetParameter tag.
            var commands = TlvDataMapper.ConvertDataToTlv(data, true, false, exceptions);
            // through the bytes, as a device or a file hands them back
            var bytes = commands.Values.SelectMany(c => c.ToByteStream()).ToArray();
            // Every top-level object of the reparsed stream is cast to TlvComplex; a primitive at
            // that level would make Cast throw InvalidCastException here.
            var parsed = TlvInterpreter.InterpretTlvStream(bytes).Cast<TlvComplex>().ToList();
            var result = TlvDataMapper.ConvertComplexesTlvToData(parsed, exceptions);

            Assert.Empty(exceptions);
            Assert.Equal((ushort)TlvTag.SetParameter, commands[TlvParameterGroup.Set1TherapyParameter].TlvTag);
            Assert.Equal(1850, ((IntData)result[DataName.Set1InspirationPressure]).Value);
            // The fixed-point value comes back readable as IntData with the same raw 155.
            Assert.Equal(155, ((IntData)result[DataName.Set1RespirationFrequency]).Value);
            // The enumeration travels as its name and is parsed back into ValuesTherapyMode for
            // the comparison.
            Assert.Equal(ValuesTherapyMode.TherapyMode_PCV, Enum.Parse(typeof(ValuesTherapyMode), ((StringData)result[DataName.Set1TherapyMode]).Value));
            Assert.Equal("DDA1234567", ((StringData)result[DataName.SerialNumber]).Value);
            Assert.Equal(clock, ((DateTimeData)result[DataName.DeviceClock]).Value);
        }

        [Fact]
        public void ParameterWithoutTlvMappingIsReportedNotSent()
        {
            var exceptions = new Dictionary<DataName, Exception>();

            // NullPara has no TLV mapping: nothing is sent, and the failure is recorded under its
            // key in the dictionary instead of being thrown.
            var commands = TlvDataMapper.ConvertDataToTlv(
                new Dictionary<DataName, Data> { { DataName.NullPara, new IntData(1) } }, true, false, exceptions);

            Assert.Empty(commands);
            Assert.True(exceptions.ContainsKey(DataName.NullPara));
        }
    }

    public class TlvDeviceIdentityTests
    {
        [Fact]
        public void IdentityReadFromIdentityAnswer()
        {
            // An identification answer with a return code, identity strings and integers, and a
            // nested complex holding the hardware versions.
            var answer = new TlvCommand((ushort)TlvTag.AnswerGetDeviceIdentification, new List<ITlvObject>
            {
                new TlvPrimitive((ushort)TlvTag.ReturnCode, TlvDataSerializer.SerializeIntValue(0)),
                new TlvPrimitive((ushort)TlvTag.DeviceID, TlvDataSerializer.SerializeStringValue("TREND3")),
                new TlvPrimitive((ushort)TlvTag.SerialNumber, TlvDataSerializer.SerializeStringValue("DDA1234567")),
                new TlvPrimitive((ushort)TlvTag.DistributionName, TlvDataSerializer.SerializeStringValue("Standard")),
                new TlvPrimitive((ushort)TlvTag.DistributionVersion, TlvDataSerializer.SerializeStringValue("1.0")),
                new TlvPrimitive((ushort)TlvTag.FirmwareVersion, TlvDataSerializer.SerializeIntValue(215)),
                new TlvPrimitive((ushort)TlvTag.ParameterVersion, TlvDataSerializer.SerializeIntValue(2002)),
                new TlvPrimitive((ushort)TlvTag.ParameterSetupFlags, TlvDataSerializer.SerializeIntValue((int)SetupFlagsTrend3.Trend3AutoCpap)),
                new TlvComplex((ushort)TlvTag.HardwareVersions, new List<ITlvObject>
                {
                    new TlvPrimitive((ushort)TlvTag.HardwareVersionA, TlvDataSerializer.SerializeIntValue(3))
                })
            });

            // Address, protocol and connection type come from the caller, not from the answer.
            var identity = new TlvDeviceIdentity(answer, "127.0.0.1", ProtocolType.Tlv, ConnectionType.TcpIp);

            Assert.Equal("TREND3", identity.Id);
            Assert.Equal("DDA1234567", identity.SerialNumber);
            Assert.Equal("Standard", identity.DistributionName);
            Assert.Equal(215, identity.FirmwareVersion);
            Assert.Equal(2002, identity.ParameterVersion);
            Assert.Equal((int)SetupFlagsTrend3.Trend3AutoCpap, identity.ParameterSetupFlags);
            Assert.Equal(3, identity.HardwareVersionA);
            // Only HardwareVersionA is in the nested complex, so HardwareVersionB stays null
            // rather than zero.
            Assert.Null(identity.HardwareVersionB);
            Assert.Equal("DDA1234567", ((StringData)identity.IdentityData[DataName.SerialNumber]).Value);
            // The return code is left out of TlvDataList, which keeps the identity entries only.
            Assert.DoesNotContain(identity.TlvDataList, t => t.TlvTag == (ushort)TlvTag.ReturnCode);
        }
    }
}
