/*
 * Builds the complete parameter catalogue for one device family from a single integer of setup
 * flags, read as DeviceIdentity.SetupFlagsTrend3. All the work happens in one constructor, which
 * fills inherited tables in a fixed sequence. First come the allowed enum values and their types
 * per TLV tag. Then parameters are registered under a therapy set, a device set, a user set and an
 * external set. After that come per-therapy-mode tag lists, display settings, per-user-group
 * access rights, operation counts and raw dependency byte tables. The flags choose the permitted
 * therapy modes and the default mode, and one further flag switches the two safety-volume
 * parameters.
 */
using ExchangeData;
using DeviceIdentity = ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.TLV;
using System;
using System.Collections.Generic;

namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>
    /// Declares no fields of its own. Every table it fills comes from BaseLookup, so an instance is
    /// fully populated once the constructor returns. What it holds depends only on the setupFlags
    /// integer it was given.
    /// </summary>
    class Trend32002 : BaseLookup
    {
        /// <summary>
        /// The same setupFlags integer goes to the base constructor unchanged and is also used
        /// here. Casting an int to an enum never checks the value. Bits outside the named
        /// SetupFlagsTrend3 members therefore raise no error, and they do not change which HasFlag
        /// tests below pass.
        /// </summary>
        internal Trend32002(int setupFlags)
            : base(setupFlags)
        {
            // The typed flags value is read twice: in the therapy-mode chain right below, and
            // again near the end for the safety-volume parameters and their access rights. It has
            // to stay in scope for the whole constructor.
            DeviceIdentity.SetupFlagsTrend3 flags = (DeviceIdentity.SetupFlagsTrend3)setupFlags;

            // The type for TherapyMode is registered once, before the branch. The list of allowed
            // values differs per branch, and each branch adds exactly one list for this tag.
            AllowedValueTypes.Add(TlvTag.TherapyMode, typeof(ValuesTherapyMode));
            // Every branch of the if/else chain assigns this local. The compiler therefore treats
            // it as definitely assigned when the therapy-set loop later passes it as the
            // TherapyMode default.
            ValuesTherapyMode defaultTherapyMode;
            // The tests run in this order and the first match wins. For example, a flags value
            // with both Trend3Cpap and Trend3BilevelS set takes this first branch and allows only
            // CPAP. The later flags are then ignored for therapy modes.
            if (flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3Cpap))
            {
                // With Trend3Cpap the default and the sole allowed mode are the same value.
                // TherapyMode in every therapy group can then only hold CPAP.
                defaultTherapyMode = ValuesTherapyMode.TherapyMode_CPAP;
                AllowedValues.Add(TlvTag.TherapyMode, new int[] { (int)ValuesTherapyMode.TherapyMode_CPAP });
            }
            else if (flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoCpap))
            {
                // APAP becomes the default while CPAP stays selectable. The APAP tag list further
                // down is exactly CPAP's list plus ApapPressureMax, ApapPressureMin,
                // PressureEdgeExpiration and ObstructionDetectSensitivity.
                defaultTherapyMode = ValuesTherapyMode.TherapyMode_APAP;
                AllowedValues.Add(TlvTag.TherapyMode, new int[]
                    {
                        (int)ValuesTherapyMode.TherapyMode_CPAP,
                        (int)ValuesTherapyMode.TherapyMode_APAP
                    });
            }
            else if (flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3BilevelS))
            {
                // BILEVEL_S is the default, and CPAP is the only other mode offered for this flag.
                defaultTherapyMode = ValuesTherapyMode.TherapyMode_BILEVEL_S;
                AllowedValues.Add(TlvTag.TherapyMode, new int[]
                    {
                        (int)ValuesTherapyMode.TherapyMode_CPAP,
                        (int)ValuesTherapyMode.TherapyMode_BILEVEL_S
                    });
            }
            else if (flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3BilevelSt))
            {
                // Of the five flag-tested branches, only this one admits BILEVEL_T. It offers
                // CPAP, S, T and ST, with ST as the default.
                defaultTherapyMode = ValuesTherapyMode.TherapyMode_BILEVEL_ST;
                AllowedValues.Add(TlvTag.TherapyMode, new int[]
                    {
                        (int)ValuesTherapyMode.TherapyMode_CPAP,
                        (int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
                        (int)ValuesTherapyMode.TherapyMode_BILEVEL_T,
                        (int)ValuesTherapyMode.TherapyMode_BILEVEL_ST
                    });
            }
            else if (flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelS))
            {
                // The flag tested here is Trend3AutoBilevelS. Trend3AutoBilevelSt, which later
                // controls the safety-volume parameters, is not among the flags tested in this
                // chain. This branch allows CPAP, APAP, BILEVEL_S and AUTO_BILEVEL but leaves out
                // BILEVEL_T and BILEVEL_ST.
                defaultTherapyMode = ValuesTherapyMode.TherapyMode_AUTO_BILEVEL;
                AllowedValues.Add(TlvTag.TherapyMode, new int[]
                    {
                        (int)ValuesTherapyMode.TherapyMode_CPAP,
                        (int)ValuesTherapyMode.TherapyMode_APAP,
                        (int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
                        (int)ValuesTherapyMode.TherapyMode_AUTO_BILEVEL
                    });
            }
            else
            {
                // Reached when none of the five tested flags is set. The default is the same
                // auto-bilevel mode as the previous branch, but all six modes are allowed, which
                // is the widest list in the chain.
                defaultTherapyMode = ValuesTherapyMode.TherapyMode_AUTO_BILEVEL;
                AllowedValues.Add(TlvTag.TherapyMode, new int[]
                    {
                        (int)ValuesTherapyMode.TherapyMode_CPAP,
                        (int)ValuesTherapyMode.TherapyMode_APAP,
                        (int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
                        (int)ValuesTherapyMode.TherapyMode_BILEVEL_T,
                        (int)ValuesTherapyMode.TherapyMode_BILEVEL_ST,
                        (int)ValuesTherapyMode.TherapyMode_AUTO_BILEVEL,
                    });
            }

            // The rising-edge list registered here is the source for three more tags below, which
            // look it up by key. It must therefore be added before those lookups run.
            AllowedValueTypes.Add(TlvTag.ApapPressureRisingEdge, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.ApapPressureRisingEdge, new int[]
                {
                    (int)ValuesPressureEdge.PressureEdgeSteepest,
                    (int)ValuesPressureEdge.PressureEdgeSteepened,
                    (int)ValuesPressureEdge.PressureEdgeNormal,
                    (int)ValuesPressureEdge.PressureEdgeFlattened,
                    (int)ValuesPressureEdge.PressureEdgeFlatest
                });
            AllowedValueTypes.Add(TlvTag.PressureEdgeInspiration, typeof(ValuesPressureEdge));
            // Reuses the list just registered for ApapPressureRisingEdge instead of repeating the
            // five edge values. All four pressure-edge tags thus offer the same choices, and all
            // four default to PressureEdgeNormal in the therapy set.
            AllowedValues.Add(TlvTag.PressureEdgeInspiration, AllowedValues[TlvTag.ApapPressureRisingEdge]);
            AllowedValueTypes.Add(TlvTag.PressureEdgeExpiration, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.PressureEdgeExpiration, AllowedValues[TlvTag.ApapPressureRisingEdge]);
            AllowedValueTypes.Add(TlvTag.AutoBilevelPressureRisingEdge, typeof(ValuesPressureEdge));
            // AutoBilevelPressureRisingEdge also takes the shared edge list. It is one of the
            // three auto-bilevel tags that appear only in the AUTO_BILEVEL and NONE mode lists.
            AllowedValues.Add(TlvTag.AutoBilevelPressureRisingEdge, AllowedValues[TlvTag.ApapPressureRisingEdge]);

            // Three automatic start/stop choices. The therapy set defaults to
            // StartStopAutomaticOff, and AutoStartStopMode appears in every mode list, CPAP
            // through AUTO_BILEVEL.
            AllowedValueTypes.Add(TlvTag.AutoStartStopMode, typeof(ValuesStartStopAutomatic));
            AllowedValues.Add(TlvTag.AutoStartStopMode, new int[]
                {
                    (int)ValuesStartStopAutomatic.StartStopAutomaticOff,
                    (int)ValuesStartStopAutomatic.StartStopAutomaticStart,
                    (int)ValuesStartStopAutomatic.StartStopAutomaticStartStop
                });

            // Four flex levels. The expiration tag below borrows this list by key, so this entry
            // must exist first. Both tags default to FlexLevelNormal in the therapy set.
            AllowedValueTypes.Add(TlvTag.FlexLevelInspiration, typeof(ValuesFlexLevel));
            AllowedValues.Add(TlvTag.FlexLevelInspiration, new int[]
                {
                    (int)ValuesFlexLevel.FlexLevelOff,
                    (int)ValuesFlexLevel.FlexLevelLow,
                    (int)ValuesFlexLevel.FlexLevelNormal,
                    (int)ValuesFlexLevel.FlexLevelHigh
                });
            AllowedValueTypes.Add(TlvTag.FlexLevelExpiration, typeof(ValuesFlexLevel));
            AllowedValues.Add(TlvTag.FlexLevelExpiration, AllowedValues[TlvTag.FlexLevelInspiration]);

            // AutoStartLevel and ObstructionDetectSensitivity each allow an Off value plus a low
            // and a high option. Their therapy-set defaults are the low options.
            AllowedValueTypes.Add(TlvTag.AutoStartLevel, typeof(ValuesAutoStartLevel));
            AllowedValues.Add(TlvTag.AutoStartLevel, new int[]
                {
                    (int)ValuesAutoStartLevel.Off,
                    (int)ValuesAutoStartLevel.StartLevel_Low,
                    (int)ValuesAutoStartLevel.StartLevel_High,
                });

            AllowedValueTypes.Add(TlvTag.ObstructionDetectSensitivity, typeof(ValuesObstructionDetectSensitivity));
            AllowedValues.Add(TlvTag.ObstructionDetectSensitivity, new int[]
                {
                    (int)ValuesObstructionDetectSensitivity.Off,
                    (int)ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_Low,
                    (int)ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_High,
                });

            // This one-element list drives the therapy-set loop below, so it also fixes how many
            // therapy groups are built. With only TherapySet_1, the loop body runs once. Adding a
            // set name here would create another group with identical parameters and defaults.
            AllowedValueTypes.Add(TlvTag.ActivTherapyParameterSet, typeof(ValuesSetName));
            AllowedValues.Add(TlvTag.ActivTherapyParameterSet, new int[]
                {
                    (int)ValuesSetName.TherapySet_1
                });

            // Patient and service user modes. The user set defaults to User_Patient.
            AllowedValueTypes.Add(TlvTag.UserMode, typeof(ValuesUserMode));
            AllowedValues.Add(TlvTag.UserMode, new int[]
                {
                    (int)ValuesUserMode.User_Patient,
                    (int)ValuesUserMode.User_Service
                });

            // Three pressure units with cmH2O as the user-set default. VolumeUnit below offers
            // litres and millilitres and defaults to litres.
            AllowedValueTypes.Add(TlvTag.PressureUnit, typeof(ValuesPressureUnit));
            AllowedValues.Add(TlvTag.PressureUnit, new int[]
                {
                    (int)ValuesPressureUnit.PressureUnit_cmH2O,
                    (int)ValuesPressureUnit.PressureUnit_mBar,
                    (int)ValuesPressureUnit.PressureUnit_hPa
                });

            AllowedValueTypes.Add(TlvTag.VolumeUnit, typeof(ValuesVolumeUnit));
            AllowedValues.Add(TlvTag.VolumeUnit, new int[]
                {
                    (int)ValuesVolumeUnit.VolumeUnit_l,
                    (int)ValuesVolumeUnit.VolumeUnit_ml
                });

            // Six measure-box values are shared by all six measure-box tags. The user set gives
            // boxes one to five the values in this list's order after NoData, and leaves box six
            // at MeasureBoxNoData.
            AllowedValueTypes.Add(TlvTag.Measurebox1, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox1, new int[]
                {
                    (int)ValuesMeasureBox.MeasureBoxNoData,
                    (int)ValuesMeasureBox.MeasureBoxPressureMin,
                    (int)ValuesMeasureBox.MeasureBoxPressureMAP,
                    (int)ValuesMeasureBox.MeasureBoxLeakage,
                    (int)ValuesMeasureBox.MeasureBoxFrequency,
                    (int)ValuesMeasureBox.MeasureBoxPressureAtMask,
                });
            AllowedValueTypes.Add(TlvTag.Measurebox2, typeof(ValuesMeasureBox));
            // Boxes two to six look up box one's list by key, so Measurebox1 must stay first in
            // this run of registrations.
            AllowedValues.Add(TlvTag.Measurebox2, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox3, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox3, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox4, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox4, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox5, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox5, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox6, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox6, AllowedValues[TlvTag.Measurebox1]);

            // Two screen modes. StandbyScreen_ON is the user-set default.
            AllowedValueTypes.Add(TlvTag.SpecialScreenMode, typeof(ValuesSpecialScreenMode));
            AllowedValues.Add(TlvTag.SpecialScreenMode, new int[]
                {
                    (int)ValuesSpecialScreenMode.StandbyScreen_ON,
                    (int)ValuesSpecialScreenMode.NightScreen_ON_with_Measurements
                });

            // The list holds type 2, then type 1, then type 3, not numeric order. The user-set
            // default is MaskLeakageType1.
            AllowedValueTypes.Add(TlvTag.MaskLeakageType, typeof(ValuesMaskLeakageType));
            AllowedValues.Add(TlvTag.MaskLeakageType, new int[]
                {
                    (int)ValuesMaskLeakageType.MaskLeakageType2,
                    (int)ValuesMaskLeakageType.MaskLeakageType1,
                    (int)ValuesMaskLeakageType.MaskLeakageType3
                });

            // Eight languages. The user-set default is English, which is in this list.
            AllowedValueTypes.Add(TlvTag.ActivLanguageID, typeof(ValuesLanguageId));
            AllowedValues.Add(TlvTag.ActivLanguageID, new int[]
                {
                    (int)ValuesLanguageId.German, //german
                    (int)ValuesLanguageId.Greek, //greek
                    (int)ValuesLanguageId.English, //english
                    (int)ValuesLanguageId.Italian, //italian
                    (int)ValuesLanguageId.Polish, //polish
                    (int)ValuesLanguageId.Spanish, //spanish
                    (int)ValuesLanguageId.Turkish, //turkish
                    (int)ValuesLanguageId.Chinese //chinese
                });

            // parameter set CUR_PARA_SET_NUM = 1
            foreach (var testSet in AllowedValues[TlvTag.ActivTherapyParameterSet])
            {
                // The loop variable is an int taken from the allowed-value list. It is cast back
                // to the set-name enum so it can serve as the group key for every parameter in
                // this body.
                ValuesSetName paramSet = (ValuesSetName)testSet;
                // The group is added before any parameter is attached to it. Every AddParameter
                // call in this body passes the same paramSet.
                Groups.Add(paramSet);

                // The therapy mode takes the flag-dependent default chosen above. Checked branch
                // by branch, that default is always one of the TherapyMode values allowed for the
                // same flags.
                AddParameter(TlvTag.TherapyMode, paramSet, defaultTherapyMode, false);
                // Integer parameters pass four numbers and then a bool. Every pressure tag in this
                // body passes 50 as its fourth number. CPAPPressure and ExpirationPressure share
                // the same 600, 2000, 400, 50.
                AddParameter(TlvTag.InspirationPressure, paramSet, 1000, 2500, 700, 50, false);
                AddParameter(TlvTag.CPAPPressure, paramSet, 600, 2000, 400, 50, false);
                AddParameter(TlvTag.ExpirationPressure, paramSet, 600, 2000, 400, 50, false);
                AddParameter(TlvTag.RespirationFrequency, paramSet, 12, 30, 4, 1, false);
                // When a Parameter.SwitchType is given, it sits between the four integers and the
                // final bool. Exactly three therapy parameters use AutoSwitch: the two trigger
                // tags and TiMin.
                AddParameter(TlvTag.InspirationTriggerSensitivity, paramSet, 2000, 8000, 400, 100, Parameter.SwitchType.AutoSwitch, false);
                // This is the only therapy parameter with negative numbers, passing -50 first and
                // -300 third.
                AddParameter(TlvTag.ExpirationTriggerPercentage, paramSet, -50, 300, -300, 5, Parameter.SwitchType.AutoSwitch, false);
                AddParameter(TlvTag.InspirationTimeMax, paramSet, 4000, 10000, 1000, 100, false);
                AddParameter(TlvTag.InspirationTimeMin, paramSet, 400, 5000, 400, 100, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.ApnoeWaitTime, paramSet, 10, 60, 0, 1, false);
                AddParameter(TlvTag.ApapPressureRisingEdge, paramSet, ValuesPressureEdge.PressureEdgeNormal, false);
                AddParameter(TlvTag.PressureEdgeInspiration, paramSet, ValuesPressureEdge.PressureEdgeNormal, false);
                AddParameter(TlvTag.InspirationTriggerOn, paramSet, false, false);
                AddParameter(TlvTag.TiMin, paramSet, 3, 10, 1, 1, Parameter.SwitchType.AutoSwitch, false);
                AddParameter(TlvTag.HalfpeakPressureThreshold, paramSet, 50, 90, 10, 1, false);
                // The final argument is the negation of the Trend3AutoBilevelSt test: false when
                // that flag is set, true otherwise. These two safety-volume tags are the only
                // therapy parameters whose last argument depends on the flags. The access-rights
                // entries for the same two tags switch on the same flag, so both places must be
                // kept in step.
                AddParameter(TlvTag.SafetyVolume, paramSet, 100, 1500, 200, 100, Parameter.SwitchType.OffSwitch,
                    !flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt));
                AddParameter(TlvTag.SafetyVolumeAddPressure, paramSet, 500, 1000, 100, 50,
                    !flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt));
                AddParameter(TlvTag.StartSoftstartTime, paramSet, 0, 60, 1, 1, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.StartSoftstartPressure, paramSet, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.EpapStep, paramSet, 0, 90, 5, 5, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AutoStartStopMode, paramSet, ValuesStartStopAutomatic.StartStopAutomaticOff, false);
                AddParameter(TlvTag.AutoStopDelay, paramSet, 5, 10, 1, 1, false);
                AddParameter(TlvTag.AutoStartLevel, paramSet, ValuesAutoStartLevel.StartLevel_Low, false);
                AddParameter(TlvTag.FlexLevelSwitching, paramSet, false, false);
                AddParameter(TlvTag.ApapPressureMax, paramSet, 1000, 2000, 400, 50, false);
                AddParameter(TlvTag.ApapPressureMin, paramSet, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.PressureEdgeExpiration, paramSet, ValuesPressureEdge.PressureEdgeNormal, false);
                // AutoBilevelPressureMax pairs with AutoBilevelPressureMin as ApapPressureMax
                // pairs with ApapPressureMin. Each of these four tags has its own dependency table
                // at the end of the constructor.
                AddParameter(TlvTag.AutoBilevelPressureMax, paramSet, 2000, 2500, 700, 50, false);
                AddParameter(TlvTag.AutoBilevelPressureMin, paramSet, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.AutoBilevelPressureRisingEdge, paramSet, ValuesPressureEdge.PressureEdgeNormal, false);
                AddParameter(TlvTag.ObstructionDetectSensitivity, paramSet, ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_Low, false);
                AddParameter(TlvTag.FlexLevelInspiration, paramSet, ValuesFlexLevel.FlexLevelNormal, false);
                AddParameter(TlvTag.FlexLevelExpiration, paramSet, ValuesFlexLevel.FlexLevelNormal, false);
                // From here to the end of the body, every alarm parameter uses OffSwitch except
                // the two pressure alarms, which use the plain overload. EnableVtLowAlarmLimit is
                // a bool.
                AddParameter(TlvTag.PicAlarmDelay, paramSet, 0, 30, 1, 1, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmDisconnectionWaitTime, paramSet, 10, 60, 0, 5, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmApnoeWaitTime, paramSet, 10, 60, 1, 1, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.VtAlarmLimit, paramSet, 19, 200, 20, 1, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.EnableVtLowAlarmLimit, paramSet, false, false);
                AddParameter(TlvTag.AlarmRespirationFrequencyMax, paramSet, 30, 120, 10, 1, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmRespirationFrequencyMin, paramSet, 0, 50, 1, 1, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmTidalVolumeMax, paramSet, 1000, 2500, 200, 10, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmTidalVolumeMin, paramSet, 200, 2000, 10, 10, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmMinuteVolumeMax, paramSet, 700, 25000, 800, 100, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmMinuteVolumeMin, paramSet, 0, 20000, 100, 100, Parameter.SwitchType.OffSwitch, false);
                // The low and high pressure alarms are registered with identical numbers, 300,
                // 1000, 100, 50.
                AddParameter(TlvTag.AlarmPressureLow, paramSet, 300, 1000, 100, 50, false);
                AddParameter(TlvTag.AlarmPressureHigh, paramSet, 300, 1000, 100, 50, false);
            }

            // After the therapy groups come three fixed groups. activeSet is reused as the current
            // group key, and each group is added right before its parameters, following the same
            // pattern as the loop.
            ValuesSetName activeSet = ValuesSetName.DeviceSet_1;
            Groups.Add(activeSet);
            // The default here is TherapySet_1. That is the only value allowed for this tag and
            // the only therapy group the loop built, so the stored selection always names an
            // existing group.
            AddParameter(TlvTag.ActivTherapyParameterSet, activeSet, ValuesSetName.TherapySet_1, false);
            // This is the only call in the constructor whose last argument is a literal true. Its
            // numbers 0, int.MaxValue, 0, 1 reach the largest Int32.
            AddParameter(TlvTag.EventCounter, activeSet, 0, int.MaxValue, 0, 1, true);
            // All four numbers are 1, so whatever role each plays, the therapy-set count is pinned
            // at 1, matching the single TherapySet_1. This tag also has a dependency table at the
            // end.
            AddParameter(TlvTag.NumberOfTherapySet, activeSet, 1, 1, 1, 1, false);
            // ServicePin's access rights further down deny Patient and MedicalStaff, and give
            // ServiceExtern and ServiceIntern Read and Reset but not Write. No Developer entry is
            // listed.
            AddParameter(TlvTag.ServicePin, activeSet, 0, 9999, 0, 1, false);

            // The user set holds device-wide preferences: user mode, language, units, screen and
            // key lock, measure-box layout and the alarm clock. Each enum default here is one of
            // the values allowed for its tag above.
            activeSet = ValuesSetName.UserSet_1;
            Groups.Add(activeSet);
            AddParameter(TlvTag.UserMode, activeSet, ValuesUserMode.User_Patient, false);
            // Uses the longer overload, which adds four more integers, a ValuesParameterUnit and a
            // switch type. ScreenChangeTime below passes the same 1200, 5, 5, 60, 60, 0, 60 with
            // Unit_Second and OffSwitch, and differs only in its first number: 10 instead of 120.
            AddParameter(TlvTag.StandbyTime, activeSet, 120, 1200, 5, 5, 60, 60, 0, 60, ValuesParameterUnit.Unit_Second, Parameter.SwitchType.OffSwitch, false);
            // ECO_Screen here and TransitionRate below pass equal first and second numbers (3, 3
            // and 5, 5), each followed by 1, 1.
            AddParameter(TlvTag.ECO_Screen, activeSet, 3, 3, 1, 1, false);
            AddParameter(TlvTag.ActivLanguageID, activeSet, ValuesLanguageId.English, false);
            AddParameter(TlvTag.PressureUnit, activeSet, ValuesPressureUnit.PressureUnit_cmH2O, false);
            AddParameter(TlvTag.VolumeUnit, activeSet, ValuesVolumeUnit.VolumeUnit_l, false);
            AddParameter(TlvTag.KeyLockOn, activeSet, false, false);
            AddParameter(TlvTag.ScreeningEnabled, activeSet, true, false);
            AddParameter(TlvTag.ScreenChangeTime, activeSet, 10, 1200, 5, 5, 60, 60, 0, 60, ValuesParameterUnit.Unit_Second, Parameter.SwitchType.OffSwitch, false);
            AddParameter(TlvTag.Measurebox1, activeSet, ValuesMeasureBox.MeasureBoxPressureMin, false);
            AddParameter(TlvTag.Measurebox2, activeSet, ValuesMeasureBox.MeasureBoxPressureMAP, false);
            AddParameter(TlvTag.Measurebox3, activeSet, ValuesMeasureBox.MeasureBoxLeakage, false);
            AddParameter(TlvTag.Measurebox4, activeSet, ValuesMeasureBox.MeasureBoxFrequency, false);
            AddParameter(TlvTag.Measurebox5, activeSet, ValuesMeasureBox.MeasureBoxPressureAtMask, false);
            AddParameter(TlvTag.Measurebox6, activeSet, ValuesMeasureBox.MeasureBoxNoData, false);
            AddParameter(TlvTag.HumidifierOnParameter, activeSet, false, false);
            AddParameter(TlvTag.SpecialScreenMode, activeSet, ValuesSpecialScreenMode.StandbyScreen_ON, false);
            AddParameter(TlvTag.TransitionRate, activeSet, 5, 5, 1, 1, false);
            AddParameter(TlvTag.BrightnessDisplay, activeSet, 50, 100, 0, 10, false);
            AddParameter(TlvTag.AlarmClockOn, activeSet, false, false);
            // AlarmClockHour passes 23 and AlarmClockMinute passes 59 as their second numbers,
            // matching the last hour and last minute of a day. Both pass 0 as their third number.
            AddParameter(TlvTag.AlarmClockHour, activeSet, 6, 23, 0, 1, false);
            AddParameter(TlvTag.AlarmClockMinute, activeSet, 0, 59, 0, 1, false);
            AddParameter(TlvTag.StopRoutineRelearse, activeSet, false, false);
            AddParameter(TlvTag.ShowMenuRatings, activeSet, true, false);
            AddParameter(TlvTag.MaskLeakageType, activeSet, ValuesMaskLeakageType.MaskLeakageType1, false);

            // The external set holds the device clock, run-time counters and identity values.
            // Fifteen of its seventeen tags get an access-rights map below. DeviceClock and
            // TimestampBtps do not.
            activeSet = ValuesSetName.ExternalSet;
            Groups.Add(activeSet);
            // The clock uses a DateTime overload that passes the later value before the earlier
            // one, followed by two bools.
            AddParameter(TlvTag.DeviceClock, activeSet, new DateTime(2035, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true, false);
            // Five counters use a two-number overload with 0 and 359999999. Each of them also gets
            // a DisplayInfo below with 3600, 0 and Unit_Hour.
            AddParameter(TlvTag.SumOn_HourCounter, activeSet, 0, 359999999, false);
            AddParameter(TlvTag.OpenCounter_TheraOp, activeSet, 0, 359999999, false);
            AddParameter(TlvTag.Thera_HourCounter, activeSet, 0, 359999999, false);
            AddParameter(TlvTag.OpenCounter_LastDay, activeSet, 0, 359999999, false);
            AddParameter(TlvTag.OpenCounter_SelectDay, activeSet, 0, 359999999, false);
            // MaxRunTime uses the same two-number overload and shares the 3600, Unit_Hour display
            // entry with the five counters above.
            AddParameter(TlvTag.MaxRunTime, activeSet, 54000000, 0, false);
            // String-valued tags use an overload that takes the initial text. DeviceID,
            // DistributionName, ModuleConfigurationCode and SerialNumber are the four registered
            // this way.
            AddParameter(TlvTag.DeviceID, activeSet, "TREND3", false);
            AddParameter(TlvTag.DistributionName, activeSet, "Default_Distr_Name", false);
            AddParameter(TlvTag.ModuleConfigurationCode, activeSet, string.Empty, false);
            AddParameter(TlvTag.SequenceNumber, activeSet, 0, 9999999, 0, 1, false);
            AddParameter(TlvTag.HardwareVersionA, activeSet, 1000, 9999, 1000, 1, false);
            // The three since-restart counters share 0, 65535, 0, 1. 65535 is the largest unsigned
            // 16-bit value.
            AddParameter(TlvTag.CounterMinutesSinceLastRestart, activeSet, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.CounterAirflowSinceLastRestart, activeSet, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.CounterTherapySinceLastRestart, activeSet, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.SerialNumber, activeSet, "Default_SNR", false);
            // Passes int.MaxValue second and int.MinValue third, so the numbers cover the full
            // Int32 range.
            AddParameter(TlvTag.TimestampBtps, activeSet, 0, int.MaxValue, int.MinValue, 1, false);

            // Maps each therapy mode to the tags that belong to it. The NONE entry contains every
            // one of the 46 tags registered per therapy set in the loop above, in a different
            // order. A new therapy parameter therefore belongs in both places. NONE itself is not
            // an allowed TherapyMode value for any flag combination.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_NONE, new List<TlvTag>() {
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
                TlvTag.TiMin,
                TlvTag.HalfpeakPressureThreshold,
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure,
                TlvTag.StartSoftstartTime,
                TlvTag.StartSoftstartPressure,
                TlvTag.EpapStep,
                TlvTag.AutoStartStopMode,
                TlvTag.AutoStartLevel,
                TlvTag.AutoStopDelay,
                TlvTag.FlexLevelSwitching,
                TlvTag.FlexLevelInspiration,
                TlvTag.FlexLevelExpiration,
                TlvTag.PicAlarmDelay,
                TlvTag.AlarmDisconnectionWaitTime,
                TlvTag.AlarmApnoeWaitTime,
                TlvTag.VtAlarmLimit,
                TlvTag.EnableVtLowAlarmLimit,
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmTidalVolumeMax,
                TlvTag.AlarmTidalVolumeMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.AlarmPressureLow,
                TlvTag.AlarmPressureHigh
            });

            // CPAP's list uses the single CPAPPressure level plus the softstart, auto start/stop,
            // flex-level and alarm tags. It leaves out InspirationPressure, ExpirationPressure,
            // AlarmApnoeWaitTime, SafetyVolume and SafetyVolumeAddPressure.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_CPAP, new List<TlvTag>() {
                TlvTag.TherapyMode,
                TlvTag.CPAPPressure,
                TlvTag.StartSoftstartTime,
                TlvTag.StartSoftstartPressure,
                TlvTag.EpapStep,
                TlvTag.AutoStartStopMode,
                TlvTag.AutoStartLevel,
                TlvTag.AutoStopDelay,
                TlvTag.FlexLevelInspiration,
                TlvTag.FlexLevelExpiration,
                TlvTag.PicAlarmDelay,
                TlvTag.AlarmDisconnectionWaitTime,
                TlvTag.VtAlarmLimit,
                TlvTag.EnableVtLowAlarmLimit,
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmTidalVolumeMax,
                TlvTag.AlarmTidalVolumeMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.AlarmPressureLow,
                TlvTag.AlarmPressureHigh
            });

            // Exactly CPAP's 22 tags plus ApapPressureMax, ApapPressureMin, PressureEdgeExpiration
            // and ObstructionDetectSensitivity, 26 in all.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_APAP, new List<TlvTag>() {
                TlvTag.TherapyMode,
                TlvTag.CPAPPressure,
                TlvTag.StartSoftstartTime,
                TlvTag.StartSoftstartPressure,
                TlvTag.EpapStep,
                TlvTag.AutoStartStopMode,
                TlvTag.AutoStartLevel,
                TlvTag.AutoStopDelay,
                TlvTag.ApapPressureMax,
                TlvTag.ApapPressureMin,
                TlvTag.PressureEdgeExpiration,
                TlvTag.ObstructionDetectSensitivity,
                TlvTag.FlexLevelInspiration,
                TlvTag.FlexLevelExpiration,
                TlvTag.PicAlarmDelay,
                TlvTag.AlarmDisconnectionWaitTime,
                TlvTag.VtAlarmLimit,
                TlvTag.EnableVtLowAlarmLimit,
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmTidalVolumeMax,
                TlvTag.AlarmTidalVolumeMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.AlarmPressureLow,
                TlvTag.AlarmPressureHigh
            });

            // Uses InspirationPressure and ExpirationPressure instead of CPAPPressure. It adds the
            // inspiration-time, edge, half-peak, safety-volume and FlexLevelSwitching tags, and
            // drops FlexLevelInspiration, FlexLevelExpiration and PicAlarmDelay.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_S, new List<TlvTag>() {
                TlvTag.TherapyMode,
                TlvTag.InspirationPressure,
                TlvTag.ExpirationPressure,
                TlvTag.InspirationTimeMax,
                TlvTag.InspirationTimeMin,
                TlvTag.ApapPressureRisingEdge,
                TlvTag.PressureEdgeInspiration,
                TlvTag.TiMin,
                TlvTag.HalfpeakPressureThreshold,
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure,
                TlvTag.StartSoftstartTime,
                TlvTag.StartSoftstartPressure,
                TlvTag.EpapStep,
                TlvTag.AutoStartStopMode,
                TlvTag.AutoStartLevel,
                TlvTag.AutoStopDelay,
                TlvTag.FlexLevelSwitching,
                TlvTag.AlarmDisconnectionWaitTime,
                TlvTag.AlarmApnoeWaitTime,
                TlvTag.VtAlarmLimit,
                TlvTag.EnableVtLowAlarmLimit,
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmTidalVolumeMax,
                TlvTag.AlarmTidalVolumeMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.AlarmPressureLow,
                TlvTag.AlarmPressureHigh
            });

            // Adds RespirationFrequency, both trigger tags and InspirationTriggerOn.
            // InspirationTriggerOn appears in no other mode list besides NONE. This list has no
            // InspirationTimeMax, InspirationTimeMin, HalfpeakPressureThreshold, ApnoeWaitTime or
            // AlarmApnoeWaitTime entries.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_T, new List<TlvTag>() {
                TlvTag.TherapyMode,
                TlvTag.InspirationPressure,
                TlvTag.ExpirationPressure,
                TlvTag.RespirationFrequency,
                TlvTag.InspirationTriggerSensitivity,
                TlvTag.ExpirationTriggerPercentage,
                TlvTag.ApapPressureRisingEdge,
                TlvTag.PressureEdgeInspiration,
                TlvTag.InspirationTriggerOn,
                TlvTag.TiMin,
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure,
                TlvTag.StartSoftstartTime,
                TlvTag.StartSoftstartPressure,
                TlvTag.EpapStep,
                TlvTag.AutoStartStopMode,
                TlvTag.AutoStartLevel,
                TlvTag.AutoStopDelay,
                TlvTag.AlarmDisconnectionWaitTime,
                TlvTag.VtAlarmLimit,
                TlvTag.EnableVtLowAlarmLimit,
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmTidalVolumeMax,
                TlvTag.AlarmTidalVolumeMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.AlarmPressureLow,
                TlvTag.AlarmPressureHigh
            });

            // Equals the BILEVEL_S list plus RespirationFrequency, both trigger tags and
            // ApnoeWaitTime, minus FlexLevelSwitching and AlarmApnoeWaitTime: 30 + 4 - 2 = 32
            // tags.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_ST, new List<TlvTag>() {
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
                TlvTag.TiMin,
                TlvTag.HalfpeakPressureThreshold,
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure,
                TlvTag.StartSoftstartTime,
                TlvTag.StartSoftstartPressure,
                TlvTag.EpapStep,
                TlvTag.AutoStartStopMode,
                TlvTag.AutoStartLevel,
                TlvTag.AutoStopDelay,
                TlvTag.AlarmDisconnectionWaitTime,
                TlvTag.VtAlarmLimit,
                TlvTag.EnableVtLowAlarmLimit,
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmTidalVolumeMax,
                TlvTag.AlarmTidalVolumeMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.AlarmPressureLow,
                TlvTag.AlarmPressureHigh
            });

            // Carries the AutoBilevelPressure max, min and rising-edge tags and
            // ObstructionDetectSensitivity alongside InspirationPressure and ExpirationPressure.
            // Unlike the other bilevel modes, it has no SafetyVolume or SafetyVolumeAddPressure
            // entry.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_AUTO_BILEVEL, new List<TlvTag>() {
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
                TlvTag.TiMin,
                TlvTag.HalfpeakPressureThreshold,
                TlvTag.StartSoftstartTime,
                TlvTag.StartSoftstartPressure,
                TlvTag.EpapStep,
                TlvTag.AutoStartStopMode,
                TlvTag.AutoStartLevel,
                TlvTag.AutoStopDelay,
                TlvTag.AlarmDisconnectionWaitTime,
                TlvTag.AlarmApnoeWaitTime,
                TlvTag.VtAlarmLimit,
                TlvTag.EnableVtLowAlarmLimit,
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmTidalVolumeMax,
                TlvTag.AlarmTidalVolumeMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.AlarmPressureLow,
                TlvTag.AlarmPressureHigh
            });

            // Each display entry takes two integers, a unit and Display flags combined with
            // bitwise OR. Every pressure tag uses 10, 1, Unit_HektoPascal and PressureValue, and
            // the alarm ones add Display.Alarm.
            DisplayInfos.Add(TlvTag.InspirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.RespirationFrequency, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Minute, Display.Bargraph));
            DisplayInfos.Add(TlvTag.ExpirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            // InspirationTriggerSensitivity and both inspiration-time limits share 100, 1 and
            // Unit_Second.
            DisplayInfos.Add(TlvTag.InspirationTriggerSensitivity, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // This is the only entry carrying Display.I2Econversion.
            DisplayInfos.Add(TlvTag.ExpirationTriggerPercentage, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.Bargraph | Display.I2Econversion));
            DisplayInfos.Add(TlvTag.SafetyVolumeAddPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMax, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Minute, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Minute, Display.Alarm | Display.Bargraph));
            // SafetyVolume and the four tidal and minute volume alarms share 10, 2 and the
            // VolumeValue flag. The alarm ones add Display.Alarm.
            DisplayInfos.Add(TlvTag.SafetyVolume, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmTidalVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_HektoPascal, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmTidalVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_HektoPascal, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_HektoPascal, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_HektoPascal, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.InspirationTimeMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.InspirationTimeMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.CPAPPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.ApnoeWaitTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.HalfpeakPressureThreshold, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.Bargraph));
            DisplayInfos.Add(TlvTag.StartSoftstartTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.StartSoftstartPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.EpapStep, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmPressureLow, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmPressureHigh, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmApnoeWaitTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.VtAlarmLimit, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph));

            // The entries with Display.NoFlags from here on belong to the device and user sets,
            // plus the hour counters further down.
            DisplayInfos.Add(TlvTag.ServicePin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.NumberOfTherapySet, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.StandbyTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
            DisplayInfos.Add(TlvTag.ECO_Screen, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.BrightnessDisplay, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.TransitionRate, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            // AutoStopDelay and PicAlarmDelay are therapy-set tags added among the user-set
            // entries. The order of these calls does not follow the groups.
            DisplayInfos.Add(TlvTag.AutoStopDelay, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.PicAlarmDelay, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // EnableVtLowAlarmLimit carries only the Alarm flag, with no bargraph.
            DisplayInfos.Add(TlvTag.EnableVtLowAlarmLimit, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.Alarm));
            DisplayInfos.Add(TlvTag.ApapPressureMin, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.ApapPressureMax, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AutoBilevelPressureMax, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AutoBilevelPressureMin, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_HektoPascal, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmDisconnectionWaitTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.ScreenChangeTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));

            // The five counters and MaxRunTime share 3600, 0 and Unit_Hour. They are the only
            // external-set tags with a DisplayInfo.
            DisplayInfos.Add(TlvTag.SumOn_HourCounter, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.OpenCounter_TheraOp, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.Thera_HourCounter, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.OpenCounter_LastDay, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.OpenCounter_SelectDay, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.MaxRunTime, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));

            // Access rights map each user group to EnumParaAccessRights flags, combined with
            // bitwise OR. Unlike the other tables, this one is filled by index assignment rather
            // than Add.
            AccessRights[TlvTag.ServicePin] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset },
            };
            // EventCounter is hidden from every listed group except Developer, which may only read
            // it.
            AccessRights[TlvTag.EventCounter] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            // SumOn_HourCounter, OpenCounter_TheraOp, OpenCounter_LastDay and MaxRunTime all give
            // ServiceExtern, ServiceIntern and Developer Read, Reset and Write.
            AccessRights[TlvTag.SumOn_HourCounter] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            AccessRights[TlvTag.OpenCounter_TheraOp] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            // Thera_HourCounter and OpenCounter_SelectDay are visible only to ServiceIntern, which
            // gets Read, and Developer, which gets Read, Reset and Write.
            AccessRights[TlvTag.Thera_HourCounter] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            AccessRights[TlvTag.OpenCounter_LastDay] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            AccessRights[TlvTag.OpenCounter_SelectDay] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            AccessRights[TlvTag.MaxRunTime] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            // The identity entries from here through SerialNumber grant Read at most. None of them
            // gives Write or Reset to any group.
            AccessRights[TlvTag.DeviceID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            AccessRights[TlvTag.DistributionName] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            // ModuleConfigurationCode is readable by all five groups.
            AccessRights[TlvTag.ModuleConfigurationCode] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            AccessRights[TlvTag.SequenceNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            // HardwareVersionA is readable only by ServiceIntern and Developer.
            AccessRights[TlvTag.HardwareVersionA] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            // The three since-restart counters list four groups and no Developer entry. Only the
            // two service groups get Read.
            AccessRights[TlvTag.CounterMinutesSinceLastRestart] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
            };
            AccessRights[TlvTag.CounterAirflowSinceLastRestart] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
            };
            AccessRights[TlvTag.CounterTherapySinceLastRestart] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
            };
            // SerialNumber lists just Patient, MedicalStaff and ServiceExtern, each with Read.
            AccessRights[TlvTag.SerialNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
            };

            // With Trend3AutoBilevelSt set, each of the four listed groups gets Read and Reset.
            // Without it, each gets NoAccess. No Developer entry is listed. The same flag drives
            // this tag's final AddParameter argument, so the two must change together.
            AccessRights[TlvTag.SafetyVolume] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Reset : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff,  flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Reset : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Reset : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Reset : EnumParaAccessRights.NoAccess },
            };
            // Same rule for SafetyVolumeAddPressure. For example, flags lacking
            // Trend3AutoBilevelSt give Patient, MedicalStaff, ServiceExtern and ServiceIntern
            // NoAccess and give the AddParameter call a last argument of true.
            AccessRights[TlvTag.SafetyVolumeAddPressure] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Reset : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Reset : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Reset : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, flags.HasFlag(DeviceIdentity.SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Read | EnumParaAccessRights.Reset : EnumParaAccessRights.NoAccess },
            };


            // Registers a count for each of thirteen Operation kinds, each kind once, with counts
            // from 1 to 5.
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

            // Dependency tables are byte sequences stored per tag. The two trigger tags get
            // zero-length arrays, so they have an entry that holds no bytes.
            Dependencies.Add(TlvTag.InspirationTriggerSensitivity, new byte[] { });
            Dependencies.Add(TlvTag.ExpirationTriggerPercentage, new byte[] { });
            // Values such as 212 and 254 fit because these are byte arrays, whose elements range
            // from 0 to 255. Each array is literal data and must be kept exactly as written.
            Dependencies.Add(TlvTag.ExpirationPressure, new byte[]
            {
                0, 0, 10, 13, 28, 15, 4, 48, 0, 0, 0, 5, 212, 254, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.SafetyVolumeAddPressure, new byte[]
            {
                0, 0, 10, 13, 0, 21, 11, 61, 0, 21, 4, 48, 0, 1, 3, 4, 48, 0, 0, 0, 1, 2, 1,
            });
            // Written across two source lines, but it is a single array.
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMax, new byte[]
            {
                0, 1, 10, 40, 10, 21, 11, 82, 0, 48, 4, 82, 0, 0, 4, 4, 82, 0, 3, 0, 1, 10, 1, 16, 35, 4, 61, 1, 0, 0, 9,
                9, 39, 3, 48, 10, 4, 4, 34, 4, 53, 0, 0, 0, 5, 5, 0, 1, 2, 1,
            });
            // The only non-empty table registered for a therapy parameter that also appears in no
            // DisplayInfo-free group; like the Max table above, it belongs to a
            // respiration-frequency alarm tag.
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMin, new byte[]
            {
                0, 0, 10, 40, 10, 21, 11, 80, 0, 34, 4, 80, 0, 0, 3, 4, 80, 0, 3, 0, 1, 10, 4, 4, 34, 4, 53, 0, 0, 0, 5, 255, 255, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.SafetyVolume, new byte[]
            {
                0, 0, 10, 13, 0, 30, 4, 48, 0, 1, 3, 4, 63, 0, 2, 3, 4, 48, 0, 0, 0, 9, 8, 30, 4, 61, 0, 2, 0, 1, 2, 1,
            });
            // The tidal-volume Max and Min tables are both 38 bytes long and differ only at a few
            // positions.
            Dependencies.Add(TlvTag.AlarmTidalVolumeMax, new byte[]
            {
                0, 1, 10, 13, 0, 19, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 50, 0, 1, 10, 32, 30, 36, 11, 78, 0, 36, 4, 78, 0, 0, 0, 5, 100, 0, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.AlarmTidalVolumeMin, new byte[]
            {
                0, 0, 10, 13, 0, 19, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 206, 255, 1, 10, 32, 30, 36, 11, 76, 0, 36, 4, 76, 0, 0, 0, 5, 156, 255, 1, 2, 1,
            });
            // The minute-volume Max and Min tables have the same length and differ only at a few
            // positions, like the tidal-volume pair above.
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMax, new byte[]
            {
                0, 1, 10, 5, 0, 24, 11, 61, 0, 28, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 8, 10, 3, 37, 10, 40, 30, 41, 11, 86, 0, 41, 4, 86, 0, 0, 0, 5, 100, 0, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMin, new byte[]
            {
                0, 0, 10, 5, 0, 24, 11, 61, 0, 28, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 8, 10, 3, 37, 10, 40, 30, 41, 11, 84, 0, 41, 4, 84, 0, 0, 0, 5, 156, 255, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.InspirationTimeMax, new byte[]
            {
                0, 1, 10, 12, 12, 21, 11, 58, 0, 21, 4, 58, 0, 0, 4, 4, 58, 0, 3, 0, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.InspirationTimeMin, new byte[]
            {
                0, 0, 10, 12, 12, 17, 4, 57, 0, 0, 3, 4, 57, 0, 3, 0, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.StartSoftstartPressure, new byte[]
            {
                0, 0, 11, 204, 0, 26, 10, 32, 2, 16, 4, 188, 0, 0, 0, 1, 10, 13, 28, 26, 4, 49, 0, 0, 0, 1, 2, 1,
            });
            // The ApapPressureMax and ApapPressureMin tables differ only in their second byte, 1
            // versus 0.
            Dependencies.Add(TlvTag.ApapPressureMax, new byte[]
            {
                0, 1, 10, 0, 2, 12, 4, 188, 0, 0, 0, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.ApapPressureMin, new byte[]
            {
                0, 0, 10, 0, 2, 12, 4, 188, 0, 0, 0, 1, 2, 1,
            });
            // The AutoBilevelPressure Max and Min tables differ in their second byte, 1 versus 0,
            // and in their eighth byte, 48 versus 49.
            Dependencies.Add(TlvTag.AutoBilevelPressureMax, new byte[]
            {
                0, 1, 10, 0, 28, 12, 4, 48, 0, 0, 0, 1, 2, 1,
            });
            Dependencies.Add(TlvTag.AutoBilevelPressureMin, new byte[]
            {
                0, 0, 10, 0, 28, 12, 4, 49, 0, 0, 0, 1, 2, 1,
            });
            // NumberOfTherapySet is a device-set tag, the only tag in this table outside the
            // therapy set. At 8 bytes, its table is the shortest non-empty one.
            Dependencies.Add(TlvTag.NumberOfTherapySet, new byte[]
            {
                0, 1, 4, 97, 0, 0, 0, 1,
            });
        }
    }
}
