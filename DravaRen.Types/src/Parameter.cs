/*
 * Stores a parameter's value and default together with the limits, step, unit and related IDs that
 * apply to it. There is a constructor for each ParameterDataType, two of them for Int, and each
 * one sets Type plus only the fields that type uses, leaving the rest at their defaults. The
 * TimeStamp constructor splits each 64-bit bound across two int fields. UnmanagedParameter builds
 * the same data, also keeps its own parameter ID, which must have every bit of 0x00FF0000 set, and
 * always starts with the default as its value.
 */
using System;
using DravaRen.Types;
using System.Runtime.InteropServices;

namespace DravaRen.Types
{
    /// <summary>
    /// Klasse zur Speicherung von Parameterwerten.
    /// </summary>
    public class Parameter
    {
        public ParameterDataType Type;
        public Object Value;
        public Object Default;

        /// <summary>
        /// For TimeStamp parameters these four fields hold the halves of the bounds rather than
        /// limits: AbsMin and AbsMax get the low 32 bits, ActMin and ActMax the high 32 bits.
        /// </summary>
        public int ActMin;
        public int ActMax;
        public int AbsMin;
        public int AbsMax;

        public int Step;
        public ParameterUnit Unit;
        /// <summary>
        /// Only the nine-argument Int constructor sets ParamIdOn and ParamIdAuto; every other
        /// constructor leaves them 0.
        /// </summary>
        public int ParamIdOn;
        public int ParamIdAuto;
        /// <summary>
        /// No constructor here sets DisplaySpecifics, SwitchOnDisabled or IsAlarm, so
        /// DisplaySpecifics stays null until a caller assigns it.
        /// </summary>
        public DisplayInfo DisplaySpecifics;

        /// <summary>
        /// Both Int constructors start AlternativeMin and AlternativeMax as copies of ActMin and
        /// ActMax; other types leave them 0.
        /// </summary>
        public int AlternativeMin;
        public int AlternativeMax;
        public bool SwitchOnDisabled;
        public bool IsAlarm = false;

        /// <summary>
        /// Only the Enum constructor sets AllowedValues; it is null for every other type.
        /// </summary>
        public int[] AllowedValues;

        /// <summary>
        /// Value and Default become boxed ints, and the allowedValues array is stored by reference,
        /// so later changes to the caller's array show through here.
        /// </summary>
        public Parameter(int value, int defaultValue, int[] allowedValues)
        {
            Type = ParameterDataType.Enum;
            Value = value;
            Default = defaultValue;
            AllowedValues = allowedValues;
        }

        public Parameter(string value, string defaultValue)
        {
            Type = ParameterDataType.String;
            Value = value;
            Default = defaultValue;
        }

        public Parameter([MarshalAs(UnmanagedType.U1)]bool value, [MarshalAs(UnmanagedType.U1)]bool defaultValue)
        {
            Type = ParameterDataType.Bool;
            Value = value;
            Default = defaultValue;
        }

        /// <summary>
        /// Both arrays are stored by reference, not copied.
        /// </summary>
        public Parameter(int[] value, int[] defaultValue)
        {
            Type = ParameterDataType.ArrayInt;
            Value = value;
            Default = defaultValue;
        }

        /// <summary>
        /// min and max must be boxed longs: unboxing with (long) throws InvalidCastException for
        /// any other boxed type, such as a boxed int or ulong.
        /// </summary>
        public Parameter(System.ValueType value, System.ValueType defaultValue, System.ValueType min,
                         System.ValueType max, [MarshalAs(UnmanagedType.U1)]bool ticks)
        {
            Type = ParameterDataType.TimeStamp;
            Value = value;
            Default = defaultValue;
            AbsMin = (int) ((long) min);
            // Example: min = 0x0000000500000007 gives AbsMin = 7 and ActMin = 5; shifting as ulong
            // brings the high half down without sign fill, and the int casts keep the low 32 bits
            // in an unchecked context.
            ActMin = (int) (((ulong) (long) min) >> 32);
            AbsMax = (int) ((long) max);
            ActMax = (int) (((ulong) (long) max) >> 32); //make int from upper bits of ulong
            Step = ticks ? 1 : 0; //use step variable to save ticks-bool
        }

        /// <summary>
        /// Int parameter whose values are stored as passed, without checking that value lies inside
        /// either range or that each min is below its max.
        /// </summary>
        public Parameter(int value, int defaultValue, int actMin, int actMax, int absMin, int absMax, int step)
        {
            Type = ParameterDataType.Int;
            Value = value;
            Default = defaultValue;
            ActMin = actMin;
            ActMax = actMax;
            AbsMin = absMin;
            AbsMax = absMax;
            Step = step;
            AlternativeMin = actMin;
            AlternativeMax = actMax;
        }

        /// <summary>
        /// Same as the seven-argument Int constructor, plus ParamIdOn and ParamIdAuto.
        /// </summary>
        public Parameter(int value, int defaultValue, int actMin, int actMax, int absMin, int absMax, int step, int paramIdOn, int paramIdAuto)
        {
            Type = ParameterDataType.Int;
            Value = value;
            Default = defaultValue;
            ActMin = actMin;
            ActMax = actMax;
            AbsMin = absMin;
            AbsMax = absMax;
            Step = step;
            ParamIdOn = paramIdOn;
            ParamIdAuto = paramIdAuto;
            AlternativeMin = actMin;
            AlternativeMax = actMax;
        }
    }

    /// <summary>
    /// Entspricht der Klasse Parameter, jedoch sind hier nur wenige
    /// Konstruktoren bzw. nur der nötige implementiert.
    /// </summary>
    public class UnmanagedParameter : Parameter
    {
        /// <summary>
        /// An ID is accepted only when all eight bits of this mask are set, e.g. 0x00FF0012 passes
        /// while 0x00FE0012 throws.
        /// </summary>
        private const int UnmanagedParameterMarker = 0x00FF0000;

        int _parameterId;

        /// <summary>
        /// Each constructor runs the base constructor first and checks the ID only afterwards, so
        /// an invalid ID throws ArgumentException once the base fields are already filled; the
        /// default serves as both Value and Default.
        /// </summary>
        public UnmanagedParameter(int parameterId, int defaultValue, int[] allowedValues)
            : base(defaultValue, defaultValue, allowedValues)
        {
            _parameterId = parameterId;

            if ((parameterId & UnmanagedParameterMarker) != UnmanagedParameterMarker)
            {
                throw new ArgumentException("Ungültige Parameter-ID für nicht verwaltete Parameter.");
            }
        }

        public UnmanagedParameter(int parameterId, string defaultValue)
            : base(defaultValue, defaultValue)
        {
            _parameterId = parameterId;

            if ((parameterId & UnmanagedParameterMarker) != UnmanagedParameterMarker)
            {
                throw new ArgumentException("Ungültige Parameter-ID für nicht verwaltete Parameter.");
            }
        }

        public UnmanagedParameter(int parameterId, [MarshalAs(UnmanagedType.U1)]bool defaultValue)
            : base(defaultValue, defaultValue)
        {
            _parameterId = parameterId;

            if ((parameterId & UnmanagedParameterMarker) != UnmanagedParameterMarker)
            {
                throw new ArgumentException("Ungültige Parameter-ID für nicht verwaltete Parameter.");
            }
        }

        public UnmanagedParameter(int parameterId, int[] defaultValue)
            : base(defaultValue, defaultValue)
        {
            _parameterId = parameterId;

            if ((parameterId & UnmanagedParameterMarker) != UnmanagedParameterMarker)
            {
                throw new ArgumentException("Ungültige Parameter-ID für nicht verwaltete Parameter.");
            }
        }

        public UnmanagedParameter(int parameterId, System.ValueType defaultValue, System.ValueType min, System.ValueType max, [MarshalAs(UnmanagedType.U1)]bool ticks)
            : base(defaultValue, defaultValue, min, max, ticks)
        {
            _parameterId = parameterId;

            if ((parameterId & UnmanagedParameterMarker) != UnmanagedParameterMarker)
            {
                throw new ArgumentException("Ungültige Parameter-ID für nicht verwaltete Parameter.");
            }
        }

        /// <summary>
        /// minValue and maxValue serve as both the current and the absolute range, and so also
        /// become AlternativeMin and AlternativeMax.
        /// </summary>
        public UnmanagedParameter(int parameterId, int defaultValue, int minValue, int maxValue, int step)
            : base(defaultValue, defaultValue, minValue, maxValue, minValue, maxValue, step)
        {
            _parameterId = parameterId;

            if ((parameterId & UnmanagedParameterMarker) != UnmanagedParameterMarker)
            {
                throw new ArgumentException("Ungültige Parameter-ID für nicht verwaltete Parameter.");
            }
        }

        /// <summary>
        /// Returns this same instance typed as Parameter, not a copy, so changes made through the
        /// result change this object.
        /// </summary>
        public Parameter GetValues()
        {
            return (Parameter)this;
        }

        public int GetParameterId()
        {
            return _parameterId;
        }

        private void CheckParameterId(int parameterId)
        {
            if ((parameterId & UnmanagedParameterMarker) != UnmanagedParameterMarker)
            {
                throw new ArgumentException("Ungültige Parameter-ID für nicht verwaltete Parameter.");
            }
        }
    }
}
