/*
 * Fills the lookup tables inherited from BaseLookup for one device family, all inside the
 * constructor. These cover allowed enum values per TlvTag, three per-set parameter groups plus
 * three fixed groups, one tag list per therapy mode, display settings, access rights, operation
 * lengths and raw dependency tables. The setupFlags int is cast to the DeviceIdentity setup-flags
 * enum and tested with HasFlag, so its bits decide which parameters, percentile choices and
 * mode-list entries exist. Order matters: several tags read arrays back by key, each group joins
 * Groups before its parameters, and the DualTube pass edits the finished mode lists.
 */
using System;
using System.Collections.Generic;
using ExchangeData;
using DeviceIdentity = ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.TLV;
using log4net;
using SwitchType = DomainModel.ParameterModel.Parameter.SwitchType;

namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>
    /// Settings table for this device family. The constructor fills the lookups inherited from
    /// BaseLookup, and what it registers depends on the setup flags passed in.
    /// </summary>
    internal class CaratPro2003 : BaseLookup
    {
        /// <summary>
        /// setupFlags is read as DeviceIdentity.SetupFlagsCaratPro. IsCarePro and IsHospitalPro
        /// must not both be set. The percentile-plot entries are added with Dictionary.Add under
        /// each flag, so the second Add of the same key would throw ArgumentException.
        /// </summary>
        internal CaratPro2003(int setupFlags)
            : base(setupFlags)
        {
            // add TlvTag of parameter to check to documented value list of base class
            AllowedValueTypes.Add(TlvTag.TherapyMode, typeof(ValuesTherapyMode));
            // Only these therapy modes are accepted as values for this family. Each mode listed
            // here should also have an entry in MapModeToParameter further down.
            AllowedValues.Add(TlvTag.TherapyMode, new[] { (int)ValuesTherapyMode.TherapyMode_PCV, (int)ValuesTherapyMode.TherapyMode_APCV, (int)ValuesTherapyMode.TherapyMode_PSV, (int)ValuesTherapyMode.TherapyMode_PSVS, (int)ValuesTherapyMode.TherapyMode_VCV, (int)ValuesTherapyMode.TherapyMode_AVCV, (int)ValuesTherapyMode.TherapyMode_PSIMV, (int)ValuesTherapyMode.TherapyMode_VSIMV, (int)ValuesTherapyMode.TherapyMode_CPAP });
            // The allowed list starts with PressureSlopePattern_5 and then runs from _1 to _4, so
            // it is not in enum order; code that needs sorted values must sort them itself.
            // PressureSlopePattern_2, the default passed for every therapy set below, is one of
            // these five entries.
            AllowedValueTypes.Add(TlvTag.PressureSlopePattern, typeof(ValuesPressureSlopePattern));
            AllowedValues.Add(TlvTag.PressureSlopePattern, new[] { (int)ValuesPressureSlopePattern.PressureSlopePattern_5, (int)ValuesPressureSlopePattern.PressureSlopePattern_1, (int)ValuesPressureSlopePattern.PressureSlopePattern_2, (int)ValuesPressureSlopePattern.PressureSlopePattern_3, (int)ValuesPressureSlopePattern.PressureSlopePattern_4 });
            // All five flow patterns are allowed. Each therapy set defaults to FlowPattern_1, and
            // only the VCV, AVCV, VSIMV and NONE mode lists name FlowPattern at all.
            AllowedValueTypes.Add(TlvTag.FlowPattern, typeof(ValuesFlowPattern));
            AllowedValues.Add(TlvTag.FlowPattern, new[] { (int)ValuesFlowPattern.FlowPattern_1, (int)ValuesFlowPattern.FlowPattern_2, (int)ValuesFlowPattern.FlowPattern_3, (int)ValuesFlowPattern.FlowPattern_4, (int)ValuesFlowPattern.FlowPattern_5 });
            // The trailing comma inside the array initializer is legal C# and adds no element, so
            // only two sigh modes are accepted. Every therapy set defaults to Sigh_Off.
            AllowedValueTypes.Add(TlvTag.SighMode, typeof(ValuesSighMode));
            AllowedValues.Add(TlvTag.SighMode, new[] { (int)ValuesSighMode.Sigh_Off, (int)ValuesSighMode.Sigh_Inspiration, });
            // This array does double duty: it validates the active-set value, and it is the
            // sequence the per-set loop walks, in this order, to create the TherapySet_1,
            // TherapySet_2 and TherapySet_3 groups. It must be added before that loop reads it
            // back by key. If the list changes, also check the 3s passed for NumberOfTherapySet
            // and SettingIndex.
            AllowedValueTypes.Add(TlvTag.ActivTherapyParameterSet, typeof(ValuesSetName));
            AllowedValues.Add(TlvTag.ActivTherapyParameterSet, new[] { (int)ValuesSetName.TherapySet_1, (int)ValuesSetName.TherapySet_2, (int)ValuesSetName.TherapySet_3 });
            // UserMode accepts Setting and Hospital. The DeviceSet_1 group registers Setting as
            // its default, so Setting has to stay in this list.
            AllowedValueTypes.Add(TlvTag.UserMode, typeof(ValuesUserMode));
            AllowedValues.Add(TlvTag.UserMode, new[] { (int)ValuesUserMode.Setting, (int)ValuesUserMode.Hospital, });
            // FiO2Monitoring is a two-value choice, and DeviceSet_1 registers Disable as its
            // default.
            AllowedValueTypes.Add(TlvTag.FiO2Monitoring, typeof(ValuesFiO2Monitoring));
            AllowedValues.Add(TlvTag.FiO2Monitoring, new[] { (int)ValuesFiO2Monitoring.Disable, (int)ValuesFiO2Monitoring.Enable});
            // Three screen modes are accepted, and the DeviceSet_1 group starts in None.
            AllowedValueTypes.Add(TlvTag.SpecialScreenMode, typeof(ValuesSpecialScreenMode));
            AllowedValues.Add(TlvTag.SpecialScreenMode, new[] { (int)ValuesSpecialScreenMode.None, (int)ValuesSpecialScreenMode.Option, (int)ValuesSpecialScreenMode.ManualTest});
            // Ten languages are accepted. The UserSet_1 default, English, is one of them; removing
            // it here would leave the registered default outside the allowed values.
            AllowedValueTypes.Add(TlvTag.ActivLanguageID, typeof(ValuesLanguageId));
            AllowedValues.Add(TlvTag.ActivLanguageID, new[] { (int)ValuesLanguageId.German, (int)ValuesLanguageId.Greek, (int)ValuesLanguageId.English, (int)ValuesLanguageId.Italian, (int)ValuesLanguageId.Polish, (int)ValuesLanguageId.Spanish, (int)ValuesLanguageId.Turkish, (int)ValuesLanguageId.Chinese, (int)ValuesLanguageId.French, (int)ValuesLanguageId.Vietnamese });
            // Three pressure units are allowed, and UserSet_1 defaults to PressureUnit_mBar.
            AllowedValueTypes.Add(TlvTag.PressureUnit, typeof(ValuesPressureUnit));
            AllowedValues.Add(TlvTag.PressureUnit, new[] { (int)ValuesPressureUnit.PressureUnit_mBar, (int)ValuesPressureUnit.PressureUnit_cmH2O, (int)ValuesPressureUnit.PressureUnit_hPa });
            // Two volume units are allowed, and UserSet_1 defaults to VolumeUnit_ml.
            AllowedValueTypes.Add(TlvTag.VolumeUnit, typeof(ValuesVolumeUnit));
            AllowedValues.Add(TlvTag.VolumeUnit, new[] { (int)ValuesVolumeUnit.VolumeUnit_ml, (int)ValuesVolumeUnit.VolumeUnit_l });
            // Five categories, TimePlotNoData among them, are accepted for the first time plot.
            // This array object is the one the second and third time-plot tags read back by key,
            // so this Add must come before theirs.
            AllowedValueTypes.Add(TlvTag.TimePlot1YAxisCategory, typeof(ValuesTimePlotYAxisCategory));
            AllowedValues.Add(TlvTag.TimePlot1YAxisCategory, new[] { (int)ValuesTimePlotYAxisCategory.TimePlotNoData, (int)ValuesTimePlotYAxisCategory.TimePlotActualPressureAtMask, (int)ValuesTimePlotYAxisCategory.TimePlotActualFlow, (int)ValuesTimePlotYAxisCategory.TimePlotActualVolume, (int)ValuesTimePlotYAxisCategory.MinuteVolume });
            // AllowedValueTypes still gets its own entry for each time-plot tag even though the
            // value array is shared, so each of the three tags has a type entry of its own.
            AllowedValueTypes.Add(TlvTag.TimePlot2YAxisCategory, typeof(ValuesTimePlotYAxisCategory));
            // This passes the same array reference, not a copy. All three time-plot categories
            // share one array, so changing an element through one key changes it for the others.
            AllowedValues.Add(TlvTag.TimePlot2YAxisCategory, AllowedValues[TlvTag.TimePlot1YAxisCategory]);
            // Reading AllowedValues by the TimePlot1YAxisCategory key only works because that key
            // was added above. Moving this pair ahead of that Add would make the lookup fail.
            AllowedValueTypes.Add(TlvTag.TimePlot3YAxisCategory, typeof(ValuesTimePlotYAxisCategory));
            AllowedValues.Add(TlvTag.TimePlot3YAxisCategory, AllowedValues[TlvTag.TimePlot1YAxisCategory]);
            // Only the PV and VV loop types are allowed for the single XY plot, and UserSet_1
            // defaults to PVLoop_PlotType.
            AllowedValueTypes.Add(TlvTag.XYPlot1Type, typeof(ValuesXYPlotType));
            AllowedValues.Add(TlvTag.XYPlot1Type, new[] { (int)ValuesXYPlotType.PVLoop_PlotType, (int)ValuesXYPlotType.VVLoop_PlotType });

            // The percentile plot allows one more choice (MmpAll) here than in the IsCarePro
            // branch below. The leading 0 is an accepted raw value that lies outside the enum
            // list.
            if (((DeviceIdentity.SetupFlagsCaratPro)setupFlags).HasFlag(DeviceIdentity.SetupFlagsCaratPro.SingleTube))
            {
                // Enum.HasFlag is true when every bit of SingleTube is set in the cast value, and
                // other bits do not matter, so SingleTube combined with DualTube still takes this
                // branch. With SingleTube, the list gets seven entries: 0 plus six members, MmpAll
                // among them. Any value without the SingleTube bits takes the else branch and gets
                // six entries.
                AllowedValueTypes.Add(TlvTag.PecentilePlot1Type, typeof(ValuesPecentilePlotType));
                // The 0 at the start is accepted as a raw value alongside the enum members.
                AllowedValues.Add(TlvTag.PecentilePlot1Type, new[] { 0, (int)ValuesPecentilePlotType.PercentilePlotHistogramInspVol, (int)ValuesPecentilePlotType.PercentilePlotHistogramAMV, (int)ValuesPecentilePlotType.PercentilePlotHistogramFrequency, (int)ValuesPecentilePlotType.FFAll, (int)ValuesPecentilePlotType.PeakAll, (int)ValuesPecentilePlotType.MmpAll });

                // This reads the PecentilePlot1Type array back by key, so it must follow that Add
                // within the same branch.
                AllowedValueTypes.Add(TlvTag.PecentilePlot2Type, typeof(ValuesPecentilePlotType));
                // Shares the array of PecentilePlotType1 by reference.
                AllowedValues.Add(TlvTag.PecentilePlot2Type, AllowedValues[TlvTag.PecentilePlot1Type]);
            }
            // either care pro OR professional
            else
            {
                // Same keys as the IsHospitalPro branch above, for every device without the
                // SingleTube bit.
                AllowedValueTypes.Add(TlvTag.PecentilePlot1Type, typeof(ValuesPecentilePlotType)); 
                // These are six entries: 0 followed by the SingleTube list's members minus MmpAll.
                // The UserSet_1 defaults, PercentilePlotHistogramInspVol and
                // PercentilePlotHistogramAMV, appear in both branch lists, so the defaults are
                // valid whichever branch runs.
                AllowedValues.Add(TlvTag.PecentilePlot1Type, new[] { 0, (int)ValuesPecentilePlotType.PercentilePlotHistogramInspVol, (int)ValuesPecentilePlotType.PercentilePlotHistogramAMV, (int)ValuesPecentilePlotType.PercentilePlotHistogramFrequency, (int)ValuesPecentilePlotType.FFAll, (int)ValuesPecentilePlotType.PeakAll });

                // The same ordering rule holds as in the SingleTube branch: Plot2 reads Plot1's
                // array by key, so Plot1 must be added first.
                AllowedValueTypes.Add(TlvTag.PecentilePlot2Type, typeof(ValuesPecentilePlotType));
                // Shares the array of PecentilePlotType1 by reference.
                AllowedValues.Add(TlvTag.PecentilePlot2Type, AllowedValues[TlvTag.PecentilePlot1Type]);
            }

            // Measurebox1's array has 13 entries: 0 and twelve ValuesMeasureBox members. The
            // twelve UserSet_1 defaults for Measurebox1 to Measurebox12 use each of those twelve
            // members exactly once.
            AllowedValueTypes.Add(TlvTag.Measurebox1, typeof(ValuesMeasureBox)); 
            // The leading 0 is accepted as a raw value. Measure boxes 2 to 12 reuse this same
            // array instance.
            AllowedValues.Add(TlvTag.Measurebox1, new[] { 0, (int)ValuesMeasureBox.MeasureBoxInspVolume, (int)ValuesMeasureBox.MeasureBoxMinuteVolume, (int)ValuesMeasureBox.FFAll, (int)ValuesMeasureBox.MeasureBoxItoE, (int)ValuesMeasureBox.PeakAll, (int)ValuesMeasureBox.MeasureBoxPressureMin, (int)ValuesMeasureBox.MmpAll, (int)ValuesMeasureBox.MeasureBoxFrequency, (int)ValuesMeasureBox.ResistancePatient, (int)ValuesMeasureBox.MeasureBoxExspVolume, (int)ValuesMeasureBox.CompliancePatient, (int)ValuesMeasureBox.VmExp });

            // This must come after Measurebox1 has been added, because its array is read back by
            // key.
            AllowedValueTypes.Add(TlvTag.Measurebox2, typeof(ValuesMeasureBox)); 
            // Every further measure box points at the MeasureBox1 array, so one edit there changes
            // all twelve.
            AllowedValues.Add(TlvTag.Measurebox2, AllowedValues[TlvTag.Measurebox1]);
            // Boxes 3 to 12 repeat the same pair of calls: a type entry for the tag and the shared
            // Measurebox1 array.
            AllowedValueTypes.Add(TlvTag.Measurebox3, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox3, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox4, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox4, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox5, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox5, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox6, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox6, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox7, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox7, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox8, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox8, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox9, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox9, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox10, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox10, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox11, typeof(ValuesMeasureBox)); 
            AllowedValues.Add(TlvTag.Measurebox11, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox12, typeof(ValuesMeasureBox)); 
            // After this line all twelve measure-box keys reference one 13-element array, while
            // AllowedValueTypes holds twelve separate entries of typeof(ValuesMeasureBox).
            AllowedValues.Add(TlvTag.Measurebox12, AllowedValues[TlvTag.Measurebox1]);

            // Three accu states are accepted, and the ExternalSet group defaults
            // ActualStatusAccuData to Load.
            AllowedValueTypes.Add(TlvTag.ActualStatusAccuData, typeof(ValuesActualStatusAccuData));
            AllowedValues.Add(TlvTag.ActualStatusAccuData, new[] { (int)ValuesActualStatusAccuData.Load, (int)ValuesActualStatusAccuData.Fault, (int)ValuesActualStatusAccuData.NoAccu }); 

            // Two values are accepted, and UserSet_1 defaults to ABH_Default. The AccessRights
            // entry for this tag lists only Patient and MedicalStaff.
            AllowedValueTypes.Add(TlvTag.AlarmButtonHandling, typeof(ValuesAlarmButtonHandling));
            AllowedValues.Add(TlvTag.AlarmButtonHandling, new[] { (int)ValuesAlarmButtonHandling.ABH_Default, (int)ValuesAlarmButtonHandling.AlarmMute}); 

            // group is declared outside the loop because the fixed sets after the loop (Machine,
            // DeviceSettings, Modules) reuse it.
            ValuesSetName group;
            // One therapy parameter set is built for every allowed SetName value. Adding a SetName
            // value above therefore adds a complete set here.
            foreach (int set in AllowedValues[TlvTag.ActivTherapyParameterSet])
            {
                // Each set has its own default therapy mode. NonProtectedSetting1 starts in
                // PCV_P_SIMV_S_AC_TH, NonProtectedSetting2 starts in PCV_BIPHASE_SIGH_TH, and
                // every other set, including ProtectedSetting, starts in PCV_AC_TH.
                group = (ValuesSetName)set;
                // This picks the starting mode for each set. TherapySet_2 gets TherapyMode_PSV,
                // TherapySet_3 gets TherapyMode_PSIMV, and every other value, here TherapySet_1,
                // gets TherapyMode_PCV. All three modes are in the allowed TherapyMode list and
                // have their own MapModeToParameter lists below. A SetName newly added to the
                // allowed sets would fall through to PCV.
                var therapyMode = group == ValuesSetName.TherapySet_2 ? ValuesTherapyMode.TherapyMode_PSV
                    : group == ValuesSetName.TherapySet_3 ? ValuesTherapyMode.TherapyMode_PSIMV
                    : ValuesTherapyMode.TherapyMode_PCV;
                // The group is registered before its parameters are added to it.
                Groups.Add(group);

                // The meaning of each numeric argument of the AddParameter overloads is defined by
                // BaseLookup. Every set gets the same ranges, and only the therapy mode differs.
                AddParameter(TlvTag.TherapyMode, group, therapyMode, false);
                
                // InspirationPressure and PressureSupport receive identical numbers, and all three
                // sets get these same numbers, so a range edited here changes every set at once.
                // Their DisplayInfo entries below also use identical arguments.
                AddParameter(TlvTag.InspirationPressure, group, 2000, 5000, 400, 50, false);
                AddParameter(TlvTag.PressureSupport, group, 2000, 5000, 400, 50, false);
                // RespirationFrequency is numeric and has no switch. It is named by every mode
                // list except PSVS and CPAP.
                AddParameter(TlvTag.RespirationFrequency, group, 12, 50, 4, 1, false);
                // ExpirationPressure is named by every mode list except CPAP, and it is one of the
                // tags given a raw dependency table further down.
                AddParameter(TlvTag.ExpirationPressure, group, 500, 2000, 0, 50, false);
                // SwitchType.AutoSwitch and SwitchType.OffSwitch pick the switch behaviour
                // attached to a parameter. Parameters without one use the overload that has no
                // switch argument.
                AddParameter(TlvTag.InspirationTime, group, 2000, 8000, 300, 100, SwitchType.AutoSwitch, false);
                // ExpirationRatio is the only per-set call with negative numbers, -50 and -300. It
                // shares AutoSwitch with InspirationTime, and those two tags are the ones
                // registered with zero-length dependency tables below.
                AddParameter(TlvTag.ExpirationRatio, group, -50, 300, -300, 5, SwitchType.AutoSwitch, false);
                // SafetyVolumeAddPressure has no switch, while SafetyVolume, registered a few
                // calls later, takes OffSwitch.
                AddParameter(TlvTag.SafetyVolumeAddPressure, group, 300, 1000, 300, 50, false);
                // Both respiration-frequency alarms take OffSwitch. PSV, PSVS, CPAP and NONE name
                // both alarms. APCV, AVCV, PSIMV and VSIMV name only the Max alarm. PCV and VCV
                // name neither.
                AddParameter(TlvTag.AlarmRespirationFrequencyMax, group, 30, 120, 10, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmRespirationFrequencyMin, group, 0, 50, 1, 1, SwitchType.OffSwitch, false);

                // TidalVolume is named by VCV, AVCV and VSIMV, none of which names
                // InspirationPressure, and by the NONE list, which names both.
                AddParameter(TlvTag.TidalVolume, group, 500, 2000, 50, 10, false);
                // SafetyVolume and SafetyVolumeAddPressure are always named together: by PCV,
                // APCV, PSV, PSVS and NONE, and by no other mode list.
                AddParameter(TlvTag.SafetyVolume, group, 40, 2000, 50, 10, SwitchType.OffSwitch, false);
                // TCease, InspirationTriggerIgnoreTime and PTarget are named by exactly the same
                // mode lists: NONE, APCV, PSV, PSVS, AVCV, PSIMV and VSIMV.
                AddParameter(TlvTag.InspirationTriggerIgnoreTime, group, 400, 4000, 500, 100, SwitchType.OffSwitch, false);    
                // MaxPressureVolume and MinPressureVolume appear only in the VCV, AVCV, VSIMV and
                // NONE lists, which are the same lists that name TidalVolume.
                AddParameter(TlvTag.MaxPressureVolume, group, 3000, 5000, 1100, 50, false);
                AddParameter(TlvTag.MinPressureVolume, group, 1000, 4000, 100, 50, false);
                // Both inspiration-volume alarms take OffSwitch. The expiration-volume pair
                // registered under SingleTube uses exactly these numbers too: 1000, 2500, 200, 10
                // for Max and 200, 2000, 10, 10 for Min.
                AddParameter(TlvTag.AlarmVolumeInspirationMax, group, 1000, 2500, 200, 10, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmVolumeInspirationMin, group, 200, 2000, 10, 10, SwitchType.OffSwitch, false);
                // AlarmMinuteVolumeMax and AlarmMinuteVolumeMin are named by all ten mode lists.
                // The inspiration-volume alarms, by contrast, are left out of VCV, AVCV and VSIMV.
                AddParameter(TlvTag.AlarmMinuteVolumeMax, group, 700, 25000, 800, 100, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmMinuteVolumeMin, group, 0, 20000, 100, 100, SwitchType.OffSwitch, false);
                // InspirationTimeMax has no switch, while InspirationTimeMin takes OffSwitch. Both
                // are named by PSV, PSVS, PSIMV, VSIMV and NONE.
                AddParameter(TlvTag.InspirationTimeMax, group, 4000, 10000, 1000, 100, false);
                AddParameter(TlvTag.InspirationTimeMin, group, 400, 5000, 400, 100, SwitchType.OffSwitch, false);

                // In each FiO2, SpO2 and heart-rate alarm call, the first number is exactly one
                // below the third: 29 and 30, 17 and 18, 69 and 70, 59 and 60, 29 and 30. All six
                // calls take OffSwitch, and all six tags are named by every mode list.
                AddParameter(TlvTag.AlarmFiO2Max, group, 29, 100, 30, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmFiO2Min, group, 17, 90, 18, 1, SwitchType.OffSwitch, false);

                AddParameter(TlvTag.AlarmSpO2Max, group, 69, 100, 70, 1, SwitchType.OffSwitch, false);
                // AlarmSpO2Max and AlarmSpO2Min get identical numbers, 69, 100, 70 and 1; only the
                // tag differs.
                AddParameter(TlvTag.AlarmSpO2Min, group, 69, 100, 70, 1, SwitchType.OffSwitch, false);    

                AddParameter(TlvTag.AlarmHeartRateMax, group, 59, 200, 60, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmHeartRateMin, group, 29, 90, 30, 1, SwitchType.OffSwitch, false);

                // FreqBiphase is named only by CPAP and NONE, and TInspBiphase only by PSV and
                // NONE. The third number of TInspBiphase is 0.
                AddParameter(TlvTag.FreqBiphase, group, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.TInspBiphase, group, 10, 60, 0, 1, false);
                // The enum overloads take the default value directly. PressureSlopePattern_2 and
                // FlowPattern_1 must stay inside the allowed arrays registered at the top for
                // these tags.
                AddParameter(TlvTag.PressureSlopePattern, group, ValuesPressureSlopePattern.PressureSlopePattern_2, false);
                AddParameter(TlvTag.FlowPattern, group, ValuesFlowPattern.FlowPattern_1, false);
                // TCease takes AutoSwitch like InspirationTime and ExpirationRatio. Of those three
                // tags, it is the one with no Dependencies entry in this file.
                AddParameter(TlvTag.TCease, group, 3, 10, 1, 1, SwitchType.AutoSwitch, false);
                // TPlateau is named by PSV, PSVS, PSIMV, VSIMV and NONE, the same lists that name
                // InspirationTimeMax and InspirationTimeMin.
                AddParameter(TlvTag.TPlateau, group, 30, 90, 10, 1, false);
                // SighMode is named by every list except CPAP, while RateSigh and PeakPressureSigh
                // are named by all ten lists, CPAP included.
                AddParameter(TlvTag.SighMode, group, ValuesSighMode.Sigh_Off, false);
                // RateSigh and PeakPressureSigh get the same four numbers here and identical
                // DisplayInfo arguments below.
                AddParameter(TlvTag.RateSigh, group, 300, 1000, 100, 50, false);
                AddParameter(TlvTag.PeakPressureSigh, group, 300, 1000, 100, 50, false);

                // PTarget is registered as a boolean parameter only when WithPTarget is not set.
                // With the flag set, this family registers no PTarget parameter at all, yet
                // several mode lists still name it.
                if (!((DeviceIdentity.SetupFlagsCaratPro)setupFlags).HasFlag(DeviceIdentity.SetupFlagsCaratPro.RegularVersion))
                {
                    // With RegularVersion set, HasFlag is true, the negation is false, and no set
                    // gets PTarget. With that flag clear, each of the three sets gets a boolean
                    // PTarget.
                    AddParameter(TlvTag.PTarget, group, false, false);
                }
                // Both PressSupport variants use the same tag. If both flags are set, both calls
                // run for the same group and tag.
                if (((DeviceIdentity.SetupFlagsCaratPro)setupFlags).HasFlag(DeviceIdentity.SetupFlagsCaratPro.ChildVersion))
                {
                    // PressSupport is named only by PSVS, CPAP and NONE. With ChildVersion it
                    // takes OffSwitch and a third number of 1.
                    AddParameter(TlvTag.PressSupport, group, 10, 60, 1, 1, SwitchType.OffSwitch, false);
                }
                if (((DeviceIdentity.SetupFlagsCaratPro)setupFlags).HasFlag(DeviceIdentity.SetupFlagsCaratPro.SmartDeactivated))
                {
                    // The SmartDeactivated variant passes no switch and a third number of 3. Its
                    // other numbers, 10, 60 and 1, match the ChildVersion call.
                    AddParameter(TlvTag.PressSupport, group, 10, 60, 3, 1, false); 
                }
                // Care devices get Pavg as a plain boolean. Hospital devices get a ranged Pavg
                // together with the two PTarget thresholds.
                if (((DeviceIdentity.SetupFlagsCaratPro)setupFlags).HasFlag(DeviceIdentity.SetupFlagsCaratPro.DualTube))
                {
                    // Pavg is named by all ten mode lists, but it is registered only under
                    // DualTube, as a boolean, or under SingleTube, as a ranged value with
                    // OffSwitch. If both bits are set, both calls run for each set.
                    AddParameter(TlvTag.Pavg, group, false, false);
                }
                // PTargetMinThreshold and PTargetMaxThreshold are only ever registered here. For
                // care devices they are also removed from the mode lists below.
                if (((DeviceIdentity.SetupFlagsCaratPro)setupFlags).HasFlag(DeviceIdentity.SetupFlagsCaratPro.SingleTube))
                {
                    // Worked case with SingleTube alone: each set gets a ranged Pavg and both
                    // expiration-volume alarms. PTarget then depends only on RegularVersion. The
                    // DualTube removal pass is skipped, so the mode lists keep naming
                    // AlarmVolumeExpirationMax and AlarmVolumeExpirationMin.
                    AddParameter(TlvTag.Pavg, group, 19, 200, 20, 1, SwitchType.OffSwitch, false); 
                    // These are the only calls in the file that register the expiration-volume
                    // alarms. Their DisplayInfo and Dependencies entries, however, are added for
                    // every flag combination.
                    AddParameter(TlvTag.AlarmVolumeExpirationMax, group, 1000, 2500, 200, 10, SwitchType.OffSwitch, false);
                    AddParameter(TlvTag.AlarmVolumeExpirationMin, group, 200, 2000, 10, 10, SwitchType.OffSwitch, false);
                }
            }

            // Mode independent Settings
            group = ValuesSetName.DeviceSet_1;
            // The Machine group holds settings that do not depend on the therapy mode and are
            // stored once per device.
            Groups.Add(group);

            // DeviceSet_1 is the first fixed group and is added after all three therapy sets, so
            // it follows them in Groups. Its ActivTherapyParameterSet default, TherapySet_1, is
            // the first element of the list the loop walked.
            AddParameter(TlvTag.ActivTherapyParameterSet, group, ValuesSetName.TherapySet_1, false);
            // The AccessRights entry for VentilatedMinutes sets all four groups it lists to
            // Invisible; Developer is not listed.
            AddParameter(TlvTag.VentilatedMinutes, group, 0, 9999, 0, 1, false);
            // NumberOfTherapySet passes 3 as both its first and second numbers, like SettingIndex
            // in UserSet_1, and it gets a short eight-byte dependency table below.
            AddParameter(TlvTag.NumberOfTherapySet, group, 3, 3, 1, 1, false);
            // The three enum defaults in this group, Setting, Disable and None, are each drawn
            // from the allowed array registered for the same tag at the top.
            AddParameter(TlvTag.UserMode, group, ValuesUserMode.Setting, false);
            AddParameter(TlvTag.FiO2Monitoring, group, ValuesFiO2Monitoring.Disable, false);
            AddParameter(TlvTag.SpecialScreenMode, group, ValuesSpecialScreenMode.None, false); 
 
            // This overload takes more numeric arguments than the others, and its unit is given as
            // ValuesParameterUnit.Unit_Minute. The DisplayInfos entry further down lists the unit as
            // Second.
            AddParameter(TlvTag.ScreenChangeTime, group, 120, 60 * 20, 20, 20, 120, 60, 0, 60, ValuesParameterUnit.Unit_Minute, SwitchType.OffSwitch, false);
            // int.MaxValue is one of the numeric bounds, and the final true argument marks this
            // call differently from the others. Its meaning is defined in BaseLookup.
            AddParameter(TlvTag.SwVersion, group, 31, int.MaxValue, 0, 1, true);

            // Settings

            // device
            group = ValuesSetName.UserSet_1;
            // The DeviceSettings group holds display and user-interface settings for the whole
            // device.
            Groups.Add(group);

            // UserSet_1 is the second fixed group. The four brightness tags get the same numbers
            // except MainBarBrightnessPercentage, whose third number is 0 instead of 5. All four
            // use Percent in DisplayInfos.
            AddParameter(TlvTag.BrightnessDisplay, group, 20, 100, 5, 5, false);
            AddParameter(TlvTag.DisplayBrightnessAmbientLightPercentage, group, 20, 100, 5, 5, false);
            AddParameter(TlvTag.MainBarBrightnessPercentage, group, 20, 100, 0, 5, false);
            AddParameter(TlvTag.MainBarBrightnessAmbientLightPercentage, group, 20, 100, 5, 5, false);
            // ActivLanguageID, PressureUnit and VolumeUnit take enum defaults, and each default
            // comes from that tag's allowed array.
            AddParameter(TlvTag.ActivLanguageID, group, ValuesLanguageId.English, false);
            AddParameter(TlvTag.PressureUnit, group, ValuesPressureUnit.PressureUnit_mBar, false);
            AddParameter(TlvTag.VolumeUnit, group, ValuesVolumeUnit.VolumeUnit_ml, false);
            // ShowAlarmOnOxyAssessment is a boolean that has no DisplayInfo, AccessRights or
            // Dependencies entry in this file.
            AddParameter(TlvTag.ShowAlarmOnOxyAssessment, group, false, false);
            // SettingIndex uses the same numbers as SetNameLiterals in the Machine group.
            AddParameter(TlvTag.SettingIndex, group, 3, 3, 1, 1, false);
            // PollingTimeDataExchange passes 60000 twice, then 20000 and 5000. Its DisplayInfo
            // pairs 1000 with Unit_Second.
            AddParameter(TlvTag.PollingTimeDataExchange, group, 60000, 60000, 20000, 5000, false);
            // All three display booleans pass true, as do ShowXYPlot and PresetIrLoaded further
            // down.
            AddParameter(TlvTag.DisplayVentilationGraphic, group, true, false);
            AddParameter(TlvTag.DisplayCircuitGraphic, group, true, false);
            AddParameter(TlvTag.DisplayEfficaciousness, group, true, false);
            // The three time-plot defaults are all different. This matters because the dependency
            // tables for these tags relate each category to the other two.
            AddParameter(TlvTag.TimePlot1YAxisCategory, group, ValuesTimePlotYAxisCategory.TimePlotActualPressureAtMask, false);
            // The second and third plots default to TimePlotActualFlow and TimePlotActualVolume.
            // No plot defaults to TimePlotNoData or MinuteVolume, although both are allowed.
            AddParameter(TlvTag.TimePlot2YAxisCategory, group, ValuesTimePlotYAxisCategory.TimePlotActualFlow, false);
            AddParameter(TlvTag.TimePlot3YAxisCategory, group, ValuesTimePlotYAxisCategory.TimePlotActualVolume, false);
            // Pressure and volume axis settings come in two parallel blocks, suffixed 1 and 2.
            // Each tag is paired with a dependency entry further down.
            AddParameter(TlvTag.TimePlotPressureLimitMax, group, 6000, 6000, 1000, 1000, false);
            // The pressure Min call passes 0, 5000, 0, 1000. The XY pressure pair below repeats
            // both pressure calls' numbers exactly.
            AddParameter(TlvTag.TimePlotPressureLimitMin, group, 0, 5000, 0, 1000, false);
            // Some bounds of the axis divisions are negative, so code that reads these ranges must
            // handle signed values.
            AddParameter(TlvTag.TimePlotFlowLimitMax, group, 120000, 200000, -190000, 10000, false);
            // The flow Min mirrors the Max with signs flipped. Its first number, -120000, negates
            // the Max's first number. Its second, 190000, negates the Max's third. Its third,
            // -200000, negates the Max's second. The fourth number, 10000, is shared.
            AddParameter(TlvTag.TimePlotFlowLimitMin, group, -120000, 190000, -200000, 10000, false);
            AddParameter(TlvTag.TimePlotVolumeLimitMax, group, 1000, 3000, 100, 100, false);
            // In each Min call of these axis pairs, the second number equals the Max's second
            // number minus the shared fourth number: 6000−1000=5000, 200000−10000=190000,
            // 3000−100=2900, and for FiO2 100−10=90.
            AddParameter(TlvTag.TimePlotVolumeLimitMin, group, 0, 2900, 0, 100, false);
            // The FiO2 axis pair passes 100, 100, 10, 10 and 0, 90, 0, 10. Both DisplayInfo
            // entries use Percent with Display.NoFlags.
            AddParameter(TlvTag.TimePlotFiO2LimitMax, group, 100, 100, 10, 10, false);
            AddParameter(TlvTag.TimePlotFiO2LimitMin, group, 0, 90, 0, 10, false);
            AddParameter(TlvTag.ShowXYPlot, group, true, false);
            // XYPlot1Type is the only XY plot-type tag registered, and it starts at
            // PVLoop_PlotType.
            AddParameter(TlvTag.XYPlot1Type, group, ValuesXYPlotType.PVLoop_PlotType, false);
            // The six XY limit calls copy the TimePlot pressure, flow and volume numbers exactly.
            // No XY FiO2 pair is registered.
            AddParameter(TlvTag.XYPlotPressureLimitMax, group, 6000, 6000, 1000, 1000, false);
            AddParameter(TlvTag.XYPlotPressureLimitMin, group, 0, 5000, 0, 1000, false);
            AddParameter(TlvTag.XYPlotFlowLimitMax, group, 120000, 200000, -190000, 10000, false);
            AddParameter(TlvTag.XYPlotFlowLimitMin, group, -120000, 190000, -200000, 10000, false);
            AddParameter(TlvTag.XYPlotVolumeLimitMax, group, 1000, 3000, 100, 100, false);
            AddParameter(TlvTag.XYPlotVolumeLimitMin, group, 0, 2900, 0, 100, false);
            // Both percentile defaults are in the six-entry and the seven-entry allowed lists, so
            // they are valid whichever SingleTube branch ran.
            AddParameter(TlvTag.PecentilePlot1Type, group, ValuesPecentilePlotType.PercentilePlotHistogramInspVol, false);
            AddParameter(TlvTag.PecentilePlot2Type, group, ValuesPecentilePlotType.PercentilePlotHistogramAMV, false);
            // With twelve boxes and twelve enum members in the allowed list, each member is the
            // default of exactly one box, and none defaults to the raw 0.
            AddParameter(TlvTag.Measurebox1, group, ValuesMeasureBox.MeasureBoxInspVolume, false);
            AddParameter(TlvTag.Measurebox2, group, ValuesMeasureBox.MeasureBoxMinuteVolume, false);
            AddParameter(TlvTag.Measurebox3, group, ValuesMeasureBox.FFAll, false);
            AddParameter(TlvTag.Measurebox4, group, ValuesMeasureBox.MeasureBoxFrequency, false);
            AddParameter(TlvTag.Measurebox5, group, ValuesMeasureBox.MeasureBoxItoE, false);
            AddParameter(TlvTag.Measurebox6, group, ValuesMeasureBox.MeasureBoxPressureMin, false);
            AddParameter(TlvTag.Measurebox7, group, ValuesMeasureBox.PeakAll, false);
            AddParameter(TlvTag.Measurebox8, group, ValuesMeasureBox.MmpAll, false);
            AddParameter(TlvTag.Measurebox9, group, ValuesMeasureBox.CompliancePatient, false);
            AddParameter(TlvTag.Measurebox10, group, ValuesMeasureBox.MeasureBoxExspVolume, false);
            AddParameter(TlvTag.Measurebox11, group, ValuesMeasureBox.VmExp, false);
            AddParameter(TlvTag.Measurebox12, group, ValuesMeasureBox.ResistancePatient, false);
            // AlarmButtonHandling is the last parameter of UserSet_1, and it defaults to
            // ABH_Default.
            AddParameter(TlvTag.AlarmButtonHandling, group, ValuesAlarmButtonHandling.ABH_Default, false); 

            // modules
            group = ValuesSetName.ExternalSet;
            // ExternalSet is the last group added. Its parameters mix the DateTime, int, string
            // and bool overloads of AddParameter.
            Groups.Add(group);

            // The timestamp bounds are given as DateTime values rather than integers. The final
            // booleans differ from those of ActualTimeAccuData below.
            AddParameter(TlvTag.Timestamp, group, new DateTime(2099, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true, false);
            // The counter parameters all take the same two numeric bounds. DisplayInfos shows them
            // with a divisor of 3600 in hours. For example, 359999999 divided by 3600 is about
            // 99999.99.
            AddParameter(TlvTag.CounterTherapy, group, 0, 359999999, false);
            // CounterTherapyService, CounterOperation and CounterTurbine share one access-rights
            // pattern. The two Fix counters share another. CounterTherapy has a pattern of its
            // own.
            AddParameter(TlvTag.CounterTherapyService, group, 0, 359999999, false);
            AddParameter(TlvTag.CounterTherapyFix, group, 0, 359999999, false);
            AddParameter(TlvTag.CounterOperation, group, 0, 359999999, false);
            AddParameter(TlvTag.CounterOperationFix, group, 0, 359999999, false);
            // The first number here is not 0, unlike the counters above, which take 0 and
            // 359999999.
            AddParameter(TlvTag.CounterTurbine, group, 54000000, 0, false);
            // These string parameters take a literal default value.
            AddParameter(TlvTag.DeviceID, group, "CARATpro", false);
            // DeviceID, SoftwareNameOld, SerialNumber and DistributionName use the string
            // overload. Each of them has an AccessRights entry below.
            AddParameter(TlvTag.SoftwareNameOld, group, "Default_Distr_Name", false);
            // The serial number defaults to an empty string.
            AddParameter(TlvTag.SerialNumber, group, string.Empty, false);
            // ArticleNumber passes 1000 as both its first and third numbers. ArticleNumberAccuBox
            // has a smaller second number, 9999, and no DisplayInfo entry.
            AddParameter(TlvTag.ArticleNumber, group, 1000, 9999999, 1000, 1, false);
            AddParameter(TlvTag.ArticleNumberAccuBox, group, 1000, 9999, 1000, 1, false);
            // These identifiers are limited to 16 bits (0xFFFF).
            AddParameter(TlvTag.SoftwareIdCpu2, group, 0, 0xFFFF, 0, 1, false);
            // 0xFFFF is 65535. SoftwareIdCpu2, SoftwareIdCpu3 and LibraryVersion take identical
            // numbers here, identical DisplayInfo arguments (1, 2, None, NoFlags) and identical
            // access-rights maps.
            AddParameter(TlvTag.SoftwareIdCpu3, group, 0, 0xFFFF, 0, 1, false);
            AddParameter(TlvTag.LibraryVersion, group, 0, 0xFFFF, 0, 1, false);

            // DistributionName takes a string default, and its AccessRights entry lists only
            // Patient, MedicalStaff and ServiceExtern, each with Read.
            AddParameter(TlvTag.DistributionName, group, "Default_SNR", false);
            AddParameter(TlvTag.PresetIrLoaded, group, true, false);
            // RemainingTime spans the full int range, from int.MinValue to int.MaxValue.
            AddParameter(TlvTag.RemainingTime, group, 0, int.MaxValue, int.MinValue, 1, false);
            // ActualStatusAccuData is Read for all five groups listed in its AccessRights entry.
            AddParameter(TlvTag.ActualStatusAccuData, group, ValuesActualStatusAccuData.Load, false);
            // The accu time uses 1970-01-01 as one of its bounds, while Timestamp uses 2000-01-01.
            AddParameter(TlvTag.ActualBatteryTimeStamp, group, new DateTime(2099, 12, 31, 23, 59, 59, 999), new DateTime(1970, 1, 1), false, false); // only read
            // SoftwareK3 passes 100, 254, 0, 1. Its DisplayInfo uses Percent, and its access map
            // lists only Patient and MedicalStaff, both with Read.
            AddParameter(TlvTag.SoftwareK3, group, 100, 254, 0, 1, false);
            

            // Now initialize relations between modes and parameters
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_NONE, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.InspirationPressure, 
                TlvTag.FreqBiphase,
                TlvTag.TidalVolume, 
                TlvTag.PressureSupport,
                TlvTag.ExpirationPressure, 
                TlvTag.RespirationFrequency, 
                TlvTag.InspirationTime, 
                TlvTag.ExpirationRatio,
                TlvTag.InspirationTimeMax,
                TlvTag.InspirationTimeMin,
                TlvTag.TInspBiphase,
                TlvTag.PressureSlopePattern, 
                TlvTag.FlowPattern, 
                TlvTag.TCease,
                TlvTag.TPlateau,
                TlvTag.InspirationTriggerIgnoreTime, 
                TlvTag.PTarget,
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure,
                TlvTag.SighMode,
                TlvTag.MaxPressureVolume,
                TlvTag.MinPressureVolume,
                TlvTag.PressSupport, 
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmVolumeInspirationMax,
                TlvTag.AlarmVolumeInspirationMin,
                TlvTag.AlarmVolumeExpirationMax,
                TlvTag.AlarmVolumeExpirationMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh,
                TlvTag.PeakPressureSigh
            });
            // Each list names the parameters that belong to a therapy mode. A tag listed here that
            // was not registered for the current flags is removed only in the care case below.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PCV, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.InspirationPressure, 
                TlvTag.ExpirationPressure, 
                TlvTag.RespirationFrequency, 
                TlvTag.InspirationTime, 
                TlvTag.ExpirationRatio,
                TlvTag.PressureSlopePattern, 
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure,
                TlvTag.SighMode,
                TlvTag.AlarmVolumeInspirationMax, 
                TlvTag.AlarmVolumeInspirationMin, 
                TlvTag.AlarmVolumeExpirationMax,
                TlvTag.AlarmVolumeExpirationMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh, 
                TlvTag.PeakPressureSigh
            });
            // Every one of the ten lists starts with TherapyMode and ends with the same eleven
            // tags, from AlarmMinuteVolumeMax through PeakPressureSigh. APCV is the PCV list plus
            // TCease, InspirationTriggerIgnoreTime, PTarget and AlarmRespirationFrequencyMax: 29
            // tags against 25. Each list is a fresh List<TlvTag>, unlike the shared value arrays,
            // so the removal pass below edits each one separately.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_APCV, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.InspirationPressure, 
                TlvTag.ExpirationPressure, 
                TlvTag.RespirationFrequency, 
                TlvTag.InspirationTime, 
                TlvTag.ExpirationRatio, 
                TlvTag.PressureSlopePattern, 
                TlvTag.TCease, 
                TlvTag.InspirationTriggerIgnoreTime,
                TlvTag.PTarget,
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure, 
                TlvTag.SighMode,
                TlvTag.AlarmRespirationFrequencyMax, 
                TlvTag.AlarmVolumeInspirationMax, 
                TlvTag.AlarmVolumeInspirationMin, 
                TlvTag.AlarmVolumeExpirationMax,
                TlvTag.AlarmVolumeExpirationMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh, 
                TlvTag.PeakPressureSigh
            });
            // PSV, the starting mode of TherapySet_2, is the APCV list plus InspirationTimeMax,
            // InspirationTimeMin, TInspBiphase, TPlateau and AlarmRespirationFrequencyMin, for 34
            // tags. It does not name PressureSupport.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSV, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.InspirationPressure,  
                TlvTag.ExpirationPressure, 
                TlvTag.RespirationFrequency, 
                TlvTag.InspirationTime, 
                TlvTag.ExpirationRatio, 
                TlvTag.InspirationTimeMax,
                TlvTag.InspirationTimeMin,
                TlvTag.TInspBiphase,
                TlvTag.PressureSlopePattern, 
                TlvTag.TCease,
                TlvTag.TPlateau,
                TlvTag.InspirationTriggerIgnoreTime,
                TlvTag.PTarget,
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure,
                TlvTag.SighMode,
                TlvTag.AlarmRespirationFrequencyMax, 
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmVolumeInspirationMax,
                TlvTag.AlarmVolumeInspirationMin,
                TlvTag.AlarmVolumeExpirationMax,
                TlvTag.AlarmVolumeExpirationMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh, 
                TlvTag.PeakPressureSigh
            });
            // PSVS is the PSV list without RespirationFrequency, InspirationTime, ExpirationRatio
            // and TInspBiphase, plus PressSupport, for 31 tags. PressSupport is registered only
            // when ChildVersion or SmartDeactivated is set.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSVS, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.InspirationPressure, 
                TlvTag.ExpirationPressure, 
                TlvTag.InspirationTimeMax,
                TlvTag.InspirationTimeMin,
                TlvTag.PressureSlopePattern, 
                TlvTag.TCease, 
                TlvTag.TPlateau,
                TlvTag.InspirationTriggerIgnoreTime,
                TlvTag.PTarget,
                TlvTag.SafetyVolume,
                TlvTag.SafetyVolumeAddPressure, 
                TlvTag.SighMode,
                TlvTag.PressSupport, 
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmVolumeInspirationMax,
                TlvTag.AlarmVolumeInspirationMin,
                TlvTag.AlarmVolumeExpirationMax,
                TlvTag.AlarmVolumeExpirationMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh, 
                TlvTag.PeakPressureSigh
            });
            // VCV has 21 tags. It uses TidalVolume, FlowPattern and the pressure-volume limits
            // instead of InspirationPressure and PressureSlopePattern. It names no
            // inspiration-volume, expiration-volume or frequency alarm, so the DualTube pass
            // leaves it unchanged.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_VCV, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.TidalVolume, 
                TlvTag.ExpirationPressure, 
                TlvTag.RespirationFrequency, 
                TlvTag.InspirationTime, 
                TlvTag.ExpirationRatio, 
                TlvTag.FlowPattern, 
                TlvTag.SighMode,
                TlvTag.MaxPressureVolume,
                TlvTag.MinPressureVolume,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh, 
                TlvTag.PeakPressureSigh
            });
            // AVCV is the VCV list plus TCease, InspirationTriggerIgnoreTime, PTarget and
            // AlarmRespirationFrequencyMax, the same four tags that turn PCV into APCV, for 25
            // tags.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_AVCV, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.TidalVolume, 
                TlvTag.ExpirationPressure, 
                TlvTag.RespirationFrequency, 
                TlvTag.InspirationTime, 
                TlvTag.ExpirationRatio, 
                TlvTag.FlowPattern, 
                TlvTag.TCease, 
                TlvTag.InspirationTriggerIgnoreTime,
                TlvTag.PTarget,
                TlvTag.SighMode,
                TlvTag.MaxPressureVolume,
                TlvTag.MinPressureVolume,
                TlvTag.AlarmRespirationFrequencyMax, 
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh, 
                TlvTag.PeakPressureSigh
            });
            // PSIMV, the starting mode of TherapySet_3, has 31 tags. It names PressureSupport
            // alongside InspirationPressure, but it does not name SafetyVolume,
            // SafetyVolumeAddPressure or AlarmRespirationFrequencyMin.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSIMV, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.InspirationPressure, 
                TlvTag.PressureSupport,
                TlvTag.ExpirationPressure, 
                TlvTag.RespirationFrequency, 
                TlvTag.InspirationTime, 
                TlvTag.ExpirationRatio, 
                TlvTag.InspirationTimeMax,
                TlvTag.InspirationTimeMin,
                TlvTag.PressureSlopePattern, 
                TlvTag.TCease, 
                TlvTag.TPlateau,
                TlvTag.InspirationTriggerIgnoreTime,
                TlvTag.PTarget,
                TlvTag.SighMode,
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmVolumeInspirationMax,
                TlvTag.AlarmVolumeInspirationMin,
                TlvTag.AlarmVolumeExpirationMax,
                TlvTag.AlarmVolumeExpirationMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh, 
                TlvTag.PeakPressureSigh
            });
            // VSIMV has 30 tags. Apart from NONE, it is the only list naming both TidalVolume and
            // PressureSlopePattern. Like VCV and AVCV, it names no inspiration-volume or
            // expiration-volume alarm.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_VSIMV, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.TidalVolume, 
                TlvTag.PressureSupport,
                TlvTag.ExpirationPressure, 
                TlvTag.RespirationFrequency, 
                TlvTag.InspirationTime, 
                TlvTag.ExpirationRatio, 
                TlvTag.InspirationTimeMax,
                TlvTag.InspirationTimeMin,
                TlvTag.PressureSlopePattern, 
                TlvTag.FlowPattern, 
                TlvTag.TCease, 
                TlvTag.TPlateau,
                TlvTag.InspirationTriggerIgnoreTime,
                TlvTag.PTarget,
                TlvTag.SighMode,
                TlvTag.MaxPressureVolume,
                TlvTag.MinPressureVolume,
                TlvTag.AlarmRespirationFrequencyMax, 
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh, 
                TlvTag.PeakPressureSigh
            });
            // CPAP_S_TH uses FreqBiphase and PressSupport instead of the inspiration pressure
            // settings.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_CPAP, new List<TlvTag> {
                TlvTag.TherapyMode, 
                TlvTag.FreqBiphase,
                TlvTag.PressSupport, 
                TlvTag.AlarmRespirationFrequencyMax,
                TlvTag.AlarmRespirationFrequencyMin,
                TlvTag.AlarmVolumeInspirationMax,
                TlvTag.AlarmVolumeInspirationMin,
                TlvTag.AlarmVolumeExpirationMax,
                TlvTag.AlarmVolumeExpirationMin,
                TlvTag.AlarmMinuteVolumeMax,
                TlvTag.AlarmMinuteVolumeMin,
                TlvTag.Pavg,
                TlvTag.AlarmFiO2Max,
                TlvTag.AlarmFiO2Min,
                TlvTag.AlarmSpO2Max,
                TlvTag.AlarmSpO2Min,
                TlvTag.AlarmHeartRateMax,
                TlvTag.AlarmHeartRateMin,
                TlvTag.RateSigh,
                TlvTag.PeakPressureSigh
            });

            // thresholds are only defined for hospital devices
            if (((DeviceIdentity.SetupFlagsCaratPro)setupFlags).HasFlag(DeviceIdentity.SetupFlagsCaratPro.DualTube))
            {
                // This runs after all the mode lists are built, so every list is covered.
                // List.Remove returns false without error when a tag is absent, so lists that
                // never named the thresholds are unaffected.
                foreach (List<TlvTag> param in MapModeToParameter.Values)
                {
                    // Worked case with DualTube set: PCV goes from 25 to 23 tags and NONE from 41
                    // to 39, while VCV, AVCV and VSIMV, which never named these tags, keep their
                    // counts. List.Remove drops only the first match, and no list above names
                    // either tag twice.
                    param.Remove(TlvTag.AlarmVolumeExpirationMax);
                    param.Remove(TlvTag.AlarmVolumeExpirationMin);
                }
            }

            // Units, minimum and display configurations for devices settings
            DisplayInfos.Add(TlvTag.InspirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // A DisplayInfo holds a divisor, a number of decimals, a unit and display flags. For
            // example, 10 and 1 turn a raw value of 2000 into 200.0.
            DisplayInfos.Add(TlvTag.PressureSupport, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // RespirationFrequency uses Unit_BeatsPerMinute, like the respiration-frequency and
            // heart-rate alarms. Those alarms additionally OR Display.Alarm into their flags.
            DisplayInfos.Add(TlvTag.RespirationFrequency, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Bargraph));
            // ExpirationPressure gets exactly the same arguments as InspirationPressure and
            // PressureSupport.
            DisplayInfos.Add(TlvTag.ExpirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // InspirationTime, InspirationTriggerIgnoreTime, InspirationTimeMax and
            // InspirationTimeMin all get (100, 1, Unit_Second, Bargraph).
            DisplayInfos.Add(TlvTag.InspirationTime, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // The I2EConversion ratio is shown with 2 decimals and no unit, using the
            // I2Econversion display flag.
            DisplayInfos.Add(TlvTag.ExpirationRatio, new DisplayInfo(1, 2, ValuesParameterUnit.None, Display.Bargraph | Display.I2Econversion));
            // Every CentiMeterH2O entry in this file pairs 10 and 1 with Display.PressureValue,
            // from SafetyVolumeAddPressure and the pressure-volume limits through to the plot
            // pressure axes.
            DisplayInfos.Add(TlvTag.SafetyVolumeAddPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // Alarm entries combine flags with bitwise OR, here Display.Alarm together with
            // Display.Bargraph.
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMax, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
            // Raw values are divided by 10 and shown with 2 decimals in litres.
            DisplayInfos.Add(TlvTag.TidalVolume, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter, Display.Bargraph | Display.VolumeValue));
            // Every Unit_Liter entry for the per-set tags uses 10 and 2 with VolumeValue. The plot
            // volume limits further down use the same unit with 100 and 1.
            DisplayInfos.Add(TlvTag.SafetyVolume, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter, Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.InspirationTriggerIgnoreTime, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.MaxPressureVolume, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.MinPressureVolume, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmVolumeInspirationMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmVolumeInspirationMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            // These two expiration-volume entries are added for every flag combination, while the
            // matching parameters exist only under SingleTube.
            DisplayInfos.Add(TlvTag.AlarmVolumeExpirationMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmVolumeExpirationMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_Liter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.InspirationTimeMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.InspirationTimeMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // The FiO2 and SpO2 alarms share (1, 0, Percent, Alarm | Bargraph).
            DisplayInfos.Add(TlvTag.AlarmFiO2Max, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmFiO2Min, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmSpO2Max, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmSpO2Min, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmHeartRateMax, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmHeartRateMin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
            // FreqBiphase gets the pressure arguments (10, 1, CentiMeterH2O), while TInspBiphase
            // uses Unit_Second with 1 and 0.
            DisplayInfos.Add(TlvTag.FreqBiphase, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.TInspBiphase, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // TPlateau is shown in Percent with 1 and 0 and the Bargraph flag only.
            DisplayInfos.Add(TlvTag.TPlateau, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Bargraph));
            // RateSigh and PeakPressureSigh are the only CentiMeterH2O entries that also carry
            // Display.Alarm.
            DisplayInfos.Add(TlvTag.RateSigh, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.PeakPressureSigh, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Alarm | Display.Bargraph | Display.PressureValue));
            // PressSupport and Pavg get entries for every flag combination, and both carry
            // Display.Alarm. PressSupport uses Unit_Second and Pavg uses MilliSecond.
            DisplayInfos.Add(TlvTag.PressSupport, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.Pavg, new DisplayInfo(1, 0, ValuesParameterUnit.MilliSecond, Display.Alarm | Display.Bargraph));

            // Entries with Display.NoFlags carry only a unit and scaling, with no bargraph or
            // alarm display.
            DisplayInfos.Add(TlvTag.VentilatedMinutes, new DisplayInfo(1, 0, ValuesParameterUnit.None, Display.NoFlags));
            // NumberOfTherapySet, like VentilatedMinutes and SettingIndex, has no unit and uses 1
            // and 0.
            DisplayInfos.Add(TlvTag.NumberOfTherapySet, new DisplayInfo(1, 0, ValuesParameterUnit.None, Display.NoFlags));

            DisplayInfos.Add(TlvTag.ScreenChangeTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
            // The four brightness tags share (1, 0, Percent, NoFlags).
            DisplayInfos.Add(TlvTag.BrightnessDisplay, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));
            DisplayInfos.Add(TlvTag.DisplayBrightnessAmbientLightPercentage, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));
            DisplayInfos.Add(TlvTag.MainBarBrightnessPercentage, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));
            DisplayInfos.Add(TlvTag.MainBarBrightnessAmbientLightPercentage, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));
            // Divisor 1000: a raw value of 20000 is shown as 20 seconds.
            DisplayInfos.Add(TlvTag.PollingTimeDataExchange, new DisplayInfo(1000, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
            // The plot pressure limits use Display.PressureValue without Bargraph, unlike the
            // per-set pressure entries.
            DisplayInfos.Add(TlvTag.TimePlotPressureLimitMax, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.PressureValue));
            DisplayInfos.Add(TlvTag.TimePlotPressureLimitMin, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.PressureValue));
            // Both flow-limit pairs, for the time plot and the XY plot, use 1000 and 0 with
            // MilliSecond and Display.NoFlags.
            DisplayInfos.Add(TlvTag.TimePlotFlowLimitMax, new DisplayInfo(1000, 0, ValuesParameterUnit.MilliSecond, Display.NoFlags));
            DisplayInfos.Add(TlvTag.TimePlotFlowLimitMin, new DisplayInfo(1000, 0, ValuesParameterUnit.MilliSecond, Display.NoFlags));
            // The time-plot volume limits use 100 and 1 with Unit_Liter and VolumeValue.
            DisplayInfos.Add(TlvTag.TimePlotVolumeLimitMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Liter, Display.VolumeValue));
            DisplayInfos.Add(TlvTag.TimePlotVolumeLimitMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Liter, Display.VolumeValue));
            // The FiO2 axis limits use Percent with 1 and 0.
            DisplayInfos.Add(TlvTag.TimePlotFiO2LimitMax, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));
            DisplayInfos.Add(TlvTag.TimePlotFiO2LimitMin, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));
            // Each XY limit entry matches its time-plot counterpart argument for argument.
            DisplayInfos.Add(TlvTag.XYPlotPressureLimitMax, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.PressureValue));
            DisplayInfos.Add(TlvTag.XYPlotPressureLimitMin, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.PressureValue));
            DisplayInfos.Add(TlvTag.XYPlotFlowLimitMax, new DisplayInfo(1000, 0, ValuesParameterUnit.MilliSecond, Display.NoFlags));
            DisplayInfos.Add(TlvTag.XYPlotFlowLimitMin, new DisplayInfo(1000, 0, ValuesParameterUnit.MilliSecond, Display.NoFlags));
            DisplayInfos.Add(TlvTag.XYPlotVolumeLimitMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Liter, Display.VolumeValue));
            DisplayInfos.Add(TlvTag.XYPlotVolumeLimitMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Liter, Display.VolumeValue));
            // SettingIndex has no unit and uses 1 and 0.
            DisplayInfos.Add(TlvTag.SettingIndex, new DisplayInfo(1, 0, ValuesParameterUnit.None, Display.NoFlags));
            // Divisor 3600: a raw value of 7200 is shown as 2 hours.
            DisplayInfos.Add(TlvTag.CounterTherapy, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            // All six counter tags share (3600, 0, Unit_Hour, NoFlags), CounterTurbine included.
            DisplayInfos.Add(TlvTag.CounterTherapyService, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterTherapyFix, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterOperation, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterOperationFix, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterTurbine, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            // The article number is shown with 3 decimals and a divisor of 1.
            DisplayInfos.Add(TlvTag.ArticleNumber, new DisplayInfo(1, 3, ValuesParameterUnit.None, Display.NoFlags));
            // SoftwareIdCpu2, SoftwareIdCpu3 and LibraryVersion all use 1 and 2 with no unit.
            DisplayInfos.Add(TlvTag.SoftwareIdCpu2, new DisplayInfo(1, 2, ValuesParameterUnit.None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.SoftwareIdCpu3, new DisplayInfo(1, 2, ValuesParameterUnit.None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.LibraryVersion, new DisplayInfo(1, 2, ValuesParameterUnit.None, Display.NoFlags));
            // SoftwareK3 uses Percent with 1 and 0.
            DisplayInfos.Add(TlvTag.SoftwareK3, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));

            // Access rights definitions for settings
            AccessRights[TlvTag.VentilatedMinutes] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
            };
            // SwVersion is readable only by ParaUserGroupCustomerService. All other listed groups
            // have no access.
            AccessRights[TlvTag.SwVersion] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Read}
            };
            // Only the nurse and maintenance groups are listed for this tag, and both have no
            // access.
            AccessRights[TlvTag.AlarmButtonHandling] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
            };
            // For Volume, maintenance has read-write access, while the other privileged groups
            // have write only.
            AccessRights[TlvTag.CounterTherapy] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Write},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Write},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Write}
            };

            // Each inner map is built with a collection initializer, which calls Add once per
            // group, so listing a group twice in one map would throw ArgumentException.
            // CounterTherapyService, CounterOperation and CounterTurbine all get this same map.
            AccessRights[TlvTag.CounterTherapyService] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Write},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Write},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Write},
            };

            // The two Fix counters share one map: the first three groups are Invisible,
            // ServiceIntern has Read and Developer has Write.
            AccessRights[TlvTag.CounterTherapyFix] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Write},
            };

            AccessRights[TlvTag.CounterOperation] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Write},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Write},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Write},
            };

            AccessRights[TlvTag.CounterOperationFix] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Write},
            };

            AccessRights[TlvTag.CounterTurbine] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Write},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Write},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Write},
            };

            // DeviceID is Invisible only for Patient; the other four listed groups have Read.
            AccessRights[TlvTag.DeviceID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
            };

            // SoftwareNameOld and ArticleNumber have identical maps: Invisible for Patient and
            // MedicalStaff, Read for ServiceExtern, ServiceIntern and Developer.
            AccessRights[TlvTag.SoftwareNameOld] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
            };

            // SerialNumber is Read for all five listed groups, the same map that
            // ActualStatusAccuData gets.
            AccessRights[TlvTag.SerialNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Read}
            };

            AccessRights[TlvTag.ArticleNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Read}
            };

            // ArticleNumberAccuBox is visible only to ServiceIntern and Developer, both with Read.
            AccessRights[TlvTag.ArticleNumberAccuBox] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Read}
            };

            // The maps for SoftwareIdCpu2, SoftwareIdCpu3 and LibraryVersion list four groups and
            // leave out Developer.
            AccessRights[TlvTag.SoftwareIdCpu2] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            };

            AccessRights[TlvTag.SoftwareIdCpu3] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            };

            AccessRights[TlvTag.LibraryVersion] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
            };

            // DistributionName lists three groups, all with Read.
            AccessRights[TlvTag.DistributionName] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
            };

            // No group is given any access to PresetIrLoaded.
            AccessRights[TlvTag.PresetIrLoaded] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Invisible},
            };

            AccessRights[TlvTag.ActualStatusAccuData] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
            };

            // ActualBatteryTimeStamp and SoftwareK3 list only Patient and MedicalStaff, both with
            // Read.
            AccessRights[TlvTag.ActualBatteryTimeStamp] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
            };

            AccessRights[TlvTag.SoftwareK3] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
            {
                {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
            };

            // Length per operation-type
            OperationLengths.Add(Operation.Dependency, 2);          // Parameter/Device specific   // +variable (e.g. string) length
            // Thirteen Operation keys get a length here: 1 for Execute and ResetLimit; 2 for
            // Dependency, Jump and ForceStep; 3 for OffsetReference, ScaleReference and
            // IsReference; 4 for IsMode and both switch checks; 5 for ProcessRelation and
            // InvertReference. Repeating a key with Add would throw.
            OperationLengths.Add(Operation.Execute, 1);        // Parameter/Device specific   // -----     =  0 + 0xxx Bytes
            OperationLengths.Add(Operation.ResetLimit, 1);                                       // -----     =  0 + 0xxx Bytes
            OperationLengths.Add(Operation.Jump, 2);          // Parameter/Device specific   // +variable (e.g. string) length
            OperationLengths.Add(Operation.ProcessRelation, 5);  // HDR + ((5 + 0xxx Bytes)+ HDR + (DATA + 0xxx Bytes)) 
            OperationLengths.Add(Operation.OffsetReference, 3);  // HDR + ((3 + 0xxx Bytes)+ HDR + (DATA + 0xxx Bytes)) 
            OperationLengths.Add(Operation.ScaleReference, 3);     // HDR + ((3 + 0xxx Bytes)+ HDR + (DATA + 0xxx Bytes)) 
            OperationLengths.Add(Operation.InvertReference, 5);     // HDR + ((5 + 0xxx Bytes)+ HDR + (DATA + 0xxx Bytes)) 
            OperationLengths.Add(Operation.ForceStep, 2);    // HDR + 0xxx Bytes                                          = 4   + 0xxx Bytes
            OperationLengths.Add(Operation.IsReference, 3);           // +additional 3 bytes(ErrorCode, ErrorCause, AccessRights)  = 5
            OperationLengths.Add(Operation.IsMode, 4);     // HDR + (Attention-Word)                                    = 6
            OperationLengths.Add(Operation.IsSwitchInactive, 4);    // HDR + ((49 + 2 * K * ENUM) + HDR + (31 + 0xxx Bytes))     = 88  + (2 * K * ENUM) + 0xxx Bytes
            OperationLengths.Add(Operation.IsSwitchActive, 4);   // (Attention-Word) + HDR + 0xxx Bytes                       = 6   + 0xxx Bytes

            // Each byte table is passed through as it is. These two tags are registered with empty
            // tables, and a tag may have only one entry, since Dictionary.Add throws on a
            // duplicate.
            Dependencies.Add(TlvTag.InspirationTime, new byte[] { });
            Dependencies.Add(TlvTag.ExpirationRatio, new byte[] { });
            // Dependency tables are raw byte sequences linking this setting to other settings.
            // Their layout is defined by the code that reads them, so edit them only against that
            // format.
            Dependencies.Add(TlvTag.ExpirationPressure, new byte[] {
                0, 0, 10, 15, 0, 13, 4, 48, 0, 0, 0, 3, 42, 10, 0, 1, 24, 4, 50, 0, 0, 0, 3, 42,
                10, 16, 0, 40, 4, 48, 0, 0, 1, 4, 50, 0, 0, 0, 3, 42, 2, 1, 5, 212, 254, 1 });
            // Each new byte[] literal creates a separate array, so no two dependency tables share
            // storage, unlike the shared AllowedValues arrays.
            Dependencies.Add(TlvTag.SafetyVolumeAddPressure, new byte[] {
                0, 0, 10, 15, 0, 21, 11, 61, 0, 21, 4, 48, 0, 1, 3, 4, 48, 0, 0, 0, 1, 2, 1 });
            // The frequency Max and Min tables have the same length, 36 bytes each.
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMax, new byte[] {
                0, 1, 10, 40, 0, 21, 11, 82, 0, 34, 4, 82, 0, 0, 4, 4, 82, 0, 3, 0, 1,
                10, 150, 1, 34, 4, 53, 0, 0, 0, 5, 5, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMin, new byte[] {
                0, 0, 10, 40, 0, 21, 11, 80, 0, 34, 4, 80, 0, 0, 3, 4, 80, 0, 3, 0, 1,
                10, 4, 0, 34, 4, 53, 0, 0, 0, 5, 255, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.TidalVolume, new byte[] {
                0, 0, 10, 192, 1, 17, 4, 55, 0, 0, 0, 6, 220, 5, 8, 1, 1, 2, 1 });
            Dependencies.Add(TlvTag.SafetyVolume, new byte[] {
                0, 0, 10, 15, 0, 30, 4, 48, 0, 1, 3, 4, 63, 0, 2, 3, 4, 48, 0, 0, 0, 9, 8, 30,
                4, 61, 0, 2, 0, 1, 2, 1 });
            // MinPressureVolume's table is 34 bytes, twice the 17 of MaxPressureVolume's. It
            // consists of two runs that each end with 1, 2, 1.
            Dependencies.Add(TlvTag.MaxPressureVolume, new byte[] {
                0, 1, 10, 192, 1, 15, 4, 49, 0, 0, 0, 5, 44, 1, 1, 2, 1 });
            Dependencies.Add(TlvTag.MinPressureVolume, new byte[] {
                0, 0, 10, 192, 1, 15, 4, 51, 0, 0, 0, 5, 156, 255, 1, 2, 1,
                0, 1, 10, 192, 1, 32, 4, 49, 0, 0, 0, 5, 200, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.InspirationTriggerIgnoreTime, new byte[] {
                0, 0, 10, 150, 1, 47, 4, 53, 0, 0, 0, 10, 4, 0, 26, 12, 55, 0, 26, 7, 0, 125, 0, 0,
                3, 44, 7, 96, 234, 0, 0, 4, 0, 0, 0, 3, 4, 55, 0, 0, 0, 6, 32, 3, 8, 1, 1, 2, 1 });
            // The inspiration-volume and expiration-volume Max tables are 38 bytes each and
            // identical except that 73 in one appears as 75 in the other, twice. The Min pair
            // likewise differs only where one has 72 and the other 74.
            Dependencies.Add(TlvTag.AlarmVolumeInspirationMax, new byte[] {
                0, 1, 10, 63, 0, 36, 10, 15, 0, 23, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 50, 0, 1,
                11, 73, 1, 36, 4, 73, 1, 0, 0, 5, 100, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmVolumeInspirationMin, new byte[] {
                0, 0, 10, 63, 0, 36, 10, 15, 0, 23, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 206, 255, 1,
                11, 72, 1, 36, 4, 72, 1, 0, 0, 5, 156, 255, 1, 2, 1 });
            // This table and the following one are added whether or not SingleTube registered the
            // matching parameters.
            Dependencies.Add(TlvTag.AlarmVolumeExpirationMax, new byte[] {
                0, 1, 10, 63, 0, 36, 10, 15, 0, 23, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 50, 0, 1,
                11, 75, 1, 36, 4, 75, 1, 0, 0, 5, 100, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmVolumeExpirationMin, new byte[] {
                0, 0, 10, 63, 0, 36, 10, 15, 0, 23, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 206, 255, 1,
                11, 74, 1, 36, 4, 74, 1, 0, 0, 5, 156, 255, 1, 2, 1 });
            // The two minute-volume tables are the longest here, at 57 bytes each. They differ
            // only in the second byte, in the 86 that Min replaces with 84 (twice), and in the
            // pair 100, 0 versus 156, 255.
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMax, new byte[] {
                0, 1, 10, 7, 0, 22, 11, 61, 0, 38, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 3, 51,
                10, 192, 1, 38, 4, 60, 0, 0, 5, 4, 53, 0, 0, 0, 3, 51,
                11, 86, 0, 49, 4, 86, 0, 0, 0, 3, 53, 2, 1, 8, 10, 5, 100, 0, 1 });
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMin, new byte[] {
                0, 0, 10, 7, 0, 22, 11, 61, 0, 38, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 3, 51,
                10, 192, 1, 38, 4, 60, 0, 0, 5, 4, 53, 0, 0, 0, 3, 51,
                11, 84, 0, 49, 4, 84, 0, 0, 0, 3, 53, 2, 1, 8, 10, 5, 156, 255, 1 });
            // The InspirationTimeMax table has 23 bytes and the InspirationTimeMin table 19, so
            // this Max/Min pair differs in length.
            Dependencies.Add(TlvTag.InspirationTimeMax, new byte[] {
                0, 1, 10, 28, 1, 21, 11, 58, 0, 21, 4, 58, 0, 0, 4, 4, 58, 0, 3, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.InspirationTimeMin, new byte[] {
                0, 0, 10, 28, 1, 17, 4, 57, 0, 0, 3, 4, 57, 0, 3, 0, 1, 2, 1 });
            // The FiO2, SpO2 and heart-rate tables are all 17 bytes long.
            Dependencies.Add(TlvTag.AlarmFiO2Max, new byte[] {
                0, 1, 11, 90, 0, 15, 4, 90, 0, 0, 0, 5, 10, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmFiO2Min, new byte[] {
                0, 0, 11, 88, 0, 15, 4, 88, 0, 0, 0, 5, 246, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmSpO2Max, new byte[] {
                0, 1, 11, 92, 0, 15, 4, 92, 0, 0, 0, 5, 1, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmSpO2Min, new byte[] {
                0, 0, 11, 1, 1, 15, 4, 1, 1, 0, 0, 5, 255, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmHeartRateMax, new byte[] {
                0, 1, 11, 5, 1, 15, 4, 5, 1, 0, 0, 5, 10, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmHeartRateMin, new byte[] {
                0, 0, 11, 3, 1, 15, 4, 3, 1, 0, 0, 5, 246, 255, 1, 2, 1 });

            // Settings
            Dependencies.Add(TlvTag.NumberOfTherapySet, new byte[]
            {
                0,1,4,97,0,0,0,1
            }); 
            // display configuration for time plot
            Dependencies.Add(TlvTag.TimePlot1YAxisCategory, new byte[] {
                0,1,4,161,0,0,2,4,162,0,0,0,9,9,19,5,109,0,1,2,1
            }); 
            // The three time-plot tables are 21 bytes each and identical apart from bytes 4 and 9.
            // Those two positions hold two of the numbers 160, 161 and 162, and each table leaves
            // out a different one.
            Dependencies.Add(TlvTag.TimePlot2YAxisCategory, new byte[] {
                0,1,4,160,0,0,2,4,162,0,0,0,9,9,19,5,109,0,1,2,1
            }); 
            Dependencies.Add(TlvTag.TimePlot3YAxisCategory, new byte[] {
                0,1,4,160,0,0,2,4,161,0,0,0,9,9,19,5,109,0,1,2,1
            }); 
            // The two percentile-plot tables differ only in the byte that refers to the other plot
            // type.
            Dependencies.Add(TlvTag.PecentilePlot1Type, new byte[] {
                0,1,4,31,0,0,0,9,9,17,5,255,127,5,13,0,1,2,1
            }); 
            // Both percentile tables, 19 bytes each, are registered whichever SingleTube branch
            // ran above.
            Dependencies.Add(TlvTag.PecentilePlot2Type, new byte[] {
                0,1,4,30,0,0,0,9,9,17,5,255,127,5,13,0,1,2,1
            }); 

            // The axis entries alternate between two leading forms, one for captions and divisions
            // and the other for offsets. The third byte steps by one per tag.
            Dependencies.Add(TlvTag.TimePlotPressureLimitMax, new byte[] {
                0,2,4,171,0,0,0,1
            });
            // Each of these fourteen axis tables is 8 bytes. Every Max tag has 2 as its second
            // byte and every Min tag 3. The fourth byte is 171 for TimePlotPressureLimitMax and
            // rises by one per tag, in registration order, to 184 for XYPlotVolumeLimitMax.
            Dependencies.Add(TlvTag.TimePlotPressureLimitMin, new byte[] {
                0,3,4,172,0,0,0,1
            });
            Dependencies.Add(TlvTag.TimePlotFlowLimitMax, new byte[] {
                0,2,4,173,0,0,0,1
            });
            Dependencies.Add(TlvTag.TimePlotFlowLimitMin, new byte[] {
                0,3,4,174,0,0,0,1
            });
            Dependencies.Add(TlvTag.TimePlotVolumeLimitMax, new byte[] {
                0,2,4,175,0,0,0,1
            });
            Dependencies.Add(TlvTag.TimePlotVolumeLimitMin, new byte[] {
                0,3,4,176,0,0,0,1
            });
            Dependencies.Add(TlvTag.TimePlotFiO2LimitMax, new byte[] {
                0,2,4,177,0,0,0,1
            });
            Dependencies.Add(TlvTag.TimePlotFiO2LimitMin, new byte[] {
                0,3,4,178,0,0,0,1
            });

            // The XY block continues the fourth-byte sequence at 179, with six tables for the six
            // XY limit parameters.
            Dependencies.Add(TlvTag.XYPlotPressureLimitMax, new byte[] {
                0,2,4,179,0,0,0,1
            });
            Dependencies.Add(TlvTag.XYPlotPressureLimitMin, new byte[] {
                0,3,4,180,0,0,0,1
            });
            Dependencies.Add(TlvTag.XYPlotFlowLimitMax, new byte[] {
                0,2,4,181,0,0,0,1
            });
            Dependencies.Add(TlvTag.XYPlotFlowLimitMin, new byte[] {
                0,3,4,182,0,0,0,1
            });
            Dependencies.Add(TlvTag.XYPlotVolumeLimitMax, new byte[] {
                0,2,4,183,0,0,0,1
            });
            // This table ends the run at 184. Each new axis tag needs its own Add, since a tag can
            // have only one Dependencies entry.
            Dependencies.Add(TlvTag.XYPlotVolumeLimitMin, new byte[] {
                0,3,4,184,0,0,0,1
            });
        }
    }
}
