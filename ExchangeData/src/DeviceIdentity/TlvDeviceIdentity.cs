/*
 * Builds a device identity from TLV objects that come from an identity answer, a raw identity
 * file, a snapshot merged onto an existing identity, or properties announced in the network. Every
 * public constructor ends in the private one, which drops return codes, stores the list in
 * TlvDataList, reads the identity values from it through RefreshIdentity, and converts it into
 * IdentityData. The constructor bodies then run after it and copy or override the connection,
 * naming and capability settings. Equality and hashing rest on source, connection, protocol and
 * identity values, so identities read anew from the same place compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;
using ExchangeData.TLV;
using TLV;

namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// Identity of a TLV device or of a TLV file: the identity primitives (DeviceID 12, SerialNumber 13,
    /// DistributionName 14, DistributionVersion 15, FirmwareVersion 16, ParameterVersion 233,
    /// ParameterSetupFlags 326, HardwareVersions 0x8014) and where they come from.
    /// </summary>
    public class TlvDeviceIdentity : ITlvDeviceIdentity
    {
        #region construction

        /// <summary>
        /// From an identity answer, with the connection of the identity it was read through.
        /// </summary>
        public TlvDeviceIdentity(TlvCommand tlvCommand, IDeviceIdentity deviceIdentity)
            : this(tlvCommand, deviceIdentity, deviceIdentity.ConnectionType)
        {
        }

        /// <summary>
        /// Copies the directory processor, version flag, packet size and supported logs from
        /// deviceIdentity, but not its group, names or communication permission.
        /// </summary>
        public TlvDeviceIdentity(TlvCommand tlvCommand, IDeviceIdentity deviceIdentity, ConnectionType connectionType)
            : this(tlvCommand, deviceIdentity.Source, deviceIdentity.ProtocolType, connectionType)
        {
            DirectoryProcessor = deviceIdentity.DirectoryProcessor;
            NoSupportOfHigherVersions = deviceIdentity.NoSupportOfHigherVersions;
            MaxPacketSize = deviceIdentity.MaxPacketSize;
            SupportedLogs = deviceIdentity.SupportedLogs;
        }

        /// <summary>
        /// A null command gives an empty list, so the strings end up null and FirmwareVersion,
        /// ParameterVersion and ParameterSetupFlags end up 0.
        /// </summary>
        public TlvDeviceIdentity(TlvCommand tlvCommand, string source, ProtocolType protocolType, ConnectionType connectionType)
            : this(tlvCommand?.ToList() ?? new List<ITlvObject>(), source, protocolType, connectionType)
        {
        }

        /// <summary>
        /// The identity of a device at the time of a parameter snapshot: the identity of
        /// <paramref name="deviceIdentity"/> with the primitives of the snapshot put in.
        /// </summary>
        public TlvDeviceIdentity(IDeviceIdentity deviceIdentity, List<TlvPrimitive> tlvIdentityData)
            : this(MergeIdentityData(deviceIdentity, tlvIdentityData), deviceIdentity.Source, deviceIdentity.ProtocolType, deviceIdentity.ConnectionType)
        {
            // These assignments run after the private constructor, so the copied DeviceNameExtern
            // replaces the Id it set there.
            DirectoryProcessor = deviceIdentity.DirectoryProcessor;
            NoSupportOfHigherVersions = deviceIdentity.NoSupportOfHigherVersions;
            MaxPacketSize = deviceIdentity.MaxPacketSize;
            SupportedLogs = deviceIdentity.SupportedLogs;
            GroupName = deviceIdentity.GroupName;
            DeviceName = deviceIdentity.DeviceName;
            DeviceNameExtern = deviceIdentity.DeviceNameExtern;
            CommunicationIsAllowed = deviceIdentity.CommunicationIsAllowed;
        }

        /// <summary>
        /// From the content of a device identity file (DEVICE._ID).
        /// </summary>
        public TlvDeviceIdentity(byte[] rawData, string source, ProtocolType protocolType, ConnectionType connectionType)
            : this(TlvInterpreter.InterpretTlvStream(rawData ?? new byte[0]).ToList(), source, protocolType, connectionType)
        {
        }

        /// <summary>
        /// The directory processor is set only after the chained constructors have finished.
        /// </summary>
        public TlvDeviceIdentity(byte[] rawData, string source, ProtocolType protocolType, ConnectionType connectionType, IDirectoryProcessor directoryProcessor)
            : this(rawData, source, protocolType, connectionType)
        {
            DirectoryProcessor = directoryProcessor;
        }

        /// <summary>
        /// From the properties a device announces in the network, before its identity is read.
        /// </summary>
        public TlvDeviceIdentity(string model, string deviceType, string serialNumber, int firmwareversion, int parameterversion, string source, ProtocolType protocolType, ConnectionType connectionType)
            : this(new List<ITlvObject>
            {
                new TlvPrimitive((ushort)TlvTag.DeviceID, TlvDataSerializer.SerializeStringValue(model)),
                new TlvPrimitive((ushort)TlvTag.SerialNumber, TlvDataSerializer.SerializeStringValue(serialNumber)),
                new TlvPrimitive((ushort)TlvTag.FirmwareVersion, TlvDataSerializer.SerializeIntValue(firmwareversion)),
                new TlvPrimitive((ushort)TlvTag.ParameterVersion, TlvDataSerializer.SerializeIntValue(parameterversion))
            }, source, protocolType, connectionType)
        {
            // Without a device type, DeviceNameExtern keeps the model Id that the private
            // constructor gave it.
            if (!string.IsNullOrEmpty(deviceType))
                DeviceNameExtern = deviceType;
        }

        /// <summary>
        /// Every caller passes a non-null list: a null command or null raw data is replaced by an
        /// empty one first.
        /// </summary>
        private TlvDeviceIdentity(List<ITlvObject> tlvDataList, string source, ProtocolType protocolType, ConnectionType connectionType)
        {
            Source = source;
            ProtocolType = protocolType;
            ConnectionType = connectionType;

            // The return code of an answer is no part of the identity.
            TlvDataList = tlvDataList.Where(t => t.TlvTag != (ushort)TlvTag.ReturnCode).ToList();

            // Must run before the next line, which reads Id.
            RefreshIdentity();
            DeviceNameExtern = Id;

            // Wraps the list in an answer command so the mapper converts it as a device
            // identification answer; an empty dictionary is passed for conversion errors.
            // IdentityData is built from TlvDataList as it stands here and is not rebuilt by
            // RefreshIdentity.
            IdentityData = TlvDataMapper.ConvertComplexesTlvToData(
                new List<TlvComplex> { new TlvCommand((ushort)TlvTag.AnswerGetDeviceIdentification, TlvDataList) },
                new Dictionary<DataName, Exception>());
        }

        /// <summary>
        /// Takes the identity values from TlvDataList again, e.g. after the identity announced in
        /// the network was completed by the one read from the device.
        /// </summary>
        public void RefreshIdentity()
        {
            // Only the first primitive of each tag counts (see GetString and GetInt).
            var primitives = TlvInterpreter.GetTlvPrimitiveObjects(TlvDataList, true).ToList();
            Id = GetString(primitives, TlvTag.DeviceID);
            SerialNumber = GetString(primitives, TlvTag.SerialNumber);
            DistributionName = GetString(primitives, TlvTag.DistributionName);
            DistributionVersion = GetString(primitives, TlvTag.DistributionVersion);
            // A missing tag gives 0 for these three values, while the hardware versions below stay
            // null.
            FirmwareVersion = GetInt(primitives, TlvTag.FirmwareVersion) ?? 0;
            ParameterVersion = GetInt(primitives, TlvTag.ParameterVersion) ?? 0;
            // Overwrites any value set through the public setter.
            ParameterSetupFlags = GetInt(primitives, TlvTag.ParameterSetupFlags) ?? 0;
            HardwareVersionA = GetInt(primitives, TlvTag.HardwareVersionA);
            HardwareVersionB = GetInt(primitives, TlvTag.HardwareVersionB);
            HardwareVersionC = GetInt(primitives, TlvTag.HardwareVersionC);
        }

        #endregion construction

        #region properties

        public string Id { get; private set; }

        public int FirmwareVersion { get; private set; }

        public IDirectoryProcessor DirectoryProcessor { get; set; }

        public bool NoSupportOfHigherVersions { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public IEnumerable<BaseLog> SupportedLogs { get; }

        public DeviceGroupName GroupName { get; set; }

        public DeviceName DeviceName { get; set; }

        public string DeviceNameExtern { get; set; }

        public Dictionary<DataName, Data> IdentityData { get; set; }

        public ProtocolType ProtocolType { get; set; }

        public string SerialNumber { get; private set; }

        public string Source { get; }

        public uint MaxPacketSize { get; set; }

        public int ParameterSetupFlags { get; set; }

        public int ParameterVersion { get; private set; }

        public bool CommunicationIsAllowed { get; set; }

        public string DistributionName { get; private set; }

        public string DistributionVersion { get; private set; }

        public ProtocolVersion Rs232ProtocolVersion { get; set; }

        public int? HardwareVersionA { get; private set; }

        public int? HardwareVersionB { get; private set; }

        public int? HardwareVersionC { get; private set; }

        public List<ITlvObject> TlvDataList { get; set; }

        public bool SendAcknowledgeToDevice { get; set; }

        #endregion properties

        #region methods

        public override string ToString()
        {
            // Drops null or empty parts and a firmware version of 0, e.g. Id "A", version 0,
            // serial "7" gives "A 7".
            return string.Join(" ", new[] { Id, FirmwareVersion > 0 ? FirmwareVersion.ToString() : null, SerialNumber }.Where(s => !string.IsNullOrEmpty(s)));
        }

        /// <summary>
        /// Two identities read from the same file or folder are equal, as the device searches take them
        /// (a search reads its files anew on each start).
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact type check keeps a derived identity from equalling a base one with the
            // same values.
            return obj is TlvDeviceIdentity other && other.GetType() == GetType() && other.Source == Source && other.ConnectionType == ConnectionType
                   && other.ProtocolType == ProtocolType && other.Id == Id && other.SerialNumber == SerialNumber && other.FirmwareVersion == FirmwareVersion;
        }

        public override int GetHashCode()
        {
            // Uses only fields that Equals also compares, so equal identities get equal hashes;
            // null strings count as 0.
            return (Source?.GetHashCode() ?? 0) ^ (SerialNumber?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Only drops the reference to the directory processor; derived types release more.
        /// </summary>
        public virtual void Dispose()
        {
            DirectoryProcessor = null;
        }

        private static List<ITlvObject> MergeIdentityData(IDeviceIdentity deviceIdentity, List<TlvPrimitive> tlvIdentityData)
        {
            var identityData = tlvIdentityData ?? new List<TlvPrimitive>();
            // If the identity is no TLV identity, or its list is null, a base of DeviceID,
            // SerialNumber and FirmwareVersion is built from its properties.
            var baseData = (deviceIdentity as ITlvDeviceIdentity)?.TlvDataList ?? new List<ITlvObject>
            {
                new TlvPrimitive((ushort)TlvTag.DeviceID, TlvDataSerializer.SerializeStringValue(deviceIdentity.Id)),
                new TlvPrimitive((ushort)TlvTag.SerialNumber, TlvDataSerializer.SerializeStringValue(deviceIdentity.SerialNumber)),
                new TlvPrimitive((ushort)TlvTag.FirmwareVersion, TlvDataSerializer.SerializeIntValue(deviceIdentity.FirmwareVersion))
            };

            // Base entries whose tag the snapshot also has are dropped, e.g. base {DeviceID,
            // SerialNumber, FirmwareVersion} with snapshot {FirmwareVersion, ParameterVersion}
            // gives {DeviceID, SerialNumber, snapshot FirmwareVersion, ParameterVersion}. The
            // result is a new list, so the base list is left as it was.
            var merged = baseData.Where(t => identityData.All(p => p.TlvTag != t.TlvTag)).ToList();
            // Snapshot primitives are appended in their own order; repeated tags in the snapshot
            // are all kept, and GetString and GetInt then read the first.
            merged.AddRange(identityData);
            return merged;
        }

        private static string GetString(List<TlvPrimitive> primitives, TlvTag tag)
        {
            // Null when the tag is missing or has no value; otherwise the bytes are read as UTF-8
            // with trailing zero characters cut off.
            return primitives.FirstOrDefault(p => p.TlvTag == (ushort)tag)?.Value.DeserializeStringValue();
        }

        private static int? GetInt(List<TlvPrimitive> primitives, TlvTag tag)
        {
            var primitive = primitives.FirstOrDefault(p => p.TlvTag == (ushort)tag);
            // A missing tag or missing value gives null; an empty value array still reaches the
            // next line and gives 0.
            if (primitive?.Value == null)
                return null;
            // Reads the value by its length: 1 byte unsigned, 2 or 4 bytes signed little-endian,
            // e.g. bytes 0x10 0x27 give 10000.
            return primitive.Value.DeserializeIntValue();
        }

        #endregion methods
    }
}
