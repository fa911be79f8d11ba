/*
 * Builds the whole parameter catalogue for one device type inside its constructor, starting from
 * an int of setup flags, and stores every result in collections inherited from BaseLookup. It
 * registers, in order: the enum type and accepted int values of each list-valued tag; one program
 * group plus device, user and external groups with their parameters; the tags listed under each
 * therapy mode; display scaling; per-user-group access rights; fixed operation lengths; and
 * dependency byte tables. Within this constructor the flags decide only two things. The first is
 * the allowed therapy modes, together with the default mode of each program group. The second is
 * the trailing argument and the access rights of SafetyVolume and SafetyVolumeAddPressure. Order
 * matters in two places: allowed-value arrays must exist before other tags reuse them, and before
 * the program loop walks the program list.
 */
#region --- Using ---

using System;
using System.Collections.Generic;

using DomainModel.ParameterModel.Parameter;
using ExchangeData.TLV;
using ExchangeData.Enums;
using ExchangeData.DeviceIdentity;

#endregion

namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>
    /// Parameter catalogue for one device family. Everything is built in the constructor from the
    /// device's setup flags, so two instances built from different flags can differ in allowed
    /// therapy modes, default mode and the visibility of two P_SENSE settings.
    /// </summary>
    internal class Trend32003 : BaseLookup
    {
        #region --- Constructor ---

        /// <summary>
        /// setupFlags is read as SetupFlagsTrend3 here and also passed to the base class unchanged.
        /// Each tag may be added only once per collection, because Dictionary.Add throws on a
        /// duplicate key.
        /// </summary>
        internal Trend32003(int setupFlags)
            : base(setupFlags)
        {
            // This variable is reused for every group. Inside the loop it holds the program set,
            // and afterwards it is reassigned to DeviceSet_1, UserSet_1 and ExternalSet. Each
            // AddParameter call therefore lands in whatever group this variable names at that
            // moment, and moving a call past one of those assignments moves the parameter into a
            // different group.
            ValuesSetName setname;
            // HasFlag tests that all bits of the given flag are present in this value. Extra bits
            // that belong to no tested flag therefore change none of the decisions made in this
            // constructor.
            SetupFlagsTrend3 flags = (SetupFlagsTrend3)setupFlags;

            // A tag needs both its enum type in AllowedValueTypes and its int list in
            // AllowedValues. The int lists are stored enum values cast to int, so renumbering one
            // of these enums changes what is accepted.
            AllowedValueTypes.Add(TlvTag.TherapyMode, typeof(ValuesTherapyMode));

            // Declared without a value, so C# definite assignment forces each branch of the chain
            // below to assign it, because the program loop reads it. In every branch the chosen
            // mode is the last entry of that branch's allowed list. For example, in the two-entry
            // list CPAP, APAP it is APAP.
            ValuesTherapyMode maxMode;

            // The checks run in this order and only the first match counts. If several mode flags
            // are set, CPAP wins over APAP, APAP over BILEVEL, and so on. A device with none of
            // these flags falls through to the full feature list at the end.
            if (flags.HasFlag(SetupFlagsTrend3.Trend3Cpap))
            {
                // maxMode later becomes the default THERAPY_MODE value in every program group. It
                // must therefore always be one of the values allowed by the same branch.
                maxMode = ValuesTherapyMode.TherapyMode_CPAP;
                // With Trend3Cpap set, the list holds CPAP alone. The mode lists registered later
                // for APAP and the bilevel modes are still added, but those modes are absent from
                // this device's allowed values.
                AllowedValues.Add(TlvTag.TherapyMode, new int[] { (int)ValuesTherapyMode.TherapyMode_CPAP });
            }
            else if (flags.HasFlag(SetupFlagsTrend3.Trend3AutoCpap))
            {
                //only APAP devices
                maxMode = ValuesTherapyMode.TherapyMode_APAP;
                // Reached only when Trend3Cpap is absent. CPAP stays selectable next to APAP, and
                // the mode lists of both values include CPAPPressure, so that tag is listed
                // whichever of the two a program uses.
                AllowedValues.Add(TlvTag.TherapyMode, new int[] { 
					(int)ValuesTherapyMode.TherapyMode_CPAP, 
					(int)ValuesTherapyMode.TherapyMode_APAP
				});
            }
            else if (flags.HasFlag(SetupFlagsTrend3.Trend3BilevelS))
            {
                // In the BILEVEL branch the highest allowed mode is BILEVEL_S, so maxMode is
                // BILEVEL_S and not BILEVEL_PLUS.
                maxMode = ValuesTherapyMode.TherapyMode_BILEVEL_S;
                // Only two entries. Unlike the Trend3BilevelSt branch, neither BILEVEL_T nor
                // BILEVEL_ST is accepted here, and APAP is left out as well.
                AllowedValues.Add(TlvTag.TherapyMode, new int[] { 
                    (int)ValuesTherapyMode.TherapyMode_CPAP, 
                    (int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
                });
            }
            else if (flags.HasFlag(SetupFlagsTrend3.Trend3BilevelSt))
            {
				//only BPAP devices
				maxMode = ValuesTherapyMode.TherapyMode_BILEVEL_ST;
                // Four entries. The last one, BILEVEL_ST, also becomes the program default. APAP
                // and AUTO_BILEVEL are not accepted on a device that reaches this branch.
                AllowedValues.Add(TlvTag.TherapyMode, new int[] {
					(int)ValuesTherapyMode.TherapyMode_CPAP,
					(int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
					(int)ValuesTherapyMode.TherapyMode_BILEVEL_T,
					(int)ValuesTherapyMode.TherapyMode_BILEVEL_ST });
            }
			else if (flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelS))
			{
				//only ASV devices
				maxMode = ValuesTherapyMode.TherapyMode_AUTO_BILEVEL;
				// The ASV-only list leaves out BILEVEL_T and BILEVEL_PLUS. The full feature list
				// below has them.
				AllowedValues.Add(TlvTag.TherapyMode, new int[] {
					(int)ValuesTherapyMode.TherapyMode_CPAP,
					(int)ValuesTherapyMode.TherapyMode_APAP,
					(int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
					(int)ValuesTherapyMode.TherapyMode_AUTO_BILEVEL });
			}
			else
            {
				//fullfeature device
				maxMode = ValuesTherapyMode.TherapyMode_AUTO_BILEVEL;
				// Six entries, exactly the union of the five lists above, used when none of the
				// tested flags is set. The chain never tests Trend3AutoBilevelSt, so that flag
				// plays no part in choosing this list. It is read only for the two safety-volume
				// parameters and their access rights.
				AllowedValues.Add(TlvTag.TherapyMode, new int[] { 
                    (int)ValuesTherapyMode.TherapyMode_CPAP, 
                    (int)ValuesTherapyMode.TherapyMode_APAP,
                    (int)ValuesTherapyMode.TherapyMode_BILEVEL_S,
                    (int)ValuesTherapyMode.TherapyMode_BILEVEL_T,
                    (int)ValuesTherapyMode.TherapyMode_BILEVEL_ST,
					(int)ValuesTherapyMode.TherapyMode_AUTO_BILEVEL
				});
            }

            // All four tags typed ValuesPressureEdge get PressureEdgeNormal as their program
            // default in the loop below. That value is the middle entry of the five listed here.
            AllowedValueTypes.Add(TlvTag.ApapPressureRisingEdge, typeof(ValuesPressureEdge));
            // This array is shared by three more slope tags, so it must be registered before they
            // look it up by key. Otherwise the indexer throws KeyNotFoundException.
            AllowedValues.Add(TlvTag.ApapPressureRisingEdge, new int[] { 
                (int)ValuesPressureEdge.PressureEdgeSteepest, 
                (int)ValuesPressureEdge.PressureEdgeSteepened,
                (int)ValuesPressureEdge.PressureEdgeNormal,
                (int)ValuesPressureEdge.PressureEdgeFlatest,
                (int)ValuesPressureEdge.PressureEdgeFlattened,
            });

            // In the mode lists, PressureEdgeInspiration appears under BILEVEL_S, BILEVEL_T,
            // BILEVEL_ST and AUTO_BILEVEL. These are the same four modes that list
            // ApapPressureRisingEdge, so the two edge settings appear together.
            AllowedValueTypes.Add(TlvTag.PressureEdgeInspiration, typeof(ValuesPressureEdge));
            // The array object from PRESSURE_EDGE_MIN is stored here itself, not a copy.
            // RISE_SLOPE, FALL_SLOPE and FILTER_GROWING_SLOPE share that one array, so changing
            // one of its elements changes all four tags. Give a tag its own array if its list has
            // to differ.
            AllowedValues.Add(TlvTag.PressureEdgeInspiration, AllowedValues[TlvTag.ApapPressureRisingEdge]);

            // Among the six mode lists other than TherapyMode_NONE, PressureEdgeExpiration is
            // listed only under APAP. In that mode it is the only tag drawing on this shared edge
            // list.
            AllowedValueTypes.Add(TlvTag.PressureEdgeExpiration, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.PressureEdgeExpiration, AllowedValues[TlvTag.ApapPressureRisingEdge]);

            // AutoBilevelPressureRisingEdge is listed under AUTO_BILEVEL and under the full
            // TherapyMode_NONE list only, next to AutoBilevelPressureMax and
            // AutoBilevelPressureMin, which are limited the same way.
            AllowedValueTypes.Add(TlvTag.AutoBilevelPressureRisingEdge, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.AutoBilevelPressureRisingEdge, AllowedValues[TlvTag.ApapPressureRisingEdge]);

            // AutoStartStopMode, AutoStartLevel and AutoStopDelay are listed under all six therapy
            // modes, so these settings accompany every mode a program can use. The program
            // default, StartStopAutomaticStart, is the first of the three values here.
            AllowedValueTypes.Add(TlvTag.AutoStartStopMode, typeof(ValuesStartStopAutomatic));
            AllowedValues.Add(TlvTag.AutoStartStopMode, new int[] { (int)ValuesStartStopAutomatic.StartStopAutomaticStart, (int)ValuesStartStopAutomatic.StartStopAutomaticStartStop, (int)ValuesStartStopAutomatic.StartStopAutomaticStop });

            // FlexLevelInspiration, FlexLevelExpiration and their two pressure limits are listed
            // only under the CPAP and APAP modes. Their program default, FlexLevelNormal, is the
            // third of the four levels.
            AllowedValueTypes.Add(TlvTag.FlexLevelInspiration, typeof(ValuesFlexLevel));
            AllowedValues.Add(TlvTag.FlexLevelInspiration, new int[] { (int)ValuesFlexLevel.FlexLevelOff, (int)ValuesFlexLevel.FlexLevelLow, (int)ValuesFlexLevel.FlexLevelNormal, (int)ValuesFlexLevel.FlexLevelHigh });

            AllowedValueTypes.Add(TlvTag.FlexLevelExpiration, typeof(ValuesFlexLevel));
            // E_SENSE_FLEX shares the P_SENSE_FLEX array object, so the two flex settings always
            // offer the same levels.
            AllowedValues.Add(TlvTag.FlexLevelExpiration, AllowedValues[TlvTag.FlexLevelInspiration]);

            // Three levels. The program default StartLevel_Mid is the middle one.
            AllowedValueTypes.Add(TlvTag.AutoStartLevel, typeof(ValuesAutoStartLevel));
            AllowedValues.Add(TlvTag.AutoStartLevel, new int[] { (int)ValuesAutoStartLevel.StartLevel_Low, (int)ValuesAutoStartLevel.StartLevel_Mid, (int)ValuesAutoStartLevel.StartLevel_High });

            // ObstructionDetectSensitivity is listed only under APAP and AUTO_BILEVEL. Its program
            // default is the middle value, ObstructionDetectSensitivity_Mid.
            AllowedValueTypes.Add(TlvTag.ObstructionDetectSensitivity, typeof(ValuesObstructionDetectSensitivity));
            AllowedValues.Add(TlvTag.ObstructionDetectSensitivity, new int[] { (int)ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_Low, (int)ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_Mid, (int)ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_High });

            // ValuesSetName is also the type of the group keys passed to Groups.Add. The same enum
            // therefore serves both as a parameter value here and as the identity of each group.
            AllowedValueTypes.Add(TlvTag.ActivTherapyParameterSet, typeof(ValuesSetName));
            // The program loop below walks this list, so it must be filled before the loop. With
            // only PROG_1 the loop runs once. Each value added here creates one more program group
            // with its own full set of therapy parameters.
            AllowedValues.Add(TlvTag.ActivTherapyParameterSet, new int[] { (int)ValuesSetName.TherapySet_1 });

            // The UserSet_1 group below gives UserMode the default User_Patient, the first of
            // these two values. User_Service is the only alternative.
            AllowedValueTypes.Add(TlvTag.UserMode, typeof(ValuesUserMode));
            // APP_MODE allows only these two user modes, and Home_Care is the default set in the
            // device settings group.
            AllowedValues.Add(TlvTag.UserMode, new int[] { (int)ValuesUserMode.User_Patient, (int)ValuesUserMode.User_Service });

            // Three pressure units. PressureUnit_mBar, the first, is the UserSet_1 default. The
            // pressure DisplayInfo entries further down all name Unit_HektoPascal as their unit.
            AllowedValueTypes.Add(TlvTag.PressureUnit, typeof(ValuesPressureUnit));
            AllowedValues.Add(TlvTag.PressureUnit, new int[] { (int)ValuesPressureUnit.PressureUnit_mBar, (int)ValuesPressureUnit.PressureUnit_cmH2O, (int)ValuesPressureUnit.PressureUnit_hPa });

            // Two volume units, with VolumeUnit_ml as the UserSet_1 default. The volume
            // DisplayInfo entries further down name Unit_MilliLiter.
            AllowedValueTypes.Add(TlvTag.VolumeUnit, typeof(ValuesVolumeUnit));
            AllowedValues.Add(TlvTag.VolumeUnit, new int[] { (int)ValuesVolumeUnit.VolumeUnit_ml, (int)ValuesVolumeUnit.VolumeUnit_l });

            // Six values for six boxes. The UserSet_1 defaults give each box a different value, so
            // together the six defaults use every entry of this list exactly once.
            AllowedValueTypes.Add(TlvTag.Measurebox1, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox1, new int[] { 
                (int)ValuesMeasureBox.MeasureBoxNoData, 
                (int)ValuesMeasureBox.MeasureBoxPressureMin, 
                (int)ValuesMeasureBox.MeasureBoxPressureMAP, 
                (int)ValuesMeasureBox.MeasureBoxLeakage, 
                (int)ValuesMeasureBox.MeasureBoxFrequency,
				(int)ValuesMeasureBox.MeasureBoxPressureAtMask});

            AllowedValueTypes.Add(TlvTag.Measurebox2, typeof(ValuesMeasureBox));
            // The six measure boxes share one array. Each box offers the same choices, including
            // None, and the defaults in the device settings group must come from this list.
            AllowedValues.Add(TlvTag.Measurebox2, AllowedValues[TlvTag.Measurebox1]);

            AllowedValueTypes.Add(TlvTag.Measurebox3, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox3, AllowedValues[TlvTag.Measurebox1]);

            AllowedValueTypes.Add(TlvTag.Measurebox4, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox4, AllowedValues[TlvTag.Measurebox1]);

            AllowedValueTypes.Add(TlvTag.Measurebox5, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox5, AllowedValues[TlvTag.Measurebox1]);

            AllowedValueTypes.Add(TlvTag.Measurebox6, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox6, AllowedValues[TlvTag.Measurebox1]);

            // Two screen modes. StandbyScreen_ON, the first, is the UserSet_1 default.
            AllowedValueTypes.Add(TlvTag.SpecialScreenMode, typeof(ValuesSpecialScreenMode));
            AllowedValues.Add(TlvTag.SpecialScreenMode, new int[] { (int)ValuesSpecialScreenMode.StandbyScreen_ON, (int)ValuesSpecialScreenMode.NightScreen_ON_with_Measurements });

            // The entries are written as Type2, Type1, Type3 rather than in the order of their
            // names. The UserSet_1 default, MaskLeakageType1, is the second entry.
            AllowedValueTypes.Add(TlvTag.MaskLeakageType, typeof(ValuesMaskLeakageType));
            AllowedValues.Add(TlvTag.MaskLeakageType, new int[] { (int)ValuesMaskLeakageType.MaskLeakageType2, (int)ValuesMaskLeakageType.MaskLeakageType1, (int)ValuesMaskLeakageType.MaskLeakageType3 });

            // Eight languages. The UserSet_1 default, ValuesLanguageId.English, is the third entry
            // of the list.
            AllowedValueTypes.Add(TlvTag.ActivLanguageID, typeof(ValuesLanguageId));
            // The LANGUAGE default, Eng_US, is set in the device settings group and must stay in
            // this list.
            AllowedValues.Add(TlvTag.ActivLanguageID, new int[] { (int)ValuesLanguageId.German, (int)ValuesLanguageId.Greek, (int)ValuesLanguageId.English, (int)ValuesLanguageId.Italian, (int)ValuesLanguageId.Polish, (int)ValuesLanguageId.Spanish, (int)ValuesLanguageId.Turkish, (int)ValuesLanguageId.Chinese });

            // Three date orders. VDF_DayMonthYear, the first, is the UserSet_1 default.
            AllowedValueTypes.Add(TlvTag.DateFormat, typeof(ValuesDateFormat));
            AllowedValues.Add(TlvTag.DateFormat, new int[] { (int)ValuesDateFormat.VDF_DayMonthYear, (int)ValuesDateFormat.VDF_MonthDayYear, (int)ValuesDateFormat.VDF_YearMonthDay });

            // Three delimiters. VDD_Dot, the first, is the UserSet_1 default.
            AllowedValueTypes.Add(TlvTag.DateDelimiter, typeof(ValuesDateDelimiter));
            AllowedValues.Add(TlvTag.DateDelimiter, new int[] { (int)ValuesDateDelimiter.VDD_Dot, (int)ValuesDateDelimiter.VDD_Dash, (int)ValuesDateDelimiter.VDD_Slash });

            // Each program value is cast straight to ValuesSetName and used as a group key. The
            // PROGNO list must therefore hold only values that are valid set names.
            foreach (int prog in AllowedValues[TlvTag.ActivTherapyParameterSet])
            {
                // Reverses the (int) cast used when the program list was filled. With the single
                // stored value the loop runs once and setname becomes ValuesSetName.TherapySet_1.
                setname = (ValuesSetName)prog;
                // The group is registered before its parameters are added under that set name.
                Groups.Add(setname);

                // Default mode per program is maxMode, the highest mode the current flags allow.
                AddParameter(TlvTag.TherapyMode, setname, maxMode, false);
                // The InspirationPressure DisplayInfo below uses divisor 10 and one decimal, so
                // the raw numbers 1000, 2500, 700 and 50 here come out as 100.0, 250.0, 70.0 and
                // 5.0 hPa. InspirationPressure and ExpirationPressure are listed under BILEVEL_S,
                // BILEVEL_T, BILEVEL_ST and AUTO_BILEVEL, never under CPAP or APAP.
                AddParameter(TlvTag.InspirationPressure, setname, 1000, 2500, 700, 50, false);
                // With the same divisor 10, the numbers 600, 2000, 400 and 50 give 60.0, 200.0,
                // 40.0 and 5.0 hPa. CPAPPressure is listed only under the CPAP and APAP modes.
                AddParameter(TlvTag.CPAPPressure, setname, 600, 2000, 400, 50, false);
                // Uses the same four numbers as CPAPPressure. It is one of the tags given a
                // non-empty dependency array further down.
                AddParameter(TlvTag.ExpirationPressure, setname, 600, 2000, 400, 50, false);
                // The RespirationFrequency DisplayInfo has divisor 1, so 12, 30 and 4 appear
                // unchanged with Unit_BeatsPerMinute. The tag is listed only under BILEVEL_T and
                // BILEVEL_ST.
                AddParameter(TlvTag.RespirationFrequency, setname, 12, 30, 4, 1, false);
                // Passes a SwitchType before the trailing flag, unlike the plain four-number
                // calls. With its DisplayInfo divisor of 100, 2000 becomes 20.0 s. Its dependency
                // array further down is empty. Listed only under BILEVEL_T and BILEVEL_ST.
                AddParameter(TlvTag.InspirationTriggerSensitivity, setname, 2000, 8000, 400, 100, SwitchType.AutoSwitch, false);
                // This is the only therapy entry here whose range reaches below zero. Its display
                // entry also carries I2Econversion.
                AddParameter(TlvTag.ExpirationTriggerPercentage, setname, -50, 300, -300, 5, SwitchType.AutoSwitch, false);
                // With divisor 100, the numbers 4000, 10000, 1000 and 100 map to 40.0, 100.0, 10.0
                // and 1.0 seconds. Both inspiration-time limits are listed under BILEVEL_S,
                // BILEVEL_ST and AUTO_BILEVEL but not under BILEVEL_T.
                AddParameter(TlvTag.InspirationTimeMax, setname, 4000, 10000, 1000, 100, false);
                // With divisor 100, the numbers 400, 5000, 400 and 100 map to 4.0, 50.0, 4.0 and
                // 1.0 seconds. This limit carries SwitchType.OffSwitch, while InspirationTimeMax
                // above passes no SwitchType.
                AddParameter(TlvTag.InspirationTimeMin, setname, 400, 5000, 400, 100, SwitchType.OffSwitch, false);
                // ApnoeWaitTime is listed under BILEVEL_ST and no other selectable mode. Its
                // DisplayInfo counts whole seconds with divisor 1.
                AddParameter(TlvTag.ApnoeWaitTime, setname, 10, 60, 0, 1, false);
                // Enum overload: only a default is passed, so the choices come from the five-value
                // AllowedValues array registered above, which contains PressureEdgeNormal.
                AddParameter(TlvTag.ApapPressureRisingEdge, setname, ValuesPressureEdge.PressureEdgeNormal, false);
                AddParameter(TlvTag.PressureEdgeInspiration, setname, ValuesPressureEdge.PressureEdgeNormal, false);
                // Bool parameters take a default plus the trailing flag and no numeric range.
                AddParameter(TlvTag.InspirationTriggerOn, setname, false, false);
                // Carries SwitchType.AutoSwitch but has no DisplayInfo entry below. Listed under
                // BILEVEL_S, BILEVEL_T, BILEVEL_ST and AUTO_BILEVEL.
                AddParameter(TlvTag.PRESSURE_RISE_TIME_DELAY, setname, 3, 10, 1, 1, SwitchType.AutoSwitch, false);
                // Its DisplayInfo gives Unit_Percent with divisor 1, so 50, 90 and 10 stay whole
                // percentages. Listed under BILEVEL_S, BILEVEL_ST and AUTO_BILEVEL, not under
                // BILEVEL_T.
                AddParameter(TlvTag.PRESSURE_RISE_TIME_ADAPT, setname, 50, 90, 10, 1, false);
                // The last argument is the negation of SHOW_ASV_PARAS. The access rights for this
                // tag further down switch on the same flag, so keep both in step when the flag
                // logic changes.
                AddParameter(TlvTag.SafetyVolume, setname, 100, 1500, 200, 100, SwitchType.OffSwitch, !flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt));
                // Tied to SHOW_ASV_PARAS in the same way as P_SENSE_MAXIMUM_DURATION above. See
                // the matching access-rights entry.
                AddParameter(TlvTag.SafetyVolumeAddPressure, setname, 500, 1000, 100, 50, !flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt));
                // Softstart time and softstart pressure are listed under all six modes. The time
                // uses whole minutes with divisor 1, so 0, 60 and 1 stay as written.
                AddParameter(TlvTag.StartSoftstartTime, setname, 0, 60, 1, 1, SwitchType.OffSwitch, false);
                // With divisor 10, the numbers 400, 2000, 400 and 50 map to 40.0, 200.0, 40.0 and
                // 5.0 hPa. This is the only softstart tag with its own dependency array further
                // down.
                AddParameter(TlvTag.StartSoftstartPressure, setname, 400, 2000, 400, 50, false);
                // Listed under all six modes. Its DisplayInfo shows whole seconds with divisor 1,
                // so 90 stays 90.
                AddParameter(TlvTag.E_SENSE_STOP_TIMEOUT, setname, 0, 90, 5, 5, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AutoStartStopMode, setname, ValuesStartStopAutomatic.StartStopAutomaticStart, false);
                AddParameter(TlvTag.AutoStopDelay, setname, 5, 10, 1, 1, false);
                AddParameter(TlvTag.AutoStartLevel, setname, ValuesAutoStartLevel.StartLevel_Mid, false);
                // EPR_ENABLE is listed under BILEVEL_S and under no other mode except the full
                // TherapyMode_NONE list. It has no DisplayInfo entry.
                AddParameter(TlvTag.EPR_ENABLE, setname, false, false);
                // ApapPressureMax and ApapPressureMin are listed only under APAP, and each has a
                // dependency array below. With divisor 10, the 1000 and 2000 here are 100.0 and
                // 200.0 hPa.
                AddParameter(TlvTag.ApapPressureMax, setname, 1000, 2000, 400, 50, false);
                // Shares 2000, 400 and 50 with ApapPressureMax and differs only in the first
                // number, 400 instead of 1000.
                AddParameter(TlvTag.ApapPressureMin, setname, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.PressureEdgeExpiration, setname, ValuesPressureEdge.PressureEdgeNormal, false);
                // Listed only under AUTO_BILEVEL, as is AutoBilevelPressureMin. With divisor 10,
                // the numbers 2000, 2500, 700 and 50 map to 200.0, 250.0, 70.0 and 5.0 hPa. The
                // last three match InspirationPressure.
                AddParameter(TlvTag.AutoBilevelPressureMax, setname, 2000, 2500, 700, 50, false);
                // Same four numbers as ApapPressureMin. Like its Max partner, it carries a
                // dependency array below.
                AddParameter(TlvTag.AutoBilevelPressureMin, setname, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.AutoBilevelPressureRisingEdge, setname, ValuesPressureEdge.PressureEdgeNormal, false);
                AddParameter(TlvTag.ObstructionDetectSensitivity, setname, ValuesObstructionDetectSensitivity.ObstructionDetectSensitivity_Mid, false);
                AddParameter(TlvTag.FlexLevelInspiration, setname, ValuesFlexLevel.FlexLevelNormal, false);
                // The increase and decrease limits use identical numbers, 200, 300, 100 and 50.
                // With divisor 10 these become 20.0, 30.0, 10.0 and 5.0 hPa.
                AddParameter(TlvTag.FlexPressureMaxIncrease, setname, 200, 300, 100, 50, false);
                AddParameter(TlvTag.FlexLevelExpiration, setname, ValuesFlexLevel.FlexLevelNormal, false);
                AddParameter(TlvTag.FlexPressureMaxDecrease, setname, 200, 300, 100, 50, false);
                // Listed only under CPAP and APAP, the same two modes as the flex settings around
                // it.
                AddParameter(TlvTag.E_SENSE_EPR_ONSET, setname, 0, 30, 1, 1, SwitchType.OffSwitch, false);
                // AlarmDisconnectionWaitTime is listed under all six modes. Its last number is 5,
                // where the apnea wait alarm below uses 1.
                AddParameter(TlvTag.AlarmDisconnectionWaitTime, setname, 10, 60, 0, 5, SwitchType.OffSwitch, false);
                // AlarmApnoeWaitTime is listed only under BILEVEL_S and AUTO_BILEVEL, not under
                // CPAP, APAP, BILEVEL_T or BILEVEL_ST.
                AddParameter(TlvTag.AlarmApnoeWaitTime, setname, 10, 60, 1, 1, SwitchType.OffSwitch, false);
                // Listed under all six modes together with APNEA_ENABLE. Its DisplayInfo has
                // Unit_None and the Alarm and Bargraph flags.
                AddParameter(TlvTag.APNEA_DETECT_PERIOD, setname, 19, 200, 20, 1, SwitchType.OffSwitch, false);
                // Bool alarm switch. Its DisplayInfo carries the Alarm flag alone, without
                // Bargraph.
                AddParameter(TlvTag.APNEA_ENABLE, setname, false, false);
                // Each respiration-frequency alarm limit has its own dependency array. BILEVEL_T
                // lists the Max limit but not the Min limit; the other five modes list both.
                AddParameter(TlvTag.AlarmRespirationFrequencyMax, setname, 30, 120, 10, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmRespirationFrequencyMin, setname, 0, 50, 1, 1, SwitchType.OffSwitch, false);
                // The volume alarms use divisor 10 with two decimals, so 1000, 2500, 200 and 10
                // map to 100.00, 250.00, 20.00 and 1.00 ml.
                AddParameter(TlvTag.AlarmTidalVolumeMax, setname, 1000, 2500, 200, 10, SwitchType.OffSwitch, false);
                // The numbers 200, 2000, 10 and 10 map to 20.00, 200.00, 1.00 and 1.00 ml. Both
                // tidal-volume limits are listed under all six modes and both have dependency
                // arrays.
                AddParameter(TlvTag.AlarmTidalVolumeMin, setname, 200, 2000, 10, 10, SwitchType.OffSwitch, false);
                // With divisor 10, the numbers 700, 25000, 800 and 100 map to 70.00, 2500.00,
                // 80.00 and 10.00 ml.
                AddParameter(TlvTag.AlarmMinuteVolumeMax, setname, 700, 25000, 800, 100, SwitchType.OffSwitch, false);
                // The numbers 0, 20000, 100 and 100 map to 0.00, 2000.00, 10.00 and 10.00 ml. Both
                // minute-volume limits have dependency arrays below.
                AddParameter(TlvTag.AlarmMinuteVolumeMin, setname, 0, 20000, 100, 100, SwitchType.OffSwitch, false);
                // The high and low pressure alarms use the same numbers, 300, 1000, 100 and 50,
                // which divisor 10 turns into 30.0, 100.0, 10.0 and 5.0 hPa. Both are listed under
                // all six modes, but neither has a dependency array.
                AddParameter(TlvTag.AlarmPressureHigh, setname, 300, 1000, 100, 50, false);
                // Every tag added in this loop should also appear in the MODE_NONE list and in the
                // list of each mode that shows it. Otherwise it is defined but never shown for any
                // mode.
                AddParameter(TlvTag.AlarmPressureLow, setname, 300, 1000, 100, 50, false);
            }

            // The groups below are added once, outside the program loop. Their parameters are
            // device-wide and do not repeat per program.
            setname = ValuesSetName.DeviceSet_1;
            // Device-wide group holding the program selector, the parameter-set id, the program
            // count and the service PIN. Two of these four also get access-rights entries further
            // down.
            Groups.Add(setname);
            // The PROGNO default is the only program that AllowedValues permits.
            AddParameter(TlvTag.ActivTherapyParameterSet, setname, ValuesSetName.TherapySet_1, false);
            // This entry spans the whole non-negative int range. It is the only entry in this
            // group whose trailing flag is true.
            AddParameter(TlvTag.PARAMETER_SET_ID, setname, 0, int.MaxValue, 0, 1, true);
            // All four numbers are 1, which matches the single entry in the PROGNO list. Keep the
            // two in step if programs are added.
            AddParameter(TlvTag.NumberOfTherapySet, setname, 1, 1, 1, 1, false);
            // The numbers 0 and 9999 bound a four-digit PIN. Its access-rights entry covers four
            // user groups and has none for Developer, and its DisplayInfo uses NoFlags.
            AddParameter(TlvTag.ServicePin, setname, 0, 9999, 0, 1, false);

            // User settings group. Every enum-valued tag added to it takes its choices from an
            // AllowedValues array registered at the start of the constructor.
            setname = ValuesSetName.UserSet_1;
            Groups.Add(setname);
            AddParameter(TlvTag.UserMode, setname, ValuesUserMode.User_Patient, false);
            // This overload adds extra numeric arguments and a Minutes unit. The DisplayInfo
            // further down gives this tag a Seconds unit.
            AddParameter(TlvTag.StandbyTime, setname, 120, 1200, 5, 5, 60, 60, 0, 60, ValuesParameterUnit.Unit_Minute, SwitchType.OffSwitch, false);
            AddParameter(TlvTag.FEATURE_LEVEL, setname, 3, 3, 1, 1, false);
            AddParameter(TlvTag.ActivLanguageID, setname, ValuesLanguageId.English, false);
            AddParameter(TlvTag.PressureUnit, setname, ValuesPressureUnit.PressureUnit_mBar, false);
            AddParameter(TlvTag.VolumeUnit, setname, ValuesVolumeUnit.VolumeUnit_ml, false);
            // Bool settings take only a default. In this group SOUND_ENABLE and ShowMenuRatings
            // are the only two that start as true.
            AddParameter(TlvTag.KeyLockOn, setname, false, false);
            AddParameter(TlvTag.SOUND_ENABLE, setname, true, false);
            // Uses the same extended overload as AUTO_OFF_TIMEOUT, with only the first number
            // different.
            AddParameter(TlvTag.ScreenChangeTime, setname, 10, 1200, 5, 5, 60, 60, 0, 60, ValuesParameterUnit.Unit_Minute, SwitchType.OffSwitch, false);
            // Each measure-box default must be in the shared measure-box list. Box 6 starts empty
            // with None.
            AddParameter(TlvTag.Measurebox1, setname, ValuesMeasureBox.MeasureBoxPressureMin, false);
            AddParameter(TlvTag.Measurebox2, setname, ValuesMeasureBox.MeasureBoxPressureMAP, false);
            AddParameter(TlvTag.Measurebox3, setname, ValuesMeasureBox.MeasureBoxLeakage, false);
            AddParameter(TlvTag.Measurebox4, setname, ValuesMeasureBox.MeasureBoxFrequency, false);
            AddParameter(TlvTag.Measurebox5, setname, ValuesMeasureBox.MeasureBoxPressureAtMask, false);
            AddParameter(TlvTag.Measurebox6, setname, ValuesMeasureBox.MeasureBoxNoData, false);
            AddParameter(TlvTag.HumidifierOnParameter, setname, false, false);
            AddParameter(TlvTag.SpecialScreenMode, setname, ValuesSpecialScreenMode.StandbyScreen_ON, false);
            // The first two numbers are equal, as for FEATURE_LEVEL below.
            AddParameter(TlvTag.DISPLAY_CONTRAST, setname, 5, 5, 1, 1, false);
            // Unit_Percent with divisor 1, so 50, 100, 0 and 10 stay whole percentages.
            AddParameter(TlvTag.BrightnessDisplay, setname, 50, 100, 0, 10, false);
            AddParameter(TlvTag.AlarmClockOn, setname, false, false);
            // The 23 here and the 59 in the minute call below bound a 24-hour clock. Neither these
            // two tags nor AlarmClockOn has a DisplayInfo entry.
            AddParameter(TlvTag.AlarmClockHour, setname, 6, 23, 0, 1, false);
            AddParameter(TlvTag.AlarmClockMinute, setname, 0, 59, 0, 1, false);
            AddParameter(TlvTag.DAYLIGHT_SAVING_ENABLE, setname, false, false);
            AddParameter(TlvTag.ShowMenuRatings, setname, true, false);
            AddParameter(TlvTag.MaskLeakageType, setname, ValuesMaskLeakageType.MaskLeakageType1, false);
            AddParameter(TlvTag.DateFormat, setname, ValuesDateFormat.VDF_DayMonthYear, false);
            AddParameter(TlvTag.DateDelimiter, setname, ValuesDateDelimiter.VDD_Dot, false);
            // TimeFormat is numeric rather than enum-valued and has no AllowedValues entry. It
            // takes 24, 24, 12 and 12.
            AddParameter(TlvTag.TimeFormat, setname, 24, 24, 12, 12, false);

            // Read-out group for device info. Its counters and strings come from the device, and
            // the access rights further down limit who may edit them.
            setname = ValuesSetName.ExternalSet;
            // Device read-out group. Fifteen of the nineteen access-rights entries below target
            // tags added here, while DeviceClock and TIME_OFFSET get no access entry.
            Groups.Add(setname);
            // DateTime overload. Both the upper and the lower bound are given explicitly.
            AddParameter(TlvTag.DeviceClock, setname, new DateTime(2035, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true, false);
            // These counters take only two numbers, with no step. Their DisplayInfo divides by
            // 3600, so the top value 359999999 is shown as just under 100000 hours.
            AddParameter(TlvTag.DAYS_ACTIV_OP_CYCLE_HOURS, setname, 0, 359999999, false);
            // The counters from here on share the numbers and the divisor 3600 of
            // DAYS_ACTIV_OP_CYCLE_HOURS, but their access rights differ. PRESSURE_OP_CYCLE_HOURS
            // and PRESSURE_OP_CYCLE_DURATION_LAST are writable for Patient, MedicalStaff and
            // ServiceExtern. The other counters are only readable, and only for Patient and
            // MedicalStaff.
            AddParameter(TlvTag.DAYS_ACTIV_OP_CYCLE_DURATION, setname, 0, 359999999, false);
            AddParameter(TlvTag.PRESSURE_OP_CYCLE_HOURS, setname, 0, 359999999, false);
            AddParameter(TlvTag.PRESSURE_OP_CYCLE_DURATION, setname, 0, 359999999, false);
            AddParameter(TlvTag.PRESSURE_OP_CYCLE_DURATION_LAST, setname, 0, 359999999, false);
            // With divisor 3600 from its DisplayInfo, 54000000 is shown as 15000 hours.
            AddParameter(TlvTag.SERVICE_INTERVAL, setname, 54000000, 0, false);
            // String parameters take only a default. DEVICE_OWNER starts as string.Empty.
            AddParameter(TlvTag.DeviceID, setname, "TREND3", false);
            // String default only. Patient and MedicalStaff may write it, while the other three
            // user groups may only read it.
            AddParameter(TlvTag.DistributionName, setname, "Default_Distr_Name", false);
            AddParameter(TlvTag.DEVICE_OWNER, setname, string.Empty, false);
            // The range runs up to the seven-digit 9999999. Its access rights match
            // DistributionName.
            AddParameter(TlvTag.DISTRIBUTOR_NUMBER, setname, 0, 9999999, 0, 1, false);
            // The numbers 1000 and 9999 bound a four-digit value. Patient, MedicalStaff and
            // ServiceExtern may write it.
            AddParameter(TlvTag.HardwareVersionA, setname, 1000, 9999, 1000, 1, false);
            // 65535 is the largest unsigned 16-bit value, so each customer data field fits in two
            // bytes. ServiceExtern and ServiceIntern may only read these three fields.
            AddParameter(TlvTag.CUSTOMER_DATA_1, setname, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.CUSTOMER_DATA_2, setname, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.CUSTOMER_DATA_3, setname, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.SerialNumber, setname, "Default_SNR", false);
            // Uses the full int range in both directions, with step 1.
            AddParameter(TlvTag.TIME_OFFSET, setname, 0, int.MaxValue, int.MinValue, 1, false);

            // MODE_NONE lists every therapy tag from the program loop. Any new therapy parameter
            // should be added here as well as to its modes.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_NONE,
                new List<TlvTag>
                        {
                            TlvTag.TherapyMode,TlvTag.InspirationPressure,TlvTag.CPAPPressure,TlvTag.ExpirationPressure,TlvTag.AutoBilevelPressureMax,TlvTag.AutoBilevelPressureMin,TlvTag.AutoBilevelPressureRisingEdge,
                            TlvTag.ApapPressureMax,TlvTag.ApapPressureMin,TlvTag.PressureEdgeExpiration,TlvTag.ObstructionDetectSensitivity,TlvTag.RespirationFrequency,
                            TlvTag.InspirationTriggerSensitivity,TlvTag.ExpirationTriggerPercentage,TlvTag.InspirationTimeMax,TlvTag.InspirationTimeMin,TlvTag.ApnoeWaitTime,
                            TlvTag.ApapPressureRisingEdge,TlvTag.PressureEdgeInspiration,TlvTag.InspirationTriggerOn,TlvTag.PRESSURE_RISE_TIME_DELAY,TlvTag.PRESSURE_RISE_TIME_ADAPT,
                            TlvTag.SafetyVolume,TlvTag.SafetyVolumeAddPressure,TlvTag.StartSoftstartTime,TlvTag.StartSoftstartPressure,TlvTag.E_SENSE_STOP_TIMEOUT,
                            TlvTag.AutoStartStopMode,TlvTag.AutoStartLevel,TlvTag.AutoStopDelay,TlvTag.EPR_ENABLE,TlvTag.FlexLevelInspiration,TlvTag.FlexPressureMaxIncrease,
                            TlvTag.FlexLevelExpiration,TlvTag.FlexPressureMaxDecrease,TlvTag.E_SENSE_EPR_ONSET,TlvTag.AlarmDisconnectionWaitTime,TlvTag.AlarmApnoeWaitTime,
                            TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.AlarmRespirationFrequencyMax,TlvTag.AlarmRespirationFrequencyMin,TlvTag.AlarmTidalVolumeMax,
                            TlvTag.AlarmTidalVolumeMin,TlvTag.AlarmMinuteVolumeMax,TlvTag.AlarmMinuteVolumeMin,TlvTag.AlarmPressureHigh,TlvTag.AlarmPressureLow
                        });

            //CPAP parameter
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_CPAP,
                new List<TlvTag>
                {  
                    TlvTag.TherapyMode,TlvTag.CPAPPressure,TlvTag.StartSoftstartTime,TlvTag.StartSoftstartPressure,TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.AutoStartStopMode,
                    TlvTag.AutoStartLevel,TlvTag.AutoStopDelay,TlvTag.FlexLevelInspiration,TlvTag.FlexPressureMaxIncrease,TlvTag.FlexLevelExpiration,TlvTag.FlexPressureMaxDecrease,
                    TlvTag.E_SENSE_EPR_ONSET,TlvTag.AlarmDisconnectionWaitTime,TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.AlarmRespirationFrequencyMax,
                    TlvTag.AlarmRespirationFrequencyMin,TlvTag.AlarmTidalVolumeMax,TlvTag.AlarmTidalVolumeMin,TlvTag.AlarmMinuteVolumeMax,
                    TlvTag.AlarmMinuteVolumeMin,TlvTag.AlarmPressureHigh,TlvTag.AlarmPressureLow
                });

            //APAP parameter
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_APAP,
                new List<TlvTag>
                {  
                    TlvTag.TherapyMode,TlvTag.CPAPPressure,TlvTag.StartSoftstartTime,TlvTag.StartSoftstartPressure,TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.AutoStartStopMode,
                    TlvTag.AutoStartLevel,TlvTag.AutoStopDelay,TlvTag.ApapPressureMax,TlvTag.ApapPressureMin,TlvTag.PressureEdgeExpiration,
                    TlvTag.ObstructionDetectSensitivity,TlvTag.FlexLevelInspiration,TlvTag.FlexPressureMaxIncrease,TlvTag.FlexLevelExpiration,TlvTag.FlexPressureMaxDecrease,
                    TlvTag.E_SENSE_EPR_ONSET,TlvTag.AlarmDisconnectionWaitTime,TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.AlarmRespirationFrequencyMax,
                    TlvTag.AlarmRespirationFrequencyMin,TlvTag.AlarmTidalVolumeMax,TlvTag.AlarmTidalVolumeMin,TlvTag.AlarmMinuteVolumeMax,
                    TlvTag.AlarmMinuteVolumeMin,TlvTag.AlarmPressureHigh,TlvTag.AlarmPressureLow
                });

            //BiLevel S parameter
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_S,
                new List<TlvTag>
                    {
                        TlvTag.TherapyMode,TlvTag.InspirationPressure,TlvTag.ExpirationPressure,TlvTag.InspirationTimeMax,TlvTag.InspirationTimeMin,TlvTag.ApapPressureRisingEdge,TlvTag.PressureEdgeInspiration,
                        TlvTag.PRESSURE_RISE_TIME_DELAY,TlvTag.PRESSURE_RISE_TIME_ADAPT,TlvTag.SafetyVolume,TlvTag.SafetyVolumeAddPressure,
                        TlvTag.StartSoftstartTime,TlvTag.StartSoftstartPressure,TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.AutoStartStopMode,TlvTag.AutoStartLevel,
                        TlvTag.AutoStopDelay,TlvTag.EPR_ENABLE,TlvTag.AlarmDisconnectionWaitTime,TlvTag.AlarmApnoeWaitTime,TlvTag.APNEA_DETECT_PERIOD,
                        TlvTag.APNEA_ENABLE,TlvTag.AlarmRespirationFrequencyMax,TlvTag.AlarmRespirationFrequencyMin,TlvTag.AlarmTidalVolumeMax,TlvTag.AlarmTidalVolumeMin,
                        TlvTag.AlarmMinuteVolumeMax,TlvTag.AlarmMinuteVolumeMin,TlvTag.AlarmPressureHigh,TlvTag.AlarmPressureLow
                    });

            // BILEVEL_T is the only mode list that includes PRESSURE_RISE_TIME. It has no
            // LIMIT_MIN_FREQ and no SYNC_INCREMENT.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_T,
                new List<TlvTag>
                    {
                        TlvTag.TherapyMode,TlvTag.InspirationPressure,TlvTag.ExpirationPressure,TlvTag.RespirationFrequency,TlvTag.InspirationTriggerSensitivity,TlvTag.ExpirationTriggerPercentage,
                        TlvTag.ApapPressureRisingEdge,TlvTag.PressureEdgeInspiration,TlvTag.InspirationTriggerOn,TlvTag.PRESSURE_RISE_TIME_DELAY,TlvTag.SafetyVolume,TlvTag.SafetyVolumeAddPressure,
                        TlvTag.StartSoftstartTime,TlvTag.StartSoftstartPressure,TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.AutoStartStopMode,TlvTag.AutoStartLevel,
                        TlvTag.AutoStopDelay,TlvTag.AlarmDisconnectionWaitTime,TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.AlarmRespirationFrequencyMax,
                        TlvTag.AlarmTidalVolumeMax,TlvTag.AlarmTidalVolumeMin,TlvTag.AlarmMinuteVolumeMax,TlvTag.AlarmMinuteVolumeMin,
                        TlvTag.AlarmPressureHigh,TlvTag.AlarmPressureLow
                    });

            // BILEVEL_PLUS is the only mode list that includes SYNC_TIMEOUT.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_BILEVEL_ST,
                new List<TlvTag>
                {     
                    TlvTag.TherapyMode,TlvTag.InspirationPressure,TlvTag.ExpirationPressure,TlvTag.RespirationFrequency,TlvTag.InspirationTriggerSensitivity,TlvTag.ExpirationTriggerPercentage,
                    TlvTag.InspirationTimeMax,TlvTag.InspirationTimeMin,TlvTag.ApnoeWaitTime,TlvTag.ApapPressureRisingEdge,TlvTag.PressureEdgeInspiration,TlvTag.PRESSURE_RISE_TIME_DELAY,
                    TlvTag.PRESSURE_RISE_TIME_ADAPT,TlvTag.SafetyVolume,TlvTag.SafetyVolumeAddPressure,TlvTag.StartSoftstartTime,TlvTag.StartSoftstartPressure,
                    TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.AutoStartStopMode,TlvTag.AutoStartLevel,TlvTag.AutoStopDelay,TlvTag.AlarmDisconnectionWaitTime,
                    TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.AlarmRespirationFrequencyMax,TlvTag.AlarmRespirationFrequencyMin,TlvTag.AlarmTidalVolumeMax,
                    TlvTag.AlarmTidalVolumeMin,TlvTag.AlarmMinuteVolumeMax,TlvTag.AlarmMinuteVolumeMin,
                    TlvTag.AlarmPressureHigh,TlvTag.AlarmPressureLow
                });

            // The ASV list leaves out both P_SENSE_MAXIMUM_DURATION and P_SENSE_MINIMUM_TIME, the
            // two tags whose visibility follows SHOW_ASV_PARAS.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_AUTO_BILEVEL,
                new List<TlvTag>
                    {
                        TlvTag.TherapyMode,TlvTag.InspirationPressure,TlvTag.ExpirationPressure,TlvTag.AutoBilevelPressureMax,TlvTag.AutoBilevelPressureMin,TlvTag.AutoBilevelPressureRisingEdge,
						TlvTag.ObstructionDetectSensitivity,TlvTag.InspirationTimeMax,TlvTag.InspirationTimeMin,TlvTag.ApapPressureRisingEdge,TlvTag.PressureEdgeInspiration,
						TlvTag.PRESSURE_RISE_TIME_DELAY,TlvTag.PRESSURE_RISE_TIME_ADAPT,TlvTag.StartSoftstartTime,TlvTag.StartSoftstartPressure,TlvTag.E_SENSE_STOP_TIMEOUT,
                        TlvTag.AutoStartStopMode,TlvTag.AutoStartLevel,TlvTag.AutoStopDelay,TlvTag.AlarmDisconnectionWaitTime,TlvTag.AlarmApnoeWaitTime,
                        TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.AlarmRespirationFrequencyMax,
                        TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, 
                        TlvTag.AlarmPressureHigh, TlvTag.AlarmPressureLow
                    });

            // A stored raw value is divided by the divisor and shown with the given decimals. For
            // example, 1000 with divisor 10 and 1 decimal is shown as 100.0, and the step 50 moves
            // the display by 5.0.
            DisplayInfos.Add(TlvTag.InspirationPressure, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            // DisplayInfos holds one entry per tag. Tags left out here, such as
            // PRESSURE_RISE_TIME_DELAY, TIME_OFFSET or the customer data fields, get no display
            // entry from this constructor.
            DisplayInfos.Add(TlvTag.RespirationFrequency, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_BeatsPerMinute, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.ExpirationPressure, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            // With divisor 100, the raw range 400 to 8000 is shown as 4.0 to 80.0 seconds, in
            // steps of 1.0.
            DisplayInfos.Add(TlvTag.InspirationTriggerSensitivity, new DisplayInfo(divisor: 100, decimals: 1, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Bargraph));
            // This is the only entry with I2Econversion. Its raw range includes negative values.
            DisplayInfos.Add(TlvTag.ExpirationTriggerPercentage, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_None, displayFlags: Display.Bargraph | Display.I2Econversion));
            // SafetyVolumeAddPressure is a pressure entry (divisor 10, hPa), while its partner
            // SafetyVolume is a volume with two decimals. Both tags are listed under BILEVEL_S,
            // BILEVEL_T and BILEVEL_ST but not under AUTO_BILEVEL.
            DisplayInfos.Add(TlvTag.SafetyVolumeAddPressure, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            // Alarm tags add Display.Alarm to their flags. The two frequency alarms keep divisor
            // 1, so 30, 120 and 10 appear unchanged.
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMax, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_BeatsPerMinute, displayFlags: Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMin, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_BeatsPerMinute, displayFlags: Display.Alarm | Display.Bargraph));
            // These apnea-backup and P_SENSE entries use two decimals with divisor 10, so a raw
            // 1000 is shown as 100.00.
            DisplayInfos.Add(TlvTag.SafetyVolume, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Unit_MilliLiter, displayFlags: Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmTidalVolumeMax, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Unit_MilliLiter, displayFlags: Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmTidalVolumeMin, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Unit_MilliLiter, displayFlags: Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMax, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Unit_MilliLiter, displayFlags: Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMin, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Unit_MilliLiter, displayFlags: Display.Alarm | Display.Bargraph | Display.VolumeValue));
            // With divisor 100, the raw default 4000 is shown as 40.0 seconds.
            DisplayInfos.Add(TlvTag.InspirationTimeMax, new DisplayInfo(divisor: 100, decimals: 1, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.InspirationTimeMin, new DisplayInfo(divisor: 100, decimals: 1, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.CPAPPressure, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.ApnoeWaitTime, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.PRESSURE_RISE_TIME_ADAPT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Percent, displayFlags: Display.Bargraph));
            // Whole minutes with divisor 1, while the softstart pressure on the next line uses
            // divisor 10 and hPa.
            DisplayInfos.Add(TlvTag.StartSoftstartTime, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Minute, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.StartSoftstartPressure, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.E_SENSE_STOP_TIMEOUT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmPressureHigh, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmPressureLow, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Alarm | Display.Bargraph | Display.PressureValue));
            // Alarm and Bargraph flags in whole seconds, the same as the disconnection wait time
            // below.
            DisplayInfos.Add(TlvTag.AlarmApnoeWaitTime, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.APNEA_DETECT_PERIOD, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_None, displayFlags: Display.Alarm | Display.Bargraph));
            // Every NoFlags entry belongs to a tag from the device, user or external group. Every
            // program tag's entry sets Bargraph, Alarm or both.
            DisplayInfos.Add(TlvTag.ServicePin, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_None, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.NumberOfTherapySet, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_None, displayFlags: Display.NoFlags));
            // The unit here is Seconds, while the AddParameter call for this tag passes Minutes.
            // Check both when changing how the value is shown.
            DisplayInfos.Add(TlvTag.StandbyTime, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.FEATURE_LEVEL, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_None, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.BrightnessDisplay, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Percent, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.DISPLAY_CONTRAST, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_None, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.AutoStopDelay, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.E_SENSE_EPR_ONSET, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.APNEA_ENABLE, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_None, displayFlags: Display.Alarm));
            DisplayInfos.Add(TlvTag.ApapPressureMin, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.ApapPressureMax, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AutoBilevelPressureMax, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AutoBilevelPressureMin, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.AlarmDisconnectionWaitTime, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.Alarm | Display.Bargraph));
            // ScreenChangeTime, like StandbyTime, passes Unit_Minute in its AddParameter call and
            // gets Unit_Second here.
            DisplayInfos.Add(TlvTag.ScreenChangeTime, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Second, displayFlags: Display.NoFlags));
            // Divisor 3600 turns a raw count in seconds into whole hours. For example, 7200 is
            // shown as 2.
            DisplayInfos.Add(TlvTag.DAYS_ACTIV_OP_CYCLE_HOURS, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Unit_Hour, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.DAYS_ACTIV_OP_CYCLE_DURATION, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Unit_Hour, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.PRESSURE_OP_CYCLE_HOURS, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Unit_Hour, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.PRESSURE_OP_CYCLE_DURATION, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Unit_Hour, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.PRESSURE_OP_CYCLE_DURATION_LAST, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Unit_Hour, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.SERVICE_INTERVAL, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Unit_Hour, displayFlags: Display.NoFlags));
            // Divisor 1 and no decimals, so the raw value is shown as it is.
            DisplayInfos.Add(TlvTag.TimeFormat, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Unit_Hour, displayFlags: Display.NoFlags));
            // The flex limits follow the pressure pattern: divisor 10, one decimal, hPa, Bargraph
            // and PressureValue.
            DisplayInfos.Add(TlvTag.FlexPressureMaxIncrease, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.FlexPressureMaxDecrease, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Unit_HektoPascal, displayFlags: Display.Bargraph | Display.PressureValue));

            // The indexer assigns, so this replaces any rights already stored for the tag rather
            // than throwing. Only groups 0 to 3 get an entry here.
            AccessRights[TlvTag.ServicePin] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                    {
                        {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                        {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                        {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                        {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
                    };

            // Every group except group 4 may write this value. Group 4 may only read it.
            AccessRights[TlvTag.PARAMETER_SET_ID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                    {
                        {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                        {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                        {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                        {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                        {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
                    };

            // Read only parameters

            AccessRights[TlvTag.DAYS_ACTIV_OP_CYCLE_HOURS] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Invisible},
                };

            // Same rights as DAYS_ACTIV_OP_CYCLE_HOURS: Patient and MedicalStaff may read it, and
            // ServiceExtern, ServiceIntern and Developer get Invisible.
            AccessRights[TlvTag.DAYS_ACTIV_OP_CYCLE_DURATION] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Invisible},
                };

            // Unlike the duration counter, this one is writable for groups 0 to 2. Group 3 may
            // only read it, and group 4 has it hidden.
            AccessRights[TlvTag.PRESSURE_OP_CYCLE_HOURS] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Invisible},
                };

            // Identical to the two DAYS counters. Of the pressure counters, only HOURS and
            // DURATION_LAST allow writes.
            AccessRights[TlvTag.PRESSURE_OP_CYCLE_DURATION] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Invisible},
                };

            // Has the same pattern as PRESSURE_OP_CYCLE_HOURS.
            AccessRights[TlvTag.PRESSURE_OP_CYCLE_DURATION_LAST] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Invisible},
                };

            // Same pattern as the DAYS counters, so no user group is given Write for the service
            // interval here.
            AccessRights[TlvTag.SERVICE_INTERVAL] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Invisible},
                };

            // Only group 0 may write the device name.
            AccessRights[TlvTag.DeviceID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
                };

            // Patient and MedicalStaff may write it, while ServiceExtern, ServiceIntern and
            // Developer may only read it. DISTRIBUTOR_NUMBER below uses the same pattern.
            AccessRights[TlvTag.DistributionName] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
                };

            // Every listed group has read-only access here. None can write it from this catalogue.
            AccessRights[TlvTag.DEVICE_OWNER] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
                };

            AccessRights[TlvTag.DISTRIBUTOR_NUMBER] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
                };

            // ServiceExtern may also write here, one group more than for the distribution name.
            // ServiceIntern and Developer may only read it.
            AccessRights[TlvTag.HardwareVersionA] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.Developer, EnumParaAccessRights.Read},
                };

            // Group 4 has no entry for the three customer data tags.
            AccessRights[TlvTag.CUSTOMER_DATA_1] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                };

            AccessRights[TlvTag.CUSTOMER_DATA_2] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                };

            AccessRights[TlvTag.CUSTOMER_DATA_3] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read},
                };

            // Only groups 0 to 2 have an entry for the serial number, and all of them are
            // read-only.
            AccessRights[TlvTag.SerialNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, EnumParaAccessRights.Read},
                    {ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read},
                    {ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read},
                };

            // Every group listed gets the same right, chosen by SHOW_ASV_PARAS. With the flag set,
            // the tag is read-only and hidden on the GUI. Without it, the tag is writable. This
            // matches the trailing argument in the AddParameter call for this tag.
            AccessRights[TlvTag.SafetyVolume] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Invisible : EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                    {ParameterUserGroup.MedicalStaff, flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Invisible : EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                    {ParameterUserGroup.ServiceExtern, flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Invisible : EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                    {ParameterUserGroup.ServiceIntern, flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Invisible : EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                };

            // Follows the same flag rule as P_SENSE_MAXIMUM_DURATION. Keep the two entries
            // identical.
            AccessRights[TlvTag.SafetyVolumeAddPressure] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.Patient, flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Invisible : EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                    {ParameterUserGroup.MedicalStaff, flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Invisible : EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                    {ParameterUserGroup.ServiceExtern, flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Invisible : EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                    {ParameterUserGroup.ServiceIntern, flags.HasFlag(SetupFlagsTrend3.Trend3AutoBilevelSt) ? EnumParaAccessRights.Invisible : EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                };

            // Fixed length per operation for this device's commands. Each operation may be listed
            // only once.
            OperationLengths.Add(Operation.Dependency, 2);
            // Together with the Dependency line above, thirteen operations get a length. None
            // depends on the flags, so every instance of this class gets the same table.
            OperationLengths.Add(Operation.Execute, 1);
            OperationLengths.Add(Operation.ResetLimit, 1);
            OperationLengths.Add(Operation.Jump, 2);
            // ProcessRelation and InvertReference have the largest length in the table, 5.
            OperationLengths.Add(Operation.ProcessRelation, 5);
            OperationLengths.Add(Operation.OffsetReference, 3);
            OperationLengths.Add(Operation.ScaleReference, 3);
            OperationLengths.Add(Operation.InvertReference, 5);
            OperationLengths.Add(Operation.ForceStep, 2);
            OperationLengths.Add(Operation.IsReference, 3);
            // The mode and switch checks share length 4, while IsReference uses 3.
            OperationLengths.Add(Operation.IsMode, 4);
            OperationLengths.Add(Operation.IsSwitchInactive, 4);
            OperationLengths.Add(Operation.IsSwitchActive, 4);

            // These two tags are registered with empty dependency data.
            Dependencies.Add(TlvTag.InspirationTriggerSensitivity, new byte[] { });
            // InspirationTriggerSensitivity and ExpirationTriggerPercentage are the only tags
            // given an empty array. Every other entry below contains bytes.
            Dependencies.Add(TlvTag.ExpirationTriggerPercentage, new byte[] { });

            // The dependency bytes are opaque data passed on as they stand. Edit them only as
            // whole byte sequences that the consumer of Dependencies accepts.
            Dependencies.Add(TlvTag.ExpirationPressure, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0D, 0x1C, 
                                                                0x0F, 0x04, 0x30,
                                                                0x00, 0x00, 0x00, 0x05,
                                                                0xD4,
                                                                0xFE, 0x01, 0x02, 0x01
                                                        });

            // Each dependency array is created by its own expression, so unlike the shared
            // AllowedValues lists no two entries share storage. None of the arrays depends on the
            // flags, so this entry is present even when the flag hides SafetyVolumeAddPressure.
            Dependencies.Add(TlvTag.SafetyVolumeAddPressure, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0D, 0x00,
                                                                0x15, 0x0B, 0x3D, 0x00, 0x15,
                                                                0x04, 0x30, 0x00, 0x01, 0x03,
                                                                0x04, 0x30, 0x00, 0x00, 0x00,
                                                                0x01, 0x02, 0x01
                                                        });

            // Both limits of each alarm pair for respiration frequency, tidal volume and minute
            // volume get an array. The two alarm pressure limits get none.
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMax, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x28, 0x0A, 
                                                                0x15, 0x0B, 0x52, 0x00, 0x30,
                                                                0x04, 0x52, 0x00, 0x00, 0x04, 0x04,
                                                                0x52, 0x00, 0x03, 0x00, 0x01, 0x0A, 0x01, 0x10, 0x23, 0x04,
                                                                0x3D, 0x01, 0x00, 0x00, 0x09, 0x09,
                                                                0x27, 0x03, 0x30, 0x0A, 0x04, 0x04,
                                                                0x22, 0x04, 0x35, 0x00, 0x00, 0x00, 0x05, 0x05, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMin, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x28, 0x0A, 
                                                                0x15, 0x0B, 0x50, 0x00, 0x22,
                                                                0x04, 0x50, 0x00, 0x00, 0x03, 0x04,
                                                                0x50, 0x00, 0x03, 0x00, 0x01, 0x0A,
                                                                0x04, 0x04, 0x22, 0x04, 0x35, 0x00, 0x00, 0x00, 0x05, 0xFF, 0xFF, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.SafetyVolume, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0D, 0x00,
                                                                0x1E, 0x04, 0x30, 0x00, 0x01, 0x03,
                                                                0x04, 0x3F, 0x00, 0x02, 0x03,
                                                                0x04, 0x30, 0x00, 0x00, 0x00, 0x09, 0x08,
                                                                0x1E, 0x04, 0x3D, 0x00, 0x02, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.AlarmTidalVolumeMax, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x0D, 0x00,
                                                                0x13, 0x0B, 0x3D, 0x00, 0x17,
                                                                0x04, 0x3D, 0x00, 0x00, 0x00, 0x05, 0x32, 0x00, 0x01,
                                                                0x0A, 0x20, 0x1E, 0x24, 0x0B, 0x4E, 0x00, 0x24,
                                                                0x04, 0x4E, 0x00, 0x00, 0x00, 0x05, 0x64, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.AlarmTidalVolumeMin, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0D, 0x00,
                                                                0x13, 0x0B, 0x3D, 0x00, 0x17,
                                                                0x04, 0x3D, 0x00, 0x00, 0x00, 0x05, 0xCE, 0xFF, 0x01,
                                                                0x0A, 0x20, 0x1E, 0x24, 0x0B, 0x4C, 0x00, 0x24,
                                                                0x04, 0x4C, 0x00, 0x00, 0x00, 0x05, 0x9C, 0xFF, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.AlarmMinuteVolumeMax, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x05, 0x00,
                                                                0x18, 0x0B, 0x3D, 0x00, 0x1C,
                                                                0x04, 0x3D, 0x00, 0x00, 0x05,
                                                                0x04, 0x35, 0x00, 0x00, 0x00, 0x08,
                                                                0x0A, 0x03, 0x25, 0x0A, 0x28, 0x1E, 0x29, 0x0B, 0x56, 0x00, 0x29,
                                                                0x04, 0x56, 0x00, 0x00, 0x00, 0x05, 0x64, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.AlarmMinuteVolumeMin, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x05, 0x00,
                                                                0x18, 0x0B, 0x3D, 0x00, 0x1C,
                                                                0x04, 0x3D, 0x00, 0x00, 0x05,
                                                                0x04, 0x35, 0x00, 0x00, 0x00, 0x08,
                                                                0x0A, 0x03, 0x25, 0x0A, 0x28, 0x1E, 0x29, 0x0B, 0x54, 0x00, 0x29,
                                                                0x04, 0x54, 0x00, 0x00, 0x00, 0x05, 0x9C, 0xFF, 0x01,
                                                                0x02, 0x01
                                                        });

            // Both inspiration-time limits have arrays, as do the APAP and AUTO_BILEVEL pressure
            // pairs further down.
            Dependencies.Add(TlvTag.InspirationTimeMax, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x0C, 0x0C,
                                                                0x15, 0x0B, 0x3A, 0x00, 0x15,
                                                                0x04, 0x3A, 0x00, 0x00, 0x04,
                                                                0x04, 0x3A, 0x00, 0x03, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.InspirationTimeMin, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0C, 0x0C,
                                                                0x11, 0x04, 0x39, 0x00, 0x00, 0x03,
                                                                0x04, 0x39, 0x00, 0x03, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            // StartSoftstartPressure is the only softstart setting with a dependency array.
            // StartSoftstartTime has none.
            Dependencies.Add(TlvTag.StartSoftstartPressure, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0B, 0xCC, 0x00,
                                                                0x1A, 0x0A, 0x20, 0x02, 0x10,
                                                                0x04, 0xBC, 0x00, 0x00, 0x00, 0x01,
                                                                0x0A, 0x0D, 0x1C, 0x1A,
                                                                0x04, 0x31, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            // The APAP Max and Min arrays below have the same length, as do the AUTO_BILEVEL pair
            // after them.
            Dependencies.Add(TlvTag.ApapPressureMax, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x00, 0x02, 
                                                                0x0C, 0x04, 0xBC, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.ApapPressureMin, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x00, 0x02, 
                                                                0x0C, 0x04, 0xBC, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.AutoBilevelPressureMax, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x00, 0x1C, 
                                                                0x0C, 0x04, 0x30, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.AutoBilevelPressureMin, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x00, 0x1C, 
                                                                0x0C, 0x04, 0x31, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            // PROGRAM_COUNT also carries a short dependency entry, even though its value is fixed
            // at 1.
            Dependencies.Add(TlvTag.NumberOfTherapySet, new byte[] { 0x00, 0x01, 0x04, 0x61, 0x00, 0x00, 0x00, 0x01 });
		}

        #endregion
    }
}
