namespace CommunicationLayer.DeviceIdentity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using CommunicationLayer.CommunicationInterface;
    using ExchangeData;
    using ExchangeData.DeviceIdentity;
    using ExchangeData.Enums;
    using TLV;

    /// <summary>
    /// TlvDeviceIdentityOnline class.
    /// </summary>
    public class TlvDeviceIdentityOnline : TlvDeviceIdentity, IDeviceIdentityOnline
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TlvDeviceIdentityOnline" /> class.
        /// </summary>
        /// <param name="tlvCommand">The TLV command.</param>
        /// <param name="deviceIdentity">The devide identity.</param>
        public TlvDeviceIdentityOnline(TlvCommand tlvCommand, IDeviceIdentityOnline deviceIdentity)
            : base(tlvCommand, deviceIdentity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TlvDeviceIdentityOnline" /> class.
        /// </summary>
        /// <param name="tlvCommand">The TLV command.</param>
        /// <param name="deviceIdentity">The device identity.</param>
        /// <param name="connectionType">Type of the connection.</param>
        public TlvDeviceIdentityOnline(TlvCommand tlvCommand, IDeviceIdentityOnline deviceIdentity, ConnectionType connectionType)
            : base(tlvCommand, deviceIdentity, connectionType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TlvDeviceIdentityOnline" /> class.
        /// </summary>
        /// <param name="tlvCommand">The TLV command.</param>
        /// <param name="source">The source.</param>
        /// <param name="protocolType">Type of the protocol.</param>
        /// <param name="connectionType">Type of the connection.</param>
        public TlvDeviceIdentityOnline(TlvCommand tlvCommand, string source, ProtocolType protocolType, ConnectionType connectionType)
            : base(tlvCommand, source, protocolType, connectionType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TlvDeviceIdentityOnline" /> class.
        /// </summary>
        /// <param name="deviceIdentity">The device identity.</param>
        /// <param name="tlvIdentityData">The TLV identity data.</param>
        public TlvDeviceIdentityOnline(IDeviceIdentityOnline deviceIdentity, List<TlvPrimitive> tlvIdentityData)
            : base(deviceIdentity, tlvIdentityData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TlvDeviceIdentityOnline" /> class.
        /// </summary>
        /// <param name="rawData">The raw data.</param>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="protocolType">Type of the protocol.</param>
        /// <param name="connectionType">Type of the connection.</param>
        /// <param name="directoryProcessor">The directory processor.</param>
        public TlvDeviceIdentityOnline(byte[] rawData, string sourcePath, ProtocolType protocolType, ConnectionType connectionType, IDirectoryProcessor directoryProcessor)
            : base(rawData, sourcePath, protocolType, connectionType, directoryProcessor)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TlvDeviceIdentityOnline" /> class.
        /// </summary>
        /// <param name="tlvCommand">The TLV command.</param>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="protocolType">Type of the protocol.</param>
        /// <param name="connectionType">Type of the connection.</param>
        /// <param name="protocolVersion">The protocol version.</param>
        public TlvDeviceIdentityOnline(TlvCommand tlvCommand, string sourcePath, ProtocolType protocolType, ConnectionType connectionType, ProtocolVersion protocolVersion)
            : base(tlvCommand, sourcePath, protocolType, connectionType)
        {
            // Only this overload and the one taking a Communication set the RS232 protocol
            // version. With the other constructors it keeps its default until the property is set.
            this.Rs232ProtocolVersion = protocolVersion;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TlvDeviceIdentityOnline" /> class.
        /// </summary>
        /// <param name="tlvCommand">The TLV command.</param>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="protocolType">Type of the protocol.</param>
        /// <param name="connectionType">Type of the connection.</param>
        /// <param name="protocolVersion">The protocol version.</param>
        /// <param name="communication">The communication.</param>
        public TlvDeviceIdentityOnline(TlvCommand tlvCommand, string sourcePath, ProtocolType protocolType, ConnectionType connectionType, ProtocolVersion protocolVersion, Communication communication)
            : base(tlvCommand, sourcePath, protocolType, connectionType)
        {
            // This identity then owns the communication, and Dispose releases it.
            this.Communication = communication;
            this.Rs232ProtocolVersion = protocolVersion;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TlvDeviceIdentityOnline" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="firmwareversion">The firmwareversion.</param>
        /// <param name="parameterversion">The parameterversion.</param>
        /// <param name="source">The source.</param>
        /// <param name="protocolType">Type of the protocol.</param>
        /// <param name="connectionType">Type of the connection.</param>
        /// <param name="isConnectionOccupied">if set to <c>true</c> the connection is occupied.</param>
        public TlvDeviceIdentityOnline(string model, string deviceType, string serialNumber, int firmwareversion, int parameterversion, string source, ProtocolType protocolType, ConnectionType connectionType, bool isConnectionOccupied = false)
            : base(model, deviceType, serialNumber, firmwareversion, parameterversion, source, protocolType, connectionType)
        {
            // This defaults to false, so callers that leave it out get a free connection.
            this.IsConnectionOccupied = isConnectionOccupied;
        }

        /// <summary>
        /// Gets or sets the RS232 protocol version.
        /// </summary>
        /// <value>
        /// The RS232 protocol version.
        /// </value>
        public ProtocolVersion Rs232ProtocolVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [send acknowledge to device].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [send acknowledge to device]; otherwise, <c>false</c>.
        /// </value>
        public bool SendAcknowledgeToDevice { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether communication is allowed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if communication is allowed; otherwise, <c>false</c>.
        /// </value>
        public bool CommunicationIsAllowed { get; set; }

        /// <summary>
        /// Gets or sets the communication.
        /// </summary>
        /// <value>
        /// The communication.
        /// </value>
        public Communication Communication { get; set; }

        /// <summary>
        /// Gets or sets the ventilation Status flag.
        /// </summary>
        /// <value>
        /// The ventilation status.
        /// </value>
        public VentilationStatus VentilationStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the connection is occupied.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the connection is occupied; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnectionOccupied { get; set; }

        /// <summary>
        /// Gets or sets the room number.
        /// </summary>
        public string RoomNumber { get; set; }

        /// <summary>
        /// Gets or sets the bed number.
        /// </summary>
        public string BedNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ethernet over usb.
        /// </summary>
        public bool IsEthernetOverUsb { get; set; } 

        /// <summary>
        /// Equalses the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>true if the device are identical otherwise false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The as-cast yields null for any other type, a base TlvDeviceIdentity included, so
            // such an object never equals this one.
            var identity = obj as TlvDeviceIdentityOnline;
            if (identity == null)
            {
                return false;
            }

            // This goes on to the field-by-field comparison.
            return this.Equals(identity);
        }

        /// <summary>
        /// Equalses the specified object.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>true if the device are identical otherwise false.</returns>
        internal bool Equals(TlvDeviceIdentityOnline other)
        {
            // The typed path can be reached with null directly, so it checks again here.
            if (other == null)
            {
                return false;
            }

            // Only these fields take part. VentilationStatus, IsConnected, IsConnectionOccupied,
            // room, bed and the Communication are left out, so two instances that differ only in
            // live state or location still compare equal. String fields compare by value with ==.
            if (other.ProtocolType == this.ProtocolType && other.GroupName == this.GroupName && other.SerialNumber == this.SerialNumber && other.FirmwareVersion == this.FirmwareVersion && other.ConnectionType == this.ConnectionType && other.Id == this.Id && other.CommunicationIsAllowed == this.CommunicationIsAllowed && other.NoSupportOfHigherVersions == this.NoSupportOfHigherVersions && other.SendAcknowledgeToDevice == this.SendAcknowledgeToDevice && other.Source == this.Source)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(TlvDeviceIdentityOnline a, TlvDeviceIdentityOnline b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                // This is true when both are null or both point to the same instance, and it skips
                // the field comparison.
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Inside this class, overload resolution picks the internal typed Equals here, not the
            // object override.
            return a.Equals(b);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(TlvDeviceIdentityOnline a, TlvDeviceIdentityOnline b)
        {
            // This is defined through == so that the two operators can never disagree.
            return !(a == b);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // This builds the display text from Id, firmware version and serial number, leaving
            // out any part that is missing.
            var stringBuilder = new StringBuilder();

            // Id
            if (!string.IsNullOrEmpty(this.Id))
            {
                stringBuilder.Append(this.Id);

                if (this.FirmwareVersion > 0 || !string.IsNullOrEmpty(this.SerialNumber))
                {
                    stringBuilder.Append(" ");
                }
            }

            // Version and serial
            if (this.FirmwareVersion > 0 || !string.IsNullOrEmpty(this.SerialNumber))
            {
                stringBuilder.Append(" ");
            }

            // A firmware version of 0 or below is treated as unknown and is not shown.
            if (this.FirmwareVersion > 0)
            {
                stringBuilder.Append(this.FirmwareVersion);

                // The space goes in only when a serial follows. For example, firmware 12 with
                // serial "A1" gives "12 A1", and firmware 12 with no serial gives "12".
                if (!string.IsNullOrEmpty(this.SerialNumber))
                {
                    stringBuilder.Append(" ");
                }
            }

            // A null or empty serial adds nothing, so an identity with no Id, no firmware version
            // and no serial yields an empty string.
            if (!string.IsNullOrEmpty(this.SerialNumber))
            {
                stringBuilder.Append(this.SerialNumber);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 can overflow int. Unchecked lets the value wrap, so it never
            // throws even under checked arithmetic.
            unchecked
            {
                int hashCode = this.Id != null ? this.Id.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ this.FirmwareVersion;
                hashCode = (hashCode * 397) ^ this.GroupName.GetHashCode();
                hashCode = (hashCode * 397) ^ this.DeviceName.GetHashCode();
                hashCode = (hashCode * 397) ^ this.DeviceNameExtern.GetHashCode();
                hashCode = (hashCode * 397) ^ (this.SerialNumber != null ? this.SerialNumber.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.DirectoryProcessor != null ? this.DirectoryProcessor.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.ProtocolType.GetHashCode();
                hashCode = (hashCode * 397) ^ this.ConnectionType.GetHashCode();
                hashCode = (hashCode * 397) ^ this.ProtocolType.GetHashCode();
                hashCode = (hashCode * 397) ^ this.NoSupportOfHigherVersions.GetHashCode();
                hashCode = (hashCode * 397) ^ this.CommunicationIsAllowed.GetHashCode();
                hashCode = (hashCode * 397) ^ this.SendAcknowledgeToDevice.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // Communication stays null unless the constructor that takes it was used or the
            // property was set.
            if (this.Communication != null)
            {
                // Whatever Communication is assigned here is disposed with this identity. An
                // instance that shares its connection with another closes that connection for
                // both.
                this.Communication.Dispose();
            }

            // The base is disposed after the connection, so the link is already released when the
            // base tears down.
            base.Dispose();
        }
    }
}
