/*
 * Fills the lookup tables inherited from BaseLookup for one device family, all inside this one
 * constructor: allowed enum values per tag, parameter definitions for three therapy sets plus
 * device, UI and global groups, a map from therapy mode to the tags it uses, display details,
 * per-group access rights, operation lengths and dependency byte rules. The flags cast to
 * SetupFlagsLavi pick the offered therapy modes, the second InspirationPressure and
 * PressureSupport argument, a boolean on SafetyVolume and SafetyVolumeAddPressure, and those two
 * tags' access rights. The allowed set names must be stored before the per-set loop reads them
 * back.
 */
using System;
using System.Collections.Generic;

using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>
    /// Parameter set for one ventilator model. Everything is built in the constructor, and the
    /// selected setup flag decides which therapy modes are offered, how far Pinsp and Pmax reach,
    /// and who may change RiseTime and PSVPressureSupport.
    /// </summary>
    internal class Lavi2004 : BaseLookup
    {
        /// <summary>
        /// setupFlags is the raw bit field passed to the base class. It is reinterpreted here as
        /// SetupFlagsLavi so the three model variants can be told apart.
        /// </summary>
        internal Lavi2004(int setupFlags) : base(setupFlags)
        {
            // The cast keeps whatever bits the caller passed and checks none of them against the
            // defined members. Every later test calls HasFlag, which is true only when all bits of
            // its argument are also set in setFlags, so one value can pass several tests at once.
            var setFlags = (SetupFlagsLavi)setupFlags;

            // Only the value type is registered ahead of the branch. Its allowed list is added
            // inside the if/else chain that follows, and since exactly one branch of that chain
            // runs, TherapyMode ends up with exactly one list for any flag value.
            AllowedValueTypes.Add(TlvTag.TherapyMode, typeof(ValuesTherapyMode));

            // The variants are checked in a fixed order: InvMod first, then NoInvMod, then
            // NoInvModNoSimv, which any other device gets too. If several bits are set, the first
            // match wins.
            if (setFlags.HasFlag(SetupFlagsLavi.Lavi30))
            {
                // Only this variant offers UserDefined, which is the only mode whose map below
                // contains the NIV_ and startup/delay tags.
                AllowedValues.Add(TlvTag.TherapyMode, new[] { (int)ValuesTherapyMode.TherapyMode_PCV, (int)ValuesTherapyMode.TherapyMode_APCV, (int)ValuesTherapyMode.TherapyMode_PSV, (int)ValuesTherapyMode.TherapyMode_PSVS, (int)ValuesTherapyMode.TherapyMode_PSIMV, (int)ValuesTherapyMode.TherapyMode_CPAP, (int)ValuesTherapyMode.TherapyMode_CPF });
            }
            else if (setFlags.HasFlag(SetupFlagsLavi.Lavi40))
            {
                // Reached only when the Lavi30 test fails and the Lavi40 test passes. The six
                // modes are the Lavi30 list without TherapyMode_CPF, so CPF is offered under
                // Lavi30 alone; Lavi45 plays no part in choosing this list.
                AllowedValues.Add(TlvTag.TherapyMode, new[] { (int)ValuesTherapyMode.TherapyMode_PCV, (int)ValuesTherapyMode.TherapyMode_APCV, (int)ValuesTherapyMode.TherapyMode_PSV, (int)ValuesTherapyMode.TherapyMode_PSVS, (int)ValuesTherapyMode.TherapyMode_PSIMV, (int)ValuesTherapyMode.TherapyMode_CPAP });
            }
            else
            {
                // This variant drops Simv from the allowed modes.
                AllowedValues.Add(TlvTag.TherapyMode, new[] { (int)ValuesTherapyMode.TherapyMode_PCV, (int)ValuesTherapyMode.TherapyMode_APCV, (int)ValuesTherapyMode.TherapyMode_PSV, (int)ValuesTherapyMode.TherapyMode_PSVS, (int)ValuesTherapyMode.TherapyMode_CPAP });
            }

            // Dictionary.Add throws on a duplicate key, so each tag may be registered only once
            // per table in this constructor.
            AllowedValueTypes.Add(TlvTag.PressureEdgeInspiration, typeof(ValuesPressureEdge));
            // Five edge values. The per-set loop later passes PressureEdgeNormal, the middle
            // entry, for both edge tags, so that value has to stay in this list.
            AllowedValues.Add(TlvTag.PressureEdgeInspiration, new[] { (int)ValuesPressureEdge.PressureEdgeFlatest, (int)ValuesPressureEdge.PressureEdgeFlattened, (int)ValuesPressureEdge.PressureEdgeNormal, (int)ValuesPressureEdge.PressureEdgeSteepened, (int)ValuesPressureEdge.PressureEdgeSteepest });

            // This registration has to follow the PressureEdgeInspiration entry, because the next
            // Add fetches that entry by key in order to share it.
            AllowedValueTypes.Add(TlvTag.PressureEdgeExpiration, typeof(ValuesPressureEdge));
            // TriggerExpiratory reuses the same array instance as TriggerInspiratory rather than a
            // copy. Changing an element of one list changes the other.
            AllowedValues.Add(TlvTag.PressureEdgeExpiration, AllowedValues[TlvTag.PressureEdgeInspiration]);

            // Two sigh modes. Each therapy set is given Sigh_Off, the first entry, so that entry
            // has to remain here for the set defaults to stay inside the allowed list.
            AllowedValueTypes.Add(TlvTag.SighMode, typeof(ValuesSighMode));
            AllowedValues.Add(TlvTag.SighMode, new[] { (int)ValuesSighMode.Sigh_Off, (int)ValuesSighMode.Sigh_Inspiration });

            // The list begins with FlowPattern_5 and then runs from FlowPattern_1 to
            // FlowPattern_4. Every therapy set is given FlowPattern_2, the third entry, yet among
            // the mode maps FlowPattern appears only under TherapyMode_NONE and TherapyMode_VSIMV.
            AllowedValueTypes.Add(TlvTag.FlowPattern, typeof(ValuesFlowPattern));
            // Fp125 is listed first on purpose of order only. The default further down is Fp25,
            // which must stay in this list.
            AllowedValues.Add(TlvTag.FlowPattern, new[] { (int)ValuesFlowPattern.FlowPattern_5, (int)ValuesFlowPattern.FlowPattern_1, (int)ValuesFlowPattern.FlowPattern_2, (int)ValuesFlowPattern.FlowPattern_3, (int)ValuesFlowPattern.FlowPattern_4 });

            // The three set names stored here are read back by the foreach below, which is why
            // this Add sits above the loop. Adding a fourth name would create a fourth group with
            // the full per-set parameter list, and the switch would give it TherapyMode_PCV
            // through its default case.
            AllowedValueTypes.Add(TlvTag.ActivTherapyParameterSet, typeof(ValuesSetName));
            // The set names listed here drive the loop below. Each one becomes a group with its
            // own copy of every therapy parameter, so this list must be added before that loop
            // runs.
            AllowedValues.Add(TlvTag.ActivTherapyParameterSet, new[] { (int)ValuesSetName.TherapySet_1, (int)ValuesSetName.TherapySet_2, (int)ValuesSetName.TherapySet_3 });

            // UserMode offers User_Doctor and User_Patient, and the UI group starts on
            // User_Doctor, the first entry.
            AllowedValueTypes.Add(TlvTag.UserMode, typeof(ValuesUserMode));
            AllowedValues.Add(TlvTag.UserMode, new[] { (int)ValuesUserMode.User_Doctor, (int)ValuesUserMode.User_Patient });

            // Three pressure units; the UI group starts on PressureUnit_mBar, the first of them.
            AllowedValueTypes.Add(TlvTag.PressureUnit, typeof(ValuesPressureUnit));
            AllowedValues.Add(TlvTag.PressureUnit, new[] { (int)ValuesPressureUnit.PressureUnit_mBar, (int)ValuesPressureUnit.PressureUnit_cmH2O, (int)ValuesPressureUnit.PressureUnit_mmHg });

            // Two volume units; the UI group starts on VolumeUnit_ml, the first of them.
            AllowedValueTypes.Add(TlvTag.VolumeUnit, typeof(ValuesVolumeUnit));
            AllowedValues.Add(TlvTag.VolumeUnit, new[] { (int)ValuesVolumeUnit.VolumeUnit_ml, (int)ValuesVolumeUnit.VolumeUnit_l });

            // Four Y-axis categories; the UI group starts on MandPressure, the first.
            AllowedValueTypes.Add(TlvTag.TimePlot1YAxisCategory, typeof(ValuesTimePlotYAxisCategory));
            AllowedValues.Add(TlvTag.TimePlot1YAxisCategory, new[]
            {
                (int)ValuesTimePlotYAxisCategory.MandPressure,
                (int)ValuesTimePlotYAxisCategory.SpontPressure,
                (int)ValuesTimePlotYAxisCategory.TimePlotActualVolume,
                (int)ValuesTimePlotYAxisCategory.MinuteVol
            });

            // Measurebox1 to Measurebox6 all receive the list built next. Its first entry,
            // MeasureBoxNoData, appears only in this list and not in the head-row list further
            // down.
            AllowedValueTypes.Add(TlvTag.Measurebox1, typeof(ValuesMeasureBox));

            // The six primary measure boxes share this one array instance. It includes Off, so any
            // primary box can be blanked.
            var allowedValueMeasureBoxAll = new[]
            {
                (int)ValuesMeasureBox.MeasureBoxNoData, 
                (int)ValuesMeasureBox.MeasureBoxInspVolume, 
                (int)ValuesMeasureBox.MeasureBoxMinuteVolume, 
                (int)ValuesMeasureBox.SpontTidalVol, 
                (int)ValuesMeasureBox.MeasureBoxFrequency, 
                (int)ValuesMeasureBox.MeasureBoxLeakage, 
                (int)ValuesMeasureBox.MeasureBoxExspVolume, 
                (int)ValuesMeasureBox.SpontMinVol,
            };
            // The same array reference is then handed to each of the five other measure boxes. To
            // give one box a different choice it needs its own array, since editing this one in
            // place would change all six.
            AllowedValues.Add(TlvTag.Measurebox1, allowedValueMeasureBoxAll);
            
            // Each remaining box is registered with the same pair of calls, value type then
            // allowed list, so both tables end up with an entry for every box.
            AllowedValueTypes.Add(TlvTag.Measurebox2, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox2, allowedValueMeasureBoxAll);
            
            AllowedValueTypes.Add(TlvTag.Measurebox3, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox3, allowedValueMeasureBoxAll);
            
            AllowedValueTypes.Add(TlvTag.Measurebox4, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox4, allowedValueMeasureBoxAll);
            
            AllowedValueTypes.Add(TlvTag.Measurebox5, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox5, allowedValueMeasureBoxAll);
            
            AllowedValueTypes.Add(TlvTag.Measurebox6, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox6, allowedValueMeasureBoxAll);

            // HeadRowMeasurement1 to HeadRowMeasurement4 use the second list: the seven primary
            // entries other than MeasureBoxNoData, in the same order, followed by HighPressure.
            AllowedValueTypes.Add(TlvTag.HeadRowMeasurement1, typeof(ValuesMeasureBox));

            // The second-row boxes share this array instance. It has no Off entry but adds
            // HighPressure, so a second-row box always shows a value.
            var allowedValueMeasureBoxSecond = new[]
            {
                (int)ValuesMeasureBox.MeasureBoxInspVolume, 
                (int)ValuesMeasureBox.MeasureBoxMinuteVolume, 
                (int)ValuesMeasureBox.SpontTidalVol, 
                (int)ValuesMeasureBox.MeasureBoxFrequency, 
                (int)ValuesMeasureBox.MeasureBoxLeakage, 
                (int)ValuesMeasureBox.MeasureBoxExspVolume, 
                (int)ValuesMeasureBox.SpontMinVol,
                (int)ValuesMeasureBox.HighPressure,
            };
            // All four head-row tags hold this one array. Because it is a different instance from
            // the primary list, changing it does not reach Measurebox1 to Measurebox6.
            AllowedValues.Add(TlvTag.HeadRowMeasurement1, allowedValueMeasureBoxSecond);

            AllowedValueTypes.Add(TlvTag.HeadRowMeasurement2, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.HeadRowMeasurement2, allowedValueMeasureBoxSecond);

            AllowedValueTypes.Add(TlvTag.HeadRowMeasurement3, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.HeadRowMeasurement3, allowedValueMeasureBoxSecond);

            AllowedValueTypes.Add(TlvTag.HeadRowMeasurement4, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.HeadRowMeasurement4, allowedValueMeasureBoxSecond);
            
            // Five plot types, P1S to P5S; the UI group starts on P1S, the first.
            AllowedValueTypes.Add(TlvTag.PecentilePlot1Type, typeof(ValuesPecentilePlotType));
            AllowedValues.Add(TlvTag.PecentilePlot1Type, new[]
            {
                (int)ValuesPecentilePlotType.P1S,
                (int)ValuesPecentilePlotType.P2S,
                (int)ValuesPecentilePlotType.P3S,
                (int)ValuesPecentilePlotType.P4S,
                (int)ValuesPecentilePlotType.P5S
            });

            // Ten language IDs. The UI group starts on English, the third entry rather than the
            // first, so this list order is not the order of defaults.
            AllowedValueTypes.Add(TlvTag.ActivLanguageID, typeof(ValuesLanguageId));
            AllowedValues.Add(TlvTag.ActivLanguageID, new[] { (int)ValuesLanguageId.German, (int)ValuesLanguageId.Greek, (int)ValuesLanguageId.English, (int)ValuesLanguageId.Italian, (int)ValuesLanguageId.Polish, (int)ValuesLanguageId.Spanish, (int)ValuesLanguageId.Turkish, (int)ValuesLanguageId.Chinese, (int)ValuesLanguageId.French, (int)ValuesLanguageId.Portuguese });

            // Three date orders; the UI group starts on VDF_MonthDayYear, the first.
            AllowedValueTypes.Add(TlvTag.DateFormat, typeof(ValuesDateFormat));
            AllowedValues.Add(TlvTag.DateFormat, new[] { (int)ValuesDateFormat.VDF_MonthDayYear, (int)ValuesDateFormat.VDF_DayMonthYear, (int)ValuesDateFormat.VDF_YearMonthDay });

            // Three delimiter choices; the UI group starts on None, the first.
            AllowedValueTypes.Add(TlvTag.DateDelimiter, typeof(ValuesDateDelimiter));
            AllowedValues.Add(TlvTag.DateDelimiter, new[] { (int)ValuesDateDelimiter.None, (int)ValuesDateDelimiter.VDD_Dot, (int)ValuesDateDelimiter.VDD_Slash });

            // This loop runs once per allowed set name, here three times. Each set gets an
            // identical parameter list; only the default therapy mode differs.
            foreach (int setName in this.AllowedValues[TlvTag.ActivTherapyParameterSet])
            {
                // The int from the allowed list is cast back to ValuesSetName, which then names
                // the group and is passed to every AddParameter call in this pass, so each set
                // owns its own copy of each tag.
                var sn = (ValuesSetName)setName;
                // Declared without a value. Every path of the switch, including default, assigns
                // it, so the C# definite-assignment rules accept its use below.
                ValuesTherapyMode therapyMode;

                // Set2 starts in Psimv, Set3 starts in Cpap, and Set1 (and any other set name)
                // starts in Pcv. Each default must be in the allowed TherapyMode list of every
                // variant; Pcv, Psimv and Cpap are in all three.
                switch (sn)
                {
                    // TherapySet_2 starts in TherapyMode_PSV and TherapySet_3 in TherapyMode_CPAP,
                    // while TherapySet_1 and any other name fall through to TherapyMode_PCV. PSV,
                    // CPAP and PCV are in all three variant lists, so each set's mode is allowed
                    // whichever branch built the list.
                    case ValuesSetName.TherapySet_2:
                        therapyMode = ValuesTherapyMode.TherapyMode_PSV;
                        break;
                    case ValuesSetName.TherapySet_3:
                        therapyMode = ValuesTherapyMode.TherapyMode_CPAP;
                        break;
                    default:
                        therapyMode = ValuesTherapyMode.TherapyMode_PCV;
                        break;
                }

                // The group is registered before its parameters are added to it.
                this.Groups.Add(sn);
                // TherapyMode is the first tag added to each set, receiving the mode picked by the
                // switch.
                this.AddParameter(TlvTag.TherapyMode, sn, therapyMode);
                
                // This branch uses the same flag order as the TherapyMode list above. Only the
                // second number of Pinsp and Pmax changes between variants: 4500, 4000 or 3000.
                if (setFlags.HasFlag(SetupFlagsLavi.Lavi30))
                {
                    // Under Lavi30, InspirationPressure and PressureSupport both pass 4500 as
                    // their second argument; Lavi40 passes 4000 and the last branch 3000, with the
                    // other three arguments unchanged. Example: flags carrying both Lavi30 and
                    // Lavi40 take this first branch and get 4500, the same precedence the
                    // TherapyMode list used.
                    this.AddParameter(TlvTag.InspirationPressure, sn, 2000, 4500, 700, 50);
                    this.AddParameter(TlvTag.PressureSupport, sn, 2000, 4500, 700, 50);
                }
                else if (setFlags.HasFlag(SetupFlagsLavi.Lavi40))
                {
                    // Reached only when Lavi30 is absent and Lavi40 is present, mirroring the
                    // TherapyMode branch that gave the six-mode list.
                    this.AddParameter(TlvTag.InspirationPressure, sn, 2000, 4000, 700, 50);
                    this.AddParameter(TlvTag.PressureSupport, sn, 2000, 4000, 700, 50);
                }
                else
                {
                    // Reached for any flags that fail both earlier tests. This pairs the value
                    // 3000 with the five-mode list that has no PSIMV.
                    this.AddParameter(TlvTag.InspirationPressure, sn, 2000, 3000, 700, 50);
                    this.AddParameter(TlvTag.PressureSupport, sn, 2000, 3000, 700, 50);
                }

                // From here on each per-set parameter is identical for every variant, apart from
                // the Lavi45 boolean passed to SafetyVolumeAddPressure and SafetyVolume.
                this.AddParameter(TlvTag.RespirationFrequency, sn, 12, 50, 4, 1);
                // ExpirationPressure also has a non-empty dependency rule in the Dependencies
                // table at the end.
                this.AddParameter(TlvTag.ExpirationPressure, sn, 500, 2000, 400, 50);
                // RespRate and I2Econversion are AutoSwitch parameters, unlike the OffSwitch
                // alarms further down.
                this.AddParameter(TlvTag.InspirationTime, sn, 2000, 8000, 300, 100, Parameter.SwitchType.AutoSwitch);
                // InspirationTime, ExpirationRatio and SighSkip are the only per-set parameters
                // passed SwitchType.AutoSwitch. ExpirationRatio is also the only one here whose
                // arguments include negative numbers, -50 and -300.
                this.AddParameter(TlvTag.ExpirationRatio, sn, -50, 300, -300, 5, Parameter.SwitchType.AutoSwitch);
                // The trailing boolean is true only for the NoInvModNoSimv variant. RiseTime below
                // passes the same flag.
                this.AddParameter(TlvTag.SafetyVolumeAddPressure, sn, 300, 1000, 300, 50, setFlags.HasFlag(SetupFlagsLavi.Lavi45));
                // The alarm limits are registered in adjacent Max/Min or High/Low pairs, and every
                // one of these pairs passes SwitchType.OffSwitch.
                this.AddParameter(TlvTag.AlarmRespirationFrequencyMax, sn, 30, 120, 10, 1, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmRespirationFrequencyMin, sn, 0, 50, 1, 1, Parameter.SwitchType.OffSwitch);
                // InspirationTimeMax is passed no SwitchType, while its partner InspirationTimeMin
                // further down is passed OffSwitch.
                this.AddParameter(TlvTag.InspirationTimeMax, sn, 4000, 10000, 1000, 100);
                // SafetyVolume passes both OffSwitch and the Lavi45 boolean, the same test
                // SafetyVolumeAddPressure uses, while its access entry below tests Lavi40 instead.
                this.AddParameter(TlvTag.SafetyVolume, sn, 90, 2000, 100, 10, Parameter.SwitchType.OffSwitch, setFlags.HasFlag(SetupFlagsLavi.Lavi45));
                this.AddParameter(TlvTag.InspirationTriggerIgnoreTime, sn, 400, 4000, 500, 100, Parameter.SwitchType.OffSwitch);
                // CPAPPressure is the only pressure tag in the TherapyMode_CPAP map, which lists
                // it in place of InspirationPressure and ExpirationPressure.
                this.AddParameter(TlvTag.CPAPPressure, sn, 400, 2000, 400, 50);
                // Pinspreat passes 2000 and 4500 in every variant, unlike InspirationPressure,
                // whose second argument drops to 4000 or 3000. It appears only in the
                // TherapyMode_NONE and TherapyMode_VCV maps.
                this.AddParameter(TlvTag.Pinspreat, sn, 2000, 4500, 400, 50);
                // ApnoeWaitTime is passed no SwitchType; AlarmApnoeWaitTime further down is a
                // separate tag passed OffSwitch.
                this.AddParameter(TlvTag.ApnoeWaitTime, sn, 10, 60, 0, 1);
                this.AddParameter(TlvTag.AlarmTidalVolumeMax, sn, 1000, 2500, 200, 10, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmTidalVolumeMin, sn, 200, 2000, 10, 10, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmMinuteVolumeMax, sn, 700, 25000, 800, 100, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmMinuteVolumeMin, sn, 0, 20000, 100, 100, Parameter.SwitchType.OffSwitch);
                // PRESSURE_RISE_TIME_ADAPT appears in the PSV, PSVS and PSIMV maps but not in the
                // PCV or APCV maps.
                this.AddParameter(TlvTag.PRESSURE_RISE_TIME_ADAPT, sn, 50, 90, 10, 1);
                this.AddParameter(TlvTag.InspirationTimeMin, sn, 400, 5000, 400, 100, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmFiO2Max, sn, 29, 100, 30, 1, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmFiO2Min, sn, 17, 90, 18, 1, Parameter.SwitchType.OffSwitch);
                // AlarmOcclusion and AlarmLeakage pass no SwitchType, unlike most alarm tags here,
                // and both appear in every allowed mode map except TherapyMode_CPF.
                this.AddParameter(TlvTag.AlarmOcclusion, sn, 300, 1000, 100, 50);
                this.AddParameter(TlvTag.AlarmLeakage, sn, 300, 1000, 100, 50);
                // Enum-typed parameters take only a default here. That default must appear in the
                // AllowedValues list registered for the tag above.
                this.AddParameter(TlvTag.PressureEdgeInspiration, sn, ValuesPressureEdge.PressureEdgeNormal);
                // PressureEdgeExpiration also starts on PressureEdgeNormal, which is present
                // because its allowed list is the same array as PressureEdgeInspiration's.
                this.AddParameter(TlvTag.PressureEdgeExpiration, sn, ValuesPressureEdge.PressureEdgeNormal);
                this.AddParameter(TlvTag.SighMode, sn, ValuesSighMode.Sigh_Off);
                // SighSkip is the third AutoSwitch parameter. It is listed in every allowed mode
                // map except PCV, CPAP and CPF.
                this.AddParameter(TlvTag.SighSkip, sn, 3, 10, 1, 1, Parameter.SwitchType.AutoSwitch);
                // Pinspatt appears in the PSVS, CPAP and CPF maps and in none of PCV, APCV, PSV or
                // PSIMV.
                this.AddParameter(TlvTag.Pinspatt, sn, 10, 60, 1, 1, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmApnoeWaitTime, sn, 19, 200, 20, 1, Parameter.SwitchType.OffSwitch);
                // Among the per-mode entries, only TherapyMode_CPF lists CflowTarget,
                // CflowMaxPressure and CflowMinPressure, and CPF is offered only under Lavi30.
                this.AddParameter(TlvTag.CflowTarget, sn, 20, 60, 20, 1);
                this.AddParameter(TlvTag.CflowMaxPressure, sn, 2000, 4500, 500, 50);
                // EpministungsPlus and MaxPressureVolume appear only in the TherapyMode_NONE and
                // TherapyMode_VSIMV maps, and VSIMV is in no allowed TherapyMode list.
                this.AddParameter(TlvTag.EpministungsPlus, sn, 500, 2000, 100, 10);
                this.AddParameter(TlvTag.MaxPressureVolume, sn, 3000, 4500, 1000, 50);
                // TidalHighAlarmAbs is listed only by the NONE, VCV and VSIMV maps, none of which
                // is an allowed mode, and it is passed no SwitchType.
                this.AddParameter(TlvTag.TidalHighAlarmAbs, sn, 2000, 8000, 300, 100);
                // This is one of only two parameters using the long overload with an explicit
                // unit. The other is SetupLastMonitoredTime. Both pass seconds.
                this.AddParameter(TlvTag.MinExpirationTime, sn, 0, 1800, 5, 5, 60, 30, 1, 6, ValuesParameterUnit.Unit_Minute, Parameter.SwitchType.OffSwitch);
                // CflowMinPressure is passed OffSwitch while CflowTarget and CflowMaxPressure are
                // not, and it is the only one of the three with a dependency rule.
                this.AddParameter(TlvTag.CflowMinPressure, sn, 200, 2000, 200, 50, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.FlowPattern, sn, ValuesFlowPattern.FlowPattern_2);
                // AlarmPressureHigh and AlarmPressureLow, like the flow deviation pair after them,
                // appear among the mode entries only in TherapyMode_CPF.
                this.AddParameter(TlvTag.AlarmPressureHigh, sn, 450, 4500, 500, 50, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmPressureLow, sn, 0, 4200, 50, 50, Parameter.SwitchType.OffSwitch);
                // Both flow deviation alarms pass identical arguments, 1, 10, 2 and 1, plus
                // OffSwitch.
                this.AddParameter(TlvTag.AlarmFlowDeviationPositive, sn, 1, 10, 2, 1, Parameter.SwitchType.OffSwitch);
                this.AddParameter(TlvTag.AlarmFlowDeviationNegative, sn, 1, 10, 2, 1, Parameter.SwitchType.OffSwitch);
            }

            // Device-wide settings form their own group outside the per-set loop, so they exist
            // once rather than once per set.
            var allLaviGroups = ValuesSetName.DeviceSet_1;
            // The group is added before any AddParameter names it, the same order the loop keeps
            // for each therapy set.
            this.Groups.Add(allLaviGroups);
            // The active set defaults to Set1, which matches the first entry of the ActiveSetName
            // allowed list.
            this.AddParameter(TlvTag.ActivTherapyParameterSet, allLaviGroups, ValuesSetName.TherapySet_1);
            // Its first two arguments are both 3, equal to the number of set names the loop
            // walked. This entry does not follow that list by itself, so adding a set name leaves
            // it at 3. It is also the only tag outside the therapy sets with a dependency rule.
            this.AddParameter(TlvTag.NumberOfTherapySet, allLaviGroups, 3, 3, 1, 1);
            // The access entry further down lets only ServiceExtern and ServiceIntern read this
            // counter and lists no Developer entry.
            this.AddParameter(TlvTag.DeviceUserSettingChangedCounter, allLaviGroups, 0, 9999, 0, 1);
            // int.MaxValue is passed as a bound here, so any arithmetic on this value must not add
            // to it without overflow handling.
            this.AddParameter(TlvTag.UserModeToggle, allLaviGroups, 1, int.MaxValue, 0, 1, true);            
            
            // UI settings group: display, language, units and measure boxes, again held once for
            // the device.
            var allUIGroups = ValuesSetName.UserSet_1;
            // UserSet_1 is added before its parameters, as with the other groups.
            this.Groups.Add(allUIGroups);
            // SetupBasicSettingsWizard uses the short overload with OffSwitch, and its display
            // entry is the only one here with 60 and Unit_Minute.
            this.AddParameter(TlvTag.SetupBasicSettingsWizard, allUIGroups, 300, 1200, 120, 60, Parameter.SwitchType.OffSwitch);
            // This is the long overload MinExpirationTime also uses; both pass
            // ValuesParameterUnit.Unit_Minute and then OffSwitch as their final two arguments.
            this.AddParameter(TlvTag.SetupLastMonitoredTime, allUIGroups, 120, 1200, 20, 20, 120, 60, 0, 60, ValuesParameterUnit.Unit_Minute, Parameter.SwitchType.OffSwitch);
            this.AddParameter(TlvTag.UserMode, allUIGroups, ValuesUserMode.User_Doctor);
            this.AddParameter(TlvTag.ActivLanguageID, allUIGroups, ValuesLanguageId.English);
            // SettingsDevice and HumidifierType pass 3 for both of their first two arguments,
            // while HumidifierVersion passes 2 and 3. All three display with NoFlags and
            // Unit_None.
            this.AddParameter(TlvTag.SettingsDevice, allUIGroups, 3, 3, 1, 1);
            this.AddParameter(TlvTag.HumidifierVersion, allUIGroups, 2, 3, 1, 1);
            this.AddParameter(TlvTag.HumidifierType, allUIGroups, 3, 3, 1, 1);
            this.AddParameter(TlvTag.PressureUnit, allUIGroups, ValuesPressureUnit.PressureUnit_mBar);
            this.AddParameter(TlvTag.VolumeUnit, allUIGroups, ValuesVolumeUnit.VolumeUnit_ml);
            this.AddParameter(TlvTag.TimePlot1YAxisCategory, allUIGroups, ValuesTimePlotYAxisCategory.MandPressure);
            // DateTime here is a plain numeric parameter, not a System.DateTime value, and its
            // display entry is the only one with 1000 as the first number.
            this.AddParameter(TlvTag.DateTime, allUIGroups, 30000, 60000, 10000, 10000);
            // The two false arguments register a boolean setting; no other choice is offered here.
            this.AddParameter(TlvTag.DepiSettingsDecBit, allUIGroups, false, false);
            // DisableBacklight uses the same two-boolean overload as DepiSettingsDecBit, both
            // passing false twice.
            this.AddParameter(TlvTag.DisableBacklight, allUIGroups, false, false);
            this.AddParameter(TlvTag.PecentilePlot1Type, allUIGroups, ValuesPecentilePlotType.P1S);
            // The default for every measure box must be a member of that box's shared list. For
            // example, MeasureBox12 defaults to MandTidVol, which is in the second-row list even
            // though Off is not.
            this.AddParameter(TlvTag.Measurebox1, allUIGroups, ValuesMeasureBox.MeasureBoxInspVolume);
            // Together with Measurebox1, the six primary boxes take the list entries after
            // MeasureBoxNoData in list order, so SpontMinVol and MeasureBoxNoData are the only
            // primary-list values that no box starts with.
            this.AddParameter(TlvTag.Measurebox2, allUIGroups, ValuesMeasureBox.MeasureBoxMinuteVolume);
            this.AddParameter(TlvTag.Measurebox3, allUIGroups, ValuesMeasureBox.SpontTidalVol);
            this.AddParameter(TlvTag.Measurebox4, allUIGroups, ValuesMeasureBox.MeasureBoxFrequency);
            this.AddParameter(TlvTag.Measurebox5, allUIGroups, ValuesMeasureBox.MeasureBoxLeakage);
            this.AddParameter(TlvTag.Measurebox6, allUIGroups, ValuesMeasureBox.MeasureBoxExspVolume);
            // The head rows start with the same four values as Measurebox1 to Measurebox4, all
            // present in the second list. HighPressure, found only in that list, is no row's
            // starting value.
            this.AddParameter(TlvTag.HeadRowMeasurement1, allUIGroups, ValuesMeasureBox.MeasureBoxInspVolume);
            this.AddParameter(TlvTag.HeadRowMeasurement2, allUIGroups, ValuesMeasureBox.MeasureBoxMinuteVolume);
            this.AddParameter(TlvTag.HeadRowMeasurement3, allUIGroups, ValuesMeasureBox.SpontTidalVol);
            this.AddParameter(TlvTag.HeadRowMeasurement4, allUIGroups, ValuesMeasureBox.MeasureBoxFrequency);
            // SWPlatform passes 5 twice, and its display entry is NoFlags with Unit_None.
            this.AddParameter(TlvTag.SWPlatform, allUIGroups, 5, 5, 1, 1);
            this.AddParameter(TlvTag.DateFormat, allUIGroups, ValuesDateFormat.VDF_MonthDayYear);
            this.AddParameter(TlvTag.DateDelimiter, allUIGroups, ValuesDateDelimiter.None);
            // TimeFormat passes 24, 24, 12 and 12, and its display entry is NoFlags with
            // Unit_None.
            this.AddParameter(TlvTag.TimeFormat, allUIGroups, 24, 24, 12, 12);

            // Global settings hold identity, counters and service data, which are not tied to a
            // therapy set or the UI.
            var allGlobal = ValuesSetName.ExternalSet;
            // ExternalSet is the third standalone group. Of its parameters, all but PatientData
            // and PLevelErrorLimit have an access entry below.
            this.Groups.Add(allGlobal);
            // The two dates are passed here with the later one first, in that argument order.
            this.AddParameter(TlvTag.PatientData, allGlobal, new DateTime(2099, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true);
            // CounterTherapy through CounterOperationFix pass the same pair, 0 and 359999999,
            // through the two-number overload. Each also gets the (3600, 0, Unit_Hour, NoFlags)
            // display entry and an access entry of its own.
            this.AddParameter(TlvTag.CounterTherapy, allGlobal, 0, 359999999);
            this.AddParameter(TlvTag.CounterTherapyService, allGlobal, 0, 359999999);
            this.AddParameter(TlvTag.CounterTherapyFix, allGlobal, 0, 359999999);
            this.AddParameter(TlvTag.CounterOperation, allGlobal, 0, 359999999);
            this.AddParameter(TlvTag.CounterOperationFix, allGlobal, 0, 359999999);
            // CounterTurbine passes 54000000 then 0, a different pair from the counters above,
            // while sharing their display entry. Its access entry grants the same rights as
            // CounterTherapyService and CounterOperation.
            this.AddParameter(TlvTag.CounterTurbine, allGlobal, 54000000, 0);
            // These string defaults are literal values stored as given, not lookups.
            this.AddParameter(TlvTag.DeviceID, allGlobal, "Lavi");
            // DistributionName can be read by ServiceExtern, ServiceIntern and Developer only;
            // Patient and MedicalStaff are set to NoAccess.
            this.AddParameter(TlvTag.DistributionName, allGlobal, "Default_Distr_Name");
            this.AddParameter(TlvTag.DistributorType, allGlobal, string.Empty);
            // DistributorPhoneNumber is the only tag whose display entry has 3 as its second
            // number.
            this.AddParameter(TlvTag.DistributorPhoneNumber, allGlobal, 1000, 9999999, 1000, 1);
            // ServiceDate's access entry lets only ServiceIntern and Developer read it.
            this.AddParameter(TlvTag.ServiceDate, allGlobal, 1000, 9999, 1000, 1);
            // The ventilation counters use 0xFFFF (65535) as their upper value, the range of an
            // unsigned 16-bit number.
            this.AddParameter(TlvTag.PatientVentilDayCounter, allGlobal, 0, 0xFFFF, 0, 1);
            this.AddParameter(TlvTag.PatientVentilMinCounter, allGlobal, 0, 0xFFFF, 0, 1);
            this.AddParameter(TlvTag.PatientVentilSecCounter, allGlobal, 0, 0xFFFF, 0, 1);
            // SerialNumber's access entry lists only Patient, MedicalStaff and ServiceExtern, each
            // with Read.
            this.AddParameter(TlvTag.SerialNumber, allGlobal, "Default_SNR");
            // int.MinValue and int.MaxValue both appear here as arguments, so values near either
            // end must be handled without overflow.
            this.AddParameter(TlvTag.PLevelErrorLimit, allGlobal, 0, int.MaxValue, int.MinValue, 1);
            
            
            #region Mode-to-parameter map

            // The All entry lists every therapy tag registered in the per-set loop, in one place.
            // When a parameter is added to or removed from the loop, it must be updated here too.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_NONE,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.Pinspreat, TlvTag.CPAPPressure, TlvTag.EpministungsPlus, TlvTag.MaxPressureVolume, TlvTag.PressureSupport, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.TidalHighAlarmAbs, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.ApnoeWaitTime, TlvTag.FlowPattern, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighSkip, TlvTag.PRESSURE_RISE_TIME_ADAPT, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.CflowTarget, TlvTag.CflowMaxPressure, TlvTag.CflowMinPressure, TlvTag.Pinspatt, TlvTag.MinExpirationTime, TlvTag.AlarmPressureHigh, TlvTag.AlarmPressureLow, TlvTag.AlarmFlowDeviationPositive, TlvTag.AlarmFlowDeviationNegative, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.AlarmApnoeWaitTime, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmOcclusion, TlvTag.AlarmLeakage });
            
            // Each mode entry lists which per-set tags that mode uses. A tag can exist in every
            // set yet appear only in the maps of the modes that need it.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_PCV,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.AlarmApnoeWaitTime, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmOcclusion, TlvTag.AlarmLeakage });
            
            // APCV is the PCV list plus SighSkip, InspirationTriggerIgnoreTime and
            // AlarmRespirationFrequencyMax, 23 tags against PCV's 20.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_APCV,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighSkip, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.AlarmApnoeWaitTime, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmOcclusion, TlvTag.AlarmLeakage });
            
            // PSV is the APCV list plus InspirationTimeMax, InspirationTimeMin, ApnoeWaitTime,
            // PRESSURE_RISE_TIME_ADAPT and AlarmRespirationFrequencyMin, 28 tags in all.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_PSV,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.ApnoeWaitTime, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighSkip, TlvTag.PRESSURE_RISE_TIME_ADAPT, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.AlarmApnoeWaitTime, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmOcclusion, TlvTag.AlarmLeakage });
            
            // PSVS drops RespirationFrequency, InspirationTime, ExpirationRatio and ApnoeWaitTime
            // from the PSV list and adds Pinspatt, leaving 25 tags.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_PSVS,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighSkip, TlvTag.PRESSURE_RISE_TIME_ADAPT, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.Pinspatt, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.AlarmApnoeWaitTime, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmOcclusion, TlvTag.AlarmLeakage });
            
            // PSIMV is the only mode entry listing PressureSupport, and unlike PCV through PSVS it
            // lists neither SafetyVolume nor SafetyVolumeAddPressure. Under the five-mode variant
            // no allowed mode map includes PressureSupport.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_PSIMV,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.PressureSupport, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighSkip, TlvTag.PRESSURE_RISE_TIME_ADAPT, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.AlarmApnoeWaitTime, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmOcclusion, TlvTag.AlarmLeakage });
            
            // Cpap uses TargetPressure in place of Pinsp, PEEP and the timing tags.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_CPAP,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.CPAPPressure, TlvTag.Pinspatt, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.AlarmApnoeWaitTime, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmOcclusion, TlvTag.AlarmLeakage });
            
            // CPF lists no tidal volume, minute volume, apnoea, occlusion or leakage alarms, and
            // instead carries the pressure and flow deviation alarms that no other allowed mode
            // lists.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_CPF,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.CflowTarget, TlvTag.CflowMaxPressure, TlvTag.CflowMinPressure, TlvTag.Pinspatt, TlvTag.AlarmPressureHigh, TlvTag.AlarmPressureLow, TlvTag.AlarmFlowDeviationPositive, TlvTag.AlarmFlowDeviationNegative, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min });
            
            // Spontan and Vcv have maps even though neither is in any allowed TherapyMode list
            // above.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_VCV,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.Pinspreat, TlvTag.TidalHighAlarmAbs, TlvTag.PressureEdgeInspiration, TlvTag.SighSkip, TlvTag.InspirationTriggerIgnoreTime, TlvTag.MinExpirationTime, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin });
            
            // Like VCV, VSIMV is in no allowed TherapyMode list, and it is the only mode entry
            // listing EpministungsPlus, MaxPressureVolume and FlowPattern.
            this.MapModeToParameter.Add(
                ValuesTherapyMode.TherapyMode_VSIMV,
                new List<TlvTag> { TlvTag.TherapyMode, TlvTag.EpministungsPlus, TlvTag.MaxPressureVolume, TlvTag.TidalHighAlarmAbs, TlvTag.FlowPattern, TlvTag.SighSkip, TlvTag.InspirationTriggerIgnoreTime, TlvTag.MinExpirationTime, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin });

            #endregion

            #region Additional display infos

            // Each pressure tag uses the same (10, 1, CmH2O) display triple with the Bargraph and
            // PressureValue flags. Keep new pressure tags consistent with them.
            this.DisplayInfos.Add(TlvTag.InspirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // Each tag gets one display entry. Several per-set tags, such as SighSkip, FlowPattern
            // and the enum-typed tags, have none here.
            this.DisplayInfos.Add(TlvTag.PressureSupport, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // RespirationFrequency and the two respiration-frequency alarms use (1, 0,
            // Unit_BeatsPerMinute); the alarms add the Alarm flag.
            this.DisplayInfos.Add(TlvTag.RespirationFrequency, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.ExpirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // InspirationTime, InspirationTriggerIgnoreTime, InspirationTimeMax,
            // InspirationTimeMin and TidalHighAlarmAbs all use (100, 1, Unit_Second, Bargraph).
            this.DisplayInfos.Add(TlvTag.InspirationTime, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // Only I2Econversion carries the I2Econversion display flag, together with two as its
            // second value.
            this.DisplayInfos.Add(TlvTag.ExpirationRatio, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.Bargraph | Display.I2Econversion));
            this.DisplayInfos.Add(TlvTag.SafetyVolumeAddPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            this.DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMax, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
            // SafetyVolume uses the volume triple (10, 2, Unit_MilliLiter) with VolumeValue, but
            // without the Alarm flag that the four volume alarms below add.
            this.DisplayInfos.Add(TlvTag.SafetyVolume, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Bargraph | Display.VolumeValue));
            this.DisplayInfos.Add(TlvTag.InspirationTriggerIgnoreTime, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.AlarmTidalVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            this.DisplayInfos.Add(TlvTag.AlarmTidalVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            this.DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            this.DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            this.DisplayInfos.Add(TlvTag.InspirationTimeMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.InspirationTimeMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // Both FiO2 alarms show as Unit_Percent with (1, 0), as does PRESSURE_RISE_TIME_ADAPT,
            // which lacks the Alarm flag.
            this.DisplayInfos.Add(TlvTag.AlarmFiO2Max, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Percent, Display.Alarm | Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.AlarmFiO2Min, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Percent, Display.Alarm | Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.CPAPPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // ApnoeWaitTime shows in Unit_Second with Bargraph only, while AlarmApnoeWaitTime
            // below adds the Alarm flag.
            this.DisplayInfos.Add(TlvTag.ApnoeWaitTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.PRESSURE_RISE_TIME_ADAPT, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Percent, Display.Bargraph));
            // AlarmOcclusion and AlarmLeakage combine the pressure triple with Alarm, the same
            // flags as AlarmPressureHigh and AlarmPressureLow.
            this.DisplayInfos.Add(TlvTag.AlarmOcclusion, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Alarm | Display.Bargraph | Display.PressureValue));
            this.DisplayInfos.Add(TlvTag.AlarmLeakage, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Alarm | Display.Bargraph | Display.PressureValue));
            // Pinspatt carries Alarm and Bargraph although its name has no Alarm prefix, and it is
            // registered with OffSwitch in each set.
            this.DisplayInfos.Add(TlvTag.Pinspatt, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Alarm | Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.AlarmApnoeWaitTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph));
            // Tags marked NoFlags have no bargraph, alarm or value styling.
            this.DisplayInfos.Add(TlvTag.DeviceUserSettingChangedCounter, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            // NumberOfTherapySet and DeviceUserSettingChangedCounter are the device-group tags
            // given display entries; UserModeToggle and ActivTherapyParameterSet get none.
            this.DisplayInfos.Add(TlvTag.NumberOfTherapySet, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.SetupLastMonitoredTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.SettingsDevice, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.HumidifierVersion, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.SWPlatform, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.DateTime, new DisplayInfo(1000, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.HumidifierType, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.SetupBasicSettingsWizard, new DisplayInfo(60, 0, ValuesParameterUnit.Unit_Minute, Display.NoFlags));
            // CflowTarget and the two flow deviation alarms use Unit_LiterPerMinute, and the
            // alarms add the Alarm flag.
            this.DisplayInfos.Add(TlvTag.CflowTarget, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.AlarmFlowDeviationPositive, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.AlarmFlowDeviationNegative, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.CflowMaxPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            this.DisplayInfos.Add(TlvTag.CflowMinPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            this.DisplayInfos.Add(TlvTag.Pinspreat, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            this.DisplayInfos.Add(TlvTag.AlarmPressureHigh, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Alarm | Display.Bargraph | Display.PressureValue));
            this.DisplayInfos.Add(TlvTag.AlarmPressureLow, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Alarm | Display.Bargraph | Display.PressureValue));
            // EpministungsPlus uses the volume triple, whereas MaxPressureVolume further down uses
            // the pressure one.
            this.DisplayInfos.Add(TlvTag.EpministungsPlus, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Bargraph | Display.VolumeValue));
            // The six Unknown tags share the same 3600 and DateAndTime display entry, matching
            // their shared bounds of 0 to 359999999 in the global group.
            this.DisplayInfos.Add(TlvTag.CounterTherapy, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.CounterTherapyService, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.CounterTherapyFix, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.CounterOperation, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.CounterOperationFix, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.CounterTurbine, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            // The second value differs for the phone number (3) and the ventilation counters (2)
            // from the 0 used by most plain tags.
            this.DisplayInfos.Add(TlvTag.DistributorPhoneNumber, new DisplayInfo(1, 3, ValuesParameterUnit.Unit_None, Display.NoFlags));
            // The three ventilation counters share (1, 2, Unit_None, NoFlags).
            this.DisplayInfos.Add(TlvTag.PatientVentilDayCounter, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.PatientVentilMinCounter, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.PatientVentilSecCounter, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));
            this.DisplayInfos.Add(TlvTag.MaxPressureVolume, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            this.DisplayInfos.Add(TlvTag.TidalHighAlarmAbs, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // MinExpirationTime carries Alarm and Bargraph like the alarm tags, though its name
            // has no Alarm prefix.
            this.DisplayInfos.Add(TlvTag.MinExpirationTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Alarm | Display.Bargraph));
            this.DisplayInfos.Add(TlvTag.TimeFormat, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));

            #endregion

            #region Access rights
            // Access rights are assigned through the indexer, not Add. A repeated key overwrites
            // the earlier entry instead of throwing, so the last assignment for a tag wins.
            this.AccessRights[TlvTag.DeviceUserSettingChangedCounter] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },      
            };
            // Only Manufacturer may even read UserModeToggle. Every other listed group is set to
            // NoAccess.
            this.AccessRights[TlvTag.UserModeToggle] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            // Unknown144_T1 is the only Unknown tag where Patient has ReadWrite rather than
            // ReadOnly or NoAccess.
            this.AccessRights[TlvTag.CounterTherapy] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            // CounterTherapyService differs from CounterTherapy only for MedicalStaff, who may
            // read but not write it here.
            this.AccessRights[TlvTag.CounterTherapyService] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            // The Fix counters are hidden from Patient, MedicalStaff and ServiceExtern.
            // ServiceIntern may only read them, and only Developer gets Reset and Write.
            this.AccessRights[TlvTag.CounterTherapyFix] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            // CounterOperation grants the same rights as CounterTherapyService: Read for Patient
            // and MedicalStaff, and Read, Reset and Write for both service groups and Developer.
            this.AccessRights[TlvTag.CounterOperation] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            // Same rights as CounterTherapyFix.
            this.AccessRights[TlvTag.CounterOperationFix] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            this.AccessRights[TlvTag.CounterTurbine] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset | EnumParaAccessRights.Write },
            };
            // DeviceID is hidden only from Patient; every other listed group may read it, and none
            // of the listed groups may write it.
            this.AccessRights[TlvTag.DeviceID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            this.AccessRights[TlvTag.DistributionName] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            // DistributorType is the only global entry that all five listed groups may read and
            // none may write.
            this.AccessRights[TlvTag.DistributorType] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            // DistributorPhoneNumber has the same rights as DistributionName.
            this.AccessRights[TlvTag.DistributorPhoneNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            this.AccessRights[TlvTag.ServiceDate] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer, EnumParaAccessRights.Read },
            };
            // The three ventilation counter entries list no Manufacturer group, and SerialNumber
            // lists no Specialist or Manufacturer group. How an absent group is handled depends on
            // the lookup code.
            this.AccessRights[TlvTag.PatientVentilDayCounter] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
            };
            // Same four-group map as PatientVentilDayCounter, built as a separate dictionary
            // instance rather than shared.
            this.AccessRights[TlvTag.PatientVentilMinCounter] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
            };
            // Again a separate instance with the same four entries.
            this.AccessRights[TlvTag.PatientVentilSecCounter] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read },
            };
            this.AccessRights[TlvTag.SerialNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read },
            };


            // RiseTime and PSVPressureSupport become ReadWriteRestricted for every listed group
            // only when the NoInvMod bit is set. Otherwise they are NoAccess for all of them.
            // HasFlag tests the bit itself, so this follows that bit even if other variant bits
            // are also set.
            this.AccessRights[TlvTag.SafetyVolume] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, setFlags.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess }, 
                { ParameterUserGroup.MedicalStaff, setFlags.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess }, 
                { ParameterUserGroup.ServiceExtern, setFlags.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess }, 
                { ParameterUserGroup.ServiceIntern, setFlags.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess },
            };
            // SafetyVolumeAddPressure repeats SafetyVolume's four entries. Example: flags holding
            // Lavi30 but not Lavi40 give NoAccess to all four groups even though the Lavi30 mode
            // list was chosen, while flags with both give Read and Write. Neither entry lists
            // Developer.
            this.AccessRights[TlvTag.SafetyVolumeAddPressure] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                { ParameterUserGroup.Patient, setFlags.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.MedicalStaff, setFlags.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceExtern, setFlags.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess },
                { ParameterUserGroup.ServiceIntern, setFlags.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess },
            };
            #endregion

            #region Operation lengths
            // Each length is written as a shared leading 1 plus the part specific to the
            // operation. For example, ProcessRelation totals 1 + 4 = 5 and Execute totals 1. Keep the
            // split when adding operations so the shared part stays visible.
            this.OperationLengths.Add(Operation.Dependency, 1 + 1);
            // C# folds each sum into a single constant, so the table holds only totals:
            // Dependency, Jump and ForceStep are 2; OffsetReference, ScaleReference and
            // IsReference are 3; IsMode, IsSwitchInactive and IsSwitchActive are 4;
            // ProcessRelation and InvertReference are 5.
            this.OperationLengths.Add(Operation.Execute, 1);
            // Execute and ResetLimit are the two operations with no part beyond the shared 1.
            this.OperationLengths.Add(Operation.ResetLimit, 1);
            this.OperationLengths.Add(Operation.Jump, 1 + 1);
            this.OperationLengths.Add(Operation.ProcessRelation, 1 + 4);
            this.OperationLengths.Add(Operation.OffsetReference, 1 + 2);
            this.OperationLengths.Add(Operation.ScaleReference, 1 + 2);
            this.OperationLengths.Add(Operation.InvertReference, 1 + 4);
            this.OperationLengths.Add(Operation.ForceStep, 1 + 1);
            this.OperationLengths.Add(Operation.IsReference, 1 + 2);
            this.OperationLengths.Add(Operation.IsMode, 1 + 3);
            this.OperationLengths.Add(Operation.IsSwitchInactive, 1 + 3);
            this.OperationLengths.Add(Operation.IsSwitchActive, 1 + 3);
            #endregion

            #region Dependencies

            // An empty array registers the tag as having a dependency entry with no rule content.
            // This is how RespRate and I2Econversion are listed.
            this.Dependencies.Add(TlvTag.InspirationTime, new byte[] { });
            // ExpirationRatio also gets a zero-length array, a separate instance from the one
            // InspirationTime holds.
            this.Dependencies.Add(TlvTag.ExpirationRatio, new byte[] { });
            // Each rule is an opaque byte sequence read by other code. The byte order and every
            // value must be kept exactly as written; a single changed byte alters the rule.
            this.Dependencies.Add(TlvTag.ExpirationPressure, new byte[] { 0, 0, 10, 15, 0, 13, 4, 48, 0, 0, 0, 3, 42, 10, 0, 1, 24, 4, 50, 0, 0, 0, 3, 42, 10, 16, 0, 40, 4, 48, 0, 0, 1, 4, 50, 0, 0, 0, 3, 42, 2, 1, 5, 212, 254, 1 });
            // Each rule below is built as its own new byte array, so unlike the allowed-value
            // lists no two tags share an instance. Every tag given a rule is a per-set therapy tag
            // except NumberOfTherapySet.
            this.Dependencies.Add(TlvTag.SafetyVolumeAddPressure, new byte[] { 0, 0, 10, 15, 0, 21, 11, 61, 0, 21, 4, 48, 0, 1, 3, 4, 48, 0, 0, 0, 1, 2, 1 });
            // The respiration frequency, tidal volume, minute volume and FiO2 alarm pairs, and
            // later the pressure pair, each get two separate rules, upper limit first. The flow
            // deviation pair has a rule only for its negative side.
            this.Dependencies.Add(TlvTag.AlarmRespirationFrequencyMax, new byte[] { 0, 1, 10, 40, 224, 21, 11, 82, 0, 34, 4, 82, 0, 0, 4, 4, 82, 0, 3, 0, 1, 10, 150, 1, 34, 4, 53, 0, 0, 0, 5, 5, 0, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.AlarmRespirationFrequencyMin, new byte[] { 0, 0, 10, 40, 224, 21, 11, 80, 0, 34, 4, 80, 0, 0, 3, 4, 80, 0, 3, 0, 1, 10, 4, 0, 34, 4, 53, 0, 0, 0, 5, 255, 255, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.SafetyVolume, new byte[] { 0, 0, 10, 15, 0, 30, 4, 48, 0, 1, 3, 4, 63, 0, 2, 3, 4, 48, 0, 0, 0, 9, 8, 30, 4, 61, 0, 2, 0, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.InspirationTriggerIgnoreTime, new byte[] { 0, 0, 10, 150, 1, 47, 4, 53, 0, 0, 0, 10, 4, 0, 26, 12, 55, 0, 26, 7, 0, 125, 0, 0, 3, 44, 7, 96, 234, 0, 0, 4, 0, 0, 0, 3, 4, 55, 0, 0, 0, 6, 32, 3, 8, 10, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.AlarmTidalVolumeMax, new byte[] { 0, 1, 10, 63, 0, 36, 10, 15, 0, 23, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 50, 0, 1, 11, 78, 0, 36, 4, 78, 0, 0, 0, 5, 100, 0, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.AlarmTidalVolumeMin, new byte[] { 0, 0, 10, 63, 0, 36, 10, 15, 0, 23, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 206, 255, 1, 11, 76, 0, 36, 4, 76, 0, 0, 0, 5, 156, 255, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.AlarmMinuteVolumeMax, new byte[] { 0, 1, 10, 7, 0, 22, 11, 61, 0, 22, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 3, 35, 11, 86, 0, 33, 4, 86, 0, 0, 0, 3, 37, 2, 1, 8, 10, 5, 100, 0, 1 });
            this.Dependencies.Add(TlvTag.AlarmMinuteVolumeMin, new byte[] { 0, 0, 10, 7, 0, 22, 11, 61, 0, 22, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 3, 35, 11, 84, 0, 33, 4, 84, 0, 0, 0, 3, 37, 2, 1, 8, 10, 5, 156, 255, 1 });
            // InspirationTimeMax and InspirationTimeMin have rules, while InspirationTime itself
            // has only the empty entry registered above.
            this.Dependencies.Add(TlvTag.InspirationTimeMax, new byte[] { 0, 1, 10, 28, 1, 21, 11, 58, 0, 21, 4, 58, 0, 0, 4, 4, 58, 0, 3, 0, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.InspirationTimeMin, new byte[] { 0, 0, 10, 28, 1, 17, 4, 57, 0, 0, 3, 4, 57, 0, 3, 0, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.AlarmFiO2Max, new byte[] { 0, 1, 11, 90, 0, 15, 4, 90, 0, 0, 0, 5, 10, 0, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.AlarmFiO2Min, new byte[] { 0, 0, 11, 88, 0, 15, 4, 88, 0, 0, 0, 5, 246, 255, 1, 2, 1 });
            this.Dependencies.Add(TlvTag.AlarmFlowDeviationNegative, new byte[] { 0, 0, 4, 112, 1, 0, 0, 1 });
            this.Dependencies.Add(TlvTag.CflowMinPressure, new byte[] { 0, 0, 4, 113, 1, 0, 0, 5, 212, 254, 1 });
            this.Dependencies.Add(TlvTag.AlarmPressureHigh, new byte[] { 0, 1, 11, 121, 1, 11, 4, 121, 1, 0, 2, 4, 119, 1, 0, 0, 5, 44, 1, 1 });
            this.Dependencies.Add(TlvTag.AlarmPressureLow, new byte[] { 0, 0, 11, 120, 1, 11, 4, 120, 1, 0, 1, 4, 113, 1, 0, 0, 5, 212, 254, 1 });
            // SettingsProtectionLevel is the only device-group tag with a dependency rule; all the
            // others here are therapy or NIV settings.
            this.Dependencies.Add(TlvTag.NumberOfTherapySet, new byte[] { 0, 1, 4, 97, 0, 0, 0, 1 });
            #endregion
        }
    }
}
