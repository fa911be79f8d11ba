using System;
using ExchangeData.Enums;

namespace DomainModel.CaratProUtils
{
    /// <summary>
    /// Methods for rounding values
    /// </summary>
    public static class Rounding
    {
        private const int ExpirtaionRatioStepLimit = 1000;

        #region Public Methods

        /// <summary>
        /// Rounds a given value
        /// </summary>
        /// <param name="parameterToBeRounded">parameter name to be rounded</param>
        /// <param name="value">value to be rounded</param>
        /// <returns>Returns the rounded value</returns>
        public static int GetRoundedValue(DataName parameterToBeRounded, int value)
        {
            int valueRounding = value;
            switch (parameterToBeRounded)
            {
                case DataName.SetExpirationRatio:
                case DataName.SetInspirationTime:
                case DataName.InspirationTimeNonObservable:

                    //// Requirement NM-54
                    if (RoundValueTo5(value, 2) < ExpirtaionRatioStepLimit)
                    {
                        valueRounding = RoundValueTo5(value, 2);
                    }
                    else
                    {
                        // When the step of 50 reaches the limit but the step of 100 falls below
                        // it, the value is returned unrounded.
                        if (RoundValue(value, 2) >= ExpirtaionRatioStepLimit)
                        {
                            valueRounding = RoundValue(value, 2);
                        }
                    }                    

                    break;
            }

            return valueRounding;
        }

        #endregion
        
        /// <summary>
        /// Rounds the value to next multiple of specified power of ten.
        /// </summary>
        /// <param name="value">contains the value which should be rounded</param>
        /// <param name="exponent">exponent used to identify power of ten and thus set rounding position and rounding factor accordingly</param>
        /// <returns>Returns the next rounded value</returns>
        private static int RoundValueTo5(int value, int exponent)
        {
            if (exponent > 0)
            {
                // Calculate power.
                int powerOfTen = Power(10, exponent - 1);
                int multipleOfPow = powerOfTen * 10;

                // Round down to next step recursively.
                value = RoundValue(value, exponent - 1);

                int remainder = (Math.Abs(value) % multipleOfPow) / powerOfTen;

                // Digits 0 to 2 go down, 3 to 7 to half a step, 8 and 9 up. Example with exponent
                // 2: 1234 goes to 1230, remainder 3, giving 1250.
                if (remainder < 3)
                {
                    remainder = 0;
                }
                else if (remainder > 7)
                {
                    remainder = multipleOfPow;
                }
                else
                {
                    remainder = multipleOfPow / 2;
                }

                if (value >= 0)
                {
                    value = (value / multipleOfPow * multipleOfPow) + remainder;
                }
                else
                {
                    value = (value / multipleOfPow * multipleOfPow) - remainder;
                }
            }

            return value;
        }

        /// <summary>
        /// Rounds the value to next multiple of specified power of ten.
        /// </summary>
        /// <param name="value">contains the value which should be rounded</param>
        /// <param name="exponent">exponent used to identify power of ten and thus set rounding position and rounding factor accordingly</param>
        /// <returns>Returns the rounded value</returns>
        private static int RoundValue(int value, int exponent)
        {
            if (exponent > 0)
            {
                if (value >= 0)
                {
                    // Half away from zero at 10 to the exponent. Example with exponent 2: 1250
                    // goes to 125, then 13, then 1300.
                    value = (((value / Power(10, exponent - 1)) + 5) / 10) * Power(10, exponent);
                }
                else
                {
                    value = (((value / Power(10, exponent - 1)) - 5) / 10) * Power(10, exponent);
                }
            }

            return value;
        }

        /// <summary>
        /// Calculates power of specified exponent and base.
        /// </summary>
        /// <param name="curBase">base of power</param>
        /// <param name="exponent">exponent of power</param>
        /// <returns>Returns the power of the values</returns>
        private static int Power(int curBase, int exponent)
        {
            // Negative exponents return 0, not a fraction.
            int curPowerOfTen = 0;

            if (curBase == 0)
            {
                return 0;
            }

            if (exponent == 0)
            {
                return 1;
            }

            if (exponent > 0)
            {
                curPowerOfTen = curBase;
                for (int i = 0; i < exponent - 1; i++)
                {
                    curPowerOfTen *= curBase;
                }
            }

            return curPowerOfTen;
        }
    }
}
