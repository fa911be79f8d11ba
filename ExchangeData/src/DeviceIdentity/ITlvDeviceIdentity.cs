using System;
using System.Collections.Generic;
using TLV;

namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// TLV spzifische gerätedaten
    /// </summary>
    public interface ITlvDeviceIdentity : IDeviceIdentity, IDisposable
    {
        /// <summary>
        /// DistributionName
        /// </summary>
        string DistributionName { get;}

        /// <summary>
        /// DistributionVersion
        /// </summary>
        string DistributionVersion { get; }

        /// <summary>
        /// Größe des Telegrammbuffers des Datenträgers
        /// </summary>
        uint MaxPacketSize { get; set; }

        /// <summary>
        /// Protokollversion über RS232.
        /// </summary>
        ProtocolVersion Rs232ProtocolVersion { get; set; }


        /// <summary>
        /// Parametersatz
        /// </summary>
        int ParameterVersion { get; }

        /// <summary>
        /// Hardwareversion in Einheit (erste Ziffer, HardwareVersionA)
        /// </summary>
        int? HardwareVersionA { get;  }

        /// <summary>
        /// Hardwareversion in Zehner (zweite Ziffer, HardwareVersionB)
        /// </summary>
        int? HardwareVersionB { get; }

        /// <summary>
        /// Hardwareversion in Hundert (dritte Ziffer, HardwareVersionC)
        /// </summary>
        int? HardwareVersionC { get; }
        
        /// <summary>
        /// Available lung mechanic modes.
        /// </summary>
        int ParameterSetupFlags { get; }

        /// <summary>
        /// Raw TLV objects that belong to this identity.
        /// </summary>
        List<ITlvObject> TlvDataList { get; }

        /// <summary>
        /// Controls whether an acknowledgement is sent back to the device; how it is sent depends
        /// on Rs232ProtocolVersion.
        /// </summary>
        bool SendAcknowledgeToDevice { get; set; }
    }
}
