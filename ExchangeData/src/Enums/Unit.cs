/*
 * Lists measurement units with implicit values counted from Second = 0, with trailing comments
 * giving each unit's symbol. A first block runs to DegreeCelsius = 39, and a second block of
 * further names continues from Angle = 40 to mins = 74. The last block adds aliases that reuse
 * earlier values instead of creating new ones.
 */
namespace ExchangeData.Enums
{
    public enum Unit
    {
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
        MilliAmperePerHour,          // mAh
        Volt,                        // V
        MilliVolt,                   // mV
        Ampere,                      // A
        MilliAmpere,                 // mA
        DegreeCelsius,               // Grad
        // Names the other parts use
        Angle,
        Apm,
        Cm_H20_s,
        German_Adam1990Zeh6HoeheDiV5,
        German_Adam1990Zeh7Geschlecht,
        German_GDiv20DiV10PlusGHausfrauenmodell,
        Grad,
        LPM,
        LPerS,
        Mm_H20,
        Mm_H20_s,
        NegativeZWeightedPerDay,
        OnOff,
        PatternIdentifer,
        Promille,
        SecondsSince20000101,
        SlowShape,
        YesNo,
        b_min,
        bar,
        bar_s,
        dci_bTPS,
        dci_mwc,
        empty,
        hPa_s,
        kPa,
        kPa_s,
        l_Minute_min_one,
        mbar_s,
        mg_l,
        ml_cmH2O,
        mmHg_s,
        mwc,
        per_thousand,
        /// <summary>
        /// mins is 74 and stands apart from Minute (2), which the alias min below points to.
        /// </summary>
        mins,
        // Other names of the members above
        A = Ampere,
        BPM = BeatsPerMinute,
        Centimeters = Centimeter,
        Cm_H20 = PressureUnit_cmH2O,
        Cmh2O = PressureUnit_cmH2O,
        G = Gram,
        Milliseconds = MilliSecond,
        Ms = MilliSecond,
        Seconds = Second,
        Years = Year,
        cmH2O = PressureUnit_cmH2O,
        degC = DegreeCelsius,
        h = Hour,
        hPa = PressureUnit_hPa,
        l = Liter,
        lPerMin = LiterPerMinute,
        l_Minute = LiterPerMinute,
        l_min = LiterPerMinute,
        mbar = PressureUnit_mBar,
        min = Minute,
        ml = MilliLiter,
        mlPerMin = MilliLiterPerMinute,
        ml_min = MilliLiterPerMinute,
        mmHg = PressureUnit_mmHg,
        ms = MilliSecond,
        percent = Percent,
        s = Second,
        sec = Second
    }
}
