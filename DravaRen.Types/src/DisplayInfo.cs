/*
 * Holds how a parameter is shown: unit, display step, scaling divisor and decimal places, all set
 * by the single constructor into public, writable fields.
 */
namespace DravaRen.Types
{
    /// <summary>
    /// Klasse mit Informationen zur Anzeige eines Parameters
    /// </summary>
    public class DisplayInfo
    {
        public ParameterUnit Unit;
        public int Step;
        public int ScalingDivisor;
        public int DecimalPlaces;

        public DisplayInfo(ParameterUnit unit, int displayStep, int scalingDivisor, int decimalPlaces)
        {
            Unit = unit;
            Step = displayStep;
            ScalingDivisor = scalingDivisor;
            DecimalPlaces = decimalPlaces;
        }
    }
}
