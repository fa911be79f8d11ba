/*
 * Chooses a parameter lookup object for a device from its identity. GetLookup switches on the
 * identity's Id to one builder per device family. Each builder reads a parameter version and a
 * channel count from the identity's data dictionary, falls back to defaults when they are absent,
 * and builds the lookup class for that version. An unknown id or version yields null, so callers
 * must handle a missing lookup.
 */
namespace DomainModel.ParameterModel.Definitions
{
    using System.Windows.Forms;

    using ExchangeData.DeviceIdentity;
    using ExchangeData.Enums;

    internal static class LookupFactory
    {
        internal static BaseLookup GetLookup(IDeviceIdentity identity)
        {
            // The string switch matches exactly and is case-sensitive, so "Lavi" returns null.
            switch (identity.Id)
            {
                case "CARATpro":
                    return CaratPro(identity);
                case "LAVI":
                    return Lavi(identity);
                case "TREND3":
                    return Trend3(identity);
                default:
                    return null;
            }
        }

        private static BaseLookup CaratPro(IDeviceIdentity identity)
        {
            // The version comes only from IdentityData. A missing entry gives 0, which reaches the
            // default case and returns null. The (int)(object) cast unboxes, so a stored value
            // that is not a boxed int throws InvalidCastException.
            int version = identity.IdentityData.ContainsKey(DataName.ParameterVersion)
                ? (int)(object)identity.IdentityData[DataName.ParameterVersion].Value
                : 0;
            // Without a CHANNELCOUNT entry this family assumes 6 channels.
            int channelCount = identity.IdentityData.ContainsKey(DataName.CHANNELCOUNT)
                ? (int)(object)identity.IdentityData[DataName.CHANNELCOUNT].Value
                : 6;
            switch (version)
            {
                case 2002:
                    return new CaratPro2002(channelCount);
                case 2003:
                    return new CaratPro2003(channelCount);
                default:
                    return null;
            }


        }

        private static BaseLookup Lavi(IDeviceIdentity identity)
        {
            int version = (identity.IdentityData?.ContainsKey(DataName.ParameterVersion) ?? false)
                ? (int)(object)identity.IdentityData[DataName.ParameterVersion].Value
                : 0;

            // A 0 here means no usable entry, so the identity's own ParameterVersion is used
            // instead. For example, no entry and ParameterVersion 2004 gives Lavi2004.
            if (version == 0)
            {
                version = identity.ParameterVersion;
            }

            // Without a CHANNELCOUNT entry this family assumes 8 channels.
            int channelCount = (identity.IdentityData?.ContainsKey(DataName.CHANNELCOUNT) ?? false)
                ? (int)(object)identity.IdentityData[DataName.CHANNELCOUNT].Value
                : 8;

            switch (version)
            {
                case 2002:
                    return new Lavi2002(channelCount);
                case 2003:
                    return new Lavi2003(channelCount);
                case 2004:
                    return new Lavi2004(channelCount);
                default:
                    return null;

            }
        }

        private static BaseLookup Trend3(IDeviceIdentity identity)
        {
            int version = (identity.IdentityData?.ContainsKey(DataName.ParameterVersion) ?? false)
                ? (int)(object)identity.IdentityData[DataName.ParameterVersion].Value
                : 0;

            if (version == 0)
            {
                version = identity.ParameterVersion;
            }
            // The default of 32 channels applies when CHANNELCOUNT is absent or IdentityData is
            // null.
            int channelCount = (identity.IdentityData?.ContainsKey(DataName.CHANNELCOUNT) ?? false)
                ? (int)(object)identity.IdentityData[DataName.CHANNELCOUNT].Value
                : 32;
            switch (version)
            {
                case 2001:
                    return new Trend32001(channelCount);
                case 2002:
                    return new Trend32002(channelCount);
                case 2003:
                    return new Trend32003(channelCount);
                default:
                    return null;

            }
        }

    }
}
