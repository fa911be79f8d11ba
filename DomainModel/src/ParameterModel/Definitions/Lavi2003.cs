/*
 * Builds the complete parameter lookup for one device family in a single constructor, filling
 * tables inherited from BaseLookup according to the bits in setupFlags. It first registers, per
 * TlvTag, an enum type and the integer codes allowed for it. It then creates one therapy group for
 * each code in the parameter-set list, every group holding the same therapy parameters with
 * flag-dependent numbers, followed by a device group, a user-settings group and an external group.
 * Mode-to-tag lists, display scaling, per-user-group access rights, operation lengths and per-tag
 * dependency byte tables come last. Order matters wherever an entry reads one added earlier, as
 * the copied lists and the group loop both do.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DomainModel.ParameterModel.Parameter;
using ExchangeData.DeviceIdentity;
using ExchangeData.TLV;
using ExchangeData.Enums;

namespace DomainModel.ParameterModel.Definitions
{
	/// <summary>
	/// The Lavi 2003 parameter definition.
	/// </summary>
	internal class Lavi2003 : BaseLookup
	{
        #region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Lavi2003" /> class.
		/// </summary>
		/// <param name="setupFlags">The setup flags.</param>
		internal Lavi2003(int setupFlags) : base(setupFlags)
		{
			// The raw int is cast to SetupFlagsLavi once, and every later HasFlag test reads this
			// same f. HasFlag is true only when all bits of the tested value are set in f, so one
			// int can switch on several variants at once.
			SetupFlagsLavi f = (SetupFlagsLavi) setupFlags;

			// 129 = Therapy-Mode
			this.AllowedValueTypes.Add(TlvTag.TherapyMode, typeof (ValuesTherapyMode));
			// The order of checks sets the precedence: Turbo wins over Follow, and Follow wins
			// over Lavi, when several bits are set. Any other device gets the Lavi list.
			if (f.HasFlag(SetupFlagsLavi.Lavi30))
			{
				// This branch runs whenever the Lavi30 bit is set, whatever else is set. It allows
				// seven therapy-mode codes, which are the Lavi40 list plus 17 at the end. The
				// codes are read as ValuesTherapyMode, the type registered for this tag just
				// above.
				this.AllowedValues.Add(
					TlvTag.TherapyMode,
					new int[] {3, 9, 4, 10, 5, 1, 17});
			}
			else if (f.HasFlag(SetupFlagsLavi.Lavi40))
			{
				// Reached only when Lavi30 is clear and Lavi40 is set. This list is the fallback
				// list with the code 5 inserted between 10 and 1.
				this.AllowedValues.Add(TlvTag.TherapyMode, new int[] {3, 9, 4, 10, 5, 1});
			}
			else
			{
				// Used when neither Lavi30 nor Lavi40 is set, which includes a setupFlags of zero,
				// and allows five codes. All three lists keep 3, 9, 4, 10 as their leading codes
				// in the same order.
				this.AllowedValues.Add(TlvTag.TherapyMode, new int[] {3, 9, 4, 10, 1});
			}

			// 286 = Inspiratory trigger
			this.AllowedValueTypes.Add(TlvTag.PressureEdgeInspiration, typeof (ValuesPressureEdge));
			// Five trigger codes, 1 to 5. Each therapy group later gets PressureEdgeNormal as its
			// default for this tag.
			this.AllowedValues.Add(TlvTag.PressureEdgeInspiration, new[] {1, 2, 3, 4, 5});

			// 283 = Expiratory trigger
			this.AllowedValueTypes.Add(TlvTag.PressureEdgeExpiration, typeof (ValuesPressureEdge));
			// The expiratory trigger takes the inspiratory entry rather than a new array, so both
			// tags start from the same codes. The lookup reads that entry by key, so this line has
			// to stay below the one that adds it.
			this.AllowedValues.Add(TlvTag.PressureEdgeExpiration, this.AllowedValues[TlvTag.PressureEdgeInspiration]);

			// 94 = Sigh mode
			this.AllowedValueTypes.Add(TlvTag.SighMode, typeof (ValuesSighMode));
			// Two codes, 0 and 1. Every therapy group defaults to Sigh_Off further down.
			this.AllowedValues.Add(TlvTag.SighMode, new[] {0, 1});

			// 65 = Rise time
			this.AllowedValueTypes.Add(TlvTag.FlowPattern, typeof (ValuesFlowPattern));
			// Codes 1 to 5 for FlowPattern. Each therapy group later defaults to FlowPattern_2.
			this.AllowedValues.Add(TlvTag.FlowPattern, new[] {1, 2, 3, 4, 5});

			// 97 = Param_Set
			this.AllowedValueTypes.Add(TlvTag.ActivTherapyParameterSet, typeof (ValuesSetName));
			// These three codes do double duty, because the foreach below walks this very list to
			// create one therapy group per code. Adding or removing a code here therefore changes
			// how many groups receive the full therapy parameter set. NumberOfTherapySet in the
			// device group is fixed at 3, the current length of this list.
			this.AllowedValues.Add(TlvTag.ActivTherapyParameterSet, new[] { 1, 2, 3});

			// 34 = User-Mode
			this.AllowedValueTypes.Add(TlvTag.SettingAccessLevel, typeof (ValuesUserMode));
			// Only the codes 0 and 3 are offered here, not a contiguous range. The user-settings
			// group defaults this tag to User_Patient.
			this.AllowedValues.Add(TlvTag.SettingAccessLevel, new[] { 0, 3 });

			// 103 = Pressure unit
			this.AllowedValueTypes.Add(TlvTag.PressureUnit, typeof (ValuesPressureUnit));
			// Three pressure-unit codes. The user-settings default set later is PressureUnit_mBar.
			this.AllowedValues.Add(TlvTag.PressureUnit, new[] { 1, 2, 3 });

			// 254 = Volume unit
			this.AllowedValueTypes.Add(TlvTag.VolumeUnit, typeof (ValuesVolumeUnit));
			// Volume-unit codes 0 and 1. The user-settings default set later is VolumeUnit_ml.
			this.AllowedValues.Add(TlvTag.VolumeUnit, new[] { 0, 1 });

			// 160 = Plot Y-Axis 1
			this.AllowedValueTypes.Add(TlvTag.TimePlot1YAxisCategory, typeof (ValuesTimePlotYAxisCategory));
			// The list is built from enum members cast to int rather than from literals, so it
			// follows the enum if its values change. It offers four categories, and the
			// user-settings default TimePlotActualPressureAtMask is the first of them.
			this.AllowedValues.Add(TlvTag.TimePlot1YAxisCategory, new[]
			{
				(int)ValuesTimePlotYAxisCategory.TimePlotActualPressureAtMask,
				(int)ValuesTimePlotYAxisCategory.TimePlotActualFlow,
				(int)ValuesTimePlotYAxisCategory.TimePlotActualVolume,
				(int)ValuesTimePlotYAxisCategory.AirwayVolumeI2EPercentage,
			});

			// 218 = ML_Box_1
			this.AllowedValueTypes.Add(TlvTag.Measurebox1, typeof (ValuesMeasureBox));
			// Eight measure-box choices, listed by enum member. Boxes 2 to 6 reuse this one list,
			// so an edit here changes the choices for all six boxes. The six user-settings
			// defaults further down are six different members of this list.
			this.AllowedValues.Add(
				TlvTag.Measurebox1,
				new[]
				{
					(int)ValuesMeasureBox.MeasureBoxFiO2,
					(int)ValuesMeasureBox.PeakPressure,
					(int)ValuesMeasureBox.MeasureBoxPressureMAP,
					(int)ValuesMeasureBox.MeasureBoxMinuteVolume,
					(int)ValuesMeasureBox.MeasureBoxFrequency,
					(int)ValuesMeasureBox.TidalVolumeDelIns,
					(int)ValuesMeasureBox.TidalVolumeDelExsp,
					(int)ValuesMeasureBox.MeasureBoxItoE
				});

			// 219 = ML_Box_2
			this.AllowedValueTypes.Add(TlvTag.Measurebox2, typeof (ValuesMeasureBox));
			// Boxes 2 to 6 each read box 1's entry by key, so box 1 must be added first. Each of
			// these lines also needs its own AllowedValueTypes registration directly above it.
			this.AllowedValues.Add(TlvTag.Measurebox2, this.AllowedValues[TlvTag.Measurebox1]);

			// 220 = ML_Box_3
			this.AllowedValueTypes.Add(TlvTag.Measurebox3, typeof (ValuesMeasureBox));
			// Same reuse of the box 1 list as for box 2.
			this.AllowedValues.Add(TlvTag.Measurebox3, this.AllowedValues[TlvTag.Measurebox1]);

			// 221 = ML_Box_4
			this.AllowedValueTypes.Add(TlvTag.Measurebox4, typeof (ValuesMeasureBox));
			this.AllowedValues.Add(TlvTag.Measurebox4, this.AllowedValues[TlvTag.Measurebox1]);

			// 222 = ML_Box_5
			this.AllowedValueTypes.Add(TlvTag.Measurebox5, typeof (ValuesMeasureBox));
			this.AllowedValues.Add(TlvTag.Measurebox5, this.AllowedValues[TlvTag.Measurebox1]);

			// 223 = ML_Box_6
			this.AllowedValueTypes.Add(TlvTag.Measurebox6, typeof (ValuesMeasureBox));
			this.AllowedValues.Add(TlvTag.Measurebox6, this.AllowedValues[TlvTag.Measurebox1]);

			// 278 = Measure Box 1
			this.AllowedValueTypes.Add(TlvTag.HeadRowMeasurement1, typeof (ValuesMeasureBox));
			// The four head-row boxes share a list that differs from the measure-box list. It
			// leaves out MeasureBoxFiO2 and adds MeasureBoxPressureMin at the end, still eight
			// entries in all.
			this.AllowedValues.Add(
				TlvTag.HeadRowMeasurement1,
				new[]
				{
					(int)ValuesMeasureBox.PeakPressure,
					(int)ValuesMeasureBox.MeasureBoxPressureMAP,
					(int)ValuesMeasureBox.MeasureBoxMinuteVolume,
					(int)ValuesMeasureBox.MeasureBoxFrequency,
					(int)ValuesMeasureBox.TidalVolumeDelIns,
					(int)ValuesMeasureBox.TidalVolumeDelExsp,
					(int)ValuesMeasureBox.MeasureBoxItoE,
					(int)ValuesMeasureBox.MeasureBoxPressureMin
				});

			// 279 = Measure Box 2
			this.AllowedValueTypes.Add(TlvTag.HeadRowMeasurement2, typeof (ValuesMeasureBox));
			// Head rows 2 to 4 read head row 1's list by key, the same way the measure boxes do,
			// so head row 1 has to be registered before them.
			this.AllowedValues.Add(TlvTag.HeadRowMeasurement2, this.AllowedValues[TlvTag.HeadRowMeasurement1]);

			// 280 = Measure Box 3
			this.AllowedValueTypes.Add(TlvTag.HeadRowMeasurement3, typeof (ValuesMeasureBox));
			this.AllowedValues.Add(TlvTag.HeadRowMeasurement3, this.AllowedValues[TlvTag.HeadRowMeasurement1]);

			// 281 = Measure Box 4
			this.AllowedValueTypes.Add(TlvTag.HeadRowMeasurement4, typeof (ValuesMeasureBox));
			this.AllowedValues.Add(TlvTag.HeadRowMeasurement4, this.AllowedValues[TlvTag.HeadRowMeasurement1]);

			// 30 = Nm_Plot_Type
			this.AllowedValueTypes.Add(
				TlvTag.PecentilePlot1Type,
				typeof (ValuesPecentilePlotType));
			// Five plot types, cast from enum members. The user-settings group later defaults this
			// tag to PeakPressure, the first entry.
			this.AllowedValues.Add(TlvTag.PecentilePlot1Type, new[]
			{
				(int) ValuesPecentilePlotType.PeakPressure,
				(int) ValuesPecentilePlotType.MeanPressure,
				(int) ValuesPecentilePlotType.PlateauPressure,
				(int) ValuesPecentilePlotType.Pep,
				(int) ValuesPecentilePlotType.Minut_Volume
			});

			// 102 = Language
			this.AllowedValueTypes.Add(TlvTag.ActivLanguageID, typeof (ValuesLanguageId));
			// Ten language codes in this order. The user-settings default set later is English,
			// the third entry.
			this.AllowedValues.Add(TlvTag.ActivLanguageID, new[]
			{
				(int) ValuesLanguageId.German,
				(int) ValuesLanguageId.Greek,
				(int) ValuesLanguageId.English,
				(int) ValuesLanguageId.Italian,
				(int) ValuesLanguageId.Polish,
				(int) ValuesLanguageId.Spanish,
				(int) ValuesLanguageId.Turkish,
				(int) ValuesLanguageId.Chinese,
				(int) ValuesLanguageId.French,
				(int) ValuesLanguageId.Portuguese
			});

			// Parameter scaler stuff
			foreach (int dwObj in this.AllowedValues[TlvTag.ActivTherapyParameterSet])
			{
				// Each allowed parameter-set code becomes a group key by casting it back to
				// ValuesSetName. The loop body adds the same tags to every group, and only the
				// therapy-mode default depends on which group is being built.
				ValuesSetName l = (ValuesSetName) dwObj;

				// Picks the group's starting therapy mode. TherapySet_1 gives TherapyMode_PCV and
				// TherapySet_2 gives TherapyMode_PSV. Any value that is neither of those two falls
				// through to TherapyMode_CPAP, and so would any code later added to the
				// parameter-set list.
				ValuesTherapyMode therapyMode = l ==
				                                ValuesSetName.TherapySet_1
					? ValuesTherapyMode.TherapyMode_PCV
					: l == ValuesSetName.TherapySet_2
						? ValuesTherapyMode.TherapyMode_PSV
						: ValuesTherapyMode.TherapyMode_CPAP;

				// Registers the group key before its parameters are added. Every AddParameter call
				// in this iteration passes the same l.
				this.Groups.Add(l);
				// Stores the chosen starting mode as this group's TherapyMode parameter. The codes
				// allowed for that tag are the flag-dependent list built at the top of the
				// constructor.
				this.AddParameter(TlvTag.TherapyMode, l, therapyMode, false);

				// Same precedence as the allowed-mode check: Turbo, then Follow, then Lavi for
				// any other device.
				if (f.HasFlag(SetupFlagsLavi.Lavi30))
				{
					// In this branch, inspiration pressure and pressure support both get 2000,
					// 4500, 700 and 50. Across the three branches only the second number changes:
					// 4500 here, 4000 for Lavi40 and 3000 otherwise.
					this.AddParameter(
						TlvTag.InspirationPressure,
						l,
						2000,
						4500,
						700,
						50,
						false);
					// Pressure support is kept in step with inspiration pressure in every branch.
					// Changing one pair of numbers without the other would let the two diverge for
					// that device variant.
					this.AddParameter(
						TlvTag.PressureSupport,
						l,
						2000,
						4500,
						700,
						50,
						false);
				}
				else if (f.HasFlag(SetupFlagsLavi.Lavi40))
				{
					// Reached only when Lavi30 is clear and Lavi40 is set. The second number drops
					// to 4000, while 2000, 700 and 50 stay as they are.
					this.AddParameter(
						TlvTag.InspirationPressure,
						l,
						2000,
						4000,
						700,
						50,
						false);
					// The same four numbers as the inspiration pressure just above.
					this.AddParameter(
						TlvTag.PressureSupport,
						l,
						2000,
						4000,
						700,
						50,
						false);
				}
				else
				{
					// Used when neither Lavi30 nor Lavi40 is set, with 3000 as the second number.
					// The first, third and fourth numbers are identical in all three branches.
					this.AddParameter(
						TlvTag.InspirationPressure,
						l,
						2000,
						3000,
						700,
						50,
						false);
					// The same four numbers as the inspiration pressure just above, as in the
					// other two branches.
					this.AddParameter(
						TlvTag.PressureSupport,
						l,
						2000,
						3000,
						700,
						50,
						false);
				}
				// From here to the end of the loop, the calls are the same for every flag
				// combination. The only exceptions are the two calls whose last argument reads the
				// Lavi45 bit.
				this.AddParameter(TlvTag.RespirationFrequency, l, 12, 50, 4, 1, false);
				// ExpirationPressure passes 500, 2000, 400 and 50. The first three numbers are all
				// multiples of the last one.
				this.AddParameter(TlvTag.ExpirationPressure, l, 500, 2000, 400, 50, false);
				// InspirationTime uses the overload that takes a SwitchType, here AutoSwitch. Its
				// numbers 2000, 8000 and 300 are all multiples of 100, which is both its last
				// number and the first argument of its display entry further down.
				this.AddParameter(
					TlvTag.InspirationTime,
					l,
					2000,
					8000,
					300,
					100,
					SwitchType.AutoSwitch,
					false);
				// ExpirationRatio is the only tag in the loop with negative numbers: -50, 300 and
				// -300, with 5 as the last. Its display entry further down uses two decimals and
				// adds the I2Econversion flag.
				this.AddParameter(
					TlvTag.ExpirationRatio,
					l,
					-50,
					300,
					-300,
					5,
					SwitchType.AutoSwitch,
					false);
				// The last argument here is not a constant. It is true exactly when the Lavi45 bit
				// is set, independent of which pressure branch ran above. SafetyVolume uses the
				// same flag, while the access rights for both tags further down test Lavi40.
				this.AddParameter(
					TlvTag.SafetyVolumeAddPressure,
					l,
					300,
					1000,
					300,
					50,
					f.HasFlag(SetupFlagsLavi.Lavi45));
				// This call uses the OffSwitch overload with 30, 120, 10 and 1. The matching
				// minimum alarm that follows passes 0, 50, 1 and 1, where the first number is one
				// below the third.
				this.AddParameter(
					TlvTag.AlarmRespirationFrequencyMax,
					l,
					30,
					120,
					10,
					1,
					SwitchType.OffSwitch,
					false);
				this.AddParameter(TlvTag.AlarmRespirationFrequencyMin, l, 0, 50, 1, 1, SwitchType.OffSwitch, false);
				// InspirationTimeMax passes 4000, 10000, 1000 and 100 with no switch type. Its
				// partner InspirationTimeMin further down takes OffSwitch with 400, 5000, 400 and
				// 100.
				this.AddParameter(
					TlvTag.InspirationTimeMax,
					l,
					4000,
					10000,
					1000,
					100,
					false);
				// SafetyVolume combines OffSwitch with the Lavi45-dependent last argument. Its
				// first number, 90, is one step of 10 below its third number, 100.
				this.AddParameter(
					TlvTag.SafetyVolume,
					l,
					90,
					2000,
					100,
					10,
					SwitchType.OffSwitch,
					f.HasFlag(SetupFlagsLavi.Lavi45));
				// The trigger ignore time passes 400, 4000, 500 and 100 and can be switched off.
				this.AddParameter(
					TlvTag.InspirationTriggerIgnoreTime,
					l,
					400,
					4000,
					500,
					100,
					SwitchType.OffSwitch,
					false);
				// CPAPPressure uses the same numbers for every variant. The mode lists below give
				// this tag only to TherapyMode_CPAP and TherapyMode_NONE.
				this.AddParameter(TlvTag.CPAPPressure, l, 400, 2000, 400, 50, false);
				// MaxInspPressure keeps 4500 as its second number in every variant, unlike
				// inspiration pressure, whose second number follows the flags.
				this.AddParameter(TlvTag.MaxInspPressure, l, 2000, 4500, 400, 50, false);
				// ApnoeWaitTime has 0 as its third number and takes no switch type.
				this.AddParameter(TlvTag.ApnoeWaitTime, l, 10, 60, 0, 1, false);
				// The upper tidal-volume alarm passes 1000, 2500, 200 and 10. The lower one that
				// follows passes 200, 2000, 10 and 10, and both can be switched off.
				this.AddParameter(TlvTag.AlarmTidalVolumeMax, l, 1000, 2500, 200, 10, SwitchType.OffSwitch, false);
				this.AddParameter(TlvTag.AlarmTidalVolumeMin, l, 200, 2000, 10, 10, SwitchType.OffSwitch, false);
				// The upper minute-volume alarm's first number, 700, lies below its third number,
				// 800. The lower alarm starts at 0 with a third number of 100.
				this.AddParameter(TlvTag.AlarmMinuteVolumeMax, l, 700, 25000, 800, 100, SwitchType.OffSwitch, false);
				this.AddParameter(TlvTag.AlarmMinuteVolumeMin, l, 0, 20000, 100, 100, SwitchType.OffSwitch, false);
				// Passes 50, 90, 10 and 1, and its display entry shows the value as a percent
				// without decimals.
				this.AddParameter(TlvTag.PRESSURE_RISE_TIME_ADAPT, l, 50, 90, 10, 1, false);
				this.AddParameter(TlvTag.InspirationTimeMin, l, 400, 5000, 400, 100, SwitchType.OffSwitch, false);
				// In both FiO2 alarms the first number is one below the third: 29 against 30, then
				// 17 against 18.
				this.AddParameter(TlvTag.AlarmFiO2Max, l, 29, 100, 30, 1, SwitchType.OffSwitch, false);
				this.AddParameter(TlvTag.AlarmFiO2Min, l, 17, 90, 18, 1, SwitchType.OffSwitch, false);
				this.AddParameter(TlvTag.HighPressureAlarmSpontan, l, 300, 1000, 100, 50, false);
				this.AddParameter(TlvTag.LowPressureAlarmSpontan, l, 300, 1000, 100, 50, false);
				// Both trigger tags default to PressureEdgeNormal through the enum overload. Their
				// allowed codes are the shared 1 to 5 list.
				this.AddParameter(TlvTag.PressureEdgeInspiration, l, ValuesPressureEdge.PressureEdgeNormal, false);
				this.AddParameter(TlvTag.PressureEdgeExpiration, l, ValuesPressureEdge.PressureEdgeNormal, false);
				// Sigh is off by default in every group. Its allowed codes are 0 and 1.
				this.AddParameter(TlvTag.SighMode, l, ValuesSighMode.Sigh_Off, false);
				// IPeepIncreaseReciprocalProportion passes 3, 10, 1 and 1 with AutoSwitch.
				this.AddParameter(TlvTag.IPeepIncreaseReciprocalProportion, l, 3, 10, 1, 1, SwitchType.AutoSwitch, false);
				this.AddParameter(TlvTag.OxygenFlushExpiratoryPause, l, 10, 60, 1, 1, SwitchType.OffSwitch, false);
				// AlarmApnoeWaitTime's first number, 19, is one below its third number, 20.
				this.AddParameter(TlvTag.AlarmApnoeWaitTime, l, 19, 200, 20, 1, SwitchType.OffSwitch, false);
				// The Cflow target and maximum pressure take fixed numbers. The Cflow minimum
				// pressure further down adds OffSwitch.
				this.AddParameter(TlvTag.CflowTarget, l, 20, 60, 20, 1, false);
				this.AddParameter(TlvTag.CflowMaxPressure, l, 2000, 4500, 500, 50, false);
				this.AddParameter(TlvTag.PresSuppTiDecreaseThreshold, l, 500, 2000, 100, 10, false);
				this.AddParameter(TlvTag.MaxPressureVolume, l, 3000, 4500, 1000, 50, false);
				this.AddParameter(TlvTag.LimitAlarmVti, l, 2000, 8000, 300, 100, false);
				// This overload takes eight numbers followed by a unit and a switch type: 0, 1800,
				// 5, 5, 60, 30, 1, 6, then Unit_Minute and OffSwitch. The same eight-number form
				// is used once more, in the user-settings group.
				this.AddParameter(TlvTag.VoluSupTiInitialPressure, l, 0, 1800, 5, 5, 60, 30, 1, 6, ValuesParameterUnit.Unit_Minute, SwitchType.OffSwitch, false);
				this.AddParameter(TlvTag.CflowMinPressure, l, 200, 2000, 200, 50, SwitchType.OffSwitch, false);
				// The enum overload sets FlowPattern_2 as the default. The codes allowed for this
				// tag are 1 to 5.
				this.AddParameter(TlvTag.FlowPattern, l, ValuesFlowPattern.FlowPattern_2, false);
				// AlarmPressureHigh passes 450, 4500, 500 and 50. AlarmPressureLow that follows
				// passes 0, 4200, 50 and 50, and both can be switched off.
				this.AddParameter(TlvTag.AlarmPressureHigh, l, 450, 4500, 500, 50, SwitchType.OffSwitch, false);
				this.AddParameter(TlvTag.AlarmPressureLow, l, 0, 4200, 50, 50, SwitchType.OffSwitch, false);
				// Both flow-deviation alarms pass 1, 10, 2 and 1 with OffSwitch.
				this.AddParameter(TlvTag.AlarmFlowDeviationPositive, l, 1, 10, 2, 1, SwitchType.OffSwitch, false);
				this.AddParameter(TlvTag.AlarmFlowDeviationNegative, l, 1, 10, 2, 1, SwitchType.OffSwitch, false);
			}

			// Parameter USER-Set
			ValuesSetName setNameWithoutUpdate = ValuesSetName.DeviceSet_1;

			// After the loop, a single device group, DeviceSet_1, is added once. Its parameters
			// are not repeated per therapy set.
			this.Groups.Add(setNameWithoutUpdate);
			// The active parameter set starts at TherapySet_1, the group the loop gave
			// TherapyMode_PCV.
			this.AddParameter(TlvTag.ActivTherapyParameterSet, setNameWithoutUpdate, ValuesSetName.TherapySet_1, false);
			// Passes 3, 3, 1 and 1. The first two numbers equal the number of codes in the
			// parameter-set list, so both would need to change along with that list.
			this.AddParameter(TlvTag.NumberOfTherapySet, setNameWithoutUpdate, 3, 3, 1, 1, false);
			// ServicePin spans 0 to 9999, four decimal digits. Its access rights below let only
			// the two service groups read or write it.
			this.AddParameter(
				TlvTag.ServicePin,
				setNameWithoutUpdate,
				0,
				9999,
				0,
				1,
				false);
			// SbtSbooveTimer takes int.MaxValue as its second number and true as its last
			// argument, the only call in the device group that passes true. Its access rights give
			// Read to Developer alone.
			this.AddParameter(
				TlvTag.SbtSbooveTimer,
				setNameWithoutUpdate,
				1,
				int.MaxValue,
				0,
				1,
				true);

			// A second fixed group, UserSet_1, holds display and user preferences that are not
			// repeated per therapy set.
			ValuesSetName otherSettings = ValuesSetName.UserSet_1;

			// The group key is registered before its parameters, following the same order as the
			// therapy and device groups.
			this.Groups.Add(otherSettings);
			// Passes 300, 1200, 120 and 60, all multiples of 60; for example, 1200 is 20 times 60.
			// Its display entry uses 60 and Unit_Minute.
			this.AddParameter(
				TlvTag.TubeResistanceTableLength,
				otherSettings,
				300,
				1200,
				120,
				60,
				SwitchType.OffSwitch,
				false);
			// This is the second use of the eight-number overload: 120, 1200, 20, 20, 120, 60, 0,
			// 60, then Unit_Minute and OffSwitch.
			this.AddParameter(
				TlvTag.SbtTimeToMachineDependentMinValue,
				otherSettings,
				120,
				1200,
				20,
				20,
				120,
				60,
				0,
				60,
				ValuesParameterUnit.Unit_Minute,
				SwitchType.OffSwitch,
				false);
			// The access level defaults to User_Patient. The codes allowed for this tag are 0 and
			// 3.
			this.AddParameter(TlvTag.SettingAccessLevel, otherSettings, ValuesUserMode.User_Patient, false);
			this.AddParameter(TlvTag.ActivLanguageID, otherSettings, ValuesLanguageId.English, false);
			// SoundVolume and DateTimeFormat pass 3, 3, 1, 1, and BrightnessDisplay passes 2, 3,
			// 1, 1. All three have display entries with factor 1 and NoFlags.
			this.AddParameter(TlvTag.SoundVolume, otherSettings, 3, 3, 1, 1, false);
			this.AddParameter(TlvTag.BrightnessDisplay, otherSettings, 2, 3, 1, 1, false);
			this.AddParameter(TlvTag.DateTimeFormat, otherSettings, 3, 3, 1, 1, false);
			// The pressure unit defaults to PressureUnit_mBar and the volume unit, next, to
			// VolumeUnit_ml. Both are among their allowed codes.
			this.AddParameter(TlvTag.PressureUnit, otherSettings, ValuesPressureUnit.PressureUnit_mBar, false);
			this.AddParameter(TlvTag.VolumeUnit, otherSettings, ValuesVolumeUnit.VolumeUnit_ml, false);
			// Defaults to the first of the four categories allowed for this plot axis.
			this.AddParameter(TlvTag.TimePlot1YAxisCategory, otherSettings, ValuesTimePlotYAxisCategory.TimePlotActualPressureAtMask, false);
			// All four numbers are multiples of 10000; for example, 30000 is 30 times 1000, the
			// factor in its display entry with Unit_Second.
			this.AddParameter(
				TlvTag.MlUpdateTime,
				otherSettings,
				30000,
				60000,
				10000,
				10000,
				false);
			// Boolean settings use the overload that takes a bool default. PlotBox1Hold and
			// CapnoActive both start false.
			this.AddParameter(TlvTag.PlotBox1Hold, otherSettings, false, false);
			this.AddParameter(TlvTag.CapnoActive, otherSettings, false, false);
			// Defaults to PeakPressure, the first of the five allowed plot types.
			this.AddParameter(
				TlvTag.PecentilePlot1Type,
				otherSettings,
				ValuesPecentilePlotType.PeakPressure,
				false);
			// Each of the six measure boxes starts on a different item of the shared eight-item
			// list. MeasureBoxFiO2 and MeasureBoxItoE are allowed but not used as defaults.
			this.AddParameter(TlvTag.Measurebox1, otherSettings, ValuesMeasureBox.PeakPressure, false);
			this.AddParameter(TlvTag.Measurebox2, otherSettings, ValuesMeasureBox.MeasureBoxPressureMAP, false);
			this.AddParameter(TlvTag.Measurebox3, otherSettings, ValuesMeasureBox.MeasureBoxMinuteVolume, false);
			this.AddParameter(TlvTag.Measurebox4, otherSettings, ValuesMeasureBox.MeasureBoxFrequency, false);
			this.AddParameter(TlvTag.Measurebox5, otherSettings, ValuesMeasureBox.TidalVolumeDelIns, false);
			this.AddParameter(TlvTag.Measurebox6, otherSettings, ValuesMeasureBox.TidalVolumeDelExsp, false);
			// The head-row defaults repeat the first four measure-box defaults, and all four are
			// in the head-row list.
			this.AddParameter(TlvTag.HeadRowMeasurement1, otherSettings, ValuesMeasureBox.PeakPressure, false);
			this.AddParameter(TlvTag.HeadRowMeasurement2, otherSettings, ValuesMeasureBox.MeasureBoxPressureMAP, false);
			this.AddParameter(TlvTag.HeadRowMeasurement3, otherSettings, ValuesMeasureBox.MeasureBoxMinuteVolume, false);
			this.AddParameter(TlvTag.HeadRowMeasurement4, otherSettings, ValuesMeasureBox.MeasureBoxFrequency, false);
			// Passes 5, 5, 1 and 1, with a NoFlags display entry of factor 1.
			this.AddParameter(TlvTag.SettingsRestoreUserDefaultParameter, otherSettings, 5, 5, 1, 1, false);

			// ExternalSet collects counters, identity strings and calibration values rather than
			// therapy settings.
			ValuesSetName resultsCluster = ValuesSetName.ExternalSet;
			// Registered as a group before its parameters, as with the other groups.
			this.Groups.Add(resultsCluster);
			// Takes two DateTime bounds, the later one first, then true and false as the last two
			// arguments. This is the only DateTime parameter in the lookup.
			this.AddParameter(TlvTag.FactoryResetDate, resultsCluster, new DateTime(2099, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true, false);
			// The counters use a two-number overload with 0 and 359999999. 359999999 is one less
			// than 100000 × 3600, and 3600 is the first DisplayInfo argument, paired with
			// Unit_Hour, for these counters.
			this.AddParameter(TlvTag.CounterTherapy, resultsCluster, 0, 359999999, false);
			this.AddParameter(TlvTag.CounterTherapyService, resultsCluster, 0, 359999999, false);
			this.AddParameter(TlvTag.CounterTherapyFix, resultsCluster, 0, 359999999, false);
			this.AddParameter(TlvTag.CounterOperation, resultsCluster, 0, 359999999, false);
			this.AddParameter(TlvTag.CounterOperationFix, resultsCluster, 0, 359999999, false);
			// CounterTurbine passes its numbers as 54000000 then 0, the other way round from the
			// counters above. 54000000 is 15000 × 3600.
			this.AddParameter(TlvTag.CounterTurbine, resultsCluster, 54000000, 0, false);
			// Identity strings use the string overload with a fixed default text. The access
			// rights for DeviceID give every listed group Read except Patient.
			this.AddParameter(TlvTag.DeviceID, resultsCluster, "Lavi", false);
			this.AddParameter(TlvTag.DistributionName, resultsCluster, "Default_Distr_Name", false);
			this.AddParameter(TlvTag.SiliconeTubeId, resultsCluster, string.Empty, false);
			// Passes 1000, 9999999, 1000 and 1, and its display entry uses factor 1 with three
			// decimals.
			this.AddParameter(TlvTag.SiliconeTubeLastUseDateTime, resultsCluster, 1000, 9999999, 1000, 1, false);
			// TubeSeriesNumber spans 1000 to 9999, which are the four-digit numbers.
			this.AddParameter(TlvTag.TubeSeriesNumber, resultsCluster, 1000, 9999, 1000, 1, false);
			// OffsetO2F, OffsetO2P and SpnoxorMasterSerialNumber all span 0 to 65535, the full
			// unsigned 16-bit range.
			this.AddParameter(TlvTag.OffsetO2F, resultsCluster, 0, 65535, 0, 1, false);
			this.AddParameter(TlvTag.OffsetO2P, resultsCluster, 0, 65535, 0, 1, false);
			this.AddParameter(TlvTag.SpnoxorMasterSerialNumber, resultsCluster, 0, 65535, 0, 1, false);
			// SerialNumber takes a fixed default string, like DeviceID and DistributionName.
			this.AddParameter(TlvTag.SerialNumber, resultsCluster, "Default_SNR", false);
			// TimeZoneOffset uses int.MaxValue and int.MinValue as its second and third numbers,
			// so any Int32 value falls between them. Its first number is 0.
			this.AddParameter(TlvTag.TimeZoneOffset, resultsCluster, 0, int.MaxValue, int.MinValue, 1, false);

			// ParameterDependencies
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_NONE,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.InspirationPressure,
					TlvTag.MaxInspPressure,
					TlvTag.CPAPPressure,
					TlvTag.PresSuppTiDecreaseThreshold,
					TlvTag.MaxPressureVolume,
					TlvTag.PressureSupport,
					TlvTag.ExpirationPressure,
					TlvTag.RespirationFrequency,
					TlvTag.InspirationTime,
					TlvTag.ExpirationRatio,
					TlvTag.LimitAlarmVti,
					TlvTag.InspirationTimeMax,
					TlvTag.InspirationTimeMin,
					TlvTag.ApnoeWaitTime,
					TlvTag.FlowPattern,
					TlvTag.PressureEdgeInspiration,
					TlvTag.PressureEdgeExpiration,
					TlvTag.IPeepIncreaseReciprocalProportion,
					TlvTag.PRESSURE_RISE_TIME_ADAPT,
					TlvTag.InspirationTriggerIgnoreTime,
					TlvTag.SafetyVolume,
					TlvTag.SafetyVolumeAddPressure,
					TlvTag.SighMode,
					TlvTag.CflowTarget,
					TlvTag.CflowMaxPressure,
					TlvTag.CflowMinPressure,
					TlvTag.OxygenFlushExpiratoryPause,
					TlvTag.VoluSupTiInitialPressure,
					TlvTag.AlarmPressureHigh,
					TlvTag.AlarmPressureLow,
					TlvTag.AlarmFlowDeviationPositive,
					TlvTag.AlarmFlowDeviationNegative,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmRespirationFrequencyMin,
					TlvTag.AlarmTidalVolumeMax,
					TlvTag.AlarmTidalVolumeMin,
					TlvTag.AlarmMinuteVolumeMax,
					TlvTag.AlarmMinuteVolumeMin,
					TlvTag.AlarmApnoeWaitTime,
					TlvTag.AlarmFiO2Max,
					TlvTag.AlarmFiO2Min,
					TlvTag.HighPressureAlarmSpontan,
					TlvTag.LowPressureAlarmSpontan
				});
			// Each mode maps to the tags that belong to it, and every list starts with
			// TherapyMode. The TherapyMode_NONE list above holds all 44 tags the therapy-group
			// loop adds. PCV keeps 20 of them, including both triggers, SafetyVolume and the tidal
			// and minute-volume alarms.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_PCV,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.InspirationPressure,
					TlvTag.ExpirationPressure,
					TlvTag.RespirationFrequency,
					TlvTag.InspirationTime,
					TlvTag.ExpirationRatio,
					TlvTag.PressureEdgeInspiration,
					TlvTag.PressureEdgeExpiration,
					TlvTag.SafetyVolume,
					TlvTag.SafetyVolumeAddPressure,
					TlvTag.SighMode,
					TlvTag.AlarmTidalVolumeMax,
					TlvTag.AlarmTidalVolumeMin,
					TlvTag.AlarmMinuteVolumeMax,
					TlvTag.AlarmMinuteVolumeMin,
					TlvTag.AlarmApnoeWaitTime,
					TlvTag.AlarmFiO2Max,
					TlvTag.AlarmFiO2Min,
					TlvTag.HighPressureAlarmSpontan,
					TlvTag.LowPressureAlarmSpontan
				});
			// APCV is the PCV list plus IPeepIncreaseReciprocalProportion,
			// InspirationTriggerIgnoreTime and AlarmRespirationFrequencyMax, 23 tags in all.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_APCV,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.InspirationPressure,
					TlvTag.ExpirationPressure,
					TlvTag.RespirationFrequency,
					TlvTag.InspirationTime,
					TlvTag.ExpirationRatio,
					TlvTag.PressureEdgeInspiration,
					TlvTag.PressureEdgeExpiration,
					TlvTag.IPeepIncreaseReciprocalProportion,
					TlvTag.InspirationTriggerIgnoreTime,
					TlvTag.SafetyVolume,
					TlvTag.SafetyVolumeAddPressure,
					TlvTag.SighMode,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmTidalVolumeMax,
					TlvTag.AlarmTidalVolumeMin,
					TlvTag.AlarmMinuteVolumeMax,
					TlvTag.AlarmMinuteVolumeMin,
					TlvTag.AlarmApnoeWaitTime,
					TlvTag.AlarmFiO2Max,
					TlvTag.AlarmFiO2Min,
					TlvTag.HighPressureAlarmSpontan,
					TlvTag.LowPressureAlarmSpontan
				});
			// PSV extends the APCV list with InspirationTimeMax, InspirationTimeMin,
			// ApnoeWaitTime, PRESSURE_RISE_TIME_ADAPT and AlarmRespirationFrequencyMin, 28 tags in
			// all.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_PSV,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.InspirationPressure,
					TlvTag.ExpirationPressure,
					TlvTag.RespirationFrequency,
					TlvTag.InspirationTime,
					TlvTag.ExpirationRatio,
					TlvTag.InspirationTimeMax,
					TlvTag.InspirationTimeMin,
					TlvTag.ApnoeWaitTime,
					TlvTag.PressureEdgeInspiration,
					TlvTag.PressureEdgeExpiration,
					TlvTag.IPeepIncreaseReciprocalProportion,
					TlvTag.PRESSURE_RISE_TIME_ADAPT,
					TlvTag.InspirationTriggerIgnoreTime,
					TlvTag.SafetyVolume,
					TlvTag.SafetyVolumeAddPressure,
					TlvTag.SighMode,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmRespirationFrequencyMin,
					TlvTag.AlarmTidalVolumeMax,
					TlvTag.AlarmTidalVolumeMin,
					TlvTag.AlarmMinuteVolumeMax,
					TlvTag.AlarmMinuteVolumeMin,
					TlvTag.AlarmApnoeWaitTime,
					TlvTag.AlarmFiO2Max,
					TlvTag.AlarmFiO2Min,
					TlvTag.HighPressureAlarmSpontan,
					TlvTag.LowPressureAlarmSpontan
				});
			// PSVS drops RespirationFrequency, InspirationTime, ExpirationRatio and ApnoeWaitTime
			// from the PSV list and adds OxygenFlushExpiratoryPause, leaving 25 tags.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_PSVS,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.InspirationPressure,
					TlvTag.ExpirationPressure,
					TlvTag.InspirationTimeMax,
					TlvTag.InspirationTimeMin,
					TlvTag.PressureEdgeInspiration,
					TlvTag.PressureEdgeExpiration,
					TlvTag.IPeepIncreaseReciprocalProportion,
					TlvTag.PRESSURE_RISE_TIME_ADAPT,
					TlvTag.InspirationTriggerIgnoreTime,
					TlvTag.SafetyVolume,
					TlvTag.SafetyVolumeAddPressure,
					TlvTag.SighMode,
					TlvTag.OxygenFlushExpiratoryPause,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmRespirationFrequencyMin,
					TlvTag.AlarmTidalVolumeMax,
					TlvTag.AlarmTidalVolumeMin,
					TlvTag.AlarmMinuteVolumeMax,
					TlvTag.AlarmMinuteVolumeMin,
					TlvTag.AlarmApnoeWaitTime,
					TlvTag.AlarmFiO2Max,
					TlvTag.AlarmFiO2Min,
					TlvTag.HighPressureAlarmSpontan,
					TlvTag.LowPressureAlarmSpontan
				});
			// PSIMV is the only mode list apart from NONE that includes PressureSupport. It
			// carries neither SafetyVolume nor SafetyVolumeAddPressure, and has 25 tags.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_PSIMV,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.InspirationPressure,
					TlvTag.PressureSupport,
					TlvTag.ExpirationPressure,
					TlvTag.RespirationFrequency,
					TlvTag.InspirationTime,
					TlvTag.ExpirationRatio,
					TlvTag.InspirationTimeMax,
					TlvTag.InspirationTimeMin,
					TlvTag.PressureEdgeInspiration,
					TlvTag.PressureEdgeExpiration,
					TlvTag.IPeepIncreaseReciprocalProportion,
					TlvTag.PRESSURE_RISE_TIME_ADAPT,
					TlvTag.InspirationTriggerIgnoreTime,
					TlvTag.SighMode,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmTidalVolumeMax,
					TlvTag.AlarmTidalVolumeMin,
					TlvTag.AlarmMinuteVolumeMax,
					TlvTag.AlarmMinuteVolumeMin,
					TlvTag.AlarmApnoeWaitTime,
					TlvTag.AlarmFiO2Max,
					TlvTag.AlarmFiO2Min,
					TlvTag.HighPressureAlarmSpontan,
					TlvTag.LowPressureAlarmSpontan
				});
			// CPAP has 14 tags: its single pressure, CPAPPressure, plus oxygen flush and the alarm
			// limits.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_CPAP,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.CPAPPressure,
					TlvTag.OxygenFlushExpiratoryPause,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmRespirationFrequencyMin,
					TlvTag.AlarmTidalVolumeMax,
					TlvTag.AlarmTidalVolumeMin,
					TlvTag.AlarmMinuteVolumeMax,
					TlvTag.AlarmMinuteVolumeMin,
					TlvTag.AlarmApnoeWaitTime,
					TlvTag.AlarmFiO2Max,
					TlvTag.AlarmFiO2Min,
					TlvTag.HighPressureAlarmSpontan,
					TlvTag.LowPressureAlarmSpontan
				});
			// CPF is the only mode, apart from NONE, with the three Cflow tags, AlarmPressureHigh,
			// AlarmPressureLow and both flow-deviation alarms. It has 13 tags.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_CPF,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.CflowTarget,
					TlvTag.CflowMaxPressure,
					TlvTag.CflowMinPressure,
					TlvTag.OxygenFlushExpiratoryPause,
					TlvTag.AlarmPressureHigh,
					TlvTag.AlarmPressureLow,
					TlvTag.AlarmFlowDeviationPositive,
					TlvTag.AlarmFlowDeviationNegative,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmRespirationFrequencyMin,
					TlvTag.AlarmFiO2Max,
					TlvTag.AlarmFiO2Min
				});
			// VCV has nine tags and is the only mode besides NONE that lists MaxInspPressure. It
			// lists the inspiratory trigger but not the expiratory one.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_VCV,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.MaxInspPressure,
					TlvTag.LimitAlarmVti,
					TlvTag.PressureEdgeInspiration,
					TlvTag.IPeepIncreaseReciprocalProportion,
					TlvTag.InspirationTriggerIgnoreTime,
					TlvTag.VoluSupTiInitialPressure,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmRespirationFrequencyMin
				});
			// VSIMV is the only mode besides NONE that lists FlowPattern,
			// PresSuppTiDecreaseThreshold and MaxPressureVolume, and it has 11 tags.
			this.MapModeToParameter.Add(
				ValuesTherapyMode.TherapyMode_VSIMV,
				new List<TlvTag>
				{
					TlvTag.TherapyMode,
					TlvTag.PresSuppTiDecreaseThreshold,
					TlvTag.MaxPressureVolume,
					TlvTag.LimitAlarmVti,
					TlvTag.FlowPattern,
					TlvTag.IPeepIncreaseReciprocalProportion,
					TlvTag.InspirationTriggerIgnoreTime,
					TlvTag.VoluSupTiInitialPressure,
					TlvTag.AlarmTidalVolumeMin,
					TlvTag.AlarmRespirationFrequencyMax,
					TlvTag.AlarmRespirationFrequencyMin
				});

			// Displays
			this.DisplayInfos.Add(TlvTag.InspirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			// Pressure tags share factor 10, one decimal and mbar with the Bargraph and
			// PressureValue flags. The same pattern recurs for the expiration, CPAP, Cflow,
			// MaxInsp and MaxPressureVolume entries.
			this.DisplayInfos.Add(TlvTag.PressureSupport, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			// Rates use factor 1 with no decimals and Unit_BeatsPerMinute.
			this.DisplayInfos.Add(TlvTag.RespirationFrequency, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.ExpirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			// Time tags use factor 100, one decimal and Unit_Second. Their parameter numbers, such
			// as 2000, 8000 and 300, are multiples of 100.
			this.DisplayInfos.Add(TlvTag.InspirationTime, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
			// ExpirationRatio alone carries the I2Econversion flag, with factor 1 and two
			// decimals.
			this.DisplayInfos.Add(TlvTag.ExpirationRatio, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.Bargraph | Display.I2Econversion));
			this.DisplayInfos.Add(TlvTag.SafetyVolumeAddPressure, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			// Alarm limits add the Alarm flag to Bargraph. Each max/min pair here shares identical
			// DisplayInfo arguments.
			this.DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMax, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));
			// Volume tags use factor 10, two decimals and Unit_MilliLiter with the VolumeValue
			// flag.
			this.DisplayInfos.Add(TlvTag.SafetyVolume, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Bargraph | Display.VolumeValue));
			this.DisplayInfos.Add(TlvTag.InspirationTriggerIgnoreTime, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.AlarmTidalVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
			this.DisplayInfos.Add(TlvTag.AlarmTidalVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
			this.DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
			this.DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Alarm | Display.Bargraph | Display.VolumeValue));
			this.DisplayInfos.Add(TlvTag.InspirationTimeMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.InspirationTimeMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.AlarmFiO2Max, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.AlarmFiO2Min, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.CPAPPressure, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			// ApnoeWaitTime uses factor 1 with no decimals, matching its step of 1.
			this.DisplayInfos.Add(TlvTag.ApnoeWaitTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.PRESSURE_RISE_TIME_ADAPT, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.HighPressureAlarmSpontan, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Alarm | Display.Bargraph | Display.PressureValue));
			this.DisplayInfos.Add(TlvTag.LowPressureAlarmSpontan, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Alarm | Display.Bargraph | Display.PressureValue));
			this.DisplayInfos.Add(TlvTag.OxygenFlushExpiratoryPause, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Alarm | Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.AlarmApnoeWaitTime, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph));
			// NoFlags entries carry a factor and a unit but none of the Bargraph, Alarm, pressure
			// or volume flags.
			this.DisplayInfos.Add(TlvTag.ServicePin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.NumberOfTherapySet, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.SbtTimeToMachineDependentMinValue, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.SoundVolume, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.BrightnessDisplay, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.SettingsRestoreUserDefaultParameter, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
			// MlUpdateTime uses factor 1000 with Unit_Second.
			this.DisplayInfos.Add(TlvTag.MlUpdateTime, new DisplayInfo(1000, 0, ValuesParameterUnit.Unit_Second, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.DateTimeFormat, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_None, Display.NoFlags));
			// TubeResistanceTableLength uses factor 60 with Unit_Minute, which matches its step of
			// 60.
			this.DisplayInfos.Add(TlvTag.TubeResistanceTableLength, new DisplayInfo(60, 0, ValuesParameterUnit.Unit_Minute, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.CflowTarget, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.AlarmFlowDeviationPositive, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.AlarmFlowDeviationNegative, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.CflowMaxPressure, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			this.DisplayInfos.Add(TlvTag.CflowMinPressure, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			this.DisplayInfos.Add(TlvTag.MaxInspPressure, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			this.DisplayInfos.Add(TlvTag.AlarmPressureHigh, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Alarm | Display.Bargraph | Display.PressureValue));
			this.DisplayInfos.Add(TlvTag.AlarmPressureLow, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Alarm | Display.Bargraph | Display.PressureValue));
			this.DisplayInfos.Add(TlvTag.PresSuppTiDecreaseThreshold, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_MilliLiter, Display.Bargraph | Display.VolumeValue));
			// All six counters share factor 3600 with Unit_Hour and no decimals.
			this.DisplayInfos.Add(TlvTag.CounterTherapy, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.CounterTherapyService, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.CounterTherapyFix, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.CounterOperation, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.CounterOperationFix, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.CounterTurbine, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
			// This entry uses factor 1 with three decimals and no unit.
			this.DisplayInfos.Add(TlvTag.SiliconeTubeLastUseDateTime, new DisplayInfo(1, 3, ValuesParameterUnit.Unit_None, Display.NoFlags));
			// The two offsets and SpnoxorMasterSerialNumber use factor 1 with two decimals and no
			// unit.
			this.DisplayInfos.Add(TlvTag.OffsetO2F, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.OffsetO2P, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.SpnoxorMasterSerialNumber, new DisplayInfo(1, 2, ValuesParameterUnit.Unit_None, Display.NoFlags));
			this.DisplayInfos.Add(TlvTag.MaxPressureVolume, new DisplayInfo(10, 1, ValuesParameterUnit.mbar, Display.Bargraph | Display.PressureValue));
			this.DisplayInfos.Add(TlvTag.LimitAlarmVti, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_Second, Display.Bargraph));
			this.DisplayInfos.Add(TlvTag.VoluSupTiInitialPressure, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Second, Display.Alarm | Display.Bargraph));

			// Access Rights
			Dictionary<ParameterUserGroup, EnumParaAccessRights> d;

			// TlvTag.ServicePin
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// Each restricted tag gets a new dictionary that maps every listed ParameterUserGroup
			// to its rights, combined with | where a group has more than one. Adding the same
			// group twice within one block would throw ArgumentException, since a Dictionary holds
			// one entry per key. ServicePin is readable and writable only by the two service
			// groups.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Write);
			// Stores the rights for this tag through the indexer. d then receives a fresh
			// dictionary for the next tag, so no two tags share one object.
			this.AccessRights[TlvTag.ServicePin] = d;

			// TlvTag.SbtSbooveTimer
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// SbtSbooveTimer is hidden from the first four groups and readable only by Developer,
			// which has no Write right.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.SbtSbooveTimer] = d;

			// TlvTag.CounterTherapy
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// Patient may read this counter, and MedicalStaff may also write it. The other three
			// groups get Read and Reset.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Write);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			this.AccessRights[TlvTag.CounterTherapy] = d;

			// TlvTag.CounterTherapyService
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// Unlike CounterTherapy, no group gets Write here. The three upper groups get Reset.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			this.AccessRights[TlvTag.CounterTherapyService] = d;

			// TlvTag.CounterTherapyFix
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// The Fix counter is hidden from Patient, MedicalStaff and ServiceExtern.
			// ServiceIntern may only read it, and Developer may read and reset it.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			this.AccessRights[TlvTag.CounterTherapyFix] = d;

			// TlvTag.CounterOperation
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			this.AccessRights[TlvTag.CounterOperation] = d;

			// TlvTag.CounterOperationFix
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			this.AccessRights[TlvTag.CounterOperationFix] = d;

			// TlvTag.CounterTurbine
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// CounterTurbine repeats the CounterOperation rights group for group.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Reset);
			this.AccessRights[TlvTag.CounterTurbine] = d;

			// TlvTag.DeviceID
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// Every listed group except Patient may read DeviceID, and none may write it.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.DeviceID] = d;

			// TlvTag.DistributionName
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.DistributionName] = d;

			// TlvTag.SiliconeTubeId
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// SiliconeTubeId is readable by all five groups and writable by none.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.SiliconeTubeId] = d;

			// TlvTag.SiliconeTubeLastUseDateTime
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.SiliconeTubeLastUseDateTime] = d;

			// TlvTag.TubeSeriesNumber
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// Only ServiceIntern and Developer may read TubeSeriesNumber.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.Developer, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.TubeSeriesNumber] = d;

			// TlvTag.OffsetO2F
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// The offset blocks list four groups and add no Developer entry.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.OffsetO2F] = d;

			// TlvTag.OffsetO2P
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.OffsetO2P] = d;

			// TlvTag.SpnoxorMasterSerialNumber
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.SpnoxorMasterSerialNumber] = d;

			// TlvTag.SerialNumber
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// SerialNumber lists only Patient, MedicalStaff and ServiceExtern, each with Read.
			d.Add(ParameterUserGroup.Patient, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read);
			d.Add(ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read);
			this.AccessRights[TlvTag.SerialNumber] = d;

			// TlvTag.SafetyVolume
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// Unlike the if/else chains above, this test reads only the Lavi40 bit. With it set,
			// all four listed groups get Read and Write, even when Lavi30 is set as well; without
			// it every listed group gets NoAccess. No Developer entry is added.
			d.Add(ParameterUserGroup.Patient, f.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, f.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, f.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceIntern, f.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess);
			this.AccessRights[TlvTag.SafetyVolume] = d;

			// TlvTag.SafetyVolumeAddPressure
			d = new Dictionary<ParameterUserGroup, EnumParaAccessRights>();
			// Uses the same rule as SafetyVolume: the four groups get Read and Write only when the
			// Lavi40 bit is set.
			d.Add(ParameterUserGroup.Patient, f.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.MedicalStaff, f.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceExtern, f.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess);
			d.Add(ParameterUserGroup.ServiceIntern, f.HasFlag(SetupFlagsLavi.Lavi40) ? EnumParaAccessRights.Read | EnumParaAccessRights.Write : EnumParaAccessRights.NoAccess);
			this.AccessRights[TlvTag.SafetyVolumeAddPressure] = d;

			// operation lengths
			this.OperationLengths.Add(Operation.Dependency, 2);
			// Together with Dependency just above, thirteen operations each get one fixed number
			// between 1 and 5. Each Operation appears once in this table.
			this.OperationLengths.Add(Operation.Execute, 1);
			this.OperationLengths.Add(Operation.ResetLimit, 1);
			this.OperationLengths.Add(Operation.Jump, 2);
			// ProcessRelation and InvertReference get 5, the largest number in the table.
			this.OperationLengths.Add(Operation.ProcessRelation, 5);
			this.OperationLengths.Add(Operation.OffsetReference, 3);
			this.OperationLengths.Add(Operation.ScaleReference, 3);
			this.OperationLengths.Add(Operation.InvertReference, 5);
			this.OperationLengths.Add(Operation.ForceStep, 2);
			this.OperationLengths.Add(Operation.IsReference, 3);
			// The mode check and both switch-state checks share 4. IsReference gets 3, like
			// OffsetReference and ScaleReference.
			this.OperationLengths.Add(Operation.IsMode, 4);
			this.OperationLengths.Add(Operation.IsSwitchInactive, 4);
			this.OperationLengths.Add(Operation.IsSwitchActive, 4);

			// parameter dependencies
			// 55
			this.Dependencies.Add(TlvTag.InspirationTime, new byte[] { });

			// 197
			this.Dependencies.Add(TlvTag.ExpirationRatio, new byte[] { });

			// 49
			this.Dependencies.Add(
				TlvTag.ExpirationPressure,
				new byte[]
				{
					0, 0, 10, 15, 0, 13, 4, 48, 0, 0, 0, 3, 42, 10, 0, 1, 24, 4, 50, 0, 0, 0, 3, 42, 10,
					16, 0, 40, 4, 48, 0, 0, 1, 4, 50, 0, 0, 0, 3, 42, 2, 1, 5, 212, 254, 1
				});

			// 63
			this.Dependencies.Add(
				TlvTag.SafetyVolumeAddPressure,
				new byte[]
				{
					0, 0, 10, 15, 0, 21, 11, 61, 0, 21, 4, 48, 0, 1, 3, 4, 48, 0, 0, 0, 1, 2, 1
				});

			// 80
			this.Dependencies.Add(
				TlvTag.AlarmRespirationFrequencyMax,
				new byte[]
				{
					0, 1, 10, 40, 224, 21, 11, 82, 0, 34, 4, 82, 0, 0, 4, 4, 82, 0, 3, 0, 1, 10, 150,
					1, 34, 4, 53, 0, 0, 0, 5, 5, 0, 1, 2, 1
				});

			// 82
			this.Dependencies.Add(
				TlvTag.AlarmRespirationFrequencyMin,
				new byte[]
				{
					0, 0, 10, 40, 224, 21, 11, 80, 0, 34, 4, 80, 0, 0, 3, 4, 80, 0, 3, 0, 1, 10, 4,
					0, 34, 4, 53, 0, 0, 0, 5, 255, 255, 1, 2, 1
				});

			// 61
			this.Dependencies.Add(
				TlvTag.SafetyVolume,
				new byte[]
				{
					0, 0, 10, 15, 0, 30, 4, 48, 0, 1, 3, 4, 63, 0, 2, 3,
					4, 48, 0, 0, 0, 9, 8, 30, 4, 61, 0, 2, 0, 1, 2, 1
				});

			// 72
			this.Dependencies.Add(
				TlvTag.InspirationTriggerIgnoreTime,
				new byte[]
				{
					0, 0, 10, 150, 1, 47, 4, 53, 0, 0, 0, 10, 4, 0, 26, 12, 55, 0, 26, 7, 0, 125,
					0, 0, 3, 44, 7, 96, 234, 0, 0, 4, 0, 0, 0, 3, 4, 55, 0, 0, 0, 6,
					32, 3, 8, 10, 1, 2, 1
				});

			// 76
			this.Dependencies.Add(
				TlvTag.AlarmTidalVolumeMax,
				new byte[]
				{
					0, 1, 10, 63, 0, 36, 10, 15, 0, 23, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 50, 0, 1,
					11, 78, 0, 36, 4, 78, 0, 0, 0, 5, 100, 0, 1, 2, 1
				});

			// 78
			this.Dependencies.Add(
				TlvTag.AlarmTidalVolumeMin,
				new byte[]
				{
					0, 0, 10, 63, 0, 36, 10, 15, 0, 23, 11, 61, 0, 23, 4, 61, 0, 0, 0, 5, 206, 255, 1,
					11, 76, 0, 36, 4, 76, 0, 0, 0, 5, 156, 255, 1, 2, 1
				});

			// 84
			this.Dependencies.Add(
				TlvTag.AlarmMinuteVolumeMax,
				new byte[]
				{
					0, 1, 10, 7, 0, 22, 11, 61, 0, 22, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 3, 35, 11,
					86, 0, 33, 4, 86, 0, 0, 0, 3, 37, 2, 1, 8, 10, 5, 100, 0, 1
				});

			// 86
			this.Dependencies.Add(
				TlvTag.AlarmMinuteVolumeMin,
				new byte[]
				{
					0, 0, 10, 7, 0, 22, 11, 61, 0, 22, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 3, 35, 11,
					84, 0, 33, 4, 84, 0, 0, 0, 3, 37, 2, 1, 8, 10, 5, 156, 255, 1
				});

			// 57
			this.Dependencies.Add(
				TlvTag.InspirationTimeMax,
				new byte[]
				{
					0, 1, 10, 28, 1, 21, 11, 58, 0, 21, 4, 58, 0, 0, 4, 4, 58, 0, 3, 0, 1, 2, 1
				});

			// 58
			this.Dependencies.Add(
				TlvTag.InspirationTimeMin,
				new byte[]
				{
					0, 0, 10, 28, 1, 17, 4, 57, 0, 0, 3, 4, 57, 0, 3, 0, 1, 2, 1
				});

			// 88
			this.Dependencies.Add(
				TlvTag.AlarmFiO2Max,
				new byte[]
				{
					0, 1, 11, 90, 0, 15, 4, 90, 0, 0, 0, 5, 10, 0, 1, 2, 1
				});

			// 90
			this.Dependencies.Add(
				TlvTag.AlarmFiO2Min,
				new byte[]
				{
					0, 0, 11, 88, 0, 15, 4, 88, 0, 0, 0, 5, 246, 255, 1, 2, 1
				});

			// 379
			this.Dependencies.Add(
				TlvTag.AlarmFlowDeviationNegative,
				new byte[]
				{
					0, 0, 4, 112, 1, 0, 0, 1
				});

			// 375
			this.Dependencies.Add(
				TlvTag.CflowMinPressure,
				new byte[]
				{
					0, 0, 4, 113, 1, 0, 0, 5, 212, 254, 1
				});

			// 376
			this.Dependencies.Add(
				TlvTag.AlarmPressureHigh,
				new byte[]
				{
					0, 1, 11, 121, 1, 11, 4, 121, 1, 0, 2, 4, 119, 1, 0, 0, 5, 44, 1, 1
				});

			// 377
			this.Dependencies.Add(
				TlvTag.AlarmPressureLow,
				new byte[]
				{
					0, 0, 11, 120, 1, 11, 4, 120, 1, 0, 1, 4, 113, 1, 0, 0, 5, 212, 254, 1
				});

			// 95
			this.Dependencies.Add(
				TlvTag.NumberOfTherapySet,
				new byte[]
				{
					0, 1, 4, 97, 0, 0, 0, 1
				});
		}
        #endregion
	}
}
