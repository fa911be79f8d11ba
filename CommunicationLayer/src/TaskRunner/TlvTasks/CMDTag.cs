using ExchangeData.TLV;

namespace CommunicationLayer.TaskRunner.TlvTasks
{
    /// <summary>
    /// Command tags the TLV tasks send, and the answer tags they expect.
    /// </summary>
    internal enum CMDTag : ushort
    {
        TLV_CMD_TAG_SET_FACTORY_SETTINGS = (ushort)TlvTag.SetFactorySettings,
        TLV_CMD_TAG_READ_DEVICE_IDENTITY = (ushort)TlvTag.GetDeviceIdentification,
        TLV_CMD_TAG_READ_LOG = (ushort)TlvTag.FileCall,
        /// <summary>Data name of a log file sent in a burst: the answer to the file call.</summary>
        TLV_CMD_TAG_LOG_DATA = (ushort)TlvTag.AnswerFileCall,
        /// <summary>Configures the device's continued data notify (repeat mode and time).</summary>
        TLV_CMD_TAG_LIVEMONITORING_CMD = (ushort)TlvTag.ConfigContinuedDataNotify,
        TLV_CMD_TAG_LIVEMONITORING_DATA = (ushort)TlvTag.AnswerConfigContinuedDataNotify,
        TLV_CMD_TAG_VENTILATION_CONTROL = (ushort)TlvTag.SetVentilationOnOff,
    }
}
