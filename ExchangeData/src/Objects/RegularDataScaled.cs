/*
 * Adds a display unit and a scaling divisor to the fixed-point step-width parameter; every other
 * argument is passed straight through to RegularDataFixPoint.
 */
using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    /// <summary>
    /// This class is used to represent scaled alarm/setting values.
    /// </summary>
    public class RegularDataScaled : RegularDataFixPoint
    {
        public Unit? DisplayUnit { get; private set; }

        public int ScalingDivisor { get; private set; }

        /// <summary>
        /// All arguments after externStepWidth are optional: no second step width or level, no user
        /// or device values, decimal place 0, no display unit, divisor 1, alarm and switch-on flags
        /// false.
        /// </summary>
        public RegularDataScaled(int value, int min, int max, int currentMin, int currentMax, Unit? unit, int internStepWidth, int externStepWidth, int? secondStepWidth = null, int? levelOfSecondStepWidth = null, int? userValue = null, int? userCurrentMin = null, int? userCurrentMax = null, int? deviceValue = null, int decimalPlace = 0, Unit? displayUnit = null, int scalingDivisor = 1, bool isAlarm = false, bool switchOnDisabled = false)
            : base(value, min, max, currentMin, currentMax, unit, internStepWidth, externStepWidth, secondStepWidth, levelOfSecondStepWidth, userValue, userCurrentMin, userCurrentMax, deviceValue, decimalPlace, isAlarm, switchOnDisabled)
        {
            DisplayUnit = displayUnit;

            ScalingDivisor = scalingDivisor;
        }
    }
}
