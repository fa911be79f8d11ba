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
            ValuesSetName setname;
            SetupFlagsTrend3 flags = (SetupFlagsTrend3)setupFlags;

            // A tag needs both its enum type in AllowedValueTypes and its int list in
            // AllowedValues. The int lists are stored enum values cast to int, so renumbering one
            // of these enums changes what is accepted.
            AllowedValueTypes.Add(TlvTag.THERAPY_MODE, typeof(ValuesTherapyMode));

            ValuesTherapyMode maxMode;

            // The checks run in this order and only the first match counts. If several mode flags
            // are set, CPAP wins over APAP, APAP over BILEVEL, and so on. A device with none of
            // these flags falls through to the full feature list at the end.
            if (flags.HasFlag(SetupFlagsTrend3.MODE_CPAP))
            {
                // maxMode later becomes the default THERAPY_MODE value in every program group. It
                // must therefore always be one of the values allowed by the same branch.
                maxMode = ValuesTherapyMode.MODE_CPAP;
                AllowedValues.Add(TlvTag.THERAPY_MODE, new int[] { (int)ValuesTherapyMode.MODE_CPAP });
            }
            else if (flags.HasFlag(SetupFlagsTrend3.MODE_APAP))
            {
                //only APAP devices
                maxMode = ValuesTherapyMode.MODE_APAP;
                AllowedValues.Add(TlvTag.THERAPY_MODE, new int[] { 
					(int)ValuesTherapyMode.MODE_CPAP, 
					(int)ValuesTherapyMode.MODE_APAP
				});
            }
            else if (flags.HasFlag(SetupFlagsTrend3.MODE_BILEVEL))
            {
                // In the BILEVEL branch the highest allowed mode is BILEVEL_S, so maxMode is
                // BILEVEL_S and not BILEVEL_PLUS.
                maxMode = ValuesTherapyMode.MODE_BILEVEL_S;
                AllowedValues.Add(TlvTag.THERAPY_MODE, new int[] { 
                    (int)ValuesTherapyMode.MODE_CPAP, 
                    (int)ValuesTherapyMode.MODE_BILEVEL_S,
                });
            }
            else if (flags.HasFlag(SetupFlagsTrend3.MODE_BILEVEL_PLUS))
            {
				//only BPAP devices
				maxMode = ValuesTherapyMode.MODE_BILEVEL_PLUS;
                AllowedValues.Add(TlvTag.THERAPY_MODE, new int[] {
					(int)ValuesTherapyMode.MODE_CPAP,
					(int)ValuesTherapyMode.MODE_BILEVEL_S,
					(int)ValuesTherapyMode.MODE_BILEVEL_T,
					(int)ValuesTherapyMode.MODE_BILEVEL_PLUS });
            }
			else if (flags.HasFlag(SetupFlagsTrend3.MODE_ASV))
			{
				//only ASV devices
				maxMode = ValuesTherapyMode.MODE_ASV;
				// The ASV-only list leaves out BILEVEL_T and BILEVEL_PLUS. The full feature list
				// below has them.
				AllowedValues.Add(TlvTag.THERAPY_MODE, new int[] {
					(int)ValuesTherapyMode.MODE_CPAP,
					(int)ValuesTherapyMode.MODE_APAP,
					(int)ValuesTherapyMode.MODE_BILEVEL_S,
					(int)ValuesTherapyMode.MODE_ASV });
			}
			else
            {
				//fullfeature device
				maxMode = ValuesTherapyMode.MODE_ASV;
				AllowedValues.Add(TlvTag.THERAPY_MODE, new int[] { 
                    (int)ValuesTherapyMode.MODE_CPAP, 
                    (int)ValuesTherapyMode.MODE_APAP,
                    (int)ValuesTherapyMode.MODE_BILEVEL_S,
                    (int)ValuesTherapyMode.MODE_BILEVEL_T,
                    (int)ValuesTherapyMode.MODE_BILEVEL_PLUS,
					(int)ValuesTherapyMode.MODE_ASV
				});
            }

            AllowedValueTypes.Add(TlvTag.PRESSURE_EDGE_MIN, typeof(ValuesPressureEdge));
            // This array is shared by three more slope tags, so it must be registered before they
            // look it up by key. Otherwise the indexer throws KeyNotFoundException.
            AllowedValues.Add(TlvTag.PRESSURE_EDGE_MIN, new int[] { 
                (int)ValuesPressureEdge.FAST, 
                (int)ValuesPressureEdge.FAIR,
                (int)ValuesPressureEdge.MEDIUM,
                (int)ValuesPressureEdge.SLOW,
                (int)ValuesPressureEdge.MILD,
            });

            AllowedValueTypes.Add(TlvTag.PRESSURE_RISE_SLOPE, typeof(ValuesPressureEdge));
            // The array object from PRESSURE_EDGE_MIN is stored here itself, not a copy.
            // RISE_SLOPE, FALL_SLOPE and FILTER_GROWING_SLOPE share that one array, so changing
            // one of its elements changes all four tags. Give a tag its own array if its list has
            // to differ.
            AllowedValues.Add(TlvTag.PRESSURE_RISE_SLOPE, AllowedValues[TlvTag.PRESSURE_EDGE_MIN]);

            AllowedValueTypes.Add(TlvTag.PRESSURE_FALL_SLOPE, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.PRESSURE_FALL_SLOPE, AllowedValues[TlvTag.PRESSURE_EDGE_MIN]);

            AllowedValueTypes.Add(TlvTag.FILTER_GROWING_SLOPE, typeof(ValuesPressureEdge));
            AllowedValues.Add(TlvTag.FILTER_GROWING_SLOPE, AllowedValues[TlvTag.PRESSURE_EDGE_MIN]);

            AllowedValueTypes.Add(TlvTag.MASTER_STATE, typeof(ValuesStartStopAutomatic));
            AllowedValues.Add(TlvTag.MASTER_STATE, new int[] { (int)ValuesStartStopAutomatic.Start, (int)ValuesStartStopAutomatic.Auto, (int)ValuesStartStopAutomatic.Stop });

            AllowedValueTypes.Add(TlvTag.P_SENSE_FLEX, typeof(ValuesFlexLevel));
            AllowedValues.Add(TlvTag.P_SENSE_FLEX, new int[] { (int)ValuesFlexLevel.FLEX_OFF, (int)ValuesFlexLevel.FLEX_1, (int)ValuesFlexLevel.FLEX_2, (int)ValuesFlexLevel.FLEX_3 });

            AllowedValueTypes.Add(TlvTag.E_SENSE_FLEX, typeof(ValuesFlexLevel));
            // E_SENSE_FLEX shares the P_SENSE_FLEX array object, so the two flex settings always
            // offer the same levels.
            AllowedValues.Add(TlvTag.E_SENSE_FLEX, AllowedValues[TlvTag.P_SENSE_FLEX]);

            AllowedValueTypes.Add(TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY, typeof(ValuesAutoStartLevel));
            AllowedValues.Add(TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY, new int[] { (int)ValuesAutoStartLevel.Low, (int)ValuesAutoStartLevel.Normal, (int)ValuesAutoStartLevel.High });

            AllowedValueTypes.Add(TlvTag.OBSTRUCTION_DETECT_SENSITIVITY, typeof(ValuesObstructionDetectSensitivity));
            AllowedValues.Add(TlvTag.OBSTRUCTION_DETECT_SENSITIVITY, new int[] { (int)ValuesObstructionDetectSensitivity.Low, (int)ValuesObstructionDetectSensitivity.Normal, (int)ValuesObstructionDetectSensitivity.High });

            AllowedValueTypes.Add(TlvTag.PROGNO, typeof(ValuesSetName));
            // The program loop below walks this list, so it must be filled before the loop. With
            // only PROG_1 the loop runs once. Each value added here creates one more program group
            // with its own full set of therapy parameters.
            AllowedValues.Add(TlvTag.PROGNO, new int[] { (int)ValuesSetName.TherapySet_1 });

            AllowedValueTypes.Add(TlvTag.APP_MODE, typeof(ValuesUserMode));
            // APP_MODE allows only these two user modes, and Home_Care is the default set in the
            // device settings group.
            AllowedValues.Add(TlvTag.APP_MODE, new int[] { (int)ValuesUserMode.Home_Care, (int)ValuesUserMode.Group_0 });

            AllowedValueTypes.Add(TlvTag.PRESSURE_UNIT, typeof(ValuesPressureUnit));
            AllowedValues.Add(TlvTag.PRESSURE_UNIT, new int[] { (int)ValuesPressureUnit.mbar, (int)ValuesPressureUnit.cmH2O, (int)ValuesPressureUnit.hPa });

            AllowedValueTypes.Add(TlvTag.VOLUME_UNIT, typeof(ValuesVolumeUnit));
            AllowedValues.Add(TlvTag.VOLUME_UNIT, new int[] { (int)ValuesVolumeUnit.mliter, (int)ValuesVolumeUnit.cFeet });

            AllowedValueTypes.Add(TlvTag.MEASURE_1_BOX, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.MEASURE_1_BOX, new int[] { 
                (int)ValuesMeasureBox.None, 
                (int)ValuesMeasureBox.PEEP, 
                (int)ValuesMeasureBox.Pressure_Ti_Breath, 
                (int)ValuesMeasureBox.Leakage, 
                (int)ValuesMeasureBox.RespirationRate,
				(int)ValuesMeasureBox.MaskPressure});

            AllowedValueTypes.Add(TlvTag.MEASURE_2_BOX, typeof(ValuesMeasureBox));
            // The six measure boxes share one array. Each box offers the same choices, including
            // None, and the defaults in the device settings group must come from this list.
            AllowedValues.Add(TlvTag.MEASURE_2_BOX, AllowedValues[TlvTag.MEASURE_1_BOX]);

            AllowedValueTypes.Add(TlvTag.MEASURE_3_BOX, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.MEASURE_3_BOX, AllowedValues[TlvTag.MEASURE_1_BOX]);

            AllowedValueTypes.Add(TlvTag.MEASURE_4_BOX, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.MEASURE_4_BOX, AllowedValues[TlvTag.MEASURE_1_BOX]);

            AllowedValueTypes.Add(TlvTag.MEASURE_5_BOX, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.MEASURE_5_BOX, AllowedValues[TlvTag.MEASURE_1_BOX]);

            AllowedValueTypes.Add(TlvTag.MEASURE_6_BOX, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.MEASURE_6_BOX, AllowedValues[TlvTag.MEASURE_1_BOX]);

            AllowedValueTypes.Add(TlvTag.SCREEN_MODE, typeof(ValuesSpecialScreenMode));
            AllowedValues.Add(TlvTag.SCREEN_MODE, new int[] { (int)ValuesSpecialScreenMode.SMODE_SETTING, (int)ValuesSpecialScreenMode.SMODE_MEASURE });

            AllowedValueTypes.Add(TlvTag.MASK_LEAKAGE_TYPE, typeof(ValuesMaskLeakageType));
            AllowedValues.Add(TlvTag.MASK_LEAKAGE_TYPE, new int[] { (int)ValuesMaskLeakageType.FULLFACE_MASK, (int)ValuesMaskLeakageType.NOSE_MASK, (int)ValuesMaskLeakageType.BOTH_TYPE });

            AllowedValueTypes.Add(TlvTag.LANGUAGE, typeof(ValuesLanguageId));
            // The LANGUAGE default, Eng_US, is set in the device settings group and must stay in
            // this list.
            AllowedValues.Add(TlvTag.LANGUAGE, new int[] { (int)ValuesLanguageId.Deutsch, (int)ValuesLanguageId.Ellinika, (int)ValuesLanguageId.Eng_US, (int)ValuesLanguageId.Italiano, (int)ValuesLanguageId.Polski, (int)ValuesLanguageId.Espanol, (int)ValuesLanguageId.Turkce, (int)ValuesLanguageId.Chinese });

            AllowedValueTypes.Add(TlvTag.DATE_FORMAT, typeof(ValuesDateFormat));
            AllowedValues.Add(TlvTag.DATE_FORMAT, new int[] { (int)ValuesDateFormat.DATE_FORMAT_DDMMYY, (int)ValuesDateFormat.DATE_FORMAT_MMDDYY, (int)ValuesDateFormat.DATE_FORMAT_YYMMDD });

            AllowedValueTypes.Add(TlvTag.DATE_DELIMITER, typeof(ValuesDateDelimiter));
            AllowedValues.Add(TlvTag.DATE_DELIMITER, new int[] { (int)ValuesDateDelimiter.DATE_DELIMITER_POINT, (int)ValuesDateDelimiter.DATE_DELIMITER_MINUS, (int)ValuesDateDelimiter.DATE_DELIMITER_SLASH });

            // Each program value is cast straight to ValuesSetName and used as a group key. The
            // PROGNO list must therefore hold only values that are valid set names.
            foreach (int prog in AllowedValues[TlvTag.PROGNO])
            {
                setname = (ValuesSetName)prog;
                // The group is registered before its parameters are added under that set name.
                Groups.Add(setname);

                // Default mode per program is maxMode, the highest mode the current flags allow.
                AddParameter(TlvTag.THERAPY_MODE, setname, maxMode, false);
                AddParameter(TlvTag.LIMIT_MAX_IPAP, setname, 1000, 2500, 700, 50, false);
                AddParameter(TlvTag.LIMIT_MIN_EPAP, setname, 600, 2000, 400, 50, false);
                AddParameter(TlvTag.LIMIT_MIN_IPAP, setname, 600, 2000, 400, 50, false);
                AddParameter(TlvTag.LIMIT_MIN_RATE_BILEVEL, setname, 12, 30, 4, 1, false);
                AddParameter(TlvTag.VOLUME_TARGET_TIMEOUT, setname, 2000, 8000, 400, 100, SwitchType.AutoSwitch, false);
                // This is the only therapy entry here whose range reaches below zero. Its display
                // entry also carries I2Econversion.
                AddParameter(TlvTag.LIMIT_TARGET_INCREMENT, setname, -50, 300, -300, 5, SwitchType.AutoSwitch, false);
                AddParameter(TlvTag.LIMIT_MIN_FREQ, setname, 4000, 10000, 1000, 100, false);
                AddParameter(TlvTag.SYNC_INCREMENT, setname, 400, 5000, 400, 100, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.SYNC_TIMEOUT, setname, 10, 60, 0, 1, false);
                AddParameter(TlvTag.PRESSURE_EDGE_MIN, setname, ValuesPressureEdge.MEDIUM, false);
                AddParameter(TlvTag.PRESSURE_RISE_SLOPE, setname, ValuesPressureEdge.MEDIUM, false);
                // Bool parameters take a default plus the trailing flag and no numeric range.
                AddParameter(TlvTag.PRESSURE_RISE_TIME, setname, false, false);
                AddParameter(TlvTag.PRESSURE_RISE_TIME_DELAY, setname, 3, 10, 1, 1, SwitchType.AutoSwitch, false);
                AddParameter(TlvTag.PRESSURE_RISE_TIME_ADAPT, setname, 50, 90, 10, 1, false);
                // The last argument is the negation of SHOW_ASV_PARAS. The access rights for this
                // tag further down switch on the same flag, so keep both in step when the flag
                // logic changes.
                AddParameter(TlvTag.P_SENSE_MAXIMUM_DURATION, setname, 100, 1500, 200, 100, SwitchType.OffSwitch, !flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS));
                // Tied to SHOW_ASV_PARAS in the same way as P_SENSE_MAXIMUM_DURATION above. See
                // the matching access-rights entry.
                AddParameter(TlvTag.P_SENSE_MINIMUM_TIME, setname, 500, 1000, 100, 50, !flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS));
                AddParameter(TlvTag.E_SENSE_TRIGGER_TIMEOUT, setname, 0, 60, 1, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.E_SENSE_TRIGGER_THRESHOLD, setname, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.E_SENSE_STOP_TIMEOUT, setname, 0, 90, 5, 5, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.MASTER_STATE, setname, ValuesStartStopAutomatic.Start, false);
                AddParameter(TlvTag.STARTSTOP_CONTROL_MODE, setname, 5, 10, 1, 1, false);
                AddParameter(TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY, setname, ValuesAutoStartLevel.Normal, false);
                AddParameter(TlvTag.EPR_ENABLE, setname, false, false);
                AddParameter(TlvTag.APAP_MAXIMUM_PRESSURE, setname, 1000, 2000, 400, 50, false);
                AddParameter(TlvTag.APAP_MINIMUM_PRESSURE, setname, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.PRESSURE_FALL_SLOPE, setname, ValuesPressureEdge.MEDIUM, false);
                AddParameter(TlvTag.EPAP_MONITOR, setname, 2000, 2500, 700, 50, false);
                AddParameter(TlvTag.IPAP_MONITOR, setname, 400, 2000, 400, 50, false);
                AddParameter(TlvTag.FILTER_GROWING_SLOPE, setname, ValuesPressureEdge.MEDIUM, false);
                AddParameter(TlvTag.OBSTRUCTION_DETECT_SENSITIVITY, setname, ValuesObstructionDetectSensitivity.Normal, false);
                AddParameter(TlvTag.P_SENSE_FLEX, setname, ValuesFlexLevel.FLEX_2, false);
                AddParameter(TlvTag.P_SENSE_FLEX_VALUE, setname, 200, 300, 100, 50, false);
                AddParameter(TlvTag.E_SENSE_FLEX, setname, ValuesFlexLevel.FLEX_2, false);
                AddParameter(TlvTag.E_SENSE_FLEX_VALUE, setname, 200, 300, 100, 50, false);
                AddParameter(TlvTag.E_SENSE_EPR_ONSET, setname, 0, 30, 1, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.MINIMUM_RESPIRATION_RATE, setname, 10, 60, 0, 5, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.APNEA_MINIMUM_RESPIRATION_RATE, setname, 10, 60, 1, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.APNEA_DETECT_PERIOD, setname, 19, 200, 20, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.APNEA_ENABLE, setname, false, false);
                AddParameter(TlvTag.APNEA_MINIMUM_TIDAL_VOLUME, setname, 30, 120, 10, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.APNEA_BACKUP_BREATH_FREQUENCY, setname, 0, 50, 1, 1, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.APNEA_BACKUP_PRESSURE, setname, 1000, 2500, 200, 10, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.APNEA_BACKUP_INSPIRATION_TIME, setname, 200, 2000, 10, 10, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.APNEA_BACKUP_EXPIRATION_TIME, setname, 700, 25000, 800, 100, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.APNEA_BACKUP_RISETIME, setname, 0, 20000, 100, 100, SwitchType.OffSwitch, false);
                AddParameter(TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI, setname, 300, 1000, 100, 50, false);
                // Every tag added in this loop should also appear in the MODE_NONE list and in the
                // list of each mode that shows it. Otherwise it is defined but never shown for any
                // mode.
                AddParameter(TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO, setname, 300, 1000, 100, 50, false);
            }

            // The groups below are added once, outside the program loop. Their parameters are
            // device-wide and do not repeat per program.
            setname = ValuesSetName.DeviceSet_1;
            Groups.Add(setname);
            // The PROGNO default is the only program that AllowedValues permits.
            AddParameter(TlvTag.PROGNO, setname, ValuesSetName.TherapySet_1, false);
            // This entry spans the whole non-negative int range. It is the only entry in this
            // group whose trailing flag is true.
            AddParameter(TlvTag.PARAMETER_SET_ID, setname, 0, int.MaxValue, 0, 1, true);
            // All four numbers are 1, which matches the single entry in the PROGNO list. Keep the
            // two in step if programs are added.
            AddParameter(TlvTag.PROGRAM_COUNT, setname, 1, 1, 1, 1, false);
            AddParameter(TlvTag.ACCESS_CODE, setname, 0, 9999, 0, 1, false);

            setname = ValuesSetName.UserSet_1;
            Groups.Add(setname);
            AddParameter(TlvTag.APP_MODE, setname, ValuesUserMode.Home_Care, false);
            // This overload adds extra numeric arguments and a Minutes unit. The DisplayInfo
            // further down gives this tag a Seconds unit.
            AddParameter(TlvTag.AUTO_OFF_TIMEOUT, setname, 120, 1200, 5, 5, 60, 60, 0, 60, ValuesParameterUnit.Minutes, SwitchType.OffSwitch, false);
            AddParameter(TlvTag.FEATURE_LEVEL, setname, 3, 3, 1, 1, false);
            AddParameter(TlvTag.LANGUAGE, setname, ValuesLanguageId.Eng_US, false);
            AddParameter(TlvTag.PRESSURE_UNIT, setname, ValuesPressureUnit.mbar, false);
            AddParameter(TlvTag.VOLUME_UNIT, setname, ValuesVolumeUnit.mliter, false);
            AddParameter(TlvTag.KEY_LOCK_ENABLE, setname, false, false);
            AddParameter(TlvTag.SOUND_ENABLE, setname, true, false);
            // Uses the same extended overload as AUTO_OFF_TIMEOUT, with only the first number
            // different.
            AddParameter(TlvTag.BACKLIGHT_TIMEOUT, setname, 10, 1200, 5, 5, 60, 60, 0, 60, ValuesParameterUnit.Minutes, SwitchType.OffSwitch, false);
            // Each measure-box default must be in the shared measure-box list. Box 6 starts empty
            // with None.
            AddParameter(TlvTag.MEASURE_1_BOX, setname, ValuesMeasureBox.PEEP, false);
            AddParameter(TlvTag.MEASURE_2_BOX, setname, ValuesMeasureBox.Pressure_Ti_Breath, false);
            AddParameter(TlvTag.MEASURE_3_BOX, setname, ValuesMeasureBox.Leakage, false);
            AddParameter(TlvTag.MEASURE_4_BOX, setname, ValuesMeasureBox.RespirationRate, false);
            AddParameter(TlvTag.MEASURE_5_BOX, setname, ValuesMeasureBox.MaskPressure, false);
            AddParameter(TlvTag.MEASURE_6_BOX, setname, ValuesMeasureBox.None, false);
            AddParameter(TlvTag.HUMIDIFIER_ENABLE, setname, false, false);
            AddParameter(TlvTag.SCREEN_MODE, setname, ValuesSpecialScreenMode.SMODE_SETTING, false);
            // The first two numbers are equal, as for FEATURE_LEVEL below.
            AddParameter(TlvTag.DISPLAY_CONTRAST, setname, 5, 5, 1, 1, false);
            AddParameter(TlvTag.DISPLAY_BRIGHTNESS, setname, 50, 100, 0, 10, false);
            AddParameter(TlvTag.REMINDER_ENABLE, setname, false, false);
            AddParameter(TlvTag.REMINDER_HOUR, setname, 6, 23, 0, 1, false);
            AddParameter(TlvTag.REMINDER_MINUTE, setname, 0, 59, 0, 1, false);
            AddParameter(TlvTag.DAYLIGHT_SAVING_ENABLE, setname, false, false);
            AddParameter(TlvTag.SHOW_COMPLIANCE_INFO, setname, true, false);
            AddParameter(TlvTag.MASK_LEAKAGE_TYPE, setname, ValuesMaskLeakageType.NOSE_MASK, false);
            AddParameter(TlvTag.DATE_FORMAT, setname, ValuesDateFormat.DATE_FORMAT_DDMMYY, false);
            AddParameter(TlvTag.DATE_DELIMITER, setname, ValuesDateDelimiter.DATE_DELIMITER_POINT, false);
            AddParameter(TlvTag.TIME_FORMAT, setname, 24, 24, 12, 12, false);

            // Read-out group for device info. Its counters and strings come from the device, and
            // the access rights further down limit who may edit them.
            setname = ValuesSetName.ExternalSet;
            Groups.Add(setname);
            // DateTime overload. Both the upper and the lower bound are given explicitly.
            AddParameter(TlvTag.DEVICE_DATE_TIME, setname, new DateTime(2035, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true, false);
            // These counters take only two numbers, with no step. Their DisplayInfo divides by
            // 3600, so the top value 359999999 is shown as just under 100000 hours.
            AddParameter(TlvTag.DAYS_ACTIV_OP_CYCLE_HOURS, setname, 0, 359999999, false);
            AddParameter(TlvTag.DAYS_ACTIV_OP_CYCLE_DURATION, setname, 0, 359999999, false);
            AddParameter(TlvTag.PRESSURE_OP_CYCLE_HOURS, setname, 0, 359999999, false);
            AddParameter(TlvTag.PRESSURE_OP_CYCLE_DURATION, setname, 0, 359999999, false);
            AddParameter(TlvTag.PRESSURE_OP_CYCLE_DURATION_LAST, setname, 0, 359999999, false);
            // With divisor 3600 from its DisplayInfo, 54000000 is shown as 15000 hours.
            AddParameter(TlvTag.SERVICE_INTERVAL, setname, 54000000, 0, false);
            // String parameters take only a default. DEVICE_OWNER starts as string.Empty.
            AddParameter(TlvTag.DEVICE_NAME, setname, "TREND3", false);
            AddParameter(TlvTag.DISTRIBUTOR_NAME, setname, "Default_Distr_Name", false);
            AddParameter(TlvTag.DEVICE_OWNER, setname, string.Empty, false);
            AddParameter(TlvTag.DISTRIBUTOR_NUMBER, setname, 0, 9999999, 0, 1, false);
            AddParameter(TlvTag.HARDWARE_VERSION, setname, 1000, 9999, 1000, 1, false);
            AddParameter(TlvTag.CUSTOMER_DATA_1, setname, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.CUSTOMER_DATA_2, setname, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.CUSTOMER_DATA_3, setname, 0, 65535, 0, 1, false);
            AddParameter(TlvTag.SERIAL_NUMBER, setname, "Default_SNR", false);
            // Uses the full int range in both directions, with step 1.
            AddParameter(TlvTag.TIME_OFFSET, setname, 0, int.MaxValue, int.MinValue, 1, false);

            // MODE_NONE lists every therapy tag from the program loop. Any new therapy parameter
            // should be added here as well as to its modes.
            MapModeToParameter.Add(ValuesTherapyMode.MODE_NONE,
                new List<TlvTag>
                        {
                            TlvTag.THERAPY_MODE,TlvTag.LIMIT_MAX_IPAP,TlvTag.LIMIT_MIN_EPAP,TlvTag.LIMIT_MIN_IPAP,TlvTag.EPAP_MONITOR,TlvTag.IPAP_MONITOR,TlvTag.FILTER_GROWING_SLOPE,
                            TlvTag.APAP_MAXIMUM_PRESSURE,TlvTag.APAP_MINIMUM_PRESSURE,TlvTag.PRESSURE_FALL_SLOPE,TlvTag.OBSTRUCTION_DETECT_SENSITIVITY,TlvTag.LIMIT_MIN_RATE_BILEVEL,
                            TlvTag.VOLUME_TARGET_TIMEOUT,TlvTag.LIMIT_TARGET_INCREMENT,TlvTag.LIMIT_MIN_FREQ,TlvTag.SYNC_INCREMENT,TlvTag.SYNC_TIMEOUT,
                            TlvTag.PRESSURE_EDGE_MIN,TlvTag.PRESSURE_RISE_SLOPE,TlvTag.PRESSURE_RISE_TIME,TlvTag.PRESSURE_RISE_TIME_DELAY,TlvTag.PRESSURE_RISE_TIME_ADAPT,
                            TlvTag.P_SENSE_MAXIMUM_DURATION,TlvTag.P_SENSE_MINIMUM_TIME,TlvTag.E_SENSE_TRIGGER_TIMEOUT,TlvTag.E_SENSE_TRIGGER_THRESHOLD,TlvTag.E_SENSE_STOP_TIMEOUT,
                            TlvTag.MASTER_STATE,TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY,TlvTag.STARTSTOP_CONTROL_MODE,TlvTag.EPR_ENABLE,TlvTag.P_SENSE_FLEX,TlvTag.P_SENSE_FLEX_VALUE,
                            TlvTag.E_SENSE_FLEX,TlvTag.E_SENSE_FLEX_VALUE,TlvTag.E_SENSE_EPR_ONSET,TlvTag.MINIMUM_RESPIRATION_RATE,TlvTag.APNEA_MINIMUM_RESPIRATION_RATE,
                            TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.APNEA_MINIMUM_TIDAL_VOLUME,TlvTag.APNEA_BACKUP_BREATH_FREQUENCY,TlvTag.APNEA_BACKUP_PRESSURE,
                            TlvTag.APNEA_BACKUP_INSPIRATION_TIME,TlvTag.APNEA_BACKUP_EXPIRATION_TIME,TlvTag.APNEA_BACKUP_RISETIME,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO
                        });

            //CPAP parameter
            MapModeToParameter.Add(ValuesTherapyMode.MODE_CPAP,
                new List<TlvTag>
                {  
                    TlvTag.THERAPY_MODE,TlvTag.LIMIT_MIN_EPAP,TlvTag.E_SENSE_TRIGGER_TIMEOUT,TlvTag.E_SENSE_TRIGGER_THRESHOLD,TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.MASTER_STATE,
                    TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY,TlvTag.STARTSTOP_CONTROL_MODE,TlvTag.P_SENSE_FLEX,TlvTag.P_SENSE_FLEX_VALUE,TlvTag.E_SENSE_FLEX,TlvTag.E_SENSE_FLEX_VALUE,
                    TlvTag.E_SENSE_EPR_ONSET,TlvTag.MINIMUM_RESPIRATION_RATE,TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.APNEA_MINIMUM_TIDAL_VOLUME,
                    TlvTag.APNEA_BACKUP_BREATH_FREQUENCY,TlvTag.APNEA_BACKUP_PRESSURE,TlvTag.APNEA_BACKUP_INSPIRATION_TIME,TlvTag.APNEA_BACKUP_EXPIRATION_TIME,
                    TlvTag.APNEA_BACKUP_RISETIME,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO
                });

            //APAP parameter
            MapModeToParameter.Add(ValuesTherapyMode.MODE_APAP,
                new List<TlvTag>
                {  
                    TlvTag.THERAPY_MODE,TlvTag.LIMIT_MIN_EPAP,TlvTag.E_SENSE_TRIGGER_TIMEOUT,TlvTag.E_SENSE_TRIGGER_THRESHOLD,TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.MASTER_STATE,
                    TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY,TlvTag.STARTSTOP_CONTROL_MODE,TlvTag.APAP_MAXIMUM_PRESSURE,TlvTag.APAP_MINIMUM_PRESSURE,TlvTag.PRESSURE_FALL_SLOPE,
                    TlvTag.OBSTRUCTION_DETECT_SENSITIVITY,TlvTag.P_SENSE_FLEX,TlvTag.P_SENSE_FLEX_VALUE,TlvTag.E_SENSE_FLEX,TlvTag.E_SENSE_FLEX_VALUE,
                    TlvTag.E_SENSE_EPR_ONSET,TlvTag.MINIMUM_RESPIRATION_RATE,TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.APNEA_MINIMUM_TIDAL_VOLUME,
                    TlvTag.APNEA_BACKUP_BREATH_FREQUENCY,TlvTag.APNEA_BACKUP_PRESSURE,TlvTag.APNEA_BACKUP_INSPIRATION_TIME,TlvTag.APNEA_BACKUP_EXPIRATION_TIME,
                    TlvTag.APNEA_BACKUP_RISETIME,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO
                });

            //BiLevel S parameter
            MapModeToParameter.Add(ValuesTherapyMode.MODE_BILEVEL_S,
                new List<TlvTag>
                    {
                        TlvTag.THERAPY_MODE,TlvTag.LIMIT_MAX_IPAP,TlvTag.LIMIT_MIN_IPAP,TlvTag.LIMIT_MIN_FREQ,TlvTag.SYNC_INCREMENT,TlvTag.PRESSURE_EDGE_MIN,TlvTag.PRESSURE_RISE_SLOPE,
                        TlvTag.PRESSURE_RISE_TIME_DELAY,TlvTag.PRESSURE_RISE_TIME_ADAPT,TlvTag.P_SENSE_MAXIMUM_DURATION,TlvTag.P_SENSE_MINIMUM_TIME,
                        TlvTag.E_SENSE_TRIGGER_TIMEOUT,TlvTag.E_SENSE_TRIGGER_THRESHOLD,TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.MASTER_STATE,TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY,
                        TlvTag.STARTSTOP_CONTROL_MODE,TlvTag.EPR_ENABLE,TlvTag.MINIMUM_RESPIRATION_RATE,TlvTag.APNEA_MINIMUM_RESPIRATION_RATE,TlvTag.APNEA_DETECT_PERIOD,
                        TlvTag.APNEA_ENABLE,TlvTag.APNEA_MINIMUM_TIDAL_VOLUME,TlvTag.APNEA_BACKUP_BREATH_FREQUENCY,TlvTag.APNEA_BACKUP_PRESSURE,TlvTag.APNEA_BACKUP_INSPIRATION_TIME,
                        TlvTag.APNEA_BACKUP_EXPIRATION_TIME,TlvTag.APNEA_BACKUP_RISETIME,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO
                    });

            // BILEVEL_T is the only mode list that includes PRESSURE_RISE_TIME. It has no
            // LIMIT_MIN_FREQ and no SYNC_INCREMENT.
            MapModeToParameter.Add(ValuesTherapyMode.MODE_BILEVEL_T,
                new List<TlvTag>
                    {
                        TlvTag.THERAPY_MODE,TlvTag.LIMIT_MAX_IPAP,TlvTag.LIMIT_MIN_IPAP,TlvTag.LIMIT_MIN_RATE_BILEVEL,TlvTag.VOLUME_TARGET_TIMEOUT,TlvTag.LIMIT_TARGET_INCREMENT,
                        TlvTag.PRESSURE_EDGE_MIN,TlvTag.PRESSURE_RISE_SLOPE,TlvTag.PRESSURE_RISE_TIME,TlvTag.PRESSURE_RISE_TIME_DELAY,TlvTag.P_SENSE_MAXIMUM_DURATION,TlvTag.P_SENSE_MINIMUM_TIME,
                        TlvTag.E_SENSE_TRIGGER_TIMEOUT,TlvTag.E_SENSE_TRIGGER_THRESHOLD,TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.MASTER_STATE,TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY,
                        TlvTag.STARTSTOP_CONTROL_MODE,TlvTag.MINIMUM_RESPIRATION_RATE,TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.APNEA_MINIMUM_TIDAL_VOLUME,
                        TlvTag.APNEA_BACKUP_PRESSURE,TlvTag.APNEA_BACKUP_INSPIRATION_TIME,TlvTag.APNEA_BACKUP_EXPIRATION_TIME,TlvTag.APNEA_BACKUP_RISETIME,
                        TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO
                    });

            // BILEVEL_PLUS is the only mode list that includes SYNC_TIMEOUT.
            MapModeToParameter.Add(ValuesTherapyMode.MODE_BILEVEL_PLUS,
                new List<TlvTag>
                {     
                    TlvTag.THERAPY_MODE,TlvTag.LIMIT_MAX_IPAP,TlvTag.LIMIT_MIN_IPAP,TlvTag.LIMIT_MIN_RATE_BILEVEL,TlvTag.VOLUME_TARGET_TIMEOUT,TlvTag.LIMIT_TARGET_INCREMENT,
                    TlvTag.LIMIT_MIN_FREQ,TlvTag.SYNC_INCREMENT,TlvTag.SYNC_TIMEOUT,TlvTag.PRESSURE_EDGE_MIN,TlvTag.PRESSURE_RISE_SLOPE,TlvTag.PRESSURE_RISE_TIME_DELAY,
                    TlvTag.PRESSURE_RISE_TIME_ADAPT,TlvTag.P_SENSE_MAXIMUM_DURATION,TlvTag.P_SENSE_MINIMUM_TIME,TlvTag.E_SENSE_TRIGGER_TIMEOUT,TlvTag.E_SENSE_TRIGGER_THRESHOLD,
                    TlvTag.E_SENSE_STOP_TIMEOUT,TlvTag.MASTER_STATE,TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY,TlvTag.STARTSTOP_CONTROL_MODE,TlvTag.MINIMUM_RESPIRATION_RATE,
                    TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.APNEA_MINIMUM_TIDAL_VOLUME,TlvTag.APNEA_BACKUP_BREATH_FREQUENCY,TlvTag.APNEA_BACKUP_PRESSURE,
                    TlvTag.APNEA_BACKUP_INSPIRATION_TIME,TlvTag.APNEA_BACKUP_EXPIRATION_TIME,TlvTag.APNEA_BACKUP_RISETIME,
                    TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI,TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO
                });

            // The ASV list leaves out both P_SENSE_MAXIMUM_DURATION and P_SENSE_MINIMUM_TIME, the
            // two tags whose visibility follows SHOW_ASV_PARAS.
            MapModeToParameter.Add(ValuesTherapyMode.MODE_ASV,
                new List<TlvTag>
                    {
                        TlvTag.THERAPY_MODE,TlvTag.LIMIT_MAX_IPAP,TlvTag.LIMIT_MIN_IPAP,TlvTag.EPAP_MONITOR,TlvTag.IPAP_MONITOR,TlvTag.FILTER_GROWING_SLOPE,
						TlvTag.OBSTRUCTION_DETECT_SENSITIVITY,TlvTag.LIMIT_MIN_FREQ,TlvTag.SYNC_INCREMENT,TlvTag.PRESSURE_EDGE_MIN,TlvTag.PRESSURE_RISE_SLOPE,
						TlvTag.PRESSURE_RISE_TIME_DELAY,TlvTag.PRESSURE_RISE_TIME_ADAPT,TlvTag.E_SENSE_TRIGGER_TIMEOUT,TlvTag.E_SENSE_TRIGGER_THRESHOLD,TlvTag.E_SENSE_STOP_TIMEOUT,
                        TlvTag.MASTER_STATE,TlvTag.STARTSTOP_DETECT_NASAL_SENSITIVITY,TlvTag.STARTSTOP_CONTROL_MODE,TlvTag.MINIMUM_RESPIRATION_RATE,TlvTag.APNEA_MINIMUM_RESPIRATION_RATE,
                        TlvTag.APNEA_DETECT_PERIOD,TlvTag.APNEA_ENABLE,TlvTag.APNEA_MINIMUM_TIDAL_VOLUME,
                        TlvTag.APNEA_BACKUP_BREATH_FREQUENCY, TlvTag.APNEA_BACKUP_PRESSURE, TlvTag.APNEA_BACKUP_INSPIRATION_TIME, TlvTag.APNEA_BACKUP_EXPIRATION_TIME, TlvTag.APNEA_BACKUP_RISETIME, 
                        TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI, TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO
                    });

            // A stored raw value is divided by the divisor and shown with the given decimals. For
            // example, 1000 with divisor 10 and 1 decimal is shown as 100.0, and the step 50 moves
            // the display by 5.0.
            DisplayInfos.Add(TlvTag.LIMIT_MAX_IPAP, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.LIMIT_MIN_RATE_BILEVEL, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.BreathPerMin, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.LIMIT_MIN_IPAP, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            // With divisor 100, the raw range 400 to 8000 is shown as 4.0 to 80.0 seconds, in
            // steps of 1.0.
            DisplayInfos.Add(TlvTag.VOLUME_TARGET_TIMEOUT, new DisplayInfo(divisor: 100, decimals: 1, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Bargraph));
            // This is the only entry with I2Econversion. Its raw range includes negative values.
            DisplayInfos.Add(TlvTag.LIMIT_TARGET_INCREMENT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.NoUnit, displayFlags: Display.Bargraph | Display.I2Econversion));
            DisplayInfos.Add(TlvTag.P_SENSE_MINIMUM_TIME, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.APNEA_MINIMUM_TIDAL_VOLUME, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.BreathPerMin, displayFlags: Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.APNEA_BACKUP_BREATH_FREQUENCY, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.BreathPerMin, displayFlags: Display.Alarm | Display.Bargraph));
            // These apnea-backup and P_SENSE entries use two decimals with divisor 10, so a raw
            // 1000 is shown as 100.00.
            DisplayInfos.Add(TlvTag.P_SENSE_MAXIMUM_DURATION, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Volume, displayFlags: Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.APNEA_BACKUP_PRESSURE, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Volume, displayFlags: Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.APNEA_BACKUP_INSPIRATION_TIME, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Volume, displayFlags: Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.APNEA_BACKUP_EXPIRATION_TIME, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Volume, displayFlags: Display.Alarm | Display.Bargraph | Display.VolumeValue));
            DisplayInfos.Add(TlvTag.APNEA_BACKUP_RISETIME, new DisplayInfo(divisor: 10, decimals: 2, unitType: ValuesParameterUnit.Volume, displayFlags: Display.Alarm | Display.Bargraph | Display.VolumeValue));
            // With divisor 100, the raw default 4000 is shown as 40.0 seconds.
            DisplayInfos.Add(TlvTag.LIMIT_MIN_FREQ, new DisplayInfo(divisor: 100, decimals: 1, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.SYNC_INCREMENT, new DisplayInfo(divisor: 100, decimals: 1, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.LIMIT_MIN_EPAP, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.SYNC_TIMEOUT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.PRESSURE_RISE_TIME_ADAPT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Percentage, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.E_SENSE_TRIGGER_TIMEOUT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Minutes, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.E_SENSE_TRIGGER_THRESHOLD, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.E_SENSE_STOP_TIMEOUT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.HOME_SCREEN_ALARM_THRESHOLD_HI, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.HOME_SCREEN_ALARM_THRESHOLD_LO, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Alarm | Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.APNEA_MINIMUM_RESPIRATION_RATE, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.APNEA_DETECT_PERIOD, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Breaths, displayFlags: Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.ACCESS_CODE, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.NoUnit, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.PROGRAM_COUNT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.NoUnit, displayFlags: Display.NoFlags));
            // The unit here is Seconds, while the AddParameter call for this tag passes Minutes.
            // Check both when changing how the value is shown.
            DisplayInfos.Add(TlvTag.AUTO_OFF_TIMEOUT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.FEATURE_LEVEL, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.NoUnit, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.DISPLAY_BRIGHTNESS, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Percentage, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.DISPLAY_CONTRAST, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.NoUnit, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.STARTSTOP_CONTROL_MODE, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.E_SENSE_EPR_ONSET, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Bargraph));
            DisplayInfos.Add(TlvTag.APNEA_ENABLE, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.NoUnit, displayFlags: Display.Alarm));
            DisplayInfos.Add(TlvTag.APAP_MINIMUM_PRESSURE, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.APAP_MAXIMUM_PRESSURE, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.EPAP_MONITOR, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.IPAP_MONITOR, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.MINIMUM_RESPIRATION_RATE, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.Alarm | Display.Bargraph));
            DisplayInfos.Add(TlvTag.BACKLIGHT_TIMEOUT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Seconds, displayFlags: Display.NoFlags));
            // Divisor 3600 turns a raw count in seconds into whole hours. For example, 7200 is
            // shown as 2.
            DisplayInfos.Add(TlvTag.DAYS_ACTIV_OP_CYCLE_HOURS, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Hours, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.DAYS_ACTIV_OP_CYCLE_DURATION, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Hours, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.PRESSURE_OP_CYCLE_HOURS, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Hours, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.PRESSURE_OP_CYCLE_DURATION, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Hours, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.PRESSURE_OP_CYCLE_DURATION_LAST, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Hours, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.SERVICE_INTERVAL, new DisplayInfo(divisor: 3600, decimals: 0, unitType: ValuesParameterUnit.Hours, displayFlags: Display.NoFlags));
            // Divisor 1 and no decimals, so the raw value is shown as it is.
            DisplayInfos.Add(TlvTag.TIME_FORMAT, new DisplayInfo(divisor: 1, decimals: 0, unitType: ValuesParameterUnit.Hours, displayFlags: Display.NoFlags));
            DisplayInfos.Add(TlvTag.P_SENSE_FLEX_VALUE, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));
            DisplayInfos.Add(TlvTag.E_SENSE_FLEX_VALUE, new DisplayInfo(divisor: 10, decimals: 1, unitType: ValuesParameterUnit.Pressure, displayFlags: Display.Bargraph | Display.PressureValue));

            // The indexer assigns, so this replaces any rights already stored for the tag rather
            // than throwing. Only groups 0 to 3 get an entry here.
            AccessRights[TlvTag.ACCESS_CODE] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                    {
                        {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                        {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                        {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.HiddenOnGUI},
                        {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.HiddenOnGUI},
                    };

            // Every group except group 4 may write this value. Group 4 may only read it.
            AccessRights[TlvTag.PARAMETER_SET_ID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                    {
                        {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                        {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                        {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.WritableAccess},
                        {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.WritableAccess},
                        {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess},
                    };

            // Read only parameters

            AccessRights[TlvTag.DAYS_ACTIV_OP_CYCLE_HOURS] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                };

            AccessRights[TlvTag.DAYS_ACTIV_OP_CYCLE_DURATION] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                };

            // Unlike the duration counter, this one is writable for groups 0 to 2. Group 3 may
            // only read it, and group 4 has it hidden.
            AccessRights[TlvTag.PRESSURE_OP_CYCLE_HOURS] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                };

            AccessRights[TlvTag.PRESSURE_OP_CYCLE_DURATION] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                };

            // Has the same pattern as PRESSURE_OP_CYCLE_HOURS.
            AccessRights[TlvTag.PRESSURE_OP_CYCLE_DURATION_LAST] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                };

            AccessRights[TlvTag.SERVICE_INTERVAL] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenInReport | EnumParaAccessRights.HiddenOnGUI},
                };

            // Only group 0 may write the device name.
            AccessRights[TlvTag.DEVICE_NAME] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess},
                };

            AccessRights[TlvTag.DISTRIBUTOR_NAME] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess},
                };

            // Every listed group has read-only access here. None can write it from this catalogue.
            AccessRights[TlvTag.DEVICE_OWNER] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess},
                };

            AccessRights[TlvTag.DISTRIBUTOR_NUMBER] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess},
                };

            AccessRights[TlvTag.HARDWARE_VERSION] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_4_RENTAREL, EnumParaAccessRights.ReadOnlyAccess},
                };

            // Group 4 has no entry for the three customer data tags.
            AccessRights[TlvTag.CUSTOMER_DATA_1] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                };

            AccessRights[TlvTag.CUSTOMER_DATA_2] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                };

            AccessRights[TlvTag.CUSTOMER_DATA_3] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.WritableAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, EnumParaAccessRights.ReadOnlyAccess},
                };

            // Only groups 0 to 2 have an entry for the serial number, and all of them are
            // read-only.
            AccessRights[TlvTag.SERIAL_NUMBER] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, EnumParaAccessRights.ReadOnlyAccess},
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, EnumParaAccessRights.ReadOnlyAccess},
                };

            // Every group listed gets the same right, chosen by SHOW_ASV_PARAS. With the flag set,
            // the tag is read-only and hidden on the GUI. Without it, the tag is writable. This
            // matches the trailing argument in the AddParameter call for this tag.
            AccessRights[TlvTag.P_SENSE_MAXIMUM_DURATION] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS) ? EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenOnGUI : EnumParaAccessRights.WritableAccess },
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS) ? EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenOnGUI : EnumParaAccessRights.WritableAccess },
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS) ? EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenOnGUI : EnumParaAccessRights.WritableAccess },
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS) ? EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenOnGUI : EnumParaAccessRights.WritableAccess },
                };

            // Follows the same flag rule as P_SENSE_MAXIMUM_DURATION. Keep the two entries
            // identical.
            AccessRights[TlvTag.P_SENSE_MINIMUM_TIME] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>
                {
                    {ParameterUserGroup.APP_USER_GROUP_0_OBBELIO, flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS) ? EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenOnGUI : EnumParaAccessRights.WritableAccess },
                    {ParameterUserGroup.APP_USER_GROUP_1_MEDIZINTECHNIKER, flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS) ? EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenOnGUI : EnumParaAccessRights.WritableAccess },
                    {ParameterUserGroup.APP_USER_GROUP_2_HOMECARE, flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS) ? EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenOnGUI : EnumParaAccessRights.WritableAccess },
                    {ParameterUserGroup.APP_USER_GROUP_3_COMMERCIAL, flags.HasFlag(SetupFlagsTrend3.SHOW_ASV_PARAS) ? EnumParaAccessRights.ReadOnlyAccess | EnumParaAccessRights.HiddenOnGUI : EnumParaAccessRights.WritableAccess },
                };

            // Fixed length per operation for this device's commands. Each operation may be listed
            // only once.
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

            // These two tags are registered with empty dependency data.
            Dependencies.Add(TlvTag.VOLUME_TARGET_TIMEOUT, new byte[] { });
            Dependencies.Add(TlvTag.LIMIT_TARGET_INCREMENT, new byte[] { });

            // The dependency bytes are opaque data passed on as they stand. Edit them only as
            // whole byte sequences that the consumer of Dependencies accepts.
            Dependencies.Add(TlvTag.LIMIT_MIN_IPAP, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0D, 0x1C, 
                                                                0x0F, 0x04, 0x30,
                                                                0x00, 0x00, 0x00, 0x05,
                                                                0xD4,
                                                                0xFE, 0x01, 0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.P_SENSE_MINIMUM_TIME, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0D, 0x00,
                                                                0x15, 0x0B, 0x3D, 0x00, 0x15,
                                                                0x04, 0x30, 0x00, 0x01, 0x03,
                                                                0x04, 0x30, 0x00, 0x00, 0x00,
                                                                0x01, 0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.APNEA_MINIMUM_TIDAL_VOLUME, new byte[]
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

            Dependencies.Add(TlvTag.APNEA_BACKUP_BREATH_FREQUENCY, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x28, 0x0A, 
                                                                0x15, 0x0B, 0x50, 0x00, 0x22,
                                                                0x04, 0x50, 0x00, 0x00, 0x03, 0x04,
                                                                0x50, 0x00, 0x03, 0x00, 0x01, 0x0A,
                                                                0x04, 0x04, 0x22, 0x04, 0x35, 0x00, 0x00, 0x00, 0x05, 0xFF, 0xFF, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.P_SENSE_MAXIMUM_DURATION, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0D, 0x00,
                                                                0x1E, 0x04, 0x30, 0x00, 0x01, 0x03,
                                                                0x04, 0x3F, 0x00, 0x02, 0x03,
                                                                0x04, 0x30, 0x00, 0x00, 0x00, 0x09, 0x08,
                                                                0x1E, 0x04, 0x3D, 0x00, 0x02, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.APNEA_BACKUP_PRESSURE, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x0D, 0x00,
                                                                0x13, 0x0B, 0x3D, 0x00, 0x17,
                                                                0x04, 0x3D, 0x00, 0x00, 0x00, 0x05, 0x32, 0x00, 0x01,
                                                                0x0A, 0x20, 0x1E, 0x24, 0x0B, 0x4E, 0x00, 0x24,
                                                                0x04, 0x4E, 0x00, 0x00, 0x00, 0x05, 0x64, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.APNEA_BACKUP_INSPIRATION_TIME, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0D, 0x00,
                                                                0x13, 0x0B, 0x3D, 0x00, 0x17,
                                                                0x04, 0x3D, 0x00, 0x00, 0x00, 0x05, 0xCE, 0xFF, 0x01,
                                                                0x0A, 0x20, 0x1E, 0x24, 0x0B, 0x4C, 0x00, 0x24,
                                                                0x04, 0x4C, 0x00, 0x00, 0x00, 0x05, 0x9C, 0xFF, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.APNEA_BACKUP_EXPIRATION_TIME, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x05, 0x00,
                                                                0x18, 0x0B, 0x3D, 0x00, 0x1C,
                                                                0x04, 0x3D, 0x00, 0x00, 0x05,
                                                                0x04, 0x35, 0x00, 0x00, 0x00, 0x08,
                                                                0x0A, 0x03, 0x25, 0x0A, 0x28, 0x1E, 0x29, 0x0B, 0x56, 0x00, 0x29,
                                                                0x04, 0x56, 0x00, 0x00, 0x00, 0x05, 0x64, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.APNEA_BACKUP_RISETIME, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x05, 0x00,
                                                                0x18, 0x0B, 0x3D, 0x00, 0x1C,
                                                                0x04, 0x3D, 0x00, 0x00, 0x05,
                                                                0x04, 0x35, 0x00, 0x00, 0x00, 0x08,
                                                                0x0A, 0x03, 0x25, 0x0A, 0x28, 0x1E, 0x29, 0x0B, 0x54, 0x00, 0x29,
                                                                0x04, 0x54, 0x00, 0x00, 0x00, 0x05, 0x9C, 0xFF, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.LIMIT_MIN_FREQ, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x0C, 0x0C,
                                                                0x15, 0x0B, 0x3A, 0x00, 0x15,
                                                                0x04, 0x3A, 0x00, 0x00, 0x04,
                                                                0x04, 0x3A, 0x00, 0x03, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.SYNC_INCREMENT, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x0C, 0x0C,
                                                                0x11, 0x04, 0x39, 0x00, 0x00, 0x03,
                                                                0x04, 0x39, 0x00, 0x03, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.E_SENSE_TRIGGER_THRESHOLD, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0B, 0xCC, 0x00,
                                                                0x1A, 0x0A, 0x20, 0x02, 0x10,
                                                                0x04, 0xBC, 0x00, 0x00, 0x00, 0x01,
                                                                0x0A, 0x0D, 0x1C, 0x1A,
                                                                0x04, 0x31, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.APAP_MAXIMUM_PRESSURE, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x00, 0x02, 
                                                                0x0C, 0x04, 0xBC, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.APAP_MINIMUM_PRESSURE, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x00, 0x02, 
                                                                0x0C, 0x04, 0xBC, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.EPAP_MONITOR, new byte[]
                                                        {
                                                                0x00, 0x01, 0x0A, 0x00, 0x1C, 
                                                                0x0C, 0x04, 0x30, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            Dependencies.Add(TlvTag.IPAP_MONITOR, new byte[]
                                                        {
                                                                0x00, 0x00, 0x0A, 0x00, 0x1C, 
                                                                0x0C, 0x04, 0x31, 0x00, 0x00, 0x00, 0x01,
                                                                0x02, 0x01
                                                        });

            // PROGRAM_COUNT also carries a short dependency entry, even though its value is fixed
            // at 1.
            Dependencies.Add(TlvTag.PROGRAM_COUNT, new byte[] { 0x00, 0x01, 0x04, 0x61, 0x00, 0x00, 0x00, 0x01 });
		}

        #endregion
    }
}
