/*
 * Holds the display formatting for one parameter: divisor, decimal place count, unit and display
 * flags. All four are set once in the constructor, and their setters are private.
 */
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Definitions
{
    internal class DisplayInfo
    {
        internal int Divisor { get; private set; }

        internal int DecimalPlace { get; private set; }

        internal ValuesParameterUnit Unit { get; private set; }

        internal Display Flags { get; private set; }

        internal DisplayInfo(int divisor, int decimals, ValuesParameterUnit unitType, Display displayFlags)
        {
            Divisor = divisor;
            DecimalPlace = decimals;
            Unit = unitType;
            Flags = displayFlags;
        }
    }
}
