/*
 * Looks up a device identity's Id in a fixed definitions table. When the Id is found, it decides
 * from connection type and firmware version whether communication is allowed, then copies
 * protocol, group and packet-size settings onto the identity. Last, it derives the internal
 * DeviceName and the display text DeviceNameExtern from setup flags, an already set name or the
 * serial number. VerifyDeviceIdentity is the entry point and calls InterpretAndSetDeviceName last,
 * so the naming step sees the identity after the table values are written.
 * ResolveSerialNumberIntoDeviceInfos and IsSerialNumber work from the serial number alone, using
 * the static regex fields for TREND3-family serials. The static fields are only read; the methods
 * change nothing but the identity passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ExchangeData.DeviceIdentity;

namespace CommunicationLayer.DeviceIdentity
{
    public static class DeviceIdentityDefinitions
    {
        /// <summary>
        /// Device ids as they appear in IDeviceIdentity.Id. Matching against them in the switches
        /// and in the definitions table is exact and case-sensitive, so "CARATpro" and "CARATPRO"
        /// are different ids.
        /// </summary>
        public const string DeviceIdCarat = "CARAT";
        public const string DeviceIdCaratFl = "CARAT_FL";
        public const string DeviceIdTrend2Auto = "TREND2AUTO";
        public const string DeviceIdPoint2 = "POINT2";
        public const string DeviceIdCaratPro = "CARATpro";
        public const string DeviceIdLavi = "LAVI";
        public const string DeviceIdTrend3 = "TREND3";
        public const string DeviceIdTrend3Humidifier = "HumidifierT3";

        /// <summary>
        /// Texts written to DeviceNameExtern for display. The CARAT pro common text stays when no
        /// variant flag is recognised. The LAVI common text is used only when a LAVI identity has
        /// no flags, no name yet and a firmware other than 1009.
        /// </summary>
        private const string DeviceNameCaratproCommon = "CARAT pro";
        private const string DeviceNameCaratIpro = "CARAT I pro";
        private const string DeviceNameCaratIIpro = "CARAT II pro";
        private const string DeviceNameLaviCommon = "LAVI";
        private const string DeviceNameLavi30 = "LAVI 30";
        private const string DeviceNameLavi40 = "LAVI 40";
        private const string DeviceNameLavi45 = "LAVI 45";
        private const string DeviceNameCarat = "CARAT I";
        private const string DeviceNameCaratFl = "CARAT I";
        private const string DeviceNameTrend2 = "TREND II";
        private const string DeviceNamePoint2 = "point 2";

        private const string DeviceNameTrendThreeCpap = "TREND III CPAP";
        private const string DeviceNameTrendThreeAutoCpap = "TREND III AutoCPAP";
        private const string DeviceNameTrendThreeBilevelS = "TREND III BILEVEL S";
        private const string DeviceNameTrendThreeBilevelSt = "TREND III BILEVEL ST";
        private const string DeviceNameTrendThreeAutoBilevelS = "TREND III AutoBILEVEL S";
        private const string DeviceNameTrendThreeAutoBilevelSt = "TREND III AutoBILEVEL ST";

        private const string DeviceNameTrendThreeHumidifier = "TREND III ";
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Strict serial patterns, anchored at both ends: a two-letter prefix, one letter from A to
        /// L, then exactly seven digits. For TREND3 the second letter selects the variant: DB
        /// AutoCPAP, DC CPAP, DD BILEVEL ST, DE BILEVEL S, DF AutoBILEVEL ST, DG AutoBILEVEL S. The
        /// common pattern accepts any prefix from DB to DG.
        /// </summary>
        private static readonly Regex RegexSerialNumberTrendThreeCommon = new Regex(@"^D[B-G][A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberLavi30 = new Regex(@"^CD[A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberLavi40 = new Regex(@"^CE[A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberCaratPro = new Regex(@"^EA[A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberTrendThreeBilevelSt = new Regex(@"^DD[A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberTrendThreeCpap = new Regex(@"^DC[A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberTrendThreeBiLevelS = new Regex(@"^DE[A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberTrendThreeAutoBiLevelSt = new Regex(@"^DF[A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberTrendThreeAutoCpap = new Regex(@"^DB[A-L]\d{7}$");
        private static readonly Regex RegexSerialNumberTrendThreeAutoBiLevelS = new Regex(@"^DG[A-L]\d{7}$");

        /// <summary>
        /// Loose counterpart with the same three leading characters and any tail, so "DCA" alone or
        /// "DCA12-X" match. This catches serials that fail the seven-digit rule.
        /// </summary>
        private static readonly Regex RegexSerialNumberTrendThreeCommonTest = new Regex(@"^D[B-G][A-L].*$");

        /// <summary>
        /// Case-insensitive and unanchored, so it matches the text anywhere in the string, for
        /// example "XDEFAULT_SNR1".
        /// </summary>
        private static readonly Regex RegexSerialNumberDefaultSnr = new Regex(@"(?i)default_snr");
        private static readonly Regex RegexSerialNumberTrendThreeBilevelStTest = new Regex(@"^DD[A-L].*$");
        private static readonly Regex RegexSerialNumberTrendThreeCpapTest = new Regex(@"^DC[A-L].*$");
        private static readonly Regex RegexSerialNumberTrendThreeBiLevelSTest = new Regex(@"^DE[A-L].*$");
        private static readonly Regex RegexSerialNumberTrendThreeAutoBiLevelStTest = new Regex(@"^DF[A-L].*$");
        private static readonly Regex RegexSerialNumberTrendThreeAutoCpapTest = new Regex(@"^DB[A-L].*$");
        private static readonly Regex RegexSerialNumberTrendThreeAutoBiLevelSTest = new Regex(@"^DG[A-L].*$");

        /// <summary>
        /// Keyed by device id. VerifyDeviceIdentity reads each entry's protocol, group, version
        /// rule, maximum packet size and supported firmware list. Ids missing from this table,
        /// including the four older ids named by the constants above, are refused by
        /// VerifyDeviceIdentity. Every list has at least one version, which the Min() call below
        /// relies on.
        /// </summary>
        private static readonly Dictionary<string, DeviceDefinition> DeviceDefinitions = new Dictionary<string, DeviceDefinition>()
        {
            { "PRUEFENPOINT2", new DeviceDefinition("PRUEFENPOINT2", ProtocolType.Rci, DeviceGroupName.Point2, false, 0, new List<int> { 5202 }) },
            { "POINT2S20", new DeviceDefinition("POINT2S20", ProtocolType.Rci, DeviceGroupName.Point2, false, 0, new List<int> { 5260 }) },
            { "POINT2ST20", new DeviceDefinition("POINT2ST20", ProtocolType.Rci, DeviceGroupName.Point2, false, 0, new List<int> { 5260 }) },
            { "CARATpro", new DeviceDefinition("CARATpro", ProtocolType.Tlv, DeviceGroupName.Carat, false, 256, new List<int> { 2603, 3005 }) },
            { "LAVI", new DeviceDefinition("LAVI", ProtocolType.Tlv, DeviceGroupName.Lavi, false, 256, new List<int> { 1009 }) },
            { "TREND3", new DeviceDefinition("TREND3", ProtocolType.Tlv, DeviceGroupName.Trend3, false, 256, new List<int> { 200 }) },
            { "HumidifierT3", new DeviceDefinition("HumidifierT3", ProtocolType.Tlv, DeviceGroupName.Trend3, false, 256, new List<int> { 200 }) },
        };

        /// <summary>
        /// Prueft die Gerätekennung auf Gueltigkeit. Identifiziert die Variante, weist den Namen zu, verweigert bei nicht erlaubter Version die Kommunikation, ...
        /// </summary>
        public static void VerifyDeviceIdentity(IDeviceIdentity deviceIdentity)
        {
            // For an unknown id, only the refusal at the end runs; names and protocol settings
            // stay as they were. The string key lookup is exact (ordinal), and a null Id makes
            // ContainsKey throw.
            if (DeviceDefinitions.ContainsKey(deviceIdentity.Id))
            {
                DeviceDefinition deviceDefinition = DeviceDefinitions[deviceIdentity.Id];
                // Wireless connections are refused whatever the firmware. The table values and
                // names below are still applied, so the identity is fully described even though
                // communication is blocked.
                if (deviceIdentity.ConnectionType == ConnectionType.WiFi || deviceIdentity.ConnectionType == ConnectionType.Ble)
                {
                    deviceIdentity.CommunicationIsAllowed = false;
                }
                else
                {
                    // Worked example for CARATpro with versions 2603 and 3005. With
                    // NoSupportOfHigherVersions true, only firmware 2603 or 3005 passes. With it
                    // false, firmware 2650 passes because 2650 >= Min = 2603, while 2500 is
                    // refused.
                    if (deviceDefinition.NoSupportOfHigherVersions)
                    {
                        deviceIdentity.CommunicationIsAllowed = deviceDefinition.SupportedVersions.Contains(deviceIdentity.FirmwareVersion);
                    }
                    else
                    {
                        deviceIdentity.CommunicationIsAllowed = deviceIdentity.FirmwareVersion >= deviceDefinition.SupportedVersions.Min();
                    }
                }

                deviceIdentity.NoSupportOfHigherVersions = deviceDefinition.NoSupportOfHigherVersions;
                deviceIdentity.ProtocolType = deviceDefinition.ProtocolType;
                deviceIdentity.GroupName = deviceDefinition.GroupName;

                // Only TLV online identities carry the packet size and acknowledgement settings;
                // other identity types skip this step.
                if (deviceIdentity is TlvDeviceIdentityOnline tlvIdentity)
                {
                    tlvIdentity.MaxPacketSize = deviceDefinition.MaxPacketSize;
                    // Example: CARATpro with firmware 2603 gives true, while 2714 or 3005 gives
                    // false. Any other id always gives false.
                    tlvIdentity.SendAcknowledgeToDevice = tlvIdentity.Id == DeviceIdCaratPro && deviceIdentity.FirmwareVersion < 2714;
                }

                // Runs after the table values are set. It reads Id, ParameterSetupFlags,
                // FirmwareVersion, SerialNumber and the current DeviceName.
                InterpretAndSetDeviceName(deviceIdentity);
            }
            else
            {
                deviceIdentity.CommunicationIsAllowed = false;
            }
        }

        /// <summary>
        /// Interpretiert die Geräte-ID, mit anderem Text für den Benutzer, ...
        /// </summary>
        private static void InterpretAndSetDeviceName(IDeviceIdentity deviceIdentity)
        {
            // The ids handled in this switch do not overlap those in the second switch, so at most
            // one of the two assigns names. Ids found in neither leave both names untouched.
            switch (deviceIdentity.Id)
            {
                case DeviceIdCarat:
                    deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Carat;
                    deviceIdentity.DeviceNameExtern = DeviceNameCarat;
                    break;
                case DeviceIdCaratFl:
                    deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.CaratFl30;
                    deviceIdentity.DeviceNameExtern = DeviceNameCaratFl;
                    break;
                case DeviceIdTrend2Auto:
                    deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend2;
                    deviceIdentity.DeviceNameExtern = DeviceNameTrend2;
                    break;
                case DeviceIdPoint2:
                    deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Point2;
                    deviceIdentity.DeviceNameExtern = DeviceNamePoint2;
                    break;
            }

            switch (deviceIdentity)
            {
                case { Id: DeviceIdCaratPro }:
                    deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Caratpro;
                    // The common CARAT pro names are the default and are overwritten only by a
                    // recognised flag. Flag values of zero or below keep them.
                    deviceIdentity.DeviceNameExtern = DeviceNameCaratproCommon;
                    if (deviceIdentity.ParameterSetupFlags > 0)
                    {
                        // II pro is tested first, so a value with both variant bits set is named
                        // II pro.
                        if (((ExchangeData.DeviceIdentity.SetupFlagsCaratPro)deviceIdentity.ParameterSetupFlags).HasFlag(ExchangeData.DeviceIdentity.SetupFlagsCaratPro.CaratProIIPro))
                        {
                            deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.CaratIIpro;
                            deviceIdentity.DeviceNameExtern = DeviceNameCaratIIpro;
                        }
                        else if (((ExchangeData.DeviceIdentity.SetupFlagsCaratPro)deviceIdentity.ParameterSetupFlags).HasFlag(ExchangeData.DeviceIdentity.SetupFlagsCaratPro.CaratProIPro))
                        {
                            deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.CaratIpro;
                            deviceIdentity.DeviceNameExtern = DeviceNameCaratIpro;
                        }
                    }
                    break;
                case { Id: DeviceIdLavi }:
                    if (deviceIdentity.ParameterSetupFlags > 0)
                    {
                        // The first matching flag wins, in the order 30, 40, 45. A positive value
                        // with none of these bits leaves both names unchanged.
                        if (((ExchangeData.DeviceIdentity.SetupFlagsLavi)deviceIdentity.ParameterSetupFlags).HasFlag(ExchangeData.DeviceIdentity.SetupFlagsLavi.Lavi30))
                        {
                            deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Lavi30;
                            deviceIdentity.DeviceNameExtern = DeviceNameLavi30;
                        }
                        else if (((ExchangeData.DeviceIdentity.SetupFlagsLavi)deviceIdentity.ParameterSetupFlags).HasFlag(ExchangeData.DeviceIdentity.SetupFlagsLavi.Lavi40))
                        {
                            deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Lavi40;
                            deviceIdentity.DeviceNameExtern = DeviceNameLavi40;
                        }
                        else if (((ExchangeData.DeviceIdentity.SetupFlagsLavi)deviceIdentity.ParameterSetupFlags).HasFlag(ExchangeData.DeviceIdentity.SetupFlagsLavi.Lavi45))
                        {
                            deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Lavi45;
                            deviceIdentity.DeviceNameExtern = DeviceNameLavi45;
                        }
                    }
                    else if (deviceIdentity.DeviceName == ExchangeData.DeviceIdentity.DeviceName.NotSet)
                    {
                        // For firmware 1009 the serial prefix decides: CD gives 30, CE gives 40,
                        // anything else gives NoDevice. DeviceNameExtern is not assigned in this
                        // branch, and a null SerialNumber makes Regex.Match throw.
                        if (deviceIdentity.FirmwareVersion == 1009)
                        {
                            deviceIdentity.DeviceName = RegexSerialNumberLavi30.Match(deviceIdentity.SerialNumber).Success ? ExchangeData.DeviceIdentity.DeviceName.Lavi30 :
                                RegexSerialNumberLavi40.Match(deviceIdentity.SerialNumber).Success ? ExchangeData.DeviceIdentity.DeviceName.Lavi40 :
                                ExchangeData.DeviceIdentity.DeviceName.NoDevice;
                        }
                        else
                        {
                            // Any other firmware with neither flags nor a name is treated as an
                            // identification error and logged.
                            deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.NoDevice;
                            deviceIdentity.DeviceNameExtern = DeviceNameLaviCommon;
                            Log.Error("Fehler in der Gerätekennung. Das ParameterSetupFlag wurde beim LAVI nicht gesetzt.");
                        }
                    }
                    else
                    {
                        // Names other than the three LAVI variants leave DeviceNameExtern
                        // unchanged.
                        switch (deviceIdentity.DeviceName)
                        {
                            case ExchangeData.DeviceIdentity.DeviceName.Lavi30:
                                deviceIdentity.DeviceNameExtern = DeviceNameLavi30;
                                break;
                            case ExchangeData.DeviceIdentity.DeviceName.Lavi40:
                                deviceIdentity.DeviceNameExtern = DeviceNameLavi40;
                                break;
                            case ExchangeData.DeviceIdentity.DeviceName.Lavi45:
                                deviceIdentity.DeviceNameExtern = DeviceNameLavi45;
                                break;
                        }
                    }

                    break;
                case { Id: DeviceIdTrend3 }:
                    if (deviceIdentity.ParameterSetupFlags > 0)
                    {
                        // This is exact equality, not HasFlag, so a value combining several bits
                        // matches no case and leaves both names unchanged.
                        switch ((SetupFlagsTrend3)deviceIdentity.ParameterSetupFlags)
                        {
                            case SetupFlagsTrend3.Cpap:
                                deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3Cpap;
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeCpap;
                                break;
                            case SetupFlagsTrend3.AutoCpap:
                                deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoCpap;
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeAutoCpap;
                                break;
                            case SetupFlagsTrend3.BilevelS:
                                deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelS;
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeBilevelS;
                                break;
                            case SetupFlagsTrend3.BilevelSt:
                                deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelSt;
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeBilevelSt;
                                break;
                            case SetupFlagsTrend3.AutoBilevelS:
                                deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoBilevelS;
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeAutoBilevelS;
                                break;
                            case SetupFlagsTrend3.AutoBilevelSt:
                                deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoBilevelSt;
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeAutoBilevelSt;
                                break;
                        }
                    }
                    else if (deviceIdentity.DeviceName == ExchangeData.DeviceIdentity.DeviceName.NotSet)
                    {
                        // DeviceName stays NotSet and DeviceNameExtern is not touched; only the
                        // log records the problem.
                        Log.Error("Fehler in der Gerätekennung. Das ParameterSetupFlag wurde beim Trend3 nicht gesetzt.");
                    }
                    else
                    {
                        // Maps an already known TREND3 name to its display text. Any other name
                        // leaves DeviceNameExtern unchanged.
                        switch (deviceIdentity.DeviceName)
                        {
                            case ExchangeData.DeviceIdentity.DeviceName.Trend3Cpap:
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeCpap;
                                break;
                            case ExchangeData.DeviceIdentity.DeviceName.Trend3AutoCpap:
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeAutoCpap;
                                break;
                            case ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelS:
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeBilevelS;
                                break;
                            case ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelSt:
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeBilevelSt;
                                break;
                            case ExchangeData.DeviceIdentity.DeviceName.Trend3AutoBilevelS:
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeAutoBilevelS;
                                break;
                            case ExchangeData.DeviceIdentity.DeviceName.Trend3AutoBilevelSt:
                                deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeAutoBilevelSt;
                                break;
                        }
                    }

                    break;
                case { Id: DeviceIdTrend3Humidifier }:
                    deviceIdentity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.HumidifierT3;
                    deviceIdentity.DeviceNameExtern = DeviceNameTrendThreeHumidifier;
                    break;
            }
        }

        /// <summary>
        /// Derives TREND3 names from the serial number alone and returns DeviceIdTrend3 on every
        /// success; it does not set the identity's Id. A null serial or one that matches no case
        /// falls to the default and throws ArgumentException.
        /// </summary>
        public static string ResolveSerialNumberIntoDeviceInfos(IDeviceIdentity identity)
        {
            var serialNumber = identity.SerialNumber;
            switch (serialNumber)
            {
                // This is an exact, case-sensitive match. IsSerialNumber accepts the text in any
                // casing or embedded in a longer string, so "DEFAULT_SNR" passes there but throws
                // here.
                case "Default_SNR":
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelSt;
                    identity.DeviceNameExtern = DeviceNameTrendThreeBilevelSt;
                    return DeviceIdTrend3;
                // Strict patterns are tested first. Each prefix maps to the same variant in the
                // strict and loose groups, so "DGA1234567" and "DGA-X" both give AutoBILEVEL S.
                case not null when RegexSerialNumberTrendThreeAutoBiLevelS.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoBilevelS;
                    identity.DeviceNameExtern = DeviceNameTrendThreeAutoBilevelS;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeAutoBiLevelSt.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoBilevelSt;
                    identity.DeviceNameExtern = DeviceNameTrendThreeAutoBilevelSt;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeBiLevelS.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelS;
                    identity.DeviceNameExtern = DeviceNameTrendThreeBilevelS;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeAutoCpap.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoCpap;
                    identity.DeviceNameExtern = DeviceNameTrendThreeAutoCpap;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeCpap.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3Cpap;
                    identity.DeviceNameExtern = DeviceNameTrendThreeCpap;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeBilevelSt.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelSt;
                    identity.DeviceNameExtern = DeviceNameTrendThreeBilevelSt;
                    return DeviceIdTrend3;

                // Loose patterns accept the right prefix and third letter with any tail, for
                // example "DCB" or "DCB12".
                case not null when RegexSerialNumberTrendThreeAutoBiLevelSTest.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoBilevelS;
                    identity.DeviceNameExtern = DeviceNameTrendThreeAutoBilevelS;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeAutoBiLevelStTest.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoBilevelSt;
                    identity.DeviceNameExtern = DeviceNameTrendThreeAutoBilevelSt;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeBiLevelSTest.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelS;
                    identity.DeviceNameExtern = DeviceNameTrendThreeBilevelS;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeAutoCpapTest.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3AutoCpap;
                    identity.DeviceNameExtern = DeviceNameTrendThreeAutoCpap;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeCpapTest.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3Cpap;
                    identity.DeviceNameExtern = DeviceNameTrendThreeCpap;
                    return DeviceIdTrend3;
                case not null when RegexSerialNumberTrendThreeBilevelStTest.IsMatch(serialNumber):
                    identity.DeviceName = ExchangeData.DeviceIdentity.DeviceName.Trend3BilevelSt;
                    identity.DeviceNameExtern = DeviceNameTrendThreeBilevelSt;
                    return DeviceIdTrend3;

                default:
                    throw new ArgumentException("Seriennummer nicht definiert in den DeviceDefinitions.");
            }
        }

        /// <summary>
        /// Returns false for null or empty input. Returns true for strings starting with DB to DG
        /// followed by a letter from A to L, or containing default_snr in any case. Serials of
        /// other families, such as CD, CE or EA prefixes, return false. A true result does not
        /// guarantee that ResolveSerialNumberIntoDeviceInfos succeeds.
        /// </summary>
        public static bool IsSerialNumber(string serialNumber)
        {
            if (string.IsNullOrEmpty(serialNumber))
            {
                return false;
            }

            if (RegexSerialNumberTrendThreeCommon.IsMatch(serialNumber))
            {
                return true;
            }

            if (RegexSerialNumberTrendThreeCommonTest.IsMatch(serialNumber))
            {
                return true;
            }

            if (RegexSerialNumberDefaultSnr.IsMatch(serialNumber))
            {
                return true;
            }

            return false;
        }
    }
}
