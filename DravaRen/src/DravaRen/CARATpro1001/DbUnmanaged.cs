using System;
using System.Collections.Generic;
using DravaRen.Types;

namespace DravaRen.CARATpro1001
{
    /// <summary>
    /// This provides functions for accessing the simulated database. More functions akin to a real database could be implemented.
    /// </summary>
    internal class DbUnmanaged
    {
        // members

        private readonly List<UnmanagedParameter> _unmanagedParameters;

        /// <summary>
        /// Constructor that adds the various unmanaged parameters.
        /// </summary>
        public DbUnmanaged()
        {
            // List order follows the order of the Add calls below, and GetUnmanagedParameters
            // returns the entries in that order.
            _unmanagedParameters = new List<UnmanagedParameter>();

            Add(PID.Identity_SerialNumber, "Default_SNR");
            Add(PID.Identity_DistributionName, "Default_Distr_Name");
            // The distribution version default is an empty string, unlike the other identity
            // strings.
            Add(PID.Identity_DistributionVersion, "");
            // The sub version and the product code are limited to four digits, 1000 to 9999 in
            // steps of 1, and they start at the lower bound.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Identity_DistributionVersionSub, 1000, 1000, 9999, 1));
            Add(PID.Identity_DeviceID, "CARATpro");
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Identity_ProductCode, 1000, 1000, 9999, 1));
            // The calibration counter and sensor states span the unsigned 16-bit range, 0 to
            // 65535.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Calibration_Counter, 0, 0, 65535, 1));
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Calibration_FlowSensorState, 0, 0, 65535, 1));
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Calibration_PressureSensorState, 0, 0, 65535, 1));
            // 2000-01-01 00:00:00 and 2099-12-31 23:59:59 UTC as Unix seconds
            var defaultDate = 946684800L;
            // 4102444799 is the last second of 2099 in Unix time.
            var maxDate = 4102444799L;
            // The calibration date is a long in Unix seconds. Its default is also its minimum, so
            // a device that has never been calibrated reports the start of 2000.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Calibration_PressureSensorLastCalibrationDate, (ValueType)defaultDate, defaultDate, maxDate, true));
            // Runtimes use 0 to 359999999. If the unit is milliseconds, that is just under 100
            // hours.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Accu_ActualRuntimeRemaining, 0, 0, 359999999, 1));
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Accu_ActualChargingRuntimeRemaining, 0, 0, 359999999, 1));
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Accu_ActualNonChargingRuntimeRemaining, 0, 0, 359999999, 1));
            // The charging time remaining starts at its own maximum, 54000000, while the other
            // runtimes start at 0. If the unit is milliseconds, 54000000 is 15 hours.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Accu_ActualChargingTimeRemaining, 54000000, 0, 54000000, 1));
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Accu_Aux1_ActualRuntimeRemaining, 0, 0, 359999999, 1));
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Accu_Aux1_ActualNonChargingRuntimeRemaining, 0, 0, 359999999, 1));
            // These are the allowed language ids. They go into the int[] overload of Add.
            int[] languages = { (int)PID.Language_DE, (int)PID.Language_EL, (int)PID.Language_EN, (int)PID.Language_IT, (int)PID.Language_PL, (int)PID.Language_ES, (int)PID.Language_TR, (int)PID.Language_ZH };
            Add(PID.Language_LanguageID, languages);
            // The baud rate setting is a code from 0 to 254 that defaults to 100. It is not a raw
            // baud value.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Rs232_1_BaudRateSetting, 100, 0, 254, 1));
            var maxTime = 4102444799L;
            // The timer is passed as long values with ticks set to false, unlike the calibration
            // date, which sets ticks to true. maxTime has the same value as maxDate.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Internal_PortableTimer_RunTimeRemaining, (ValueType)0L, 0L, maxTime, false));
            int[] waitModeState = { (int)PID.Lb_State_ProductStatus_WaitMode, (int)PID.Lb_State_ProductStatus_SelfTest, (int)PID.Lb_State_ProductStatus_SetReady_Status };
            // The local bus state defaults to 0 and accepts only the three listed product status
            // ids.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)PID.Internal_LocalBus_DevState_LocalBusCommControlUnit, 0, waitModeState));
            Add(PID.State_DoubleLineDevice, true);
        }

        /// <summary>
        /// This returns the internal list itself and not a copy, so callers that change it change
        /// this store.
        /// </summary>
        public List<UnmanagedParameter> GetUnmanagedParameters()
        {
            return _unmanagedParameters;
        }

        /// <summary>
        /// Adds a new unmanaged parameter without range check
        /// </summary>
        /// <param name="parameterId">parameter id</param>
        /// <param name="defaultValue">default value for the parameter</param>
        /// <param name="allowedValues">allowed values for the parameter</param>
        private void Add(PID parameterId, int defaultValue, int[] allowedValues)
        {
            // The value is checked only against allowedValues, not against a numeric range.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)parameterId, defaultValue, allowedValues));
        }
        /// <summary>
        /// Adds a new unmanaged parameter as string
        /// </summary>
        /// <param name="parameterId">parameter id</param>
        /// <param name="defaultValue">default value for the parameter</param>
        private void Add(PID parameterId, string defaultValue)
        {
            _unmanagedParameters?.Add(new UnmanagedParameter((int)parameterId, defaultValue));
        }

        /// <summary>
        /// Adds a new unmanaged bool parameter
        /// </summary>
        /// <param name="parameterId">parameter id</param>
        /// <param name="defaultValue">default value for the parameter</param>
        private void Add(PID parameterId, bool defaultValue)
        {
            _unmanagedParameters?.Add(new UnmanagedParameter((int)parameterId, defaultValue));
        }

        /// <summary>
        /// Adds a new unmanaged parameter without range check
        /// </summary>
        /// <param name="parameterId">parameter id</param>
        /// <param name="defaultValue">default value for the parameter</param>
        private void Add(PID parameterId, int[] defaultValue)
        {
            _unmanagedParameters?.Add(new UnmanagedParameter((int)parameterId, defaultValue));
        }
        /// <summary>
        /// Adds a new unmanaged parameter with range check
        /// </summary>
        /// <param name="parameterId">parameter id</param>
        /// <param name="defaultValue">default value for the parameter</param>
        /// <param name="min">minimum value for the parameter</param>
        /// <param name="max">maximum value for the parameter</param>
        /// <param name="ticks">true if it's a time value in ticks</param>
        private void Add(PID parameterId, ValueType defaultValue, ValueType min, ValueType max, bool ticks)
        {
            // The ticks flag passes to UnmanagedParameter and marks a time value in ticks.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)parameterId, defaultValue, min, max, ticks));
        }

        /// <summary>
        /// Adds a new unmanaged parameter without range check
        /// </summary>
        /// <param name="parameterId">parameter id</param>
        /// <param name="defaultValue">default value for the parameter</param>
        /// <param name="min">minimum value for the parameter</param>
        /// <param name="max">maximum value for the parameter</param>
        /// <param name="step">minimum allowed step size for the parameter</param>
        private void Add(PID parameterId, int defaultValue, int min, int max, int step)
        {
            // The step argument gives the smallest allowed change between values.
            _unmanagedParameters?.Add(new UnmanagedParameter((int)parameterId, defaultValue, min, max, step));
        }
    }
}
