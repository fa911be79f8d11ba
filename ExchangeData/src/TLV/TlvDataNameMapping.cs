/*
 * Builds, once per process, the lookup tables that translate between DataName values and the
 * numeric tags carried in TLV messages, and between parameter groups and the read and write
 * command tags that carry them. The private constructor runs Initialize, which sends each
 * registration through AddTlvDataNameMapObject into four dictionaries at once and then fills the
 * flat command table and the read and write command tables directly. Each public static method
 * forwards to a private twin on the eagerly created instance, so callers never touch the
 * dictionaries themselves. By-name lookups first resolve a DataName to a single group and then
 * read that group's table, while by-tag lookups need the caller to name the group. Each dictionary
 * read checks its keys first and answers null or false instead of throwing, and two public static
 * tables translate between groups and values-set names.
 */
using System.Collections.Generic;
using TLV;
using ExchangeData.Enums;

namespace ExchangeData.TLV
{
    /// <summary>
    /// Singleton that maps each DataName to its numeric TLV tag within a parameter group, and maps
    /// each parameter group to the command tag used to read or write it. All tables are filled once
    /// in the private constructor and are only read afterwards.
    /// </summary>
    public sealed class TlvDataNameMapping
    {
        #region attributes

        #region instance

        /// <summary>
        /// Per-group lookup from tag to entry. Tags are unique only inside a group: the same
        /// number, such as 48, stands for a different DataName in Set1, Set2 and Set3. For that
        /// reason every tag lookup must also name the group.
        /// </summary>
        private Dictionary<TlvParameterGroup, Dictionary<ushort, TlvDataNameMapObject>>    _dictionaryTlvTagDataName               = new Dictionary<TlvParameterGroup, Dictionary<ushort, TlvDataNameMapObject>>();            //-
        /// <summary>
        /// Per-group lookup from DataName to entry. This is the reverse of the tag table, and both
        /// tables are written together in AddTlvDataNameMapObject.
        /// </summary>
        private Dictionary<TlvParameterGroup, Dictionary<DataName, TlvDataNameMapObject>>   _dictionaryDataNameTlvTag               = new Dictionary<TlvParameterGroup, Dictionary<DataName, TlvDataNameMapObject>>();          //-

        /// <summary>
        /// DataName to group, with one group per DataName. If a DataName is registered in two
        /// groups, the later registration replaces the earlier one here. The per-group tables keep
        /// both entries.
        /// </summary>
        private Dictionary<DataName, TlvParameterGroup>                                     _dictionaryDataNameTlvParameterGroup    = new Dictionary<DataName, TlvParameterGroup>();                                            //-

        /// <summary>
        /// Tag to group, keyed by the tag alone. Because tags repeat across groups, the group
        /// stored for a shared tag is the one registered last. For example, 34 and 309 end up as
        /// UserParameter, because the user block follows the device block.
        /// </summary>
        private Dictionary<ushort, TlvParameterGroup>                                       _dictionaryPrimitiveTlvTlvParameterGroup        = new Dictionary<ushort, TlvParameterGroup>();                                          //-
        /// <summary>
        /// Command tag to parameter group. It is used to tell which group a received command or
        /// answer carries. Only groups whose command tag belongs to a single group appear here.
        /// </summary>
        private Dictionary<ushort, TlvParameterGroup>                                       _dictionaryFlatHierarchyTlvCommandParameterGroup    = new Dictionary<ushort, TlvParameterGroup>();                                          //-

        /// <summary>
        /// Keyed by the write flag: true gives the write command, false gives the read command. A
        /// group missing from one of the inner tables has no command in that direction.
        /// </summary>
        private Dictionary<bool, Dictionary<TlvParameterGroup, TlvTag>>                     _tlvParameterGroupToTlvCommand          = new Dictionary<bool, Dictionary<TlvParameterGroup, TlvTag>>();                            //-

        #endregion instance

        #region static
        
        /// <summary>
        /// Created eagerly by the static initializer, so the whole table set is built before the
        /// first static lookup can run.
        /// </summary>
        private static readonly TlvDataNameMapping _instance = new TlvDataNameMapping();                                                                                //-
        
        /// <summary>
        /// Keep this table and ValuesSetNameToTlvParameterGroup in step. Each must be the exact
        /// inverse of the other, or a round trip between group and values set will fail.
        /// </summary>
        public static readonly  Dictionary<TlvParameterGroup, ValuesSetName>    TlvParameterGroupToValuesSetName    = new Dictionary<TlvParameterGroup, ValuesSetName>()
        {
            {TlvParameterGroup.Set1TherapyParameter,    ValuesSetName.TherapySet_1},
            {TlvParameterGroup.Set2TherapyParameter,    ValuesSetName.TherapySet_2},
            {TlvParameterGroup.Set3TherapyParameter,    ValuesSetName.TherapySet_3},
            {TlvParameterGroup.DeviceParameter,         ValuesSetName.DeviceSet_1},
            {TlvParameterGroup.UserParameter,           ValuesSetName.UserSet_1}
        };                                                                                                                                                              //-

        /// <summary>
        /// Inverse of TlvParameterGroupToValuesSetName. Groups without a values set, such as
        /// MeasurementValues, appear in neither table.
        /// </summary>
        public static readonly  Dictionary<ValuesSetName, TlvParameterGroup>    ValuesSetNameToTlvParameterGroup    = new Dictionary<ValuesSetName, TlvParameterGroup>()
        {
            {ValuesSetName.TherapySet_1    , TlvParameterGroup.Set1TherapyParameter},
            {ValuesSetName.TherapySet_2    , TlvParameterGroup.Set2TherapyParameter},
            {ValuesSetName.TherapySet_3    , TlvParameterGroup.Set3TherapyParameter},
            {ValuesSetName.DeviceSet_1     , TlvParameterGroup.DeviceParameter},
            {ValuesSetName.UserSet_1       , TlvParameterGroup.UserParameter}
        };                                                                                                                                                              //-
        #endregion
        #endregion attributes

        #region properties

        #region static

        /// <summary> has a single instance of TlvDataNameMapping. </summary>
        public static TlvDataNameMapping Instance
        {
            // Static field initializers run in textual order, so _instance is built while
            // TlvParameterGroupToValuesSetName and ValuesSetNameToTlvParameterGroup are still
            // null. Initialize and AddTlvDataNameMapObject must therefore not read those two
            // tables. If they did, construction would throw inside the type initializer, and every
            // later use of the class would then fail with TypeInitializationException.
            get 
            {
                // Nothing in the class assigns _instance after the static initializer, so every
                // call returns the same object, and all static methods below share the
                // dictionaries it holds.
                return _instance; 
            }
        }                                                                                               //-
        #endregion

        #endregion properties


        #region methods

        #region private

        /// <summary>
        /// creates TlvDataNameMapping.
        /// </summary>
        private TlvDataNameMapping()
        {
            // All tables are filled here and never changed later. This lets concurrent callers
            // read the dictionaries without writes racing them.
            Initialize();
        }                                                                                               //-

        /// <summary>
        /// Registers every known parameter. Order matters only when a DataName or a tag is
        /// registered twice: later calls overwrite the group-independent lookups. Within one group,
        /// a repeated tag or DataName replaces the earlier entry without any error.
        /// </summary>
        private void Initialize()
        {
             #region param1
            // The three therapy sets reuse the same tag numbers, and only the group tells them
            // apart. Set1 has more entries than Set2 and Set3. Examples are the soft start, mask
            // test, APAP, flex, auto start and auto bilevel parameters. Those names exist only in
            // Set1, and a lookup in Set2 or Set3 for their tags returns null.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)48,        DataName.Set1InspirationPressure,               AccessKind.ReadAndWrite));  //-

            // Registration order inside a block has no effect on lookups, because no tag and no
            // DataName repeats within Set1TherapyParameter. Here 49 comes before 198, while Set2
            // and Set3 put 198 between 48 and 49. Order matters only across groups, for the
            // tag-only table, where a later group with the same tag takes over.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)49,        DataName.Set1ExpirationPressure,                AccessKind.ReadAndWrite));  //-
            // Tag 198 maps to Set1InspirationTimeMinOn here. GetDataNameFromTlvTag(198,
            // Set2TherapyParameter) returns Set2InspirationTimeMinOn instead, because the
            // per-group tables keep the entries of each set apart.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)198,       DataName.Set1InspirationTimeMinOn,              AccessKind.ReadAndWrite));  //-
            // Tag 197 holds Set1ExpirationRatio, and Set2 and Set3 reuse the same number for their
            // own ratio. A caller decoding 197 must therefore know which set it is handling before
            // it calls GetDataNameFromTlvTag.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)197,       DataName.Set1ExpirationRatio,                   AccessKind.ReadAndWrite));  //-
            // GetTlvTagFromDataName(Set1CpapPressure) resolves the name to Set1TherapyParameter
            // through the DataName-to-group table, reads this entry from the Set1 table, and
            // returns 188.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)188,       DataName.Set1CpapPressure,                      AccessKind.ReadAndWrite));  //-
            // Every entry in the three therapy blocks is ReadAndWrite.
            // GetAccessKindFromDataName(Set1PressureSupport) therefore returns ReadAndWrite, and
            // the group's write command, 0xC014, applies to it.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)50,        DataName.Set1PressureSupport,                   AccessKind.ReadAndWrite));  //-
            // Each entry pairs one DataName with one tag. If a second DataName were registered for
            // tag 51 in this group, it would overwrite this entry in the tag table but leave the
            // old name in the name table, and the two directions would no longer agree.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)51,        DataName.Set1MaxPressureVolume,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)52,        DataName.Set1MinPressureVolume,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)53,        DataName.Set1RespirationFrequency,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)55,        DataName.Set1InspirationTime,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)56,        DataName.Set1InspirationTimeAutoOn,             AccessKind.ReadAndWrite));  //-
            // The inspiration time limits occupy 55 to 58, each a separate entry. The tables know
            // nothing about related tags, so each name resolves to exactly one tag and each tag to
            // exactly one name within the group.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)57,        DataName.Set1InspirationTimeMax,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)58,        DataName.Set1InspirationTimeMin,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)59,        DataName.Set1ApnoeWaitTime,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)60,        DataName.Set1TidalVolume,                       AccessKind.ReadAndWrite));  //-
            // GetTlvTagFromDataName(Set1SafetyVolume) returns 61, and so does
            // GetTlvTagFromDataName(Set2SafetyVolume). A caller holding values from several sets
            // cannot use the tag alone as a key and must keep the group alongside it.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)61,        DataName.Set1SafetyVolume,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)62,        DataName.Set1SafetyVolumeOn,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)63,        DataName.Set1SafetyVolumeAddPressure,           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)64,        DataName.Set1PressureSlopePattern,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)65,        DataName.Set1FlowPattern,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)66,        DataName.Set1InspirationTriggerSensitivity,     AccessKind.ReadAndWrite));  //-
            // Tag 336 is registered between 66 and 67. Numeric order is irrelevant to the tables,
            // but anyone comparing the three blocks should match entries by tag, not by position.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)336,       DataName.Set1TriggerLevelInspiration,           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)67,        DataName.Set1ExpirationTriggerPercentage,       AccessKind.ReadAndWrite));  //-

            // Most alarm limits below are followed by an on flag under the next tag, such as 70
            // and 71 or 74 and 75. A limit and its flag are separate entries, each with its own
            // lookup and its own value.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)68,        DataName.Set1AlarmPressureAberrationPositiv,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)69,        DataName.Set1AlarmPressureAberrationNegativ,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)70,        DataName.Set1AlarmApnoeWaitTime,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)71,        DataName.Set1ApnoeWaitTimeAlarmOn,              AccessKind.ReadAndWrite));  //-
            // GetDataNameFromTlvTag(73, Set1TherapyParameter) returns
            // Set1InspirationTriggerIgnoreTimeOn. The same tag with Set3TherapyParameter returns
            // Set3InspirationTriggerIgnoreTimeOn.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)72,        DataName.Set1InspirationTriggerIgnoreTime,      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)73,        DataName.Set1InspirationTriggerIgnoreTimeOn,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)74,        DataName.Set1AlarmLeakage,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)75,        DataName.Set1LeakageAlarmOn,                    AccessKind.ReadAndWrite));  //-
            // 76 to 79 hold the maximum and minimum tidal volume alarms, each followed by its
            // flag, and CheckIfTlvTagIsInTlvParameterGroup answers true for all four in every
            // therapy set.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)76,        DataName.Set1AlarmTidalVolumeMax,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)77,        DataName.Set1TidalVolumeMaxAlarmOn,             AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)78,        DataName.Set1AlarmTidalVolumeMin,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)79,        DataName.Set1TidalVolumeMinAlarmOn,             AccessKind.ReadAndWrite));  //-

            // The numbers jump from 79 to 328 and then back to 80. Tags need not be contiguous or
            // ascending, because each registration adds its own dictionary key.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)328,       DataName.Set1AlarmVolumeInspirationMax,         AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)329,       DataName.Set1AlarmVolumeInspirationMin,         AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)330,       DataName.Set1AlarmVolumeExpirationMax,          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)331,       DataName.Set1AlarmVolumeExpirationMin,          AccessKind.ReadAndWrite));  //-

            // 80 to 93 continue the limit-then-flag pattern. For example, 84 is
            // Set1AlarmMinuteVolumeMax and 85 is Set1MinuteVolumeMaxAlarmOn.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)80,        DataName.Set1AlarmRespirationFrequencyMax,      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)81,        DataName.Set1RespirationFrequencyMaxAlarmOn,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)82,        DataName.Set1AlarmRespirationFrequencyMin,      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)83,        DataName.Set1RespirationFrequencyMinAlarmOn,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)84,        DataName.Set1AlarmMinuteVolumeMax,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)85,        DataName.Set1MinuteVolumeMaxAlarmOn,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)86,        DataName.Set1AlarmMinuteVolumeMin,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)87,        DataName.Set1MinuteVolumeMinAlarmOn,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)88,        DataName.Set1AlarmFiO2Max,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)89,        DataName.Set1FiO2MaxAlarmOn,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)90,        DataName.Set1AlarmFiO2Min,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)91,        DataName.Set1FiO2MinAlarmOn,                    AccessKind.ReadAndWrite));  //-
            // The SpO2 limits are split. The minimum uses 92 and 93 here, while the maximum pair
            // uses 257 and 258 further down, so a caller setting both limits needs both ranges.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)92,        DataName.Set1AlarmSpO2Min,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)93,        DataName.Set1SpO2MinAlarmOn,                    AccessKind.ReadAndWrite));  //-
            // Set1SighMode at 94 ends a run in which every tag from 59 to 94 is registered in this
            // group. The Set2 and Set3 blocks repeat the same run.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)94,        DataName.Set1SighMode,                          AccessKind.ReadAndWrite));  //-
            // Tag 129 carries the therapy mode in each of the three sets.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)129,       DataName.Set1TherapyMode,                       AccessKind.ReadAndWrite));  //-
            // Set1InspirationTriggerCalmingOn at 250 is the first of the higher therapy tags. None
            // of the higher therapy tags match a device, user, identity, clock or humidifier tag,
            // so the tag-only table still maps each of them to a therapy group.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)250,       DataName.Set1InspirationTriggerCalmingOn,       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)257,       DataName.Set1AlarmSpO2Max,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)258,       DataName.Set1SpO2MaxAlarmOn,                    AccessKind.ReadAndWrite));  //-
            // The heart rate minimum pair, 261 and 262, is registered before the maximum pair, 259
            // and 260. Each tag is a separate key, so this order changes nothing.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)261,       DataName.Set1AlarmHeartRateMin,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)262,       DataName.Set1HeartRateMinAlarmOn,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)259,       DataName.Set1AlarmHeartRateMax,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)260,       DataName.Set1HeartRateMaxAlarmOn,               AccessKind.ReadAndWrite));  //-
            // 286 is the inspiration edge and 283 the expiration edge. Neither number can be
            // derived from the other, so take both from this table.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)286,       DataName.Set1PressureEdgeInspiration,           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)283,       DataName.Set1PressureEdgeExpiration,            AccessKind.ReadAndWrite));  //-
            // Set1InspirationTriggerOn at 317 is the first entry with no counterpart in the Set2
            // and Set3 blocks. GetDataNameFromTlvTag(317, Set2TherapyParameter) returns null.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)317,       DataName.Set1InspirationTriggerOn,              AccessKind.ReadAndWrite));  //-
            // Together with 317, the entries from here down to 339 and the final two, 294 and 296,
            // are the Set1-only tags. The entries 368, 369 and 374 to 379 between them appear in
            // all three sets.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)204,       DataName.Set1StartSoftStartTime,                AccessKind.ReadAndWrite));  //-
            // GetTlvTagFromDataName(Set1StartSoftStartPressure) returns 203, and
            // GetTlvParameterGroupFromDataName returns Set1TherapyParameter. No Set2 or Set3 entry
            // is registered under 203.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)203,       DataName.Set1StartSoftStartPressure,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)205,       DataName.Set1MaskTestTime,                      AccessKind.ReadAndWrite));  //-
            // 288 and 289, like 290 to 293 below, exist only in Set1. In the tag-only table they
            // therefore stay mapped to Set1TherapyParameter, since no later block writes them
            // again.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)288,       DataName.Set1AutoStartStopMode,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)289,       DataName.Set1AutoStopDelay,                     AccessKind.ReadAndWrite));  //-

            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)290,       DataName.Set1RespirationFrequencySafetyOn,      AccessKind.ReadAndWrite));  //-
            // The minimum, 292, is registered before the maximum, 291. Swapping these two lines
            // would change nothing, but swapping their numbers would silently exchange the two
            // values for every caller.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)292,       DataName.Set1ApapPressureMin,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)291,       DataName.Set1ApapPressureMax,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)293,       DataName.Set1ApapPressureRisingEdge,            AccessKind.ReadAndWrite));  //-
            // 206 and 207 fall inside the range 203 to 208 that only Set1 uses, and 208 is
            // registered further down, after 306.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)206,       DataName.Set1FlexLevelInspiration,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)207,       DataName.Set1FlexLevelExpiration,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)306,       DataName.Set1AlarmAirRecyclingOn,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)208,       DataName.Set1TitrationRampTime,                 AccessKind.ReadAndWrite));  //-
            // 337 follows 336, which all three sets share, but only this block registers 337.
            // GetDataNameFromTlvTag(337, Set3TherapyParameter) returns null.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)337,       DataName.Set1AutoStartLevel,                    AccessKind.ReadAndWrite));  //-
            // 340 is the maximum, 341 the minimum and 342 the rising edge. This matches the order
            // of 291 to 293 above, where 291 is the maximum and 293 the rising edge.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)340,       DataName.Set1AutoBilevelPressureMax,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)341,       DataName.Set1AutoBilevelPressureMin,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)342,       DataName.Set1AutoBilevelPressureRisingEdge,     AccessKind.ReadAndWrite));  //-
            // GetAccessKindFromDataName(Set1ObstructionDetectSensitivity) returns ReadAndWrite, as
            // for every entry in the therapy blocks, and its tag 338 is Set1-only.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)338,       DataName.Set1ObstructionDetectSensitivity,      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)339,       DataName.Set1AlarmDisconnectionWaitTime,        AccessKind.ReadAndWrite));  //-
            // From 368 on, the Set1 list rejoins the entries shared with Set2 and Set3. Because
            // Set3 is registered last, the tag-only entries for 368, 369 and 374 to 379 end up as
            // Set3TherapyParameter.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)368,       DataName.Set1CpfTargetFlow,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)369,       DataName.Set1CpfPressureMax,                    AccessKind.ReadAndWrite));  //-
            // The minimum of this pair uses 375, while the maximum uses 369. The tags of a pair
            // need not be adjacent, so look each one up by name.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)375,       DataName.Set1CpfPressureMin,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)376,       DataName.Set1AlarmPressureHigh,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)377,       DataName.Set1AlarmPressureLow,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)378,       DataName.Set1AlarmFlowDeviationPositive,        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)379,       DataName.Set1AlarmFlowDeviationNegative,        AccessKind.ReadAndWrite));  //-
            // 374 is registered after 379 in every set, and in each set it maps to that set's
            // MpvPressure name.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)374,       DataName.Set1MpvPressure,                       AccessKind.ReadAndWrite));  //-
            // 294 and 296 close the Set1 block and are Set1-only. Looking them up in
            // Set2TherapyParameter or Set3TherapyParameter returns null.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)294,       DataName.Set1FlexPressureMaxIncrease,           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set1TherapyParameter,      (ushort)296,       DataName.Set1FlexPressureMaxDecrease,           AccessKind.ReadAndWrite));  //-
            #endregion

            #region parm2
            // The Set2 list follows Set1 up to the pressure edges and then goes straight to the
            // flow and MPV entries. It has no Set1-only parameters.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)48,        DataName.Set2InspirationPressure,               AccessKind.ReadAndWrite));  //-

            // For every entry it has, this block reuses the Set1 tag. For these tags, keeping the
            // tag and changing the group from Set1TherapyParameter to Set2TherapyParameter selects
            // the Set2-prefixed name instead of the Set1 one.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)198,       DataName.Set2InspirationTimeMinOn,              AccessKind.ReadAndWrite));  //-
            // Here Set2ExpirationPressure is registered after 198, while Set1 registers 49 before
            // 198. Positions differ between blocks, so compare the blocks by tag.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)49,        DataName.Set2ExpirationPressure,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)197,       DataName.Set2ExpirationRatio,                   AccessKind.ReadAndWrite));  //-
            // GetTlvTagFromDataName(Set2CpapPressure) resolves to Set2TherapyParameter and returns
            // 188, the same number Set1CpapPressure returns.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)188,       DataName.Set2CpapPressure,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)50,        DataName.Set2PressureSupport,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)51,        DataName.Set2MaxPressureVolume,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)52,        DataName.Set2MinPressureVolume,                 AccessKind.ReadAndWrite));  //-
            // GetTlvCommandFromTlvParameterGroup(Set2TherapyParameter, false) returns 0xC015, the
            // same read command as for Set1. Only the group tells the sets apart.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)53,        DataName.Set2RespirationFrequency,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)55,        DataName.Set2InspirationTime,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)56,        DataName.Set2InspirationTimeAutoOn,             AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)57,        DataName.Set2InspirationTimeMax,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)58,        DataName.Set2InspirationTimeMin,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)59,        DataName.Set2ApnoeWaitTime,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)60,        DataName.Set2TidalVolume,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)61,        DataName.Set2SafetyVolume,                      AccessKind.ReadAndWrite));  //-
            // As in Set1, every entry here is ReadAndWrite, so GetAccessKindFromDataName gives the
            // same answer for each Set2 name.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)62,        DataName.Set2SafetyVolumeOn,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)63,        DataName.Set2SafetyVolumeAddPressure,           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)64,        DataName.Set2PressureSlopePattern,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)65,        DataName.Set2FlowPattern,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)66,        DataName.Set2InspirationTriggerSensitivity,     AccessKind.ReadAndWrite));  //-
            // All three sets share 336, unlike 337, which only Set1 registers.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)336,       DataName.Set2TriggerLevelInspiration,           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)67,        DataName.Set2ExpirationTriggerPercentage,       AccessKind.ReadAndWrite));  //-

            // The alarm entries from 68 to 94 match Set1 tag for tag, and only the Set2 prefix on
            // the names differs.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)68,        DataName.Set2AlarmPressureAberrationPositiv,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)69,        DataName.Set2AlarmPressureAberrationNegativ,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)70,        DataName.Set2AlarmApnoeWaitTime,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)71,        DataName.Set2ApnoeWaitTimeAlarmOn,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)72,        DataName.Set2InspirationTriggerIgnoreTime,      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)73,        DataName.Set2InspirationTriggerIgnoreTimeOn,    AccessKind.ReadAndWrite));  //-
            // GetDataNameFromTlvTag(74, Set2TherapyParameter) returns Set2AlarmLeakage, and
            // CheckIfTlvTagIsInTlvParameterGroup(74, Set2TherapyParameter) is true.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)74,        DataName.Set2AlarmLeakage,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)75,        DataName.Set2LeakageAlarmOn,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)76,        DataName.Set2AlarmTidalVolumeMax,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)77,        DataName.Set2TidalVolumeMaxAlarmOn,             AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)78,        DataName.Set2AlarmTidalVolumeMin,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)79,        DataName.Set2TidalVolumeMinAlarmOn,             AccessKind.ReadAndWrite));  //-

            // 328 to 331 appear in all three sets, so after Initialize the tag-only table holds
            // Set3TherapyParameter for each of them.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)328,       DataName.Set2AlarmVolumeInspirationMax,         AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)329,       DataName.Set2AlarmVolumeInspirationMin,         AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)330,       DataName.Set2AlarmVolumeExpirationMax,          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)331,       DataName.Set2AlarmVolumeExpirationMin,          AccessKind.ReadAndWrite));  //-

            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)80,        DataName.Set2AlarmRespirationFrequencyMax,      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)81,        DataName.Set2RespirationFrequencyMaxAlarmOn,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)82,        DataName.Set2AlarmRespirationFrequencyMin,      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)83,        DataName.Set2RespirationFrequencyMinAlarmOn,    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)84,        DataName.Set2AlarmMinuteVolumeMax,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)85,        DataName.Set2MinuteVolumeMaxAlarmOn,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)86,        DataName.Set2AlarmMinuteVolumeMin,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)87,        DataName.Set2MinuteVolumeMinAlarmOn,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)88,        DataName.Set2AlarmFiO2Max,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)89,        DataName.Set2FiO2MaxAlarmOn,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)90,        DataName.Set2AlarmFiO2Min,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)91,        DataName.Set2FiO2MinAlarmOn,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)92,        DataName.Set2AlarmSpO2Min,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)93,        DataName.Set2SpO2MinAlarmOn,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)94,        DataName.Set2SighMode,                          AccessKind.ReadAndWrite));  //-
            // Tag 129 returns Set2TherapyMode in this group.
            // CheckIfDataNameIsInTlvParameterGroup(Set2TherapyMode, Set1TherapyParameter) is
            // false, because each set's name is registered under one group only.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)129,       DataName.Set2TherapyMode,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)250,       DataName.Set2InspirationTriggerCalmingOn,       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)257,       DataName.Set2AlarmSpO2Max,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)258,       DataName.Set2SpO2MaxAlarmOn,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)261,       DataName.Set2AlarmHeartRateMin,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)262,       DataName.Set2HeartRateMinAlarmOn,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)259,       DataName.Set2AlarmHeartRateMax,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)260,       DataName.Set2HeartRateMaxAlarmOn,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)286,       DataName.Set2PressureEdgeInspiration,           AccessKind.ReadAndWrite));  //-
            // After 283, the Set1 block continues with its Set1-only entries. Lookups for 317, 204
            // or 288 in Set2TherapyParameter therefore return null.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)283,       DataName.Set2PressureEdgeExpiration,            AccessKind.ReadAndWrite));  //-

            // These eight entries, 368, 369 and 374 to 379, are the only tags above 336 that Set2
            // registers.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)368,       DataName.Set2CpfTargetFlow,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)369,       DataName.Set2CpfPressureMax,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)375,       DataName.Set2CpfPressureMin,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)376,       DataName.Set2AlarmPressureHigh,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)377,       DataName.Set2AlarmPressureLow,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)378,       DataName.Set2AlarmFlowDeviationPositive,        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)379,       DataName.Set2AlarmFlowDeviationNegative,        AccessKind.ReadAndWrite));  //-
            // Set2MpvPressure closes the block. Set2 now holds exactly the Set1 tags minus the
            // Set1-only ones.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set2TherapyParameter,      (ushort)374,       DataName.Set2MpvPressure,                       AccessKind.ReadAndWrite));  //-
            #endregion

            #region param3
            // Same tag layout as Set2, under the Set3 group.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)48,        DataName.Set3InspirationPressure,               AccessKind.ReadAndWrite));  //-

            // Set3 registers the same 72 tags as Set2, in the same order. This block is therefore
            // the last to write each of those tags into the tag-only table.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)198,        DataName.Set3InspirationTimeMinOn,             AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)49,        DataName.Set3ExpirationPressure,                AccessKind.ReadAndWrite));  //-
            // GetDataNameFromTlvTag(197, Set3TherapyParameter) returns Set3ExpirationRatio. The
            // same call with Set1TherapyParameter returns Set1ExpirationRatio.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)197,       DataName.Set3ExpirationRatio,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)188,       DataName.Set3CpapPressure,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)50,        DataName.Set3PressureSupport,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)51,        DataName.Set3MaxPressureVolume,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)52,        DataName.Set3MinPressureVolume,                  AccessKind.ReadAndWrite));  //-
            // GetTlvCommandFromTlvParameterGroupAsUshort(Set3TherapyParameter, true) returns
            // 0xC014, as it does for Set1 and Set2.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)53,        DataName.Set3RespirationFrequency,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)55,        DataName.Set3InspirationTime,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)56,        DataName.Set3InspirationTimeAutoOn,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)57,        DataName.Set3InspirationTimeMax,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)58,        DataName.Set3InspirationTimeMin,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)59,        DataName.Set3ApnoeWaitTime,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)60,        DataName.Set3TidalVolume,                        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)61,        DataName.Set3SafetyVolume,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)62,        DataName.Set3SafetyVolumeOn,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)63,        DataName.Set3SafetyVolumeAddPressure,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)64,        DataName.Set3PressureSlopePattern,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)65,        DataName.Set3FlowPattern,                        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)66,        DataName.Set3InspirationTriggerSensitivity,      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)336,       DataName.Set3TriggerLevelInspiration,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)67,        DataName.Set3ExpirationTriggerPercentage,        AccessKind.ReadAndWrite));  //-

            // As in the other sets, every tag from 68 to 94 is registered in this group, each with
            // a Set3-prefixed name.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)68,        DataName.Set3AlarmPressureAberrationPositiv,     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)69,        DataName.Set3AlarmPressureAberrationNegativ,     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)70,        DataName.Set3AlarmApnoeWaitTime,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)71,        DataName.Set3ApnoeWaitTimeAlarmOn,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)72,        DataName.Set3InspirationTriggerIgnoreTime,       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)73,        DataName.Set3InspirationTriggerIgnoreTimeOn,     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)74,        DataName.Set3AlarmLeakage,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)75,        DataName.Set3LeakageAlarmOn,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)76,        DataName.Set3AlarmTidalVolumeMax,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)77,        DataName.Set3TidalVolumeMaxAlarmOn,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)78,        DataName.Set3AlarmTidalVolumeMin,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)79,        DataName.Set3TidalVolumeMinAlarmOn,              AccessKind.ReadAndWrite));  //-

            // CheckIfDataNameIsInTlvParameterGroup(Set3AlarmVolumeInspirationMax,
            // Set3TherapyParameter) is true, and the same name checked against any other group
            // returns false.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)328,       DataName.Set3AlarmVolumeInspirationMax,          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)329,       DataName.Set3AlarmVolumeInspirationMin,          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)330,       DataName.Set3AlarmVolumeExpirationMax,           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)331,       DataName.Set3AlarmVolumeExpirationMin,           AccessKind.ReadAndWrite));  //-

            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)80,        DataName.Set3AlarmRespirationFrequencyMax,       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)81,        DataName.Set3RespirationFrequencyMaxAlarmOn,     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)82,        DataName.Set3AlarmRespirationFrequencyMin,       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)83,        DataName.Set3RespirationFrequencyMinAlarmOn,     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)84,        DataName.Set3AlarmMinuteVolumeMax,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)85,        DataName.Set3MinuteVolumeMaxAlarmOn,             AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)86,        DataName.Set3AlarmMinuteVolumeMin,               AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)87,        DataName.Set3MinuteVolumeMinAlarmOn,             AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)88,        DataName.Set3AlarmFiO2Max,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)89,        DataName.Set3FiO2MaxAlarmOn,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)90,        DataName.Set3AlarmFiO2Min,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)91,        DataName.Set3FiO2MinAlarmOn,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)92,        DataName.Set3AlarmSpO2Min,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)93,        DataName.Set3SpO2MinAlarmOn,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)94,        DataName.Set3SighMode,                           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)129,       DataName.Set3TherapyMode,                        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)250,       DataName.Set3InspirationTriggerCalmingOn,        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)257,       DataName.Set3AlarmSpO2Max,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)258,       DataName.Set3SpO2MaxAlarmOn,                     AccessKind.ReadAndWrite));  //-
            // As in Set1 and Set2, the minimum heart rate pair comes first and the maximum pair
            // second. The order has no effect on the lookups.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)261,       DataName.Set3AlarmHeartRateMin,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)262,       DataName.Set3HeartRateMinAlarmOn,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)259,       DataName.Set3AlarmHeartRateMax,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)260,       DataName.Set3HeartRateMaxAlarmOn,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)286,       DataName.Set3PressureEdgeInspiration,            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)283,       DataName.Set3PressureEdgeExpiration,             AccessKind.ReadAndWrite));  //-

            // Like Set2, Set3 goes from 283 straight to 368. Lookups for Set1-only tags such as
            // 317 and 204 return null in this group too.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)368,       DataName.Set3CpfTargetFlow,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)369,       DataName.Set3CpfPressureMax,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)375,       DataName.Set3CpfPressureMin,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)376,       DataName.Set3AlarmPressureHigh,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)377,       DataName.Set3AlarmPressureLow,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)378,       DataName.Set3AlarmFlowDeviationPositive,        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)379,       DataName.Set3AlarmFlowDeviationNegative,        AccessKind.ReadAndWrite));  //-
            // Set3MpvPressure at 374 is the last therapy registration. From here on, every tag
            // shared by the three sets points to Set3TherapyParameter in the tag-only table.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Set3TherapyParameter,      (ushort)374,       DataName.Set3MpvPressure,                       AccessKind.ReadAndWrite));  //-
            #endregion

            #region device parameter
            // The device and user groups share some tag numbers, for example 34, 245, 246 and 309.
            // Each shared tag maps to a different DataName in each group, except ScreenChangeTime.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)97,        DataName.ActiveTherapyParameterSet,             AccessKind.ReadAndWrite));  //-

            // Tag 97 holds ActiveTherapyParameterSet in DeviceParameter. Nothing in these tables
            // links its value to the Set1, Set2 or Set3 groups, and the by-tag lookups still need
            // the caller to name the group.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)100,       DataName.PinCode,                               AccessKind.ReadAndWrite));  //-
            // NumberOfTherapySets at 95 sits just above the therapy run 59 to 94 but belongs to
            // DeviceParameter. GetDataNameFromTlvTag(95, Set1TherapyParameter) returns null.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)95,        DataName.NumberOfTherapySets,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)36,        DataName.FiO2Monitoring,                        AccessKind.ReadAndWrite));  //-
            // 18 and 19 are low tags, close to the DeviceIdentity tags 12 to 16. No tag in this
            // block repeats a DeviceIdentity tag, so the two groups never overwrite each other in
            // the tag-only table.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)18,        DataName.DebugLevelSDCard,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)19,        DataName.DebugLevelDevice,                      AccessKind.ReadAndWrite));  //-
            // The six TouchCoefficient entries take 189 to 194, directly after 188, which the
            // therapy sets use. Being distinct numbers, they add new keys to the tag-only table
            // instead of overwriting.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)189,       DataName.TouchCoefficientA,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)190,       DataName.TouchCoefficientB,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)191,       DataName.TouchCoefficientC,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)192,       DataName.TouchCoefficientD,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)193,       DataName.TouchCoefficientE,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)194,       DataName.TouchCoefficientF,                     AccessKind.ReadAndWrite));  //-
            // GetDataNameFromTlvTag(34, DeviceParameter) returns UserMode. This per-group entry
            // survives the later registration of 34 under UserParameter, because that registration
            // goes into a different inner table.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)34,        DataName.UserMode,                              AccessKind.ReadAndWrite));  //-
            // UserParameter reuses 245 and 246 for UserSetSpecialScreenMode and
            // UserSetStandbyTime. CheckIfTlvTagIsInTlvParameterGroup(245, DeviceParameter) still
            // returns true after that.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)245,       DataName.SpecialScreenMode,                     AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)246,       DataName.StandbyTime,                           AccessKind.ReadAndWrite));  //-
            // StandbyTimeOn at 251 has no UserParameter counterpart, so 251 is one of the device
            // tags that the user block does not share.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)251,       DataName.StandbyTimeOn,                         AccessKind.ReadAndWrite));  //-
            // ReadOnly entries keep their AccessKind here. Callers that honour
            // GetAccessKindFromDataName will not write them.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)252,       DataName.ParameterUpdateConversion,             AccessKind.ReadOnly));  //-
            // ScreenChangeTime is registered again under UserParameter with ReadAndWrite access.
            // That later call replaces the DataName-to-group entry, so by-name lookups resolve to
            // UserParameter and ReadAndWrite. A lookup by tag in DeviceParameter still finds this
            // ReadOnly entry.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceParameter,           (ushort)309,       DataName.ScreenChangeTime,                      AccessKind.ReadOnly));  //-
            #endregion

            #region user parameter
            // Tag 34 is also used in DeviceParameter. Here it resolves to UserSetUserMode rather
            // than UserMode.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)34,        DataName.UserSetUserMode,                       AccessKind.ReadAndWrite));  //-

            // UserSetSpecialScreenMode at 245 is the second registration of that number. By-name
            // lookups for SpecialScreenMode and UserSetSpecialScreenMode are unaffected, because
            // the two DataNames are different keys.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)245,       DataName.UserSetSpecialScreenMode,              AccessKind.ReadAndWrite));  //-
            // GetTlvTagFromDataName(StandbyTime) and GetTlvTagFromDataName(UserSetStandbyTime)
            // both return 246. Only the group from GetTlvParameterGroupFromDataName tells which
            // group's table and commands apply.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)246,       DataName.UserSetStandbyTime,                    AccessKind.ReadAndWrite));  //-
            // From here on, each user tag is unique to UserParameter, apart from 309 further down.
            // These registrations only add keys to the tag-only table.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)98,        DataName.BrightnessNormal,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)99,        DataName.BrightnessSleep,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)104,       DataName.SoundVolume,                           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)105,       DataName.KeyLockOn,                             AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)106,       DataName.KeyLockTime,                           AccessKind.ReadAndWrite));  //-
            // ActiveLanguageID at 102 is ReadAndWrite in UserParameter. AvailableLanguages at 101
            // belongs to the Language group, which has no command in either direction.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)102,       DataName.ActiveLanguageID,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)103,       DataName.PressureUnit,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)131,       DataName.TherapySwitchOffMode,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)186,       DataName.BrightnessTurningKnob,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)185,       DataName.ShowInspirationstimeAsRatio,           AccessKind.ReadAndWrite));  //-
            // The three time plots use one run of three consecutive tags per property: 160 to 162
            // for the Y axis category, 163 to 165 for the time range and 166 to 168 for auto
            // scale. Plot N of a property takes the Nth tag of its run, so TimePlot2TimeRange is
            // 164.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)160,       DataName.TimePlot1YAxisCategory,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)161,       DataName.TimePlot2YAxisCategory,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)162,       DataName.TimePlot3YAxisCategory,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)166,       DataName.TimePlot1AutoScale,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)167,       DataName.TimePlot2AutoScale,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)168,       DataName.TimePlot3AutoScale,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)163,       DataName.TimePlot1TimeRange,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)164,       DataName.TimePlot2TimeRange,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)165,       DataName.TimePlot3TimeRange,                    AccessKind.ReadAndWrite));  //-
            // 171 to 178 form four minimum and maximum pairs, each minimum one below its maximum.
            // For example, TimePlotFlowLimitMin is 173 and TimePlotFlowLimitMax is 174.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)171,       DataName.TimePlotPressureLimitMin,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)172,       DataName.TimePlotPressureLimitMax,              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)173,       DataName.TimePlotFlowLimitMin,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)174,       DataName.TimePlotFlowLimitMax,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)175,       DataName.TimePlotVolumeLimitMin,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)176,       DataName.TimePlotVolumeLimitMax,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)177,       DataName.TimePlotFiO2LimitMin,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)178,       DataName.TimePlotFiO2LimitMax,                  AccessKind.ReadAndWrite));  //-
            // 169 and 170 belong to XYPlot1 and sit between the time plot runs ending at 168 and
            // the limits starting at 171. The XY plot limits then follow at 179 to 184.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)169,       DataName.XYPlot1Type,                           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)170,       DataName.XYPlot1Autoscale,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)179,       DataName.XYPlotPressureLimitMin,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)180,       DataName.XYPlotPressureLimitMax,                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)181,       DataName.XYPlotFlowLimitMin,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)182,       DataName.XYPlotFlowLimitMax,                    AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)183,       DataName.XYPlotVolumeLimitMin,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)184,       DataName.XYPlotVolumeLimitMax,                  AccessKind.ReadAndWrite));  //-
            // 30 and 31 are the lowest user tags, and no other group registers them.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)30,        DataName.PercentilePlot1Type,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)31,        DataName.PercentilePlot2Type,                   AccessKind.ReadAndWrite));  //-
            // The twelve MeasureBox entries use 218 to 229 in order, so MeasureBox N has tag 217 +
            // N. For example, MeasureBox07 is at 224.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)218,       DataName.MeasureBox01,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)219,       DataName.MeasureBox02,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)220,       DataName.MeasureBox03,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)221,       DataName.MeasureBox04,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)222,       DataName.MeasureBox05,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)223,       DataName.MeasureBox06,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)224,       DataName.MeasureBox07,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)225,       DataName.MeasureBox08,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)226,       DataName.MeasureBox09,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)227,       DataName.MeasureBox10,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)228,       DataName.MeasureBox11,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)229,       DataName.MeasureBox12,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)254,       DataName.VolumeUnit,                            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)325,       DataName.AlarmButtonHandling,                   AccessKind.ReadAndWrite));  //-
            // HumidifierLevel at 38 is a user setting. The humidifier readings from 285 onward
            // form their own group, with 0xC036 as both read and write command.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)38,        DataName.HumidifierLevel,                       AccessKind.ReadAndWrite));  //-
            // This second registration of ScreenChangeTime overrides the DeviceParameter one for
            // every lookup that starts from the DataName.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)309,       DataName.ScreenChangeTime,                      AccessKind.ReadAndWrite));  //-
            // NightModeOn at 276 and HumidifierOnParameter at 277 are registered apart, with 278
            // to 281 and 315 between them. Only the tag numbers matter, not the positions.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)276,       DataName.NightModeOn,                           AccessKind.ReadAndWrite));  //-
            // HeadRowMeasurement N has tag 277 + N, from 278 for the first to 281 for the fourth.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)278,       DataName.HeadRowMeasurement1,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)279,       DataName.HeadRowMeasurement2,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)280,       DataName.HeadRowMeasurement3,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)281,       DataName.HeadRowMeasurement4,                   AccessKind.ReadAndWrite));  //-
            // HeatTubeOnParameter at 315 is a user setting. Tag 316, HeatPowerTube, lives in
            // HumidifierMeasurementValues, a different group with its own commands.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)315,       DataName.HeatTubeOnParameter,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)277,       DataName.HumidifierOnParameter,                 AccessKind.ReadAndWrite));  //-
            // 354 to 356 and 358 hold the alarm clock settings, while 357 between them belongs to
            // ShowMenuRatings, which is registered after 358.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)354,       DataName.AlarmClockHour,                        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)355,       DataName.AlarmClockMinute,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)356,       DataName.AlarmClockOn,                          AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)358,       DataName.AlarmClockVolume,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)357,       DataName.ShowMenuRatings,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)362,       DataName.MaskLeakageType,                       AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)187,       DataName.BrightnessLED,                         AccessKind.ReadAndWrite));  //-
            // The date and time format entries, 390 to 392, are the highest user tags.
            // GetTlvTagFromDataName(TimeFormat) returns 392.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)390,       DataName.DateFormat,                            AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)391,       DataName.DateDelimiter,                         AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.UserParameter,             (ushort)392,       DataName.TimeFormat,                            AccessKind.ReadAndWrite));  //-
            #endregion

            #region measurementvalues
            // Measurement values are all ReadOnly. The write command table has no entry for this
            // group, so asking for its write command returns null.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)115,       DataName.ActualVoltageOfVBus,                   AccessKind.ReadOnly));  //-
            // GetTlvCommandFromTlvParameterGroup(MeasurementValues, false) returns 0xC00D, the
            // only command this group has. GetAccessKindFromDataName returns ReadOnly for each of
            // its names.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)116,       DataName.ActualVoltageOfOut,                    AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)117,       DataName.ActualVoltageOfAccu,                   AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)118,       DataName.ActualVoltageOfDCV,                    AccessKind.ReadOnly));  //-
            // The tags 115 to 128 run without gaps from ActualVoltageOfVBus to
            // ActualCurrentDC_24V, voltages first and the four currents from 125.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)119,       DataName.ActualVoltageOf2V5,                    AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)120,       DataName.ActualVoltageOf3V3,                    AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)121,       DataName.ActualVoltageOf5V0,                    AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)122,       DataName.ActualVoltageOf5V0Negativ,             AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)123,       DataName.ActualVoltageOf12V0,                   AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)124,       DataName.ActualVoltageOfMicro,                  AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)125,       DataName.ActualCurrentCharge,                   AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)126,       DataName.ActualCurrentAccu,                     AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)127,       DataName.ActualCurrentDC_12V,                   AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)128,       DataName.ActualCurrentDC_24V,                   AccessKind.ReadOnly));  //-
            // 146 to 148 hold the three power switch states, and 149 and 151 hold the two supply
            // errors. The counter tags 140 to 145 lie just below, and these numbers add separate
            // keys to the tag-only table.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)146,       DataName.StatusPowerswitch_24V,                 AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)147,       DataName.StatusPowerswitch_12V,                 AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)148,       DataName.StatusPowerswitch_Accu,                AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)149,       DataName.PowerSupplyError_24V,                  AccessKind.ReadOnly));  //-
            // CheckIfDataNameIsInTlvParameterGroup(PowerSupplyError_Accu, MeasurementValues) is
            // true, and GetTlvTagFromDataName returns 151.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.MeasurementValues,         (ushort)151,       DataName.PowerSupplyError_Accu,                 AccessKind.ReadOnly));  //-
            #endregion measurment values

            #region DeviceIdentity
            // Identity entries mix writable and read-only tags. Both use the same group, and both
            // use the same read and write commands.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity,            (ushort)13,        DataName.SerialNumber,                          AccessKind.ReadAndWrite));  //-
            // SerialNumber and DistributionName are writable. GetAccessKindFromDataName returns
            // ReadAndWrite for them and ReadOnly for DistributionVersion and FirmwareVersion
            // below.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity,            (ushort)14,        DataName.DistributionName,                      AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity,            (ushort)15,        DataName.DistributionVersion,                   AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity,            (ushort)16,        DataName.FirmwareVersion,                       AccessKind.ReadOnly));  //-

            // DeviceId at 12 is registered after 13 to 16. Its tag is the lowest in the whole
            // mapping.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity,            (ushort)12,        DataName.DeviceId,                              AccessKind.ReadOnly));  //-
            // ParameterVersion at 233 and ParameterSetupFlags at 326 are both ReadOnly, and no
            // other group registers these numbers.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity,            (ushort)233,       DataName.ParameterVersion,                      AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity,            (ushort)326,       DataName.ParameterSetupFlags,                   AccessKind.ReadOnly));  //-

            // These three entries carry a parent structure list, returned by
            // GetTlvParentStructure. It is the tag these values are nested under.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity, new List<ushort> {(ushort)32788},(ushort)214,       DataName.HardwareVersionA,                      AccessKind.ReadAndWrite));  //-
            // Each hardware version entry gets its own new list. GetTlvParentStructure therefore
            // returns three distinct list objects, each holding the same single value, 32788.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity, new List<ushort> {(ushort)32788},(ushort)215,       DataName.HardwareVersionB,                      AccessKind.ReadAndWrite));  //-
            // HardwareVersionC at 216 ends the nested entries. 214 to 216 appear in no other
            // group, so they need no group to resolve in the tag-only table.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceIdentity, new List<ushort> {(ushort)32788},(ushort)216,       DataName.HardwareVersionC,                      AccessKind.ReadAndWrite));  //-
            #endregion device identity

            #region real time clock
            // Clock fields are separate tags. A complete time therefore involves several of them,
            // while DeviceClock has its own tag, 241.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)132,       DataName.Year,                                  AccessKind.ReadAndWrite));  //-

            // Year to Second take 132 to 137 in order, each field one above the previous, so
            // GetTlvTagFromDataName(Minute) returns 136.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)133,       DataName.Month,                                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)134,       DataName.Day,                                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)135,       DataName.Hour,                                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)136,       DataName.Minute,                                AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)137,       DataName.Second,                                AccessKind.ReadAndWrite));  //-
            // SummerTime and WeekDay are ReadOnly, although their group's write command is 0xC018.
            // The group command alone does not show which fields may be written, but
            // GetAccessKindFromDataName does.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)138,       DataName.SummerTime,                            AccessKind.ReadOnly));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)139,       DataName.WeekDay,                               AccessKind.ReadOnly));  //-
            // DeviceClock at 241 is ReadAndWrite and, unlike the fields above, uses a number
            // outside 132 to 139.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.RealTimeClock,             (ushort)241,       DataName.DeviceClock,                           AccessKind.ReadAndWrite));  //-
            #endregion real time clock

            #region counter
            // The counter group has separate read (0xC017) and write (0xC016) commands.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Counter,                   (ushort)140,       DataName.CounterOperation,                      AccessKind.ReadAndWrite));  //-
            // CounterOperation and CounterOperationFix use 140 and 141. The therapy counters are
            // then registered out of numeric order, as 144, 143 and 142.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Counter,                   (ushort)141,       DataName.CounterOperationFix,                   AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Counter,                   (ushort)144,       DataName.CounterTherapy,                        AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Counter,                   (ushort)143,       DataName.CounterTherapyFix,                     AccessKind.ReadAndWrite));  //-
            // CounterTherapyService at 142 and CounterTurbineService at 145 complete the six
            // counter tags, 140 to 145, all ReadAndWrite.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Counter,                   (ushort)142,       DataName.CounterTherapyService,                 AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Counter,                   (ushort)145,       DataName.CounterTurbineService,                 AccessKind.ReadAndWrite));  //-
            #endregion counter

            #region language
            // Only one entry, ReadOnly. Language has no entry in either command table, so both
            // command lookups return null for this group.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.Language,                  (ushort)101,       DataName.AvailableLanguages,                    AccessKind.ReadOnly));  //-
            #endregion language

            #region BatteryTest
            // BatteryTest is read with 0xC01A and written with 0xC02B.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.BatteryTest,               (ushort)196,       DataName.ActualBatteryCapacityRelative,         AccessKind.ReadAndWrite));  //-
            // ActualBatteryTimeStamp at 211 is ReadAndWrite, and the next entry at 212 is
            // ReadOnly. All three battery entries share the BatteryTest commands.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.BatteryTest,               (ushort)211,       DataName.ActualBatteryTimeStamp,                AccessKind.ReadAndWrite));  //-
            // For tags classified as commands, GetTlvParameterGroupFromCommandTag returns
            // BatteryTest for both 0xC01A and 0xC02B. Either command then leads to the tags 196,
            // 211 and 212 of this group.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.BatteryTest,               (ushort)212,       DataName.ActualStatusAccuData,                  AccessKind.ReadOnly));  //-
            #endregion BatteryTest

            #region DeviceState
            // DeviceState has a read command but no write command.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.DeviceState,               (ushort)33,        DataName.DoubleLineDevice,                      AccessKind.ReadOnly));  //-
            #endregion DeviceState

            #region HumidifierMeasurementValues
            // All humidifier values are registered as ReadAndWrite, and the group has entries in
            // both command tables.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)363,      DataName.HumidifierState,                       AccessKind.ReadAndWrite));  //-
            // HeatPower at 285 lies between the therapy edge tags 283 and 286 but belongs to this
            // group. CheckIfTlvTagIsInTlvParameterGroup(285, Set1TherapyParameter) returns false.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)285,      DataName.HeatPower,                             AccessKind.ReadAndWrite));  //-
            // HeatPowerTube at 316 is one above HeatTubeOnParameter at 315 in UserParameter, yet
            // the two belong to different groups with different commands.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)316,      DataName.HeatPowerTube,                         AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)364,      DataName.TubeHeaterState,                       AccessKind.ReadAndWrite));  //-
            // 363 to 366 hold the humidifier and tube heater states, the state extensions and the
            // error flags. Here 364 is registered after 316.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)365,      DataName.HumidifierStateExtensions,             AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)366,      DataName.HumidifierErrorFlags,                  AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)313,      DataName.PlateTemperature,                      AccessKind.ReadAndWrite));  //-
            // MaxPower, MinPower and ActualPower use 322 to 324, and UsableMaxPower at 320 is
            // registered last in the group.
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)322,      DataName.MaxPower,                              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)323,      DataName.MinPower,                              AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)324,      DataName.ActualPower,                           AccessKind.ReadAndWrite));  //-
            AddTlvDataNameMapObject(new TlvDataNameMapObject(TlvParameterGroup.HumidifierMeasurementValues, (ushort)320,      DataName.UsableMaxPower,                        AccessKind.ReadAndWrite));  //-
            #endregion HumidifierMeasurementValues

            #region flatHierarchyTags

            // Each command appears in both its 0xC0xx and its 0xE0xx form. An incoming tag is
            // therefore found whether or not TlvInterpreter can reduce an answer tag to its
            // command tag. The two blocks must be kept in step.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC00D, TlvParameterGroup.MeasurementValues);  //-
            // DeviceIdentity and several other groups are listed under two commands, their read
            // one and their write one. Either command identifies the group.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC004, TlvParameterGroup.DeviceIdentity);  //-
            // Add, unlike the indexer in AddTlvDataNameMapObject, throws ArgumentException on a
            // repeated key. A duplicate in this table would make the type initializer fail and
            // leave the whole class unusable.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC00B, TlvParameterGroup.DeviceIdentity);  //-
            // RealTimeClock is found under 0xC019, its read command, and under 0xC018, its write
            // command, matching the two command tables below.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC019, TlvParameterGroup.RealTimeClock);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC018, TlvParameterGroup.RealTimeClock);  //-
            // For Counter, 0xC017 reads and 0xC016 writes, matching the entries in
            // _tlvParameterGroupToTlvCommand.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC017, TlvParameterGroup.Counter);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC016, TlvParameterGroup.Counter);  //-
            // The two BatteryTest commands are not adjacent numbers, 0xC01A and 0xC02B, but each
            // is a separate key here.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC01A, TlvParameterGroup.BatteryTest);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC02B, TlvParameterGroup.BatteryTest);  //-
            // DeviceState appears only under its read command, matching the missing write entry
            // for it in the command table.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC013, TlvParameterGroup.DeviceState); //-

            // Each 0xE0xx key differs from its 0xC0xx partner only in the high byte, as 0xC00D and
            // 0xE00D do. Adding a group here means adding both forms.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE00D, TlvParameterGroup.MeasurementValues);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE004, TlvParameterGroup.DeviceIdentity);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE00B, TlvParameterGroup.DeviceIdentity);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE019, TlvParameterGroup.RealTimeClock);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE018, TlvParameterGroup.RealTimeClock);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE017, TlvParameterGroup.Counter);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE016, TlvParameterGroup.Counter);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE01A, TlvParameterGroup.BatteryTest);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE02B, TlvParameterGroup.BatteryTest);  //-
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE013, TlvParameterGroup.DeviceState);  //-

            // The humidifier pair is kept apart from the blocks above but follows the same 0xC0xx
            // and 0xE0xx rule.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xC036, TlvParameterGroup.HumidifierMeasurementValues);          //-
            // With this line the flat table holds 22 keys: ten 0xC0xx, ten 0xE0xx and this
            // humidifier pair.
            _dictionaryFlatHierarchyTlvCommandParameterGroup.Add((ushort)0xE036, TlvParameterGroup.HumidifierMeasurementValues);  //-
            #endregion

            #region tlvParameterGroupToTlvCommand

            // Write commands. All five settings groups share 0xC014, so the command alone cannot
            // tell them apart. This is why 0xC014 and 0xC015 are left out of the flat command
            // table, and why GetTlvParameterGroupFromCommandTag returns null for them.
            _tlvParameterGroupToTlvCommand.Add(true, new Dictionary<TlvParameterGroup, TlvTag>
            {
                {TlvParameterGroup.Set1TherapyParameter,    (TlvTag)0xC014},
                {TlvParameterGroup.Set2TherapyParameter,    (TlvTag)0xC014},
                {TlvParameterGroup.Set3TherapyParameter,    (TlvTag)0xC014},
                {TlvParameterGroup.UserParameter,           (TlvTag)0xC014},
                {TlvParameterGroup.DeviceParameter,         (TlvTag)0xC014},
                {TlvParameterGroup.DeviceIdentity,          (TlvTag)0xC00B},
                {TlvParameterGroup.RealTimeClock,           (TlvTag)0xC018},
                {TlvParameterGroup.Counter,                 (TlvTag)0xC016},
                {TlvParameterGroup.BatteryTest,             (TlvTag)0xC02B},
                {TlvParameterGroup.HumidifierMeasurementValues, (TlvTag)0xC036}
            });         //-

            // Read commands. The settings groups share 0xC015 in the same way as the write table.
            _tlvParameterGroupToTlvCommand.Add(false, new Dictionary<TlvParameterGroup, TlvTag>
            {
                {TlvParameterGroup.Set1TherapyParameter,        (TlvTag)0xC015},
                {TlvParameterGroup.Set2TherapyParameter,        (TlvTag)0xC015},
                {TlvParameterGroup.Set3TherapyParameter,        (TlvTag)0xC015},
                {TlvParameterGroup.UserParameter,               (TlvTag)0xC015},
                {TlvParameterGroup.DeviceParameter,             (TlvTag)0xC015},
                {TlvParameterGroup.MeasurementValues,           (TlvTag)0xC00D},
                {TlvParameterGroup.DeviceIdentity,              (TlvTag)0xC004},
                {TlvParameterGroup.RealTimeClock,               (TlvTag)0xC019},
                {TlvParameterGroup.Counter,                     (TlvTag)0xC017},
                {TlvParameterGroup.BatteryTest,                 (TlvTag)0xC01A},
                {TlvParameterGroup.DeviceState,                 (TlvTag)0xC013},
                {TlvParameterGroup.HumidifierMeasurementValues, (TlvTag)0xC036}
            });         //-
            #endregion
        }

        /// <summary>
        /// Adds one entry to all four lookups. Indexer assignment is used instead of Add, so a
        /// repeated DataName or tag silently replaces the earlier value instead of throwing. Keep
        /// new registrations unique within their group.
        /// </summary>
        private void AddTlvDataNameMapObject(TlvDataNameMapObject dataNameMapObject)
        {
            // DataName -----------------------------------
            if (!_dictionaryDataNameTlvTag.ContainsKey(dataNameMapObject.ParameterGroup))
            {
                // The inner table for a group is created on the group's first entry. Groups with
                // no entries never get one, and every reader must check the outer key first.
                _dictionaryDataNameTlvTag.Add(dataNameMapObject.ParameterGroup, new Dictionary<DataName, TlvDataNameMapObject>());
            }

            // The tag direction gets the same on-demand creation. Because both outer tables gain a
            // group key in the same call, a group present in one is also present in the other.
            if (!_dictionaryTlvTagDataName.ContainsKey(dataNameMapObject.ParameterGroup))
            {
                // For example, the first Set2 entry creates empty Set2TherapyParameter tables in
                // both outer dictionaries, and the remaining 71 Set2 entries reuse them.
                _dictionaryTlvTagDataName.Add(dataNameMapObject.ParameterGroup, new Dictionary<ushort, TlvDataNameMapObject>());
            }

            // Both directions are written from the same object. Inside one group, tag and DataName
            // therefore stay consistent with each other as long as neither is registered twice.
            _dictionaryDataNameTlvTag[dataNameMapObject.ParameterGroup][dataNameMapObject.DataName] = dataNameMapObject;
            // For example, the Set2 entry for 48 is stored under key 48 in the Set2 table only,
            // and the Set1 entry for 48 registered earlier stays untouched.
            _dictionaryTlvTagDataName[dataNameMapObject.ParameterGroup][dataNameMapObject.TlvTag]   = dataNameMapObject;
            
            // Not scoped by group. The last group registered for this DataName wins.
            _dictionaryDataNameTlvParameterGroup[dataNameMapObject.DataName]                        = dataNameMapObject.ParameterGroup;
            // Tag 204, used only by Set1, keeps Set1TherapyParameter. Tag 48 is written here three
            // times and ends as Set3TherapyParameter.
            _dictionaryPrimitiveTlvTlvParameterGroup[dataNameMapObject.TlvTag]                      = dataNameMapObject.ParameterGroup;
        }                                                                                               //-
        #endregion private

        #region public

        #region static
        /// <summary>
        /// gets parameter group from dataname.
        /// </summary>
        public static TlvParameterGroup? GetTlvParameterGroupFromDataName(DataName dataName)
        {
            // Returns null for a DataName that was never registered.
            return Instance.PrivateGetTlvParameterGroupFromDataName(dataName);
        }

            /// <summary>
            /// gets parameter group from dataname.
            /// </summary>
            private TlvParameterGroup? PrivateGetTlvParameterGroupFromDataName(DataName dataName)
            {
                // Looked up in the group-independent table. For a DataName registered in two
                // groups, the result is the group registered last.
                if (_dictionaryDataNameTlvParameterGroup.ContainsKey(dataName))
                {
                    // For example, Set2PressureSupport yields Set2TherapyParameter and
                    // HardwareVersionA yields DeviceIdentity. The ContainsKey check above keeps
                    // the indexer from throwing KeyNotFoundException.
                    return _dictionaryDataNameTlvParameterGroup[dataName];
                }
                else
                {
                    // Returning null instead of a default group keeps an unregistered DataName
                    // from being mistaken for a member of whichever group the enum's zero value
                    // names.
                    return null;
                }
            }                                                                                           //-


        /// <summary>
        /// checks if dataname is in parameter group.
        /// </summary>
        public static bool CheckIfDataNameIsInTlvParameterGroup(DataName dataName, TlvParameterGroup tlvParameterGroup)
        {
            // For example, (Set1FlexLevelInspiration, Set1TherapyParameter) is true, while
            // (Set1FlexLevelInspiration, Set2TherapyParameter) is false, because that name is
            // registered under Set1 only. The && in the private method short-circuits, so an
            // unknown name never reaches the indexer.
            return Instance.PrivateCheckIfDataNameIsInTlvParameterGroup(dataName, tlvParameterGroup);
        }

            /// <summary>
            /// checks if dataname is in parameter group.
            /// </summary>
            private bool PrivateCheckIfDataNameIsInTlvParameterGroup(DataName dataName, TlvParameterGroup tlvParameterGroup)
            {
                // Compares against the single group stored for the DataName. This returns false
                // for an earlier group, even though the DataName is still present in that group's
                // per-group table.
                return (_dictionaryDataNameTlvParameterGroup.ContainsKey(dataName) && tlvParameterGroup == _dictionaryDataNameTlvParameterGroup[dataName]);
            }                                                                                           //-


        /// <summary>
        /// checks if tlv tag is in parameter group.
        /// </summary>
        public static bool CheckIfTlvTagIsInTlvParameterGroup(ushort tlvTag, TlvParameterGroup tlvParameterGroup)
        {
            // For example, (309, DeviceParameter) and (309, UserParameter) both return true, while
            // (309, Set1TherapyParameter) returns false. A group with no registrations fails at
            // the first ContainsKey.
            return Instance.PrivateCheckIfTlvTagIsInTlvParameterGroup(tlvTag, tlvParameterGroup);
        }

            /// <summary>
            /// checks if tlv tag is in parameter group.
            /// </summary>
            private bool PrivateCheckIfTlvTagIsInTlvParameterGroup(ushort tlvTag, TlvParameterGroup tlvParameterGroup)
            {
                // Uses the per-group table, not the tag-only lookup. This way shared tags such as
                // 48 are judged correctly for each group.
                return (
                        (_dictionaryTlvTagDataName.ContainsKey(tlvParameterGroup)) && _dictionaryTlvTagDataName[tlvParameterGroup].ContainsKey(tlvTag)
                        );
            }                                                                                           //-


        /// <summary>
        /// gets parameter tlv tag from dataname.
        /// </summary>
        public static ushort? GetTlvTagFromDataName(DataName dataName)
        {
            // For example, Set1AutoStopDelay returns 289 and Set3MpvPressure returns 374, while a
            // DataName that Initialize never registers returns null.
            return Instance.PrivateGetTlvTagFromDataName(dataName);
        }

            /// <summary>
            /// gets parameter tlv tag from dataname.
            /// </summary>
            private ushort? PrivateGetTlvTagFromDataName(DataName dataName)
            {
                // First finds the group for the name, then checks that group's table. Both steps
                // must succeed, and if either fails the result is null.
                if (_dictionaryDataNameTlvParameterGroup.ContainsKey(dataName) && _dictionaryDataNameTlvTag[_dictionaryDataNameTlvParameterGroup[dataName]].ContainsKey(dataName))
                {
                    // The inner index cannot miss here. AddTlvDataNameMapObject creates a group's
                    // inner table before it records that group for the name, and the condition
                    // above has already found the name in that table.
                    return _dictionaryDataNameTlvTag[_dictionaryDataNameTlvParameterGroup[dataName]][dataName].TlvTag;
                }
                else
                {
                    // A nullable result lets callers tell an unknown name from a real tag without
                    // reserving any tag number as a marker.
                    return null;
                }
            }                                                                                           //-


        /// <summary>
        /// gets accesskind from dataname.
        /// </summary>
        public static AccessKind? GetAccessKindFromDataName(DataName dataName)
        {
            // For example, DistributionVersion returns ReadOnly, SerialNumber returns ReadAndWrite
            // and every measurement value returns ReadOnly. The class only reports the access
            // kind, and the command lookups never consult it.
            return Instance.PrivateGetAccessKindFromDataName(dataName);
        }

            /// <summary>
            /// gets accesskind from dataname.
            /// </summary>
            private AccessKind? PrivateGetAccessKindFromDataName(DataName dataName)
            {
                // Access kind comes from the entry in the group stored for the name. For
                // ScreenChangeTime that gives ReadAndWrite from UserParameter.
                if (_dictionaryDataNameTlvParameterGroup.ContainsKey(dataName) && _dictionaryDataNameTlvTag[_dictionaryDataNameTlvParameterGroup[dataName]].ContainsKey(dataName))
                {
                    // The access kind comes from the same entry that supplies the tag for this
                    // name, so tag and access kind for one name always come from one registration.
                    return _dictionaryDataNameTlvTag[_dictionaryDataNameTlvParameterGroup[dataName]][dataName].AccessKind;
                }
                else
                {
                    // Null covers both an unregistered name and a name whose stored group has no
                    // entry for it, and the two cases are not told apart.
                    return null;
                }
            }                                                                                       //-


        /// <summary>
        /// gets dataname from tlv tag.
        /// </summary>
        public static DataName? GetDataNameFromTlvTag(ushort tlvTag, TlvParameterGroup tlvParameterGroup)
        {
            // For example, (48, Set1TherapyParameter) returns Set1InspirationPressure and (48,
            // Set3TherapyParameter) returns Set3InspirationPressure. Likewise, (34,
            // DeviceParameter) returns UserMode and (34, UserParameter) returns UserSetUserMode.
            return Instance.PrivateGetDataNameFromTlvTag(tlvTag, tlvParameterGroup);
        }

            /// <summary>
            /// gets dataname from tlv tag.
            /// </summary>
            private DataName? PrivateGetDataNameFromTlvTag(ushort tlvTag, TlvParameterGroup tlvParameterGroup)
            {
                // Returns null when the group has no entries or the tag is unknown in that group.
                // A tag that is known in another group still returns null here.
                if (_dictionaryTlvTagDataName.ContainsKey(tlvParameterGroup) && _dictionaryTlvTagDataName[tlvParameterGroup].ContainsKey(tlvTag))
                {
                    // Because the tag table is keyed by group first, this is the only by-tag
                    // lookup that reaches both ScreenChangeTime entries under 309. Both return the
                    // same name, while the ReadOnly and ReadAndWrite access kinds stay on their
                    // separate entries.
                    return _dictionaryTlvTagDataName[tlvParameterGroup][tlvTag].DataName;
                }
                else
                {
                    // For example, (204, Set2TherapyParameter) ends here, since only the Set1
                    // block registers 204.
                    return null;
                }
            }                                                                                       //-


        /// <summary>
        /// gets parameter group from commandtag.
        /// </summary>
        public static TlvParameterGroup? GetTlvParameterGroupFromCommandTag(ushort commandTag)
        {
            // For example, if TlvInterpreter treats both as plain command tags, 0xC017 returns
            // Counter and 0xC015 returns null, even though five groups read through it.
            return Instance.PrivateGetTlvParameterGroup(commandTag);
        }

            /// <summary>
            /// gets parameter group from commandtag.
            /// </summary>
            private TlvParameterGroup? PrivateGetTlvParameterGroup(ushort commandTag)
            {
                // Tags that are neither a command nor an answer go straight to null without
                // touching the table.
                if (TlvInterpreter.IsCommandTag(commandTag) || TlvInterpreter.IsAnswerCommandTag(commandTag))
                {
                    // The answer check is repeated to decide whether the reduction step applies. A
                    // plain command tag skips it and is looked up unchanged.
                    if (TlvInterpreter.IsAnswerCommandTag(commandTag))
                    {
                        // An answer tag is reduced to its command tag before the table lookup. If
                        // the reduction yields null, the original tag is kept, and it can still
                        // match one of the 0xE0xx entries.
                        ushort? tmpCommandTag = TlvInterpreter.GetCommandTag(commandTag);

                        // GetCommandTag returns a nullable value, and the cast on the next line
                        // would throw InvalidOperationException if it ran on null.
                        if (tmpCommandTag != null)
                        {
                            // Reassigning the parameter means the method works only with the
                            // reduced tag from here on. The caller's value is unaffected, because
                            // ushort is passed by value.
                            commandTag = (ushort)tmpCommandTag;
                        }
                    }

                    // Shared settings commands such as 0xC014 and 0xC015 are not in this table.
                    // For them this method returns null.
                    if (_dictionaryFlatHierarchyTlvCommandParameterGroup.ContainsKey(commandTag))
                    {
                        // For tags classified as commands, 0xC02B and 0xC01A both return
                        // BatteryTest. 0xC036 returns HumidifierMeasurementValues, the one group
                        // whose read and write commands are the same tag.
                        return _dictionaryFlatHierarchyTlvCommandParameterGroup[commandTag];
                    }
                }
                // This line is reached both for tags that fail the classification and for
                // classified tags missing from the flat table, so a null result does not say which
                // case occurred.
                return null;
            }                                                                                           //-


        /// <summary>
        /// gets ushort tlv command from parameter group.
        /// </summary>
        /// <param name="tlvParameterGroup">the parameter group.</param>
        /// <param name="write">true if it is a write command.</param>
        public static ushort? GetTlvCommandFromTlvParameterGroupAsUshort(TlvParameterGroup tlvParameterGroup, bool write)
        {
            // For example, (Counter, true) gives 0xC016 and (Counter, false) gives 0xC017.
            // (UserParameter, true) gives 0xC014, the same value as for the three therapy sets and
            // DeviceParameter.
            return Instance.PrivateGetTlvCommandFromTlvParameterGroupAsUshort(tlvParameterGroup, write);
        }

            /// <summary>
            /// gets ushort tlv command from parameter group.
            /// </summary>
            private ushort? PrivateGetTlvCommandFromTlvParameterGroupAsUshort(TlvParameterGroup tlvParameterGroup, bool write)
            {
                // Returns null when the group has no command in the requested direction. Examples
                // are MeasurementValues or DeviceState with write set to true, and Language in
                // either direction.
                if (_tlvParameterGroupToTlvCommand.ContainsKey(write) && _tlvParameterGroupToTlvCommand[write].ContainsKey(tlvParameterGroup))
                {
                    // The TlvTag value is cast back to its numeric form. This is the same number
                    // that was written as the cast literal in Initialize.
                    return (ushort)_tlvParameterGroupToTlvCommand[write][tlvParameterGroup];
                }
                else
                {
                    // After Initialize, the outer ContainsKey(write) always succeeds, since both
                    // true and false are added. The group check is the one that can fail, as for
                    // Language.
                    return null;    
                }
            }                                                                                           //-


        /// <summary>
        /// gets tlv command from parameter group.
        /// </summary>
        /// <param name="tlvParameterGroup">the parameter group.</param>
        /// <param name="write">true if it is a write command.</param>
        public static TlvTag? GetTlvCommandFromTlvParameterGroup(TlvParameterGroup tlvParameterGroup, bool write)
        {
            // Both variants read the same dictionary, so for any group and direction they agree on
            // whether a command exists and which number it has.
            return Instance.PrivateGetTlvCommandFromTlvParameterGroup(tlvParameterGroup, write);
        }

            /// <summary>
            /// gets tlv command from parameter group.
            /// </summary>
            private TlvTag? PrivateGetTlvCommandFromTlvParameterGroup(TlvParameterGroup tlvParameterGroup, bool write)
            {
                // Same lookup as the ushort variant, returning the enum value instead.
                if (_tlvParameterGroupToTlvCommand.ContainsKey(write) && _tlvParameterGroupToTlvCommand[write].ContainsKey(tlvParameterGroup))
                {
                    // For example, (DeviceState, false) returns 0xC013 as a TlvTag, while
                    // (DeviceState, true) falls through to the null branch.
                    return _tlvParameterGroupToTlvCommand[write][tlvParameterGroup];
                }
                else
                {
                    // Null means no command in that direction. Callers must check HasValue before
                    // sending anything for the group.
                    return null;   
                }
            }                                                                                           //-


        /// <summary>
        /// gets the tlv parent structure from dataname.
        /// </summary>
        public static List<ushort> GetTlvParentStructure(DataName dataName)
        {
            // For example, HardwareVersionB returns its list holding 32788. For entries registered
            // without a list, the result is whatever that constructor of TlvDataNameMapObject
            // leaves in TlvParentStructure, which this class does not set.
            return Instance.PrivateGetTlvParentStructure(dataName);
        }

            /// <summary>
            /// gets the tlv parent structure from dataname.
            /// </summary>
            private List<ushort> PrivateGetTlvParentStructure(DataName dataName)
            {
                // Returns null for an unregistered DataName. For a registered one, it returns
                // whatever list the entry holds.
                if (_dictionaryDataNameTlvParameterGroup.ContainsKey(dataName) && _dictionaryDataNameTlvTag[_dictionaryDataNameTlvParameterGroup[dataName]].ContainsKey(dataName))
                {
                    // The list comes from the entry stored for the name's single group, so for
                    // ScreenChangeTime it comes from the UserParameter registration.
                    return _dictionaryDataNameTlvTag[_dictionaryDataNameTlvParameterGroup[dataName]][dataName].TlvParentStructure;
                }
                else
                {
                    // To tell an unregistered name from one without a parent list, call
                    // GetTlvParameterGroupFromDataName, which returns null only for the
                    // unregistered name.
                    return null;    
                }
            }                                                                                           //-
        #endregion

        #endregion public

        #endregion methods
    }
}
