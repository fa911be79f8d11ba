using ExchangeData.TLV;

namespace DeviceLogs.Compliance
{
    /// <summary>
    /// Frame tags of a compliance log (THERAPY/TCOMPnnn.LOG): a header {DeviceID, SerialNumber,
    /// DateTime, DeviceGroup} followed by containers, each {HeaderData {DateTime start},
    /// ContainerData {DateTime end, counters}}.
    /// </summary>
    public enum TlvTags : ushort
    {
        Header = TlvTag.FileHeaderTComp,
        Container = TlvTag.TherapyContainer,
        HeaderData = 0x801C,
        ContainerData = 0x801D,
        DateTime = TlvTag.UnixTimeStamp,
        DeviceGroup = TlvTag.DistributionName
    }

    /// <summary>
    /// The values inside ContainerData.
    /// </summary>
    public enum Tags : ushort
    {
        HytopnoeCnt = TlvTag.HypopnoeCount,
        CentralApnoeCnt = TlvTag.CentralApnoeCount,
        ObstructiveApnoeCnt = TlvTag.ObstructiveApnoeCount,
        UnknowApnoeCnt = TlvTag.UnknowApnoeCount,
        HumidifierWorking = TlvTag.HumidifierScoreState,
        SecondsWithLeakageCnt = TlvTag.SecondWithLeckage,
        LeakageAmount = TlvTag.LeakageSum,
        LeakageAmounCnt = TlvTag.LeakageSumCount,
        HeatingTubeWorking = TlvTag.HeadingTubeScoreState,
        MaxLeakage = 393,
        Inspirations = 394,
        PositionTimes = 395,
        SnoreTimes = 396,
        AvrgIntervals = 397
    }
}
