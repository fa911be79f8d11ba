/*
 * Answers, for one device family, which parameter definition describes a DataName, which of seven
 * parameter groups it belongs to, and whether that group is PCV, PSV, SIMV or VCV. Definitions and
 * groups sit in separate tables keyed by minimum firmware version, so a name resolves to both only
 * when both tables list it under the same version. The firmware-gated lookups skip any key above
 * the device firmware and search the remaining tables for the name, while the live monitoring
 * lookup takes no firmware at all. All tables are static, built at type initialisation and never
 * written by these methods, so every caller shares the returned objects.
 */
using System.Collections.Generic;
using ExchangeData.Enums;

namespace CommunicationLayer.RciProtocolMapper
{
    /// <summary>
    /// Static lookup tables for one device family. Each firmware table only adds names. A lookup
    /// returns the first table whose key is at or below the device's firmware version and which
    /// contains the name. No name appears in both firmware tables, so the order the tables are
    /// visited in does not change the result today. Keep it that way when adding a version: a name
    /// redefined in a later table would be found in whichever qualifying table is visited first.
    /// </summary>
    internal static class RciCaratFaceliftDataNameMapper
    {
        /// <summary>
        /// Live monitoring values. Unlike the tables below, these do not depend on firmware version
        /// and are looked up by name alone. RtmDataNames lists the same five names, so add or
        /// remove an entry in both places together.
        /// </summary>
        private static Dictionary<DataName, BaseRciParameterInfo> _dictionaryRtmDataNameDefinitions = new Dictionary<DataName, BaseRciParameterInfo>()
        {
            {DataName.MinutenVentilation, new BoolRciParameterInfo(2, 1, 0x80)},
            {DataName.InspiratorischeAtemfrequenz, new IntRciParameterInfo(1, 2, 32767, Unit.LPM, 10)},
            {DataName.DruckamPatientenanschlus, new IntRciParameterInfo(3, 2, null, Unit.Cmh2O)},
            {DataName.Leckage, new IntRciParameterInfo(5, 1, null, Unit.NegativeZWeightedPerDay, 10)},
            {DataName.Maske, new BoolRciParameterInfo(6, 1, 0x1)},
        };

        /// <summary>
        /// Setting definitions keyed by the lowest firmware version that has them. A device below
        /// 1404 matches no table, so every lookup through this table returns null for it. Names in
        /// the 2300 table resolve only for firmware 2300 and up; on 1404 to 2299 they return null
        /// like an unknown name.
        /// </summary>
        private static Dictionary<int, Dictionary<DataName, BaseRciParameterInfo>> _dictionaryDataNameDefinitions = new Dictionary<int, Dictionary<DataName, BaseRciParameterInfo>>()
        {
            {
                1404, new Dictionary<DataName, BaseRciParameterInfo>()
                {
                    { DataName.Maske, new BoolRciParameterInfo(0x0, 1, 0x2u)},
                    { DataName.Vorname, new StringRciParameterInfo(0, 32)},
                    { DataName.Nachname, new StringRciParameterInfo(32, 32)},
                    { DataName.Data15, new StringRciParameterInfo(64, 32)},  //Patient ID
                    { DataName.Data16, new StringRciParameterInfo(96, 10) }, // Geb. Datum
                    {
                        DataName.Data13, new StringEnumRciParameterInfo(106, 1, null,
                            new Dictionary<int, string>()
                            {
                                {0x0, "female"},
                                {0x1, "male"},
                                {0x02, "NA"},
                            })
                    },

                    {
                        DataName.Sprache, new StringBitArrayRciParameterInfo(0x0, 2, null,
                            new Dictionary<int, string>()
                            {
                                {0x0, "DEU"},
                                {0x1, "ENG"},
                                {0x2, "ENU"},
                                {0x3, "CHI"},
                                {0x4, "ELL"},
                                {0x5, "SPA"},
                                {0x6, "FRA"},
                                {0x7, "ITA"},
                                {0x8, "NLD"},
                                {0x9, "TUR"},
                                {0xA, "POL"},
                                {0xB, "POR"},
                            })
                    },
                    {
                        DataName.Sprache2, new StringEnumRciParameterInfo(0x4, 1, null,
                            new Dictionary<int, string>()
                            {
                                {0x1, "DEU"},
                                {0x2, "ENG"},
                                {0x3, "ENU"},
                                {0x4, "CHI"},
                                {0x5, "ELL"},
                                {0x6, "SPA"},
                                {0x7, "FRA"},
                                {0x8, "ITA"},
                                {0x9, "NLD"},
                                {0xA, "TUR"},
                                {0xB, "POL"},
                                {0xC, "POR"},
                            })
                    },
                    {
                        DataName.Zieltyp, new StringEnumRciParameterInfo(0x5, 1, 0x4, 
                            new Dictionary<int, string>()
                            {
                                {0x0, "Standard"},
                                {0x1, "Advanced"},
                            })
                    },
                    {
                        DataName.HomeMode, new StringEnumRciParameterInfo(0x5, 1, 0x2,
                            new Dictionary<int, string>()
                            {
                                {0x0, "Clinic"},
                                {0x1, "Home"},
                            })
                    },
                    { DataName.EinstellungenGesperrt, new BoolRciParameterInfo(0x5, 1, 0x8u)},
                    {
                        DataName.Druckunit, new StringEnumRciParameterInfo(0x5, 1, 0x30,
                            new Dictionary<int, string>()
                            {
                                {0x0, "cmH2O"},
                                {0x1, "hPa"},
                                {0x2, "mbar"},
                            })
                    },
                    { DataName.DruckunitGesperrt, new BoolRciParameterInfo(0x5, 1, 0x40u)},

                    { DataName.DatumZeilA, new IntRciParameterInfo(0x6, 4, null, Unit.SecondsSince20000101)},
                    { DataName.DatumZeilB, new IntRciParameterInfo(0x0A, 4, null, Unit.SecondsSince20000101)},
                    { DataName.DatumZeilC, new IntRciParameterInfo(0xE, 4, null, Unit.SecondsSince20000101)},
                    { DataName.DatumZeilD, new IntRciParameterInfo(0x12, 4)},
                    { DataName.Hoehe, new IntRciParameterInfo(0x16, 2, null, Unit.Centimeters)},
                    { DataName.Alter, new IntRciParameterInfo(0x18, 1, null, Unit.Years)},
                    { DataName.Data14, new IntRciParameterInfo(0x19, 1, null, Unit.German_GDiv20DiV10PlusGHausfrauenmodell)},
                    { DataName.Geschlecht, new IntRciParameterInfo(0x1A, 1, null, Unit.German_Adam1990Zeh7Geschlecht)},
                    { DataName.Data12, new IntRciParameterInfo(0x1B, 1, null, Unit.German_Adam1990Zeh6HoeheDiV5)},
                    { DataName.Data11, new StringRciParameterInfo(0x1C, 32)},
                    { DataName.Data6, new IntRciParameterInfo(0x3C, 1)},
                    { DataName.Data7, new IntRciParameterInfo(0x3D, 1)},
                    { DataName.Data21, new IntRciParameterInfo(0x3E, 2)},
                    { DataName.Data22, new IntRciParameterInfo(0x40, 4)},
                    { DataName.Data23, new IntRciParameterInfo(0x44, 4)},

                    { DataName.PCV_TmaxAnsprechzeit, new IntRciParameterInfo(0x13, 1, null, Unit.Milliseconds)},
                    { DataName.Data37, new IntRciParameterInfo(0x14, 1, null, Unit.NegativeZWeightedPerDay, 10)},
                    { DataName.Data38, new IntRciParameterInfo(0x15, 1, null, Unit.NegativeZWeightedPerDay, 10)},
                    { DataName.Data26, new IntRciParameterInfo(0x04, 1, null, Unit.LPM, 10)},
                    { DataName.Data24, new IntRciParameterInfo(0x02, 2, null, Unit.LPM, 10)},
                    { DataName.PCV_Druckniveau, new IntRciParameterInfo(0x09, 1, 0x7f, Unit.Seconds, 100)},
                    { DataName.PCV_Druckniveau_2, new IntRciParameterInfo(0x09, 1, 0x7f)},

                    {
                        DataName.PCV_Trigger, new StringEnumRciParameterInfo(0x0B, 1, null,
                            new Dictionary<int, string>()
                            {
                                { 0x0, "TriggerSensitivity_Off"},
                                { 0x1, "TriggerSensitivity_1"},
                                { 0x2, "TriggerSensitivity_2"},
                                { 0x3, "TriggerSensitivity_3"},
                                { 0x4, "TriggerSensitivity_4"},
                                { 0x5, "TriggerSensitivity_5"},
                                { 0x6, "TriggerSensitivity_Auto"},
                            })
                    },
                    {
                        DataName.PCV_Rampe, new StringEnumRciParameterInfo(0x0A, 1, null,
                            new Dictionary<int, string>()
                            {
                                {0x1, "Ramp_1"},
                                {0x2, "Ramp_2"},
                                {0x3, "Ramp_3"},
                                {0x4, "Ramp_4"},
                                {0x5, "Ramp_5"},
                            })
                    },
                    { DataName.PCV_IAZ, new IntRciParameterInfo(0x01, 1, null, Unit.Milliseconds)},
                    { DataName.PCV_TinMinTin, new IntRciParameterInfo(0x06, 1, null, Unit.LPM, 10)},
                    { DataName.PCV_Frequenz, new IntRciParameterInfo(0x05, 1, null, Unit.NegativeZWeightedPerDay, 10)},

                    { DataName.Data39, new IntRciParameterInfo(0x13, 1, null, Unit.Milliseconds)},
                    { DataName.Data40, new IntRciParameterInfo(0x14, 1, null, Unit.NegativeZWeightedPerDay, 10)},
                    { DataName.Data41, new IntRciParameterInfo(0x15, 1, null, Unit.NegativeZWeightedPerDay, 10)},
                    { DataName.PSV_TmaxAnsprechzeit, new IntRciParameterInfo(0x12, 1, null, Unit.Milliseconds)},
                    { DataName.PSV_TinMinTin, new IntRciParameterInfo(0x04, 1, null, Unit.LPM, 10)},
                    { DataName.Data42, new IntRciParameterInfo(0x0C, 1, null, Unit.PatternIdentifer)},
                    {
                        DataName.PSV_Trigger, new StringEnumRciParameterInfo(0x0B, 1, null,
                            new Dictionary<int, string>()
                            {
                                { 0x0, "TriggerSensitivity_Off"},
                                { 0x1, "TriggerSensitivity_1"},
                                { 0x2, "TriggerSensitivity_2"},
                                { 0x3, "TriggerSensitivity_3"},
                                { 0x4, "TriggerSensitivity_4"},
                                { 0x5, "TriggerSensitivity_5"},
                                { 0x6, "TriggerSensitivity_Auto"},
                            })
                    },
                    { DataName.Data43, new IntRciParameterInfo(0x07, 2, null, Unit.LPM, 10)},
                    {
                        DataName.PSV_Rampe, new StringEnumRciParameterInfo(0x0A, 1, null,
                            new Dictionary<int, string>()
                            {
                                {0x1, "Ramp_1"},
                                {0x2, "Ramp_2"},
                                {0x3, "Ramp_3"},
                                {0x4, "Ramp_4"},
                                {0x5, "Ramp_5"},
                            })
                    },
                    { DataName.PSV_IAZ, new IntRciParameterInfo(0x01, 1, null, Unit.Milliseconds)},
                    { DataName.PSV_Pmin, new IntRciParameterInfo(0x06, 1, null, Unit.LPM, 10)},
                    { DataName.Data47, new IntRciParameterInfo(0x05, 1, null, Unit.NegativeZWeightedPerDay, 10)},

                    { DataName.Data51, new IntRciParameterInfo(0x13, 1, null, Unit.Milliseconds)},
                    { DataName.Data52, new IntRciParameterInfo(0x14, 1, null, Unit.NegativeZWeightedPerDay, 10)},
                    { DataName.Data53, new IntRciParameterInfo(0x15, 1, null, Unit.NegativeZWeightedPerDay, 10)},
                    { DataName.SIMV_TinMinTe, new IntRciParameterInfo(0x04, 1, null, Unit.LPM, 10)},
                    { DataName.Data54, new IntRciParameterInfo(0x0C, 1, null, Unit.PatternIdentifer)},
                    { DataName.SIMV_ATi, new IntRciParameterInfo(0x02, 2, null, Unit.LPM, 10)},
                    { DataName.SIMV_Druckniveau, new IntRciParameterInfo(0x09, 1, 0x7f, Unit.Seconds, 100) },
                    { DataName.SIMV_Druckniveau_2, new IntRciParameterInfo(0x09, 1, 0x7f)},
                    {
                        DataName.SIMV_Trigger, new StringEnumRciParameterInfo(0x0B, 1, null,
                            new Dictionary<int, string>()
                            {
                                { 0x0, "TriggerSensitivity_Off"},
                                { 0x1, "TriggerSensitivity_1"},
                                { 0x2, "TriggerSensitivity_2"},
                                { 0x3, "TriggerSensitivity_3"},
                                { 0x4, "TriggerSensitivity_4"},
                                { 0x5, "TriggerSensitivity_5"},
                                { 0x6, "TriggerSensitivity_Auto"},
                            })
                    },
                    { DataName.SIMV_V_InP_Tin, new IntRciParameterInfo(0x07, 2, null, Unit.LPM, 10)},
                    {
                        DataName.SIMV_Rampe, new StringEnumRciParameterInfo(0x0A, 1, null,
                            new Dictionary<int, string>()
                            {
                                {0x1, "Ramp_1"},
                                {0x2, "Ramp_2"},
                                {0x3, "Ramp_3"},
                                {0x4, "Ramp_4"},
                                {0x5, "Ramp_5"},
                            })
                    },
                    { DataName.SIMV_IAZ, new IntRciParameterInfo(0x01, 1, null, Unit.Milliseconds)},

                    { DataName.VCV_Druckniveau, new IntRciParameterInfo(0x13, 1, null, Unit.Milliseconds)},
                    { DataName.VCV_TinMinTin, new IntRciParameterInfo(0x04, 1, null, Unit.LPM, 10)},
                    { DataName.Data61, new IntRciParameterInfo(0x09, 1, 0x7f, Unit.Seconds, 100)},
                    { DataName.Data62, new IntRciParameterInfo(0x09, 1, 0x7f)},
                    {
                        DataName.Data65, new StringEnumRciParameterInfo(0x0B, 1, null,
                            new Dictionary<int, string>()
                            {
                                { 0x00, "TriggerSensitivity_Off"},
                                { 0x01, "TriggerSensitivity_1"},
                                { 0x02, "TriggerSensitivity_2"},
                                { 0x03, "TriggerSensitivity_3"},
                                { 0x04, "TriggerSensitivity_4"},
                                { 0x05, "TriggerSensitivity_5"},
                                { 0x06, "TriggerSensitivity_Auto"},
                            })
                    },
                    { DataName.Data66, new IntRciParameterInfo(0x0E, 2, null, Unit.LPM, 10)},
                    { DataName.Data67, new IntRciParameterInfo(0x10, 2, null, Unit.LPM, 10)},
                    {
                        DataName.Data68, new StringEnumRciParameterInfo(0x0A, 1, null,
                            new Dictionary<int, string>()
                            {
                                {0x1, "Ramp_1"},
                                {0x2, "Ramp_2"},
                                {0x3, "Ramp_3"},
                                {0x4, "Ramp_4"},
                                {0x5, "Ramp_5"},
                            })
                    },
                    { DataName.Data69, new IntRciParameterInfo(0x01, 1, null, Unit.Milliseconds)},
                    { DataName.VCV_Frequenz, new IntRciParameterInfo(0x05, 1, null, Unit.NegativeZWeightedPerDay, 10)},

                    { DataName.Data50, new BoolRciParameterInfo(0x9, 1, 0x80)},
                    { DataName.Data63, new StringEnumRciParameterInfo(0x00, 1, null,
                        new Dictionary<int, string>()
                        {
                            { 0x10, "PCV"},
                            { 0x20, "PSV"},
                            { 0x40, "SIMV"},
                            { 0x80, "VCV"},
                        })},
                    { DataName.Data64, new IntRciParameterInfo(0x0D, 1, null, Unit.Seconds, 1000)},
                    { DataName.Data57, new IntRciParameterInfo(0x16, 1, null, Unit.PatternIdentifer)},
                    { DataName.Data55, new IntRciParameterInfo(0x17, 1, null, Unit.LPM, 10)},
                    { DataName.Data58, new IntRciParameterInfo(0x18, 1, null, Unit.PatternIdentifer)},
                    { DataName.Data60, new IntRciParameterInfo(0x19, 1, null, Unit.LPM)},
                    { DataName.Data59, new IntRciParameterInfo(0x1A, 1, null, Unit.PatternIdentifer)}
                }
            },
            {
                2300, new Dictionary<DataName, BaseRciParameterInfo>()
                {
                    { DataName.PCV_Tinsp, new IntRciParameterInfo(0x1B, 1, null, Unit.Seconds, 100)},
                    { DataName.PSV_Tinsp, new IntRciParameterInfo(0x1B, 1, null, Unit.Seconds, 100)},
                    { DataName.SIMV_Tinsp, new IntRciParameterInfo(0x1B, 1, null, Unit.Seconds, 100)},
                    { DataName.VCV_Tinsp, new IntRciParameterInfo(0x1B, 1, null, Unit.Seconds, 100)},
                }
            }
        };

        #region Constructor
        /// <summary>
        /// Maps each name to the protocol group it is read and written with, keyed by firmware
        /// version in the same way as the definitions above. A name defined there but missing here
        /// gets no group, and IsTherapyParameter returns false for it.
        /// </summary>
        private static Dictionary<int, Dictionary<DataName, RciCaratFaceliftParameterGroupName>> _dictionaryDataNamesToParameterGroup = new Dictionary<int, Dictionary<DataName, RciCaratFaceliftParameterGroupName>>()
        {
            {
                1404, new Dictionary<DataName, RciCaratFaceliftParameterGroupName>
                {
                    {DataName.Maske, RciCaratFaceliftParameterGroupName.DeviceState},
                    {DataName.Vorname, RciCaratFaceliftParameterGroupName.Patient},
                    {DataName.Nachname, RciCaratFaceliftParameterGroupName.Patient},
                    {DataName.Data15, RciCaratFaceliftParameterGroupName.Patient},  //Patient ID
                    {DataName.Data16, RciCaratFaceliftParameterGroupName.Patient},
                    {DataName.Data13, RciCaratFaceliftParameterGroupName.Patient},
                    {DataName.Sprache, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Sprache2, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Zieltyp, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.HomeMode, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.EinstellungenGesperrt, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Druckunit, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.DruckunitGesperrt, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.DatumZeilA, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.DatumZeilB, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.DatumZeilC, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.DatumZeilD, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Hoehe, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Alter, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Data14, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Geschlecht, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Data12, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Data11, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Data6, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Data7, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Data21, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Data22, RciCaratFaceliftParameterGroupName.Extented},
                    {DataName.Data23, RciCaratFaceliftParameterGroupName.Extented},

                    {DataName.Data50, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data64, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data57, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data55, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data58, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data60, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data59, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PCV_TmaxAnsprechzeit, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data37, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data38, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data26, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.Data24, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PCV_Druckniveau, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PCV_Druckniveau_2, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PCV_Trigger, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PCV_Rampe, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PCV_IAZ, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PCV_TinMinTin, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PCV_Frequenz, RciCaratFaceliftParameterGroupName.PCV},

                    {DataName.Data39, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.Data40, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.Data41, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.PSV_TmaxAnsprechzeit, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.PSV_TinMinTin, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.Data42, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.PSV_Trigger, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.Data43, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.PSV_Rampe, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.PSV_IAZ, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.PSV_Pmin, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.Data47, RciCaratFaceliftParameterGroupName.PSV},

                    {DataName.Data51, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.Data52, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.Data53, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.SIMV_TinMinTe, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.Data54, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.SIMV_ATi, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.SIMV_Druckniveau, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.SIMV_Druckniveau_2, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.SIMV_Trigger, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.SIMV_V_InP_Tin, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.SIMV_Rampe, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.SIMV_IAZ, RciCaratFaceliftParameterGroupName.SIMV},

                    {DataName.VCV_Druckniveau, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.VCV_TinMinTin, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.Data61, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.Data62, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.Data65, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.Data66, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.Data67, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.Data68, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.Data69, RciCaratFaceliftParameterGroupName.VCV},
                    {DataName.VCV_Frequenz, RciCaratFaceliftParameterGroupName.VCV},
                }
            },
            {
                2300, new Dictionary<DataName, RciCaratFaceliftParameterGroupName>
                {
                    {DataName.PCV_Tinsp, RciCaratFaceliftParameterGroupName.PCV},
                    {DataName.PSV_Tinsp, RciCaratFaceliftParameterGroupName.PSV},
                    {DataName.SIMV_Tinsp, RciCaratFaceliftParameterGroupName.SIMV},
                    {DataName.VCV_Tinsp, RciCaratFaceliftParameterGroupName.VCV}
                }
            }
        };

        /// <summary>
        /// One group per group name. GroupName is the enum member's ToString, so the reverse lookup
        /// in GetRciParameterGroupName relies on enum member names staying unique. The four therapy
        /// groups share their second argument 0x44 and differ in the third, 0x30, 0x34, 0x38 and
        /// 0x3C.
        /// </summary>
        private static Dictionary<RciCaratFaceliftParameterGroupName, RciParameterGroup> _dictionaryParameterGroups =
            new Dictionary<RciCaratFaceliftParameterGroupName, RciParameterGroup>
            {
                {
                    RciCaratFaceliftParameterGroupName.DeviceState,
                    new RciParameterGroup(RciCaratFaceliftParameterGroupName.DeviceState.ToString(), null, 0x54, null,
                        null, null, false, 1, null, true)
                },
                {
                    RciCaratFaceliftParameterGroupName.Patient,
                    new RciParameterGroup(RciCaratFaceliftParameterGroupName.Patient.ToString(), 0x84, 0x80, null, null,
                        null, false, null, false, true)
                },
                {
                    RciCaratFaceliftParameterGroupName.Extented,
                    new RciParameterGroup(RciCaratFaceliftParameterGroupName.Extented.ToString(), 0x94, 0x90, null,
                        null, null, false, null, true, true)
                },
                {
                    RciCaratFaceliftParameterGroupName.PCV,
                    new RciParameterGroup(RciCaratFaceliftParameterGroupName.PCV.ToString(), 0x44, 0x30, null, null,
                        null, false, null, false, true)
                },
                {
                    RciCaratFaceliftParameterGroupName.PSV,
                    new RciParameterGroup(RciCaratFaceliftParameterGroupName.PSV.ToString(), 0x44, 0x34, null, null,
                        null, false, null, false, true)
                },
                {
                    RciCaratFaceliftParameterGroupName.SIMV,
                    new RciParameterGroup(RciCaratFaceliftParameterGroupName.SIMV.ToString(), 0x44, 0x38, null, null,
                        null, false, null, false, true)
                },
                {
                    RciCaratFaceliftParameterGroupName.VCV,
                    new RciParameterGroup(RciCaratFaceliftParameterGroupName.VCV.ToString(), 0x44, 0x3C, null, null,
                        null, false, null, false, true)
                },
            };
        #endregion

        /// <summary>
        /// Returns null for a group name that has no entry here, rather than throwing.
        /// </summary>
        internal static RciParameterGroup GetRciParameterGroup(RciCaratFaceliftParameterGroupName groupName)
        {
            // Checking the key first makes a group name without an entry yield null instead of the
            // KeyNotFoundException the indexer would throw. The table holds one instance per name,
            // built once during type initialisation, so every call for the same name returns the
            // same RciParameterGroup object, and if a caller changes that object, later callers
            // see the change. For example, PSV returns the group built with 0x44 and 0x34, and
            // Patient returns the one built with 0x84 and 0x80.
            if (_dictionaryParameterGroups.ContainsKey(groupName))
                return _dictionaryParameterGroups[groupName];

            // Reached only for a group name outside the table. DeviceState, Patient, Extented,
            // PCV, PSV, SIMV and VCV all have entries, so none of them ends here.
            return null;
        }

        /// <summary>
        /// Reverse lookup by comparing GroupName strings, not by reference, so an equal group
        /// created elsewhere also resolves. Passing null throws NullReferenceException when the
        /// first entry is compared. Returns null when no name matches.
        /// </summary>
        internal static RciCaratFaceliftParameterGroupName? GetRciParameterGroupName(RciParameterGroup rciParameterGroup)
        {
            // Walks all seven entries in the dictionary's enumeration order and compares with ==,
            // which on strings is an ordinal, case-sensitive value comparison. Each stored
            // GroupName is the ToString of its own key, so a match returns the key whose name
            // equals the argument's GroupName. A group named "SIMV" returns SIMV, while "simv" or
            // "SIMV " matches nothing. Only GroupName is compared, so a group with that name but
            // different other constructor values still resolves to the same key.
            foreach (var parameterGroup in _dictionaryParameterGroups)
                if (rciParameterGroup.GroupName == parameterGroup.Value.GroupName)
                    return parameterGroup.Key;

            // Reached when no stored GroupName equals the argument's, including when the
            // argument's GroupName is null, since every stored name comes from ToString and so is
            // never null.
            return null;
        }
        /// <summary>
        /// Resolves a name to its group through the firmware-keyed table. Tables with a version
        /// above firmwareVersion are skipped. If the name maps to a group with no entry in
        /// _dictionaryParameterGroups, the loop moves on to the next table instead of returning.
        /// Returns null when nothing matches, including for any firmware below 1404.
        /// </summary>
        internal static RciParameterGroup GetRciParameterGroup(int firmwareVersion, DataName dataName)
        {
            // Walks the firmware keys 1404 and 2300 in the dictionary's enumeration order. Worked
            // example with firmware 2299 and VCV_Tinsp: the 1404 table qualifies but lacks the
            // name, and the 2300 table is skipped because 2300 > 2299, so the method returns null.
            // With firmware 2300, the 2300 table qualifies and VCV_Tinsp resolves to the VCV
            // group, the one built with 0x44 and 0x3C.
            foreach (var firmwareMapping in _dictionaryDataNamesToParameterGroup.Keys)
            {
                // This is an inclusive lower bound. Firmware 1404 itself sees the 1404 table, and
                // firmware 2300 sees both tables.
                if (firmwareMapping <= firmwareVersion)
                {
                    // A qualifying table that lacks the name is not a miss, because the loop
                    // simply tries the next key. This is how firmware 2300 still finds every name
                    // from the 1404 table. For example, PCV_Trigger resolves to the PCV group
                    // through the 1404 table, while the 2300 table holds only the four Tinsp
                    // names.
                    if (_dictionaryDataNamesToParameterGroup[firmwareMapping].ContainsKey(dataName))
                    {
                        // The second check keeps a group name that has no group object away from
                        // the indexer, which would throw. Every group name used in the two mapping
                        // tables (DeviceState, Patient, Extented, PCV, PSV, SIMV and VCV) has an
                        // entry in _dictionaryParameterGroups, so at present the check passes
                        // whenever the name is found. The object returned is the same shared
                        // instance that GetRciParameterGroup(groupName) returns for that group.
                        if (_dictionaryParameterGroups.ContainsKey(
                            _dictionaryDataNamesToParameterGroup[firmwareMapping][dataName]))
                            return _dictionaryParameterGroups[
                                _dictionaryDataNamesToParameterGroup[firmwareMapping][dataName]];
                    }
                }
            }

            // Null here covers cases a caller cannot tell apart: firmware below 1404, a name gated
            // to a later version such as PCV_Tinsp on 1404 to 2299, and a name listed in no
            // mapping table. Data63 is in the last case on every firmware. It has a definition in
            // the 1404 definitions table but no group entry, so GetRciParameterInfo finds it while
            // this method returns null.
            return null;
        }

        /// <summary>
        /// Like the lookup above, but it returns the enum value without checking that a group
        /// object exists for it. It can therefore return a name for which
        /// GetRciParameterGroup(groupName) gives null.
        /// </summary>
        internal static RciCaratFaceliftParameterGroupName? GetRciParameterGroupName(int firmwareVersion, DataName dataName)
        {
            // Walks the same firmware-keyed table as the group-object lookup above and applies the
            // same inclusive version gate. For example, firmware 1404 with Sprache yields
            // Extented, and firmware 2300 with SIMV_Tinsp yields SIMV. The enum result can later
            // be turned into the shared object with GetRciParameterGroup(groupName).
            foreach (var firmwareMapping in _dictionaryDataNamesToParameterGroup.Keys)
            {
                // Keys above the device firmware are skipped rather than ending the walk. For
                // firmware between 1404 and 2299, the result therefore does not depend on whether
                // the 2300 table is visited before or after the 1404 table.
                if (firmwareMapping <= firmwareVersion)
                {
                    // A missing name in a qualifying table falls through to the next key instead
                    // of returning null early.
                    if (_dictionaryDataNamesToParameterGroup[firmwareMapping].ContainsKey(dataName))
                    {
                        // Returns from the first qualifying table that holds the name. No name is
                        // listed in both mapping tables, so for any firmware the first hit is also
                        // the only possible hit.
                        return _dictionaryDataNamesToParameterGroup[firmwareMapping][dataName];
                    }
                }
            }

            // Null means the name has no group on this firmware. That covers firmware below 1404,
            // a 2300-only name on older firmware, and a name such as Data63 that has a definition
            // but no group entry.
            return null;

        }

        /// <summary>
        /// Definition lookup for configured settings. It never consults the live monitoring table,
        /// so RTM names resolve here only if they are also listed per firmware, as Maske is.
        /// Returns null for unknown names and for firmware below 1404.
        /// </summary>
        internal static BaseRciParameterInfo GetRciParameterInfo(int firmwareVersion, DataName dataName)
        {
            // Walks the per-firmware definition tables in the dictionary's enumeration order and
            // returns the stored definition object, which every caller shares. Worked example:
            // firmware 2300 with PCV_Tinsp qualifies both tables, finds no entry in 1404, and
            // returns the IntRciParameterInfo built with 0x1B, 1, null, Unit.Seconds and 100 from
            // the 2300 table. The same call with firmware 1500 returns null.
            foreach (var firmwareMapping in _dictionaryDataNameDefinitions.Keys)
            {
                // Identical definitions appear under names in different groups.
                // PCV_TmaxAnsprechzeit, Data39, Data51 and VCV_Druckniveau are all built with
                // 0x13, 1, null and Unit.Milliseconds, yet they map to PCV, PSV, SIMV and VCV. The
                // definition alone therefore does not tell these names apart; the group returned
                // for the same name and firmware does.
                if (firmwareMapping <= firmwareVersion)
                {
                    // Several entries in one group share a first argument and differ only in later
                    // ones. Zieltyp, HomeMode, EinstellungenGesperrt, Druckunit and
                    // DruckunitGesperrt all use 0x5, with third arguments 0x4, 0x2, 0x8, 0x30 and
                    // 0x40. PCV_Druckniveau and PCV_Druckniveau_2 both use 0x09, 1, 0x7f; the
                    // first adds Unit.Seconds and 100 and the second neither. Data50, also in PCV,
                    // pairs 0x9 with 0x80, the one bit 0x7f leaves out. Each name returns its own
                    // object, so the name chosen decides which definition the caller gets.
                    if (_dictionaryDataNameDefinitions[firmwareMapping].ContainsKey(dataName))
                        return _dictionaryDataNameDefinitions[firmwareMapping][dataName];
                }
            }

            // Null for firmware below 1404, for a 2300-only name such as VCV_Tinsp on firmware
            // 1404 to 2299, and for a name in neither definition table. RTM-only names such as
            // Leckage or MinutenVentilation give null here on every firmware.
            return null;
        }

        /// <summary>
        /// True only for names whose group is PCV, PSV, SIMV or VCV. DeviceState, Patient and
        /// Extented names, unknown names, and every name on firmware below 1404 give false. The
        /// first qualifying table that contains the name decides the result.
        /// </summary>
        internal static bool IsTherapyParameter(int firmwareVersion, DataName dataName)
        {
            // Walks the firmware-keyed group table with the same inclusive version gate as the
            // lookups above. Worked examples on firmware 1404: PSV_Pmin maps to PSV and returns
            // true; Sprache maps to Extented and ends false; Data63 has no group entry and ends
            // false, although GetRciParameterInfo returns a definition for it. PCV_Tinsp maps to
            // PCV and returns true on firmware 2300, but false on 1404.
            foreach (var firmwareMapping in _dictionaryDataNamesToParameterGroup.Keys)
            {
                // Tables above the firmware are skipped, so on older firmware a 2300-only name
                // counts as not a therapy parameter, the same answer an unknown name gets.
                if (firmwareMapping <= firmwareVersion)
                {
                    // A hit that maps to a non-therapy group does not end the loop. The walk
                    // continues through the remaining qualifying tables, and a later table mapping
                    // the same name to a therapy group would still make the result true. Because
                    // no name is in both tables today, this has no effect on current results.
                    if (_dictionaryDataNamesToParameterGroup[firmwareMapping].ContainsKey(dataName))
                    {
                        // The condition tests membership in PCV, PSV, SIMV and VCV, reading the
                        // same mapping entry up to four times. A new therapy group added to the
                        // enum and to the mapping would count as non-therapy here until it is also
                        // added to this condition.
                        if (_dictionaryDataNamesToParameterGroup[firmwareMapping][dataName] ==
                            RciCaratFaceliftParameterGroupName.PCV ||
                            _dictionaryDataNamesToParameterGroup[firmwareMapping][dataName] ==
                            RciCaratFaceliftParameterGroupName.PSV ||
                            _dictionaryDataNamesToParameterGroup[firmwareMapping][dataName] ==
                            RciCaratFaceliftParameterGroupName.SIMV ||
                            _dictionaryDataNamesToParameterGroup[firmwareMapping][dataName] ==
                            RciCaratFaceliftParameterGroupName.VCV)
                            return true;
                    }
                }
            }

            // Reached for firmware below 1404, for names in no qualifying table, and for names
            // whose qualifying hits are all DeviceState, Patient or Extented.
            return false;
        }

        #region RTM
        /// <summary>
        /// Firmware-independent lookup of a live monitoring definition. Returns null for any name
        /// not in the RTM table.
        /// </summary>
        internal static BaseRciParameterInfo GetRciRtmParameterInfo(DataName dataName)
        {
            // Ignores firmware entirely, so the same definition comes back whatever the device
            // runs. Maske is listed here, built with 6, 1 and 0x1, and also in the 1404
            // definitions table, built with 0x0, 1 and 0x2u. Which of the two a caller gets
            // depends only on whether it calls this method or GetRciParameterInfo, so the two
            // Maske definitions cannot be swapped for each other.
            if (_dictionaryRtmDataNameDefinitions.ContainsKey(dataName))
                return _dictionaryRtmDataNameDefinitions[dataName];

            // Null for any name outside the five RTM entries, including every settings name such
            // as Vorname. The key check above keeps the indexer from throwing in that case.
            return null;
        }

        /// <summary>
        /// Builds a new list on every access, so callers may modify the result without affecting
        /// other callers. Its order is the order values are listed in, not the order of the
        /// dictionary.
        /// </summary>
        internal static List<DataName> RtmDataNames => new List<DataName> { DataName.MinutenVentilation, DataName.InspiratorischeAtemfrequenz, DataName.DruckamPatientenanschlus, DataName.Leckage, DataName.Maske };
        #endregion

    }
}
