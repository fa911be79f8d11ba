namespace DomainModel.ParameterModel {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ExchangeData.Enums;
    using ExchangeData.TLV;

    /// <summary>
    /// Class containing conversions of values from device to data layer
    /// </summary>
    internal static class Conversions {
        /// <summary>
        /// List of all Tlv Parameter Groups for External Device
        /// </summary>
        private static readonly List<TlvParameterGroup> ExternalDeviceGroups = new List<TlvParameterGroup>() { TlvParameterGroup.ExternalDevice, TlvParameterGroup.ExternalDevicePressures, TlvParameterGroup.ExternalDeviceTimes, TlvParameterGroup.ExternalDeviceVolumes, TlvParameterGroup.ExternalDeviceRampLimitation, TlvParameterGroup.ExternalDeviceInsufflation };

        /// <summary>
        /// Get DataName for given Tlv values Tag and ValuesSetName
        /// </summary>
        internal static DataName GetDataName(TlvTag tag, ValuesSetName group)
        {
            TlvParameterGroup? tlvGroup = null;
            // External device tags can belong to several sub-groups, so the group is found by
            // searching. The first group in ExternalDeviceGroups order that contains the tag wins.
            if (group == ValuesSetName.ExternalDevice)
            {
                // Sonderfall External Device
                // Tag map to DataName with Tag and TlvGroup
                // Identify Tag in External Device Parameter Groups
                foreach (TlvParameterGroup externalDeviceGroup in ExternalDeviceGroups.Where(
                    externalDeviceGroup => TlvDataNameMapping.CheckIfTlvTagIsInTlvParameterGroup((ushort)tag, externalDeviceGroup)))
                {
                    // Set Parameter Group from first suitable Tlv Parameter Group
                    tlvGroup = externalDeviceGroup;

                    break;
                }
            }
            else if (TlvDataNameMapping.ValuesSetNameToTlvParameterGroup.ContainsKey(group))
            {
                // Tag map to DataName from a defined ValuesNameGroup 
                // Create TlvParameterGroup to lookup in Mapping Dictionary
                tlvGroup = TlvDataNameMapping.ValuesSetNameToTlvParameterGroup[group];
            }

            // Lookup into Mapping Dictionary
            if (tlvGroup.HasValue)
            {
                // A tag that is not present in the resolved group also yields NONE.
                DataName? dataName = TlvDataNameMapping.GetDataNameFromTlvTag((ushort)tag, (TlvParameterGroup)tlvGroup);
                if (dataName.HasValue)
                {
                    return (DataName)dataName;
                }
            }

            // If Tag couldn't be identified
            return DataName.NONE;
        }

        /// <summary>
        /// Get TlvTag for given DataName
        /// </summary>
        internal static TlvTag GetTlvTag(this DataName parameter)
        {
            // Get TlvTag from DataName
            ushort? tlvTag = TlvDataNameMapping.GetTlvTagFromDataName(parameter);

            // If DataName isn't defined in Mapping Dictionary
            if (!tlvTag.HasValue)
                return TlvTag.NoValid;

            return (TlvTag)tlvTag;
        }

        /// <summary>
        /// Get PressureUnit for given ValuesPressureUnit
        /// </summary>
        internal static Unit? GetUnit(ValuesParameterUnit unit)
        {
            switch (unit)
            {
                case ValuesParameterUnit.mmHg: return Unit.mmHg;
                case ValuesParameterUnit.cmH2O: return Unit.cmH2O;
                case ValuesParameterUnit.mbar: return Unit.mbar;
                case ValuesParameterUnit.mlPerMin: return Unit.mlPerMin;
                case ValuesParameterUnit.lPerMin: return Unit.lPerMin;
                case ValuesParameterUnit.sec: return Unit.sec;
                case ValuesParameterUnit.min: return Unit.min;
                case ValuesParameterUnit.h: return Unit.h;
                case ValuesParameterUnit.Percent: return Unit.Percent;
                case ValuesParameterUnit.YesNo: return Unit.YesNo;
                case ValuesParameterUnit.OnOff: return Unit.OnOff;
                // Units without an application counterpart, including NotSpecified, give null
                // rather than an exception.
                default: return null;
            }
        }
        #region Helper functions

        /// <summary>
        /// Returns a signed integer from a byte stream
        /// </summary>
        /// <param name="byteStream">byte stream</param>
        /// <param name="index">byte stream index</param>
        /// <param name="byteCount">bytes to read from byte stream</param>
        internal static int GetInt32(IList<byte> byteStream, int index, int byteCount)
        {
            int returnValue = 0;
            // The index is not checked; an out-of-range index or index + byteCount is left to the
            // list indexer to reject.
            if (byteStream == null || byteCount < 1 || byteCount > 4)
                throw new ArgumentException();

            // fill all 4 bytes with 0xFF in case of negative number
            if (byteStream[(index + byteCount) - 1] >= 0x80)
            {
                for (int i = 3; i >= byteCount; i--)
                    returnValue |= (0xFF << (i * 8));
            }

            for (int i = 0; i < byteCount; i++)
                returnValue |= (byteStream[index + i] << (i * 8));

            return returnValue;
        }

        /// <summary>
        /// Adjusts the reference value to the next smallest multiple of step
        /// </summary>
        /// <param name="step">smallest allowed value change</param>
        /// <param name="refValue">input value</param>
        internal static int ForceStepToNearest(int step, int refValue)
        {
            bool isNegative = false;
            // Works on the magnitude so that rounding is symmetric around zero. int.MinValue
            // cannot be negated and stays negative here.
            if (refValue < 0)
            {
                isNegative = true;
                refValue *= -1;
            }

            // The step must be non-zero, or the % throws DivideByZeroException.
            int valueOffset = refValue % step;
            if (valueOffset != 0)
            {
                refValue -= valueOffset;
                // Rounds half up: an offset of at least half the step moves to the next multiple.
                // For odd steps, (step * 10) / 2 compares exactly, e.g. step 5 with offset 3 gives
                // 30 >= 25, so it rounds up.
                if ((valueOffset * 10) >= ((step * 10) / 2))
                    refValue += step;
            }

            if (isNegative)
                refValue *= -1;

            return refValue;
        }

        /// <summary>
        /// Adjusts the reference value to the next greater multiple of step
        /// </summary>
        /// <param name="step">smallest allowed value change</param>
        /// <param name="refValue">input value</param>
        internal static int ForceStepToUpper(int step, int refValue)
        {
            bool isNegative = false;
            if (refValue < 0)
            {
                isNegative = true;
                refValue *= -1;
            }

            // Rounds the magnitude away from zero. For negative input the result becomes more
            // negative, e.g. step 5, -12 gives -15.
            int valueOffset = refValue % step;
            if (valueOffset != 0)
            {
                refValue -= valueOffset;
                refValue += step;
            }

            if (isNegative)
                refValue *= -1;

            return refValue;
        }

        /// <summary>
        /// Adjusts the reference value to the next lower multiple of step
        /// </summary>
        /// <param name="step">smallest allowed value change</param>
        /// <param name="refValue">input value</param>
        internal static int ForceStepToLower(int step, int refValue)
        {
            bool isNegative = false;
            if (refValue < 0)
            {
                isNegative = true;
                refValue *= -1;
            }

            // Truncates the magnitude toward zero, e.g. step 5, -12 gives -10.
            refValue = refValue - (refValue % step);

            if (isNegative)
                refValue *= -1;

            return refValue;
        }

        /// <summary>
        /// Converts a given ratio into the corresponding inspiration time for a given device frequency
        /// </summary>
        /// <param name="expRatio">expirationratio</param>
        /// <param name="frequency">device frequency</param>
        internal static int ExpRatioToInspTime(int expRatio, int frequency)
        {
            if (frequency < 1)
                throw new ArgumentException();

            int minToMs = 60000;
            int numeratorRatio = 100;
            int denominatorRatio = 100;

            // A negative expRatio lengthens the expiration side, e.g. -100 means a 1:2 ratio. A
            // positive value lengthens the inspiration side.
            if (expRatio < 0)
            {
                // expiration time determines total cycle, insp time is relative to that
                denominatorRatio = expRatio * -1 + 100;
            }
            else
            {
                // insp time = 100
                numeratorRatio = expRatio + 100;
            }

            // Integer math, left to right: 60000 / frequency is truncated first. Example:
            // frequency 15, expRatio 100 gives 4000 * 200 / 300 = 2666 ms inspiration. With
            // expRatio -100 the result is 4000 * 100 / 300 = 1333 ms.
            return minToMs / frequency * numeratorRatio / (numeratorRatio + denominatorRatio);
        }

        /// <summary>
        /// Converts a given inspiration time into the corresponding ratio for a given device frequency
        /// </summary>
        /// <param name="inspTime">inspiration time</param>
        /// <param name="frequency">device frequency</param>
        internal static int InspTimeToExpRatio(int inspTime, int frequency)
        {
            // Computed before validation; a negative frequency or inspTime still reaches the throw
            // below. Large products can overflow int before the check.
            int billis = inspTime * frequency;
            bool isExpRatio = false;

            if (frequency < 1 || inspTime < 0)
                throw new ArgumentException();

            // in billis precision
            billis /= 6;
            // Adds 5 before dividing by 10 to round half up. Example: inspTime 1000 ms at
            // frequency 15 gives 15000 / 6 = 2500, then 2505 / 10 = 250 thousandths of a cycle.
            billis += 5;
            billis /= 10;

            // relation to more than 1 sec is infinite
            if (billis >= 1000)
                return int.MaxValue;

            // prevent division by zero
            if (billis == 0)
                return int.MinValue;

            // exactly 1:1 
            if (billis == 500)
                return 0;

            // expiration time determines the cycle
            if (billis < 500)
            {
                // Below half a cycle the expiration share is larger, so the ratio is expiration
                // over inspiration in thousandths. Example: billis 250 gives 750000 / 250 = 3000,
                // which becomes -200 after rounding and the offset.
                billis = ((1000 - billis) * 1000) / billis;
                isExpRatio = true;
            }
            else
                billis = (billis * 1000) / (1000 - billis);

            // round
            billis += 5;
            billis /= 10;
            // Subtracting 100 makes the result the same value ExpRatioToInspTime expects: 0 means
            // 1:1 and 100 means 2:1.
            billis -= 100;

            // ratio needs to be negative
            if (isExpRatio)
                billis *= -1;

            return billis;
        }

        /// <summary>
        /// Get ValuesParameterUnit for given ValuesPressureUnit
        /// </summary>
        internal static ValuesParameterUnit GetParameterUnit(this ValuesPressureUnit unit)
        {
            switch (unit)
            {
                case ValuesPressureUnit.PressureUnit_mmHg: return ValuesParameterUnit.mmHg;
                case ValuesPressureUnit.PressureUnit_cmH2O: return ValuesParameterUnit.cmH2O;
                case ValuesPressureUnit.PressureUnit_mBar: return ValuesParameterUnit.mbar;
                // Pressure units not listed fall back to NotSpecified.
                default: return ValuesParameterUnit.NotSpecified;
            }
        }

        /// <summary>
        /// Get ValuesParameterUnit for given ValuesVolumeUnit
        /// </summary>
        internal static ValuesParameterUnit GetParameterUnit(this ValuesVolumeUnit unit)
        {
            switch (unit)
            {
                case ValuesVolumeUnit.VolumeUnit_ml: return ValuesParameterUnit.mlPerMin;
                case ValuesVolumeUnit.VolumeUnit_l: return ValuesParameterUnit.lPerMin;
                default: return ValuesParameterUnit.NotSpecified;
            }
        }
        #endregion
    }
}
