/*
 * Builds a device identity from a raw identity byte array received over an RCI connection,
 * together with its source, protocol and connection type. For the two RCI protocol types, the
 * bytes are decoded by RciProtocolMapper and the resulting id, firmware version and serial number
 * are fixed at construction. Other protocol types leave those values at their defaults. Equality
 * and hashing are value-based over the identity fields, and the overloaded operators route through
 * Equals.
 */
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Logs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CommunicationLayer.DeviceIdentity
{
    public class RciDeviceIdentity : IDeviceIdentity, IDisposable
    {
        #region construction

        /// <summary>
        /// Builds an identity with no supported logs. For any protocol other than the two RCI
        /// types, the data array is not read, so Id and SerialNumber stay null and FirmwareVersion
        /// stays 0.
        /// </summary>
        public RciDeviceIdentity(byte[] data, string source, ProtocolType protocolType, ConnectionType connectionType)
        {
            Source = source;
            ProtocolType = protocolType;

            ConnectionType = connectionType;

            NoSupportOfHigherVersions = true;

            // Decoding happens only here because Id, FirmwareVersion and SerialNumber are get-only
            // and can be assigned only in a constructor.
            if (protocolType == ProtocolType.RCI_1_1_180_12MBaud || protocolType == ProtocolType.RCI_1_1_180)
            {
                RciProtocolMapper.RciDeviceIdInterpretation info = RciProtocolMapper.InterpretRciId.GetIdInfosFromByteArray(data, this.ProtocolType);

                Id = info.Id;
                // The external device name starts as the decoded id and, unlike Id, can be changed
                // later.
                DeviceNameExtern = Id;
                FirmwareVersion = info.FirmwareVersion;
                SerialNumber = info.SerialNumber;
            }
        }

        /// <summary>
        /// Same as the first constructor, but it also stores the given log list. The list reference
        /// is kept as passed, so null is allowed.
        /// </summary>
        public RciDeviceIdentity(byte[] data, string source, ProtocolType protocolType, ConnectionType connectionType, List<BaseLog> supportedLogs)
        {
            Source = source;
            ProtocolType = protocolType;

            ConnectionType = connectionType;

            NoSupportOfHigherVersions = true;

            if (protocolType == ProtocolType.RCI_1_1_180_12MBaud || protocolType == ProtocolType.RCI_1_1_180)
            {
                RciProtocolMapper.RciDeviceIdInterpretation info = RciProtocolMapper.InterpretRciId.GetIdInfosFromByteArray(data, this.ProtocolType);

                Id = info.Id;
                DeviceNameExtern = Id;
                FirmwareVersion = info.FirmwareVersion;
                SerialNumber = info.SerialNumber;
            }

            SupportedLogs = supportedLogs;
        }

        /// <summary>
        /// Re-reads identity bytes while taking source, protocol, connection type and the
        /// higher-version flag from an existing identity. Supported logs are dropped and set to
        /// null.
        /// </summary>
        public RciDeviceIdentity(byte[] data, IDeviceIdentity deviceIdentity)
        {
            Source = deviceIdentity.Source;
            ProtocolType = deviceIdentity.ProtocolType;

            ConnectionType = deviceIdentity.ConnectionType;

            NoSupportOfHigherVersions = deviceIdentity.NoSupportOfHigherVersions;

            SupportedLogs = null;

            // Checks the ProtocolType copied above, not a parameter, so the existing identity
            // decides whether the bytes are decoded.
            if (ProtocolType == ProtocolType.RCI_1_1_180_12MBaud || ProtocolType == ProtocolType.RCI_1_1_180)
            {
                RciProtocolMapper.RciDeviceIdInterpretation info = RciProtocolMapper.InterpretRciId.GetIdInfosFromByteArray(data, this.ProtocolType);

                Id = info.Id;
                DeviceNameExtern = Id;
                FirmwareVersion = info.FirmwareVersion;
                SerialNumber = info.SerialNumber;
            }
        }

        #endregion construction

        #region properties

        public string Id { get; }

        public int FirmwareVersion { get; }

        public IDirectoryProcessor DirectoryProcessor { get; set; }

        public bool NoSupportOfHigherVersions { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public IEnumerable<BaseLog> SupportedLogs { get; }

        public DeviceGroupName GroupName { get; set; }

        public DeviceName DeviceName { get; set; }

        public string DeviceNameExtern { get; set; }

        public Dictionary<ExchangeData.Enums.DataName, ExchangeData.Objects.Data> IdentityData { get; set; }

        public ProtocolType ProtocolType { get; set; }

        public string SerialNumber { get; }

        public string Source { get; }

        public uint MaxPacketSize { get; set; }

        public int ParameterSetupFlags { get; set; }

        public int ParameterVersion { get; }

        public bool CommunicationIsAllowed { get; set; }

        public string RoomNumber { get; set; }
        #endregion properties

        #region public methods
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any object that is not an RciDeviceIdentity, including other IDeviceIdentity
            // implementations, compares as unequal.
            RciDeviceIdentity b = obj as RciDeviceIdentity;

            if (b == null)
            {
                return false;
            }

            return this.Equals(b);
        }

        /// <summary>
        /// Compares seven fields: protocol, group name, serial number, firmware version, connection
        /// type, id and the higher-version flag. DeviceName, DeviceNameExtern and the mutable setup
        /// fields do not take part.
        /// </summary>
        public bool Equals(RciDeviceIdentity other)
        {
            if (other == null)
            {
                return false;
            }

            if ((other.ProtocolType != this.ProtocolType) ||
                other.GroupName != this.GroupName ||
                other.SerialNumber != this.SerialNumber ||
                other.FirmwareVersion != this.FirmwareVersion ||
                other.ConnectionType != this.ConnectionType ||
                other.Id != this.Id ||
                other.NoSupportOfHigherVersions != this.NoSupportOfHigherVersions)
            {
                return false;
            }

            return true;
        }

        public static bool operator ==(RciDeviceIdentity a, RciDeviceIdentity b)
        {
            // This also returns true when both sides are null.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // The casts to object keep this null test from calling the overloaded == operator
            // again, which would recurse.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(RciDeviceIdentity a, RciDeviceIdentity b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Builds the id, firmware version and serial number, separated by spaces and skipping the
        /// empty ones. Tracing Id "A", firmware 5 and serial "S" gives "A" plus one space from the
        /// id block, another space from the next block, then "5", a space and "S", which is "A  5
        /// S". With only a serial "S", the result is " S".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(this.Id))
            {
                sb.Append(this.Id);

                if (this.FirmwareVersion > 0 ||
                    !string.IsNullOrEmpty(this.SerialNumber))
                {
                    sb.Append(" ");
                }
            }

            if (this.FirmwareVersion > 0 || !string.IsNullOrEmpty(this.SerialNumber))
            {
                sb.Append(" ");
            }

            if (this.FirmwareVersion > 0)
            {
                sb.Append(this.FirmwareVersion);

                if (!string.IsNullOrEmpty(this.SerialNumber))
                {
                    sb.Append(" ");
                }
            }

            if (!string.IsNullOrEmpty(this.SerialNumber))
            {
                sb.Append(this.SerialNumber);
            }

            return sb.ToString();
        }

        public override int GetHashCode()
        {
            // Each field is folded in by multiplying the running hash by 397 and XOR-ing the
            // field's hash. Null strings contribute 0.
            unchecked // Overflow is fine, just wrap
            {
                int hash = Id != null ? Id.GetHashCode() : 0;
                hash = (hash * 397) ^ FirmwareVersion;
                hash = (hash * 397) ^ GroupName.GetHashCode();
                hash = (hash * 397) ^ DeviceName.GetHashCode();
                hash = (hash * 397) ^ (DeviceNameExtern != null ? DeviceNameExtern.GetHashCode() : 0);
                hash = (hash * 397) ^ (SerialNumber != null ? SerialNumber.GetHashCode() : 0);
                hash = (hash * 397) ^ ProtocolType.GetHashCode();
                hash = (hash * 397) ^ ConnectionType.GetHashCode();
                hash = (hash * 397) ^ NoSupportOfHigherVersions.GetHashCode();

                return hash;
            }
        }

        #endregion public methods

        #region IDisposable Implementation

        /// <summary>
        /// Only releases the directory processor reference and does nothing else. Because the
        /// method is virtual, subclasses can add their own cleanup.
        /// </summary>
        public virtual void Dispose()
        {
            DirectoryProcessor = null;
        }
        #endregion IDisposable Implementation
    }
}
