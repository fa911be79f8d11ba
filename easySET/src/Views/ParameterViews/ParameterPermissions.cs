/*
 * Decides whether a device setting parameter is shown in the GUI and whether a user may see, edit
 * or reset it. IsParaValid lets names outside the set tables and patient data through. It then
 * runs a fixed chain of checks: therapy mode, I:E display, safety volume, flow trigger, soft-start
 * time, start/stop option, I-FLEX and E-FLEX level. Each check reads its controlling parameter
 * from the caller's dictionary before asking the device model, and takes the device or user value
 * as deviceSide selects. Set 2 and set 3 names are mapped to set 1 names so they share one rule
 * table. The permission methods translate a UserType to a ParameterUserGroup and test the flags
 * the model returns.
 */
using System;
using System.Collections.Generic;
using DomainModel;
using easySET.UserManagement;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;

namespace easySET.Views.ParameterViews
{
    /// <summary>
    /// All state lives in the static readonly tables of this class, and no method here writes to
    /// them, so each answer depends only on the arguments and on what the device model returns. The
    /// keyed tables list set 1, set 2 and set 3 variants side by side. The value tables
    /// ParaToModeValueDependency and ParaToTimeOrRatioValueDependency are keyed by set 1 names
    /// only, which is why their lookups first pass the name through Set1ComprehensiveParaMapping.
    /// </summary>
    public static class ParameterPermissions
    {
        #region public members

        /// <summary>
        /// Uebersetzung wird benötigt, weil ein Parameter möglicherweise eine Abhängigkeit zu einem Modusparameter hat, 
        /// dessen Werte auf DataName Enums definiert sind.
        /// Mehrere Parameter können aber in einem einzelnen GUI dargstellt werden und somit wird ein Mapping notwendig.
        /// </summary>
        public static readonly Dictionary<DataName, DataName> Set1ComprehensiveParaMapping = new Dictionary<DataName, DataName>
            {
                {DataName.INSPIRATION_TIME_MAX, DataName.INSPIRATION_TIME_MAX },
                {DataName.INSPIRATION_TIME_MAX_SET2, DataName.INSPIRATION_TIME_MAX },
                {DataName.INSPIRATION_TIME_MAX_SET3, DataName.INSPIRATION_TIME_MAX },

                {DataName.FREQUENCY_RESP_RATE, DataName.FREQUENCY_RESP_RATE },
                {DataName.FREQUENCY_RESP_RATE_SET2, DataName.FREQUENCY_RESP_RATE },
                {DataName.FREQUENCY_RESP_RATE_SET3, DataName.FREQUENCY_RESP_RATE },

                {DataName.FREQUENCY_BACKUP, DataName.FREQUENCY_BACKUP },
                {DataName.FREQUENCY_BACKUP_SET2, DataName.FREQUENCY_BACKUP },
                {DataName.FREQUENCY_BACKUP_SET3, DataName.FREQUENCY_BACKUP },

                {DataName.INSPIRATION_TIME, DataName.INSPIRATION_TIME },
                {DataName.INSPIRATION_TIME_SET2, DataName.INSPIRATION_TIME },
                {DataName.INSPIRATION_TIME_SET3, DataName.INSPIRATION_TIME },

                {DataName.MINUTE_VOLUME, DataName.MINUTE_VOLUME },
                {DataName.MINUTE_VOLUME_SET2, DataName.MINUTE_VOLUME },
                {DataName.MINUTE_VOLUME_SET3, DataName.MINUTE_VOLUME },

                {DataName.IE_RATIO, DataName.IE_RATIO },
                {DataName.IE_RATIO_SET2, DataName.IE_RATIO },
                {DataName.IE_RATIO_SET3, DataName.IE_RATIO },

                {DataName.RISE_TIME, DataName.RISE_TIME },
                {DataName.RISE_TIME_SET2, DataName.RISE_TIME },
                {DataName.RISE_TIME_SET3, DataName.RISE_TIME },

                {DataName.FALL_TIME, DataName.FALL_TIME },
                {DataName.FALL_TIME_SET2, DataName.FALL_TIME },
                {DataName.FALL_TIME_SET3, DataName.FALL_TIME },

                {DataName.P_SUPP, DataName.P_SUPP },
                {DataName.P_SUPP_SET2, DataName.P_SUPP },
                {DataName.P_SUPP_SET3, DataName.P_SUPP },

                {DataName.PEEP, DataName.PEEP },
                {DataName.PEEP_SET2, DataName.PEEP },
                {DataName.PEEP_SET3, DataName.PEEP },

                {DataName.EXP_TIDAL_VOL, DataName.EXP_TIDAL_VOL },
                {DataName.EXP_TIDAL_VOL_SET2, DataName.EXP_TIDAL_VOL },
                {DataName.EXP_TIDAL_VOL_SET3, DataName.EXP_TIDAL_VOL },

                {DataName.INSP_TIDAL_VOLUME, DataName.INSP_TIDAL_VOLUME },
                {DataName.INSP_TIDAL_VOLUME_SET2, DataName.INSP_TIDAL_VOLUME },
                {DataName.INSP_TIDAL_VOLUME_SET3, DataName.INSP_TIDAL_VOLUME },

                {DataName.PINSP_HIGH, DataName.PINSP_HIGH },
                {DataName.PINSP_HIGH_SET2, DataName.PINSP_HIGH },
                {DataName.PINSP_HIGH_SET3, DataName.PINSP_HIGH },

                {DataName.CPAP_PRESSURE, DataName.CPAP_PRESSURE },
                {DataName.CPAP_PRESSURE_SET2, DataName.CPAP_PRESSURE },
                {DataName.CPAP_PRESSURE_SET3, DataName.CPAP_PRESSURE },

                {DataName.FLOW_TRIGGER, DataName.FLOW_TRIGGER },
                {DataName.FLOW_TRIGGER_SET2, DataName.FLOW_TRIGGER },
                {DataName.FLOW_TRIGGER_SET3, DataName.FLOW_TRIGGER },

                {DataName.FLOW_TRIGGER_LEVEL, DataName.FLOW_TRIGGER_LEVEL },
                {DataName.FLOW_TRIGGER_LEVEL_SET2, DataName.FLOW_TRIGGER_LEVEL },
                {DataName.FLOW_TRIGGER_LEVEL_SET3, DataName.FLOW_TRIGGER_LEVEL },

                {DataName.TRIGGER_LOCKOUT, DataName.TRIGGER_LOCKOUT },
                {DataName.TRIGGER_LOCKOUT_SET2, DataName.TRIGGER_LOCKOUT },
                {DataName.TRIGGER_LOCKOUT_SET3, DataName.TRIGGER_LOCKOUT },

                {DataName.FLOW_TRIGGER_ON, DataName.FLOW_TRIGGER_ON },
                {DataName.FLOW_TRIGGER_ON_SET2, DataName.FLOW_TRIGGER_ON },
                {DataName.FLOW_TRIGGER_ON_SET3, DataName.FLOW_TRIGGER_ON },

                {DataName.P_MAX, DataName.P_MAX },
                {DataName.P_MAX_SET2, DataName.P_MAX },
                {DataName.P_MAX_SET3, DataName.P_MAX },

                {DataName.P_MIN, DataName.P_MIN },
                {DataName.P_MIN_SET2, DataName.P_MIN },
                {DataName.P_MIN_SET3, DataName.P_MIN },

                {DataName.MAX_P_INSP, DataName.MAX_P_INSP },
                {DataName.MAX_P_INSP_SET2, DataName.MAX_P_INSP },
                {DataName.MAX_P_INSP_SET3, DataName.MAX_P_INSP },

                {DataName.INSPIRATION_PAUSE, DataName.INSPIRATION_PAUSE },
                {DataName.INSPIRATION_PAUSE_SET2, DataName.INSPIRATION_PAUSE },
                {DataName.INSPIRATION_PAUSE_SET3, DataName.INSPIRATION_PAUSE },

                {DataName.SAFETY_VOLUME, DataName.SAFETY_VOLUME },
                {DataName.SAFETY_VOLUME_SET2, DataName.SAFETY_VOLUME },
                {DataName.SAFETY_VOLUME_SET3, DataName.SAFETY_VOLUME },

                {DataName.SAFETY_VOLUME_ON, DataName.SAFETY_VOLUME_ON },
                {DataName.SAFETY_VOLUME_ON_SET2, DataName.SAFETY_VOLUME_ON },
                {DataName.SAFETY_VOLUME_ON_SET3, DataName.SAFETY_VOLUME_ON },

                {DataName.SAFETY_VOLUME_INTERVAL, DataName.SAFETY_VOLUME_INTERVAL },
                {DataName.SAFETY_VOLUME_INTERVAL_SET2, DataName.SAFETY_VOLUME_INTERVAL },
                {DataName.SAFETY_VOLUME_INTERVAL_SET3, DataName.SAFETY_VOLUME_INTERVAL },

                {DataName.SOFT_PAP, DataName.SOFT_PAP },
                {DataName.SOFT_PAP_SET2, DataName.SOFT_PAP },
                {DataName.SOFT_PAP_SET3, DataName.SOFT_PAP },

                {DataName.NIV_PEEP, DataName.NIV_PEEP },
                {DataName.NIV_PEEP_SET2, DataName.NIV_PEEP },
                {DataName.NIV_PEEP_SET3, DataName.NIV_PEEP },

                {DataName.FLOW_PATTERN, DataName.FLOW_PATTERN },
                {DataName.FLOW_PATTERN_SET2, DataName.FLOW_PATTERN },
                {DataName.FLOW_PATTERN_SET3, DataName.FLOW_PATTERN },

                {DataName.TARGET_VOLUME, DataName.TARGET_VOLUME },
                {DataName.TARGET_VOLUME_SET2, DataName.TARGET_VOLUME },
                {DataName.TARGET_VOLUME_SET3, DataName.TARGET_VOLUME },

                {DataName.TARGET_VOLUME_SPEED, DataName.TARGET_VOLUME_SPEED },
                {DataName.TARGET_VOLUME_SPEED_SET2, DataName.TARGET_VOLUME_SPEED },
                {DataName.TARGET_VOLUME_SPEED_SET3, DataName.TARGET_VOLUME_SPEED },

                {DataName.ALARM_P_HIGH, DataName.ALARM_P_HIGH },
                {DataName.ALARM_P_HIGH_SET2, DataName.ALARM_P_HIGH },
                {DataName.ALARM_P_HIGH_SET3, DataName.ALARM_P_HIGH },

                {DataName.ALARM_P_HIGH_ON, DataName.ALARM_P_HIGH_ON },
                {DataName.ALARM_P_HIGH_ON_SET2, DataName.ALARM_P_HIGH_ON },
                {DataName.ALARM_P_HIGH_ON_SET3, DataName.ALARM_P_HIGH_ON },

                {DataName.ALARM_P_LOW, DataName.ALARM_P_LOW },
                {DataName.ALARM_P_LOW_SET2, DataName.ALARM_P_LOW },
                {DataName.ALARM_P_LOW_SET3, DataName.ALARM_P_LOW },

                {DataName.ALARM_P_LOW_ON, DataName.ALARM_P_LOW_ON },
                {DataName.ALARM_P_LOW_ON_SET2, DataName.ALARM_P_LOW_ON },
                {DataName.ALARM_P_LOW_ON_SET3, DataName.ALARM_P_LOW_ON },

                {DataName.ALARM_FREQUENCY_HIGH, DataName.ALARM_FREQUENCY_HIGH },
                {DataName.ALARM_FREQUENCY_HIGH_SET2, DataName.ALARM_FREQUENCY_HIGH },
                {DataName.ALARM_FREQUENCY_HIGH_SET3, DataName.ALARM_FREQUENCY_HIGH },

                {DataName.ALARM_FREQUENCY_HIGH_ON, DataName.ALARM_FREQUENCY_HIGH_ON },
                {DataName.ALARM_FREQUENCY_HIGH_ON_SET2, DataName.ALARM_FREQUENCY_HIGH_ON },
                {DataName.ALARM_FREQUENCY_HIGH_ON_SET3, DataName.ALARM_FREQUENCY_HIGH_ON },

                {DataName.ALARM_FREQUENCY_LOW, DataName.ALARM_FREQUENCY_LOW },
                {DataName.ALARM_FREQUENCY_LOW_SET2, DataName.ALARM_FREQUENCY_LOW },
                {DataName.ALARM_FREQUENCY_LOW_SET3, DataName.ALARM_FREQUENCY_LOW },

                {DataName.ALARM_FREQUENCY_LOW_ON, DataName.ALARM_FREQUENCY_LOW_ON },
                {DataName.ALARM_FREQUENCY_LOW_ON_SET2, DataName.ALARM_FREQUENCY_LOW_ON },
                {DataName.ALARM_FREQUENCY_LOW_ON_SET3, DataName.ALARM_FREQUENCY_LOW_ON },

                {DataName.ALARM_MINUTE_VOLUME_HIGH, DataName.ALARM_MINUTE_VOLUME_HIGH },
                {DataName.ALARM_MINUTE_VOLUME_HIGH_SET2, DataName.ALARM_MINUTE_VOLUME_HIGH },
                {DataName.ALARM_MINUTE_VOLUME_HIGH_SET3, DataName.ALARM_MINUTE_VOLUME_HIGH },

                {DataName.ALARM_MINUTE_VOLUME_HIGH_ON, DataName.ALARM_MINUTE_VOLUME_HIGH_ON },
                {DataName.ALARM_MINUTE_VOLUME_HIGH_ON_SET2, DataName.ALARM_MINUTE_VOLUME_HIGH_ON },
                {DataName.ALARM_MINUTE_VOLUME_HIGH_ON_SET3, DataName.ALARM_MINUTE_VOLUME_HIGH_ON },

                {DataName.ALARM_MINUTE_VOLUME_LOW, DataName.ALARM_MINUTE_VOLUME_LOW },
                {DataName.ALARM_MINUTE_VOLUME_LOW_SET2, DataName.ALARM_MINUTE_VOLUME_LOW },
                {DataName.ALARM_MINUTE_VOLUME_LOW_SET3, DataName.ALARM_MINUTE_VOLUME_LOW },

                {DataName.ALARM_LEAKAGE, DataName.ALARM_LEAKAGE },
                {DataName.ALARM_LEAKAGE_SET2, DataName.ALARM_LEAKAGE },
                {DataName.ALARM_LEAKAGE_SET3, DataName.ALARM_LEAKAGE },

                {DataName.FLOW_TRIGGER_OFF, DataName.FLOW_TRIGGER_OFF },
                {DataName.FLOW_TRIGGER_OFF_SET2, DataName.FLOW_TRIGGER_OFF },
                {DataName.FLOW_TRIGGER_OFF_SET3, DataName.FLOW_TRIGGER_OFF },

                {DataName.ALARM_APNOE_ON, DataName.ALARM_APNOE_ON },
                {DataName.ALARM_APNOE_ON_SET2, DataName.ALARM_APNOE_ON },
                {DataName.ALARM_APNOE_ON_SET3, DataName.ALARM_APNOE_ON },

                {DataName.ALARM_TIDAL_VOL_HIGH, DataName.ALARM_TIDAL_VOL_HIGH },
                {DataName.ALARM_TIDAL_VOL_HIGH_SET2, DataName.ALARM_TIDAL_VOL_HIGH },
                {DataName.ALARM_TIDAL_VOL_HIGH_SET3, DataName.ALARM_TIDAL_VOL_HIGH },

                {DataName.ALARM_TIDAL_VOL_HIGH_ON, DataName.ALARM_TIDAL_VOL_HIGH_ON },
                {DataName.ALARM_TIDAL_VOL_HIGH_ON_SET2, DataName.ALARM_TIDAL_VOL_HIGH_ON },
                {DataName.ALARM_TIDAL_VOL_HIGH_ON_SET3, DataName.ALARM_TIDAL_VOL_HIGH_ON },

                {DataName.ALARM_TIDAL_VOL_LOW, DataName.ALARM_TIDAL_VOL_LOW },
                {DataName.ALARM_TIDAL_VOL_LOW_SET2, DataName.ALARM_TIDAL_VOL_LOW },
                {DataName.ALARM_TIDAL_VOL_LOW_SET3, DataName.ALARM_TIDAL_VOL_LOW },

                {DataName.ALARM_TIDAL_VOL_LOW_ON, DataName.ALARM_TIDAL_VOL_LOW_ON },
                {DataName.ALARM_TIDAL_VOL_LOW_ON_SET2, DataName.ALARM_TIDAL_VOL_LOW_ON },
                {DataName.ALARM_TIDAL_VOL_LOW_ON_SET3, DataName.ALARM_TIDAL_VOL_LOW_ON },

                {DataName.ALARM_SPO2_LOW, DataName.ALARM_SPO2_LOW },
                {DataName.ALARM_SPO2_LOW_SET2, DataName.ALARM_SPO2_LOW },
                {DataName.ALARM_SPO2_LOW_SET3, DataName.ALARM_SPO2_LOW },

                {DataName.ALARM_SPO2_LOW_ON, DataName.ALARM_SPO2_LOW_ON },
                {DataName.ALARM_SPO2_LOW_ON_SET2, DataName.ALARM_SPO2_LOW_ON },
                {DataName.ALARM_SPO2_LOW_ON_SET3, DataName.ALARM_SPO2_LOW_ON },

                {DataName.ALARM_PULSE_HIGH, DataName.ALARM_PULSE_HIGH },
                {DataName.ALARM_PULSE_HIGH_SET2, DataName.ALARM_PULSE_HIGH },
                {DataName.ALARM_PULSE_HIGH_SET3, DataName.ALARM_PULSE_HIGH },

                {DataName.ALARM_PULSE_HIGH_ON, DataName.ALARM_PULSE_HIGH_ON },
                {DataName.ALARM_PULSE_HIGH_ON_SET2, DataName.ALARM_PULSE_HIGH_ON },
                {DataName.ALARM_PULSE_HIGH_ON_SET3, DataName.ALARM_PULSE_HIGH_ON },

                {DataName.ALARM_PULSE_LOW, DataName.ALARM_PULSE_LOW },
                {DataName.ALARM_PULSE_LOW_SET2, DataName.ALARM_PULSE_LOW },
                {DataName.ALARM_PULSE_LOW_SET3, DataName.ALARM_PULSE_LOW },

                {DataName.ALARM_DISCONNECT, DataName.ALARM_DISCONNECT },
                {DataName.ALARM_DISCONNECT_SET2, DataName.ALARM_DISCONNECT },
                {DataName.ALARM_DISCONNECT_SET3, DataName.ALARM_DISCONNECT },

                {DataName.ALARM_DISCONNECT_TIME, DataName.ALARM_DISCONNECT_TIME },
                {DataName.ALARM_DISCONNECT_TIME_SET2, DataName.ALARM_DISCONNECT_TIME },
                {DataName.ALARM_DISCONNECT_TIME_SET3, DataName.ALARM_DISCONNECT_TIME },

                {DataName.ALARM_REBREATHING, DataName.ALARM_REBREATHING },
                {DataName.ALARM_REBREATHING_SET2, DataName.ALARM_REBREATHING },
                {DataName.ALARM_REBREATHING_SET3, DataName.ALARM_REBREATHING },

                {DataName.INSPIRATION_TIME_MIN, DataName.INSPIRATION_TIME_MIN },
                {DataName.INSPIRATION_TIME_MIN_SET2, DataName.INSPIRATION_TIME_MIN },
                {DataName.INSPIRATION_TIME_MIN_SET3, DataName.INSPIRATION_TIME_MIN },

                {DataName.STARTUP_INSP_SOFTSTART_SWITCH, DataName.STARTUP_INSP_SOFTSTART_SWITCH },
                {DataName.STARTUP_INSP_SOFTSTART_SWITCH_SET2, DataName.STARTUP_INSP_SOFTSTART_SWITCH },
                {DataName.STARTUP_INSP_SOFTSTART_SWITCH_SET3, DataName.STARTUP_INSP_SOFTSTART_SWITCH },

                {DataName.STARTUP_INSP_SOFTSTART_TIME, DataName.STARTUP_INSP_SOFTSTART_TIME },
                {DataName.STARTUP_INSP_SOFTSTART_TIME_SET2, DataName.STARTUP_INSP_SOFTSTART_TIME },
                {DataName.STARTUP_INSP_SOFTSTART_TIME_SET3, DataName.STARTUP_INSP_SOFTSTART_TIME },

                {DataName.STARTUP_INSP_SOFTSTART_PRESSURE, DataName.STARTUP_INSP_SOFTSTART_PRESSURE },
                {DataName.STARTUP_INSP_SOFTSTART_PRESSURE_SET2, DataName.STARTUP_INSP_SOFTSTART_PRESSURE },
                {DataName.STARTUP_INSP_SOFTSTART_PRESSURE_SET3, DataName.STARTUP_INSP_SOFTSTART_PRESSURE },

                {DataName.STARTUP_SET_OPTION, DataName.STARTUP_SET_OPTION },
                {DataName.STARTUP_SET_OPTION_SET2, DataName.STARTUP_SET_OPTION },
                {DataName.STARTUP_SET_OPTION_SET3, DataName.STARTUP_SET_OPTION },

                {DataName.STARTUP_P_MAN_INSP_SETTING, DataName.STARTUP_P_MAN_INSP_SETTING },
                {DataName.STARTUP_P_MAN_INSP_SETTING_SET2, DataName.STARTUP_P_MAN_INSP_SETTING },
                {DataName.STARTUP_P_MAN_INSP_SETTING_SET3, DataName.STARTUP_P_MAN_INSP_SETTING },

                {DataName.STARTUP_INSP_SOFTSTART_SETTING, DataName.STARTUP_INSP_SOFTSTART_SETTING },
                {DataName.STARTUP_INSP_SOFTSTART_SETTING_SET2, DataName.STARTUP_INSP_SOFTSTART_SETTING },
                {DataName.STARTUP_INSP_SOFTSTART_SETTING_SET3, DataName.STARTUP_INSP_SOFTSTART_SETTING },

                {DataName.STARTUP_IFLEX, DataName.STARTUP_IFLEX },
                {DataName.STARTUP_IFLEX_SET2, DataName.STARTUP_IFLEX },
                {DataName.STARTUP_IFLEX_SET3, DataName.STARTUP_IFLEX },

                {DataName.STARTUP_EFLEX, DataName.STARTUP_EFLEX },
                {DataName.STARTUP_EFLEX_SET2, DataName.STARTUP_EFLEX },
                {DataName.STARTUP_EFLEX_SET3, DataName.STARTUP_EFLEX },

                {DataName.STARTUP_TRACHEA_TUBE_SETTING, DataName.STARTUP_TRACHEA_TUBE_SETTING },
                {DataName.STARTUP_TRACHEA_TUBE_SETTING_SET2, DataName.STARTUP_TRACHEA_TUBE_SETTING },
                {DataName.STARTUP_TRACHEA_TUBE_SETTING_SET3, DataName.STARTUP_TRACHEA_TUBE_SETTING },

                {DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH, DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH },
                {DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH_SET2, DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH },
                {DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH_SET3, DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH },

                {DataName.STARTUP_PATIENT_PBW, DataName.STARTUP_PATIENT_PBW },
                {DataName.STARTUP_PATIENT_PBW_SET2, DataName.STARTUP_PATIENT_PBW },
                {DataName.STARTUP_PATIENT_PBW_SET3, DataName.STARTUP_PATIENT_PBW },

                {DataName.STARTUP_PATIENT_HEIGHT, DataName.STARTUP_PATIENT_HEIGHT },
                {DataName.STARTUP_PATIENT_HEIGHT_SET2, DataName.STARTUP_PATIENT_HEIGHT },
                {DataName.STARTUP_PATIENT_HEIGHT_SET3, DataName.STARTUP_PATIENT_HEIGHT },

                {DataName.STARTUP_PATIENT_TYPE, DataName.STARTUP_PATIENT_TYPE },
                {DataName.STARTUP_PATIENT_TYPE_SET2, DataName.STARTUP_PATIENT_TYPE },
                {DataName.STARTUP_PATIENT_TYPE_SET3, DataName.STARTUP_PATIENT_TYPE },

                {DataName.STARTUP_PATIENT_GENDER, DataName.STARTUP_PATIENT_GENDER },
                {DataName.STARTUP_PATIENT_GENDER_SET2, DataName.STARTUP_PATIENT_GENDER },
                {DataName.STARTUP_PATIENT_GENDER_SET3, DataName.STARTUP_PATIENT_GENDER },

                {DataName.STARTUP_PATIENT_TIDAL_VOL, DataName.STARTUP_PATIENT_TIDAL_VOL },
                {DataName.STARTUP_PATIENT_TIDAL_VOL_SET2, DataName.STARTUP_PATIENT_TIDAL_VOL },
                {DataName.STARTUP_PATIENT_TIDAL_VOL_SET3, DataName.STARTUP_PATIENT_TIDAL_VOL },

                {DataName.STARTUP_MOISTURE, DataName.STARTUP_MOISTURE },
                {DataName.STARTUP_MOISTURE_SET2, DataName.STARTUP_MOISTURE },
                {DataName.STARTUP_MOISTURE_SET3, DataName.STARTUP_MOISTURE },

                {DataName.STARTUP_ASB_DISPLAY_PMUS, DataName.STARTUP_ASB_DISPLAY_PMUS },
                {DataName.STARTUP_ASB_DISPLAY_PMUS_SET2, DataName.STARTUP_ASB_DISPLAY_PMUS },
                {DataName.STARTUP_ASB_DISPLAY_PMUS_SET3, DataName.STARTUP_ASB_DISPLAY_PMUS },

                {DataName.STARTUP_NIV_SETTING, DataName.STARTUP_NIV_SETTING },
                {DataName.STARTUP_NIV_SETTING_SET2, DataName.STARTUP_NIV_SETTING },
                {DataName.STARTUP_NIV_SETTING_SET3, DataName.STARTUP_NIV_SETTING },

                {DataName.STARTUP_NIV_FINE_TOUCH, DataName.STARTUP_NIV_FINE_TOUCH },
                {DataName.STARTUP_NIV_FINE_TOUCH_SET2, DataName.STARTUP_NIV_FINE_TOUCH },
                {DataName.STARTUP_NIV_FINE_TOUCH_SET3, DataName.STARTUP_NIV_FINE_TOUCH },

                {DataName.STARTUP_NIV_INTERVAL, DataName.STARTUP_NIV_INTERVAL },
                {DataName.STARTUP_NIV_INTERVAL_SET2, DataName.STARTUP_NIV_INTERVAL },
                {DataName.STARTUP_NIV_INTERVAL_SET3, DataName.STARTUP_NIV_INTERVAL },

                {DataName.STARTUP_IFLEX_LEVEL, DataName.STARTUP_IFLEX_LEVEL },
                {DataName.STARTUP_IFLEX_LEVEL_SET2, DataName.STARTUP_IFLEX_LEVEL },
                {DataName.STARTUP_IFLEX_LEVEL_SET3, DataName.STARTUP_IFLEX_LEVEL },

                {DataName.STARTUP_EFLEX_LEVEL, DataName.STARTUP_EFLEX_LEVEL },
                {DataName.STARTUP_EFLEX_LEVEL_SET2, DataName.STARTUP_EFLEX_LEVEL },
                {DataName.STARTUP_EFLEX_LEVEL_SET3, DataName.STARTUP_EFLEX_LEVEL },

                {DataName.INCREASE_INSPIRATION_TIME_MIN, DataName.INCREASE_INSPIRATION_TIME_MIN },
                {DataName.INCREASE_INSPIRATION_TIME_MIN_SET2, DataName.INCREASE_INSPIRATION_TIME_MIN },
                {DataName.INCREASE_INSPIRATION_TIME_MIN_SET3, DataName.INCREASE_INSPIRATION_TIME_MIN },

                {DataName.INCREASE_INSPIRATION_TIME_MAX, DataName.INCREASE_INSPIRATION_TIME_MAX },
                {DataName.INCREASE_INSPIRATION_TIME_MAX_SET2, DataName.INCREASE_INSPIRATION_TIME_MAX },
                {DataName.INCREASE_INSPIRATION_TIME_MAX_SET3, DataName.INCREASE_INSPIRATION_TIME_MAX },

                {DataName.INCREASE_INSPIRATION_TIME_MIN_T, DataName.INCREASE_INSPIRATION_TIME_MIN_T },
                {DataName.INCREASE_INSPIRATION_TIME_MIN_T_SET2, DataName.INCREASE_INSPIRATION_TIME_MIN_T },
                {DataName.INCREASE_INSPIRATION_TIME_MIN_T_SET3, DataName.INCREASE_INSPIRATION_TIME_MIN_T },

                {DataName.INCREASE_INSPIRATION_TIME_MAX_T, DataName.INCREASE_INSPIRATION_TIME_MAX_T },
                {DataName.INCREASE_INSPIRATION_TIME_MAX_T_SET2, DataName.INCREASE_INSPIRATION_TIME_MAX_T },
                {DataName.INCREASE_INSPIRATION_TIME_MAX_T_SET3, DataName.INCREASE_INSPIRATION_TIME_MAX_T },

                {DataName.INCREASE_PHIGH_MIN, DataName.INCREASE_PHIGH_MIN },
                {DataName.INCREASE_PHIGH_MIN_SET2, DataName.INCREASE_PHIGH_MIN },
                {DataName.INCREASE_PHIGH_MIN_SET3, DataName.INCREASE_PHIGH_MIN },

                {DataName.INCREASE_PHIGH_MAX, DataName.INCREASE_PHIGH_MAX },
                {DataName.INCREASE_PHIGH_MAX_SET2, DataName.INCREASE_PHIGH_MAX },
                {DataName.INCREASE_PHIGH_MAX_SET3, DataName.INCREASE_PHIGH_MAX },

                {DataName.INCREASE_PHIGH_MIN_P, DataName.INCREASE_PHIGH_MIN_P },
                {DataName.INCREASE_PHIGH_MIN_P_SET2, DataName.INCREASE_PHIGH_MIN_P },
                {DataName.INCREASE_PHIGH_MIN_P_SET3, DataName.INCREASE_PHIGH_MIN_P },

                {DataName.INCREASE_PHIGH_MAX_P, DataName.INCREASE_PHIGH_MAX_P },
                {DataName.INCREASE_PHIGH_MAX_P_SET2, DataName.INCREASE_PHIGH_MAX_P },
                {DataName.INCREASE_PHIGH_MAX_P_SET3, DataName.INCREASE_PHIGH_MAX_P }
            };

        #endregion public members

        #region private members

        /// <summary>
        /// Die erste Dictionary, mit dem Key der den Parameter mit der Modusabhängigkeit darstellt.
        /// Die zweite Liste, mit dem Parameternamen zum verursachenden Parameter (der den Wert ändert).
        /// </summary>
        private static readonly Dictionary<DataName, DataName> ParameterToModeAssignment = new Dictionary<DataName, DataName>
        {
            {DataName.INSPIRATION_TIME_MAX, DataName.THERAPY_MODE},
            {DataName.FREQUENCY_RESP_RATE, DataName.THERAPY_MODE},
            {DataName.FREQUENCY_BACKUP, DataName.THERAPY_MODE},
            {DataName.INSPIRATION_TIME, DataName.THERAPY_MODE},
            {DataName.MINUTE_VOLUME, DataName.THERAPY_MODE},
            {DataName.IE_RATIO, DataName.THERAPY_MODE},
            {DataName.RISE_TIME, DataName.THERAPY_MODE},
            {DataName.FALL_TIME, DataName.THERAPY_MODE},
            {DataName.P_SUPP, DataName.THERAPY_MODE},
            {DataName.PEEP, DataName.THERAPY_MODE},
            {DataName.EXP_TIDAL_VOL, DataName.THERAPY_MODE},
            {DataName.INSP_TIDAL_VOLUME, DataName.THERAPY_MODE},
            {DataName.PINSP_HIGH, DataName.THERAPY_MODE},
            {DataName.CPAP_PRESSURE, DataName.THERAPY_MODE},
            {DataName.FLOW_TRIGGER, DataName.THERAPY_MODE},
            {DataName.FLOW_TRIGGER_LEVEL, DataName.THERAPY_MODE},
            {DataName.TRIGGER_LOCKOUT, DataName.THERAPY_MODE},
            {DataName.FLOW_TRIGGER_ON, DataName.THERAPY_MODE},
            {DataName.P_MAX, DataName.THERAPY_MODE},
            {DataName.P_MIN, DataName.THERAPY_MODE},
            {DataName.MAX_P_INSP, DataName.THERAPY_MODE},
            {DataName.INSPIRATION_PAUSE, DataName.THERAPY_MODE},
            {DataName.SAFETY_VOLUME, DataName.THERAPY_MODE},
            {DataName.SAFETY_VOLUME_ON, DataName.THERAPY_MODE},
            {DataName.SAFETY_VOLUME_INTERVAL, DataName.THERAPY_MODE},
            {DataName.SOFT_PAP, DataName.THERAPY_MODE},
            {DataName.NIV_PEEP, DataName.THERAPY_MODE},
            {DataName.FLOW_PATTERN, DataName.THERAPY_MODE},
            {DataName.INSPIRATION_TIME_MIN, DataName.THERAPY_MODE},
            {DataName.TARGET_VOLUME, DataName.THERAPY_MODE},
            {DataName.TARGET_VOLUME_SPEED, DataName.THERAPY_MODE},
            {DataName.ALARM_P_HIGH, DataName.THERAPY_MODE},
            {DataName.ALARM_P_HIGH_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_P_LOW, DataName.THERAPY_MODE},
            {DataName.ALARM_P_LOW_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_FREQUENCY_HIGH, DataName.THERAPY_MODE},
            {DataName.ALARM_FREQUENCY_HIGH_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_FREQUENCY_LOW, DataName.THERAPY_MODE},
            {DataName.ALARM_FREQUENCY_LOW_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_MINUTE_VOLUME_HIGH, DataName.THERAPY_MODE},
            {DataName.ALARM_MINUTE_VOLUME_HIGH_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_MINUTE_VOLUME_LOW, DataName.THERAPY_MODE},
            {DataName.ALARM_LEAKAGE, DataName.THERAPY_MODE},
            {DataName.FLOW_TRIGGER_OFF, DataName.THERAPY_MODE},
            {DataName.ALARM_APNOE_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_TIDAL_VOL_HIGH, DataName.THERAPY_MODE},
            {DataName.ALARM_TIDAL_VOL_HIGH_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_TIDAL_VOL_LOW, DataName.THERAPY_MODE},
            {DataName.ALARM_TIDAL_VOL_LOW_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_SPO2_LOW, DataName.THERAPY_MODE},
            {DataName.ALARM_SPO2_LOW_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_PULSE_HIGH, DataName.THERAPY_MODE},
            {DataName.ALARM_PULSE_HIGH_ON, DataName.THERAPY_MODE},
            {DataName.ALARM_PULSE_LOW, DataName.THERAPY_MODE},
            {DataName.ALARM_DISCONNECT, DataName.THERAPY_MODE},
            {DataName.ALARM_DISCONNECT_TIME, DataName.THERAPY_MODE},
            {DataName.ALARM_REBREATHING, DataName.THERAPY_MODE},
            {DataName.STARTUP_INSP_SOFTSTART_SWITCH, DataName.THERAPY_MODE},
            {DataName.STARTUP_INSP_SOFTSTART_TIME, DataName.THERAPY_MODE},
            {DataName.STARTUP_INSP_SOFTSTART_PRESSURE, DataName.THERAPY_MODE},
            {DataName.STARTUP_SET_OPTION, DataName.THERAPY_MODE},
            {DataName.STARTUP_P_MAN_INSP_SETTING, DataName.THERAPY_MODE},
            {DataName.STARTUP_INSP_SOFTSTART_SETTING, DataName.THERAPY_MODE},
            {DataName.STARTUP_IFLEX, DataName.THERAPY_MODE},
            {DataName.STARTUP_EFLEX, DataName.THERAPY_MODE},
            {DataName.STARTUP_TRACHEA_TUBE_SETTING, DataName.THERAPY_MODE},
            {DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH, DataName.THERAPY_MODE},
            {DataName.STARTUP_PATIENT_PBW, DataName.THERAPY_MODE},
            {DataName.STARTUP_PATIENT_HEIGHT, DataName.THERAPY_MODE},
            {DataName.STARTUP_PATIENT_TYPE, DataName.THERAPY_MODE},
            {DataName.STARTUP_PATIENT_GENDER, DataName.THERAPY_MODE},
            {DataName.STARTUP_PATIENT_TIDAL_VOL, DataName.THERAPY_MODE},
            {DataName.STARTUP_MOISTURE, DataName.THERAPY_MODE},
            {DataName.STARTUP_ASB_DISPLAY_PMUS, DataName.THERAPY_MODE},
            {DataName.STARTUP_NIV_SETTING, DataName.THERAPY_MODE},
            {DataName.STARTUP_NIV_FINE_TOUCH, DataName.THERAPY_MODE},
            {DataName.STARTUP_NIV_INTERVAL, DataName.THERAPY_MODE},
            {DataName.STARTUP_IFLEX_LEVEL, DataName.THERAPY_MODE},
            {DataName.STARTUP_EFLEX_LEVEL, DataName.THERAPY_MODE},
            {DataName.INCREASE_INSPIRATION_TIME_MIN, DataName.THERAPY_MODE},
            {DataName.INCREASE_INSPIRATION_TIME_MAX, DataName.THERAPY_MODE},
            {DataName.INCREASE_INSPIRATION_TIME_MIN_T, DataName.THERAPY_MODE},
            {DataName.INCREASE_INSPIRATION_TIME_MAX_T, DataName.THERAPY_MODE},
            {DataName.INCREASE_PHIGH_MIN, DataName.THERAPY_MODE},
            {DataName.INCREASE_PHIGH_MAX, DataName.THERAPY_MODE},
            {DataName.INCREASE_PHIGH_MIN_P, DataName.THERAPY_MODE},
            {DataName.INCREASE_PHIGH_MAX_P, DataName.THERAPY_MODE},

            {DataName.INSPIRATION_TIME_MAX_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.FREQUENCY_RESP_RATE_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.FREQUENCY_BACKUP_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INSPIRATION_TIME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.MINUTE_VOLUME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.IE_RATIO_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.RISE_TIME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.FALL_TIME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.P_SUPP_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.PEEP_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.EXP_TIDAL_VOL_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INSP_TIDAL_VOLUME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.PINSP_HIGH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.CPAP_PRESSURE_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.FLOW_TRIGGER_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.FLOW_TRIGGER_LEVEL_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.TRIGGER_LOCKOUT_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.FLOW_TRIGGER_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.P_MAX_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.P_MIN_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.MAX_P_INSP_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INSPIRATION_PAUSE_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.SAFETY_VOLUME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.SAFETY_VOLUME_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.SAFETY_VOLUME_INTERVAL_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.SOFT_PAP_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.NIV_PEEP_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.FLOW_PATTERN_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INSPIRATION_TIME_MIN_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.TARGET_VOLUME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.TARGET_VOLUME_SPEED_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_P_HIGH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_P_HIGH_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_P_LOW_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_P_LOW_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_FREQUENCY_HIGH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_FREQUENCY_HIGH_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_FREQUENCY_LOW_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_FREQUENCY_LOW_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_MINUTE_VOLUME_HIGH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_MINUTE_VOLUME_HIGH_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_MINUTE_VOLUME_LOW_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_LEAKAGE_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.FLOW_TRIGGER_OFF_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_APNOE_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_TIDAL_VOL_HIGH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_TIDAL_VOL_HIGH_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_TIDAL_VOL_LOW_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_TIDAL_VOL_LOW_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_SPO2_LOW_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_SPO2_LOW_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_PULSE_HIGH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_PULSE_HIGH_ON_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_PULSE_LOW_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_DISCONNECT_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_DISCONNECT_TIME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.ALARM_REBREATHING_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_INSP_SOFTSTART_SWITCH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_INSP_SOFTSTART_TIME_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_INSP_SOFTSTART_PRESSURE_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_SET_OPTION_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_P_MAN_INSP_SETTING_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_INSP_SOFTSTART_SETTING_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_IFLEX_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_EFLEX_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_TRACHEA_TUBE_SETTING_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_PATIENT_PBW_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_PATIENT_HEIGHT_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_PATIENT_TYPE_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_PATIENT_GENDER_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_PATIENT_TIDAL_VOL_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_MOISTURE_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_ASB_DISPLAY_PMUS_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_NIV_SETTING_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_NIV_FINE_TOUCH_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_NIV_INTERVAL_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_IFLEX_LEVEL_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.STARTUP_EFLEX_LEVEL_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INCREASE_INSPIRATION_TIME_MIN_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INCREASE_INSPIRATION_TIME_MAX_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INCREASE_INSPIRATION_TIME_MIN_T_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INCREASE_INSPIRATION_TIME_MAX_T_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INCREASE_PHIGH_MIN_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INCREASE_PHIGH_MAX_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INCREASE_PHIGH_MIN_P_SET2, DataName.THERAPY_MODE_SET2},
            {DataName.INCREASE_PHIGH_MAX_P_SET2, DataName.THERAPY_MODE_SET2},

            {DataName.INSPIRATION_TIME_MAX_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.FREQUENCY_RESP_RATE_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.FREQUENCY_BACKUP_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INSPIRATION_TIME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.MINUTE_VOLUME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.IE_RATIO_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.RISE_TIME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.FALL_TIME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.P_SUPP_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.PEEP_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.EXP_TIDAL_VOL_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INSP_TIDAL_VOLUME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.PINSP_HIGH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.CPAP_PRESSURE_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.FLOW_TRIGGER_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.FLOW_TRIGGER_LEVEL_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.TRIGGER_LOCKOUT_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.FLOW_TRIGGER_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.P_MAX_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.P_MIN_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.MAX_P_INSP_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INSPIRATION_PAUSE_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.SAFETY_VOLUME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.SAFETY_VOLUME_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.SAFETY_VOLUME_INTERVAL_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.SOFT_PAP_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.NIV_PEEP_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.FLOW_PATTERN_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INSPIRATION_TIME_MIN_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.TARGET_VOLUME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.TARGET_VOLUME_SPEED_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_P_HIGH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_P_HIGH_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_P_LOW_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_P_LOW_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_FREQUENCY_HIGH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_FREQUENCY_HIGH_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_FREQUENCY_LOW_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_FREQUENCY_LOW_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_MINUTE_VOLUME_HIGH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_MINUTE_VOLUME_HIGH_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_MINUTE_VOLUME_LOW_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_LEAKAGE_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.FLOW_TRIGGER_OFF_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_APNOE_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_TIDAL_VOL_HIGH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_TIDAL_VOL_HIGH_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_TIDAL_VOL_LOW_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_TIDAL_VOL_LOW_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_SPO2_LOW_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_SPO2_LOW_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_PULSE_HIGH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_PULSE_HIGH_ON_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_PULSE_LOW_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_DISCONNECT_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_DISCONNECT_TIME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.ALARM_REBREATHING_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_INSP_SOFTSTART_SWITCH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_INSP_SOFTSTART_TIME_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_INSP_SOFTSTART_PRESSURE_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_SET_OPTION_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_P_MAN_INSP_SETTING_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_INSP_SOFTSTART_SETTING_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_IFLEX_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_EFLEX_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_TRACHEA_TUBE_SETTING_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_TRACHEA_TUBE_FINE_TOUCH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_PATIENT_PBW_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_PATIENT_HEIGHT_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_PATIENT_TYPE_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_PATIENT_GENDER_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_PATIENT_TIDAL_VOL_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_MOISTURE_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_ASB_DISPLAY_PMUS_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_NIV_SETTING_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_NIV_FINE_TOUCH_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_NIV_INTERVAL_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_IFLEX_LEVEL_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.STARTUP_EFLEX_LEVEL_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INCREASE_INSPIRATION_TIME_MIN_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INCREASE_INSPIRATION_TIME_MAX_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INCREASE_INSPIRATION_TIME_MIN_T_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INCREASE_INSPIRATION_TIME_MAX_T_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INCREASE_PHIGH_MIN_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INCREASE_PHIGH_MAX_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INCREASE_PHIGH_MIN_P_SET3, DataName.THERAPY_MODE_SET3},
            {DataName.INCREASE_PHIGH_MAX_P_SET3, DataName.THERAPY_MODE_SET3}
        };

        ///// <summary>
        ///// Directory für Abhängkeit der Parameter zum Bildschirm I:E
        ///// </summary>
        private static readonly Dictionary<DataName, DataName> ParameterToTimeOrRatioAssignment = new Dictionary<DataName, DataName>
            {
                {DataName.INSPIRATION_TIME, DataName.TIME_OR_RATIO},
                {DataName.IE_RATIO, DataName.TIME_OR_RATIO},
                {DataName.INSPIRATION_TIME_SET2, DataName.TIME_OR_RATIO},
                {DataName.IE_RATIO_SET2, DataName.TIME_OR_RATIO},
                {DataName.INSPIRATION_TIME_SET3, DataName.TIME_OR_RATIO},
                {DataName.IE_RATIO_SET3, DataName.TIME_OR_RATIO}
            };

        ///// <summary>
        ///// Directory für Werte des Bildschirms I:E
        ///// </summary>
        private static readonly Dictionary<DataName, bool> ParaToTimeOrRatioValueDependency = new Dictionary<DataName, bool>
        {
            {DataName.IE_RATIO, true},
            {DataName.INSPIRATION_TIME, false}
        };

        ///// <summary>
        ///// Directory für Abhängkeit der Parameter zu den Safety Volume Switches
        ///// </summary>
        private static readonly Dictionary<DataName, DataName> ParameterToSafetyVolumeAssignment = new Dictionary<DataName, DataName>
            {
                {DataName.SAFETY_VOLUME_INTERVAL, DataName.SAFETY_VOLUME},
                {DataName.SAFETY_VOLUME_INTERVAL_SET2, DataName.SAFETY_VOLUME_SET2},
                {DataName.SAFETY_VOLUME_INTERVAL_SET3, DataName.SAFETY_VOLUME_SET3}
            };

        ///// <summary>
        ///// Directory für Abhängkeit der Safety Volume Switches zu den Parametern
        ///// </summary>
        private static readonly Dictionary<DataName, DataName> ParameterToSafetyVolumeOnAssignment = new Dictionary<DataName, DataName>
            {
                {DataName.SAFETY_VOLUME_INTERVAL, DataName.SAFETY_VOLUME_ON},
                {DataName.SAFETY_VOLUME_INTERVAL_SET2, DataName.SAFETY_VOLUME_ON_SET2},
                {DataName.SAFETY_VOLUME_INTERVAL_SET3, DataName.SAFETY_VOLUME_ON_SET3}
            };

        /// <summary>
        /// Directory für Abhängkeit der ParaNames von Parameternamen die Visibility verursachen.
        /// </summary>
        private static readonly Dictionary<DataName, List<ValuesTherapyMode>> ParaToModeValueDependency =
            new Dictionary<DataName, List<ValuesTherapyMode>>
            {
                {
                    DataName.INSPIRATION_TIME_MAX,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.FREQUENCY_RESP_RATE,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.FREQUENCY_BACKUP,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.INSPIRATION_TIME,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.MINUTE_VOLUME,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC}
                },
                {
                    DataName.IE_RATIO,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.RISE_TIME,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TherapyMode_MPVP, ValuesTherapyMode.TherapyMode_VCV}
                },
                {
                    DataName.FALL_TIME,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TherapyMode_MPVP}
                },
                {
                    DataName.P_SUPP,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP}
                },
                {
                    DataName.PEEP,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TherapyMode_MPVP}
                },
                {
                    DataName.EXP_TIDAL_VOL,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC}
                },
                {
                    DataName.INSP_TIDAL_VOLUME,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_MPVP}
                },
                {
                    DataName.PINSP_HIGH,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_MPVP, ValuesTherapyMode.TherapyMode_VCV}
                },
                {
                    DataName.CPAP_PRESSURE,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TherapyMode_VCV}
                },
                {
                    DataName.FLOW_TRIGGER,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.FLOW_TRIGGER_LEVEL,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.TRIGGER_LOCKOUT,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.FLOW_TRIGGER_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TherapyMode_MPVP, ValuesTherapyMode.TherapyMode_VCV}
                },
                {
                    DataName.P_MAX,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TherapyMode_CPAP}
                },
                {
                    DataName.P_MIN,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TherapyMode_CPAP}
                },
                {
                    DataName.MAX_P_INSP,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.INSPIRATION_PAUSE,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP}
                },
                {
                    DataName.SAFETY_VOLUME,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.SAFETY_VOLUME_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.SAFETY_VOLUME_INTERVAL,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.SOFT_PAP,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TherapyMode_VCV}
                },
                {
                    DataName.NIV_PEEP,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.FLOW_PATTERN,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV}
                },
                {
                    DataName.TARGET_VOLUME,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_VCV_BIPAP, ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.TARGET_VOLUME_SPEED,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_P_HIGH,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_P_HIGH_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_P_LOW,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_P_LOW_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_FREQUENCY_HIGH,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_FREQUENCY_HIGH_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_FREQUENCY_LOW,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP, ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.ALARM_FREQUENCY_LOW_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_MINUTE_VOLUME_HIGH,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP, ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.ALARM_MINUTE_VOLUME_HIGH_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_MINUTE_VOLUME_LOW,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_LEAKAGE,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.FLOW_TRIGGER_OFF,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP, ValuesTherapyMode.TM_HIGH_FLOW, ValuesTherapyMode.TherapyMode_MPVP, ValuesTherapyMode.TherapyMode_VCV}
                },
                {
                    DataName.ALARM_APNOE_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_TIDAL_VOL_HIGH,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_VCV_BIPAP, ValuesTherapyMode.TM_HIGH_FLOW, ValuesTherapyMode.TherapyMode_MPVP, ValuesTherapyMode.TherapyMode_VCV}
                },
                {
                    DataName.ALARM_TIDAL_VOL_HIGH_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_TIDAL_VOL_LOW,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_TIDAL_VOL_LOW_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_MAN_SPONT, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TherapyMode_CPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_SPO2_LOW,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_SPO2_LOW_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_PULSE_HIGH,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_PULSE_HIGH_ON,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.INSPIRATION_TIME_MIN,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_PCV_IMV_SIMV, ValuesTherapyMode.TherapyMode_CPAP}
                },
                {
                    DataName.ALARM_PULSE_LOW,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_DISCONNECT,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_DISCONNECT_TIME,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.ALARM_REBREATHING,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_APRV, ValuesTherapyMode.TM_BILEVEL_PRVC, ValuesTherapyMode.TherapyMode_PCV, ValuesTherapyMode.TM_PCV_BIPAP, ValuesTherapyMode.TM_NAEA_PC_PSV, ValuesTherapyMode.TM_VCV_BIPAP}
                },
                {
                    DataName.INCREASE_INSPIRATION_TIME_MIN,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.INCREASE_INSPIRATION_TIME_MAX,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.INCREASE_INSPIRATION_TIME_MIN_T,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.INCREASE_INSPIRATION_TIME_MAX_T,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.INCREASE_PHIGH_MIN,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.INCREASE_PHIGH_MAX,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.INCREASE_PHIGH_MIN_P,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_HIGH_FLOW}
                },
                {
                    DataName.INCREASE_PHIGH_MAX_P,
                    new List<ValuesTherapyMode> {ValuesTherapyMode.TM_HIGH_FLOW}
                }
            };

        /// <summary>
        /// Directory der User Types vom App zur Device-Klasse
        /// </summary>
        private static readonly Dictionary<ParameterUserGroup, UserType> DictUserGroupToUserType = new Dictionary<ParameterUserGroup, UserType>
            {
                    {ParameterUserGroup.Patient, UserType.Normal},
                    {ParameterUserGroup.MedicalStaff, UserType.Normal},
                    {ParameterUserGroup.ServiceExtern, UserType.Service},
                    {ParameterUserGroup.ServiceIntern, UserType.ServiceIntern},
                    {ParameterUserGroup.Developer, UserType.Intern}
            };

        /// <summary>
        /// Reverse Directory der User Types von der Device-Klasse zum App
        /// </summary>
        private static readonly Dictionary<UserType, ParameterUserGroup> DictUserTypeToUserGroup = new Dictionary<UserType, ParameterUserGroup>
            {
                    {UserType.Normal, ParameterUserGroup.MedicalStaff},
                    {UserType.Service, ParameterUserGroup.ServiceExtern},
                    {UserType.ServiceIntern, ParameterUserGroup.ServiceIntern},
                    {UserType.Intern, ParameterUserGroup.Developer}
            };

        /// <summary>
        /// Erkennung ob der Parameter überhaupt im GUI angezeigt werden soll..
        /// </summary>
        /// <param name="curParaName">Parametername</param>
        /// <param name="curDeviceParameters"></param>
        /// <param name="curDeviceModel"></param>
        /// <returns></returns>
        public static bool IsParaValid(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters, IDomainModel curDeviceModel, bool deviceSide = false)
        {
            // ‘den Geräteparametern zugeordnet ? 
            if (!Set1ComprehensiveParaMapping.ContainsKey(curParaName))
            {
                // Names that are not device setting parameters have no dependencies and are always
                // shown.
                return true;
            }

            // ‘mit Abhängigkeiten Modus, Mapping oder SV
            if (!ParameterToModeAssignment.ContainsKey(curParaName) && !ParameterToTimeOrRatioAssignment.ContainsKey(curParaName) && !ParameterToSafetyVolumeAssignment.ContainsKey(curParaName))
            {
                // A mapped parameter without a mode, I:E or safety volume dependency is always
                // shown.
                return true;
            }

            // Parameter in der PatientDate ansichtbar ausser Geräteparameter
            if (curDeviceModel is PatientDataModel)
            {
                // Patient data views show every parameter, so no device setting may hide one
                // there.
                return true;
            }

            // Modus?
            if (!GetModeDependentVisibility(curParaName, curDeviceParameters, curDeviceModel, deviceSide))
            {
                // The mode check runs first. The later checks assume a mode-valid parameter, and
                // the first false result hides the parameter.
                return false;
            }

            // I:E?
            if (!GetTimeOrRatioVisibility(curParaName, curDeviceParameters, curDeviceModel, deviceSide))
            {
                // Applies only to inspiration time and I:E ratio.
                return false;
            }

            // SV?
            if (!GetSafetyVolumeVisibility(curParaName, curDeviceParameters, curDeviceModel, deviceSide))
            {
                // Applies only to the safety volume interval of each set.
                return false;
            }

            // The checks from here on return true for non-ventilator devices and only affect
            // specific set 1 names.
            if (!IsVisibleCausedByTrigger(curParaName, curDeviceParameters, curDeviceModel, deviceSide))
            {
                // From IsVisibleCausedByTrigger on, every check reads
                // curDeviceModel.DeviceIdentity, so a call that reaches this point needs a
                // non-null model. This return is taken, for example, for FLOW_TRIGGER_ON or
                // FLOW_TRIGGER_OFF in ASB mode while the PMUS display switch is off.
                return false;
            }

            // Only STARTUP_INSP_SOFTSTART_TIME can be hidden by this check. It is hidden while the
            // set 1 soft-start switch reports active.
            if (!GetStartSoftstartPressureVisibility(curParaName, curDeviceParameters, curDeviceModel, deviceSide))
            {
                // The order of the checks also decides which exceptions can surface. An earlier
                // check that returns false stops the chain, so a later check that would throw on a
                // malformed controlling parameter never runs for that name.
                return false;
            }

            // Only STARTUP_P_MAN_INSP_SETTING and STARTUP_INSP_SOFTSTART_SETTING are tested,
            // against STARTUP_SET_OPTION. For those two names, a missing option parameter or an
            // option value that is not a ValuesStartStopAutomatic name throws ArgumentException
            // out of IsParaValid.
            if (!IsVisibleCausedByStartSoftStartTime(curParaName, curDeviceParameters, curDeviceModel, deviceSide))
            {
                // Example: with STARTUP_SET_OPTION at StartStopAutomaticStart,
                // STARTUP_INSP_SOFTSTART_SETTING returns false here, while
                // STARTUP_P_MAN_INSP_SETTING passes on to the flex checks.
                return false;
            }

            // The flex level checks read THERAPY_MODE again on their own. Nothing computed by
            // GetModeDependentVisibility is passed along, so the mode is looked up once more for
            // STARTUP_IFLEX_LEVEL and STARTUP_EFLEX_LEVEL.
            if (!IsVisibleCausedByIflex(curParaName, curDeviceParameters, curDeviceModel, deviceSide))
            {
                // STARTUP_IFLEX_LEVEL ends here when the mode is VCV_BIPAP or PSV and
                // STARTUP_IFLEX is FlexLevelOff on the chosen side.
                return false;
            }

            // Same rule as the I-FLEX check, but for STARTUP_EFLEX_LEVEL, with STARTUP_EFLEX as
            // the controlling switch.
            if (!IsVisibleCausedByEflex(curParaName, curDeviceParameters, curDeviceModel, deviceSide))
            {
                // The last hiding check. Any name that passes it has survived every rule that
                // applies to it.
                return false;
            }

            // All checks passed.
            return true;
        }

        /// <summary>
        /// Übersetzung des ParameterUserGroup vom Gerät zum richtigen Userleve.
        /// </summary>
        /// <param name="userGroup"></param>
        /// <returns></returns>
        public static UserType ParameterUserGroupToUserType(ParameterUserGroup userGroup)
        {
            // The dictionary indexer throws KeyNotFoundException for an unmapped group. Patient
            // and MedicalStaff both map to Normal.
            return DictUserGroupToUserType[userGroup];
        }

        /// <summary>
        /// Uebersetzung des User Type nach Parameter-Usergroup
        /// </summary>
        /// <param name="userType"></param>
        /// <returns></returns>
        public static ParameterUserGroup UserTypeToParameterUserGroup(UserType userType)
        {
            // Normal maps back to MedicalStaff, so Patient does not round-trip: Patient →
            // Normal → MedicalStaff. A user type without an entry throws KeyNotFoundException.
            return DictUserTypeToUserGroup[userType];
        }

        /// <summary>
        /// Erkennung ob der Parameter abhängig vom Usertype wie im FSK vorhanden ist.
        /// </summary>
        /// <param name="dataName"></param>
        /// <param name="userType"></param>
        /// <param name="deviceModel"></param>
        /// <returns></returns>
        public static bool IsParaWithUserTypeValid(DataName dataName, UserType userType, IDomainModel deviceModel)
        {
            // Patient data views see every parameter whatever the user type. The test comes before
            // the rights lookup, so the model's access table is never consulted for them.
            if (deviceModel is PatientDataModel)
            {
                // No group translation happens on this path, so an unmapped user type does not
                // throw for patient data.
                return true;
            }
            // With the null-conditional, a null model skips the whole call, including the group
            // translation, and yields null, which makes the parameter valid below.
            var accessRights = deviceModel?.GetAccessRights(UserTypeToParameterUserGroup(userType), dataName);

            // No access rights known means the parameter is kept.
            if (!accessRights.HasValue)
            {
                // Past this point only the exact value Invalid hides the parameter. Any other flag
                // combination keeps it valid even without Edit, so visibility here and editability
                // in IsParameterEditable are separate answers.
                return true;
            }

            // Wenn invalid dann EnumParaAccessRights.Invalid == 0x00 zurückgegeben.
            return accessRights != EnumParaAccessRights.Invalid;
        }

        /// <summary>
        /// Schaltet Editing vom Parameter an oder ab.
        /// </summary>
        /// <param name="dataName"></param>
        /// <param name="userType"></param>
        /// <param name="deviceModel"></param>
        /// <returns></returns>
        public static bool IsParameterEditable(DataName dataName, UserType userType, IDomainModel deviceModel)
        {
            // Patient data is always editable and bypasses the connection and rights checks. This
            // check comes before the null check, so it must stay first.
            if (deviceModel is PatientDataModel)
            {
                return true;
            }

            // Without a device model nothing is editable.
            if (deviceModel == null)
            {
                // This guard is needed because the next statement dereferences
                // deviceModel.DeviceIdentity.
                return false;
            }

            // Offline and simulation connections are read-only whatever the user's rights.
            // DeviceIdentity is dereferenced here without a null guard.
            if (deviceModel.DeviceIdentity.ConnectionType == ConnectionType.OFFLINE ||
                deviceModel.DeviceIdentity.ConnectionType == ConnectionType.SIMULATION)
            {
                // Example: a model whose DeviceIdentity reports ConnectionType.OFFLINE returns
                // false here even when the rights for the user's group include Edit.
                return false;
            }

            // UserTypeToParameterUserGroup throws KeyNotFoundException for a user type missing
            // from DictUserTypeToUserGroup, and that exception leaves this method. GetAccessRights
            // yields a nullable flags value, which the next line tests.
            var accessRights = deviceModel.GetAccessRights(UserTypeToParameterUserGroup(userType), dataName);

            // Unknown rights mean not editable. Otherwise the Edit flag must be set within the
            // flags value.
            return accessRights != null && accessRights.Value.HasFlag(EnumParaAccessRights.Edit);
        }

        /// <summary>
        /// Mirrors IsParameterEditable, but checks the Reset flag. There is no PatientDataModel
        /// shortcut here, so patient data also goes through connection and rights.
        /// </summary>
        public static bool IsParameterResettable(DataName dataName, UserType userType, IDomainModel deviceModel)
        {
            // The null test must come before the DeviceIdentity access below. A null model
            // therefore reports not resettable instead of throwing.
            if (deviceModel == null)
            {
                // This holds for patient data too, since this method has no PatientDataModel
                // branch ahead of it.
                return false;
            }

            // The null-conditional lets a model without DeviceIdentity continue to the rights
            // check instead of throwing.
            if (deviceModel.DeviceIdentity?.ConnectionType == ConnectionType.OFFLINE ||
                deviceModel.DeviceIdentity?.ConnectionType == ConnectionType.SIMULATION)
            {
                // When DeviceIdentity is null, each comparison is between null and an enum value,
                // which is false. The method then goes on to the rights lookup. Example: a
                // SIMULATION connection returns false here even if the rights carry Reset.
                return false;
            }

            // Example: UserType.Service is translated to ServiceExtern, and the returned rights
            // must contain the Reset flag. Edit alone does not make a parameter resettable.
            var accessRights = deviceModel.GetAccessRights(UserTypeToParameterUserGroup(userType), dataName);

            // Unknown rights mean not resettable.
            return accessRights != null && accessRights.Value.HasFlag(EnumParaAccessRights.Reset);
        }

        #endregion private members

        #region private methods

        /// <summary>
        /// Ueberprüft ob der Parameter der mit einem Modus abhängig, ausgeblendet werden soll.
        /// </summary>
        /// <param name="curParaName">Der Parameter.</param>
        /// <param name="curDeviceParameters">Device Parammeters zur schnelleren Erkennung vom Fenster</param>
        /// <param name="curDeviceModel">Zugriff auf das Geraet</param>
        /// <returns></returns>
        private static bool GetModeDependentVisibility(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters, IDomainModel curDeviceModel, bool deviceSide)
        {
            // IsParaValid calls this only for names with at least one of the mode, I:E or safety
            // volume assignments. A name without a mode assignment goes to the else branch and is
            // not hidden by this check.
            if (ParameterToModeAssignment.ContainsKey(curParaName))
            {
                // For ventilators the device model decides from its own per-mode name list. The
                // ParaToModeValueDependency table is used only for the other device groups. The
                // lookup is for this exact set name, and Domain.DEVICE or Domain.USER selects
                // which value of the mode is read.
                if (curDeviceModel.DeviceIdentity.GroupName == DeviceGroupName.VENTILATOR)
                {
                    // Example: for PEEP_SET2 on a ventilator, the model is asked which names are
                    // valid under THERAPY_MODE_SET2, and PEEP_SET2 itself must be in that list.
                    // The set 2 name is not mapped to PEEP on this path, and curDeviceParameters
                    // is not consulted.
                    return
                        curDeviceModel.GetTherapyModeDataNames(ParameterToModeAssignment[curParaName],
                                (deviceSide ? Domain.DEVICE : Domain.USER)).Contains(curParaName);
                }
                else
                {
                    // The assignment picks the mode of the parameter's own set. Example:
                    // FREQUENCY_BACKUP_SET3 yields THERAPY_MODE_SET3, so each set is judged by its
                    // own mode value.
                    var modeDependency = ParameterToModeAssignment[curParaName];
                    // Values already held by the caller's window take precedence over a fresh read
                    // from the device model. The same pattern is repeated in every check below.
                    var modeParameter = curDeviceParameters.ContainsKey(modeDependency)
                        ? curDeviceParameters[modeDependency]
                        : curDeviceModel.GetParameterData(modeDependency);

                    // The pattern both tests the type and binds the typed variable, so the mode
                    // string is read without a second cast.
                    if (modeParameter is EnumerationData curModeEnumerationParameter)
                    {
                        // deviceSide picks CurrentDeviceValue, otherwise CurrentUserValue.
                        // IsParaValid passes the same flag to every check, so one call never mixes
                        // device and user values when deciding visibility.
                        var curModeSetValue =
                            (deviceSide ? curModeEnumerationParameter.CurrentDeviceValue : curModeEnumerationParameter.CurrentUserValue);

                        // Enum.IsDefined with a string compares against the enum member names. A
                        // mode value that is not a member name throws below, so Enum.Parse only
                        // runs on a name it can parse.
                        if (Enum.IsDefined(typeof(ValuesTherapyMode), curModeSetValue))
                        {
                            // Enum.IsDefined and Enum.Parse both compare names case-sensitively
                            // here, so a differently cased name is rejected before Parse. A null
                            // mode string makes Enum.IsDefined throw ArgumentNullException, itself
                            // an ArgumentException, instead of reaching the custom message.
                            var curDevModeValue = (ValuesTherapyMode)Enum.Parse(typeof(ValuesTherapyMode), curModeSetValue);

                            // Set 2 and set 3 names are translated to their set 1 name, so all
                            // three sets share one list of valid modes. For example, PEEP_SET3
                            // maps to PEEP and is visible only in BILEVEL_PRVC, PCV, PCV_BIPAP,
                            // CPAP or MPV. The indexer cannot miss here, because IsParaValid
                            // already returned for names outside Set1ComprehensiveParaMapping.
                            if (ParaToModeValueDependency.ContainsKey(Set1ComprehensiveParaMapping[curParaName]))
                            {
                                // A short linear scan over the allowed modes. The first match
                                // makes the parameter visible.
                                foreach (var modeValue in ParaToModeValueDependency[Set1ComprehensiveParaMapping[curParaName]])
                                {
                                    // Example: INSPIRATION_TIME_MAX under TM_APRV matches the
                                    // first list entry and returns true. Under TherapyMode_CPAP
                                    // the list runs out and control falls to the final return
                                    // false.
                                    if (modeValue == curDevModeValue)
                                    {
                                        // Returning inside the loop skips the rest of the list.
                                        // Duplicate modes in a list do no harm.
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                // Every parameter that has a mode assignment needs an entry under
                                // its set 1 name in ParaToModeValueDependency. A missing entry
                                // fails loudly here.
                                throw new ArgumentException(
                                    $"Zum aktuellen Parameter: {curParaName} fehlt die Definition für welche Moduswerte eine Gültigkeit besteht.");
                            }
                        }
                        else
                        {
                            // An unknown mode value throws instead of guessing visibility.
                            throw new ArgumentException($"Der aktuelle Wert des Modus-Parameters:{modeParameter} ist nicht bekannt.");
                        }
                    }
                    else
                    {
                        // The mode parameter must be EnumerationData. A null or any other type
                        // ends up here.
                        throw new ArgumentException(
                            $"Der Modus-Parameter für die Sichtbarkeitsbestimmung des aktuellen Parameters: {curParaName} im GUI ist vom unbekannten Typ.");
                    }
                }
            }
            else
            {
                // Without a mode assignment, the mode cannot hide the parameter.
                return true;
            }

            // Reached when the mode value is known but not in the parameter's list, so the
            // parameter is hidden.
            return false;
        }

        /// <summary>
        /// Ueberprüft ob der Parameter der mit der Anzeige des I:E Quotient abhängig, ausgeblendet werden soll.
        /// </summary>
        /// <param name="curParaName">Der Parameter.</param>
        /// <param name="curDeviceParameters">Device Parammeters zur schnelleren Erkennung vom Fenster</param>
        /// <param name="curDeviceModel">Zugriff auf das Geraet</param>
        /// <returns></returns>
        private static bool GetTimeOrRatioVisibility(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters,
            IDomainModel curDeviceModel, bool deviceSide)
        {
            // Stays null unless the parameter depends on the TIME_OR_RATIO display switch.
            Data timeOrRatioData = null;

            // Only INSPIRATION_TIME and IE_RATIO of the three sets match. All six map to the
            // single TIME_OR_RATIO switch, so one display choice governs every set.
            if (ParameterToTimeOrRatioAssignment.ContainsKey(curParaName))
            {
                // TIME_OR_RATIO has no set 2 or set 3 variant in this table.
                var timeOrRatioDependency = ParameterToTimeOrRatioAssignment[curParaName];

                // A null from either source is handled by the null test below, which keeps the
                // parameter visible.
                timeOrRatioData = curDeviceParameters.ContainsKey(timeOrRatioDependency)
                    ? curDeviceParameters[timeOrRatioDependency]
                    : curDeviceModel.GetParameterData(timeOrRatioDependency);
            }

            // A missing or null display parameter leaves the parameter visible. A display
            // parameter that is not a BoolDataParameter is also passed through.
            if (timeOrRatioData != null)
            {
                // A display parameter of another Data type is passed over here, while the mode
                // checks throw on a wrong type.
                if (timeOrRatioData is BoolDataParameter timeOrRatioBoolDataParameter)
                {
                    // BoolDataParameter values are plain bool, as GetSafetyVolumeVisibility's
                    // direct return of CurrentUserValue shows. There is no unset state and no
                    // fallback flag, unlike the safety volume switch.
                    var timeAndRatioValue =
                        (deviceSide ? timeOrRatioBoolDataParameter.CurrentDeviceValue : timeOrRatioBoolDataParameter.CurrentUserValue);

                    // Only the set 1 names IE_RATIO and INSPIRATION_TIME carry a value, so set 2
                    // and set 3 are translated first. For example, IE_RATIO_SET2 becomes IE_RATIO
                    // and is shown only while TIME_OR_RATIO is true. INSPIRATION_TIME_SET3 is
                    // shown only while it is false.
                    if (ParaToTimeOrRatioValueDependency.ContainsKey(Set1ComprehensiveParaMapping[curParaName]))
                    {
                        // Traced: with TIME_OR_RATIO false and INSPIRATION_TIME, false != false is
                        // false, so the parameter stays visible. IE_RATIO gives false != true and
                        // returns false.
                        if (timeAndRatioValue != ParaToTimeOrRatioValueDependency[Set1ComprehensiveParaMapping[curParaName]])
                        {
                            // The name's expected switch value differs from the current one, so it
                            // belongs to the other display layout.
                            return false;
                        }
                    }
                    else
                    {
                        // A parameter that has a TIME_OR_RATIO assignment but no value entry
                        // throws here.
                        throw new ArgumentException(
                            $"Zum aktuellen Parameter: {curParaName} ist zwar eine Abhängigkeit zum I:E-Anzeigeparameter für die Gültigkeit definiert, es fehlt aber die Definition für welche Anzeigewerte eine Gültigkeit besteht.");
                    }
                }
            }

            // Reached by every name without a TIME_OR_RATIO assignment, and by an assigned name
            // whose switch value agrees with its table entry.
            return true;
        }

        /// <summary>
        /// Ueberprüft ob der Parameter der mit dem SafetyVolume abhängig, ausgeblendet werden soll.
        /// </summary>
        /// <param name="curParaName">Der Parameter.</param>
        /// <param name="curDeviceParameters">Device Parammeters zur schnelleren Erkennung vom Fenster</param>
        /// <param name="curDeviceModel">Zugriff auf das Geraet</param>
        /// <returns></returns>
        private static bool GetSafetyVolumeVisibility(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters,
            IDomainModel curDeviceModel, bool deviceSide)
        {
            // Despite its name, timeOrRatioData holds the SAFETY_VOLUME parameter first and later
            // the SAFETY_VOLUME_ON parameter.
            Data timeOrRatioData = null;

            // Only the SAFETY_VOLUME_INTERVAL names of the three sets have an entry. Each points
            // to the SAFETY_VOLUME of its own set.
            if (ParameterToSafetyVolumeAssignment.ContainsKey(curParaName))
            {
                var safetyVolumeSwitchDependency = ParameterToSafetyVolumeAssignment[curParaName];

                // Same window-first lookup as the other checks, keyed by the set's own
                // SAFETY_VOLUME name.
                timeOrRatioData = curDeviceParameters.ContainsKey(safetyVolumeSwitchDependency)
                    ? curDeviceParameters[safetyVolumeSwitchDependency]
                    : curDeviceModel.GetParameterData(safetyVolumeSwitchDependency);
            }

            // A null or any other Data type fails this pattern and moves on to the
            // SAFETY_VOLUME_ON lookup instead of throwing. Example: UserSwitchActive null and
            // SwitchActive true with deviceSide false give an active switch, so the interval is
            // hidden.
            if (timeOrRatioData is ExtendedIntDataParameter safetyVolumeParameter)
            {
                // The user or device switch state is nullable. When the chosen side has no value
                // yet, the common SwitchActive flag decides. A null never reaches the negation
                // below.
                var isSafetyVolumeActive = (deviceSide ? safetyVolumeParameter.DeviceSwitchActive : safetyVolumeParameter.UserSwitchActive) ??
                                           safetyVolumeParameter.SwitchActive;

                // The interval is shown only while the safety volume switch is off. When
                // SAFETY_VOLUME resolves to an ExtendedIntDataParameter, this return ends the
                // check, so the SAFETY_VOLUME_ON lookup below is never consulted for that
                // parameter.
                return !isSafetyVolumeActive;
            }

            // The variable is reset so that the SAFETY_VOLUME_ON lookup starts clean and does not
            // reuse the switch data.
            timeOrRatioData = null;

            // The keys match ParameterToSafetyVolumeAssignment, so an interval name reaching here
            // had no ExtendedIntDataParameter for its SAFETY_VOLUME.
            if (ParameterToSafetyVolumeOnAssignment.ContainsKey(curParaName))
            {
                // The set's own on-switch: SAFETY_VOLUME_ON, SAFETY_VOLUME_ON_SET2 or
                // SAFETY_VOLUME_ON_SET3.
                var safetyVolumeSwitchOnDependency = ParameterToSafetyVolumeOnAssignment[curParaName];

                // Window dictionary first, then the model.
                timeOrRatioData = curDeviceParameters.ContainsKey(safetyVolumeSwitchOnDependency)
                    ? curDeviceParameters[safetyVolumeSwitchOnDependency]
                    : curDeviceModel.GetParameterData(safetyVolumeSwitchOnDependency);
            }

            // When there is no SAFETY_VOLUME_ON assignment or the data is missing, the parameter
            // stays visible.
            if (timeOrRatioData == null)
            {
                // Also reached by every name outside the safety volume tables, so most parameters
                // leave this check here.
                return true;
            }

            // The interval follows the on-switch: it is visible while the switch of the chosen
            // side is true. A non-bool value leaves it visible.
            if (timeOrRatioData is BoolDataParameter safetyVolumeOnSetting)
            {
                // Example: SAFETY_VOLUME_ON_SET2 with CurrentUserValue false hides
                // SAFETY_VOLUME_INTERVAL_SET2 in the user view, even while its CurrentDeviceValue
                // is true.
                if (!deviceSide)
                {
                    return safetyVolumeOnSetting.CurrentUserValue;
                }
                else
                {
                    // The device view follows only the device copy of the switch.
                    return safetyVolumeOnSetting.CurrentDeviceValue;
                }
            }

            // A SAFETY_VOLUME_ON of any other Data type does not hide the interval.
            return true;
        }

        /// <summary>
        /// Ueberprüft ob die bedingte Anzeige von einem Parameter aufgrund don einem Trigger ausgelöst wird.
        /// </summary>
        /// <param name="curParaName">Der Parameter.</param>
        /// <param name="curDeviceParameters">Device Parammeters zur schnelleren Erkennung vom Fenster</param>
        /// <param name="curDeviceModel">Zugriff auf das Geraet</param>
        /// <returns></returns>
        private static bool IsVisibleCausedByTrigger(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters,
            IDomainModel curDeviceModel, bool deviceSide)
        {
            // Trigger-based hiding only applies to ventilators.
            if (curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.VENTILATOR)
            {
                // Non-ventilator devices return before the switch, so neither the mode nor the
                // PMUS display switch is read for them here.
                return true;
            }
            // Any other name finds no case, leaves the switch and reaches the visible return.
            switch (curParaName)
            {
                // Only the set 1 names are matched, so the _SET2 and _SET3 trigger parameters skip
                // this check.
                case DataName.FLOW_TRIGGER_ON:
                // Both trigger names share one body and are judged by the same PMUS switch.
                case DataName.FLOW_TRIGGER_OFF:
                    // Both set 1 trigger names are assigned THERAPY_MODE in
                    // ParameterToModeAssignment, so this test holds for them and the mode is
                    // always read.
                    if (ParameterToModeAssignment.ContainsKey(curParaName))
                    {
                        // THERAPY_MODE for both names.
                        var modeDependency = ParameterToModeAssignment[curParaName];

                        // Unlike the ventilator branch of GetModeDependentVisibility, this check
                        // reads the mode value itself, taking it from the window dictionary when
                        // present.
                        var modeParameter = curDeviceParameters.ContainsKey(modeDependency)
                            ? curDeviceParameters[modeDependency]
                            : curDeviceModel.GetParameterData(modeDependency);

                        // On ventilators this is the first place the mode parameter's type is
                        // enforced. A null or non-EnumerationData mode throws even though the
                        // earlier mode check accepted the name.
                        if (modeParameter is EnumerationData curModeEnumerationParameter)
                        {
                            var curModeSetValue =
                                (deviceSide ? curModeEnumerationParameter.CurrentDeviceValue : curModeEnumerationParameter.CurrentUserValue);

                            // The mode string must be a ValuesTherapyMode member name, exactly as
                            // cased.
                            if (Enum.IsDefined(typeof(ValuesTherapyMode), curModeSetValue))
                            {
                                // Example: mode TM_ASB with STARTUP_ASB_DISPLAY_PMUS false on the
                                // chosen side hides both FLOW_TRIGGER_ON and FLOW_TRIGGER_OFF. Any
                                // other known mode leaves them to the remaining checks.
                                var curDevModeValue = (ValuesTherapyMode)Enum.Parse(typeof(ValuesTherapyMode), curModeSetValue);

                                // Only ASB mode makes the trigger parameters depend on the PMUS
                                // display switch. In every other known mode they stay visible.
                                if (curDevModeValue == ValuesTherapyMode.TM_ASB)
                                {
                                    // The set 1 display switch is read no matter which set is
                                    // checked.
                                    const DataName triggerParameter = DataName.STARTUP_ASB_DISPLAY_PMUS;
                                    // The PMUS switch uses the same window-first lookup as the
                                    // mode.
                                    var curTriggerParameter = curDeviceParameters.ContainsKey(triggerParameter)
                                        ? curDeviceParameters[triggerParameter]
                                        : curDeviceModel.GetParameterData(triggerParameter);
                                    // The returned bool is the whole decision. Any later checks
                                    // for these two names return true, since they match no other
                                    // rule.
                                    if (curTriggerParameter is BoolDataParameter parameter)
                                    {
                                        // The trigger is shown exactly while PMUS display is on
                                        // for the chosen side.
                                        return deviceSide ? parameter.CurrentDeviceValue : parameter.CurrentUserValue;
                                    }
                                    else
                                    {
                                        // The PMUS switch must be a BoolDataParameter. A null or
                                        // any other type throws.
                                        throw new ArgumentException(
                                            $"Der Trigger-Parameterwert für die Sichtbarkeitsbestimmung des aktuellen Parameters: {curParaName} im GUI ist vom unbekannten Typ.");
                                    }
                                }
                            }
                            else
                            {
                                // A mode value unknown to ValuesTherapyMode stops the whole
                                // IsParaValid call for FLOW_TRIGGER_ON and FLOW_TRIGGER_OFF. The
                                // message embeds modeParameter's string form, not the raw mode
                                // value.
                                throw new ArgumentException($"Der aktuelle Wert des Modus-Parameters:{modeParameter} ist nicht bekannt.");
                            }
                        }
                        else
                        {
                            // Reached for a null or non-enumeration THERAPY_MODE.
                            throw new ArgumentException(
                                $"Der Modus-Parameter für die Sichtbarkeitsbestimmung des aktuellen Parameters: {curParaName} im GUI ist vom unbekannten Typ.");
                        }
                    }
                    // The break falls through to the visible default.
                    break;
            }

            // Reached for every non-trigger name and for the trigger names in any known mode other
            // than ASB.
            return true;
        }

        /// <summary>
        /// Hides the set 1 soft-start time while the set 1 soft-start switch, an
        /// ExtendedIntDataParameter, reports active. Every other name, and every non-ventilator
        /// device, passes as visible.
        /// </summary>
        private static bool GetStartSoftstartPressureVisibility(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters,
            IDomainModel curDeviceModel, bool deviceSide)
        {
            // Soft-start hiding only applies to ventilators.
            if (curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.VENTILATOR)
            {
                // Other device groups are never affected by the soft-start switch.
                return true;
            }
            // Only the set 1 soft-start time is checked. The set 2 and set 3 times are never
            // hidden here.
            if (curParaName == DataName.STARTUP_INSP_SOFTSTART_TIME)
            {

                // Only the set 1 STARTUP_INSP_SOFTSTART_SWITCH is read. The set 2 and set 3
                // switches are not.
                var switchDependency = DataName.STARTUP_INSP_SOFTSTART_SWITCH;

                // Window dictionary first, then the model.
                var switchParameter = curDeviceParameters.ContainsKey(switchDependency)
                    ? curDeviceParameters[switchDependency]
                    : curDeviceModel.GetParameterData(switchDependency);

                // Traced: UserSwitchActive false gives !false, which is true, so the time is
                // visible. UserSwitchActive null gives null, so ?? takes !SwitchActive, and
                // SwitchActive true then hides the time.
                if (switchParameter is ExtendedIntDataParameter curSwitchParameter)
                {
                    // Lifted negation on bool?: a null switch state stays null and falls through
                    // to !SwitchActive. The soft-start time is shown only while the soft-start
                    // switch is inactive. A switch parameter of any other type leaves the time
                    // visible.
                    return (deviceSide ? !curSwitchParameter.DeviceSwitchActive : !curSwitchParameter.UserSwitchActive) ?? !curSwitchParameter.SwitchActive;
                }
            }
            // Also reached when the switch is missing or of another type, so the time stays
            // visible then.
            return true;
        }

        /// <summary>
        /// Hides manual inspiration pressure and the soft-start setting according to the start/stop
        /// automatic option in STARTUP_SET_OPTION. Only set 1 names on ventilators are affected,
        /// and an unknown or missing option throws.
        /// </summary>
        private static bool IsVisibleCausedByStartSoftStartTime(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters,
            IDomainModel curDeviceModel, bool deviceSide)
        {
            // Start/stop automatic hiding only applies to ventilators.
            if (curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.VENTILATOR)
            {
                // Other device groups skip the start/stop rule.
                return true;
            }
            // Only these two set 1 parameters depend on STARTUP_SET_OPTION.
            if (curParaName != DataName.STARTUP_P_MAN_INSP_SETTING && curParaName != DataName.STARTUP_INSP_SOFTSTART_SETTING)
            {
                // Every other name, including the set 2 and set 3 variants of these two, leaves
                // without reading STARTUP_SET_OPTION.
                return true;
            }

            // The option is always the set 1 STARTUP_SET_OPTION, whatever set the parameter
            // belongs to.
            const DataName modeDependency = DataName.STARTUP_SET_OPTION;

            // Window dictionary first, then the model.
            var modeParameter = curDeviceParameters.ContainsKey(modeDependency)
                ? curDeviceParameters[modeDependency]
                : curDeviceModel.GetParameterData(modeDependency);

            // Only an EnumerationData option is evaluated. The else branch below throws for
            // anything else.
            if (modeParameter is EnumerationData curModeEnumerationParameter)
            {
                var curModeSetValue =
                    (deviceSide ? curModeEnumerationParameter.CurrentDeviceValue : curModeEnumerationParameter.CurrentUserValue);

                // As with the mode, only enum member names are accepted. Anything else throws.
                if (Enum.IsDefined(typeof(ValuesStartStopAutomatic), curModeSetValue))
                {
                    // Parsing mirrors the mode checks: Enum.IsDefined on the string before
                    // Enum.Parse, both case-sensitive.
                    var curDevModeValue = (ValuesStartStopAutomatic)Enum.Parse(typeof(ValuesStartStopAutomatic), curModeSetValue);

                    // Each case ends with break after its name tests, so control reaches the final
                    // return true whenever no name test matched.
                    switch (curDevModeValue)
                    {
                        // Stop: Der 'Pinsp' soll für die manuelle Inspiration ausgebletdet werden
                        case ValuesStartStopAutomatic.StartStopAutomaticStop:
                        {
                            // Under Stop, manual inspiration pressure is hidden.
                            if (curParaName == DataName.STARTUP_P_MAN_INSP_SETTING)
                            {
                                return false;
                            }

                            // Under Stop, the soft-start setting is hidden as well.
                            if (curParaName == DataName.STARTUP_INSP_SOFTSTART_SETTING)
                            {
                                return false;
                            }

                            // Only the two names can get this far, so under Stop one of the two
                            // tests above has already returned and this break is not taken.
                            break;
                        }
                        // START hides only the soft-start setting and keeps manual inspiration
                        // pressure. All other option values hide neither parameter.
                        case ValuesStartStopAutomatic.StartStopAutomaticStart:
                        {
                            // Example: option Start with STARTUP_P_MAN_INSP_SETTING skips this
                            // test, and the break leads to the visible return.
                            if (curParaName == DataName.STARTUP_INSP_SOFTSTART_SETTING)
                            {
                                // Under Start, only the soft-start setting is hidden.
                                return false;
                            }
                            // Manual inspiration pressure under Start continues to the visible
                            // return.
                            break;
                        }
                    }
                }
                else
                {
                    // Unlike the mode messages, this one embeds the raw option string. A null
                    // option value makes Enum.IsDefined throw ArgumentNullException before this
                    // line is reached.
                    throw new ArgumentException("Der aktuelle Wert des Start-Stopp-Automatik-Parameters:" + curModeSetValue +
                                                " ist nicht bekannt.");
                }
            }
            else
            {
                // A missing or non-enum option parameter throws. It does not default to visible.
                throw new ArgumentException(
                    $"Der Start-Stopp-Automatik-Parameter für die Sichtbarkeitsbestimmung des aktuellen Parameters im GUI: {curParaName} ist vom unbekannten Typ.");
            }
            // Reached for both names under any defined option that hides neither of them, and for
            // manual inspiration pressure under Start.
            return true;
        }


        /// <summary>
        /// Hides STARTUP_IFLEX_LEVEL when the therapy mode is VCV_BIPAP or PSV and STARTUP_IFLEX is
        /// FlexLevelOff on the chosen side. The mode is found through ParameterToModeAssignment,
        /// which gives THERAPY_MODE for this name.
        /// </summary>
        private static bool IsVisibleCausedByIflex(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters,
            IDomainModel curDeviceModel, bool deviceSide)
        {
            // Other device groups skip the I-FLEX rule entirely.
            if (curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.VENTILATOR)
            {
                return true;
            }
            // Only the set 1 I-FLEX level is checked here.
            if (curParaName != DataName.STARTUP_IFLEX_LEVEL)
            {
                // Every other name, including STARTUP_IFLEX_LEVEL_SET2 and
                // STARTUP_IFLEX_LEVEL_SET3, leaves here as visible.
                return true;
            }

            // STARTUP_IFLEX_LEVEL is assigned THERAPY_MODE, so this branch is taken for the one
            // name that reaches it.
            if (ParameterToModeAssignment.ContainsKey(curParaName))
            {
                var modeDependency = ParameterToModeAssignment[curParaName];
                // Window dictionary first, then the model.
                var modeParameter = curDeviceParameters.ContainsKey(modeDependency)
                    ? curDeviceParameters[modeDependency]
                    : curDeviceModel.GetParameterData(modeDependency);

                // A null or non-enumeration mode throws before the mode is compared.
                if (modeParameter is EnumerationData curModeEnumerationParameter)
                {
                    var curModeSetValue =
                        (deviceSide ? curModeEnumerationParameter.CurrentDeviceValue : curModeEnumerationParameter.CurrentUserValue);

                    // The mode string must be an exact ValuesTherapyMode member name.
                    if (Enum.IsDefined(typeof(ValuesTherapyMode), curModeSetValue))
                    {
                        // Example: TM_ASB is a defined mode but not one of the two listed, so the
                        // level stays visible and STARTUP_IFLEX is never read.
                        var curDevModeValue = (ValuesTherapyMode)Enum.Parse(typeof(ValuesTherapyMode), curModeSetValue);

                        // The level depends on I-FLEX only in VCV_BIPAP and PSV. In every other
                        // known mode it stays visible.
                        if (curDevModeValue == ValuesTherapyMode.TM_VCV_BIPAP || curDevModeValue == ValuesTherapyMode.TherapyMode_PSV)
                        {
                            // The controlling switch is the set 1 STARTUP_IFLEX.
                            const DataName flexLevelDependency = DataName.STARTUP_IFLEX;

                            // Same window-first lookup for the switch.
                            var flexLevelParameter = curDeviceParameters.ContainsKey(flexLevelDependency)
                                ? curDeviceParameters[flexLevelDependency]
                                : curDeviceModel.GetParameterData(flexLevelDependency);

                            // The I-FLEX switch is typed only in VCV_BIPAP or PSV. In other modes
                            // its type is never checked.
                            if (flexLevelParameter is EnumerationData curFlexLevelEnumerationParameter)
                            {
                                var curFlexLevelSetValue =
                                    (deviceSide
                                        ? curFlexLevelEnumerationParameter.CurrentDeviceValue
                                        : curFlexLevelEnumerationParameter.CurrentUserValue);

                                // Example: STARTUP_IFLEX user value FlexLevelOff with deviceSide
                                // false returns false. Any other defined ValuesFlexLevel name
                                // returns true.
                                if (Enum.IsDefined(typeof(ValuesFlexLevel), curFlexLevelSetValue))
                                {
                                    // The level is hidden only while I-FLEX is FlexLevelOff for the
                                    // chosen side.
                                    return (ValuesFlexLevel)Enum.Parse(typeof(ValuesFlexLevel), curFlexLevelSetValue) != ValuesFlexLevel.FlexLevelOff;
                                }
                                else
                                {
                                    // An I-FLEX value that is not a ValuesFlexLevel name throws.
                                    throw new ArgumentException(
                                        $"Der I-FLEX-Parameterwert für die Sichtbarkeitsbestimmung des aktuellen Parameters: {curParaName} ist unbekannt.");
                                }
                            }
                            else
                            {
                                // Reached for a null or non-EnumerationData STARTUP_IFLEX, but
                                // only in VCV_BIPAP or PSV.
                                throw new ArgumentException(
                                    $"Der I-FLEX-Parameter für die Sichtbarkeitsbestimmung des aktuellen Parameters im GUI: {curParaName} ist vom unbekannten Typ.");
                            }
                        }
                    }
                    else
                    {
                        // An unknown THERAPY_MODE string stops the check for STARTUP_IFLEX_LEVEL.
                        throw new ArgumentException($"Der aktuelle Wert des Modus-Parameters:{modeParameter} ist nicht bekannt.");
                    }
                }
                else
                {
                    // Reached for a null or non-enumeration THERAPY_MODE.
                    throw new ArgumentException(
                        $"Der Modus-Parameter für die Sichtbarkeitsbestimmung des aktuellen Parameters: {curParaName} im GUI ist vom unbekannten Typ.");
                }
            }
            // Reached for any defined mode outside VCV_BIPAP and PSV.
            return true;
        }

        /// <summary>
        /// Hides STARTUP_EFLEX_LEVEL when the mode is VCV_BIPAP or PSV and STARTUP_EFLEX is
        /// FlexLevelOff on the chosen side. The two flex checks share no code, so a change to the
        /// mode list in one does not reach the other.
        /// </summary>
        private static bool IsVisibleCausedByEflex(DataName curParaName, Dictionary<DataName, Data> curDeviceParameters,
            IDomainModel curDeviceModel, bool deviceSide)
        {
            // Other device groups skip the E-FLEX rule entirely.
            if (curDeviceModel.DeviceIdentity.GroupName != DeviceGroupName.VENTILATOR)
            {
                return true;
            }
            // Only the set 1 E-FLEX level is checked here. This method mirrors
            // IsVisibleCausedByIflex but uses STARTUP_EFLEX.
            if (curParaName != DataName.STARTUP_EFLEX_LEVEL)
            {
                // Every other name, including the set 2 and set 3 E-FLEX levels, leaves here as
                // visible.
                return true;
            }

            // STARTUP_EFLEX_LEVEL is assigned THERAPY_MODE, so this branch is taken for the one
            // name that reaches it.
            if (ParameterToModeAssignment.ContainsKey(curParaName))
            {
                var modeDependency = ParameterToModeAssignment[curParaName];
                // Window dictionary first, then the model.
                var modeParameter = curDeviceParameters.ContainsKey(modeDependency)
                    ? curDeviceParameters[modeDependency]
                    : curDeviceModel.GetParameterData(modeDependency);

                // A null or non-enumeration mode throws before the mode is compared.
                if (modeParameter is EnumerationData curModeEnumerationParameter)
                {
                    var curModeSetValue =
                        (deviceSide ? curModeEnumerationParameter.CurrentDeviceValue : curModeEnumerationParameter.CurrentUserValue);

                    // The mode string must be an exact ValuesTherapyMode member name.
                    if (Enum.IsDefined(typeof(ValuesTherapyMode), curModeSetValue))
                    {
                        // Example: TherapyMode_PCV is defined but not listed below, so the E-FLEX
                        // level stays visible without reading STARTUP_EFLEX.
                        var curDevModeValue = (ValuesTherapyMode)Enum.Parse(typeof(ValuesTherapyMode), curModeSetValue);

                        // E-FLEX controls the level only in VCV_BIPAP and PSV. In every other
                        // known mode it stays visible.
                        if (curDevModeValue == ValuesTherapyMode.TM_VCV_BIPAP || curDevModeValue == ValuesTherapyMode.TherapyMode_PSV)
                        {
                            // The controlling switch is the set 1 STARTUP_EFLEX.
                            const DataName flexLevelDependency = DataName.STARTUP_EFLEX;

                            // Same window-first lookup for the switch.
                            var flexLevelParameter = curDeviceParameters.ContainsKey(flexLevelDependency)
                                ? curDeviceParameters[flexLevelDependency]
                                : curDeviceModel.GetParameterData(flexLevelDependency);

                            // The E-FLEX switch is typed only in VCV_BIPAP or PSV.
                            if (flexLevelParameter is EnumerationData curFlexLevelEnumerationParameter)
                            {
                                var curFlexLevelSetValue =
                                    (deviceSide
                                        ? curFlexLevelEnumerationParameter.CurrentDeviceValue
                                        : curFlexLevelEnumerationParameter.CurrentUserValue);

                                // Example: STARTUP_EFLEX device value FlexLevelOff with deviceSide
                                // true returns false. Any other defined ValuesFlexLevel name
                                // returns true.
                                if (Enum.IsDefined(typeof(ValuesFlexLevel), curFlexLevelSetValue))
                                {
                                    // The level is hidden only while E-FLEX is FlexLevelOff for the
                                    // chosen side.
                                    return (ValuesFlexLevel)Enum.Parse(typeof(ValuesFlexLevel), curFlexLevelSetValue) != ValuesFlexLevel.FlexLevelOff;
                                }
                                else
                                {
                                    // An E-FLEX value that is not a ValuesFlexLevel name, exactly
                                    // as cased, throws.
                                    throw new ArgumentException(
                                        $"Der E-FLEX-Parameterwert für die Sichtbarkeitsbestimmung des aktuellen Parameters: {curParaName} ist unbekannt.");
                                }
                            }
                            else
                            {
                                // Reached for a null or non-EnumerationData STARTUP_EFLEX in
                                // VCV_BIPAP or PSV.
                                throw new ArgumentException(
                                    $"Der E-FLEX-Parameter für die Sichtbarkeitsbestimmung des aktuellen Parameters im GUI: {curParaName} ist vom unbekannten Typ.");
                            }
                        }
                    }
                    else
                    {
                        // An unknown THERAPY_MODE string stops the check for STARTUP_EFLEX_LEVEL.
                        throw new ArgumentException($"Der aktuelle Wert des Modus-Parameters:{modeParameter} ist nicht bekannt.");
                    }
                }
                else
                {
                    // Reached for a null or non-enumeration THERAPY_MODE.
                    throw new ArgumentException(
                        $"Der Modus-Parameter für die Sichtbarkeitsbestimmung des aktuellen Parameters: {curParaName} im GUI ist vom unbekannten Typ.");
                }
            }
            // Reached for any defined mode outside VCV_BIPAP and PSV.
            return true;
        }

        #endregion private methods
    }
}
