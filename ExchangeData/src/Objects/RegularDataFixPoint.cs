/*
 * Extends the step-width parameter with a decimal place and a switch-on flag, both set once in the
 * constructor, and passes every other argument straight to RegularData.
 */
using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    /// <summary>
    /// This class is used to represent alarm/setting values.
    /// </summary>
    public class RegularDataFixPoint : RegularData
    {
        public int DecimalPlace { get; private set; }

        public bool SwitchOnDisabled { get; private set; }

        /// <summary>
        /// The user, current-limit and device arguments have no defaults here, unlike in
        /// RegularData, so callers pass null where absent.
        /// </summary>
        public RegularDataFixPoint(int value, int min, int max, int currentMin, int currentMax, Unit? unit, int internStepWidth, int externStepWidth, int? secondStepWidth, int? levelOfSecondStepWidth, int? userValue, int? userCurrentMin, int? userCurrentMax, int? deviceValue, int decimalPlace, bool isAlarm = false, bool switchOnDisabled = false)
            : base(value, min, max, currentMin, currentMax, unit, internStepWidth, externStepWidth, secondStepWidth, levelOfSecondStepWidth, userValue, userCurrentMin, userCurrentMax, deviceValue, isAlarm)
        {
            DecimalPlace = decimalPlace;

            SwitchOnDisabled = switchOnDisabled;
        }
    }
}
