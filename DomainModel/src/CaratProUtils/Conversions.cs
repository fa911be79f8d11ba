namespace DomainModel.CaratProUtils
{
    using System;
    using ExchangeData.Enums;

    /// <summary>
    /// Methods for Conversions from one unit to another
    /// </summary>
    public static class Conversions
    {
        #region Public Methods

        /// <summary>
        /// Converts a pressure value from one unit into another.
        /// </summary>
        /// <param name="value">contains the value which should be rounded</param>
        /// <param name="fromUnit">unit of the value</param>
        /// <param name="toUnit">destination unit of the value</param>
        /// <returns>Returns the rounded value</returns>
        public static int ConvertPressureValue(int value, Unit fromUnit, Unit toUnit)
        {
            if (fromUnit == toUnit)
            {
                return value;
            }

            int val;

            if (fromUnit is Unit.mbar)
            {
                if (toUnit is Unit.cmH2O)
                {
                    // Works in ten-thousandths, then rounds to a multiple of 10. Example: 100 mbar
                    // gives 1019700, then 101, then 100.
                    val = value * 10197; // 1 mbar entspricht 1.0197 cmH2O
                    val = val / 10000;
                    // For negative values the remainder is negative, so the result moves toward
                    // zero.
                    int rem = val % 10;
                    if (rem >= 5)
                    {
                        val = val + 10 - rem;
                    }
                    else
                    {
                        val = val - rem;
                    }                    
                }
                else
                {
                    throw new ArgumentException("Fehler: Die verlangte Konvertierung wird momentan nicht unterstützt.");
                }
            }
            else if (fromUnit is Unit.cmH2O)
            {
                if (toUnit is Unit.mbar)
                {
                    // Integer division truncates. Example: 100 cmH2O gives 9806700, then 98 mbar.
                    // Large inputs can overflow int.
                    val = value * 98067; // 1 cmH2O entspricht 0.98067 mbar
                    val = val / 100000;
                }
                else
                {
                    throw new ArgumentException("Fehler: Die verlangte Konvertierung wird momentan nicht unterstützt.");
                }
            }
            else
            {
                throw new ArgumentException("Fehler: Die verlangte Konvertierung wird momentan nicht unterstützt.");
            }

            return val;
        }

        /// <summary>
        /// Converts a counting value from one unit into another.
        /// </summary>
        /// <param name="value">contains the value which should be rounded</param>
        /// <param name="fromUnit">unit of the value</param>
        /// <param name="toUnit">destination unit of the value</param>
        /// <returns>Returns the rounded value</returns>
        public static int ConvertCounterValue(int value, Unit fromUnit, Unit toUnit)
        {
            if (fromUnit == toUnit)
            {
                return value;
            }

            int val;

            switch (fromUnit)
            {
                case Unit.sec:
                    if (toUnit == Unit.h)
                    {
                        // Truncates partial hours: 7199 seconds give 1 hour.
                        val = value / 3600;
                    }
                    else
                    {
                        throw new ArgumentException("Fehler: Die verlangte Konvertierung wird momentan nicht unterstützt.");
                    }

                    break;
                case Unit.h:
                    if (toUnit == Unit.sec)
                    {
                        val = value * 3600;
                    }
                    else
                    {
                        throw new ArgumentException("Fehler: Die verlangte Konvertierung wird momentan nicht unterstützt.");
                    }

                    break;
                default:
                    throw new ArgumentException("Fehler: Die verlangte Konvertierung wird momentan nicht unterstützt.");
            }

            return val;
        }

        /// <summary>
        /// Converts the inspiration value from I:E to Ti or reverse
        /// </summary>
        /// <param name="value">the value of insiration</param>
        /// <param name="frequ">the frequency in breaths per minute</param>
        /// <param name="toUnit">the unit to convert to, if the unit is not set 
        /// the value is converted from Ti -&gt; I:E</param>
        /// <returns>Returns the new value</returns>
        /// <exception cref="ArgumentException">if the frequency or the value is not positive</exception>
        public static int ConvertInspirationValue(int value, int frequ, Unit? toUnit)
        {
            switch (toUnit)
            {
                case Unit.ms:
                    if (frequ <= 0 || value <= 0)
                    {
                        throw new ArgumentException("Fehler: Bei der Konvertierung von I:E zu Ti dürfen die Ausgangswerte nicht null sein.");
                    }

                    // Conversion: From factor to ms
                    return ((60 * 1000 * 100) / frequ) / (value + 100);
                case null:
                    // Rechnung von ms zu factor
                    if (frequ <= 0 || value <= 0)
                    {
                        throw new ArgumentException("Fehler: Bei der Konvertierung von Ti zu I:E dürfen die Ausgangswerte nicht null sein.");
                    }

                    // Example: 1000 ms at 20 breaths per minute gives 6000000 / 20000 - 100 = 200.
                    return ((100 * 1000 * 60) / (frequ * value)) - 100;
            }

            // Any unit other than ms or null returns 0 without an error.
            return 0;
        }

        #endregion        
    }
}
