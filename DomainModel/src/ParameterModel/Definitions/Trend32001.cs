/*
 * Builds the whole parameter lookup for one device family in a single constructor, driven by a
 * setup-flag word. It records the integer codes each enumerated tag may take, the parameter groups
 * with the settings each parameter starts from, and which tags each therapy mode lists. It also
 * records display scale and unit per tag, rights per user group, operation lengths and dependency
 * byte tables. The flags choose the offered therapy modes and the default mode, and separately
 * switch the safety-volume parameters. All data goes into collections the class does not declare
 * itself, filled after the BaseLookup constructor has run, and several statements read entries
 * registered earlier, so their order matters.
 */
using System;
using System.Collections.Generic;
using ExchangeData;
using DeviceIdentity = ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.TLV;
using DomainModel.ParameterModel.Parameter;

namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>
    /// Provides the parameter definitions for the Trend32001.
    /// </summary>
    internal class Trend32001 : BaseLookup
    {
        // ==============================================================================
        // Constructor - Initializes the parameter allow operation range and default values
        // ==============================================================================
        internal Trend32001(int setupFlags): base(setupFlags)
        {
            // One variable names the current group for every AddParameter call. The loop sets it
            // for each therapy set, then it is overwritten with DeviceSet_1, UserSet_1 and
            // ExternalSet before each later block, so an AddParameter call moved across one of
            // those assignments lands in a different group.
            ValuesSetName setIndex;
            // The raw int is cast to the Trend3 flags enum without validation, so bits that match
            // no named member are kept but never tested. Enum.HasFlag returns true only when every
            // bit of the tested member is also set in this value.
            var device = (DeviceIdentity.SetupFlagsTrend3)setupFlags;

            // +++++++++++++++++++
            // allowed values init 
            // +++++++++++++++++++

            AllowedValueTypes.Add(TlvTag.TherapyMode, typeof(ValuesTherapyMode));
            // Declared without an initializer; every branch of the chain below, including the
            // final else, assigns it, which satisfies definite assignment for its use as the
            // therapy-mode default inside the group loop. A new branch that leaves it unassigned
            // will not compile.
            ValuesTherapyMode defaultTherapyMode;
            // The chain is first-match-wins, so the order of the tests is a priority order.
            // Example: a value carrying both the Trend3Cpap and the Trend3BilevelSt bits takes
            // this first branch and offers CPAP only, never reaching the bilevel branches.
            if (device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3Cpap))
            {
              defaultTherapyMode = ValuesTherapyMode.TherapyMode_CPAP;
              // A single-element list, so on this variant the only therapy mode in the allowed
              // list is the default itself.
              AllowedValues.Add(TlvTag.TherapyMode, new int[] { (int)ValuesTherapyMode.TherapyMode_CPAP });
            }
            else if (device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoCpap))
            {
              // The automatic CPAP variant defaults to APAP but keeps fixed CPAP selectable as a
              // second allowed code.
              defaultTherapyMode = ValuesTherapyMode.TherapyMode_APAP;
              AllowedValues.Add(TlvTag.TherapyMode, new int[] { (int)ValuesTherapyMode.TherapyMode_CPAP,
                                                                 (int)ValuesTherapyMode.TherapyMode_APAP });
            }
            else if (device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3BilevelS))
            {
              // The bilevel S variant offers CPAP plus BILEVEL_S and defaults to the latter.
              defaultTherapyMode = ValuesTherapyMode.TherapyMode_BILEVEL_S;
              AllowedValues.Add(TlvTag.TherapyMode, new int[] { (int)ValuesTherapyMode.TherapyMode_CPAP,
                                                                 (int)ValuesTherapyMode.TherapyMode_BILEVEL_S });
            }
            else if (device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3BilevelSt))
            {
              // The bilevel ST variant offers CPAP and the three fixed bilevel modes S, T and ST,
              // with ST as default. Among the five tested flags only this branch allows BILEVEL_T;
              // the fallback below allows it too.
              defaultTherapyMode = ValuesTherapyMode.TherapyMode_BILEVEL_ST;
              AllowedValues.Add(TlvTag.TherapyMode, new int[] { (int)ValuesTherapyMode.TherapyMode_CPAP,
                                                                 (int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
                                                                 (int)ValuesTherapyMode.TherapyMode_BILEVEL_T,
                                                                 (int)ValuesTherapyMode.TherapyMode_BILEVEL_ST });
            }
            else if (device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelS))
            {
              // The auto bilevel S variant offers CPAP, APAP, BILEVEL_S and AUTO_BILEVEL, but
              // neither BILEVEL_T nor BILEVEL_ST.
              defaultTherapyMode = ValuesTherapyMode.TherapyMode_AUTO_BILEVEL;
              AllowedValues.Add(TlvTag.TherapyMode, new int[] { (int)ValuesTherapyMode.TherapyMode_CPAP,
                                                                 (int)ValuesTherapyMode.TherapyMode_APAP,
                                                                 (int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
                                                                 (int)ValuesTherapyMode.TherapyMode_AUTO_BILEVEL });
            }
            else
            {
              // Reached when none of the five tested flags is set; offers all six modes with
              // AUTO_BILEVEL as default. Trend3AutoBilevelSt, which the safety-volume entries
              // test, is not part of this chain, so a value carrying only that flag ends up here.
              defaultTherapyMode = ValuesTherapyMode.TherapyMode_AUTO_BILEVEL;
              AllowedValues.Add(TlvTag.TherapyMode, new int[] { (int)ValuesTherapyMode.TherapyMode_CPAP,
                                                                 (int)ValuesTherapyMode.TherapyMode_APAP,
                                                                 (int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
                                                                 (int)ValuesTherapyMode.TherapyMode_BILEVEL_T,
                                                                 (int)ValuesTherapyMode.TherapyMode_BILEVEL_ST,
                                                                 (int)ValuesTherapyMode.TherapyMode_AUTO_BILEVEL });
            }


            // Enumerated tags are registered in pairs, both keyed by the same tag: the enum type
            // under AllowedValueTypes and the permitted members, cast to int, under AllowedValues.
            // The order of codes in each array is the order written here, steepest to flattest for
            // the edge tags.
            AllowedValueTypes.Add(TlvTag.ApapPressureRisingEdge, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.ApapPressureRisingEdge,
                              new int[] {(int)ValuesPressureEdge.PressureEdgeSteepest,
                                         (int)ValuesPressureEdge.PressureEdgeSteepened,
                                         (int)ValuesPressureEdge.PressureEdgeNormal,
                                         (int)ValuesPressureEdge.PressureEdgeFlattened,
                                         (int)ValuesPressureEdge.PressureEdgeFlatest});

            // Reads the rising-edge list registered just above rather than repeating it, so the
            // ApapPressureRisingEdge registration must stay before this statement; the lookup can
            // only see what has been registered so far.
            AllowedValueTypes.Add(TlvTag.PressureEdgeInspiration, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.PressureEdgeInspiration,
                              AllowedValues[TlvTag.ApapPressureRisingEdge]);

            // The expiration edge tag reuses the same list, with the same ordering requirement.
            AllowedValueTypes.Add(TlvTag.PressureEdgeExpiration, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.PressureEdgeExpiration,
                              AllowedValues[TlvTag.ApapPressureRisingEdge]);

            // This is the fourth edge tag built from the one list, so all four edge tags permit
            // the same five codes, and each gets PressureEdgeNormal as its default in the therapy
            // set.
            AllowedValueTypes.Add(TlvTag.AutoBilevelPressureRisingEdge, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.AutoBilevelPressureRisingEdge,
                              AllowedValues[TlvTag.ApapPressureRisingEdge]);

            // Three automatic start/stop codes; the therapy set defaults this tag to
            // StartStopAutomaticOff.
            AllowedValueTypes.Add(TlvTag.AutoStartStopMode, typeof(ValuesStartStopAutomatic));
            AllowedValues.Add(TlvTag.AutoStartStopMode,
                              new int[] {(int)ValuesStartStopAutomatic.StartStopAutomaticOff,
                                         (int)ValuesStartStopAutomatic.StartStopAutomaticStart,
                                         (int)ValuesStartStopAutomatic.StartStopAutomaticStartStop});

            // Four flex levels including FlexLevelCustom; both flex tags default to FlexLevelHigh
            // in the therapy set and appear only in the NONE, CPAP and APAP mode lists below.
            AllowedValueTypes.Add(TlvTag.FlexLevelInspiration, typeof(ValuesFlexLevel));
            AllowedValues.Add(TlvTag.FlexLevelInspiration,
                              new int[] {(int)ValuesFlexLevel.FlexLevelLow,
                                         (int)ValuesFlexLevel.FlexLevelNormal,
                                         (int)ValuesFlexLevel.FlexLevelHigh,
                                         (int)ValuesFlexLevel.FlexLevelCustom});

            // The expiration flex list is read from the inspiration one, so that registration must
            // come first.
            AllowedValueTypes.Add(TlvTag.FlexLevelExpiration, typeof(ValuesFlexLevel));
            AllowedValues.Add(TlvTag.FlexLevelExpiration,
                              AllowedValues[TlvTag.FlexLevelInspiration]);

            // Three start levels, listed high to low; the therapy-set default is StartLevel_Mid.
            AllowedValueTypes.Add(TlvTag.AutoStartLevel, typeof(ValuesAutoStartLevel));
            AllowedValues.Add(TlvTag.AutoStartLevel,
                              new int[] {(int)ValuesAutoStartLevel.StartLevel_High,
                                         (int)ValuesAutoStartLevel.StartLevel_Mid,
                                         (int)ValuesAutoStartLevel.StartLevel_Low});

            // Three sensitivity codes with Mid as default; among the mode lists below only NONE,
            // APAP and AUTO_BILEVEL include this tag.
            AllowedValueTypes.Add(TlvTag.ObstructionDetectSensitivity, typeof(ValuesObstructionDetectSensitivity));
            AllowedValues.Add(TlvTag.ObstructionDetectSensitivity,
                              new int[] {(int)ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_High,
                                         (int)ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_Mid,
                                         (int)ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_Low});

            // This is the only allowed-values list that steers construction: the group loop below
            // runs once per code. With only TherapySet_1 it builds one therapy group; a second
            // code would add a second group with identical defaults, and NumberOfTherapySet, whose
            // numbers in the device group are all 1, would need to change with it.
            AllowedValueTypes.Add(TlvTag.ActivTherapyParameterSet, typeof(ValuesSetName));
            AllowedValues.Add(TlvTag.ActivTherapyParameterSet,
                              new int[] {(int)ValuesSetName.TherapySet_1});

            // Patient and service user modes; the user group defaults to User_Patient.
            AllowedValueTypes.Add(TlvTag.UserMode, typeof(ValuesUserMode));
            AllowedValues.Add(TlvTag.UserMode,
                              new int[] {(int)ValuesUserMode.User_Patient,
                                         (int)ValuesUserMode.User_Service});

            // Three pressure units; the user group defaults to PressureUnit_mBar.
            AllowedValueTypes.Add(TlvTag.PressureUnit, typeof(ValuesPressureUnit));
            AllowedValues.Add(TlvTag.PressureUnit,
                              new int[] {(int)ValuesPressureUnit.PressureUnit_mBar,
                                         (int)ValuesPressureUnit.PressureUnit_cmH2O,
                                         (int)ValuesPressureUnit.PressureUnit_hPa});

            // Litre and millilitre; the user group defaults to VolumeUnit_l.
            AllowedValueTypes.Add(TlvTag.VolumeUnit, typeof(ValuesVolumeUnit));
            AllowedValues.Add(TlvTag.VolumeUnit,
                              new int[] {(int)ValuesVolumeUnit.VolumeUnit_l,
                                         (int)ValuesVolumeUnit.VolumeUnit_ml});

            // Six selectable measurements for the six display boxes. The user group gives each box
            // a different default, so the six defaults together use every code in this list
            // exactly once.
            AllowedValueTypes.Add(TlvTag.Measurebox1, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox1,
                              new int[] {(int)ValuesMeasureBox.MeasureBoxPressureMin,
                                         (int)ValuesMeasureBox.MeasureBoxFlow,
                                         (int)ValuesMeasureBox.MeasureBoxItoE,
                                         (int)ValuesMeasureBox.MeasureBoxLeakage,
                                         (int)ValuesMeasureBox.MeasureBoxFrequency,
                                         (int)ValuesMeasureBox.MeasureBoxPressureAtMask});

            // Boxes 2 to 6 reuse box 1's list, so box 1 must be registered first; all six boxes
            // permit the same codes.
            AllowedValueTypes.Add(TlvTag.Measurebox2, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox2,
                              AllowedValues[TlvTag.Measurebox1]);

            AllowedValueTypes.Add(TlvTag.Measurebox3, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox3,
                              AllowedValues[TlvTag.Measurebox1]);

            AllowedValueTypes.Add(TlvTag.Measurebox4, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox4,
                              AllowedValues[TlvTag.Measurebox1]);

            AllowedValueTypes.Add(TlvTag.Measurebox5, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox5,
                              AllowedValues[TlvTag.Measurebox1]);

            AllowedValueTypes.Add(TlvTag.Measurebox6, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox6,
                              AllowedValues[TlvTag.Measurebox1]);

            // Two special screen codes; the user group defaults to StandbyScreen_ON, the first of
            // them.
            AllowedValueTypes.Add(TlvTag.SpecialScreenMode, typeof(ValuesSpecialScreenMode));
            AllowedValues.Add(TlvTag.SpecialScreenMode,
                              new int[] {(int)ValuesSpecialScreenMode.StandbyScreen_ON,
                                         (int)ValuesSpecialScreenMode.NightScreen_ON_with_Measurements});

            // Leakage types are listed from 3 down to 1; the user-group default, MaskLeakageType2,
            // is the middle entry.
            AllowedValueTypes.Add(TlvTag.MaskLeakageType, typeof(ValuesMaskLeakageType));
            AllowedValues.Add(TlvTag.MaskLeakageType,
                              new int[] {(int)ValuesMaskLeakageType.MaskLeakageType3,
                                         (int)ValuesMaskLeakageType.MaskLeakageType2,
                                         (int)ValuesMaskLeakageType.MaskLeakageType1});

            // Language
            AllowedValueTypes.Add(TlvTag.ActivLanguageID, typeof(ValuesLanguageId));
            // Eight languages; the user group defaults to English, which must stay in this list
            // for that default to remain an allowed code.
            AllowedValues.Add(TlvTag.ActivLanguageID,
                              new int[] {(int)ValuesLanguageId.German,
                                         (int)ValuesLanguageId.Greek,
                                         (int)ValuesLanguageId.English,
                                         (int)ValuesLanguageId.Italian,
                                         (int)ValuesLanguageId.Polish,
                                         (int)ValuesLanguageId.Spanish,
                                         (int)ValuesLanguageId.Turkish,
                                         (int)ValuesLanguageId.Chinese});

            // ++++++++++++++++++
            // groups init:
            // ++++++++++++++++++

            #region - Groups -

            #region - Set11 -

            foreach (int val in AllowedValues[TlvTag.ActivTherapyParameterSet])
            {
              // Turns the int code back into a ValuesSetName; since the codes were made by casting
              // ValuesSetName members, the round trip gives the same member.
              setIndex = (ValuesSetName)val;
              // Each group is added to Groups before any parameter is added under it, the same
              // order the three fixed groups below follow. Groups therefore end up ordered as
              // therapy sets, DeviceSet_1, UserSet_1, ExternalSet.
              Groups.Add(setIndex);

              // adding changeable parameters
              //
              AddParameter(TlvTag.TherapyMode, setIndex, defaultTherapyMode);

              // Calls with four integers and no switch all resolve to one overload and positional
              // order. Among the pressure tags in this loop (inspiration, CPAP, expiration,
              // safety-volume add pressure, softstart, APAP and auto-bilevel limits, pressure
              // alarms), the last argument is 50 in every case, and each of them has display info
              // with scale 10 and Unit_HektoPascal further down.
              AddParameter(TlvTag.InspirationPressure, setIndex, 1000, 2500, 700, 50);
              AddParameter(TlvTag.CPAPPressure, setIndex, 600, 2000, 400, 50);
              AddParameter(TlvTag.ExpirationPressure, setIndex, 600, 2000, 400, 50);
              AddParameter(TlvTag.RespirationFrequency, setIndex, 12, 30, 4, 1);
              // Passing a SwitchType selects a longer overload. In this loop AutoSwitch is used
              // only by InspirationTriggerSensitivity, ExpirationTriggerPercentage and
              // DYNAMIC_PRESSURE_RISE; every other switched call uses OffSwitch.
              AddParameter(TlvTag.InspirationTriggerSensitivity, setIndex, 2000, 8000, 400, 100, SwitchType.AutoSwitch);
              // These are the only negative numbers in the loop; ExpirationTriggerPercentage is
              // displayed with Unit_None and the I2Econversion flag rather than a physical unit.
              AddParameter(TlvTag.ExpirationTriggerPercentage, setIndex, -50, 300, -300, 5, SwitchType.AutoSwitch);
              // InspirationTimeMax and InspirationTimeMin both carry dependency tables and share
              // scale 100 with Unit_Second in their display info. Only the minimum of the pair is
              // switchable.
              AddParameter(TlvTag.InspirationTimeMax, setIndex, 4000, 10000, 1000, 100);
              AddParameter(TlvTag.InspirationTimeMin, setIndex, 400, 5000, 400, 100, SwitchType.OffSwitch);
              // ApnoeWaitTime, unlike AlarmApnoeWaitTime, is listed only by the NONE and
              // BILEVEL_ST modes.
              AddParameter(TlvTag.ApnoeWaitTime, setIndex, 10, 60, 0, 1);
              // In the enum-valued overload the default passed must be a member of the tag's
              // allowed list registered above, as every enum default in this constructor is.
              AddParameter(TlvTag.ApapPressureRisingEdge, setIndex, ValuesPressureEdge.PressureEdgeNormal);
              AddParameter(TlvTag.PressureEdgeInspiration, setIndex, ValuesPressureEdge.PressureEdgeNormal);
              // InspirationTriggerOn is a bool setting and appears only in the NONE and BILEVEL_T
              // mode lists.
              AddParameter(TlvTag.InspirationTriggerOn, setIndex, false);
              AddParameter(TlvTag.DYNAMIC_PRESSURE_RISE, setIndex, 3, 10, 1, 1, SwitchType.AutoSwitch);
              // IN_EXP_RATIO is displayed in percent with scale 1 and no digits.
              AddParameter(TlvTag.IN_EXP_RATIO, setIndex, 50, 90, 10, 1);
              // The final bool is the negated Trend3AutoBilevelSt test: false when the flag is
              // set, true when it is absent. The SafetyVolume access-rights entry tests the same
              // flag the other way round, granting Read and Write with it and Invisible without,
              // so both places must change together.
              AddParameter(TlvTag.SafetyVolume, setIndex, 100, 1500, 200, 100, SwitchType.OffSwitch, !device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt));
              // The same negated flag, passed through the overload without a SwitchType.
              AddParameter(TlvTag.SafetyVolumeAddPressure, setIndex, 500, 1000, 100, 50, !device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt));
              // StartSoftstartTime and StartSoftstartPressure appear in every mode list; only the
              // pressure carries a dependency table.
              AddParameter(TlvTag.StartSoftstartTime, setIndex, 0, 60, 1, 1, SwitchType.OffSwitch);
              AddParameter(TlvTag.StartSoftstartPressure,  setIndex, 400, 2000, 400, 50);
              // EXP_TIME_MAX is also in every mode list and is switchable through OffSwitch.
              AddParameter(TlvTag.EXP_TIME_MAX, setIndex, 0, 90, 5, 5, SwitchType.OffSwitch);
              // AutoStartStopMode, AutoStopDelay and AutoStartLevel are listed by every therapy
              // mode.
              AddParameter(TlvTag.AutoStartStopMode, setIndex, ValuesStartStopAutomatic.StartStopAutomaticOff);
              AddParameter(TlvTag.AutoStopDelay, setIndex, 5, 10, 1, 1);
              AddParameter(TlvTag.AutoStartLevel, setIndex, ValuesAutoStartLevel.StartLevel_Mid);
              // SAS_ACTIVE is listed only by the NONE and BILEVEL_S modes.
              AddParameter(TlvTag.SAS_ACTIVE, setIndex, false);
              // Both APAP limits have display info (scale 10, hPa) and dependency tables, and both
              // are listed only by the NONE and APAP modes.
              AddParameter(TlvTag.ApapPressureMax, setIndex, 1000, 2000, 400, 50);
              AddParameter(TlvTag.ApapPressureMin, setIndex, 400, 2000, 400, 50);
              // PressureEdgeExpiration is listed only by NONE and APAP, although its allowed codes
              // come from the rising-edge list.
              AddParameter(TlvTag.PressureEdgeExpiration, setIndex, ValuesPressureEdge.PressureEdgeNormal);
              // The auto-bilevel limits and rising edge appear only in the NONE and AUTO_BILEVEL
              // lists.
              AddParameter(TlvTag.AutoBilevelPressureMax, setIndex, 2000, 2500, 700, 50);
              AddParameter(TlvTag.AutoBilevelPressureMin, setIndex, 400, 2000, 400, 50);
              AddParameter(TlvTag.AutoBilevelPressureRisingEdge, setIndex, ValuesPressureEdge.PressureEdgeNormal);
              AddParameter(TlvTag.ObstructionDetectSensitivity, setIndex, ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_Mid);
              // Both flex levels default to FlexLevelHigh; the switchable FLEX_TIMEOUT appears
              // with them in exactly the NONE, CPAP and APAP lists.
              AddParameter(TlvTag.FlexLevelInspiration, setIndex, ValuesFlexLevel.FlexLevelHigh);
              AddParameter(TlvTag.FlexLevelExpiration, setIndex, ValuesFlexLevel.FlexLevelHigh);
              AddParameter(TlvTag.FLEX_TIMEOUT, setIndex, 0, 30, 1, 1, SwitchType.OffSwitch);
              // Most tags from here on carry Display.Alarm below. AlarmDisconnectionWaitTime,
              // OPERATION_TIME_MIN, BACKUP_BREATH_ACTIVE and the high and low limits for tidal
              // volume, minute volume and pressure are in every mode list, while
              // AlarmApnoeWaitTime is only in NONE, BILEVEL_S and AUTO_BILEVEL.
              AddParameter(TlvTag.AlarmDisconnectionWaitTime, setIndex, 10, 60, 0, 5, SwitchType.OffSwitch);
              AddParameter(TlvTag.AlarmApnoeWaitTime, setIndex, 10, 60, 1, 1, SwitchType.OffSwitch);
              AddParameter(TlvTag.OPERATION_TIME_MIN, setIndex, 19, 200, 20, 1, SwitchType.OffSwitch);
              // BACKUP_BREATH_ACTIVE is a bool setting, yet it has a display-info entry whose only
              // flag is Alarm.
              AddParameter(TlvTag.BACKUP_BREATH_ACTIVE, setIndex, false);
              // Each max/min alarm pair (respiration frequency, tidal volume, minute volume) has a
              // dependency table for both ends. AlarmRespirationFrequencyMin is the one alarm
              // limit absent from the BILEVEL_T list.
              AddParameter(TlvTag.AlarmRespirationFrequencyMax, setIndex, 30, 120, 10, 1, SwitchType.OffSwitch);
              AddParameter(TlvTag.AlarmRespirationFrequencyMin, setIndex, 0, 50, 1, 1, SwitchType.OffSwitch);
              AddParameter(TlvTag.AlarmTidalVolumeMax, setIndex, 1000, 2500, 200, 10, SwitchType.OffSwitch);
              AddParameter(TlvTag.AlarmTidalVolumeMin, setIndex, 200, 2000, 10, 10, SwitchType.OffSwitch);
              AddParameter(TlvTag.AlarmMinuteVolumeMax, setIndex, 700, 25000, 800, 100, SwitchType.OffSwitch);
              AddParameter(TlvTag.AlarmMinuteVolumeMin, setIndex, 0, 20000, 100, 100, SwitchType.OffSwitch);
              // The high and low pressure alarms take identical arguments and no SwitchType,
              // unlike the other alarm limits in this loop; a change to one is not carried over to
              // the other.
              AddParameter(TlvTag.AlarmPressureHigh, setIndex, 300, 1000, 100, 50);
              AddParameter(TlvTag.AlarmPressureLow, setIndex, 300, 1000, 100, 50);
            }

            #endregion - Set11 -

            #region - Group33 -
            // the group 33 constains the parameters which must read once after connection.
            // ReadOrder: the position of group in GroupIndex.
            // parameter in group: parameter in tlv_tag in order how to block  read
            // every Group contains the one block of parameters its mean that
            // for every read/write are include all Group parameters

            setIndex = ValuesSetName.DeviceSet_1;
            // Outside the loop, so there is exactly one device group whatever
            // ActivTherapyParameterSet allows.
            Groups.Add(setIndex);

            // Holds the active therapy set; its default TherapySet_1 is the only code in its
            // allowed list, the same list that drove the loop above.
            AddParameter(TlvTag.ActivTherapyParameterSet, setIndex, ValuesSetName.TherapySet_1);

            // The integer range reaches Int32.MaxValue and a trailing true selects another
            // overload. Its access rights below make it visible only to Developer, read-only.
            AddParameter(TlvTag.MANUFACTURER_DATE_FIRST_USE, setIndex, 0, Int32.MaxValue, 0, 1, true);

            // adding changeable parameters
            AddParameter(TlvTag.NumberOfTherapySet, setIndex, 1, 1, 1, 1);

            // ServicePin is displayed with NoFlags, and its access rights hide it from Patient and
            // MedicalStaff while both service groups may write it.
            AddParameter(TlvTag.ServicePin, setIndex, 0, 9999, 0, 1);
            #endregion - Group33 -

            #region - Group49 -

            // This group is not tied to a therapy mode; none of its tags appears in any of the
            // mode lists below.
            setIndex = ValuesSetName.UserSet_1;
            Groups.Add(setIndex);

            // Adding changeable parameters
            AddParameter(TlvTag.UserMode, setIndex, ValuesUserMode.User_Patient);
            // Uses the longest overload, which also takes a ValuesParameterUnit and a SwitchType.
            // ScreenChangeTime uses the same overload with identical trailing arguments and
            // differs only in the first number, 120 here and 10 there.
            AddParameter(TlvTag.StandbyTime, setIndex, 120, 1200, 5, 5, 60, 60, 0, 60, ValuesParameterUnit.Unit_Minute, SwitchType.OffSwitch);

            // DEVICE_POSITION, DUALDISPLAY_MODE and LEAK_MAX each pass equal first and second
            // numbers (3, 3 or 5, 5) followed by 1, 1; only DUALDISPLAY_MODE adds OffSwitch.
            AddParameter(TlvTag.DEVICE_POSITION, setIndex, 3, 3, 1, 1);
            // English is the default language and is one of the eight allowed codes.
            AddParameter(TlvTag.ActivLanguageID, setIndex, ValuesLanguageId.English);

            AddParameter(TlvTag.PressureUnit, setIndex, ValuesPressureUnit.PressureUnit_mBar);
            AddParameter(TlvTag.VolumeUnit, setIndex, ValuesVolumeUnit.VolumeUnit_l);
            // KeyLockOn, HumidifierOnParameter, AlarmClockOn and TS_COMPENSATION_NAP_ACTIVE
            // default to false; ShowMenuRatings is the only bool in this group passed true.
            AddParameter(TlvTag.KeyLockOn, setIndex, false);
            AddParameter(TlvTag.DUALDISPLAY_MODE, setIndex, 3, 3, 1, 1, SwitchType.OffSwitch);
            AddParameter(TlvTag.ScreenChangeTime, setIndex, 10, 1200, 5, 5, 60, 60, 0, 60, ValuesParameterUnit.Unit_Minute, SwitchType.OffSwitch);
            // Each box gets a different measurement, so a fresh user group shows all six codes at
            // once; if two defaults were made equal, one code would appear on no box by default.
            AddParameter(TlvTag.Measurebox1, setIndex, ValuesMeasureBox.MeasureBoxFlow);
            AddParameter(TlvTag.Measurebox2, setIndex, ValuesMeasureBox.MeasureBoxItoE);
            AddParameter(TlvTag.Measurebox3, setIndex, ValuesMeasureBox.MeasureBoxLeakage);
            AddParameter(TlvTag.Measurebox4, setIndex, ValuesMeasureBox.MeasureBoxFrequency);
            AddParameter(TlvTag.Measurebox5, setIndex, ValuesMeasureBox.MeasureBoxPressureAtMask);
            AddParameter(TlvTag.Measurebox6, setIndex, ValuesMeasureBox.MeasureBoxPressureMin);

            AddParameter(TlvTag.HumidifierOnParameter, setIndex, false);

            // Defaults to StandbyScreen_ON, the first of the two allowed codes.
            AddParameter(TlvTag.SpecialScreenMode, setIndex, ValuesSpecialScreenMode.StandbyScreen_ON);
            AddParameter(TlvTag.LEAK_MAX, setIndex, 5, 5, 1, 1);
            // BrightnessDisplay is shown in percent with scale 1, and its numbers 50, 100, 0 and
            // 10 are all multiples of 10.
            AddParameter(TlvTag.BrightnessDisplay, setIndex, 50, 100, 0, 10);
            AddParameter(TlvTag.AlarmClockOn, setIndex, false);
            // 23 and 59, the second numbers for hour and minute, are the last hour and last minute
            // of a 24-hour clock.
            AddParameter(TlvTag.AlarmClockHour, setIndex, 6, 23, 0, 1);
            AddParameter(TlvTag.AlarmClockMinute, setIndex, 0, 59, 0, 1);
            AddParameter(TlvTag.TS_COMPENSATION_NAP_ACTIVE, setIndex, false);
            AddParameter(TlvTag.TS_COMPENSATION_TREATMENT_LIMIT, setIndex, 5, 10, 1, 1);
            AddParameter(TlvTag.ShowMenuRatings, setIndex, true);
            // MaskLeakageType2 is the middle of the three allowed types.
            AddParameter(TlvTag.MaskLeakageType, setIndex, ValuesMaskLeakageType.MaskLeakageType2);
            #endregion - Group49 -

            #region - Group80 -

            // Fourth and last group; apart from the device clock its entries are counters,
            // identity strings and codes, all with literal defaults.
            setIndex = ValuesSetName.ExternalSet;
            Groups.Add(setIndex);

            // adding changeable parameters
            AddParameter(TlvTag.DeviceClock, setIndex, new DateTime(2035, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true);

            // The two-integer overload. The five hour counters share the numbers 0 and 359999999,
            // which is one less than 3600 × 100000, and the same five use display scale 3600 with
            // Unit_Hour.
            AddParameter(TlvTag.PATIENTHOUR_METER, setIndex, 0, 359999999);
            AddParameter(TlvTag.ON_TIME, setIndex, 0, 359999999);
            AddParameter(TlvTag.THERAPY_TIME, setIndex, 0, 359999999);
            AddParameter(TlvTag.CLEANING_HOURS, setIndex, 0, 359999999);
            AddParameter(TlvTag.AUTO_CLEANING_HOURS, setIndex, 0, 359999999);
            // The arguments come in the reverse order of the counters above, large number first.
            // 54000000 equals 3600 × 15000, and this tag's display info also uses scale 3600 and
            // Unit_Hour.
            AddParameter(TlvTag.ADAPTER_DISCONNECTION_SECONDS, setIndex, 54000000, 0);
            // DeviceID, DistributionName and SerialNumber take string defaults through a string
            // overload; each has its own access-rights entry below.
            AddParameter(TlvTag.DeviceID, setIndex, "TREND3");
            AddParameter(TlvTag.DistributionName, setIndex, "Default_Distr_Name");
            AddParameter(TlvTag.LATEST_MAINTENANCE_DATE, setIndex, string.Empty);
            AddParameter(TlvTag.TIME_TIL_MAINTENANCE_HOURS, setIndex, 0, 9999999, 0, 1);
            // 1000 and 9999 are the smallest and largest four-digit numbers, and 1000 appears
            // again as the third number.
            AddParameter(TlvTag.HardwareVersionA, setIndex, 1000, 9999, 1000, 1);
            // The three BT codes each use 0 and 65535, the full range of an unsigned 16-bit value,
            // and they share identical access rights.
            AddParameter(TlvTag.BT_FACILITY_ID_CODE, setIndex, 0, 65535, 0, 1);
            AddParameter(TlvTag.BT_BATCH_ID_CODE, setIndex, 0, 65535, 0, 1);
            AddParameter(TlvTag.BT_SERIAL_ID_CODE, setIndex, 0, 65535, 0, 1);
            AddParameter(TlvTag.SerialNumber, setIndex, "Default_SNR");

            // int.MinValue and int.MaxValue together span the entire Int32 range, so every 32-bit
            // value lies between them.
            AddParameter(TlvTag.LOCK_STATE_INFO, setIndex, 0, int.MaxValue, int.MinValue, 1);
            #endregion - Group80 -
            #endregion - Groups -

            #region - Setup of the mapping between user-mode and parameter groups that are visible respectively -

            // The NONE entry lists every tag the therapy-set loop adds, all forty-six, while each
            // real mode lists a subset. TherapyMode comes first in all seven lists.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_NONE,
                                   new List<TlvTag>
                                     {
                                       TlvTag.TherapyMode,
                                       TlvTag.InspirationPressure,
                                       TlvTag.CPAPPressure,
                                       TlvTag.ExpirationPressure,
                                       TlvTag.AutoBilevelPressureMax,
                                       TlvTag.AutoBilevelPressureMin,
                                       TlvTag.AutoBilevelPressureRisingEdge,
                                       TlvTag.ApapPressureMax,
                                       TlvTag.ApapPressureMin,
                                       TlvTag.PressureEdgeExpiration,
                                       TlvTag.ObstructionDetectSensitivity,
                                       TlvTag.RespirationFrequency,
                                       TlvTag.InspirationTriggerSensitivity,
                                       TlvTag.ExpirationTriggerPercentage,
                                       TlvTag.InspirationTimeMax,
                                       TlvTag.InspirationTimeMin,
                                       TlvTag.ApnoeWaitTime,
                                       TlvTag.ApapPressureRisingEdge,
                                       TlvTag.PressureEdgeInspiration,
                                       TlvTag.InspirationTriggerOn,
                                       TlvTag.DYNAMIC_PRESSURE_RISE,
                                       TlvTag.IN_EXP_RATIO,
                                       TlvTag.SafetyVolume,
                                       TlvTag.SafetyVolumeAddPressure,
                                       TlvTag.StartSoftstartTime,
                                       TlvTag.StartSoftstartPressure,
                                       TlvTag.EXP_TIME_MAX,
                                       TlvTag.AutoStartStopMode,
                                       TlvTag.AutoStartLevel,
                                       TlvTag.AutoStopDelay,
                                       TlvTag.SAS_ACTIVE,
                                       TlvTag.FlexLevelInspiration,
                                       TlvTag.FlexLevelExpiration,
                                       TlvTag.FLEX_TIMEOUT,
                                       TlvTag.AlarmDisconnectionWaitTime,
                                       TlvTag.AlarmApnoeWaitTime,
                                       TlvTag.OPERATION_TIME_MIN,
                                       TlvTag.BACKUP_BREATH_ACTIVE,
                                       TlvTag.AlarmRespirationFrequencyMax,
                                       TlvTag.AlarmRespirationFrequencyMin,
                                       TlvTag.AlarmTidalVolumeMax,
                                       TlvTag.AlarmTidalVolumeMin,
                                       TlvTag.AlarmMinuteVolumeMax,
                                       TlvTag.AlarmMinuteVolumeMin,
                                       TlvTag.AlarmPressureHigh,
                                       TlvTag.AlarmPressureLow
                                     });

            // CPAP lists the CPAP pressure with the softstart, automatic start/stop, flex and
            // alarm tags, but no bilevel, APAP or safety-volume tags.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_CPAP,
                                   new List<TlvTag>
                                     {
                                       TlvTag.TherapyMode,
                                       TlvTag.CPAPPressure,
                                       TlvTag.StartSoftstartTime,
                                       TlvTag.StartSoftstartPressure,
                                       TlvTag.EXP_TIME_MAX,
                                       TlvTag.AutoStartStopMode,
                                       TlvTag.AutoStartLevel,
                                       TlvTag.AutoStopDelay,
                                       TlvTag.FlexLevelInspiration,
                                       TlvTag.FlexLevelExpiration,
                                       TlvTag.FLEX_TIMEOUT,
                                       TlvTag.AlarmDisconnectionWaitTime,
                                       TlvTag.OPERATION_TIME_MIN,
                                       TlvTag.BACKUP_BREATH_ACTIVE,
                                       TlvTag.AlarmRespirationFrequencyMax,
                                       TlvTag.AlarmRespirationFrequencyMin,
                                       TlvTag.AlarmTidalVolumeMax,
                                       TlvTag.AlarmTidalVolumeMin,
                                       TlvTag.AlarmMinuteVolumeMax,
                                       TlvTag.AlarmMinuteVolumeMin,
                                       TlvTag.AlarmPressureHigh,
                                       TlvTag.AlarmPressureLow
                                     });

            // APAP is the CPAP list plus ApapPressureMax, ApapPressureMin, PressureEdgeExpiration
            // and ObstructionDetectSensitivity; otherwise the two lists match entry for entry.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_APAP,
                                   new List<TlvTag>
                                     {
                                       TlvTag.TherapyMode,
                                       TlvTag.CPAPPressure,
                                       TlvTag.StartSoftstartTime,
                                       TlvTag.StartSoftstartPressure,
                                       TlvTag.EXP_TIME_MAX,
                                       TlvTag.AutoStartStopMode,
                                       TlvTag.AutoStartLevel,
                                       TlvTag.AutoStopDelay,
                                       TlvTag.ApapPressureMax,
                                       TlvTag.ApapPressureMin,
                                       TlvTag.PressureEdgeExpiration,
                                       TlvTag.ObstructionDetectSensitivity,
                                       TlvTag.FlexLevelInspiration,
                                       TlvTag.FlexLevelExpiration,
                                       TlvTag.FLEX_TIMEOUT,
                                       TlvTag.AlarmDisconnectionWaitTime,
                                       TlvTag.OPERATION_TIME_MIN,
                                       TlvTag.BACKUP_BREATH_ACTIVE,
                                       TlvTag.AlarmRespirationFrequencyMax,
                                       TlvTag.AlarmRespirationFrequencyMin,
                                       TlvTag.AlarmTidalVolumeMax,
                                       TlvTag.AlarmTidalVolumeMin,
                                       TlvTag.AlarmMinuteVolumeMax,
                                       TlvTag.AlarmMinuteVolumeMin,
                                       TlvTag.AlarmPressureHigh,
                                       TlvTag.AlarmPressureLow
                                     });

            // BILEVEL_S uses inspiration and expiration pressures instead of CPAPPressure, adds
            // the timing, edge, ratio and safety-volume tags, and is the only mode besides NONE
            // that lists SAS_ACTIVE.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_S,
                                   new List<TlvTag>
                                     {
                                       TlvTag.TherapyMode,
                                       TlvTag.InspirationPressure,
                                       TlvTag.ExpirationPressure,
                                       TlvTag.InspirationTimeMax,
                                       TlvTag.InspirationTimeMin,
                                       TlvTag.ApapPressureRisingEdge,
                                       TlvTag.PressureEdgeInspiration,
                                       TlvTag.DYNAMIC_PRESSURE_RISE,
                                       TlvTag.IN_EXP_RATIO,
                                       TlvTag.SafetyVolume,
                                       TlvTag.SafetyVolumeAddPressure,
                                       TlvTag.StartSoftstartTime,
                                       TlvTag.StartSoftstartPressure,
                                       TlvTag.EXP_TIME_MAX,
                                       TlvTag.AutoStartStopMode,
                                       TlvTag.AutoStartLevel,
                                       TlvTag.AutoStopDelay,
                                       TlvTag.SAS_ACTIVE,
                                       TlvTag.AlarmDisconnectionWaitTime,
                                       TlvTag.AlarmApnoeWaitTime,
                                       TlvTag.OPERATION_TIME_MIN,
                                       TlvTag.BACKUP_BREATH_ACTIVE,
                                       TlvTag.AlarmRespirationFrequencyMax,
                                       TlvTag.AlarmRespirationFrequencyMin,
                                       TlvTag.AlarmTidalVolumeMax,
                                       TlvTag.AlarmTidalVolumeMin,
                                       TlvTag.AlarmMinuteVolumeMax,
                                       TlvTag.AlarmMinuteVolumeMin,
                                       TlvTag.AlarmPressureHigh,
                                       TlvTag.AlarmPressureLow
                                     });

            // BILEVEL_T adds respiration frequency, both trigger settings and
            // InspirationTriggerOn. It has no inspiration time limits, ApnoeWaitTime,
            // IN_EXP_RATIO, SAS_ACTIVE, AlarmApnoeWaitTime or AlarmRespirationFrequencyMin.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_T,
                                   new List<TlvTag>
                                     {
                                       TlvTag.TherapyMode,
                                       TlvTag.InspirationPressure,
                                       TlvTag.ExpirationPressure,
                                       TlvTag.RespirationFrequency,
                                       TlvTag.InspirationTriggerSensitivity,
                                       TlvTag.ExpirationTriggerPercentage,
                                       TlvTag.ApapPressureRisingEdge,
                                       TlvTag.PressureEdgeInspiration,
                                       TlvTag.InspirationTriggerOn,
                                       TlvTag.DYNAMIC_PRESSURE_RISE,
                                       TlvTag.SafetyVolume,
                                       TlvTag.SafetyVolumeAddPressure,
                                       TlvTag.StartSoftstartTime,
                                       TlvTag.StartSoftstartPressure,
                                       TlvTag.EXP_TIME_MAX,
                                       TlvTag.AutoStartStopMode,
                                       TlvTag.AutoStartLevel,
                                       TlvTag.AutoStopDelay,
                                       TlvTag.AlarmDisconnectionWaitTime,
                                       TlvTag.OPERATION_TIME_MIN,
                                       TlvTag.BACKUP_BREATH_ACTIVE,
                                       TlvTag.AlarmRespirationFrequencyMax,
                                       TlvTag.AlarmTidalVolumeMax,
                                       TlvTag.AlarmTidalVolumeMin,
                                       TlvTag.AlarmMinuteVolumeMax,
                                       TlvTag.AlarmMinuteVolumeMin,
                                       TlvTag.AlarmPressureHigh,
                                       TlvTag.AlarmPressureLow
                                     });

            // BILEVEL_ST is the BILEVEL_S list plus RespirationFrequency,
            // InspirationTriggerSensitivity, ExpirationTriggerPercentage and ApnoeWaitTime, minus
            // SAS_ACTIVE and AlarmApnoeWaitTime.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_ST,
                                   new List<TlvTag>
                                     {
                                       TlvTag.TherapyMode,
                                       TlvTag.InspirationPressure,
                                       TlvTag.ExpirationPressure,
                                       TlvTag.RespirationFrequency,
                                       TlvTag.InspirationTriggerSensitivity,
                                       TlvTag.ExpirationTriggerPercentage,
                                       TlvTag.InspirationTimeMax,
                                       TlvTag.InspirationTimeMin,
                                       TlvTag.ApnoeWaitTime,
                                       TlvTag.ApapPressureRisingEdge,
                                       TlvTag.PressureEdgeInspiration,
                                       TlvTag.DYNAMIC_PRESSURE_RISE,
                                       TlvTag.IN_EXP_RATIO,
                                       TlvTag.SafetyVolume,
                                       TlvTag.SafetyVolumeAddPressure,
                                       TlvTag.StartSoftstartTime,
                                       TlvTag.StartSoftstartPressure,
                                       TlvTag.EXP_TIME_MAX,
                                       TlvTag.AutoStartStopMode,
                                       TlvTag.AutoStartLevel,
                                       TlvTag.AutoStopDelay,
                                       TlvTag.AlarmDisconnectionWaitTime,
                                       TlvTag.OPERATION_TIME_MIN,
                                       TlvTag.BACKUP_BREATH_ACTIVE,
                                       TlvTag.AlarmRespirationFrequencyMax,
                                       TlvTag.AlarmRespirationFrequencyMin,
                                       TlvTag.AlarmTidalVolumeMax,
                                       TlvTag.AlarmTidalVolumeMin,
                                       TlvTag.AlarmMinuteVolumeMax,
                                       TlvTag.AlarmMinuteVolumeMin,
                                       TlvTag.AlarmPressureHigh,
                                       TlvTag.AlarmPressureLow
                                     });

            // AUTO_BILEVEL combines the bilevel pressures with the auto-bilevel limits, rising
            // edge and obstruction sensitivity, and lists neither safety-volume tag.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_AUTO_BILEVEL,
                                   new List<TlvTag>
                                     {
                                       TlvTag.TherapyMode,
                                       TlvTag.InspirationPressure,
                                       TlvTag.ExpirationPressure,
                                       TlvTag.AutoBilevelPressureMax,
                                       TlvTag.AutoBilevelPressureMin,
                                       TlvTag.AutoBilevelPressureRisingEdge,
                                       TlvTag.ObstructionDetectSensitivity,
                                       TlvTag.InspirationTimeMax,
                                       TlvTag.InspirationTimeMin,
                                       TlvTag.ApapPressureRisingEdge,
                                       TlvTag.PressureEdgeInspiration,
                                       TlvTag.DYNAMIC_PRESSURE_RISE,
                                       TlvTag.IN_EXP_RATIO,
                                       TlvTag.StartSoftstartTime,
                                       TlvTag.StartSoftstartPressure,
                                       TlvTag.EXP_TIME_MAX,
                                       TlvTag.AutoStartStopMode,
                                       TlvTag.AutoStartLevel,
                                       TlvTag.AutoStopDelay,
                                       TlvTag.AlarmDisconnectionWaitTime,
                                       TlvTag.AlarmApnoeWaitTime,
                                       TlvTag.OPERATION_TIME_MIN,
                                       TlvTag.BACKUP_BREATH_ACTIVE,
                                       TlvTag.AlarmRespirationFrequencyMax,
                                       TlvTag.AlarmRespirationFrequencyMin,
                                       TlvTag.AlarmTidalVolumeMax,
                                       TlvTag.AlarmTidalVolumeMin,
                                       TlvTag.AlarmMinuteVolumeMax,
                                       TlvTag.AlarmMinuteVolumeMin,
                                       TlvTag.AlarmPressureHigh,
                                       TlvTag.AlarmPressureLow
                                     });
            #endregion - Mapping -

            #region - Setip of all parameters display infos for units, conversion and scaling -
            // this init default values to empty list
            // The DisplayInfo(uint scale, ushort numDigitsLeftOfDecimal, ValuesParameterUnit unit, Display flag)
            //  * @param scale Use for basic scaling of int values (decimal point position):
            //  *              Display 1 2345  => Scale = 10 => Display value unscaled = 123.45
            //  * @param unit Unit string provided as separate info (string ptrs) because
            //  *             these are values that are provided by the device, which can in principle provide any string.
            //  *             These ones still need to be translated, when shown in the GUI.
            //  *             Set to NoUnit if no unit is to be shown.
            //  * @param flags ORed values of @see Parameters.@see DisplayInfoFlag
            //  *              @see DisplayInfoFlagPresets
            DisplayInfos.Add(TlvTag.InspirationPressure,
                              new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                              Display.Bargraph | Display.PressureValue));
            // Respiration frequency and its two alarm limits all use scale 1, no digits and
            // Unit_BeatsPerMinute, differing only in the Alarm flag.
            DisplayInfos.Add(TlvTag.RespirationFrequency,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.ExpirationPressure,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Bargraph | Display.PressureValue));
            // Scale 100 with one digit and Unit_Second is shared by InspirationTriggerSensitivity
            // and both inspiration time limits; every other second-based entry here uses scale 1.
            DisplayInfos.Add(TlvTag.InspirationTriggerSensitivity,
                               new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second,
                                               Display.Bargraph));
            // I2Econversion appears on this tag alone, paired with Unit_None instead of a physical
            // unit.
            DisplayInfos.Add(TlvTag.ExpirationTriggerPercentage,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None,
                                               Display.Bargraph | Display.I2Econversion));
            // Every entry flagged PressureValue uses scale 10, one digit and Unit_HektoPascal; a
            // new pressure entry on a different combination would stand apart from all the others.
            DisplayInfos.Add(TlvTag.SafetyVolumeAddPressure,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Bargraph | Display.PressureValue));
            // Alarm is combined with Bargraph on every alarm entry except BACKUP_BREATH_ACTIVE,
            // which carries Alarm alone.
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMax,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute,
                                               Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMin,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute,
                                               Display.Alarm | Display.Bargraph));
            // Every entry flagged VolumeValue, SafetyVolume and the four tidal- and minute-volume
            // alarm limits, uses scale 10, two digits and Unit_Liter.
            DisplayInfos.Add(TlvTag.SafetyVolume,
                               new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter,
                                               Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmTidalVolumeMax,
                               new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter,
                                               Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmTidalVolumeMin,
                               new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter,
                                               Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMax,
                               new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter,
                                               Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMin,
                               new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter,
                                               Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.InspirationTimeMax,
                               new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.InspirationTimeMin,
                               new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.CPAPPressure,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.ApnoeWaitTime,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.IN_EXP_RATIO,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Percent,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.StartSoftstartTime,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Minute,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.StartSoftstartPressure,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.EXP_TIME_MAX,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmPressureHigh,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmPressureLow,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmApnoeWaitTime,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second,
                                               Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.OPERATION_TIME_MIN,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute,
                                               Display.Alarm | Display.Bargraph));
            // Every NoFlags entry belongs to the device, user or external group, while every
            // therapy-set entry here carries at least one flag.
            DisplayInfos.Add(TlvTag.ServicePin,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.NumberOfTherapySet,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.StandbyTime,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.DEVICE_POSITION,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.BrightnessDisplay,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Percent,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.LEAK_MAX,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.DUALDISPLAY_MODE,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.AutoStopDelay,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.FLEX_TIMEOUT,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second,
                                               Display.Bargraph));
            DisplayInfos.Add(TlvTag.BACKUP_BREATH_ACTIVE,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None,
                                               Display.Alarm));
            DisplayInfos.Add(TlvTag.ApapPressureMin,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.ApapPressureMax,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AutoBilevelPressureMax,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AutoBilevelPressureMin,
                               new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal,
                                               Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmDisconnectionWaitTime,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second,
                                               Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.ScreenChangeTime,
                               new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second,
                                               Display.NoFlags));
            // The six time counters, including ADAPTER_DISCONNECTION_SECONDS, share scale 3600, no
            // digits and Unit_Hour; 3600 is the number of seconds in an hour.
            DisplayInfos.Add(TlvTag.PATIENTHOUR_METER,
                               new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.ON_TIME,
                               new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.THERAPY_TIME,
                               new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.CLEANING_HOURS,
                               new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.AUTO_CLEANING_HOURS,
                               new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour,
                                               Display.NoFlags));
            DisplayInfos.Add(TlvTag.ADAPTER_DISCONNECTION_SECONDS,
                               new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour,
                                               Display.NoFlags));
            #endregion - DisplayInfos (scale and unit) -

            #region - Access controls -
            // Rights are assigned per tag as a dictionary from user group to an
            // EnumParaAccessRights value; values are combined with |, so one entry can grant
            // several rights. ServicePin lists four groups and has no Developer entry.
            AccessRights[TlvTag.ServicePin] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Write}, 
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Write} };

            // Invisible to the four other groups; Developer alone may read it, and no listed group
            // may write or reset it.
            AccessRights[TlvTag.MANUFACTURER_DATE_FIRST_USE] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read} };

            // Like ON_TIME except for MedicalStaff, which may also Reset here but still not Write;
            // the three service and developer groups get Read, Reset and Write.
            AccessRights[TlvTag.PATIENTHOUR_METER] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Reset},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write} };

            // ON_TIME, CLEANING_HOURS and ADAPTER_DISCONNECTION_SECONDS share one pattern:
            // read-only for Patient and MedicalStaff, and Read, Reset and Write for both service
            // groups and Developer.
            AccessRights[TlvTag.ON_TIME] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write} };

            // THERAPY_TIME and AUTO_CLEANING_HOURS share a narrower pattern: invisible up to
            // ServiceExtern, read-only for ServiceIntern, and full rights only for Developer.
            AccessRights[TlvTag.THERAPY_TIME] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write} };

            AccessRights[TlvTag.CLEANING_HOURS] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write} };

            AccessRights[TlvTag.AUTO_CLEANING_HOURS] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write} };

            AccessRights[TlvTag.ADAPTER_DISCONNECTION_SECONDS] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write} };

            // DeviceID is hidden only from Patient; every other listed group may read it.
            AccessRights[TlvTag.DeviceID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read} };

            // Visible only from ServiceExtern upward, and read-only there.
            AccessRights[TlvTag.DistributionName] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read} };

            // Read-only for all five groups, so none of them gets write or reset rights here.
            AccessRights[TlvTag.LATEST_MAINTENANCE_DATE] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read} };

            // Same pattern as DistributionName: hidden from Patient and MedicalStaff, read-only
            // for the rest.
            AccessRights[TlvTag.TIME_TIL_MAINTENANCE_HOURS] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read} };

            // HardwareVersionA is readable only by ServiceIntern and Developer.
            AccessRights[TlvTag.HardwareVersionA] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            {ParameterUserGroup.Developer, EnumParaAccessRights.Read} };

            // The three BT codes share one pattern over four groups with no Developer entry:
            // hidden from Patient and MedicalStaff, read-only for the service groups.
            AccessRights[TlvTag.BT_FACILITY_ID_CODE] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read} };

            AccessRights[TlvTag.BT_BATCH_ID_CODE] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read} };

            AccessRights[TlvTag.BT_SERIAL_ID_CODE] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read} };

            // SerialNumber lists only Patient, MedicalStaff and ServiceExtern, all read-only;
            // ServiceIntern and Developer have no entry.
            AccessRights[TlvTag.SerialNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
            {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
            {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read} };

            // Each of the four entries re-tests Trend3AutoBilevelSt: with the flag set every
            // listed group gets Read and Write, without it every listed group gets Invisible.
            // There is no Developer entry.
            AccessRights[TlvTag.SafetyVolume] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceIntern, device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.Invisible} };

            // The same flag-driven rights as SafetyVolume, so the two safety-volume tags are
            // always visible or hidden together.
            AccessRights[TlvTag.SafetyVolumeAddPressure] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            { 
            {ParameterUserGroup.Patient, device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.Invisible},
            {ParameterUserGroup.MedicalStaff, device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceExtern, device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.Invisible},
            {ParameterUserGroup.ServiceIntern, device.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.Invisible} };
            #endregion - AccessRights -

            #region - OperationLengths -
            // Pairs each of the thirteen Operation values with a count from 1 to 5. The
            // constructor only stores these counts and never reads them back.
            OperationLengths.Add(Operation.Dependency, 2);
            OperationLengths.Add(Operation.Execute, 1);
            OperationLengths.Add(Operation.ResetLimit, 1);
            OperationLengths.Add(Operation.Jump, 2);
            OperationLengths.Add(Operation.ProcessRelation, 5);
            OperationLengths.Add(Operation.OffsetReference, 3);
            OperationLengths.Add(Operation.ScaleReference, 3);
            OperationLengths.Add(Operation.InvertReference, 5);
            OperationLengths.Add(Operation.ForceStep, 2);
            OperationLengths.Add(Operation.IsReference, 3);
            OperationLengths.Add(Operation.IsMode, 4);
            OperationLengths.Add(Operation.IsSwitchInactive, 4);
            OperationLengths.Add(Operation.IsSwitchActive, 4);
            #endregion - OperationLengths -

            #region - Dependencies -
            // Two tags are registered with empty byte arrays, so each has a Dependencies entry
            // holding no bytes, which differs from having no entry at all.
            Dependencies.Add(TlvTag.InspirationTriggerSensitivity, new byte[] { });
            Dependencies.Add(TlvTag.ExpirationTriggerPercentage, new byte[] { });
            // Each table is a literal byte array stored as written, and the constructor neither
            // parses nor validates it. Every element must lie between 0 and 255, because a literal
            // outside that range cannot convert to byte and the array will not compile.
            Dependencies.Add(TlvTag.ExpirationPressure,
                             new byte[] { 0, 0, 10, 13, 28, 15, 4, 48, 0, 0, 0, 5, 212, 254, 1, 2, 1 });
            Dependencies.Add(TlvTag.SafetyVolumeAddPressure,
                             new byte[] { 0, 0, 10, 13, 0, 21, 11, 61, 0, 21, 4, 48, 0, 1, 3, 4, 48, 0, 0, 0, 1, 2, 1 });
            // Both limits of each alarm pair, like both ends of the inspiration time, APAP and
            // auto-bilevel pairs, carry their own table.
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMax,
                             new byte[] { 0, 1, 10, 40, 10, 21, 11, 82, 0, 48, 4, 82, 0, 0, 4, 4, 82, 0, 3, 0, 1, 10, 1, 16, 35, 4, 61, 1, 0, 0, 9, 9, 39, 3, 48, 10, 4, 4, 34, 4, 53, 0, 0, 0, 5, 5, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMin,
                             new byte[] { 0, 0, 10, 40, 10, 21, 11, 80, 0, 34, 4, 80, 0, 0, 3, 4, 80, 0, 3, 0, 1, 10, 4, 4, 34, 4, 53, 0, 0, 0, 5, 255, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.SafetyVolume,
                             new byte[] { 0, 0, 10, 13, 0, 30, 4, 48, 0, 1, 3, 4, 63, 0, 2, 3, 4, 48, 0, 0, 0, 9, 8, 30, 4, 61, 0, 2, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmTidalVolumeMax,
                             new byte[] { 0, 1, 10, 13, 0, 19, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 50, 0, 1, 10, 32, 30, 36, 11, 78, 0, 36, 4, 78, 0, 0, 0, 5, 100, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmTidalVolumeMin,
                             new byte[] { 0, 0, 10, 13, 0, 19, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 206, 255, 1, 10, 32, 30, 36, 11, 76, 0, 36, 4, 76, 0, 0, 0, 5, 156, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMax,
                             new byte[] { 0, 1, 10, 5, 0, 24, 11, 61, 0, 28, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 8, 10, 3, 37, 10, 40, 30, 41, 11, 86, 0, 41, 4, 86, 0, 0, 0, 5, 100, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMin,
                             new byte[] { 0, 0, 10, 5, 0, 24, 11, 61, 0, 28, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 8, 10, 3, 37, 10, 40, 30, 41, 11, 84, 0, 41, 4, 84, 0, 0, 0, 5, 156, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.InspirationTimeMax,
                             new byte[] { 0, 1, 10, 12, 12, 21, 11, 58, 0, 21, 4, 58, 0, 0, 4, 4, 58, 0, 3, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.InspirationTimeMin,
                             new byte[] { 0, 0, 10, 12, 12, 17, 4, 57, 0, 0, 3, 4, 57, 0, 3, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.StartSoftstartPressure,
                             new byte[] { 0, 0, 11, 204, 0, 26, 10, 32, 2, 16, 4, 188, 0, 0, 0, 1, 10, 13, 28, 26, 4, 49, 0, 0, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.ApapPressureMax,
                             new byte[] { 0, 1, 10, 0, 2, 12, 4, 188, 0, 0, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.ApapPressureMin,
                             new byte[] { 0, 0, 10, 0, 2, 12, 4, 188, 0, 0, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AutoBilevelPressureMax,
                             new byte[] { 0, 1, 10, 0, 28, 12, 4, 48, 0, 0, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AutoBilevelPressureMin,
                             new byte[] { 0, 0, 10, 0, 28, 12, 4, 49, 0, 0, 0, 1, 2, 1 });
            // At eight bytes, NumberOfTherapySet has the shortest non-empty table, and it is the
            // only tag outside the therapy set with a dependency table.
            Dependencies.Add(TlvTag.NumberOfTherapySet,
                             new byte[] { 0, 1, 4, 97, 0, 0, 0, 1 });
            #endregion - Dependencies -
        }

        // ==============================================================================
    }
}
