/*
 * Builds, once at construction, a table of access rights per parameter id for each of four user
 * groups, and answers lookups against those tables. The constructor seeds every id in the supplied
 * list with a default right in all four tables, then applies per-group overrides through
 * ChangeAccessRights, which only rewrites entries that already exist. It also records parameters
 * whose availability hangs on another parameter. GetAccessRights answers arInvalid for those, so
 * callers resolve them with GetDependentParameterId and IsDependencyInverted, while
 * GetAccessRightsPrivate returns the raw table value. Nothing outside the constructor changes any
 * of the six dictionaries.
 */
using System.Collections.Generic;
using DravaRen.Types;
namespace DravaRen.CARATpro1001
{
    internal class DbAccessRights
    {
        /// <summary>
        /// Patient rights keyed by parameter id; its key set is exactly the constructor's id list,
        /// and GetAccessRightsPrivate uses membership here as the test for a known id under ugAny.
        /// </summary>
        Dictionary<PID, AccessRights> _userPatient;
        /// <summary>
        /// Medical staff rights; same key set as the patient table, seeded read-write.
        /// </summary>
        Dictionary<PID, AccessRights> _userMedStaff;
        /// <summary>
        /// External service rights; same key set as the patient table, seeded read-write.
        /// </summary>
        Dictionary<PID, AccessRights> _userExtService;
        /// <summary>
        /// Internal service rights; same key set as the patient table, seeded read-write.
        /// </summary>
        Dictionary<PID, AccessRights> _userIntService;

        /// <summary>
        /// Maps a dependent parameter to the parameter that controls it, for dependents that are
        /// not inverted; any key here makes GetAccessRights return arInvalid.
        /// </summary>
        Dictionary<PID, PID> _dynamicNormal;
        /// <summary>
        /// Maps a dependent parameter to its controlling parameter for dependents shown while the
        /// controller is off; the keys here are the only ids for which IsDependencyInverted is
        /// true.
        /// </summary>
        Dictionary<PID, PID> _dynamicInverted;

        /// <summary>
        /// Each int in allParamIds is cast to PID without a range check. A duplicate id makes
        /// Dictionary.Add throw, and a null list throws when the loop starts. An empty list leaves
        /// all four tables empty, so every override below is ignored and every lookup falls back to
        /// arNoAccess.
        /// </summary>
        public DbAccessRights(List<int> allParamIds)
        {
            //Initialization of dictionaries
            _userPatient = new Dictionary<PID, AccessRights>();
            _userMedStaff = new Dictionary<PID, AccessRights>();
            _userExtService = new Dictionary<PID, AccessRights>();
            _userIntService = new Dictionary<PID, AccessRights>();

            _dynamicNormal = new Dictionary<PID, PID>();
            _dynamicInverted = new Dictionary<PID, PID>();

            //fill dictionaries with device parameters
            foreach (var pid in allParamIds)
            {
                // Defaults before any override: patients may only read, and the three other groups
                // may read and write every parameter.
                _userPatient.Add((PID)pid, AccessRights.arReadOnly);
                _userMedStaff.Add((PID)pid, AccessRights.arReadWrite);
                _userExtService.Add((PID)pid, AccessRights.arReadWrite);
                _userIntService.Add((PID)pid, AccessRights.arReadWrite);
            }

            //fill dictionary with dynamically available Parameters
            _dynamicNormal.Add(PID.Therapy1_ExpirationRatio, PID.User_ShowInspirationstimeAsRatio);
            _dynamicNormal.Add(PID.Therapy2_ExpirationRatio, PID.User_ShowInspirationstimeAsRatio);
            _dynamicNormal.Add(PID.Therapy3_ExpirationRatio, PID.User_ShowInspirationstimeAsRatio);

            // Each therapy slot's safety volume pressure hangs on that same slot's on switch, for
            // example Therapy2_SafetyVolumeAddPressure maps to Therapy2_SafetyVolumeOn.
            _dynamicNormal.Add(PID.Therapy1_SafetyVolumeAddPressure, PID.Therapy1_SafetyVolumeOn);
            _dynamicNormal.Add(PID.Therapy2_SafetyVolumeAddPressure, PID.Therapy2_SafetyVolumeOn);
            _dynamicNormal.Add(PID.Therapy3_SafetyVolumeAddPressure, PID.Therapy3_SafetyVolumeOn);

            // The inspiration times share the ratio-display switch with the expiration ratios
            // above but sit in the inverted map, so each pair of them is keyed to opposite states
            // of one controller.
            _dynamicInverted.Add(PID.Therapy1_InspirationTime, PID.User_ShowInspirationstimeAsRatio);
            _dynamicInverted.Add(PID.Therapy2_InspirationTime, PID.User_ShowInspirationstimeAsRatio);
            _dynamicInverted.Add(PID.Therapy3_InspirationTime, PID.User_ShowInspirationstimeAsRatio);

            //Only Patient
            ChangeAccessRights(PID.Device_ServicePin, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_DebugLevel_SDCart, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_DebugLevel_Device, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_A, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_B, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_C, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_D, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_E, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_F, UserGroup.ugPatient, AccessRights.arNoAccess);
            // Unlike most patient overrides, which lower access, this one and the brightness and
            // clock entries raise the read-only default to read-write.
            ChangeAccessRights(PID.Device_UserMode, UserGroup.ugPatient, AccessRights.arReadWrite);
            ChangeAccessRights(PID.User_BrightnessDisplay, UserGroup.ugPatient, AccessRights.arReadWrite);
            ChangeAccessRights(PID.User_BrightnessDisplayStandby, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_KeyLockOn, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_KeyLockTime, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_TherapySwitchOffMode, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_BrightnessTurningKnob, UserGroup.ugPatient, AccessRights.arReadWrite);
            ChangeAccessRights(PID.User_BrightnessLED, UserGroup.ugPatient, AccessRights.arReadWrite);
            ChangeAccessRights(PID.User_SummerTimeSwitchMode, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_DistributionName, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_FirmwareVersion, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_DeviceID, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_ParameterVersion, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_HardwareVersionA, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_HardwareVersionB, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_HardwareVersionC, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.RTC_DeviceClock, UserGroup.ugPatient, AccessRights.arReadWrite);
            ChangeAccessRights(PID.Counter_CounterOperationFix, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Counter_CounterTherapyFix, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Language_LanguageID, UserGroup.ugPatient, AccessRights.arNoAccess);
            ChangeAccessRights(PID.State_DoubleLineDevice, UserGroup.ugPatient, AccessRights.arNoAccess);

            //Only MedStaff
            ChangeAccessRights(PID.Device_ServicePin, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_DebugLevel_SDCart, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_DebugLevel_Device, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_A, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_B, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_C, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_D, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_E, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_F, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_BrightnessDisplayStandby, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_KeyLockOn, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_KeyLockTime, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_TherapySwitchOffMode, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_SummerTimeSwitchMode, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            // Patients get no override for the serial number and so keep the read-only default,
            // while staff are lowered to read-only here.
            ChangeAccessRights(PID.Identity_SerialNumber, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_DistributionName, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_DistributionVersion, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_FirmwareVersion, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_DeviceID, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_ParameterVersion, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_HardwareVersionA, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_HardwareVersionB, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_HardwareVersionC, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Counter_CounterOperationFix, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Counter_CounterTherapyFix, UserGroup.ugMedStaff, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Counter_CounterTurbine, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Counter_CounterTherapyService, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Counter_CounterOperation, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            // The therapy counter is the only staff entry given arWritableInServiceMode; the other
            // counters are read-only for staff.
            ChangeAccessRights(PID.Counter_CounterTherapy, UserGroup.ugMedStaff, AccessRights.arWritableInServiceMode);
            ChangeAccessRights(PID.Accu_ActualBatteryCapacityRelative, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Accu_ActualBatteryTimeStamp, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Accu_ActualStatusAccuData, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Language_LanguageID, UserGroup.ugMedStaff, AccessRights.arReadOnly);
            ChangeAccessRights(PID.State_DoubleLineDevice, UserGroup.ugMedStaff, AccessRights.arNoAccess);

            //External Service only special rights
            ChangeAccessRights(PID.Device_ServicePin, UserGroup.ugExternalService, AccessRights.arReadWriteOnPower);
            ChangeAccessRights(PID.Device_DebugLevel_SDCart, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_DebugLevel_Device, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_A, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_B, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_C, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_D, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_E, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_F, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_BrightnessDisplayStandby, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_KeyLockOn, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_KeyLockTime, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_TherapySwitchOffMode, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_SummerTimeSwitchMode, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_SerialNumber, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_DistributionName, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_DistributionVersion, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_FirmwareVersion, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_DeviceID, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_ParameterVersion, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_HardwareVersionA, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_HardwareVersionB, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_HardwareVersionC, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Counter_CounterOperationFix, UserGroup.ugExternalService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Counter_CounterTherapyFix, UserGroup.ugExternalService, AccessRights.arNoAccess);
            // All four resettable counters become arWritableAfterLogin for external service,
            // whereas the fixed counters stay hidden.
            ChangeAccessRights(PID.Counter_CounterTurbine, UserGroup.ugExternalService, AccessRights.arWritableAfterLogin);
            ChangeAccessRights(PID.Counter_CounterTherapyService, UserGroup.ugExternalService, AccessRights.arWritableAfterLogin);
            ChangeAccessRights(PID.Counter_CounterOperation, UserGroup.ugExternalService, AccessRights.arWritableAfterLogin);
            ChangeAccessRights(PID.Counter_CounterTherapy, UserGroup.ugExternalService, AccessRights.arWritableAfterLogin);
            ChangeAccessRights(PID.Accu_ActualStatusAccuData, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Language_LanguageID, UserGroup.ugExternalService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.State_DoubleLineDevice, UserGroup.ugExternalService, AccessRights.arNoAccess);

            //Only intService
            ChangeAccessRights(PID.Device_ServicePin, UserGroup.ugIntService, AccessRights.arReadWriteOnPower);
            ChangeAccessRights(PID.Device_DebugLevel_SDCart, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_DebugLevel_Device, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_A, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_B, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_C, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_D, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_E, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Device_TouchCoefficient_F, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_BrightnessDisplayStandby, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_KeyLockOn, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_KeyLockTime, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_TherapySwitchOffMode, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.User_SummerTimeSwitchMode, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_DistributionName, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_DistributionVersion, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_FirmwareVersion, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_DeviceID, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_ParameterVersion, UserGroup.ugIntService, AccessRights.arNoAccess);
            ChangeAccessRights(PID.Identity_HardwareVersionA, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_HardwareVersionB, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Identity_HardwareVersionC, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Counter_CounterOperationFix, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Counter_CounterTherapyFix, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Counter_CounterTurbine, UserGroup.ugIntService, AccessRights.arWritableAfterLogin);
            ChangeAccessRights(PID.Counter_CounterTherapyService, UserGroup.ugIntService, AccessRights.arWritableAfterLogin);
            ChangeAccessRights(PID.Counter_CounterOperation, UserGroup.ugIntService, AccessRights.arWritableAfterLogin);
            ChangeAccessRights(PID.Counter_CounterTherapy, UserGroup.ugIntService, AccessRights.arWritableAfterLogin);
            ChangeAccessRights(PID.Accu_ActualStatusAccuData, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.Language_LanguageID, UserGroup.ugIntService, AccessRights.arReadOnly);
            ChangeAccessRights(PID.State_DoubleLineDevice, UserGroup.ugIntService, AccessRights.arNoAccess);
        }

        /// <summary>
        /// Every key of either dependency map answers arInvalid for all groups, even when the
        /// tables hold a right for it. For example, ugPatient with Therapy1_InspirationTime returns
        /// arInvalid, and only GetAccessRightsPrivate returns the stored value.
        /// </summary>
        public AccessRights GetAccessRights(UserGroup user, PID parameterId)
        {
            if (_dynamicNormal.ContainsKey(parameterId) || _dynamicInverted.ContainsKey(parameterId))
                return AccessRights.arInvalid;

            return GetAccessRightsPrivate(user, parameterId);
        }

        /// <summary>
        /// Answers the controlling parameter of a dependent one, looking in the normal map first
        /// and then the inverted map. Any other id returns InvalidPID, for example
        /// Therapy2_SafetyVolumeAddPressure gives Therapy2_SafetyVolumeOn and Device_ServicePin
        /// gives InvalidPID.
        /// </summary>
        public PID GetDependentParameterId(PID parameterId)
        {
            if (_dynamicNormal.ContainsKey(parameterId))
            {
                return _dynamicNormal[parameterId];
            }
            else if (_dynamicInverted.ContainsKey(parameterId))
            {
                return _dynamicInverted[parameterId];
            }
            else
            {
                return PID.InvalidPID;
            }
        }

        /// <summary>
        /// True when the parameter is shown while its controlling parameter is off.
        /// </summary>
        public bool IsDependencyInverted(PID parameterId)
        {
            // False both for normal dependents and for parameters with no dependency, so only a
            // result other than InvalidPID from GetDependentParameterId tells those two cases
            // apart.
            return _dynamicInverted.ContainsKey(parameterId);
        }

        /// <summary>
        /// Reads the group's table directly and ignores both dependency maps, which is how the
        /// stored right of a dynamic parameter can still be reached.
        /// </summary>
        internal AccessRights GetAccessRightsPrivate(UserGroup user, PID parameterId)
        {
            // Fallback for an id missing from the chosen table and for any group value the switch
            // does not handle.
            AccessRights retVal = AccessRights.arNoAccess;

            switch (user)
            {
                case UserGroup.ugPatient:
                    // The ContainsKey check lets an unknown id fall through to arNoAccess instead
                    // of raising KeyNotFoundException from the indexer.
                    if (_userPatient.ContainsKey(parameterId))
                        retVal = (_userPatient[parameterId]);
                    break;
                case UserGroup.ugMedStaff:
                    if (_userMedStaff.ContainsKey(parameterId))
                        retVal = _userMedStaff[parameterId];
                    break;
                case UserGroup.ugExternalService:
                    if (_userExtService.ContainsKey(parameterId))
                        retVal = _userExtService[parameterId];
                    break;
                case UserGroup.ugIntService:
                    if (_userIntService.ContainsKey(parameterId))
                        retVal = _userIntService[parameterId];
                    break;
                case UserGroup.ugAny:
                    // Under ugAny, any id known to the patient table, and so to all four tables,
                    // yields arWritableAfterLogin, whatever is stored for it. That includes ids
                    // such as Device_ServicePin that every table marks arNoAccess. Unknown ids
                    // keep arNoAccess.
                    retVal = _userPatient.ContainsKey(parameterId) ? AccessRights.arWritableAfterLogin : retVal;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// notice : Functin should only be used to initialize the Access-Rights.
        /// </summary>
        void ChangeAccessRights(PID parameterId, UserGroup user, AccessRights accessRights)
        {
            // Only the four concrete groups are handled; ugAny or any other group value changes
            // nothing. A missing id is ignored with no exception, so a mistyped override leaves
            // the default in place without any sign.
            switch (user)
            {
                case UserGroup.ugPatient:
                    if (_userPatient.ContainsKey(parameterId))
                        _userPatient[parameterId] = accessRights;
                    break;

                case UserGroup.ugMedStaff:
                    if (_userMedStaff.ContainsKey(parameterId))
                        _userMedStaff[parameterId] = accessRights;
                    break;

                case UserGroup.ugExternalService:
                    if (_userExtService.ContainsKey(parameterId))
                        _userExtService[parameterId] = accessRights;
                    break;

                case UserGroup.ugIntService:
                    if (_userIntService.ContainsKey(parameterId))
                        _userIntService[parameterId] = accessRights;
                    break;
            }
        }
    }
}
