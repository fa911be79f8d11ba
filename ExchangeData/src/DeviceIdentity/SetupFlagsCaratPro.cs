using System;

namespace ExchangeData.DeviceIdentity
{
    /// <summary>
    /// Flags that can be combined and are stored in ParameterSetupFlags. SingleTube and DualTube,
    /// and RegularVersion and ChildVersion, are separate bits.
    /// </summary>
    [Flags]
    public enum SetupFlagsCaratPro
    {
        // alt: DefaultTube
        SingleTube = 0x00000001,

        DualTube = 0x00000002,

        RegularVersion = 0x00000004,

        ChildVersion = 0x00000008,

        // alt: Smart Light
        SmartDeactivated = 0x000000010,

        /// <summary>
        /// The default combines two bits: 0x02 | 0x04 = 0x06.
        /// </summary>
        Default = DualTube | RegularVersion,
        // Names the other parts use
        CaratProIIPro = 0x20,
        CaratProIPro = 0x40
    }
}
