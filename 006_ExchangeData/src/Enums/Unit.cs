namespace ExchangeData.Enums
{
    public enum Unit
    {
        /// <summary>
        /// Members carry no explicit values; append new units at the end so numbers already in use
        /// stay the same.
        /// </summary>
        Second,                      // sec
        MilliSecond,                 // ms
        Minute,                      // min
        Hour,                        // hour
        Percent,                     // %
        VolumePercent,               // Vol%
        PressureUnit_Pa,             // Pa
        PressureUnit_hPa,            // hPa
        PressureUnit_mBar,           // mBar
        PressureUnit_cmH2O,          // cmH2O
        /// <summary>
        /// The unit is a count of 100 micrometres of water column, so a raw value of 10 means 1
        /// mmH2O.
        /// </summary>
        PressureUnit_100micrometerH2O,// x mmH20
        PressureUnit_mmHg,           // mmHg
        PascalPerSecond,             // Pa/s
        PascalSecondPerLiter,        // Pa/s/l
        HectoPascalSecondPerLiter,   // hPa/s/l
        MilliLiter,                  // ml
        BeatsPerMinute,              // bpm
        Day,                         // day
        Month,                       // month
        Year,                        // year
        MilliWatt,                   // mW
        /// <summary>
        /// The trailing note reads kW although the member is Watt; check against the device data
        /// which scale is actually sent.
        /// </summary>
        Watt,                        // kW
        LiterPerMinute,              // l/min
        MilliLiterPerMinute,         // ml/min
        Kilogram,                    // kg
        Gram,                        // g
        Centimeter,                  // cm
        Meter,                       // m
        MilliLiterPerSecond,         // ml/s
        Liter,                       // l
        Millimeter,                  // mm
        MegaHertz,                   // MHz
        MilliVoltPerVolt,            // mV/V
        MilliAmperePerVolt,          // mA/V
        /// <summary>
        /// The name says per volt but the note reads mAh; go by the note's unit when showing
        /// values.
        /// </summary>
        MilliAmperePerHour,          // mAh
        Volt,                        // V
        MilliVolt,                   // mV
        Ampere,                      // A
        MilliAmpere,                 // mA
        DegreeCelsius,               // Grad
    }
}
