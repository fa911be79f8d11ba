using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    /// <summary>
    /// This class is used to represent alarm/setting values with step widths.
    /// </summary>
    public class RegularData : IntDataParameter
    {
        // Stepwidths are devided in external and internal steps to control the speed of the parameter modification.
        // A small stepwidth means fast device reactions but maybe unwanted modifications. 
        public int InternStepWidth { get; private set; }
        /// <summary>
        /// Interpreted by callers; this class only stores the widths.
        /// </summary>
        public int ExternStepWidth { get; private set; }
        public int? SecondStepWidth { get; private set; }
        /// <summary>
        /// Applies together with SecondStepWidth; both are null when there is no second width.
        /// </summary>
        public int? LevelOfSecondStepWidth { get; private set; }

        /// <summary>
        /// Step widths are not carried by the base class methods, so SetUserValue,
        /// GetSynchUserValue and DeepCopy return IntDataParameter and lose them.
        /// </summary>
        public RegularData(int value, int min, int max, int currentMin, int currentMax, Unit? unit, int internStepWidth, int externStepWidth, int? secondStepWidth, int? levelOfSecondStepWidth, int? userValue = null, int? userCurrentMin = null, int? userCurrentMax = null, int? deviceValue = null,bool isAlarm = false) : base(value, min, max, currentMin, currentMax, unit, userValue, userCurrentMin, userCurrentMax, deviceValue,isAlarm)
        {
            InternStepWidth = internStepWidth;
            ExternStepWidth = externStepWidth;
            SecondStepWidth = secondStepWidth;
            LevelOfSecondStepWidth = levelOfSecondStepWidth;
        }
    }
}
