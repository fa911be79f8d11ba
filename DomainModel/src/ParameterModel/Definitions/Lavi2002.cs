/*
 * Fills in, from one setupFlags value, every table this model exposes: option lists for enum
 * settings, per-group parameters, the settings each therapy mode uses, display scaling,
 * per-user-group access rights, operation lengths and dependency byte sequences. The base
 * constructor runs first with the same flags. After that, this constructor only adds to inherited
 * collections and calls the inherited AddParameter overloads. Option lists are registered before
 * any parameter, and the therapy loop creates one group per entry of the ActivTherapyParameterSet
 * list. The flags Lavi30 and Lavi45 are tested separately, and each changes a different set of
 * entries.
 */
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.TLV;
using System;
using System.Collections.Generic;

namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>
    /// Declares nothing but its constructor. The model consists only of the entries that
    /// constructor places into collections reached through BaseLookup, so reading the constructor
    /// from top to bottom gives the whole definition.
    /// </summary>
    internal class Lavi2002 : BaseLookup
    {
        /// <summary>
        /// Sets up this model's whole settings table from the setup flags: option lists, ranges and
        /// defaults per group, mode-to-setting lists, display data, access rights and dependency
        /// rules. The therapy mode options, the PIP and PHigh ranges, and the PLow and
        /// MandTVolumeAssured entries all depend on which flags are set.
        /// </summary>
        internal Lavi2002(int setupFlags)
            : base(setupFlags)
        {
            // therapy modes
            var therapyModesFlags = (SetupFlagsLavi)setupFlags;
            // The Ext flag registers the TherapyMainMode option list; any other device gets the
            // Std list. The only difference between the lists is that SIMV_VCPSV appears only in
            // the Ext list.
            if (therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30))
            {
                // With Lavi30 set, TherapyMode gets six options, and TherapyMode_PSIMV is the
                // extra one. The else branch registers the same enum type and the other five in
                // the same order. Each per-set default chosen in the loop below (PCV, PSV or CPAP)
                // is in both lists.
                AllowedValueTypes.Add(TlvTag.TherapyMode, typeof(ValuesTherapyMode));
                AllowedValues.Add(TlvTag.TherapyMode, new[] { (int)ValuesTherapyMode.TherapyMode_PCV, (int)ValuesTherapyMode.TherapyMode_APCV, (int)ValuesTherapyMode.TherapyMode_PSV, (int)ValuesTherapyMode.TherapyMode_PSVS, (int)ValuesTherapyMode.TherapyMode_PSIMV, (int)ValuesTherapyMode.TherapyMode_CPAP });
            }
            else
            {
                AllowedValueTypes.Add(TlvTag.TherapyMode, typeof(ValuesTherapyMode));
                // Without Lavi30, TherapyMode_PSIMV is not offered here. The MapModeToParameter
                // section further down still adds a PSIMV list on every device, whatever this
                // branch does.
                AllowedValues.Add(TlvTag.TherapyMode, new[] { (int)ValuesTherapyMode.TherapyMode_PCV, (int)ValuesTherapyMode.TherapyMode_APCV, (int)ValuesTherapyMode.TherapyMode_PSV, (int)ValuesTherapyMode.TherapyMode_PSVS, (int)ValuesTherapyMode.TherapyMode_CPAP });
            }

            // Pressure edge
            AllowedValueTypes.Add(TlvTag.PressureEdgeInspiration, typeof(ValuesPressureEdge));
            // Five edge options, ordered from flattest to steepest. Both edge settings default to
            // PressureEdgeNormal, the middle entry, inside the therapy loop.
            AllowedValues.Add(TlvTag.PressureEdgeInspiration, new[] { (int)ValuesPressureEdge.PressureEdgeFlatest, (int)ValuesPressureEdge.PressureEdgeFlattened, (int)ValuesPressureEdge.PressureEdgeNormal, (int)ValuesPressureEdge.PressureEdgeSteepened, (int)ValuesPressureEdge.PressureEdgeSteepest });
            // PressureEdgeExpiration is registered after PressureEdgeInspiration because its
            // option list is read back from AllowedValues by the inspiration tag. Swapping the two
            // pairs would look up a key that has not been added yet.
            AllowedValueTypes.Add(TlvTag.PressureEdgeExpiration, typeof(ValuesPressureEdge));
            // PressureEdge reuses the same array instance as PressureEdgeActual. Any change to
            // that array's contents shows up in both option lists.
            AllowedValues.Add(TlvTag.PressureEdgeExpiration, AllowedValues[TlvTag.PressureEdgeInspiration]);

            // Sigh mode
            AllowedValueTypes.Add(TlvTag.SighMode, typeof(ValuesSighMode));
            // SighMode offers two choices, and each therapy group defaults to
            // TidalVolumeMultiplication. SighMode appears in every mode list except the CPAP one.
            AllowedValues.Add(TlvTag.SighMode, new[] { (int)ValuesSighMode.TidalVolumeMultiplication, (int)ValuesSighMode.PressureIncrease });

            // Set Name
            AllowedValueTypes.Add(TlvTag.ActivTherapyParameterSet, typeof(ValuesSetName));
            // This list is both the option list for ActivTherapyParameterSet and the driver of the
            // loop below, so its three entries produce three therapy groups in this order. The
            // DeviceSet_1 default (TherapySet_1) and the first two numbers of NumberOfTherapySet
            // (both 3) line up with these entries.
            AllowedValues.Add(TlvTag.ActivTherapyParameterSet, new[] { (int)ValuesSetName.TherapySet_1, (int)ValuesSetName.TherapySet_2, (int)ValuesSetName.TherapySet_3 });

            // User Mode
            AllowedValueTypes.Add(TlvTag.UserMode, typeof(ValuesUserMode));
            // UserSet_1 defaults the user mode to User_Patient, the first of these two entries.
            AllowedValues.Add(TlvTag.UserMode, new[] { (int)ValuesUserMode.User_Patient, (int)ValuesUserMode.User_Service });

            // Pressure Unit
            AllowedValueTypes.Add(TlvTag.PressureUnit, typeof(ValuesPressureUnit));
            // The pressure unit defaults to cmH2O. The pressure DisplayInfo entries below pass
            // Unit_CentiMeterH2O as a constant rather than reading this setting.
            AllowedValues.Add(TlvTag.PressureUnit, new[] { (int)ValuesPressureUnit.PressureUnit_cmH2O, (int)ValuesPressureUnit.PressureUnit_hPa, (int)ValuesPressureUnit.PressureUnit_mBar });

            // Volume Unit
            AllowedValueTypes.Add(TlvTag.VolumeUnit, typeof(ValuesVolumeUnit));
            // Two volume units, with VolumeUnit_ml as the default. The volume DisplayInfo entries
            // below pass Unit_MilliLiter as a constant.
            AllowedValues.Add(TlvTag.VolumeUnit, new[] { (int)ValuesVolumeUnit.VolumeUnit_ml, (int)ValuesVolumeUnit.Ul });

            // Time Plot Y Axis Scaling
            AllowedValueTypes.Add(TlvTag.TimePlot1YAxisCategory, typeof(ValuesTimePlotYAxisCategory));
            // Four y-axis categories for the first time plot. UserSet_1 defaults it to
            // TimePlotActualVolume, the first entry.
            AllowedValues.Add(TlvTag.TimePlot1YAxisCategory, new[] { (int)ValuesTimePlotYAxisCategory.TimePlotActualVolume, (int)ValuesTimePlotYAxisCategory.TimePlotActualFlow, (int)ValuesTimePlotYAxisCategory.TimePlotActualPressureAtMask, (int)ValuesTimePlotYAxisCategory.MinuteVolume });

            // Measurement Box A-F
            AllowedValueTypes.Add(TlvTag.Measurebox1, typeof(ValuesMeasureBox));
            // BoxB to BoxF share this one array instance. Every measurement box therefore offers
            // the same choices, including None.
            AllowedValues.Add(TlvTag.Measurebox1, new[] { (int)ValuesMeasureBox.MeasureBoxNoData, (int)ValuesMeasureBox.PIP, (int)ValuesMeasureBox.MeasureBoxInspVolume, (int)ValuesMeasureBox.MeasureBoxLeakage, (int)ValuesMeasureBox.MeasureBoxFrequency, (int)ValuesMeasureBox.MeasureBoxPressureMin, (int)ValuesMeasureBox.MeasureBoxFiO2, (int)ValuesMeasureBox.MeasureBoxNoData });
            // Measurebox2 to Measurebox6 are registered after Measurebox1 because each reads its
            // options back through AllowedValues[TlvTag.Measurebox1]. Their defaults further down
            // are PIP, MeasureBoxInspVolume, MeasureBoxLeakage, MeasureBoxFrequency,
            // MeasureBoxPressureMin and MeasureBoxFiO2 for boxes 1 to 6, each a member of this
            // shared list.
            AllowedValueTypes.Add(TlvTag.Measurebox2, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox2, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox3, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox3, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox4, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox4, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox5, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox5, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox6, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox6, AllowedValues[TlvTag.Measurebox1]);

            // Graphics
            AllowedValueTypes.Add(TlvTag.HeadRowMeasurement1, typeof(ValuesMeasureBox));
            // GraphicsBoxA has no None entry, unlike the measurement boxes, so a graphics slot
            // cannot be left empty. GraphicsSelect2 to GraphicsSelect4 share this array instance.
            AllowedValues.Add(TlvTag.HeadRowMeasurement1, new[] { (int)ValuesMeasureBox.PIP, (int)ValuesMeasureBox.MeasureBoxInspVolume, (int)ValuesMeasureBox.MeasureBoxLeakage, (int)ValuesMeasureBox.MeasureBoxFrequency, (int)ValuesMeasureBox.MeasureBoxPressureMin, (int)ValuesMeasureBox.MeasureBoxFiO2, (int)ValuesMeasureBox.MeasureBoxNoData });
            // The four HeadRowMeasurement slots share the HeadRowMeasurement1 array. It differs
            // from the measurement-box list only in lacking the leading MeasureBoxNoData. Their
            // defaults (PIP, MeasureBoxInspVolume, MeasureBoxLeakage and MeasureBoxFrequency) are
            // the first four entries of that array.
            AllowedValueTypes.Add(TlvTag.HeadRowMeasurement2, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.HeadRowMeasurement2, AllowedValues[TlvTag.HeadRowMeasurement1]);
            AllowedValueTypes.Add(TlvTag.HeadRowMeasurement3, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.HeadRowMeasurement3, AllowedValues[TlvTag.HeadRowMeasurement1]);
            AllowedValueTypes.Add(TlvTag.HeadRowMeasurement4, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.HeadRowMeasurement4, AllowedValues[TlvTag.HeadRowMeasurement1]);

            // Time Plot Select
            AllowedValueTypes.Add(TlvTag.PecentilePlot1Type, typeof(ValuesPecentilePlotType));
            // Five plot types including Off. UserSet_1 defaults this setting to
            // GuaranteeTidalVolume, the first entry.
            AllowedValues.Add(TlvTag.PecentilePlot1Type, new[] { (int)ValuesPecentilePlotType.GuaranteeTidalVolume, (int)ValuesPecentilePlotType.GuaranteeFlow, (int)ValuesPecentilePlotType.Off, (int)ValuesPecentilePlotType.Pressure, (int)ValuesPecentilePlotType.TidalVolume });

            // Language ID
            AllowedValueTypes.Add(TlvTag.ActivLanguageID, typeof(ValuesLanguageId));
            // Nine languages are offered, and UserSet_1 defaults to English.
            AllowedValues.Add(TlvTag.ActivLanguageID, new[] { (int)ValuesLanguageId.German, (int)ValuesLanguageId.Greek, (int)ValuesLanguageId.English, (int)ValuesLanguageId.Italian, (int)ValuesLanguageId.Polish, (int)ValuesLanguageId.Spanish, (int)ValuesLanguageId.Turkish, (int)ValuesLanguageId.Chinese, (int)ValuesLanguageId.French });

            // Builds one therapy group for each entry in the SetName option list. Adding a set
            // name above adds another group with these same ranges, and its default mode is PCPS
            // unless it gets a case in the switch.
            foreach (int setNameInt in AllowedValues[TlvTag.ActivTherapyParameterSet])
            {
                // The option list stores plain ints, so each entry is cast back to ValuesSetName.
                // It then serves both as the group key and as the input to the default-mode
                // switch.
                ValuesSetName setName = (ValuesSetName)setNameInt;
                // Left unassigned here because every branch of the switch below, default included,
                // assigns it before it is read.
                ValuesTherapyMode therapyMode;
                // KidsNiv defaults to NIV_McPS_PCPS and KidsCpap to CPAP. KidsIv, and any set name
                // without its own case, defaults to PCPS.
                switch (setName)
                {
                    // TherapySet_2 defaults to PSV and TherapySet_3 to CPAP. TherapySet_1, and any
                    // set name added to the list without its own case, falls through to PCV. All
                    // three defaults are offered whether or not Lavi30 is set.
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
                // The group is added to Groups before any of its parameters are added.
                Groups.Add(setName);
                // The enum overload receives only the default mode. The modes the setting may take
                // come from the TherapyMode list at the top, so a new default placed in the switch
                // also has to appear in both branches of that list.
                AddParameter(TlvTag.TherapyMode, setName, therapyMode, false);
                // The PIP and PHigh ranges are the only ones here that depend on the model
                // variant. Ext uses the 2000 and 4000 pair, and every other device the Std pair,
                // 2000 and 3000.
                if (therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30))
                {
                    // InspirationPressure and PressureSupport differ between the two branches only
                    // in the second numeric argument: 4000 with Lavi30, 3000 without. The other
                    // numbers (2000, 700 and 50) and the last argument are the same.
                    AddParameter(TlvTag.InspirationPressure, setName, 2000, 4000, 700, 50, false);
                    AddParameter(TlvTag.PressureSupport, setName, 2000, 4000, 700, 50, false);
                }
                else
                {
                    AddParameter(TlvTag.InspirationPressure, setName, 2000, 3000, 700, 50, false);
                    AddParameter(TlvTag.PressureSupport, setName, 2000, 3000, 700, 50, false);
                }
                // RespirationFrequency and ExpirationPressure use the overload without a switch
                // type. The InspirationTime pair next uses AutoSwitch, and most alarm limits
                // further down use OffSwitch.
                AddParameter(TlvTag.RespirationFrequency, setName, 12, 50, 4, 1, false);
                // Among the pressure settings, only ExpirationPressure and SafetyVolumeAddPressure
                // get a dependency sequence near the end. InspirationPressure, PressureSupport and
                // CPAPPressure get none.
                AddParameter(TlvTag.ExpirationPressure, setName, 500, 2000, 400, 50, false);
                AddParameter(TlvTag.InspirationTime, setName, 2000, 8000, 300, 100, Parameter.SwitchType.AutoSwitch, false);
                // ExpirationRatio is the only therapy setting passing negative numbers, -50 and
                // -300. Its DisplayInfo below keeps divisor 1 with two decimals and adds
                // I2Econversion.
                AddParameter(TlvTag.ExpirationRatio, setName, -50, 300, -300, 5, Parameter.SwitchType.AutoSwitch, false);
                // The last argument is true only when the Std flag is set. MandTVolumeAssured
                // below follows the same pattern. In both cases the access rights further down
                // depend on the Ext flag instead.
                AddParameter(TlvTag.SafetyVolumeAddPressure, setName, 300, 1000, 300, 50, therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi45));
                // The respiration-frequency alarm limits are set up as a Max and Min pair with
                // OffSwitch. Each has its own dependency sequence near the end and a DisplayInfo
                // carrying the Alarm flag.
                AddParameter(TlvTag.AlarmRespirationFrequencyMax, setName, 30, 120, 10, 1, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmRespirationFrequencyMin, setName, 0, 50, 1, 1, Parameter.SwitchType.OffSwitch, false);
                // InspirationTimeMax uses the overload without a switch type, while
                // InspirationTimeMin further down uses OffSwitch. Both have their own dependency
                // sequence.
                AddParameter(TlvTag.InspirationTimeMax, setName, 4000, 10000, 1000, 100, false);
                // SafetyVolume and SafetyVolumeAddPressure take their last argument from Lavi45,
                // while their access maps near the end come from Lavi30. The flags are tested
                // independently. With Lavi45 alone, the last argument is true and every listed
                // group gets Invisible. With Lavi30 alone, it is false and those groups get Read.
                AddParameter(TlvTag.SafetyVolume, setName, 90, 2000, 100, 10, Parameter.SwitchType.OffSwitch, therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi45));
                // InspirationTriggerIgnoreTime uses OffSwitch. It appears in every mode list
                // except the PCV and CPAP ones.
                AddParameter(TlvTag.InspirationTriggerIgnoreTime, setName, 400, 4000, 500, 100, Parameter.SwitchType.OffSwitch, false);
                // CPAPPressure is named only in the CPAP and TherapyMode_NONE mode lists.
                AddParameter(TlvTag.CPAPPressure, setName, 400, 2000, 400, 50, false);
                // InspiratoryTime is the only therapy setting here whose fifth argument is 0.
                AddParameter(TlvTag.ApnoeWaitTime, setName, 10, 60, 0, 1, false);
                // The tidal and minute volume alarm limits use OffSwitch and are shown with
                // divisor 10 and two decimals in MilliLiter. Each of the four gets its own
                // dependency sequence near the end.
                AddParameter(TlvTag.AlarmTidalVolumeMax, setName, 1000, 2500, 200, 10, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmTidalVolumeMin, setName, 200, 2000, 10, 10, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmMinuteVolumeMax, setName, 700, 25000, 800, 100, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmMinuteVolumeMin, setName, 0, 20000, 100, 100, Parameter.SwitchType.OffSwitch, false);
                // PRESSURE_RISE_TIME_ADAPT has no switch type and is shown as a whole percent with
                // divisor 1.
                AddParameter(TlvTag.PRESSURE_RISE_TIME_ADAPT, setName, 50, 90, 10, 1, false);
                AddParameter(TlvTag.InspirationTimeMin, setName, 400, 5000, 400, 100, Parameter.SwitchType.OffSwitch, false);
                // Both FiO2 alarm limits use OffSwitch, are shown as whole percent values, and
                // appear in every mode list, the CPAP one included.
                AddParameter(TlvTag.AlarmFiO2Max, setName, 29, 100, 30, 1, Parameter.SwitchType.OffSwitch, false);
                AddParameter(TlvTag.AlarmFiO2Min, setName, 17, 90, 18, 1, Parameter.SwitchType.OffSwitch, false);
                // HighPressureAlarmSpontan and LowPressureAlarmSpontan pass identical numbers.
                // Both appear in every mode list.
                AddParameter(TlvTag.HighPressureAlarmSpontan, setName, 300, 1000, 100, 50, false);
                AddParameter(TlvTag.LowPressureAlarmSpontan, setName, 300, 1000, 100, 50, false);
                // PressureEdgeActual and PressureEdge both default to Edge02. That value must stay
                // in their shared option list.
                AddParameter(TlvTag.PressureEdgeInspiration, setName, ValuesPressureEdge.PressureEdgeNormal, false);
                AddParameter(TlvTag.PressureEdgeExpiration, setName, ValuesPressureEdge.PressureEdgeNormal, false);
                AddParameter(TlvTag.SighMode, setName, ValuesSighMode.TidalVolumeMultiplication, false);
                // SighRate uses AutoSwitch, like the InspirationTime pair. It is left out of the
                // PCV and CPAP mode lists.
                AddParameter(TlvTag.SighRate, setName, 3, 10, 1, 1, Parameter.SwitchType.AutoSwitch, false);
                // HandInflationVolumeAlarm is named only in the TherapyMode_NONE, PSVS and CPAP
                // mode lists.
                AddParameter(TlvTag.HandInflationVolumeAlarm, setName, 10, 60, 1, 1, Parameter.SwitchType.OffSwitch, false);
                // CPAPHighLimitAlarm is the last per-set setting, and it appears in every mode
                // list.
                AddParameter(TlvTag.CPAPHighLimitAlarm, setName, 19, 200, 20, 1, Parameter.SwitchType.OffSwitch, false);
            }
            // Non-therapy groups come after the therapy loop, so they are added only once, not
            // once per set name.
            var set = ValuesSetName.DeviceSet_1;
            // The set variable is reused for each non-therapy group. Every AddParameter call lands
            // in whichever group was assigned to it most recently, so moving a call across a later
            // assignment moves that setting into another group.
            Groups.Add(set);
            // KidsIv is the default set name. It must stay in the SetName option list and keep the
            // group that the loop above builds for it.
            AddParameter(TlvTag.ActivTherapyParameterSet, set, ValuesSetName.TherapySet_1, false);
            // NumberOfTherapySet passes 3 in both of its first two numeric slots, the same count
            // as the set names the loop iterated. Its dependency sequence is the last one added,
            // and the only one for a setting outside the therapy groups.
            AddParameter(TlvTag.NumberOfTherapySet, set, 3, 3, 1, 1, false);
            // CriticalLeakageVisualAlert is hidden from Patient and MedicalStaff and read-only for
            // both service groups. Its access map has no Developer entry.
            AddParameter(TlvTag.CriticalLeakageVisualAlert, set, 0, 9999, 0, 1, false);
            // MinutesCountDownTimer is the only entry in this group whose last argument is true.
            // Its upper bound is int.MaxValue. Its access rights below leave it hidden from every
            // group except Factory, which gets read-only access.
            AddParameter(TlvTag.MinutesCountDownTimer, set, 1, int.MaxValue, 0, 1, true);

            // Settings
            set = ValuesSetName.UserSet_1;
            Groups.Add(set);
            // Autostart and AutostartInhibition are the only UserSet_1 settings with a switch
            // type, and both use OffSwitch.
            AddParameter(TlvTag.Autostart, set, 300, 1200, 120, 60, Parameter.SwitchType.OffSwitch, false);
            // AutostartInhibition uses the longer overload, which takes an explicit Minutes unit.
            // Its DisplayInfo further down uses Second.
            AddParameter(TlvTag.AutostartInhibition, set, 120, 1200, 20, 20, 120, 60, 0, 60, ValuesParameterUnit.Unit_Minute, Parameter.SwitchType.OffSwitch, false);
            // The user-mode and language defaults here are both members of the option lists
            // registered for the same tags at the top.
            AddParameter(TlvTag.UserMode, set, ValuesUserMode.User_Patient, false);
            // ENG must stay in the LanguageId option list for this default to be valid.
            AddParameter(TlvTag.ActivLanguageID, set, ValuesLanguageId.English, false);
            // Date, Time and TriggerSensitivity pass the same number in their first two numeric
            // slots (3, 3 and 5), while GuaranteeType2 passes 2 and 3. All four are shown with
            // divisor 1, no decimals and Unit_None.
            AddParameter(TlvTag.Date, set, 3, 3, 1, 1, false);
            AddParameter(TlvTag.GuaranteeType2, set, 2, 3, 1, 1, false);
            AddParameter(TlvTag.Time, set, 3, 3, 1, 1, false);
            // The unit and time-plot defaults in this block each name an entry of the option list
            // registered for the same tag at the top.
            AddParameter(TlvTag.PressureUnit, set, ValuesPressureUnit.PressureUnit_cmH2O, false);
            AddParameter(TlvTag.VolumeUnit, set, ValuesVolumeUnit.VolumeUnit_ml, false);
            AddParameter(TlvTag.TimePlot1YAxisCategory, set, ValuesTimePlotYAxisCategory.TimePlotActualVolume, false);
            // TimePlotDuration is displayed with a divisor of 1000 and the Second unit. Under that
            // divisor, a stored 30000 shows as 30 and 60000 shows as 60.
            AddParameter(TlvTag.TimePlot1TimeRange, set, 30000, 60000, 10000, 10000, false);
            // TrendTable and EventLog use the boolean overload and pass false in both slots.
            // Neither gets a DisplayInfo or an access map below.
            AddParameter(TlvTag.TrendTable, set, false, false);
            AddParameter(TlvTag.EventLog, set, false, false);
            AddParameter(TlvTag.PecentilePlot1Type, set, ValuesPecentilePlotType.GuaranteeTidalVolume, false);
            // The defaults for BoxA to BoxF and for the four graphics slots must each stay in the
            // option list that slot shares.
            AddParameter(TlvTag.Measurebox1, set, ValuesMeasureBox.PIP, false);
            AddParameter(TlvTag.Measurebox2, set, ValuesMeasureBox.MeasureBoxInspVolume, false);
            AddParameter(TlvTag.Measurebox3, set, ValuesMeasureBox.MeasureBoxLeakage, false);
            AddParameter(TlvTag.Measurebox4, set, ValuesMeasureBox.MeasureBoxFrequency, false);
            AddParameter(TlvTag.Measurebox5, set, ValuesMeasureBox.MeasureBoxPressureMin, false);
            AddParameter(TlvTag.Measurebox6, set, ValuesMeasureBox.MeasureBoxFiO2, false);
            AddParameter(TlvTag.HeadRowMeasurement1, set, ValuesMeasureBox.PIP, false);
            AddParameter(TlvTag.HeadRowMeasurement2, set, ValuesMeasureBox.MeasureBoxInspVolume, false);
            AddParameter(TlvTag.HeadRowMeasurement3, set, ValuesMeasureBox.MeasureBoxLeakage, false);
            AddParameter(TlvTag.HeadRowMeasurement4, set, ValuesMeasureBox.MeasureBoxFrequency, false);
            AddParameter(TlvTag.TriggerSensitivity, set, 5, 5, 1, 1, false);

            // Service
            set = ValuesSetName.ExternalSet;
            // ExternalSet collects the serial-number, counter, reset and identity settings. Most
            // of the access maps near the end are for the tags added to this group.
            Groups.Add(set);
            // The serial number entry is defined by two DateTime values: the latest possible
            // instant first, then the earliest.
            AddParameter(TlvTag.PPUUnitSerialNumber, set, new DateTime(2099, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true, false);
            // These five counters use a two-number overload, 0 and 359999999, and are shown in
            // hours with divisor 3600. Their access maps differ. CounterTherapy is writable from
            // MedicalStaff upward, and CounterTherapyService and CounterOperation from
            // ServiceExtern upward. The two Fix counters are hidden from all groups except
            // ServiceIntern, which may only read, and Developer.
            AddParameter(TlvTag.CounterTherapy, set, 0, 359999999, false);
            AddParameter(TlvTag.CounterTherapyService, set, 0, 359999999, false);
            AddParameter(TlvTag.CounterTherapyFix, set, 0, 359999999, false);
            AddParameter(TlvTag.CounterOperation, set, 0, 359999999, false);
            AddParameter(TlvTag.CounterOperationFix, set, 0, 359999999, false);
            // The ServiceInterval display below divides by 3600 to show hours. A stored 54000000
            // divided by 3600 gives 15000.
            AddParameter(TlvTag.CounterTurbine, set, 54000000, 0, false);
            // DeviceID, DistributionName, SerialNumberMode and SerialNumber use the string
            // overload with a literal default. None of them has a DisplayInfo entry, and their
            // access maps below grant at most Read.
            AddParameter(TlvTag.DeviceID, set, "Lavi", false);
            AddParameter(TlvTag.DistributionName, set, "Default_Distr_Name", false);
            AddParameter(TlvTag.SerialNumberMode, set, "Separate", false);
            // UserSNR and DistrSerialNumber both pass 1000 in their first and third numeric slots
            // and step by 1. Their upper numbers, 9999999 and 9999, have seven and four digits.
            AddParameter(TlvTag.UserSNR, set, 1000, 9999999, 1000, 1, false);
            AddParameter(TlvTag.DistrSerialNumber, set, 1000, 9999, 1000, 1, false);
            // The three reset counters share 0 and 65535 (which equals ushort.MaxValue) as their
            // first two numbers, and step by 1. Their access maps are identical.
            AddParameter(TlvTag.GUIReset, set, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.PPUHWReset, set, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.MCUReset, set, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.SerialNumber, set, "Default_SNR", false);
            // Uptime is the only setting here whose fourth argument is int.MinValue.
            AddParameter(TlvTag.Uptime, set, 0, int.MaxValue, int.MinValue, 1, false);

            // Allowed parameter of each mode
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_NONE, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.CPAPPressure, TlvTag.PressureSupport, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.ApnoeWaitTime, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighRate, TlvTag.PRESSURE_RISE_TIME_ADAPT, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.HandInflationVolumeAlarm, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.CPAPHighLimitAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.HighPressureAlarmSpontan, TlvTag.LowPressureAlarmSpontan });
            // Each list names the settings that apply while that mode is active. STANDBY has a
            // list even though it is not in the TherapyMainMode option list. SIMV_VCPSV has a list
            // even though only the Ext flag offers it.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PCV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.CPAPHighLimitAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.HighPressureAlarmSpontan, TlvTag.LowPressureAlarmSpontan });
            // The TherapyMode_NONE list above names all 31 settings the loop adds to each therapy
            // group. Every other mode list is a subset of it starting with TherapyMode. APCV is
            // the PCV list plus SighRate, InspirationTriggerIgnoreTime and
            // AlarmRespirationFrequencyMax; AlarmRespirationFrequencyMin stays out of both.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_APCV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighRate, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.CPAPHighLimitAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.HighPressureAlarmSpontan, TlvTag.LowPressureAlarmSpontan });
            // PSV, the default mode of TherapySet_2, adds to the APCV list InspirationTimeMax,
            // InspirationTimeMin, ApnoeWaitTime, PRESSURE_RISE_TIME_ADAPT and
            // AlarmRespirationFrequencyMin.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.ApnoeWaitTime, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighRate, TlvTag.PRESSURE_RISE_TIME_ADAPT, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.CPAPHighLimitAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.HighPressureAlarmSpontan, TlvTag.LowPressureAlarmSpontan });
            // Compared with PSV, PSVS drops RespirationFrequency, InspirationTime, ExpirationRatio
            // and ApnoeWaitTime and adds HandInflationVolumeAlarm. The PSIMV list next is the only
            // one besides NONE that includes PressureSupport. It leaves out SafetyVolume,
            // SafetyVolumeAddPressure, ApnoeWaitTime and AlarmRespirationFrequencyMin.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSVS, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighRate, TlvTag.PRESSURE_RISE_TIME_ADAPT, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.HandInflationVolumeAlarm, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.CPAPHighLimitAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.HighPressureAlarmSpontan, TlvTag.LowPressureAlarmSpontan });
            // SIMV_VCPSV is the only mode, apart from STANDBY, whose list includes PHigh.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSIMV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.PressureSupport, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.PressureEdgeInspiration, TlvTag.PressureEdgeExpiration, TlvTag.SighRate, TlvTag.PRESSURE_RISE_TIME_ADAPT, TlvTag.InspirationTriggerIgnoreTime, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.CPAPHighLimitAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.HighPressureAlarmSpontan, TlvTag.LowPressureAlarmSpontan });
            // The CPAP mode list leaves out PIP, PEEP, RespirationRate and the breath timing
            // settings. It keeps FlowRise and the alarm limits.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_CPAP, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.CPAPPressure, TlvTag.HandInflationVolumeAlarm, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmTidalVolumeMax, TlvTag.AlarmTidalVolumeMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.CPAPHighLimitAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.HighPressureAlarmSpontan, TlvTag.LowPressureAlarmSpontan });

            // Displayinfos
            DisplayInfos.Add(TlvTag.InspirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // The first argument is the display divisor and the second is the number of decimals.
            // For example, a pressure stored as 2000 with divisor 10 shows as 200.0.
            DisplayInfos.Add(TlvTag.PressureSupport, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // Divisor 1 with no decimals leaves the stored number unchanged, so a
            // RespirationFrequency of 12 shows as 12 beats per minute.
            DisplayInfos.Add(TlvTag.RespirationFrequency, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Bargraph));
            DisplayInfos.Add(TlvTag.ExpirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // InspirationTime, InspirationTriggerIgnoreTime and both InspirationTime limits share
            // divisor 100, one decimal and Unit_Second.
            DisplayInfos.Add(TlvTag.InspirationTime, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            // ETS is the only entry with the I2Econversion flag. It keeps its stored value with a
            // divisor of 1 and shows two decimals.
            DisplayInfos.Add(TlvTag.ExpirationRatio, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.Bargraph | Display.I2Econversion));
            DisplayInfos.Add(TlvTag.SafetyVolumeAddPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            // Each DisplayInfo for a tag whose name contains Alarm carries Display.Alarm alongside
            // Bargraph. Pressure entries add PressureValue and volume entries add VolumeValue, so
            // one entry can combine three flags, as the tidal and minute volume alarms do.
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMax, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
            // SafetyVolume uses the same scaling as the volume alarm limits (divisor 10, two
            // decimals, MilliLiter) but without the Alarm flag.
            DisplayInfos.Add(TlvTag.SafetyVolume, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.InspirationTriggerIgnoreTime, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmTidalVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmTidalVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.InspirationTimeMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.InspirationTimeMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmFiO2Max, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Percent, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.AlarmFiO2Min, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Percent, Display.Alarm | Display.Bargraph));
            // CPAPPressure uses the same pressure display as InspirationPressure, PressureSupport,
            // ExpirationPressure and SafetyVolumeAddPressure: divisor 10, one decimal and
            // PressureValue.
            DisplayInfos.Add(TlvTag.CPAPPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.ApnoeWaitTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
            DisplayInfos.Add(TlvTag.PRESSURE_RISE_TIME_ADAPT, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Percent, Display.Bargraph));
            // The spontaneous pressure alarms combine that pressure display with the Alarm flag.
            DisplayInfos.Add(TlvTag.HighPressureAlarmSpontan, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.LowPressureAlarmSpontan, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_CentiMeterH2O, Display.Alarm | Display.Bargraph | Display.PressureValue));
            // HandInflationVolumeAlarm and CPAPHighLimitAlarm are alarm entries shown unscaled
            // with no decimals, in Unit_Second and Unit_LiterPerMinute respectively.
            DisplayInfos.Add(TlvTag.HandInflationVolumeAlarm, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.CPAPHighLimitAlarm, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph));
            // The Logging, Settings and Service entries use NoFlags, so they get no bargraph or
            // alarm styling.
            DisplayInfos.Add(TlvTag.CriticalLeakageVisualAlert, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            // NumberOfTherapySet, Date, GuaranteeType2, Time and TriggerSensitivity are shown as
            // plain whole numbers with Unit_None.
            DisplayInfos.Add(TlvTag.NumberOfTherapySet, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.AutostartInhibition, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
            DisplayInfos.Add(TlvTag.Date, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.GuaranteeType2, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.TriggerSensitivity, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.TimePlot1TimeRange, new DisplayInfo(1000, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
            DisplayInfos.Add(TlvTag.Time, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
            // With divisor 60 and Unit_Minute, Autostart's numbers 300, 1200, 120 and 60 show as
            // 5, 20, 2 and 1.
            DisplayInfos.Add(TlvTag.Autostart, new DisplayInfo(60, 0, ValuesParameterUnit.Unit_Minute, Display.NoFlags));
            // The service counters are displayed in hours using a divisor of 3600. A stored
            // 359999999 shows as about 99999 hours.
            DisplayInfos.Add(TlvTag.CounterTherapy, new DisplayInfo(3600, 0, ValuesParameterUnit.h, Display.NoFlags));
            // With divisor 3600 and no decimals, a stored 7200 in any of these counters shows as 2
            // hours.
            DisplayInfos.Add(TlvTag.CounterTherapyService, new DisplayInfo(3600, 0, ValuesParameterUnit.h, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterTherapyFix, new DisplayInfo(3600, 0, ValuesParameterUnit.h, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterOperation, new DisplayInfo(3600, 0, ValuesParameterUnit.h, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterOperationFix, new DisplayInfo(3600, 0, ValuesParameterUnit.h, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterTurbine, new DisplayInfo(3600, 0, ValuesParameterUnit.h, Display.NoFlags));
            // UserSNR shows three decimals, and the reset counters show two, even though all of
            // them are plain integers.
            DisplayInfos.Add(TlvTag.UserSNR, new DisplayInfo(1, 3, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.GUIReset, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.PPUHWReset, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.MCUReset, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));

            // AccessRights
            AccessRights[TlvTag.CriticalLeakageVisualAlert] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read }
            };
            // This is the only entry that includes Factory while hiding the setting from every
            // other group.
            AccessRights[TlvTag.MinutesCountDownTimer] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read }
            };
            // CounterTherapy is the only entry that MedicalStaff may write. Patient can only read
            // it.
            AccessRights[TlvTag.CounterTherapy] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read | EnumParaAccessRights.Write }
            };
            // CounterTherapyService, CounterOperation and CounterTurbine share one pattern: Read
            // for Patient and MedicalStaff, and Read and Write from ServiceExtern upward.
            AccessRights[TlvTag.CounterTherapyService] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read | EnumParaAccessRights.Write }
            };
            // The two Fix counters are hidden from Patient, MedicalStaff and ServiceExtern,
            // readable by ServiceIntern, and writable only by Developer.
            AccessRights[TlvTag.CounterTherapyFix] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read | EnumParaAccessRights.Write }
            };
            AccessRights[TlvTag.CounterOperation] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read | EnumParaAccessRights.Write }
            };
            AccessRights[TlvTag.CounterOperationFix] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read | EnumParaAccessRights.Write }
            };
            AccessRights[TlvTag.CounterTurbine] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read | EnumParaAccessRights.Write },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read | EnumParaAccessRights.Write }
            };
            // From DeviceID onward no map grants Write, so the six counter maps above are the only
            // writable ones in this constructor. DeviceID itself is hidden from Patient alone.
            AccessRights[TlvTag.DeviceID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read }
            };
            // DistributionName and UserSNR use the same map: hidden from Patient and MedicalStaff,
            // and read-only for both service groups and Developer.
            AccessRights[TlvTag.DistributionName] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read }
            };
            // SerialNumberMode is the only map that gives plain Read, and nothing more, to all
            // five groups.
            AccessRights[TlvTag.SerialNumberMode] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read }
            };
            AccessRights[TlvTag.UserSNR] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read }
            };
            // DistrSerialNumber is visible only to ServiceIntern and Developer, and both may only
            // read it.
            AccessRights[TlvTag.DistrSerialNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read },
                { ParameterUserGroup.Developer,               EnumParaAccessRights.Read }
            };
            // The reset counters and DistrSNRMode list no Factory entry. Other dictionaries do
            // include Factory.
            AccessRights[TlvTag.GUIReset] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read }
            };
            // PPUHWReset and MCUReset repeat the GUIReset map exactly, with four groups and no
            // Developer entry.
            AccessRights[TlvTag.PPUHWReset] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read }
            };
            AccessRights[TlvTag.MCUReset] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceIntern,               EnumParaAccessRights.Read }
            };
            // SerialNumber lists only Patient, MedicalStaff and ServiceExtern, each with Read. The
            // two maps that follow are built from Lavi30 and list no Developer entry either.
            AccessRights[TlvTag.SerialNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               EnumParaAccessRights.Read },
                { ParameterUserGroup.MedicalStaff,                  EnumParaAccessRights.Read },
                { ParameterUserGroup.ServiceExtern,                 EnumParaAccessRights.Read }
            };
            // Whether the setting is visible depends on the Ext flag. Its parameter entry above
            // depends on the Std flag instead. With only Std set, the setting exists but is hidden
            // from every listed group.
            AccessRights[TlvTag.SafetyVolume] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30) ? EnumParaAccessRights.Read : EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30) ? EnumParaAccessRights.Read : EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30) ? EnumParaAccessRights.Read : EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceIntern,               therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30) ? EnumParaAccessRights.Read : EnumParaAccessRights.Invisible }
            };
            // PLow follows the same Ext and Std split as MandTVolumeAssured.
            AccessRights[TlvTag.SafetyVolumeAddPressure] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>()
            {
                { ParameterUserGroup.Patient,               therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30) ? EnumParaAccessRights.Read : EnumParaAccessRights.Invisible },
                { ParameterUserGroup.MedicalStaff,                  therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30) ? EnumParaAccessRights.Read : EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceExtern,                 therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30) ? EnumParaAccessRights.Read : EnumParaAccessRights.Invisible },
                { ParameterUserGroup.ServiceIntern,               therapyModesFlags.HasFlag(SetupFlagsLavi.Lavi30) ? EnumParaAccessRights.Read : EnumParaAccessRights.Invisible }
            };

            // operation lengths
            OperationLengths.Add(Operation.Dependency, 2);
            // This table gives the byte length of each operation, which is how far to step through
            // the dependency byte arrays below. A wrong length here shifts how every following
            // byte in those arrays is read.
            OperationLengths.Add(Operation.Execute, 1);
            // Lengths run from 1 (Execute and ResetLimit) to 5 (ProcessRelation and
            // InvertReference). The IsMode and two IsSwitch tests take 4, and IsReference,
            // OffsetReference and ScaleReference take 3.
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

            // dependencies
            Dependencies.Add(TlvTag.InspirationTime, new byte[0]);
            // InspirationTime and ExpirationRatio each get a zero-byte entry, so each has a
            // Dependencies key but no operations to step through.
            Dependencies.Add(TlvTag.ExpirationRatio, new byte[0]);
            // Each byte array is a rule sequence made of the operations sized above. Editing one
            // means keeping every operation at the length given in that table.
            Dependencies.Add(TlvTag.ExpirationPressure, new byte[]{ 0,0,10,15,0,13,4,48,0,0,0,3,42,10,0,1,24,4,50,0,0,0,3,42,10,16,0,40,4,48,0,0,1,4,50,0,0,0,3,42,2,1,5,212,254,1 });
            // Rule sequences are added for ExpirationPressure, SafetyVolumeAddPressure,
            // SafetyVolume and InspirationTriggerIgnoreTime, for the Max and Min pairs of the
            // respiration-frequency, tidal-volume, minute-volume, inspiration-time and FiO2
            // limits, and for NumberOfTherapySet. This constructor adds no entry for the other
            // settings.
            Dependencies.Add(TlvTag.SafetyVolumeAddPressure, new byte[]{ 0,0,10,15,0,21,11,61,0,21,4,48,0,1,3,4,48,0,0,0,1,2,1 });
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMax, new byte[]{ 0,1,10,40,0,21,11,82,0,34,4,82,0,0,4,4,82,0,3,0,1,10,150,1,34,4,53,0,0,0,5,5,0,1,2,1 });
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMin, new byte[]{ 0,0,10,40,0,21,11,80,0,34,4,80,0,0,3,4,80,0,3,0,1,10,4,0,34,4,53,0,0,0,5,255,255,1,2,1 });
            Dependencies.Add(TlvTag.SafetyVolume, new byte[]{ 0,0,10,15,0,30,4,48,0,1,3,4,63,0,2,3,4,48,0,0,0,9,8,30,4,61,0,2,0,1,2,1 });
            Dependencies.Add(TlvTag.InspirationTriggerIgnoreTime, new byte[]{ 0,0,10,150,1,47,4,53,0,0,0,10,4,0,26,12,55,0,26,7,0,125,0,0,3,44,7,96,234,0,0,4,0,0,0,3,4,55,0,0,0,6,32,3,8,10,1,2,1 });
            // The Max and Min sequences of each pair sit on adjacent lines but are separate
            // arrays, so editing one side leaves the other unchanged.
            Dependencies.Add(TlvTag.AlarmTidalVolumeMax, new byte[]{ 0,1,10,63,0,36,10,15,0,23,11,61,0,23,4,61,0,0,0,5,50,0,1,11,78,0,36,4,78,0,0,0,5,100,0,1,2,1 });
            Dependencies.Add(TlvTag.AlarmTidalVolumeMin, new byte[]{ 0,0,10,63,0,36,10,15,0,23,11,61,0,23,4,61,0,0,0,5,206,255,1,11,76,0,36,4,76,0,0,0,5,156,255,1,2,1 });
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMax, new byte[]{ 0,1,10,7,0,22,11,61,0,22,4,61,0,0,5,4,53,0,0,0,3,35,11,86,0,33,4,86,0,0,0,3,37,2,1,8,10,5,100,0,1 });
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMin, new byte[]{ 0,0,10,7,0,22,11,61,0,22,4,61,0,0,5,4,53,0,0,0,3,35,11,84,0,33,4,84,0,0,0,3,37,2,1,8,10,5,156,255,1 });
            Dependencies.Add(TlvTag.InspirationTimeMax, new byte[]{ 0,1,10,28,1,21,11,58,0,21,4,58,0,0,4,4,58,0,3,0,1,2,1 });
            Dependencies.Add(TlvTag.InspirationTimeMin, new byte[]{ 0,0,10,28,1,17,4,57,0,0,3,4,57,0,3,0,1,2,1 });
            Dependencies.Add(TlvTag.AlarmFiO2Max, new byte[]{ 0,1,11,90,0,15,4,90,0,0,0,5,10,0,1,2,1 });
            Dependencies.Add(TlvTag.AlarmFiO2Min, new byte[]{ 0,0,11,88,0,15,4,88,0,0,0,5,246,255,1,2,1 });
            // NumberOfTherapySet's eight-byte sequence is the shortest non-empty one here, and the
            // only one for a DeviceSet_1 setting.
            Dependencies.Add(TlvTag.NumberOfTherapySet, new byte[]{ 0,1,4,97,0,0,0,1 });
        }
    }
}
